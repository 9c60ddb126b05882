/*
 * Declares COM interfaces through which managed code drives part geometry in an external
 * automation server. A PartDocument yields its Part, and the Part hands out bodies, hybrid bodies,
 * factories, origin elements, relations and references. The Part's CreateReference methods return
 * the INFITF.Reference that Sketches.Add takes, and PlaneYZ from OriginElements is typed so it can
 * be passed to CreateReferenceFromObject. A Sketch then returns a Factory2D from OpenEdition, and
 * Line2D and Point2D describe 2D elements. Every getter, setter and method is a call into the
 * server rather than a read of cached managed state.
 */
namespace MECMOD
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Collection of hybrid bodies that Part.HybridBodies returns; each element comes back as a
    /// HybridBody interface pointer.
    /// </summary>
    [Guid("E567225A-E83D-11D2-9265-006094B9A462"), ComImport]
    public interface HybridBodies : INFITF.Collection
    {
        [DispId(0x60040004)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040004)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050000)]
        [return: MarshalAs(UnmanagedType.Interface)]
        HybridBody Add();
        /// <summary>
        /// UnmanagedType.Struct sends the index as a VARIANT whose type follows the boxed value.
        /// Because it is by ref, the caller must hold it in an object variable, and [In] keeps any
        /// change the server makes from being copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050001)]
        [return: MarshalAs(UnmanagedType.Interface)]
        HybridBody Item([In, MarshalAs(UnmanagedType.Struct)] ref object iIndex);
    }

    [Guid("49EC1846-E827-11D2-9265-006094B9A462"), ComImport]
    public interface HybridBody : INFITF.AnyObject
    {
        /// <summary>
        /// Name is declared as a get_/set_ method pair marked SpecialName instead of a property, so
        /// callers write get_Name() and set_Name(ref value); the same pattern repeats on the other
        /// interfaces here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x60040002)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Name();
        /// <summary>
        /// The new name goes by ref as a BSTR, but [In] limits marshaling to the way in, so the
        /// caller's string variable is left as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x60040002)]
        void set_Name([In, MarshalAs(UnmanagedType.BStr)] ref string oNameBSTR);
        /// <summary>
        /// Returns the body's shape collection; each read is a fresh call into the server.
        /// </summary>
        [DispId(0x60050001)]
        HybridShapes HybridShapes { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050001)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The shape is passed to the server as an interface pointer; nothing is returned, so a
        /// failure surfaces only as an exception from the interop layer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050005)]
        void AppendHybridShape([In, MarshalAs(UnmanagedType.Interface)] HybridShape iHybridShape);
    }

    [Guid("89734E01-834A-0000-0280-020C70000000"), ComImport]
    public interface HybridShapes : INFITF.Collection
    {
        /// <summary>
        /// Looks the item up by a name passed as a by-ref BSTR and returns the base dispatch type,
        /// so callers cast the result to the shape interface they expect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        INFITF.CATBaseDispatch GetItem([In, MarshalAs(UnmanagedType.BStr)] ref string IDName);
    }

    [Guid("A014ABDE-6B19-11D1-A280-0000F87546FD"), ComImport]
    public interface Line2D : Curve2D
    {
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x60040002)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Name();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x60040002)]
        void set_Name([In, MarshalAs(UnmanagedType.BStr)] ref string oNameBSTR);
        [DispId(0x60060000)]
        int ReportName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060000)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060000)] [param: In] set; }
        [DispId(0x60060002)]
        bool Construction { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060002)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060002)] [param: In] set; }
        /// <summary>
        /// StartPoint and EndPoint are read-write, so a line's end points can be replaced by other
        /// Point2D objects; both directions marshal as interface pointers.
        /// </summary>
        [DispId(0x60070000)]
        Point2D StartPoint { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60070000)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60070000)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x60070002)]
        Point2D EndPoint { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60070002)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60070002)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }

    [Guid("336FCB1B-6A84-11D1-A280-0000F87546FD"), ComImport]
    public interface OriginElements : INFITF.AnyObject
    {
        /// <summary>
        /// Typed as AnyObject, which is exactly what Part.CreateReferenceFromObject accepts, so the
        /// plane can be turned into a Reference, for example for Sketches.Add.
        /// </summary>
        [DispId(0x60050001)]
        INFITF.AnyObject PlaneYZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050001)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [Guid("D402D912-39A4-11D1-A26C-0000F87546FD"), ComImport]
    public interface Part : INFITF.AnyObject
    {
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x60040002)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Name();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x60040002)]
        void set_Name([In, MarshalAs(UnmanagedType.BStr)] ref string oNameBSTR);
        /// <summary>
        /// MainBody and InWorkObject are both read-write; the setters pass the new object to the
        /// server as an interface pointer.
        /// </summary>
        [DispId(0x60050000)]
        Body MainBody { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050000)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050000)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x60050002)]
        INFITF.AnyObject InWorkObject { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050002)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050002)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x60050004)]
        Bodies Bodies { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050004)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60050005)]
        HybridBodies HybridBodies { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050005)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// ShapeFactory and HybridShapeFactory both return the base Factory type, so the caller
        /// casts to the factory interface whose creation methods it needs.
        /// </summary>
        [DispId(0x60050006)]
        Factory ShapeFactory { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050006)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60050007)]
        Factory HybridShapeFactory { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050007)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x6005000c)]
        KnowledgewareTypeLib.Relations Relations { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6005000c)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60050011)]
        OriginElements OriginElements { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050011)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The label is passed by ref as a BSTR; the result is a Reference usable wherever the
        /// server asks for one, such as Sketches.Add.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050013)]
        [return: MarshalAs(UnmanagedType.Interface)]
        INFITF.Reference CreateReferenceFromName([In, MarshalAs(UnmanagedType.BStr)] ref string iLabel);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050015)]
        [return: MarshalAs(UnmanagedType.Interface)]
        INFITF.Reference CreateReferenceFromObject([In, MarshalAs(UnmanagedType.Interface)] INFITF.AnyObject iObject);
        /// <summary>
        /// Takes no arguments and returns nothing; an error HRESULT from the server is turned into
        /// a managed exception rather than reported as a value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050017)]
        void Update();
        /// <summary>
        /// Like CreateReferenceFromName, but a second object is passed as the context in which the
        /// label is resolved.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6005001d)]
        [return: MarshalAs(UnmanagedType.Interface)]
        INFITF.Reference CreateReferenceFromBRepName([In, MarshalAs(UnmanagedType.BStr)] ref string iLabel, [In, MarshalAs(UnmanagedType.Interface)] INFITF.AnyObject iObjectContext);
    }

    [Guid("818C8B33-806B-0000-0280-030D3B000000"), ComImport]
    public interface PartDocument : INFITF.Document
    {
        /// <summary>
        /// Same lookup pattern as HybridShapes.GetItem: a by-ref BSTR name in, the base dispatch
        /// type out, cast by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040004)]
        [return: MarshalAs(UnmanagedType.Interface)]
        INFITF.CATBaseDispatch GetItem([In, MarshalAs(UnmanagedType.BStr)] ref string IDName);
        [DispId(0x60060000)]
        Part Part { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060000)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The product of the part document; it carries the part's description.
        /// </summary>
        [DispId(0x60040010)]
        ProductStructureTypeLib.Product Product { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040010)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [Guid("6ED8AC55-6B19-11D1-A280-0000F87546FD"), ComImport]
    public interface Point2D : Geometry2D
    {
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x60040002)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Name();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x60040002)]
        void set_Name([In, MarshalAs(UnmanagedType.BStr)] ref string oNameBSTR);
        [DispId(0x60060002)]
        bool Construction { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060002)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60060002)] [param: In] set; }
        /// <summary>
        /// The caller must create the array with room for the values before the call; [In, Out]
        /// makes the values the server writes get copied back into that same array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60070001)]
        void GetCoordinates([In, Out] Array oPoint);
    }

    [Guid("2F7D87A9-3FF6-11D1-A26C-0000F87546FD"), ComImport]
    public interface Shape : INFITF.AnyObject
    {
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x60040002)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Name();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x60040002)]
        void set_Name([In, MarshalAs(UnmanagedType.BStr)] ref string oNameBSTR);
    }

    /// <summary>
    /// Same VARIANT index rules as HybridBodies.Item apply to Item here.
    /// </summary>
    [Guid("4865577D-3FF7-11D1-A26C-0000F87546FD"), ComImport]
    public interface Shapes : INFITF.Collection
    {
        [DispId(0x60040004)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60040004)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050000)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Shape Item([In, MarshalAs(UnmanagedType.Struct)] ref object iIndex);
    }

    [Guid("EE3021B2-3B09-11D1-A26C-0000F87546FD"), ComImport]
    public interface Sketch : INFITF.AnyObject
    {
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x60040002)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Name();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x60040002)]
        void set_Name([In, MarshalAs(UnmanagedType.BStr)] ref string oNameBSTR);
        [DispId(0x60050000)]
        GeometricElements GeometricElements { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050000)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60050001)]
        Constraints Constraints { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050001)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// CenterLine is read-write; setting it passes a Line2D interface pointer to the server.
        /// </summary>
        [DispId(0x60050003)]
        Line2D CenterLine { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050003)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050003)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// The axis data travels only to the server, as marked by [In], so the array is not updated
        /// after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050007)]
        void SetAbsoluteAxisData([In] Array iAxisData);
        /// <summary>
        /// Returns a Factory2D interface pointer, while CloseEdition neither takes nor returns a
        /// value; this pair is the only edition control the interface declares.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050008)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Factory2D OpenEdition();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050009)]
        void CloseEdition();
    }

    [Guid("680371C6-3B2B-11D1-A26C-0000F87546FD"), ComImport]
    public interface Sketches : INFITF.Collection
    {
        /// <summary>
        /// Takes an INFITF.Reference, the type Part's CreateReference methods return, so a plane
        /// object must first go through the Part before a sketch can be added on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60050000)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Sketch Add([In, MarshalAs(UnmanagedType.Interface)] INFITF.Reference iPlane);
    }
}
