namespace Components.ViewModel.Commands
{
    /// <summary>
    /// Result of a can-execute check with the reason why it can not execute.
    /// </summary>
    public interface ICanExecuteParameter
    {
        string GetCanNotExecuteReason();
        bool GetResult();
    }
}
