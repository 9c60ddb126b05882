/*
 * Declares the COM factory that creates part features: shafts and grooves from sketches, ribs from
 * references, circular patterns, lofts and remove operations, each returned as the matching
 * interface from this namespace. Each call goes through COM to the external object, so a failure
 * reported there surfaces as an exception in the caller.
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
    /// Extends Factory; members keep their declaration order because it sets their call slots.
    /// </summary>
    [ComImport]
    [Guid("81463C0E-BBCA-0000-0280-030BA6000000")]
    public interface ShapeFactory : MECMOD.Factory
    {
        /// <summary>
        /// Makes a shaft from a sketch; its axis can then be read or set through
        /// Shaft.RevoluteAxis.
        /// </summary>
        [DispId(1611005962 /*0x6000014a*/)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Shaft AddNewShaft([In] [MarshalAs(UnmanagedType.Interface)] MECMOD.Sketch iSketch);
        [DispId(1611005963 /*0x6000014b*/)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Groove AddNewGroove([In] [MarshalAs(UnmanagedType.Interface)] MECMOD.Sketch iSketch);
        /// <summary>
        /// Takes the profile and center curve as references, not as sketch objects.
        /// </summary>
        [DispId(1611005969 /*0x60000151*/)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Rib AddNewRibFromRef([In] [MarshalAs(UnmanagedType.Interface)] Reference iProfile, [In] [MarshalAs(UnmanagedType.Interface)] Reference iCenterCurve);
        /// <summary>
        /// Radial and angular directions each get a copy count, a step and the position of the
        /// original; center, axis, reverse flag, angle and radius alignment follow in that fixed
        /// order.
        /// </summary>
        [DispId(1611005988 /*0x60000164*/)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CircPattern AddNewCircPattern([In] [MarshalAs(UnmanagedType.Interface)] AnyObject iShapeToCopy, [In] int iNbOfCopiesInRadialDir, [In] int iNbOfCopiesInAngularDir, [In] double iStepInRadialDir, [In] double iStepInAngularDir, [In] int iShapeToCopyPositionAlongRadialDir, [In] int iShapeToCopyPositionAlongAngularDir, [In] [MarshalAs(UnmanagedType.Interface)] Reference iRotationCenter, [In] [MarshalAs(UnmanagedType.Interface)] Reference iRotationAxis, [In] bool iIsReversedRotationAxis, [In] double iRotationAngle, [In] bool iIsRadiusAligned);
        /// <summary>
        /// Creates an empty loft in the current body; its sections are added through the hybrid
        /// shape that Loft.HybridShape returns.
        /// </summary>
        [DispId(1611006004 /*0x60000174*/)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Loft AddNewLoft();
        /// <summary>
        /// Takes the body to remove and returns the new feature as a Remove.
        /// </summary>
        [DispId(1611005998 /*0x6000016e*/)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Remove AddNewRemove([In] [MarshalAs(UnmanagedType.Interface)] MECMOD.Body iBodyToRemove);
    }
}
