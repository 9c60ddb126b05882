// Stands in for the CAD system (CATIA V5): interop interfaces of the KnowledgewareTypeLib type library that the
// copies under 004_Components/src name but do not hold. Only the base each copy implies is given.
using System.Runtime.InteropServices;

namespace KnowledgewareTypeLib
{
    [ComImport, Guid("65866372-D25D-4C35-9E72-BC6CAF314AB9"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Parameter : INFITF.AnyObject
    {
    }

    [ComImport, Guid("746349A9-0D6F-4412-8803-DF9EB0C32494"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface RealParam : Parameter
    {
    }

    [ComImport, Guid("A8F53C23-5705-411F-9DA8-05BDEFE56312"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Relation : INFITF.AnyObject
    {
    }
}
