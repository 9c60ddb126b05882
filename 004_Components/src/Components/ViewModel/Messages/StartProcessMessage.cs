/*
 * Asks for a process to be started for a file path and reports whether it started. The path is
 * fixed by the constructor and has no setter. IsProcessStarted starts false and can be set
 * afterwards.
 */
namespace Components.ViewModel.Messages
{
    using System.Runtime.CompilerServices;

    public class StartProcessMessage
    {
        #region private fields

        private string _FilePath;
        /// <summary>
        /// The field defaults to false, so a request that is never handled reads as not started.
        /// </summary>
        private bool _IsProcessStarted;

        #endregion

        #region constructors and destructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StartProcessMessage(string filePathValue)
        {
            this._FilePath = filePathValue;
        }

        #endregion

        #region public properties

        public string FilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._FilePath; }
        }

        public bool IsProcessStarted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._IsProcessStarted; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._IsProcessStarted = value; }
        }

        #endregion
    }
}
