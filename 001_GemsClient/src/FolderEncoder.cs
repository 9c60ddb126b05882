/*
 * Turns folder names, file names and archive descriptors into storage-safe keys, and turns them
 * back. Each part becomes the hex of its UTF-16 bytes, and the parts are joined with '_'. Hex
 * digits never include '_', so splitting on it recovers the parts. GetStableHashCode is a separate
 * deterministic string hash that does not change between runs.
 */
using ServiceStack.Text;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Gems.Client
{
    class FolderEncoder
    {
        public static string GetStableHashCode(string str)
        {
            unchecked
            {
                // Two djb2-style accumulators (hash * 33 ^ char) take the even and odd characters
                // in turn. The loop stops at the end or at the first NUL, and unchecked lets the
                // products wrap.
                int hash1 = 5381;
                int hash2 = hash1;

                for (int i = 0; i < str.Length && str[i] != 0; i += 2)
                {
                    hash1 = ((hash1 << 5) + hash1) ^ str[i];
                    if (i == str.Length - 1 || str[i + 1] == 0)
                        break;
                    hash2 = ((hash2 << 5) + hash2) ^ str[i + 1];
                }

                // Formats as uppercase hex of at least two digits, so a negative sum prints all
                // eight two's-complement digits, and then lowercases it.
                return (hash1 + (hash2 * 1566083941)).ToString("X2").ToLowerInvariant();
            }
        }

        public static string ToHexString(string folder)
        {
            var sb = new StringBuilder();

            // Encoding.Unicode is UTF-16 little-endian, so each character yields four hex digits;
            // "A" becomes "4100".
            byte[] bytes = Encoding.Unicode.GetBytes(folder);
            foreach (var item in bytes)
            {
                sb.Append(item.ToString("X2"));
            }

            return sb.ToString();
        }

        public static string FromHexString(string hexString)
        {
            // Length / 2 drops a trailing odd digit; a non-hex pair makes Convert.ToByte throw.
            byte[] bytes = new byte[hexString.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            }
            return Encoding.Unicode.GetString(bytes);
        }

        public static string GetFileName(string folder, string fileName)
        {
            // Decoding expects both names to be non-empty, because the splits below drop empty
            // parts and later parts would shift forward.
            return ToHexString(folder) + "_" + ToHexString(fileName);
        }

        public static string GetFolderName(string hexString)
        {
            var parts = hexString.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts == null || parts.Length == 0)
                return hexString;
            return FromHexString(parts[0]);
        }

        private static string TryGetFileName(string hexString, string folderName)
        {
            var parts = hexString.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
            // Only keys whose first part decodes to folderName yield a file name; keys with one
            // part give null.
            if (parts != null && parts.Length > 1 && FromHexString(parts[0]) == folderName)
                return FromHexString(parts[1]);
            return null;
        }

        public static List<string> GetFolderNames(List<string> hexStrings)
        {
            List<string> list = new List<string>();
            foreach (var hexString in hexStrings)
            {

                var folder = GetFolderName(hexString);
                // Keeps distinct folders in first-seen order; Contains scans the list, so cost
                // grows with the square of the count.
                if (!list.Contains(folder))
                    list.Add(folder);
            }
            return list;
        }

        public static List<string> GetFileNames(List<string> hexStrings, string folderName)
        {
            List<string> list = new List<string>();
            foreach (var hexString in hexStrings)
            {
                var file = TryGetFileName(hexString, folderName);
                if (file != null)
                    list.Add(file);
            }
            return list;
        }

        public static string EncodeArchiveFile(string folderName, string fileName, DateTime fromDate, DateTime toDate, ArchiveType type)
        {
            string dateTimeFormat = "yyyy'_'MM'_'dd'T'HH'_'mm'_'ss'_'fff'Z'";
            var fromStr = fromDate.ToString(dateTimeFormat);
            var toStr = toDate.ToString(dateTimeFormat);
            // Parts are written in the order type, folder, file, from, to. Dates are formatted as
            // given, with a literal trailing Z, and their own underscores are hidden inside the
            // hex.
            var typeStr = type.ToString();
            return ToHexString(typeStr) + "_" + ToHexString(folderName) + "_" + ToHexString(fileName) + "_" + ToHexString(fromStr) + "_" + ToHexString(toStr);
        }

        public static bool TryDecodeArchiveFile(string hexString, out string folderName, out string fileName,
            out DateTime fromDate, out DateTime toDate, out ArchiveType type)
        {
            // This must match the encoder's format exactly, or ParseExact throws.
            string dateTimeFormat = "yyyy'_'MM'_'dd'T'HH'_'mm'_'ss'_'fff'Z'";
            var parts = hexString.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
            bool ret = false;
            try
            {
                // Enum.Parse also accepts a numeric string for the type.
                type = (ArchiveType)Enum.Parse(typeof(ArchiveType), FromHexString(parts[0]));
                folderName = FromHexString(parts[1]);
                fileName = FromHexString(parts[2]);
                fromDate = DateTime.ParseExact(
                    FromHexString(parts[3]),
                    dateTimeFormat,
                    System.Globalization.CultureInfo.InvariantCulture);

                toDate = DateTime.ParseExact(
                   FromHexString(parts[4]),
                   dateTimeFormat,
                   System.Globalization.CultureInfo.InvariantCulture);
                ret = true;
            }
            catch
            {
                type = ArchiveType.BLOB;
                folderName = string.Empty;
                fileName = string.Empty;
                fromDate = DateTime.MinValue;
                toDate = DateTime.MinValue;
            }

            return ret;
        }

    }
}
