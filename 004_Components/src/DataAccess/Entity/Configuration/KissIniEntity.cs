/*
 * Carries configuration values as plain get/set properties backed by private fields, with no
 * validation or conversion, so whatever a caller assigns is returned unchanged.
 */
namespace DataAccess.Entity.Configuration
{
    public class KissIniEntity
    {
        #region "Constructor"
        /// <summary>
        /// Sets nothing, so the string properties start null and the int properties start at zero
        /// until a caller assigns them.
        /// </summary>
        public KissIniEntity()
        {
            
        }
        #endregion

        #region "Properties"
        public string KissIniFullFileName
        {
            get { return _KissIniFullFileName; }
            set { _KissIniFullFileName = value; }
        }
        public int LanguageSelection
        {
            get { return _LanguageSelection; }
            set { _LanguageSelection = value; }
        }
        /// <summary>
        /// Kept as an int rather than a bool, so any value, negative included, is stored exactly as
        /// given.
        /// </summary>
        public int DebugMode
        {
            get { return _DebugMode; }
            set { _DebugMode = value; }
        }
        public string DebugPath
        {
            get { return _DebugPath; }
            set { _DebugPath = value; }
        }
        public string HelpFullFileName
        {
            get { return _HelpFullFileName; }
            set { _HelpFullFileName = value; }
        }
        #endregion

        #region "Fields"
        private string _KissIniFullFileName;
        private int _LanguageSelection;
        private int _DebugMode;
        private string _DebugPath;
        private string _HelpFullFileName;

        #endregion
    }
}
