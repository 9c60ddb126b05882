/*
 * Read access to per-class history files: listing them, getting one file's info, downloading a
 * file to a path or Stream, querying a file into a target file, and downloading an object's
 * resource by ID, app data name and key.
 */
using System.Collections.Generic;
using System.IO;

namespace Gems.Client
{
    public interface IClientObjectHistorian
    {
        List<ArchiveFileInfo> ListHistoryFiles(string className);

        ArchiveFileInfo GetHistoryFileInfo(string className, string fileName);

        void GetHistoryFile(string className, string fileName, string targetFileName);

        void GetHistoryFile(string className, string fileName, System.IO.Stream targetStream);

        void SelectObjects(string className, string fileName, string query, string targetFileName);

        void DownloadResource(string className, string ID, string appDataName, string resourceKey, string targetFileName);

        void DownloadResource(string className, string ID, string appDataName, string resourceKey, System.IO.Stream targetStream);
    }
}
