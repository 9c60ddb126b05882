using System.Xml.Serialization;

namespace DataAccess.Entity.Project.Gear.Tooth
{
    /// <summary>
    /// Base of the 2-D profile elements; H is the horizontal, V the vertical coordinate.
    /// </summary>
    [XmlInclude(typeof(Point2DEntity))]
    [XmlInclude(typeof(Line2DEntity))]
    [XmlInclude(typeof(Circle2DEntity))]
    [XmlInclude(typeof(Spline2DEntity))]
    public abstract class GeometryBaseEntity
    {
    }
}
