using System.IO;

namespace Components.SystemExt.IOExt
{
    public static class DirectoryOperations
    {
        /// <summary>
        /// Creates the folder with its missing parents if it does not exist.
        /// </summary>
        public static void EnsureExists(string directory)
        {
            if (Directory.Exists(directory) == false)
            {
                Directory.CreateDirectory(directory);
            }
        }
    }
}
