/*
 * Wraps XmlSerializer to read and write entities as XML files or strings, and adds simple file
 * existence and read-only checks. When reading from a file fails because the XML itself cannot be
 * parsed, GetEntityFromFile strips characters with CleanInvalidXmlChars. It saves the result
 * beside the original with a "Fix" suffix and deserializes that copy instead. Other
 * deserialization errors propagate to the caller.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.Xml;
using DataAccess.Dao.Base;

namespace DataAccess.Dao.FileIo
{
    public class FileDao : BaseDao, IFileDao
    {
        public FileDao(BaseDaoParameter parameter) : base(parameter)
        {
        }

        /// <summary>
        /// A missing file is reported as not read-only rather than raising an error.
        /// </summary>
        public bool IsFileReadonly(string fullName)
        {
            if (File.Exists(fullName ) == false)
            {
                return false;
            }
             FileInfo fileInfo = new FileInfo(fullName );
             return (fileInfo.IsReadOnly == true);

        }

        public T GetEntityFromFile<T>(string fullName) where T : class 
        {
            // The result stays null only if the cast to T fails; every other failure throws.
            T result = default(T);
            try
            {
                using (var file = new StreamReader(fullName))
                {
                    var xmlSerializer = new XmlSerializer(typeof(T));
                    result = xmlSerializer.Deserialize(file) as T;
                }
            }
            catch (System.InvalidOperationException e)
            {
                // Exception e remembers the inner exception (also stored in e.InnerException if you exactly know the type) 
                if (e.InnerException != null && e.InnerException is XmlException)
                {
                    // there is an error parsing the content of the file
                    string newFile = fullName + "Fix";
                    // Only an XmlException inside the InvalidOperationException reaches this
                    // repair path. A type mismatch or similar serializer error is rethrown below.
                    var content = CleanInvalidXmlChars(File.ReadAllText(fullName));
                    // The cleaned text goes to a new file named by appending "Fix", so
                    // settings.xml becomes settings.xmlFix. The original is left as is, and any
                    // earlier Fix file is overwritten.
                    File.WriteAllText(newFile,content ,Encoding.Unicode );

                    using (var file = new StreamReader(newFile ))
                    {
                        var xmlSerializer = new XmlSerializer(typeof(T));
                        // If the cleaned copy still fails to parse, this second Deserialize throws
                        // to the caller without a further retry.
                        result = xmlSerializer.Deserialize(file) as T;
                       
                    }



                }
                else
                {
                    // A bare throw keeps the original stack trace.
                    throw;
                }
            }

            return result;
        }

        public static string CleanInvalidXmlChars(string text)
        {
            // From xml spec valid chars: 
            // #x9 | #xA | #xD | [#x20-#xD7FF] | [#xE000-#xFFFD] | [#x10000-#x10FFFF] 
            // any Unicode character, excluding the surrogate blocks, FFFE, and FFFF. 
            string re = @"[^\x09\x0A\x0D\x20-\uD7FF\uE000-\uFFFD\uD800-\uDFFF]";
            // Every character outside the listed ranges is removed. For example, "a\x01b" becomes
            // "ab". The surrogate range is in the kept set, so characters above U+FFFF, stored as
            // surrogate pairs, survive.
            return Regex.Replace(text, re, "");
        }

        public void WriteEntityIntoFile<T>(string fullName, T entity) where T : class 
        {

            // StreamWriter creates or truncates the file and writes UTF-8 by default.
            using (StreamWriter file = new StreamWriter(fullName))
            {
                var xmlSerializer = new XmlSerializer(typeof(T ));
                xmlSerializer.Serialize(file, entity );
            }
        }

        public T GetEntityFromString<T>(string xmlText) where T : class
        {
            T result;
            using (StringReader file = new StringReader(xmlText))
            {
                var xmlSerializer = new XmlSerializer(typeof(T ));
                result = xmlSerializer.Deserialize(file) as T;
            }
            return result ;
        }

        /// <summary>
        /// The declared return type is object, but the value is always the serialized XML string.
        /// </summary>
        public object WriteEntityIntoString<T>(T entity) where T : class
        {
            var result = string.Empty;
            using (StringWriter file = new StringWriter())
            {
                var xmlSerializer = new XmlSerializer(typeof(T));
                xmlSerializer.Serialize(file, entity);
                result = file.ToString();
            }
            return result;
        }


        public bool FileExists(string fullFileName)
        {
            return File.Exists(fullFileName);
        }
    }
}
