using System;
using System.Collections.Generic;
using BusinessLogic.Common.Globalization;
using BusinessLogic.Project.Gear.GearMath;
using DataAccess.Entity.Project.Gear.Tooth;
using HybridShapeTypeLib;
using INFITF;
using KnowledgewareTypeLib;
using MECMOD;
using PARTITF;

namespace BusinessLogic.Project.Gear
{
    /// <summary>
    /// The CAD side of GearCreator: connects to the running CATIA V5 session and builds the gear in
    /// a part through its automation interfaces. Shafts are sketched on the YZ plane with the axis
    /// as the sketch's centre line (H along the axis, V the radius), so a face of a revolved shaft
    /// is known by the sketch line it was revolved from.
    /// </summary>
    public class GearCatiaProvider
    {
        public const string CatiaProgId = "CATIA.Application";
        private const string CatiaProcessName = "CNEXT";
        private const string SelectionOk = "Normal";

        private readonly GearCreatorParameter _parameter;
        private readonly LanguageResources _language;
        private readonly MathVector _math = new MathVector();
        private readonly BRepStringCut _bRep = new BRepStringCut();

        private INFITF.Application _catia;
        private PartDocument _partDocument;
        private Part _part;

        private object[] _shellFilter;
        private object[] _faceFilter;

        // the shaft the gear is built on: the revolved feature, its sketch and the lines of its faces
        private Shape _shaft;
        private Sketch _shaftSketch;
        private Line2D _axisLine;
        private Line2D _shellLine;
        private Line2D _faceLine;
        private Line2D _scaleFaceLine;
        private Reference _shellReference;

        private Body _gearBody;
        private HybridBody _auxiliaryBody;
        private HybridShapeDirection _axisDirection;
        private HybridShape _axis;
        private HybridShape _center;
        private HybridShape _pocketLine;
        private HybridShape _lineNormal;
        private HybridShape _sketchPlane;
        private HybridShape _guide;
        private HybridShape _scaledSketch;
        private Sketch _sketch;
        private double[] _sketchAxisData;
        private double[] _wormAxisData;
        private double[] _profileStart;
        private Shape _slot;
        private double _coneLength;
        private bool _reversed;

        public GearCatiaProvider(GearCreatorParameter parameter)
        {
            _parameter = parameter;
            _language = parameter.Language;
            ApplyCylindricalSelectionFilter();
        }

        public string AxisShapeName { get; private set; }
        public double SelectedShaftLength { get; private set; }
        public double SelectedShaftDiameter { get; private set; }
        public double SelectionFaceLength { get; private set; }
        public double SelectionScaleFaceLength { get; private set; }
        public double SketchMinX { get; private set; }
        public double SketchMaxX { get; private set; }

        #region Connection

        public void ApplyCylindricalSelectionFilter()
        {
            _shellFilter = new object[] { "CylindricalFace" };
            _faceFilter = new object[] { "PlanarFace" };
        }

        public void ApplyBevelSelectionFilter()
        {
            _shellFilter = new object[] { "Face" };
            _faceFilter = new object[] { "PlanarFace" };
        }

        public bool IsConnectedToCatia()
        {
            if (_catia == null)
            {
                return false;
            }

            try
            {
                _catia.get_Name();
                return true;
            }
            catch (Exception ex)
            {
                Log("The connection to CATIA was lost.", ex);
                _catia = null;
                return false;
            }
        }

        public bool ConnectToCatia()
        {
            try
            {
                _catia = (INFITF.Application)CatiaV5.RunningObjects.GetActiveObject(CatiaProgId);
                return _catia != null;
            }
            catch (Exception ex)
            {
                Log("No running CATIA found.", ex);
                _catia = null;
                return false;
            }
        }

        public bool HasOpenDocuments()
        {
            return _catia != null && _catia.Documents.Count > 0;
        }

        public bool HasActivePartDocument()
        {
            return _catia != null && _catia.ActiveDocument is PartDocument;
        }

        public bool IsConnectedDocument()
        {
            return _partDocument != null && _catia != null && ReferenceEquals(_catia.ActiveDocument, _partDocument);
        }

        public bool ConnectToCatiaDocument()
        {
            var document = _catia == null ? null : _catia.ActiveDocument as PartDocument;
            if (document == null)
            {
                return false;
            }

            if (!ReferenceEquals(document, _partDocument))
            {
                UsePartDocument(document);
            }

            return true;
        }

        public string GetCatiaProcessName()
        {
            return CatiaProcessName;
        }

        public string GetCatiaVersion()
        {
            try
            {
                var configuration = _catia.SystemConfiguration;
                return configuration.Version + "." + configuration.Release + "." + configuration.ServicePack + " (" + configuration.OperatingSystem + ")";
            }
            catch (Exception ex)
            {
                return "Unable to read CATIA version. (" + ex.Message + ")";
            }
        }

        /// <summary>
        /// In auto mode CATIA answers its file alerts itself, so no dialog stops the automation.
        /// </summary>
        public bool TryApplyCatiaAutoMode(bool isAutoMode)
        {
            try
            {
                if (_catia == null)
                {
                    return false;
                }

                _catia.DisplayFileAlerts = !isAutoMode;
                return true;
            }
            catch (Exception ex)
            {
                Log("CATIA auto mode could not be changed.", ex);
                return false;
            }
        }

        private void UsePartDocument(PartDocument document)
        {
            _partDocument = document;
            _part = document.Part;
            _shaft = null;
            _shaftSketch = null;
            _shellLine = null;
            _faceLine = null;
            _scaleFaceLine = null;
        }

        #endregion

        #region Part and main body

        public void CreateNewPart()
        {
            var documentType = "Part";
            var document = _catia.Documents.Add(ref documentType) as PartDocument;
            if (document == null)
            {
                // CATIA may still be busy creating the part: let the user check it, then take the
                // active document.
                UserMessage(_language.MessagePleaseMakeSureThatTheNewCatiaPartIsCreatedCorrectlyAndClickOnOKAfterward);
                document = _catia.ActiveDocument as PartDocument;
                if (document == null)
                {
                    throw new GearCreatorException(_language.MessageCATIAIsNotReadyPleaseRetryAsSoonAsCATIAIsReadyForUser);
                }
            }

            UsePartDocument(document);
        }

        /// <summary>
        /// A ring from diameter d1 to d2 and width b, revolved about the Y axis; its outer
        /// cylinder is the shell and its face at Y = 0 the face the teeth start from.
        /// </summary>
        public void CreateMainBodyCylinder(string partName, double d1, double d2, double b, bool negative)
        {
            var r1 = d1 / 2;
            var r2 = d2 / 2;
            var lines = CreateMainBody(partName, b, new[] { 0, r1, b, r1, b, r1, b, r2, b, r2, 0, r2, 0, r2, 0, r1 }, negative);
            UseShaftFaces(lines[2], lines[3], null);
        }

        /// <summary>
        /// The bevel blank: ToothItem's section revolved about the Y axis, the cone's apex at
        /// Y = 0. The shell runs on the tip cone from the large end toward the apex; the face is
        /// the large end's back cone (ToothItem side 2), the scale face the small end's side
        /// (side 3) at tipLeft.
        /// </summary>
        public void CreateMainBodyConeCylinder(string partName, ToothDataEntity tooth, bool negative)
        {
            var points = new ToothItem(tooth).CalculateFrontSideOutline();
            var outline = new double[4 * points.Length];
            for (var i = 0; i < points.Length; i++)
            {
                var next = points[(i + 1) % points.Length];
                outline[4 * i] = points[i][1];
                outline[4 * i + 1] = points[i][0];
                outline[4 * i + 2] = next[1];
                outline[4 * i + 3] = next[0];
            }

            var lines = CreateMainBody(partName, tooth.Y2, outline, negative);
            UseShaftFaces(lines[2], lines[1], lines[3]);
        }

        private Line2D[] CreateMainBody(string partName, double length, double[] outline, bool negative)
        {
            var factory = OpenMainBodySketch(partName);
            var lines = CreateOutline(factory, outline);
            var body = RevolveMainBody(partName, factory.CreateLine(0, 0, length, 0));

            if (negative)
            {
                // The blank only carries the auxiliary geometry of a negative gear body.
                var selection = _partDocument.Selection;
                selection.Clear();
                selection.Add(body);
                selection.VisProperties.SetShow(CatVisPropertyShow.catVisPropertyNoShowAttr);
                selection.Clear();
            }

            return lines;
        }

        /// <summary>
        /// A sketch on the part's YZ plane, as the shaft and blank sketches are made.
        /// </summary>
        private Sketch CreateSketchOnPlaneYZ(Body body)
        {
            return body.Sketches.Add(_part.CreateReferenceFromObject(_part.OriginElements.PlaneYZ));
        }

        /// <summary>
        /// Closed polygon of lines from coordinate quadruples (H1, V1, H2, V2); each line's report
        /// name is its number, so the faces revolved from it can be named.
        /// </summary>
        private Line2D[] CreateOutline(Factory2D factory, double[] outline)
        {
            var lines = new Line2D[outline.Length / 4];
            for (var i = 0; i < lines.Length; i++)
            {
                lines[i] = factory.CreateLine(outline[4 * i], outline[4 * i + 1], outline[4 * i + 2], outline[4 * i + 3]);
                lines[i].ReportName = i + 1;
            }

            return lines;
        }

        private void UseShaftFaces(Line2D shell, Line2D face, Line2D scaleFace)
        {
            _shellLine = shell;
            _shellReference = CreateFaceReference(shell);
            _faceLine = face;
            _scaleFaceLine = scaleFace;
            SelectedShaftLength = GetLength(shell);
            SelectedShaftDiameter = 2 * GetDistanceFromAxis(shell);
            SelectionFaceLength = GetLength(face);
            SelectionScaleFaceLength = scaleFace == null ? 0 : GetLength(scaleFace);
        }

        public void CreateGearBody(string name)
        {
            _gearBody = _part.Bodies.Add();
            _gearBody.set_Name(ref name);
            _part.InWorkObject = _gearBody;
        }

        #endregion

        #region Auxiliary geometry

        /// <summary>
        /// The rotation axis runs along the shaft's centre line; a bevel axis is lengthened by Y1
        /// at both ends so that it reaches the cone's apex.
        /// </summary>
        public void CreateAxisRevolution(GearTypeEnum gearType, double y1)
        {
            if (_shaftSketch == null)
            {
                throw new GearCreatorException(_language.MessageNoShaftSelected);
            }

            _auxiliaryBody = _part.HybridBodies.Add();
            var name = _language.AuxiliaryGeometry;
            _auxiliaryBody.set_Name(ref name);

            var axisReference = Ref(_axisLine);
            _axisDirection = HybridShapeFactory.AddNewDirection(axisReference);
            var start = Append(HybridShapeFactory.AddNewExtremum(axisReference, _axisDirection, 0), _language.NameMyHybridShapePointCoord3);
            var end = Append(HybridShapeFactory.AddNewExtremum(axisReference, _axisDirection, 1), _language.NameMyHybridShapePointCoord4);
            var extension = Math.Abs(y1);
            _axis = Append(HybridShapeFactory.AddNewLinePtPtExtended(Ref(start), Ref(end), extension, extension), _language.NameAxis);
            PrepareSketchFrame();
            _part.Update();
        }

        /// <summary>
        /// The teeth start at the face (without a face at the shell line's start) and run along
        /// the shell, so the face's place on the axis and the side the shell lies on fix the
        /// sketch's frame (shaft sketches lie in the YZ plane: H is Y, V is Z).
        /// </summary>
        private void PrepareSketchFrame()
        {
            var axisStart = GetPoint(_axisLine.StartPoint);
            var axisEnd = GetPoint(_axisLine.EndPoint);
            var direction = Normalize(new[] { axisEnd[0] - axisStart[0], axisEnd[1] - axisStart[1] });
            var faceAt = Project(GetPoint(_faceLine == null ? _shellLine.StartPoint : _faceLine.StartPoint), axisStart, direction);
            var shellAt = Project(GetMiddle(_shellLine), axisStart, direction);
            _reversed = shellAt < faceAt;
            var sign = _reversed ? -1 : 1;

            var origin = new[] { 0, axisStart[0] + faceAt * direction[0], axisStart[1] + faceAt * direction[1] };
            var axial = new[] { 0, sign * direction[0], sign * direction[1] };
            var radial = new[] { 0, -direction[1], direction[0] };
            _sketchAxisData = new[] { origin[0], origin[1], origin[2], 1, 0, 0, radial[0], radial[1], radial[2] };
            _wormAxisData = new[] { origin[0], origin[1], origin[2], axial[0], axial[1], axial[2], radial[0], radial[1], radial[2] };
        }

        public void CalculateValuesForBevelGearAppendOnExistingShaft(ToothDataEntity tooth)
        {
            if (_shellLine == null || _faceLine == null || _scaleFaceLine == null)
            {
                throw new GearCreatorException(_language.MessageCreationOfToothSystemImpossible);
            }

            SelectionFaceLength = GetLength(_faceLine);
            SelectionScaleFaceLength = GetLength(_scaleFaceLine);
            SelectedShaftLength = GetLength(_shellLine);
        }

        /// <summary>
        /// Step 1 is the line on the shell from the corner of shell and scale face to the apex,
        /// step 2 the line on the face from the corner of shell and face, step 3 the line on the
        /// scale face.
        /// </summary>
        public void CreateAuxiliaryGeometryBevelGear(int step, double length)
        {
            switch (step)
            {
                case 1:
                    _center = Append(HybridShapeFactory.AddNewIntersection(Ref(_shellLine), Ref(_faceLine)), _language.NameMyHybridShapePoint);
                    var scaleCorner = Append(HybridShapeFactory.AddNewIntersection(Ref(_shellLine), Ref(_scaleFaceLine)), _language.NameMyHybridShapePoint);
                    _coneLength = length;
                    _pocketLine = Append(HybridShapeFactory.AddNewLinePtDir(Ref(scaleCorner), HybridShapeFactory.AddNewDirection(Ref(_shellLine)), 0, length, false), _language.NameMyHybridShapeLinePocket);
                    break;
                case 2:
                    Append(HybridShapeFactory.AddNewLinePtDir(Ref(_center), HybridShapeFactory.AddNewDirection(Ref(_faceLine)), 0, length, false), _language.NameMyHybridShapeLineStirn);
                    break;
                case 3:
                    CreateLineOn(_scaleFaceLine, _language.NameMyHybridShapeLineScale);
                    break;
            }

            _part.Update();
        }

        /// <summary>
        /// The bevel tooth is sketched on the plane normal to the cone's line at the large end,
        /// the plane that touches the back cone.
        /// </summary>
        public void CreatePlaneTangentForSketchBevel()
        {
            _sketchAxisData = null;
            _sketchPlane = Append(HybridShapeFactory.AddNewPlaneNormal(Ref(_pocketLine), Ref(_center)), _language.NameMyHybridShapePlaneEquation);
            _part.Update();
        }

        public void CreateLineForPocketDir()
        {
            _pocketLine = CreateLineOn(_shellLine, _language.NameMyHybridShapeLinePocket);
        }

        public void CreatePointForPlane()
        {
            if (_faceLine == null)
            {
                // the sketch frame's origin: the shell line's start on the axis
                _center = Append(HybridShapeFactory.AddNewPointCoord(_wormAxisData[0], _wormAxisData[1], _wormAxisData[2]), _language.NameMyHybridShapePoint);
                return;
            }

            _center = Append(HybridShapeFactory.AddNewIntersection(Ref(_axis), CreateFaceReference(_faceLine)), _language.NameMyHybridShapePoint);
        }

        public void CreateLineNormal()
        {
            var normal = _faceLine == null ? _axisDirection : HybridShapeFactory.AddNewDirection(CreateFaceReference(_faceLine));
            _lineNormal = Append(HybridShapeFactory.AddNewLinePtDir(Ref(_center), normal, 0, SelectedShaftLength, _reversed), _language.NameMyHybridShapeLineNormal);
        }

        /// <summary>
        /// A gear is sketched in its transverse plane at the face; a worm in its axial plane,
        /// through the axis and the line on the shell.
        /// </summary>
        public void CreatePlaneForSketch(bool isWorm)
        {
            if (isWorm)
            {
                _sketchPlane = HybridShapeFactory.AddNewPlane2Lines(Ref(_axis), Ref(_pocketLine));
                _sketchAxisData = _wormAxisData;
            }
            else
            {
                _sketchPlane = HybridShapeFactory.AddNewPlaneNormal(Ref(_lineNormal), Ref(_center));
            }

            Append(_sketchPlane, _language.NameMyHybridShapePlaneEquation);
            _part.Update();
        }

        private HybridShape CreateLineOn(Line2D line, string name)
        {
            var reference = Ref(line);
            var direction = HybridShapeFactory.AddNewDirection(reference);
            var start = HybridShapeFactory.AddNewExtremum(reference, direction, 0);
            var end = HybridShapeFactory.AddNewExtremum(reference, direction, 1);
            return Append(HybridShapeFactory.AddNewLinePtPt(Ref(start), Ref(end)), name);
        }

        #endregion

        #region Tooth profile and guide

        public void CreateSketch()
        {
            _part.InWorkObject = _gearBody;
            _sketch = _gearBody.Sketches.Add(Ref(_sketchPlane));
            if (_sketchAxisData != null)
            {
                _sketch.SetAbsoluteAxisData(_sketchAxisData);
            }
        }

        /// <summary>
        /// Draws the tooth gap from the calculation's profile: points, lines, arcs (from start to
        /// end about the centre, the shorter way) and splines through their node vectors.
        /// </summary>
        public void CreateToothProfile(List<GeometryBaseEntity> profile)
        {
            if (profile == null || profile.Count == 0)
            {
                throw new GearCreatorException(_language.MessageCreationOfToothSystemFailed);
            }

            DrawProfile(_sketch.OpenEdition(), profile);
            _sketch.CloseEdition();
            _part.Update();
        }

        /// <summary>
        /// Draws the profile elements into an open sketch; SketchMinX and SketchMaxX give its
        /// extent along H. Lines are numbered as report names, so faces revolved from them can be
        /// named.
        /// </summary>
        private void DrawProfile(Factory2D factory, List<GeometryBaseEntity> profile)
        {
            SketchMinX = double.MaxValue;
            SketchMaxX = double.MinValue;
            _profileStart = null;
            var number = 0;
            foreach (var element in profile)
            {
                var point = element as Point2DEntity;
                var line = element as Line2DEntity;
                var circle = element as Circle2DEntity;
                var spline = element as Spline2DEntity;
                if (point != null)
                {
                    factory.CreatePoint(Track(point), point.V);
                }
                else if (line != null)
                {
                    factory.CreateLine(Track(line.StartPoint), line.StartPoint.V, Track(line.EndPoint), line.EndPoint.V).ReportName = ++number;
                }
                else if (circle != null)
                {
                    CreateArc(factory, circle);
                }
                else if (spline != null)
                {
                    CreateSpline(factory, spline);
                }
            }
        }

        /// <summary>
        /// A shaft in the main body of the part: the outline (a half section above the axis)
        /// revolved about its centre line, the H axis along the outline's length.
        /// </summary>
        public void CreateMainBodyShaft(string partName, List<GeometryBaseEntity> outline)
        {
            if (outline == null || outline.Count == 0)
            {
                throw new GearCreatorException(_language.MessageFailedToCreateBody);
            }

            var factory = OpenMainBodySketch(partName);
            DrawProfile(factory, outline);
            RevolveMainBody(partName, factory.CreateLine(SketchMinX, 0, SketchMaxX, 0));
        }

        /// <summary>
        /// Names the part and opens a sketch on the YZ plane of its main body for the outline.
        /// </summary>
        private Factory2D OpenMainBodySketch(string partName)
        {
            _part.set_Name(ref partName);
            _part.InWorkObject = _part.MainBody;
            _shaftSketch = CreateSketchOnPlaneYZ(_part.MainBody);
            return _shaftSketch.OpenEdition();
        }

        /// <summary>
        /// Revolves the outline of the open main body sketch about the given centre line into a
        /// shaft.
        /// </summary>
        private Body RevolveMainBody(string partName, Line2D axis)
        {
            axis.Construction = true;
            _shaftSketch.CenterLine = axis;
            _shaftSketch.CloseEdition();

            var shaft = ShapeFactory.AddNewShaft(_shaftSketch);
            shaft.set_Name(ref partName);
            _part.Update();

            _shaft = shaft;
            _axisLine = axis;
            return _part.MainBody;
        }

        private double Track(Point2DEntity point)
        {
            SketchMinX = Math.Min(SketchMinX, point.H);
            SketchMaxX = Math.Max(SketchMaxX, point.H);
            if (_profileStart == null)
            {
                _profileStart = new[] { point.H, point.V };
            }

            return point.H;
        }

        private void CreateArc(Factory2D factory, Circle2DEntity circle)
        {
            var centerH = circle.CenterPoint.H;
            var centerV = circle.CenterPoint.V;
            Track(circle.StartPoint);
            Track(circle.EndPoint);
            var radius = Math.Sqrt(Math.Pow(circle.StartPoint.H - centerH, 2) + Math.Pow(circle.StartPoint.V - centerV, 2));
            var start = Math.Atan2(circle.StartPoint.V - centerV, circle.StartPoint.H - centerH);
            var end = Math.Atan2(circle.EndPoint.V - centerV, circle.EndPoint.H - centerH);
            var span = end - start;
            while (span < 0)
            {
                span += 2 * Math.PI;
            }

            if (span > Math.PI)
            {
                // counter-clockwise from end to start is the shorter way
                var temp = start;
                start = end;
                end = temp;
            }

            if (end < start)
            {
                end += 2 * Math.PI;
            }

            factory.CreateCircle(centerH, centerV, radius, start, end);
        }

        private void CreateSpline(Factory2D factory, Spline2DEntity spline)
        {
            var vectors = new List<Line2DEntity> { spline.StartVector };
            vectors.AddRange(spline.NodeVectors);
            vectors.Add(spline.EndVector);
            var poles = new object[vectors.Count];
            for (var i = 0; i < vectors.Count; i++)
            {
                var node = new[] { vectors[i].StartPoint.H, vectors[i].StartPoint.V };
                var tip = new[] { vectors[i].EndPoint.H, vectors[i].EndPoint.V };
                var tangent = _math.GetVectorDif2D(ref tip, ref node);
                var controlPoint = factory.CreateControlPoint(Track(vectors[i].StartPoint), node[1]);
                if (!(tangent[0] == 0 && tangent[1] == 0))
                {
                    var length = Math.Sqrt(tangent[0] * tangent[0] + tangent[1] * tangent[1]);
                    controlPoint.SetTangent(tangent[0] / length, tangent[1] / length);
                }

                poles[i] = controlPoint;
            }

            factory.CreateSpline(poles);
        }

        /// <summary>
        /// The inner end of a bevel tooth: the sketch scaled about the cone's apex by the ratio of
        /// the inner to the outer cone distance, the scale face's corner lying the shell's length
        /// nearer the apex than the face's.
        /// </summary>
        public void ScaleSketch()
        {
            var apex = Append(HybridShapeFactory.AddNewIntersection(Ref(_axis), Ref(_pocketLine)), _language.NameMyHybridShapePoint);
            var ratio = _coneLength / (_coneLength + SelectedShaftLength);
            if (!(ratio > 0 && ratio < 1))
            {
                throw new GearCreatorException(_language.MessageTheSelectedShaftSecmentIsSmallerThanGearWidth);
            }

            _scaledSketch = Append(HybridShapeFactory.AddNewHybridScaling(Ref(_sketch), Ref(apex), ratio), _sketch.get_Name() + "_" + _language.NameMyHybridShapeLineScale);
            _part.Update();
        }

        public void CreateLineForSlot(double length)
        {
            _guide = Append(HybridShapeFactory.AddNewLinePtDir(Ref(_center), _axisDirection, 0, length, _reversed), _language.NameMySlotDir);
            _part.Update();
        }

        /// <summary>
        /// The helix starts at the profile's first point; pz is its lead. A right-hand tooth turns
        /// clockwise along the axis.
        /// </summary>
        public void CreateHelixForSlot(double length, double pz, bool isLeft)
        {
            var axisData = _sketchAxisData ?? _wormAxisData;
            var point = _math.Get3DCoords(ref axisData, _profileStart[0], _profileStart[1]);
            var start = Append(HybridShapeFactory.AddNewPointCoord(point[0], point[1], point[2]), _language.NameMyPointForHelix);
            _guide = Append(HybridShapeFactory.AddNewHelix(Ref(_axis), _reversed, Ref(start), Math.Abs(pz), length, !isLeft, 0, 0, false), _language.NameMySlotDir);
            _part.Update();
        }

        #endregion

        #region Solid features

        public void CreateSlot(string name)
        {
            _part.InWorkObject = _gearBody;
            var rib = ShapeFactory.AddNewRibFromRef(Ref(_sketch), Ref(_guide));
            rib.set_Name(ref name);
            if (_guide is HybridShapeHelix)
            {
                // keeps the tooth profile turned with the helix about the shell
                rib.ReferenceSurfaceElement = _shellReference;
            }

            _part.Update();
            _slot = rib;
        }

        public void CreateLoft()
        {
            if (_scaledSketch == null)
            {
                ScaleSketch();
            }

            _part.InWorkObject = _gearBody;
            var loft = ShapeFactory.AddNewLoft();
            var sections = (HybridShapeLoft)loft.HybridShape;
            sections.AddSectionToLoft(Ref(_sketch), 1, null);
            sections.AddSectionToLoft(Ref(_scaledSketch), 1, null);
            _part.Update();
            _slot = loft;
        }

        /// <summary>
        /// z instances of the tooth gap (the bevel loft or the cylindrical slot) spread evenly
        /// about the rotation axis.
        /// </summary>
        public void CreateCircularPattern(int z, string name, bool isBevel)
        {
            if (_slot == null || (isBevel ? !(_slot is Loft) : !(_slot is Rib)))
            {
                throw new GearCreatorException(_language.MessageCreatingCircularPatternFailed);
            }

            var count = Math.Abs(z);
            var axis = Ref(_axis);
            var pattern = ShapeFactory.AddNewCircPattern(_slot, 1, count, 0, 360.0 / count, 1, 1, axis, axis, false, 0, true);
            pattern.CircularPatternParameters = CatCircularPatternParameters.catCompleteCrown;
            pattern.AngularRepartition.InstancesCount.Value = count;
            pattern.set_Name(ref name);
            _part.Update();
        }

        /// <summary>
        /// Removes the gear body (the tooth gaps) from the body that holds the blank or the shaft.
        /// </summary>
        public void CreateNegativeGear(string partName)
        {
            _part.InWorkObject = FindBodyOf(_shaft) ?? _part.MainBody;
            var remove = ShapeFactory.AddNewRemove(_gearBody);
            remove.set_Name(ref partName);
            _part.Update();
        }

        private Body FindBodyOf(Shape shape)
        {
            var bodies = _part.Bodies;
            for (var i = 1; i <= bodies.Count; i++)
            {
                object index = i;
                var body = bodies.Item(ref index);
                for (var j = 1; j <= body.Shapes.Count; j++)
                {
                    object shapeIndex = j;
                    if (ReferenceEquals(body.Shapes.Item(ref shapeIndex), shape))
                    {
                        return body;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Links an exported file to the part as a design table.
        /// </summary>
        public DesignTable CreateDesignTable(string file, string name, string comment)
        {
            return _part.Relations.CreateDesignTable(ref name, ref comment, false, ref file);
        }

        public void AddPartDescription(string text)
        {
            _partDocument.Product.DescriptionRef = text;
        }

        #endregion

        #region Selection

        /// <summary>
        /// The shaft must be a revolved feature whose sketch has a centre line as its axis.
        /// </summary>
        public bool SelectShaft()
        {
            var selected = Select(new object[] { "Shaft" }, _language.CatiaStatusPleaseSelectAShaft);
            if (selected == null)
            {
                return false;
            }

            var shaft = selected.Value as PARTITF.Shaft;
            if (shaft == null)
            {
                throw new GearCreatorException(_language.MessageSelectedSurfaceIsNotSupported);
            }

            var axis = shaft.Sketch.CenterLine;
            if (axis == null)
            {
                UserMessage(_language.MessageAnAxisHadToBeDefinedInTheSelectedShaftUsingTheFeatureAxisInCATIAsketcherSeeHelpDocumentForFurtherInformation);
                return false;
            }

            _shaft = shaft;
            _shaftSketch = shaft.Sketch;
            _axisLine = axis;
            _shellLine = null;
            _faceLine = null;
            _scaleFaceLine = null;
            AxisShapeName = shaft.get_Name();
            return true;
        }

        public bool SelectShell()
        {
            Reference reference;
            var line = SelectFaceLine(_shellFilter, _language.CatiaStatusPleaseSelectAShell, out reference);
            if (line == null)
            {
                return false;
            }

            _shellLine = line;
            _shellReference = reference;
            SelectedShaftLength = GetLength(line);
            SelectedShaftDiameter = 2 * GetDistanceFromAxis(line);
            return true;
        }

        public bool SelectFace()
        {
            Reference reference;
            var line = SelectFaceLine(_faceFilter, _language.CatiaStatusPleaseSelectAFace, out reference);
            _faceLine = line ?? _faceLine;
            return line != null;
        }

        public bool SelectFaceBevel()
        {
            if (!SelectFace())
            {
                return false;
            }

            SelectionFaceLength = GetLength(_faceLine);
            return true;
        }

        public bool SelectScaleFace()
        {
            Reference reference;
            var line = SelectFaceLine(_faceFilter, _language.StatusMessagePleaseSelectScaleFace, out reference);
            if (line == null)
            {
                return false;
            }

            _scaleFaceLine = line;
            SelectionScaleFaceLength = GetLength(line);
            return true;
        }

        /// <summary>
        /// The sketch line of the selected shaft that the picked face was revolved from, found by
        /// the report name in the face's BRep name.
        /// </summary>
        private Line2D SelectFaceLine(object[] filter, string prompt, out Reference reference)
        {
            reference = null;
            if (_shaftSketch == null)
            {
                throw new GearCreatorException(_language.MessageNoShaftSelected);
            }

            var selected = Select(filter, prompt);
            if (selected == null)
            {
                return null;
            }

            reference = selected.Reference;
            var line = FindLine(_shaftSketch, _bRep.GetReportName(reference.DisplayName));
            if (line == null)
            {
                throw new GearCreatorException(_language.MessageSelectedSurfaceIsNotSupported);
            }

            return line;
        }

        private SelectedElement Select(object[] filter, string prompt)
        {
            var selection = _partDocument.Selection;
            selection.Clear();
            var status = selection.SelectElement2(filter, ref prompt, false);
            return status == SelectionOk ? selection.Item(1) : null;
        }

        private static Line2D FindLine(Sketch sketch, int reportName)
        {
            var elements = sketch.GeometricElements;
            for (var i = 1; i <= elements.Count; i++)
            {
                object index = i;
                var line = elements.Item(ref index) as Line2D;
                if (line != null && line.ReportName == reportName)
                {
                    return line;
                }
            }

            return null;
        }

        #endregion

        #region Helpers

        private PARTITF.ShapeFactory ShapeFactory
        {
            get { return (PARTITF.ShapeFactory)_part.ShapeFactory; }
        }

        private HybridShapeTypeLib.HybridShapeFactory HybridShapeFactory
        {
            get { return (HybridShapeTypeLib.HybridShapeFactory)_part.HybridShapeFactory; }
        }

        private Reference Ref(object element)
        {
            return _part.CreateReferenceFromObject((AnyObject)element);
        }

        private HybridShape Append(HybridShape shape, string name)
        {
            shape.set_Name(ref name);
            _auxiliaryBody.AppendHybridShape(shape);
            return shape;
        }

        /// <summary>
        /// The face of the shaft revolved from a line of its sketch, named as CATIA names it.
        /// </summary>
        private Reference CreateFaceReference(Line2D line)
        {
            var label = "RSur:(Face:(Brp:(" + _shaft.get_Name() + ";0:(Brp:(" + _shaftSketch.get_Name() + ";" + line.ReportName + ")));None:();Cf11:());WithPermanentBody;WithoutBuildError;WithLastFeatureSupport;MonoFond)";
            return _part.CreateReferenceFromBRepName(ref label, _shaft);
        }

        private static double[] GetPoint(Point2D point)
        {
            var coordinates = new double[2];
            point.GetCoordinates(coordinates);
            return coordinates;
        }

        private static double[] GetMiddle(Line2D line)
        {
            var start = GetPoint(line.StartPoint);
            var end = GetPoint(line.EndPoint);
            return new[] { (start[0] + end[0]) / 2, (start[1] + end[1]) / 2 };
        }

        private static double GetLength(Line2D line)
        {
            var start = GetPoint(line.StartPoint);
            var end = GetPoint(line.EndPoint);
            return Math.Sqrt(Math.Pow(end[0] - start[0], 2) + Math.Pow(end[1] - start[1], 2));
        }

        private double GetDistanceFromAxis(Line2D line)
        {
            var axisStart = GetPoint(_axisLine.StartPoint);
            var axisEnd = GetPoint(_axisLine.EndPoint);
            var direction = Normalize(new[] { axisEnd[0] - axisStart[0], axisEnd[1] - axisStart[1] });
            var middle = GetMiddle(line);
            return Math.Abs((middle[0] - axisStart[0]) * direction[1] - (middle[1] - axisStart[1]) * direction[0]);
        }

        private static double[] Normalize(double[] vector)
        {
            var length = Math.Sqrt(vector[0] * vector[0] + vector[1] * vector[1]);
            return new[] { vector[0] / length, vector[1] / length };
        }

        private static double Project(double[] point, double[] origin, double[] direction)
        {
            return (point[0] - origin[0]) * direction[0] + (point[1] - origin[1]) * direction[1];
        }

        private void UserMessage(string message)
        {
            if (_parameter.UserMessage != null)
            {
                _parameter.UserMessage(message);
            }
        }

        private void Log(string message, Exception exception)
        {
            if (_parameter.LogEvent != null)
            {
                _parameter.LogEvent(message, exception);
            }
        }

        #endregion
    }
}
