namespace Components.ApplicationTemplate
{
    public static class ApplicationFormatSettings
    {
        /// <summary>
        /// Timestamp format usable in file names.
        /// </summary>
        public const string DateTimeFileNameFormat = "yyyy-MM-dd_HH-mm-ss";
    }
}
