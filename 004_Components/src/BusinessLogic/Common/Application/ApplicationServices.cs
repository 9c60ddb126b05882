using BusinessLogic.Common.Globalization;
using BusinessLogic.Project;
using BusinessLogic.Settings;
using DataAccess.Factory;

namespace BusinessLogic.Common.Application
{
    /// <summary>
    /// Container class that aggregates services for the business layer of this application.
    /// </summary>
    public class ApplicationServices
    {

        /// <summary>
        /// Every service below is a plain settable property with no checks, so each stays null
        /// until assigned; callers must populate the container before use.
        /// </summary>
        private IDaoFactory _DaoFactory;

        /// <summary>
        /// Gets the factory, used for accessing external services or resources,
        /// like databases, websevices or content file.
        /// </summary>
        public IDaoFactory DaoFactory
        {
            get
            {
                return _DaoFactory;
            }
            set
            {
                _DaoFactory = value;
            }
        }

        /// <summary>
        /// Project handling service; may be swapped at any time since the setter replaces it
        /// without notification.
        /// </summary>
        private ProjectService _ProjectService;

        /// <summary>
        /// Gets the project handling service.
        /// </summary>
        public ProjectService ProjectService
        {
            get
            {
                return _ProjectService;
            }
            set
            {
                _ProjectService = value;
            }
        }

        /// <summary>
        /// User settings service; null until set, like the other members.
        /// </summary>
        private UserSettingService _UserSettingsService;

        /// <summary>
        /// Gets the user settings service.
        /// </summary>
        public UserSettingService UserSettingsService
        {
            get
            {
                return _UserSettingsService;
            }
            set
            {
                _UserSettingsService = value;
            }
        }

        /// <summary>
        /// Language resources used for localized text; any caller reading this before assignment
        /// gets null.
        /// </summary>
        private LanguageResources _Language;

        /// <summary>
        /// Gets the language resource.
        /// </summary>
        public LanguageResources Language
        {
            get
            {
                return _Language;
            }
            set
            {
                _Language = value;
            }
        }

    }
}
