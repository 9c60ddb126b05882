/*
 * A 2-D point with coordinates H and V, both 0 until set.
 */
namespace DataAccess.Entity.Project.Gear.Tooth
{
    public class Point2DEntity : GeometryBaseEntity
    {
        public double H { get; set; }
        public double V { get; set; }
    }
}
