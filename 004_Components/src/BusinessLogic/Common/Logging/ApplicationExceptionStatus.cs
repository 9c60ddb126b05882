namespace BusinessLogic.Common.Logging
{
    public class ApplicationExceptionStatus
    {
        /// <summary>
        /// Process-wide flag shared by every instance; LoggingService reads and writes it through
        /// its own property.
        /// </summary>
        static bool _HasUnexpectedNotCatchedErrorOccurred;

        static ApplicationExceptionStatus()
        {
            HasUnexpectedNotCatchedErrorOccurred = false;
        }

        public ApplicationExceptionStatus() { }

        public static bool HasUnexpectedNotCatchedErrorOccurred
        {
            get
            {
                return _HasUnexpectedNotCatchedErrorOccurred;
            }
            set
            {
                _HasUnexpectedNotCatchedErrorOccurred = value;
            }
        }
    }
}
