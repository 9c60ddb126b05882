/*
 * Holds the editor content that a close request refers to, and the content can be replaced after
 * construction.
 */
namespace Components.ViewModel.Messages
{
    public class CloseEditorRequestMessage
    {
        private IEditorContent _EditorContent;
        public IEditorContent EditorContent 
        { 
            get => _EditorContent; 
            set => _EditorContent = value; 
        }

        public CloseEditorRequestMessage(IEditorContent content)
        {
            EditorContent = content;
        }
    }
}
