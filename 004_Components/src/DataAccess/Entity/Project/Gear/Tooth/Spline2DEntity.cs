using System.Collections.Generic;

namespace DataAccess.Entity.Project.Gear.Tooth
{
    /// <summary>
    /// Spline given by its start and end tangent vectors and the vectors at its nodes.
    /// </summary>
    public class Spline2DEntity : GeometryBaseEntity
    {
        public Line2DEntity StartVector { get; set; } = new Line2DEntity();
        public Line2DEntity EndVector { get; set; } = new Line2DEntity();
        public List<Line2DEntity> NodeVectors { get; set; } = new List<Line2DEntity>();
    }
}
