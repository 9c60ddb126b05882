namespace DataAccess.Entity.Project.Shaft
{
    /// <summary>
    /// Shaft data read from a ShaftXml file.
    /// </summary>
    public class ShaftDataEntity
    {
    }
}
