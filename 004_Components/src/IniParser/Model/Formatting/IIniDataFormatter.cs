using IniParser.Model.Configuration;

namespace IniParser.Model.Formatting
{
    /// <summary>
    /// Contract for turning parsed INI data back into text; the layout of the output follows
    /// Configuration.
    /// </summary>
    public interface IIniDataFormatter
    {
        /// <summary>
        /// Returns the contents of <paramref name="iniData"/> object as a string
        /// </summary>
        string IniDataToString(IniData iniData);

        /// <summary>
        /// Determines how the formatter should behave
        /// </summary>
        IniParserConfiguration Configuration { get; set; }
    }
}
