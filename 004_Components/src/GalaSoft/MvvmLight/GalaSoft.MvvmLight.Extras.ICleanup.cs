namespace GalaSoft.MvvmLight
{
    /// <summary>
    /// Defines a class that can be cleaned up.
    /// </summary>
    public interface ICleanup
    {
        /// <summary>
        /// Releases resources or registrations held by the object; it can be called explicitly
        /// before the object is discarded.
        /// </summary>
        void Cleanup();
    }
}
