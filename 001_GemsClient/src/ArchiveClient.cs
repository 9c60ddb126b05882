/*
 * Contracts for reading and writing archived data of a class, organised by class name, folder and
 * ArchiveType. Readers list folders and files, filter files by optional date bounds and download a
 * file to a stream or path. Writers upload a file or stream covering a date range and return a
 * string.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Gems.Client
{
    public interface IArchiveReaderClient
    {
        List<string> ListArchiveFolders(string className, ArchiveType archiveType);

        List<ArchiveFileInfo> ListArchiveFiles(string className, string folder, ArchiveType archiveType);

        List<ArchiveFileInfo> SelectArchiveFiles(string className, string folder, ArchiveType archiveType, DateTime? fromDate = null, DateTime? toDate = null);

        /// <summary>
        /// Returns nothing; the result of the query is written to targetFileName instead.
        /// </summary>
        void SelectArchiveObjects(string className, string folder, ArchiveType archiveType, string archiveFileName, string query, string targetFileName);

        void DownloadData(string className, string folder, string archiveFileName, System.IO.Stream targetStream);

        void DownloadData(string className, string folder, string archiveFileName, string targetFileName);
    }

    public interface IArchiveWriterClient
    {
        string UploadData(string className, string folder, DateTime fromDate, DateTime toDate, ArchiveType archiveType, string sourceFileName);

        string UploadData(string className, string folder, DateTime fromDate, DateTime toDate, ArchiveType archiveType, System.IO.Stream sourceStream);
    }
}
