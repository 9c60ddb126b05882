using BusinessLogic.Common.Application;
using DataAccess.Entity.Configuration;

namespace BusinessLogic.Settings
{
    /// <summary>
    /// Holds the settings of the calculation program's INI that the project start reads
    /// (ProjectService.InitializeProject); empty until then.
    /// </summary>
    public class UserSettingService
    {
        private KissIniEntity _KissIni;

        public UserSettingService(IApplicationContext appContext)
        {
            _KissIni = new KissIniEntity();
        }

        public KissIniEntity KissIni
        {
            get
            {
                return _KissIni;
            }
            set
            {
                _KissIni = value;
            }
        }
    }
}
