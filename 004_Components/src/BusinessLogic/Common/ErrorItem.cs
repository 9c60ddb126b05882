namespace BusinessLogic.Common
{
    /// <summary>
    /// One validation result: an error stops the run, a warning the user may ignore.
    /// </summary>
    public class ErrorItem
    {
        private ErrorItem(string message, bool canUserIgnoreError)
        {
            Message = message;
            CanUserIgnoreError = canUserIgnoreError;
        }

        public string Message { get; private set; }

        public bool CanUserIgnoreError { get; private set; }

        public static ErrorItem CreateError(string message)
        {
            return new ErrorItem(message, false);
        }

        public static ErrorItem CreateWarning(string message)
        {
            return new ErrorItem(message, true);
        }
    }
}
