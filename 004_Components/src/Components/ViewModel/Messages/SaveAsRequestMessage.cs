/*
 * Carries a save-as dialog request with the same layout as OpenFileRequestMessage, plus
 * DefaultFileName. The constructor sets only the filter and the title, which defaults to "Save
 * as...". DefaultFileName stays null unless it is assigned before the request is handled. Result
 * and SelectedFilePath are left for the handler to fill and for the caller to read afterwards.
 */
namespace Components.ViewModel.Messages
{
    using System.Runtime.CompilerServices;

    public class SaveAsRequestMessage
    {
        #region private fields

        private string _Title;
        private string _Filter;
        /// <summary>
        /// This stays null until a handler sets it, so check HasValue before reading Value.
        /// </summary>
        private bool? _Result;
        private string _SelectedFilePath;
        /// <summary>
        /// This is not a constructor argument, so assign it through the property to offer a
        /// starting file name.
        /// </summary>
        private string _DefaultFileName;

        #endregion

        #region constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SaveAsRequestMessage(string filter, string title = "Save as...")
        {
            this._Filter = filter;
            this._Title = title;
        }

        #endregion

        #region public properties

        public string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._Title; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._Title = value; }
        }

        public string Filter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._Filter; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._Filter = value; }
        }

        public bool? Result
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._Result; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._Result = value; }
        }

        public string SelectedFilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._SelectedFilePath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._SelectedFilePath = value; }
        }

        public string DefaultFileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._DefaultFileName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._DefaultFileName = value; }
        }

        #endregion
    }
}
