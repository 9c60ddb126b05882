// Stands in for the CAD system (CATIA V5): interop interfaces of the MECMOD type library that the
// copies under 004_Components/src name but do not hold. Only the base each copy implies is given.
using System.Runtime.InteropServices;

namespace MECMOD
{
    [ComImport, Guid("DCD49855-D56C-4A88-8E5A-3C73F503BA5F"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Factory : INFITF.AnyObject
    {
    }

    [ComImport, Guid("A5309A68-8E77-4A9A-B5EF-28A288C00191"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface HybridShape : INFITF.AnyObject
    {
        [DispId(0x60040002)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Name();
        [DispId(0x60040002)]
        void set_Name([In, MarshalAs(UnmanagedType.BStr)] ref string oNameBSTR);
    }

    [ComImport, Guid("9CB26A30-0F06-4576-B9F5-82E3F6124E68"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface GeometricElement : INFITF.AnyObject
    {
    }

    [ComImport, Guid("FB63D6C1-E915-409F-94C9-4B206601F6FA"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Geometry2D : GeometricElement
    {
    }

    [ComImport, Guid("ACC9A8A7-C48F-41E9-9545-BC12C211DBB7"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Curve2D : Geometry2D
    {
    }

    [ComImport, Guid("ECE7D082-48BB-43AF-B8FD-E2DBE5F8FA5C"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Spline2D : Curve2D
    {
    }
}
