/*
 * Declares the COM contract for a rib, a sweep made by ShapeFactory.AddNewRibFromRef from a
 * profile and a center curve given as references, with two more settable reference elements.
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
    [Guid("FD82D46B-5C10-11D1-A275-0000F87546FD")]
    public interface Rib : Sweep
    {
        /// <summary>
        /// Gets or sets a Reference surface element; like every interface-typed member here, it is
        /// marshalled as a COM interface pointer.
        /// </summary>
        [DispId(1611071491 /*0x60000403*/)]
        Reference ReferenceSurfaceElement { [DispId(1611071491 /*0x60000403*/)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1611071491 /*0x60000403*/)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// Pulling-direction element, read and written the same way.
        /// </summary>
        [DispId(1611071493 /*0x60000405*/)]
        Reference PullingDirElement { [DispId(1611071493 /*0x60000405*/)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1611071493 /*0x60000405*/)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }
    }
}
