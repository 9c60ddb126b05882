namespace BusinessLogic.Project
{
    /// <summary>
    /// The kind of project the start parameters name; Undefined when no data file was given.
    /// </summary>
    public enum ProjectTypeEnum
    {
        Undefined,
        GearProject,
        ShaftProject
    }
}
