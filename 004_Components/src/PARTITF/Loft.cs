/*
 * Declares the COM contract for a loft, which ShapeFactory.AddNewLoft returns; it adds only a
 * read-only hybrid shape to Shape.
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
    [Guid("9FF121FC-B579-11D4-A3BD-00D0B7AC5E73")]
    public interface Loft : MECMOD.Shape
    {
        [DispId(1611005952 /*0x60000140*/)]
        HybridShape HybridShape { [DispId(1611005952 /*0x60000140*/)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
