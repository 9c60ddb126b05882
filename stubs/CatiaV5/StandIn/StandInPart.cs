// Stands in for the CAD system (CATIA V5): the part of a part document, holding its bodies (with
// their sketches and solid features), geometrical sets (hybrid bodies with auxiliary geometry),
// references, relations (design tables) and origin planes. Features keep their inputs so that
// what a program built can be read back; nothing is computed as a solid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using INFITF;
using KnowledgewareTypeLib;
using MECMOD;

namespace CatiaV5
{
    public class StandInPart : StandInObject, Part, Bodies, HybridBodies, Relations, OriginElements
    {
        public readonly List<StandInBody> BodyList = new List<StandInBody>();
        public readonly List<StandInHybridBody> HybridBodyList = new List<StandInHybridBody>();
        public readonly List<StandInDesignTable> DesignTables = new List<StandInDesignTable>();
        private readonly Dictionary<string, int> _numbers = new Dictionary<string, int>();
        private readonly StandInPlane _planeYZ = new StandInPlane { Name = "yz plane" };

        public StandInPart(string name)
        {
            Name = name;
            MainBody = new StandInBody(this) { Name = "PartBody" };
            BodyList.Add((StandInBody)MainBody);
            InWorkObject = MainBody;
            ShapeFactoryStandIn = new StandInShapeFactory(this);
            HybridShapeFactoryStandIn = new StandInHybridShapeFactory(this);
        }

        public StandInShapeFactory ShapeFactoryStandIn { get; }
        public StandInHybridShapeFactory HybridShapeFactoryStandIn { get; }

        public Body MainBody { get; set; }
        public AnyObject InWorkObject { get; set; }
        public Bodies Bodies => this;
        public HybridBodies HybridBodies => this;
        public Factory ShapeFactory => ShapeFactoryStandIn;
        public Factory HybridShapeFactory => HybridShapeFactoryStandIn;
        public Relations Relations => this;
        public OriginElements OriginElements => this;
        public AnyObject PlaneYZ => _planeYZ;

        /// <summary>
        /// A default name as CATIA gives it: the kind and a number counted per part.
        /// </summary>
        public string NextName(string kind)
        {
            _numbers.TryGetValue(kind, out var number);
            _numbers[kind] = ++number;
            return kind + "." + number;
        }

        public StandInBody InWorkBody
        {
            get { return InWorkObject as StandInBody ?? throw new COMException("The object in work is not a body."); }
        }

        int Bodies.Count => BodyList.Count;

        Body Bodies.Add()
        {
            var body = new StandInBody(this) { Name = NextName("Body") };
            BodyList.Add(body);
            return body;
        }

        Body Bodies.Item(ref object iIndex)
        {
            return Pick(BodyList, iIndex);
        }

        int HybridBodies.Count => HybridBodyList.Count;

        HybridBody HybridBodies.Add()
        {
            var hybridBody = new StandInHybridBody { Name = NextName("Geometrical Set") };
            HybridBodyList.Add(hybridBody);
            return hybridBody;
        }

        HybridBody HybridBodies.Item(ref object iIndex)
        {
            return Pick(HybridBodyList, iIndex);
        }

        /// <summary>
        /// An item by its 1-based position or by its name.
        /// </summary>
        public static T Pick<T>(IList<T> items, object index) where T : StandInObject
        {
            var found = index is string name ? items.FirstOrDefault(x => x.Name == name) : Convert.ToInt32(index) >= 1 && Convert.ToInt32(index) <= items.Count ? items[Convert.ToInt32(index) - 1] : null;
            return found ?? throw new COMException("No item " + index + ".");
        }

        /// <summary>
        /// The table is read from the sheet file, which must exist.
        /// </summary>
        public DesignTable CreateDesignTable(ref string iName, ref string iComment, bool iCopyMode, ref string iSheetPath)
        {
            if (!File.Exists(iSheetPath))
            {
                throw new COMException("The design table sheet " + iSheetPath + " cannot be opened.");
            }

            // The sheet is kept only as raw text lines in this stub, so no row is parsed and no
            // parameter is driven by the table, whereas a CATIA design table links the columns of
            // its sheet to parameters of the part.
            var table = new StandInDesignTable { Name = iName, CopyMode = iCopyMode, SheetPath = iSheetPath, Rows = File.ReadAllLines(iSheetPath) };
            DesignTables.Add(table);
            return table;
        }

        public Reference CreateReferenceFromObject(AnyObject iObject)
        {
            if (iObject == null)
            {
                throw new COMException("No object to reference.");
            }

            return new StandInReference(iObject, (iObject as StandInObject)?.Name);
        }

        public Reference CreateReferenceFromName(ref string iLabel)
        {
            return new StandInReference(Find(iLabel) ?? throw new COMException("No element " + iLabel + "."), iLabel);
        }

        /// <summary>
        /// Resolves a face label "...Brp:(Feature;0:(Brp:(Sketch;n)))..." on the revolved feature
        /// given as context: the face revolved from line n of its sketch.
        /// </summary>
        public Reference CreateReferenceFromBRepName(ref string iLabel, AnyObject iObjectContext)
        {
            // This stub resolves only one kind of BRep name: a face of a revolved feature swept
            // from a numbered line of its sketch. Every other name, such as edges, vertices or
            // faces of other features, throws here, though CATIA resolves them.
            var match = Regex.Match(iLabel, @"\(Brp:\(([^;()]+);(\d+)\)");
            var feature = iObjectContext as StandInRevolution;
            var line = feature == null || !match.Success || feature.SketchStandIn.Name != match.Groups[1].Value
                ? null
                : feature.SketchStandIn.Elements.OfType<StandInLine2D>().FirstOrDefault(x => x.ReportName == int.Parse(match.Groups[2].Value));
            var kind = line == null ? null : StandInFace.Classify(line, feature.SketchStandIn.CenterLineStandIn);
            if (kind == null)
            {
                throw new COMException("The BRep name " + iLabel + " names no face.");
            }

            return new StandInReference(new StandInFace(feature, line, kind), iLabel);
        }

        /// <summary>
        /// Checks that no sketch is left open.
        /// </summary>
        public void Update()
        {
            // In CATIA, Part.Update rebuilds the part's features. This stub computes no geometry
            // at all and only throws when a sketch of a body is still in edition.
            var open = BodyList.SelectMany(x => x.SketchList).FirstOrDefault(x => x.IsInEdition);
            if (open != null)
            {
                throw new COMException("Sketch " + open.Name + " is still in edition.");
            }
        }

        public StandInObject Find(string name)
        {
            return BodyList.Cast<StandInObject>()
                .Concat(BodyList.SelectMany(x => x.ShapeList.Cast<StandInObject>().Concat(x.SketchList)))
                .Concat(HybridBodyList)
                .Concat(HybridBodyList.SelectMany(x => x.ShapeList))
                .FirstOrDefault(x => x.Name == name);
        }

        /// <summary>
        /// What a user can pick for the filter: revolved shafts, or the faces revolved from the
        /// lines of their sketches, in the order of the tree.
        /// </summary>
        public List<StandInSelectedElement> FindSelectable(IList<string> filter)
        {
            var result = new List<StandInSelectedElement>();
            foreach (var feature in BodyList.SelectMany(x => x.ShapeList).OfType<StandInRevolution>())
            {
                if (feature is StandInShaft && filter.Contains("Shaft"))
                {
                    result.Add(new StandInSelectedElement(feature, CreateReferenceFromObject(feature)));
                }

                foreach (var line in feature.SketchStandIn.Elements.OfType<StandInLine2D>())
                {
                    var kind = StandInFace.Classify(line, feature.SketchStandIn.CenterLineStandIn);
                    if (kind != null && (filter.Contains(kind) || filter.Contains("Face")))
                    {
                        var label = "RSur:(Face:(Brp:(" + feature.Name + ";0:(Brp:(" + feature.SketchStandIn.Name + ";" + line.ReportName + ")));None:();Cf11:());WithTemporaryBody;WithoutBuildError;WithSelectingFeatureSupport;MFBRepVersion_CXR15)";
                        var face = new StandInFace(feature, line, kind);
                        result.Add(new StandInSelectedElement(face, new StandInReference(face, label)));
                    }
                }
            }

            return result;
        }

        public IEnumerable<string> Describe()
        {
            foreach (var body in BodyList)
            {
                yield return "Body " + body.Name;
                foreach (var sketch in body.SketchList)
                {
                    yield return "  Sketch " + sketch.Name + ": " + sketch.Elements.Count + " elements";
                }

                foreach (var shape in body.ShapeList)
                {
                    yield return "  " + shape.GetType().Name.Replace("StandIn", "") + " " + shape.Name;
                }
            }

            foreach (var hybridBody in HybridBodyList)
            {
                yield return "Geometrical set " + hybridBody.Name + ": " + string.Join(", ", hybridBody.ShapeList.Select(x => x.Name));
            }
        }
    }

    public class StandInPlane : StandInObject
    {
    }

    public class StandInReference : StandInObject, Reference
    {
        public StandInReference(AnyObject target, string displayName)
        {
            Target = target;
            DisplayName = displayName;
            Name = displayName;
        }

        public AnyObject Target { get; }
        public string DisplayName { get; }
    }

    /// <summary>
    /// A face of a revolved feature: the surface its sketch line sweeps about the centre line.
    /// </summary>
    public class StandInFace : StandInObject
    {
        public StandInFace(StandInRevolution feature, StandInLine2D line, string kind)
        {
            Feature = feature;
            Line = line;
            Kind = kind;
            Name = kind + " of " + feature.Name;
        }

        public StandInRevolution Feature { get; }
        public StandInLine2D Line { get; }
        public string Kind { get; }

        /// <summary>
        /// PlanarFace (line across the axis), CylindricalFace (along it), ConicalFace (slanted),
        /// or null for a line on the axis, which sweeps no face.
        /// </summary>
        public static string Classify(StandInLine2D line, StandInLine2D axis)
        {
            if (axis == null || ReferenceEquals(line, axis) || line.Construction)
            {
                return null;
            }

            double ah = axis.End.H - axis.Start.H, av = axis.End.V - axis.Start.V;
            double lh = line.End.H - line.Start.H, lv = line.End.V - line.Start.V;
            var axisLength = Math.Sqrt(ah * ah + av * av);
            var lineLength = Math.Sqrt(lh * lh + lv * lv);
            var cross = (ah * lv - av * lh) / axisLength / lineLength;
            var dot = (ah * lh + av * lv) / axisLength / lineLength;
            if (Math.Abs(cross) < 1e-9)
            {
                var distance = Math.Abs(ah * (line.Start.V - axis.Start.V) - av * (line.Start.H - axis.Start.H)) / axisLength;
                return distance < 1e-9 ? null : "CylindricalFace";
            }

            return Math.Abs(dot) < 1e-9 ? "PlanarFace" : "ConicalFace";
        }
    }

    public class StandInDesignTable : StandInObject, DesignTable
    {
        public string SheetPath;
        public string[] Rows;

        public bool CopyMode { get; set; }

        /// <summary>
        /// An empty body in this stub, so the table stays active. In CATIA, Deactivate stops a
        /// relation from driving its parameters.
        /// </summary>
        public void Deactivate()
        {
        }
    }

    public class StandInBody : StandInObject, Body, Shapes, Sketches
    {
        private readonly StandInPart _part;
        public readonly List<StandInObject> ShapeList = new List<StandInObject>();
        public readonly List<StandInSketch> SketchList = new List<StandInSketch>();

        public StandInBody(StandInPart part)
        {
            _part = part;
        }

        public Shapes Shapes => this;
        public Sketches Sketches => this;

        int Shapes.Count => ShapeList.Count;

        Shape Shapes.Item(ref object iIndex)
        {
            return (Shape)StandInPart.Pick(ShapeList, iIndex);
        }

        Sketch Sketches.Add(Reference iPlane)
        {
            var sketch = new StandInSketch(_part, iPlane) { Name = _part.NextName("Sketch") };
            SketchList.Add(sketch);
            return sketch;
        }

        public void InsertHybridShape(HybridShape iHybridShape)
        {
            ShapeList.Add((StandInObject)iHybridShape);
        }
    }

    public class StandInHybridBody : StandInObject, HybridBody, HybridShapes
    {
        public readonly List<StandInObject> ShapeList = new List<StandInObject>();

        public HybridShapes HybridShapes => this;

        public void AppendHybridShape(HybridShape iHybridShape)
        {
            ShapeList.Add((StandInObject)iHybridShape);
        }

        public CATBaseDispatch GetItem(ref string IDName)
        {
            return StandInPart.Pick(ShapeList, IDName);
        }
    }
}
