/*
 * A 2-D line segment; both ends start as new points at (0, 0), never null.
 */
namespace DataAccess.Entity.Project.Gear.Tooth
{
    public class Line2DEntity : GeometryBaseEntity
    {
        public Point2DEntity StartPoint { get; set; } = new Point2DEntity();
        public Point2DEntity EndPoint { get; set; } = new Point2DEntity();
    }
}
