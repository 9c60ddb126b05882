/*
 * Holds one gear's tooth data as plain settable properties with no checks. Only ReportFile and
 * ColZahnFormDaten have non-null defaults, so PartName, CalculationFile and CalculationFileContent
 * start as null.
 */
using System.Collections.Generic;

namespace DataAccess.Entity.Project.Gear.Tooth
{
    /// <summary>
    /// Tooth data of one gear from the calculation program, with the tooth profile as 2-D
    /// geometry.
    /// </summary>
    public class ToothDataEntity
    {
        public GearTypeEnum GearType { get; set; }
        public double Dk { get; set; }
        public double D { get; set; }
        public double Pz { get; set; }
        public double B { get; set; }
        public double Di { get; set; }
        public double Fb { get; set; }
        public double M { get; set; }
        public double Dam { get; set; }
        public double Dfm { get; set; }
        public double Dfe { get; set; }
        public double Dfi { get; set; }
        public double Delta { get; set; }
        public double Y1 { get; set; }
        public double Y2 { get; set; }
        public int Z { get; set; }
        public bool IsInner { get; set; }
        public bool IsLeft { get; set; }
        public bool IsWorm { get; set; }
        public string PartName { get; set; }
        public string CalculationFile { get; set; }
        public string CalculationFileContent { get; set; }
        /// <summary>
        /// Starts as an empty string, unlike the other strings here, so it can be read without a
        /// null check.
        /// </summary>
        public string ReportFile { get; set; } = "";
        /// <summary>
        /// Typed as the base geometry class, so lines and points can be mixed in it. Readers must
        /// check each item's type.
        /// </summary>
        public List<GeometryBaseEntity> ColZahnFormDaten { get; set; } = new List<GeometryBaseEntity>();
    }
}
