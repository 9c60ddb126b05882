/*
 * Project item used when there is no underlying entity. On construction it reads the command-line
 * arguments from the application's command-line service and keeps them joined with single spaces
 * in UsedCommandLineParameters.
 */
using System;
using System.Linq;
using BusinessLogic.Project.Base;
using BusinessLogic.Common.Application;

namespace BusinessLogic.Project.Empty
{
    public class EmptyProjectItem : BaseProjectEntityWrapper, IProjectItem
    {
        private string _UsedCommandLineParameters;

        public EmptyProjectItem(BaseProjectParameter baseParameter) : base(baseParameter)
        {
            _UsedCommandLineParameters = "";
            // Runs after the base constructor has stored the parameter, which AppContext needs.
            Initialize();
        }

        private void Initialize()
        {
            var cmdArgs = AppContext.CommonServices.CommandLineService.GetCommandLineArgs().ToList();
            _UsedCommandLineParameters = Components.SystemExt.TextConverter.ItemsToList(cmdArgs, " ");
        }

        public string UsedCommandLineParameters
        {
            get
            {
                return _UsedCommandLineParameters;
            }
        }
    }
}
