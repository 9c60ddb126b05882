// Stands in for the CAD system (CATIA V5): interop interfaces of the PARTITF type library that the
// copies under 004_Components/src name but do not hold. Only the base each copy implies is given.
using System.Runtime.InteropServices;

namespace PARTITF
{
    [ComImport, Guid("3BF8FEED-1226-4254-B514-A7EE6E2DF5D9"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Pattern : MECMOD.Shape
    {
    }

    [ComImport, Guid("3F2B1907-B1DD-4F00-92EC-F2A445D30E42"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Revolution : SketchBasedShape
    {
    }

    [ComImport, Guid("15AD900A-8161-4D91-B7C3-B5A47954DED7"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Sweep : SketchBasedShape
    {
    }

    [ComImport, Guid("5EA04CCF-0287-4F37-B01C-0866839D3ED2"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface BooleanShape : MECMOD.Shape
    {
    }

    [ComImport, Guid("2577C248-16BC-40AF-9443-D7DA3823671E"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Repartition : INFITF.AnyObject
    {
    }
}
