namespace Components.ViewModel.Common.Services
{
    /// <summary>
    /// Gives the arguments the program was started with.
    /// </summary>
    public interface ICommandLineService
    {
        string[] GetCommandLineArgs();
    }
}
