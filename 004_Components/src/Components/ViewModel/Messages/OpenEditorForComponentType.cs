/*
 * Chooses between a detail editor and a detail viewer, each value tagged with a Description
 * attribute text.
 */
using System.ComponentModel;

namespace Components.ViewModel.Messages
{
	public enum OpenEditorForComponentType
	{
		[Description("Open Editor For Component Type: Detail Editor")]
		DetailEditor,
		[Description("Open Editor For Component Type: Detail Viewer")]
		DetailViewer,
	}
}
