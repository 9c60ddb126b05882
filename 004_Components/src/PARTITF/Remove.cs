/*
 * Declares the COM contract for a remove operation, a boolean shape that ShapeFactory.AddNewRemove
 * builds from a body; it adds only the Name accessors.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using INFITF;
using MECMOD;

namespace PARTITF
{
    [ComImport]
    [Guid("80EBCAD7-85B6-0000-0280-030BA6000000")]
    public interface Remove : BooleanShape
    {
        /// <summary>
        /// Reads the name as a BSTR; set_Name below shares this DispId as the matching setter.
        /// </summary>
        [SpecialName]
        [DispId(1610874882)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Name();
        [SpecialName]
        [DispId(1610874882)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void set_Name([In] [MarshalAs(UnmanagedType.BStr)] ref string oNameBSTR);
    }
}
