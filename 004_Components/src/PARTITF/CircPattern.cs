/*
 * Declares the COM contract for a circular pattern feature, which ShapeFactory.AddNewCircPattern
 * returns; the runtime's COM wrapper forwards each member by GUID and dispatch id to the external
 * object.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using INFITF;
using MECMOD;

namespace PARTITF
{
    /// <summary>
    /// Extends Pattern; on a dual interface the declaration order fixes each member's call slot, so
    /// members should keep their order.
    /// </summary>
    [ComImport]
    [Guid("5F2E8A03-669C-11D1-A27F-0000F87546FD")]
    public interface CircPattern : Pattern
    {
        /// <summary>
        /// Pairs with set_Name under one DispId to form the Name property; the text crosses the COM
        /// boundary as a BSTR.
        /// </summary>
        [SpecialName]
        [DispId(1610874882)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Name();
        /// <summary>
        /// The new name is passed by reference, so callers must supply a variable rather than a
        /// literal.
        /// </summary>
        [SpecialName]
        [DispId(1610874882)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void set_Name([In] [MarshalAs(UnmanagedType.BStr)] ref string oNameBSTR);
        [DispId(1611071488 /*0x60000400*/)]
        AnyObject ItemToCopy { [DispId(1611071488 /*0x60000400*/)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1611071488 /*0x60000400*/)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(1611137031 /*0x600005c7*/)]
        AngularRepartition AngularRepartition { [DispId(1611137031 /*0x600005c7*/)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The enum travels as its integer value, so it needs no MarshalAs attribute.
        /// </summary>
        [DispId(1611137032 /*0x600005c8*/)]
        CatCircularPatternParameters CircularPatternParameters { [DispId(1611137032 /*0x600005c8*/)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(1611137032 /*0x600005c8*/)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }
        [DispId(1611137037 /*0x600005cd*/)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetRotationAxis([In] [MarshalAs(UnmanagedType.Interface)] Reference iRotationAxis);
    }
}
