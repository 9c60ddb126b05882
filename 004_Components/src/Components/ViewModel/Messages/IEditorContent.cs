/*
 * Describes editor content by header, description and visibility; a derived interface also asks
 * for pending changes and pending operations.
 */
namespace Components.ViewModel.Messages
{
	public interface IEditorContent
	{
		string Header { get; }
		string Description { get; }
		bool IsVisible { get; set; }
	}

	public interface IEditorPendingChangesAndOperationsBehavior : IEditorContent
	{
		bool HasEditorPendingChanges();
		bool HasEditorPendingOperations();
	}

}
