/*
 * Describes one archive file: its ArchiveType, class name, covered date range, size and file name;
 * the constructor sets nothing.
 */
namespace Gems.Client {

	using System;

    public class ArchiveFileInfo {
        public ArchiveFileInfo() {
        }
        public ArchiveType Type {get; set;}
        public string ClassName {get; set;}
        public DateTime FromDate {get; set;}
        public DateTime ToDate {get; set;}
        public long Size {get; set;}
        public string FileName {get; set;}
    }
}
