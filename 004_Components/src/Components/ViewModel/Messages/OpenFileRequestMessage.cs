/*
 * Carries an open-file dialog request: the file filter and window title go in, and the outcome
 * comes back. The constructor sets only the filter and the title. Result and SelectedFilePath
 * start unset and are left for whoever handles the request to fill. The caller reads them once the
 * request has been handled.
 */
namespace Components.ViewModel.Messages
{
    using System.Runtime.CompilerServices;

    public class OpenFileRequestMessage
    {
        #region private fields

        private string _Title;
        private string _Filter;
        /// <summary>
        /// This value has three states and stays null until it is set, so null also covers a
        /// request that was never handled.
        /// </summary>
        private bool? _Result;
        private string _SelectedFilePath;

        #endregion

        #region constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpenFileRequestMessage(string filter, string title = "Open...")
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

        #endregion
    }
}
