namespace DataAccess.Entity.Project.Gear
{
    /// <summary>
    /// A gear project: the tooth-data file it is made from.
    /// </summary>
    public class GearProjectEntity
    {
        public string DataFullFileName { get; set; }
    }
}
