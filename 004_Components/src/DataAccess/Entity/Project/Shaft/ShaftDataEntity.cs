using System.Collections.Generic;
using DataAccess.Entity.Project.Gear.Tooth;

namespace DataAccess.Entity.Project.Shaft
{
    /// <summary>
    /// Shaft data read from a ShaftXml file. Outline is the closed half section above the axis, in
    /// the same 2-D elements as the tooth profile: H runs along the axis, V is the radius. It is
    /// revolved about the axis (V = 0) into the shaft.
    /// </summary>
    public class ShaftDataEntity
    {
        public string PartName { get; set; }
        public string CalculationFile { get; set; }
        public string CalculationFileContent { get; set; }
        public List<GeometryBaseEntity> Outline { get; set; } = new List<GeometryBaseEntity>();
    }
}
