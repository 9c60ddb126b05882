/*
 * Carries a close request made of an exit code, a Cancel flag and a growing list of wait tokens.
 * The exit code defaults to ExitDefault and Cancel starts false. ApplicationWindow copies only the
 * exit code when this message arrives.
 */
using System.Collections.Generic;
using System.Windows.Documents;

namespace MainProgram.Common.Messages
{
    public class CloseApplicationRequestMessage
    {
        private List<WaitForThreadBeforeCloseToken> _waitBeforeCloseItems = new List<WaitForThreadBeforeCloseToken>();
        private CloseApplicationExitCode _ExitCode = CloseApplicationExitCode.ExitDefault;
        private bool _Cancel = false;

        public CloseApplicationRequestMessage()
        {
        }

        public CloseApplicationRequestMessage(CloseApplicationExitCode exitCode)
        {
            this._ExitCode = exitCode;
        }

        public CloseApplicationExitCode ExitCode
        {
            get
            {
                return this._ExitCode;
            }
            set
            {
                this._ExitCode = value;
            }
        }

        public bool Cancel
        {
            get
            {
                return this._Cancel;
            }
            set
            {
                this._Cancel = value;
            }
        }

        /// <summary>
        /// Each call makes a new token, which starts busy, and appends it. Two calls therefore give
        /// two separate tokens, kept in the order they were requested.
        /// </summary>
        public WaitForThreadBeforeCloseToken AddNewWaitBeforeCloseToken()
        {
            WaitForThreadBeforeCloseToken token = new WaitForThreadBeforeCloseToken();
            this._waitBeforeCloseItems.Add(token);
            return token;
        }

        /// <summary>
        /// Returns the same list instance rather than a copy, so tokens added later show through.
        /// </summary>
        public IReadOnlyList<WaitForThreadBeforeCloseToken> WaitBeforeCloseTokens
        {
            get
            {
                return this._waitBeforeCloseItems;
            }
        }
    }
}
