// Stands in for the CAD system (CATIA V5): sketches and their 2-D geometry. Geometry is added
// through the factory that OpenEdition returns, only until CloseEdition; each element gets the
// next report name of its sketch.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using INFITF;
using MECMOD;

namespace CatiaV5
{
    public class StandInSketch : StandInObject, Sketch, Factory2D, GeometricElements
    {
        private readonly StandInPart _part;
        public readonly List<StandInObject> Elements = new List<StandInObject>();

        public StandInSketch(StandInPart part, Reference support)
        {
            _part = part;
            Support = support;
        }

        public Reference Support { get; }
        public double[] AxisData { get; private set; }
        public bool IsInEdition { get; private set; }
        public StandInLine2D CenterLineStandIn { get; private set; }

        public GeometricElements GeometricElements => this;
        /// <summary>
        /// Throws on every read in this stub, whereas a CATIA sketch returns its collection of
        /// constraints here.
        /// </summary>
        public Constraints Constraints => throw new NotSupportedException("Constraints are not part of the stand-in.");

        public Line2D CenterLine
        {
            get { return CenterLineStandIn; }
            set { CenterLineStandIn = (StandInLine2D)value; }
        }

        public void SetAbsoluteAxisData(Array iAxisData)
        {
            AxisData = iAxisData.Cast<object>().Select(Convert.ToDouble).ToArray();
        }

        public Factory2D OpenEdition()
        {
            IsInEdition = true;
            return this;
        }

        public void CloseEdition()
        {
            IsInEdition = false;
        }

        int GeometricElements.Count => Elements.Count;

        GeometricElement GeometricElements.Item(ref object iIndex)
        {
            return (GeometricElement)StandInPart.Pick(Elements, iIndex);
        }

        private T Add<T>(T element) where T : StandInObject
        {
            if (!IsInEdition)
            {
                throw new COMException("Sketch " + Name + " is not in edition.");
            }

            Elements.Add(element);
            element.Name = element.GetType().Name.Replace("StandIn", "") + "." + Elements.Count;
            if (element is StandInLine2D line)
            {
                line.ReportName = Elements.Count;
            }

            return element;
        }

        public Point2D CreatePoint(double iX, double iY)
        {
            return Add(new StandInPoint2D(iX, iY));
        }

        public ControlPoint2D CreateControlPoint(double iX, double iY)
        {
            return Add(new StandInPoint2D(iX, iY));
        }

        public Line2D CreateLine(double iX1, double iY1, double iX2, double iY2)
        {
            return Add(new StandInLine2D(new StandInPoint2D(iX1, iY1), new StandInPoint2D(iX2, iY2)));
        }

        public Circle2D CreateCircle(double iCenterX, double iCenterY, double iRadius, double iStartParam, double iEndParam)
        {
            return Add(new StandInCircle2D(new StandInPoint2D(iCenterX, iCenterY), iRadius, iStartParam, iEndParam));
        }

        /// <summary>
        /// The spline through its control points, which must be points of this sketch.
        /// </summary>
        public Spline2D CreateSpline(Array iPoles)
        {
            var poles = iPoles.Cast<StandInPoint2D>().ToList();
            if (poles.Count < 2 || poles.Any(x => !Elements.Contains(x)))
            {
                throw new COMException("A spline needs at least two control points of its sketch.");
            }

            // Only the checks are made in this stub: the spline keeps neither its poles nor any
            // curve, unlike a CATIA spline, which passes through them.
            return Add(new StandInSpline2D());
        }
    }

    public class StandInPoint2D : StandInObject, ControlPoint2D
    {
        public StandInPoint2D(double h, double v)
        {
            H = h;
            V = v;
        }

        public double H { get; }
        public double V { get; }
        public bool Construction { get; set; }
        public int ReportName { get; set; }

        public void GetCoordinates(Array oPoint)
        {
            oPoint.SetValue(H, 0);
            oPoint.SetValue(V, 1);
        }

        /// <summary>
        /// An empty body in this stub, so the tangent is ignored and nothing records it. In CATIA
        /// this sets the tangent direction of the spline at this control point.
        /// </summary>
        public void SetTangent(double iTangentX, double iTangentY)
        {
        }
    }

    public class StandInLine2D : StandInObject, Line2D
    {
        public StandInLine2D(StandInPoint2D start, StandInPoint2D end)
        {
            Start = start;
            End = end;
        }

        public StandInPoint2D Start { get; private set; }
        public StandInPoint2D End { get; private set; }
        public int ReportName { get; set; }
        public bool Construction { get; set; }

        public Point2D StartPoint
        {
            get { return Start; }
            set { Start = (StandInPoint2D)value; }
        }

        public Point2D EndPoint
        {
            get { return End; }
            set { End = (StandInPoint2D)value; }
        }
    }

    public class StandInCircle2D : StandInObject, Circle2D
    {
        public StandInCircle2D(StandInPoint2D center, double radius, double startParam, double endParam)
        {
            Center = center;
            Radius = radius;
            StartParam = startParam;
            EndParam = endParam;
        }

        public StandInPoint2D Center { get; private set; }
        public double Radius { get; }
        public double StartParam { get; }
        public double EndParam { get; }
        public bool Construction { get; set; }

        public Point2D StartPoint
        {
            get { return new StandInPoint2D(Center.H + Radius * Math.Cos(StartParam), Center.V + Radius * Math.Sin(StartParam)); }
            set { throw new NotSupportedException(); }
        }

        public Point2D EndPoint
        {
            get { return new StandInPoint2D(Center.H + Radius * Math.Cos(EndParam), Center.V + Radius * Math.Sin(EndParam)); }
            set { throw new NotSupportedException(); }
        }

        public Point2D CenterPoint
        {
            get { return Center; }
            set { Center = (StandInPoint2D)value; }
        }
    }

    public class StandInSpline2D : StandInObject, Spline2D
    {
    }
}
