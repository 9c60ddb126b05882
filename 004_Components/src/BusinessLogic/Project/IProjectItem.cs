namespace BusinessLogic.Project
{
    /// <summary>
    /// Marks the items that ProjectService.CurrentProject can hold (gear, shaft or empty project).
    /// </summary>
    public interface IProjectItem
    {
    }
}
