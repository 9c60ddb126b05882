namespace GalaSoft.MvvmLight.Helpers
{
    /// <summary>
    /// Specifies the types of platforms that support Blend designtime.
    /// </summary>
    internal enum DesignerPlatformLibrary
    {
        /// <summary>
        /// Unknown platform library.
        /// </summary>
        Unknown,
        /// <summary>
        /// .NET Framework
        /// </summary>
        Net,
        /// <summary>
        /// WinRT platform
        /// </summary>
        WinRt,
        /// <summary>
        /// Silverlight platform dlls
        /// </summary>
        Silverlight,
    }
}
