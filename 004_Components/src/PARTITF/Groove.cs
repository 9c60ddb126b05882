/*
 * Declares the COM contract for a groove, a revolution feature made by ShapeFactory.AddNewGroove
 * from a sketch; it adds a settable axis of revolution.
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
    [Guid("28A29A87-64F9-11D1-A27F-0000F87546FD")]
    public interface Groove : Revolution
    {
        /// <summary>
        /// Uses the same DispId as Shaft.RevoluteAxis; both read and write a Reference.
        /// </summary>
        [DispId(1611071490 /*0x60000402*/)]
        Reference RevoluteAxis { [DispId(1611071490 /*0x60000402*/)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1611071490 /*0x60000402*/)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }
    }
}
