// Stands in for the CAD system (CATIA V5): interop interfaces of the HybridShapeTypeLib type library that the
// copies under 004_Components/src name but do not hold. Only the base each copy implies is given.
using System.Runtime.InteropServices;

namespace HybridShapeTypeLib
{
    /// <summary>
    /// These interfaces have no members in this stub, unlike the CATIA V5 type library, where a
    /// helix, for example, has its own pitch and height. Code can use only what they inherit.
    /// </summary>
    [ComImport, Guid("C3405833-525D-4FC9-B3A9-3C2225406BA6"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface HybridShapeDirection : MECMOD.HybridShape
    {
    }

    [ComImport, Guid("44CBFCF0-8E29-4654-BEE2-19238983738D"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface HybridShapeExtremum : MECMOD.HybridShape
    {
    }

    [ComImport, Guid("BF8D9907-465D-4306-969F-FB8659FD7A89"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface HybridShapeHelix : MECMOD.HybridShape
    {
    }

    [ComImport, Guid("A01E29CD-DD31-4ACA-90EB-78AAD4DAD906"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface HybridShapeIntersection : MECMOD.HybridShape
    {
    }

    [ComImport, Guid("4165D4E1-EFA7-476C-A9A0-ED058B1E53CD"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface HybridShapeLinePtPt : MECMOD.HybridShape
    {
    }

    [ComImport, Guid("1F6273D8-B8CD-4ECC-917A-37DE77BDF6A0"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface HybridShapeLinePtDir : MECMOD.HybridShape
    {
    }

    [ComImport, Guid("BBC2FA52-EE12-4685-A3B4-50EB39A4C88E"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface HybridShapePlane2Lines : MECMOD.HybridShape
    {
    }

    [ComImport, Guid("4208DDDB-EBA7-46D0-BA10-3758F6EF257D"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface HybridShapePlaneNormal : MECMOD.HybridShape
    {
    }

    [ComImport, Guid("A5ABF7B5-634D-47FD-873F-1FDA1D981CCB"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface HybridShapePlaneTangent : MECMOD.HybridShape
    {
    }

    [ComImport, Guid("A1293707-6575-44C0-B49D-B0D0D4DB5269"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface HybridShapePointCoord : MECMOD.HybridShape
    {
    }

    [ComImport, Guid("CD9499E0-3B87-4874-85A9-0DDDFAC75633"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface HybridShapeScaling : MECMOD.HybridShape
    {
    }
}
