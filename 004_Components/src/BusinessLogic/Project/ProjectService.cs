using BusinessLogic.Common.Application;
using BusinessLogic.Project.Base;
using BusinessLogic.Project.Empty;
using BusinessLogic.Project.Gear;
using BusinessLogic.Project.Shaft;
using DataAccess.Entity.Project.Gear;

namespace BusinessLogic.Project
{
    /// <summary>
    /// Builds the current project from the start parameters: a gear (-gear file), a shaft (-shaft
    /// file) or the empty project; -kissini names the INI whose language is loaded.
    /// </summary>
    public class ProjectService
    {
        private readonly IApplicationContext _appContext;
        private IProjectItem _CurrentProject;

        public ProjectService(IApplicationContext appContext)
        {
            _appContext = appContext;
        }

        public IProjectItem CurrentProject
        {
            get
            {
                return _CurrentProject;
            }
        }

        /// <summary>
        /// Reads the INI before the data file, so the texts are in the INI's language even when
        /// loading the data file fails.
        /// </summary>
        public void InitializeProject()
        {
            var services = _appContext.ApplicationServices;
            var parser = new ProjectStartParameterParser(_appContext.CommonServices.CommandLineService.GetCommandLineArgs());

            if (!string.IsNullOrWhiteSpace(parser.KissIniFullFileName))
            {
                services.UserSettingsService.KissIni = services.DaoFactory.KissIniDao.GetKissIniContent(parser.KissIniFullFileName);
                services.Language.Load(services.UserSettingsService.KissIni.LanguageSelection);
            }

            var baseParameter = new BaseProjectParameter(_appContext);
            if (parser.ProjectType == ProjectTypeEnum.GearProject)
            {
                var entity = new GearProjectEntity();
                entity.DataFullFileName = parser.DataFullFileName;
                _CurrentProject = new GearProjectItem(baseParameter, entity);
            }
            else if (parser.ProjectType == ProjectTypeEnum.ShaftProject)
            {
                _CurrentProject = new ShaftProjectItem(baseParameter, parser.DataFullFileName);
            }
            else
            {
                _CurrentProject = new EmptyProjectItem(baseParameter);
            }
        }
    }
}
