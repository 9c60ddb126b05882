/*
 * Asks for the application to close with an exit code. Without an argument, the code is
 * CloseApplicationExitCode.ExitDefault.
 */
namespace MainProgram.Common.Messages
{
    public class CloseApplicationMessage
    {
        #region Constructors
        public CloseApplicationMessage()
        {
            ExitCode = CloseApplicationExitCode.ExitDefault;
        }

        public CloseApplicationMessage(CloseApplicationExitCode exitCode)
        {
            ExitCode = exitCode;
        }
        #endregion

        #region properties
        /// <summary>
        /// Settable, so a receiver or later sender can change the code after construction.
        /// </summary>
        public CloseApplicationExitCode ExitCode { get; set; }
        #endregion
    }
}
