/*
 * Declares the COM contract for a shaft, a revolution made by ShapeFactory.AddNewShaft from a
 * sketch; it exposes Name accessors, a profile setter and the axis of revolution.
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
    [Guid("EBF80473-64F8-11D1-A27F-0000F87546FD")]
    public interface Shaft : Revolution
    {
        /// <summary>
        /// With set_Name, forms the Name property under one DispId, passing the text as a BSTR.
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
        /// <summary>
        /// Sets the profile from a Reference rather than from a Sketch object.
        /// </summary>
        [DispId(1611005953 /*0x60000141*/)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetProfileElement([In] [MarshalAs(UnmanagedType.Interface)] Reference iProfileElement);
        /// <summary>
        /// Same DispId and signature as Groove.RevoluteAxis, so both are driven alike.
        /// </summary>
        [DispId(1611071490 /*0x60000402*/)]
        Reference RevoluteAxis { [DispId(1611071490 /*0x60000402*/)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1611071490 /*0x60000402*/)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }
    }
}
