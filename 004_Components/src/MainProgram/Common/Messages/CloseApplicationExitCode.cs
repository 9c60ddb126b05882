/*
 * Exit codes for closing the application, each with a prefixed description string.
 */
namespace MainProgram.Common.Messages
{
    using System.ComponentModel;

    public enum CloseApplicationExitCode
    {
        [Description("CloseApplicationExitCode: ExitDefault")]
        ExitDefault,
        /// <summary>
        /// Explicitly 4; ExitDefault takes 0 by default.
        /// </summary>
        [Description("CloseApplicationExitCode: ExitAfterUnhandledError")]
        ExitAfterUnhandledError = 4
    }
}
