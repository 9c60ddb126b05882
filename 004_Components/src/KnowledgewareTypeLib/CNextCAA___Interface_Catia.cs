using System;
using INFITF;
using MECMOD;
using KnowledgewareTypeLib;
using System.Runtime.InteropServices;


namespace KnowledgewareTypeLib
{
  // ***********************************************************************
  // Local CATIID definition
  // ***********************************************************************

  [ComImport, Guid("9817625E-7257-11D2-8378-0060941974FF"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface DesignTable : Relation
  {
    /// <summary>
    /// Stops the design table from driving its parameters without removing it from the relations.
    /// </summary>
    [DispId(0x60060002)]
    void Deactivate();
    /// <summary>
    /// When true the table's data is copied into the document rather than kept linked to the
    /// external sheet.
    /// </summary>
    [DispId(0x60080003)]
    bool CopyMode { [DispId(0x60080003)] get; [DispId(0x60080003)] [param: In] set; }
  }
}

namespace KnowledgewareTypeLib
{
  // ***********************************************************************
  // Local CATIID definition
  // ***********************************************************************

  [ComImport, Guid("87A59B77-3A76-11D1-A26C-0000F87546FD"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface Dimension : RealParam
  {
    /// <summary>
    /// Value of the dimension in its current unit; writing it drives the geometry only when the
    /// owning constraint is in driving mode.
    /// </summary>
    [DispId(0x60060000)]
    double Value { [DispId(0x60060000)] get; [DispId(0x60060000)] [param: In] set; }
  }
}

namespace KnowledgewareTypeLib
{
  // ***********************************************************************
  // Local CATIID definition
  // ***********************************************************************

  [ComImport, Guid("FA569F97-6756-11D1-A27F-0000F87546FD"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface Angle : Dimension
  {
    /// <summary>
    /// Redeclared with the same DispId as Dimension.Value so the angle can be read and written
    /// through this interface directly.
    /// </summary>
    [DispId(0x60060000)]
    double Value { [DispId(0x60060000)] get; [DispId(0x60060000)] [param: In] set; }
  }
}

namespace KnowledgewareTypeLib
{
  // ***********************************************************************
  // Local CATIID definition
  // ***********************************************************************

  [ComImport, Guid("5F4B2C9D-51CB-11D1-A271-0000F87546FD"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IntParam : Parameter
  {
    // *********************************
    // Methods for retrieving and modifying the value of an integer parameter.
    // *********************************

    // The integer parameter value expressed in the current unit, as defined in the tool. 
    // No result is returned.
    [DispId(0x60060000)]
    int Value { [DispId(0x60060000)] get; [DispId(0x60060000)] [param: In] set; }
  }
}
namespace KnowledgewareTypeLib
{
  // ***********************************************************************
  // Local CATIID definition
  // ***********************************************************************

  [ComImport, Guid("BFB06FF8-5478-11D1-A272-0000F87546FD"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface Relations : Collection
  {
    /// <summary>
    /// Arguments are BSTRs passed by reference, so the name, comment and sheet path each need a
    /// string variable; the sheet path must point to an existing table file.
    /// </summary>
    [DispId(0x60050003)]
    [return: MarshalAs(UnmanagedType.Interface)]
    DesignTable CreateDesignTable([In, MarshalAs(UnmanagedType.BStr)] ref string iName, [In, MarshalAs(UnmanagedType.BStr)] ref string iComment, [In] bool iCopyMode, [In, MarshalAs(UnmanagedType.BStr)] ref string iSheetPath);
  }
}
namespace MECMOD
{
  // ***********************************************************************
  // Local CATIID definition
  // ***********************************************************************

  [ComImport, Guid("81E35DCD-0FA5-0000-0280-030D3B000000"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface Axis2D : Geometry2D
  {
    /// <summary>
    /// Lines of the sketch's own axis, usable as references when adding horizontal, vertical or
    /// distance constraints.
    /// </summary>
    [DispId(0x60070000)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Line2D HorizontalReference { [DispId(0x60070000)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    /// <summary>
    /// Same as above for the vertical direction of the sketch axis.
    /// </summary>
    [DispId(0x60070001)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Line2D VerticalReference { [DispId(0x60070001)] [return: MarshalAs(UnmanagedType.Interface)] get; }
  }

  // ***********************************************************************
  // Local CATIID definition
  // ***********************************************************************
  [ComImport, Guid("EB50B19A-3B2D-11D1-A26C-0000F87546FD"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface Bodies : Collection
  {
    /// <summary>
    /// Creates a new body in the part and returns it; the new body is not made the working object
    /// by this call.
    /// </summary>
    [DispId(0x60050000)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Body Add();

    /// <summary>
    /// Number of bodies in the collection; it is the upper bound when iterating Item with 1-based
    /// integer indexes.
    /// </summary>
    [DispId(0x60040004)]
    int Count { [DispId(0x60040004)] get; }

    /// <summary>
    /// The index is passed by reference as a VARIANT, so callers box either an integer position or
    /// a name string into an object variable first.
    /// </summary>
    [DispId(0x60050001)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Body Item([In, MarshalAs(UnmanagedType.Struct)] ref object iIndex);
  }

  // ***********************************************************************
  // Local CATIID definition
  // ***********************************************************************
  [ComImport, Guid("F5303B8F-39AD-11D1-A26C-0000F87546FD"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface Body : INFITF.AnyObject
  {
    /// <summary>
    /// Name is exposed as explicit get_/set_ methods rather than a property, both bound to the same
    /// DispId, so the dispatch call picks the getter or setter.
    /// </summary>
    [DispId(0x60040002)]
    [return: MarshalAs(UnmanagedType.BStr)]
    String get_Name();

    /// <summary>
    /// The new name is passed by reference as a BSTR, so callers need a string variable, not a
    /// literal.
    /// </summary>
    [DispId(0x60040002)]
    void set_Name([In, MarshalAs(UnmanagedType.BStr)] ref String oNameBSTR);

    [DispId(0x60050000)]
    Shapes Shapes
    {
      [DispId(0x60050000)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    [DispId(0x60050001)]
    Sketches Sketches
    {
      [DispId(0x60050001)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    /// <summary>
    /// Adds a hybrid shape built elsewhere into this body's feature tree; without this call it is
    /// not part of the body.
    /// </summary>
    [DispId(0x60050006)]
    void InsertHybridShape([In, MarshalAs(UnmanagedType.Interface)] HybridShape iHybridShape);
  }

  /// <summary>
  /// Integer values must match the COM enumeration exactly because they are passed straight through
  /// to the automation call.
  /// </summary>
  public enum CatConstraintMode : int
  {
    /// <summary>
    /// Driving means the dimension value controls the geometry; driven means it only reports the
    /// measured value.
    /// </summary>
    catCstModeDrivingDimension = 0,
    catCstModeDrivenDimension = 1,
  }

  /// <summary>
  /// Numeric values are sent as-is to AddBiEltCst, so entries must not be reordered or renumbered.
  /// </summary>
  public enum CatConstraintType : int
  {
    catCstTypeReference = 0,
    catCstTypeDistance = 1,
    catCstTypeOn = 2,
    catCstTypeConcentricity = 3,
    catCstTypeTangency = 4,
    catCstTypeLength = 5,
    catCstTypeAngle = 6,
    catCstTypePlanarAngle = 7,
    catCstTypeParallelism = 8,
    catCstTypeAxisParallelism = 9,
    catCstTypeHorizontality = 10,
    catCstTypePerpendicularity = 11,
    catCstTypeAxisPerpendicularity = 12,
    catCstTypeVerticality = 13,
    catCstTypeRadius = 14,
    catCstTypeSymmetry = 15,
    catCstTypeMidPoint = 16,
    catCstTypeEquidistance = 17,
    catCstTypeMajorRadius = 18,
    catCstTypeMinorRadius = 19,
    catCstTypeSurfContact = 20,
    catCstTypeLinContact = 21,
    catCstTypePoncContact = 22,
    catCstTypeChamfer = 23,
    catCstTypeChamferPerpend = 24,
    catCstTypeAnnulContact = 25,
    catCstTypeCylinderRadius = 26,
    catCstTypeStContinuity = 27,
    catCstTypeStDistance = 28,
    catCstTypeSdContinuity = 29,
    catCstTypeSdShape = 30,
  }

  /// <summary>
  /// Values mirror the COM enumeration and must keep their numbers; reordering would change which
  /// geometry type is reported.
  /// </summary>
  public enum CatGeometricType : int
  {
    catGeoTypeUnknown = 0,
    catGeoTypeAxis2D = 1,
    catGeoTypePoint2D = 2,
    catGeoTypeLine2D = 3,
    catGeoTypeControlPoint2D = 4,
    catGeoTypeCircle2D = 5,
    catGeoTypeHyperbola2D = 6,
    catGeoTypeParabola2D = 7,
    catGeoTypeEllipse2D = 8,
    catGeoTypeSpline2D = 9,
    catGeoTypePoint = 10,
    catGeoTypeLine = 11,
    catGeoTypePlane = 12,
  }
}
namespace MECMOD
{
  // ***********************************************************************
  // Local CATIID definition
  // ***********************************************************************

  [ComImport, Guid("80EC7321-4B09-0000-0280-030BA6000000"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface Circle2D : Curve2D
  {
    /// <summary>
    /// Name accessors are bound to the same DispId, so getter and setter reach one COM property.
    /// </summary>
    [DispId(0x60040002)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_Name();

    // *********************************
    // Methods for modifying a circle's name.
    // *********************************

    // The 2D circle name.
    // No result is returned.
    [DispId(0x60040002)]
    void set_Name([In, MarshalAs(UnmanagedType.BStr)] ref string oNameBSTR);

    /// <summary>
    /// When true the circle is construction geometry, used for reference and constraints but not
    /// for building a profile.
    /// </summary>
    [DispId(0x60060002)]
    bool Construction { [DispId(0x60060002)] get; [DispId(0x60060002)] [param: In] set; }
    [DispId(0x60070000)]
    Point2D StartPoint { [DispId(0x60070000)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(0x60070000)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    [DispId(0x60070002)]
    Point2D EndPoint { [DispId(0x60070002)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(0x60070002)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    [DispId(0x60080000)]
    Point2D CenterPoint { [DispId(0x60080000)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(0x60080000)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
  }
}

namespace MECMOD
{
  // ***********************************************************************
  // Local CATIID definition
  // ***********************************************************************

  [ComImport, Guid("CAC0042A-6BD0-11D1-A280-0000F87546FD"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface Constraint : INFITF.AnyObject
  {
    [DispId(0x60040002)]
    [return: MarshalAs(UnmanagedType.BStr)]
    String get_Name();

    [DispId(0x60040002)]
    void set_Name([In, MarshalAs(UnmanagedType.BStr)] ref String oNameBSTR);

    /// <summary>
    /// Read-only; only dimensional constraint types such as distance, length, angle or radius carry
    /// a value here.
    /// </summary>
    [DispId(0x60050001)]
    [return: MarshalAs(UnmanagedType.Interface)]
    KnowledgewareTypeLib.Dimension Dimension { [DispId(0x60050001)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    /// <summary>
    /// Switching between driving and driven decides whether writing Dimension.Value moves the
    /// geometry.
    /// </summary>
    [DispId(0x60050002)]
    CatConstraintMode Mode { [DispId(0x60050002)] get; [DispId(0x60050002)] [param: In] set; }

  }
}
namespace MECMOD
{
  // ***********************************************************************
  // Local CATIID definition
  // ***********************************************************************

  [ComImport, Guid("6B70F3B3-6BCF-11D1-A280-0000F87546FD"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface Constraints : INFITF.Collection
  {
    /// <summary>
    /// Creates a constraint between two elements, which must first be turned into References; the
    /// type decides whether a Dimension is available afterwards.
    /// </summary>
    [DispId(0x60050003)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Constraint AddBiEltCst([In] CatConstraintType iCstType, [In, MarshalAs(UnmanagedType.Interface)] INFITF.Reference iFirstElem, [In, MarshalAs(UnmanagedType.Interface)] INFITF.Reference iSecondElem);
  }
}
namespace MECMOD
{
  // ***********************************************************************
  // Local CATIID definition
  // ***********************************************************************

  [ComImport, Guid("80EC7432-4CB8-0000-0280-030BA6000000"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface ControlPoint2D : Point2D
  {
    // *********************************
    // Method for modifying a point name.
    // *********************************

    // A string representing the point name.
    // No result is returned.
    [DispId(0x60040002)]
    void set_Name([In, MarshalAs(UnmanagedType.BStr)] ref String oNameBSTR);

    // *********************************
    // Method for querying the point name.
    // *********************************

    // A string representing the point name.
    // No result is returned.
    [DispId(0x60040002)]
    [return: MarshalAs(UnmanagedType.BStr)]
    String get_Name();

    /// <summary>
    /// ReportName is an integer identifier distinct from the string name accessors above.
    /// </summary>
    [DispId(0x60060000)]
    int ReportName { [DispId(0x60060000)] get; [DispId(0x60060000)] [param: In] set; }

    /// <summary>
    /// Sets the tangent direction at this control point from its X and Y components.
    /// </summary>
    [DispId(0x60080002)]
    void SetTangent([In] double iTangentX, [In] double iTangentY);
  }
}
namespace MECMOD
{
  // ***********************************************************************
  // Local CATIID definition
  // ***********************************************************************

  [ComImport, Guid("80EC75FA-AE47-0000-0280-030BA6000000"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface Factory2D : INFITF.AnyObject
  {
    // *********************************
    // Creates a point from the coordinates passed by the user.
    // *********************************

    // iX : the above coordinates. 
    // iY : the above coordinates. 
    [DispId(0x60050000)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Point2D CreatePoint([In] double iX, [In] double iY);

    /// <summary>
    /// Control points are the elements CreateSpline expects in its poles array; tangents can then
    /// be set with SetTangent.
    /// </summary>
    [DispId(0x60050001)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ControlPoint2D CreateControlPoint([In] double iX, [In] double iY);

    // *********************************
    // Creates a line based on a starting point and an end point passed as coordinates.
    // *********************************

    // iX1 : the above coordinates. 
    // iY1 : the above parameters.
    // iX2 : the end point coordinates. 
    // iY2 : the above parameters.
    [DispId(0x60050002)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Line2D CreateLine([In] double iX1, [In] double iY1, [In] double iX2, [In] double iY2);

    /// <summary>
    /// Start and end parameters are angles bounding the arc; a full circle spans from zero to two
    /// pi.
    /// </summary>
    [DispId(0x60050005)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Circle2D CreateCircle([In] double iCenterX, [In] double iCenterY, [In] double iRadius, [In] double iStartParam, [In] double iEndParam);

    /// <summary>
    /// The poles array holds ControlPoint2D objects in order, and the spline passes through them in
    /// that order.
    /// </summary>
    [DispId(0x60050008)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Spline2D CreateSpline([In] Array iPoles);
  }
}
namespace MECMOD
{
  // ***********************************************************************
  // Local CATIID definition
  // ***********************************************************************

  [ComImport, Guid("6ECEC8A4-6A86-11D1-A280-0000F87546FD"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface GeometricElements : INFITF.Collection
  {
    [DispId(0x60040004)]
    int Count { [DispId(0x60040004)] get; }

    /// <summary>
    /// The index is a VARIANT passed by reference, so an integer position or a name must be boxed
    /// into an object first.
    /// </summary>
    [DispId(0x60050000)]
    [return: MarshalAs(UnmanagedType.Interface)]
    GeometricElement Item([In, MarshalAs(UnmanagedType.Struct)] ref object iIndex);
  }
}

namespace INFITF
{
  // ***********************************************************************
  // Local CATIID definition
  // ***********************************************************************

  [ComImport, Guid("816AAD14-C5E5-0000-0280-030D3B000000"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface Selection : AnyObject
  {
    // *********************************
    // Adds an object to an existing selection set.
    // *********************************

    // iObject : the object to be added  to the existing selection.
    // No result is returned.
    [DispId(0x60050000)]
    void Add([In, MarshalAs(UnmanagedType.Interface)] AnyObject iObject);

    /// <summary>
    /// Empties the selection; clearing before Add keeps earlier selections from being hidden or
    /// shown with the new object.
    /// </summary>
    [DispId(0x60050001)]
    void Clear();

    // Getter get method for the VisPropertySet
    // Returns an object which allows for the query of visualization properties of the selected objects.
    [DispId(0x6005000d)]
    VisPropertySet VisProperties { [DispId(0x6005000d)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    // *********************************
    // Retrieves an element in a selection set, specified by its index.
    // *********************************
    // iIndex the element index. The index value is an integer value in the range  1-.Count, where Count
    // is the number of elements in the selection set.
    // Output :
    // oSelElem  a returned Selected Element
    [DispId(0x60050010)]
    [return: MarshalAs(UnmanagedType.Interface)]
    SelectedElement Item([In] int iIndex);

    // *********************************
    // Allows for the selection of elements.
    // *********************************
    // iFilterType : the object type to look for. Multiple objects types must be separated with a semicolon (;).
    // iMessage : a specific message displayed to prompt the user to select an element. Note that iMessage must have the system encoding.
    // iObjectSelectionBeforeCommandUsePossibility : True to activate the "Use possibility allowing to select objects before activating the command" command.  False otherwise.
    // Output :
    // oPickedElement : the returned picked element information (to be used as outputs).
    [DispId(0x60050013)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string SelectElement2([In] Array iFilterType, [MarshalAs(UnmanagedType.BStr)][In] ref string iMessage, [In] bool iObjectSelectionBeforeCommandUsePossibility);


  }

  // ***********************************************************************
  // Local CATIID definition
  // ***********************************************************************
  [ComImport, Guid("69274990-9DBE-11D4-A74B-0004AC37AE57"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface VisPropertySet : AnyObject
  {
    // *********************************
    // Sets the visualization attribute for the selected objects.
    // *********************************
    // iShow  : CatVisPropertyShow.to hide the object, CatVisPropertyNoShowAttr.to show the object.
    // No output
    [DispId(0x60050014)]
    void SetShow([In] CatVisPropertyShow iShow);
  }

  // ***********************************************************************
  // Local CATIID definition
  // ***********************************************************************
  [ComImport, Guid("BA6ADDF0-6E41-11D6-8051-0010B5FA1031"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface SystemConfiguration : AnyObject
  {
    // *********************************
    // Getters methodss
    // *********************************

    [DispId(0x60050000)]
    // A string representing the operating system
    string OperatingSystem { [DispId(0x60050000)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    // The CATIA version.
    [DispId(0x60050001)]
    int Version { [DispId(0x60050001)] get; }
    // The CATIA release.
    [DispId(0x60050002)]
    int Release { [DispId(0x60050002)] get; }
    // The service pack number
    [DispId(0x60050003)]
    int ServicePack { [DispId(0x60050003)] get; }
  }


}
