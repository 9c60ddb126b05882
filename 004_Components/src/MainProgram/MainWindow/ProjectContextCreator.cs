/*
 * Chooses which view model to create from the runtime type of the project that the application's
 * project service reports as current. Each call creates a new context and passes it the shared
 * application context. Gear and shaft projects get their own contexts, and any other project type
 * gets an empty-project context.
 */
using BusinessLogic.Common.Application;
using BusinessLogic.Project.Gear;
using BusinessLogic.Project.Shaft;
using GalaSoft.MvvmLight;
using MainProgram.MainWindow.Components.Empty;
using MainProgram.MainWindow.Components.Gear;
using MainProgram.MainWindow.Components.Shaft;
using System.Runtime.CompilerServices;

namespace MainProgram.MainWindow
{
    /// <summary>
    ///     Instantiates the respective ViewModel depending on the currently selected project
    /// </summary>
    public class ProjectContextCreator
    {
        private readonly IApplicationContext _appContext;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectContextCreator(IApplicationContext applicationContext)
            => _appContext = applicationContext;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ViewModelBase GetProjectEditor()
        {
            var currentProject = _appContext.ApplicationServices.ProjectService.CurrentProject;

            if (currentProject is GearProjectItem)
                return new GearDataContext(_appContext);

            if (currentProject is ShaftProjectItem)
                return new ShaftDataContext(_appContext);

            // A null current project fails both type tests and ends up here.
            return new EmptyProjectDataContext(_appContext);
        }
    }
}
