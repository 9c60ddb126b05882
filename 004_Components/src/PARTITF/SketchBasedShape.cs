/*
 * Declares the COM contract for a shape built on a sketch, adding a read-only Sketch to Shape.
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
    [Guid("EFF6B576-55F6-11D1-A272-0000F87546FD")]
    public interface SketchBasedShape : MECMOD.Shape
    {
        /// <summary>
        /// Shares its DispId with Loft.HybridShape; dispatch ids only need to be unique within one
        /// interface.
        /// </summary>
        [DispId(1611005952 /*0x60000140*/)]
        Sketch Sketch { [DispId(1611005952 /*0x60000140*/)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
