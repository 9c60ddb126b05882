// Stands in for the CAD system (CATIA V5): interop interfaces of the INFITF type library that the
// copies under 004_Components/src name but do not hold. Only the base each copy implies is given.
using System.Runtime.InteropServices;

namespace INFITF
{
    [ComImport, Guid("9EB398D4-A34E-4B95-94DD-11D940AAD647"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface CATBaseDispatch
    {
    }

    [ComImport, Guid("CB184703-72FD-4997-BCCB-F188990D8DC6"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface AnyObject : CATBaseDispatch
    {
    }

    [ComImport, Guid("B943A43E-1B9C-4031-8F29-2EC5C93421F2"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Collection : CATBaseDispatch
    {
    }
}
