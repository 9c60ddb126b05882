namespace DataAccess.Entity.Project.Gear.Tooth
{
    /// <summary>
    /// Arc from StartPoint to EndPoint about CenterPoint.
    /// </summary>
    public class Circle2DEntity : GeometryBaseEntity
    {
        public Point2DEntity StartPoint { get; set; } = new Point2DEntity();
        public Point2DEntity EndPoint { get; set; } = new Point2DEntity();
        public Point2DEntity CenterPoint { get; set; } = new Point2DEntity();
    }
}
