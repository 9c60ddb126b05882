/*
 * Asks for a piece of editor content to be opened in a target. The one-argument constructor picks
 * OpenEditorContentTarget.MainWindow, and the two-argument one lets the caller choose. Both values
 * go through the property setters, stay writable afterwards, and are stored as passed, null
 * content included.
 */
namespace Components.ViewModel.Messages
{
    using System.Runtime.CompilerServices;

    public class OpenEditorContentMessage
    {
        #region private fields

        private IEditorContent _EditorContent;
        private OpenEditorContentTarget _TargetEditor;

        #endregion

        #region constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpenEditorContentMessage(IEditorContent content)
        {
            this.EditorContent = content;
            // This is the default when the caller names no target; use the second constructor to
            // choose another.
            this.TargetEditor = OpenEditorContentTarget.MainWindow;
        }

        /// <summary>
        /// The content is not checked here, so a handler must allow for a null EditorContent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpenEditorContentMessage(IEditorContent content, OpenEditorContentTarget target)
        {
            this.EditorContent = content;
            this.TargetEditor = target;
        }

        #endregion

        #region public properties

        public IEditorContent EditorContent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._EditorContent; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._EditorContent = value; }
        }

        public OpenEditorContentTarget TargetEditor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._TargetEditor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._TargetEditor = value; }
        }

        #endregion
    }
}
