// Stands in for the CAD system (CATIA V5): the product interface of its ProductStructureTypeLib
// type library, with the one member the gear creator calls (the part description).
using System.Runtime.InteropServices;

namespace ProductStructureTypeLib
{
    [ComImport, Guid("4C3A1A5E-2B8F-4F7C-9C21-6E0D2B7F9A13"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Product : INFITF.AnyObject
    {
        [DispId(0x60050006)]
        string DescriptionRef { [DispId(0x60050006)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x60050006)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
