/*
 * Lists where editor content can open: main window, new window or modal dialog.
 */
namespace Components.ViewModel.Messages
{
	public enum OpenEditorContentTarget
	{
		MainWindow,
		NewWindow,
		ModalDialog
	}
}
