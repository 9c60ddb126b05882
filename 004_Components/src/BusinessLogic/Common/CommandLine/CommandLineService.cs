/*
 * Exposes the process's command-line arguments through ICommandLineService by passing them
 * straight from the .NET environment.
 */
using System;
using Components.ViewModel.Common.Services;

namespace BusinessLogic.Common.CommandLine
{
    public class CommandLineService : ICommandLineService
    {

        public CommandLineService()
        {

        }


        #region ICommandLineService Members

        public string[] GetCommandLineArgs()
        {
            // The first element is the program name, so user arguments start at index one.
            return Environment.GetCommandLineArgs();
        }

        #endregion
    }
}
