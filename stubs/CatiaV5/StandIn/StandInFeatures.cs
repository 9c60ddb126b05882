// Stands in for the CAD system (CATIA V5): the shape factory (solid features in the body in
// work) and the hybrid shape factory (auxiliary geometry). Each feature keeps its inputs, so a
// shaft or groove gives back its sketch and axis, a rib its profile and guide, a loft its sections,
// a circular pattern what it copies and how often, a remove the body it takes away.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using HybridShapeTypeLib;
using INFITF;
using KnowledgewareTypeLib;
using MECMOD;
using PARTITF;

namespace CatiaV5
{
    public class StandInShapeFactory : StandInObject, PARTITF.ShapeFactory
    {
        private readonly StandInPart _part;

        public StandInShapeFactory(StandInPart part)
        {
            _part = part;
        }

        private T Add<T>(T feature, string kind) where T : StandInObject
        {
            var body = _part.InWorkBody;
            feature.Name = _part.NextName(kind);
            body.ShapeList.Add(feature);
            return feature;
        }

        private static StandInSketch ClosedSketch(object sketch)
        {
            var standIn = sketch as StandInSketch;
            if (standIn == null || standIn.IsInEdition || standIn.Elements.Count == 0)
            {
                throw new COMException("The profile must be a closed, non-empty sketch.");
            }

            return standIn;
        }

        public PARTITF.Shaft AddNewShaft(Sketch iSketch)
        {
            return Add(new StandInShaft(ClosedSketch(iSketch)), "Shaft");
        }

        public Groove AddNewGroove(Sketch iSketch)
        {
            return Add(new StandInGroove(ClosedSketch(iSketch)), "Groove");
        }

        public Rib AddNewRibFromRef(Reference iProfile, Reference iCenterCurve)
        {
            var profile = ClosedSketch(((StandInReference)iProfile).Target);
            var guide = ((StandInReference)iCenterCurve).Target;
            // Only lines and helices are accepted as the centre curve here. CATIA also takes other
            // curves, such as sketches.
            if (!(guide is HybridShapeLinePtDir || guide is HybridShapeLinePtPt || guide is HybridShapeHelix))
            {
                throw new COMException("The centre curve of a rib must be a line or a helix.");
            }

            return Add(new StandInRib(profile, guide), "Rib");
        }

        /// <summary>
        /// Keeps only the shape to copy and the angular count and step. The radial count and step,
        /// positions, rotation centre and axis, reversal, angle and radius alignment are all
        /// ignored, while CATIA builds the pattern from them.
        /// </summary>
        public CircPattern AddNewCircPattern(AnyObject iShapeToCopy, int iNbOfCopiesInRadialDir, int iNbOfCopiesInAngularDir, double iStepInRadialDir, double iStepInAngularDir, int iShapeToCopyPositionAlongRadialDir, int iShapeToCopyPositionAlongAngularDir, Reference iRotationCenter, Reference iRotationAxis, bool iIsReversedRotationAxis, double iRotationAngle, bool iIsRadiusAligned)
        {
            var pattern = new StandInCircPattern
            {
                ItemToCopy = iShapeToCopy,
                AngularRepartitionStandIn = new StandInAngularRepartition(iNbOfCopiesInAngularDir, iStepInAngularDir)
            };
            return Add(pattern, "CircPattern");
        }

        public Remove AddNewRemove(Body iBodyToRemove)
        {
            if (ReferenceEquals(iBodyToRemove, _part.InWorkObject))
            {
                throw new COMException("A body cannot be removed from itself.");
            }

            return Add(new StandInRemove { BodyToRemove = (StandInBody)iBodyToRemove }, "Remove");
        }

        public Loft AddNewLoft()
        {
            return Add(new StandInLoft(), "Loft");
        }
    }

    public abstract class StandInRevolution : StandInObject, SketchBasedShape
    {
        protected StandInRevolution(StandInSketch sketch)
        {
            SketchStandIn = sketch;
        }

        public StandInSketch SketchStandIn { get; private set; }
        public Sketch Sketch => SketchStandIn;
        public Reference RevoluteAxis { get; set; }

        public void SetProfileElement(Reference iProfileElement)
        {
            SketchStandIn = (StandInSketch)((StandInReference)iProfileElement).Target;
        }
    }

    public class StandInShaft : StandInRevolution, PARTITF.Shaft
    {
        public StandInShaft(StandInSketch sketch) : base(sketch)
        {
        }
    }

    public class StandInGroove : StandInRevolution, Groove
    {
        public StandInGroove(StandInSketch sketch) : base(sketch)
        {
        }
    }

    public class StandInRib : StandInObject, Rib
    {
        public StandInRib(StandInSketch profile, AnyObject guide)
        {
            Profile = profile;
            Guide = guide;
        }

        public StandInSketch Profile { get; }
        public AnyObject Guide { get; }
        public Sketch Sketch => Profile;
        public Reference ReferenceSurfaceElement { get; set; }
        public Reference PullingDirElement { get; set; }
    }

    public class StandInLoft : StandInObject, Loft
    {
        public readonly StandInHybridShape Sections = new StandInHybridShapeLoft();

        public HybridShape HybridShape => Sections;
    }

    public class StandInRemove : StandInObject, Remove
    {
        public StandInBody BodyToRemove;
    }

    public class StandInCircPattern : StandInObject, CircPattern
    {
        public StandInAngularRepartition AngularRepartitionStandIn;

        public AnyObject ItemToCopy { get; set; }
        public AngularRepartition AngularRepartition => AngularRepartitionStandIn;
        public CatCircularPatternParameters CircularPatternParameters { get; set; }

        /// <summary>
        /// Empty body: the axis is not stored, while CATIA sets the pattern's rotation axis.
        /// </summary>
        public void SetRotationAxis(Reference iRotationAxis)
        {
        }
    }

    public class StandInAngularRepartition : StandInObject, AngularRepartition, IntParam, Angle
    {
        public StandInAngularRepartition(int count, double spacing)
        {
            InstanceCount = count;
            Spacing = spacing;
        }

        public int InstanceCount;
        public double Spacing;

        public IntParam InstancesCount => this;
        public KnowledgewareTypeLib.Angle AngularSpacing => this;

        int IntParam.Value
        {
            get { return InstanceCount; }
            set { InstanceCount = value; }
        }

        double Dimension.Value
        {
            get { return Spacing; }
            set { Spacing = value; }
        }

        double Angle.Value
        {
            get { return Spacing; }
            set { Spacing = value; }
        }
    }

    /// <summary>
    /// Auxiliary geometry: its kind (the interface it stands for) and its inputs.
    /// </summary>
    public class StandInHybridShape : StandInObject, HybridShape
    {
        public readonly List<object> Inputs = new List<object>();

        public string Kind => GetType().Name.Replace("StandIn", "");

        /// <summary>
        /// The inputs with references resolved to what they point at.
        /// </summary>
        public IEnumerable<object> Targets => Inputs.Select(x => x is StandInReference reference ? reference.Target : x);
    }

    public sealed class StandInHybridShapeDirection : StandInHybridShape, HybridShapeDirection { }
    public sealed class StandInHybridShapeExtremum : StandInHybridShape, HybridShapeExtremum { }
    public sealed class StandInHybridShapeHelix : StandInHybridShape, HybridShapeHelix { }
    public sealed class StandInHybridShapeIntersection : StandInHybridShape, HybridShapeIntersection { }
    public sealed class StandInHybridShapeLinePtPt : StandInHybridShape, HybridShapeLinePtPt { }
    public sealed class StandInHybridShapeLinePtDir : StandInHybridShape, HybridShapeLinePtDir { }
    public sealed class StandInHybridShapePlane2Lines : StandInHybridShape, HybridShapePlane2Lines { }
    public sealed class StandInHybridShapePlaneNormal : StandInHybridShape, HybridShapePlaneNormal { }
    public sealed class StandInHybridShapePlaneTangent : StandInHybridShape, HybridShapePlaneTangent { }
    public sealed class StandInHybridShapePointCoord : StandInHybridShape, HybridShapePointCoord { }
    public sealed class StandInHybridShapeScaling : StandInHybridShape, HybridShapeScaling { }

    public sealed class StandInHybridShapeLoft : StandInHybridShape, HybridShapeLoft
    {
        public int SectionCoupling { get; set; } = 1;
        public int Relimitation { get; set; } = 1;
        public int CanonicalDetection { get; set; }

        /// <summary>
        /// Keeps only the curve. The orientation and closing point are ignored, while CATIA uses
        /// them to orient and close the section.
        /// </summary>
        public void AddSectionToLoft(Reference iCrv, int iOri, Reference iPoint)
        {
            Inputs.Add(iCrv ?? throw new COMException("A loft section must be given."));
        }
    }

    public class StandInHybridShapeFactory : StandInObject, HybridShapeTypeLib.HybridShapeFactory
    {
        private readonly StandInPart _part;

        public StandInHybridShapeFactory(StandInPart part)
        {
            _part = part;
        }

        private T Create<T>(params object[] inputs) where T : StandInHybridShape, new()
        {
            if (inputs.Any(x => x == null))
            {
                throw new COMException("An input of the new " + typeof(T).Name.Replace("StandIn", "") + " is missing.");
            }

            var shape = new T();
            shape.Name = _part.NextName(shape.Kind);
            shape.Inputs.AddRange(inputs);
            return shape;
        }

        public HybridShapeHelix AddNewHelix(Reference iAxis, bool iInvertAxis, Reference iStartingPoint, double iPitch, double iHeight, bool iClockwiseRevolution, double iStartingAngle, double iTaperAngle, bool iTaperOutward)
        {
            return Create<StandInHybridShapeHelix>(iAxis, iInvertAxis, iStartingPoint, iPitch, iHeight, iClockwiseRevolution, iStartingAngle, iTaperAngle, iTaperOutward);
        }

        public HybridShapeExtremum AddNewExtremum(Reference iObjet, HybridShapeDirection iDir, int iMinMax)
        {
            return Create<StandInHybridShapeExtremum>(iObjet, iDir, iMinMax);
        }

        public HybridShapeIntersection AddNewIntersection(Reference iObject1, Reference iObject2)
        {
            return Create<StandInHybridShapeIntersection>(iObject1, iObject2);
        }

        public HybridShapePointCoord AddNewPointCoord(double iX, double iY, double iZ)
        {
            return Create<StandInHybridShapePointCoord>(iX, iY, iZ);
        }

        public HybridShapeLinePtPt AddNewLinePtPt(Reference iPtOrigine, Reference iPtExtremite)
        {
            return Create<StandInHybridShapeLinePtPt>(iPtOrigine, iPtExtremite);
        }

        public HybridShapeLinePtPt AddNewLinePtPtExtended(Reference iPtOrigine, Reference iPtExtremite, double iBeginOffset, double iEndOffset)
        {
            return Create<StandInHybridShapeLinePtPt>(iPtOrigine, iPtExtremite, iBeginOffset, iEndOffset);
        }

        public HybridShapeLinePtDir AddNewLinePtDir(Reference iPt, HybridShapeDirection iDirection, double iBeginOffset, double iEndOffset, bool iOrientation)
        {
            return Create<StandInHybridShapeLinePtDir>(iPt, iDirection, iBeginOffset, iEndOffset, iOrientation);
        }

        public HybridShapePlane2Lines AddNewPlane2Lines(Reference iLn1, Reference iLn2)
        {
            return Create<StandInHybridShapePlane2Lines>(iLn1, iLn2);
        }

        public HybridShapePlaneTangent AddNewPlaneTangent(Reference iSurface, Reference iPt)
        {
            return Create<StandInHybridShapePlaneTangent>(iSurface, iPt);
        }

        public HybridShapePlaneNormal AddNewPlaneNormal(Reference iCurve, Reference iPt)
        {
            return Create<StandInHybridShapePlaneNormal>(iCurve, iPt);
        }

        public HybridShapeDirection AddNewDirection(Reference iElement)
        {
            return Create<StandInHybridShapeDirection>(iElement);
        }

        public HybridShapeScaling AddNewHybridScaling(Reference iElemToScale, Reference iCenter, double iRatio)
        {
            return Create<StandInHybridShapeScaling>(iElemToScale, iCenter, iRatio);
        }
    }
}
