/*
 * Reads an INI file into a KissIniEntity. It fails with FileNotFoundException when the path is
 * absent, then parses the file with IniParser. Section and key names are matched ignoring case.
 * DEBUG, DEBUGPATH and HELPFILE come from the CATIA section, and DISPLAYLANGUAGE from SETUP. A
 * missing section or key leaves the entity's own default for that property.
 */
using System;
using System.IO;
using System.Linq;
using DataAccess.Dao.Base;
using DataAccess.Entity.Configuration;
using IniParser;
using IniParser.Model;

namespace DataAccess.Dao.Configuration
{
    public class KissIniDao : BaseDao, IKissIniDao
    {
        public KissIniDao(BaseDaoParameter parameter)
            : base(parameter)
        {
        }

        public DataAccess.Entity.Configuration.KissIniEntity GetKissIniContent(string fullFileName)
        {
            var result = new KissIniEntity(); 
            result.KissIniFullFileName = fullFileName;
            var parser = new FileIniDataParser();
            // The existence check runs before parsing, so a missing path surfaces as
            // FileNotFoundException carrying the path as its message.
            if (File.Exists(fullFileName) == false)
            {
                throw new FileNotFoundException(fullFileName);

            }
            var data =parser.ReadFile(fullFileName);

            // FirstOrDefault takes the first section whose name matches ignoring case, so "catia"
            // or "Catia" are read the same as "CATIA".
            var sectionCatia = data.Sections.FirstOrDefault(x=> string.Equals(x.SectionName,"CATIA",StringComparison.InvariantCultureIgnoreCase))   ;
            if (sectionCatia != null)
            {
                var keyDebug = sectionCatia.Keys.FirstOrDefault(x=> string.Equals(x.KeyName,"DEBUG",StringComparison.InvariantCultureIgnoreCase));
                if (keyDebug != null)
                {
                    var value = keyDebug.Value;
                    var number = result.DebugMode;
                    // TryParse writes its out value even on failure, so a value such as "yes"
                    // stores 0 in DebugMode, while "2" stores 2.
                    int.TryParse(value, out number);
                    result.DebugMode = number;

                }
                var keyDebugPath = sectionCatia.Keys.FirstOrDefault(x => string.Equals(x.KeyName, "DEBUGPATH", StringComparison.InvariantCultureIgnoreCase));
                if (keyDebugPath != null)
                {
                    // The value is copied as written, with no check that the path exists.
                    result.DebugPath = keyDebugPath.Value;
                }
                var keyHelp= sectionCatia.Keys.FirstOrDefault(x => string.Equals(x.KeyName, "HELPFILE", StringComparison.InvariantCultureIgnoreCase));
                if (keyHelp != null)
                {
                    result.HelpFullFileName = keyHelp.Value;
                }

            }
            var sectionSetup = data.Sections.FirstOrDefault(x => string.Equals(x.SectionName, "SETUP", StringComparison.InvariantCultureIgnoreCase));
            if (sectionSetup != null)
            {
                var keyLanguage = sectionSetup.Keys.FirstOrDefault(x => string.Equals(x.KeyName, "DISPLAYLANGUAGE", StringComparison.InvariantCultureIgnoreCase));
                if (keyLanguage != null)
                {
                    var value = keyLanguage.Value;
                    var number = result.LanguageSelection;
                    // As with DEBUG, a non-numeric language value ends up as 0 because TryParse
                    // sets the out variable to 0 when parsing fails.
                    int.TryParse(value, out number);
                    result.LanguageSelection = number;
                   

                }
            }

  

            return result;
        }
    }
}
