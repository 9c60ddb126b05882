/*
 * Holds one process-wide flag that records whether an unexpected, uncaught error has occurred. The
 * flag lives in a static field, so every instance and every caller reads and writes the same
 * value.
 */
namespace BusinessLogic.Common.Logging
{
    public class ApplicationExceptionStatus
    {
        static bool _HasUnexpectedNotCaughtErrorOccurred;

        static ApplicationExceptionStatus()
        {
            HasUnexpectedNotCaughtErrorOccurred = false;
        }

        public ApplicationExceptionStatus() { }

        public static bool HasUnexpectedNotCaughtErrorOccurred
        {
            get
            {
                return _HasUnexpectedNotCaughtErrorOccurred;
            }
            set
            {
                _HasUnexpectedNotCaughtErrorOccurred = value;
            }
        }
    }
}
