using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using INFITF;
using MECMOD;

namespace HybridShapeTypeLib
{
	/// <summary>
	/// Vtable order matters in this dual interface: adding or removing a member shifts every later
	/// slot.
	/// </summary>
	[ComImport()]
	[Guid("8964041B-BB8A-0000-0280-020E60000000")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface HybridShapeFactory
		: MECMOD.Factory
	{
		/// <summary>
		/// Creates a new Helix cutting a given axis. <br>
		/// Role:Creates a new Helix cutting the given axis with the defined parameters. 
		/// The direction of the helix is guessed from the given axis.
		/// A positive height will create a helix defined along the Axis Line arrow.
		/// A negative height will create a helix defined against the Axis Line arrow.
		/// A positive taper angle means a helix narrowing along the Axis Line direction.
		/// A negative taper angle means a helix widening along the Axis Line direction.
		/// If the Inverse Axis parameter is true, all the parameters that relay on the Axis Line direction
		/// (Height, Taper Angle, AxisLine.direction) will perform in the reversed direction.
		/// </summary>
		/// <param name="iAxis"> Axis which will guess helix's direction </param>
		/// <param name="iInvertAxis"> Reverse AxisLine direction </param>
		/// <param name="iStartingPoint"> Helix starting point </param>
		/// <param name="iPitch"> Pitch value </param>
		/// <param name="iHeight"> Heigh value </param>
		/// <param name="iClockwiseRevolution"> Clockwise or not </param>
		/// <param name="iStartingAngle"> Starting angle </param>
		/// <param name="iTaperAngle"> Taper angle </param>
		/// <param name="iTaperOutward"> Taper orientation </param>
		/// <returns>The new created HybridShapeHelix</returns>
		[DispId(1611005957)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		HybridShapeHelix AddNewHelix([MarshalAs(UnmanagedType.Interface), In] Reference iAxis, [In] bool iInvertAxis, [MarshalAs(UnmanagedType.Interface), In] Reference iStartingPoint, [In] Double iPitch, [In] Double iHeight, [In] bool iClockwiseRevolution, [In] Double iStartingAngle, [In] Double iTaperAngle, [In] bool iTaperOutward);

		/// <summary>
		/// Creates a new Extremum<br>
		/// Extract the point which minimizes or maximizes the object along the direction.
		/// </summary>
		/// <param name="iObjet"> The object </param>
		/// <param name="iDir">The direction </param>
		/// <param name="iMinMax">if 0, minimum extraction, if 1 or -1, maximum extraction </param>
		/// <returns>The new created HybridShapeExtremum</returns>
		[DispId(1611005959)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		HybridShapeExtremum AddNewExtremum([MarshalAs(UnmanagedType.Interface), In] Reference iObjet, [MarshalAs(UnmanagedType.Interface), In] HybridShapeDirection iDir, [In] int iMinMax);

		/// <summary>
		/// Creates a new Intersection<br>
		/// </summary>	
		/// <param name="iObject1"> The first object </param>
		/// <param name="iObject2">The second object </param>
		/// <returns>The new created HybridShapeIntersection</returns>
		[DispId(1611005999)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		HybridShapeIntersection AddNewIntersection([MarshalAs(UnmanagedType.Interface), In] Reference iObject1, [MarshalAs(UnmanagedType.Interface), In] Reference iObject2);

		/// <summary>
		/// Creates a new PointCoord<br>
		/// </summary>	
		/// <param name="iX"> X </param>
		/// <param name="iY">Y </param>
		/// <param name="iZ">Z </param>
		/// <returns>The new created HybridShapePointCoord</returns>
		[DispId(1611006015)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		HybridShapePointCoord AddNewPointCoord([In] double iX, [In] double iY, [In] double iZ);

		/// <summary>
		/// Creates a new LinePtPt<br>
		/// </summary>	
		/// <param name="iPtOrigine"> The first Point</param>
		/// <param name="iPtExtremite">The second Point </param>
		/// <returns>The new created</returns>
		[DispId(1611006028)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		HybridShapeLinePtPt AddNewLinePtPt([MarshalAs(UnmanagedType.Interface), In] Reference iPtOrigine, [MarshalAs(UnmanagedType.Interface), In] Reference iPtExtremite);

		/// <summary>
		/// Creates a new LinePtPt extended<br>
		/// </summary>	
		/// <param name="iPtOrigine"> The first Point</param>
		/// <param name="iPtExtremite">The second Point </param>
		/// <param name="iBeginOffset">The start length</param>
		/// <param name="iEndOffset">The end length</param>
		/// <returns>The new created LinePtPt</returns>
		[DispId(1611006030)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		HybridShapeLinePtPt AddNewLinePtPtExtended([MarshalAs(UnmanagedType.Interface), In] Reference iPtOrigine, [MarshalAs(UnmanagedType.Interface), In] Reference iPtExtremite, [In] Double iBeginOffset, [In] Double iEndOffset);

		/// <summary>
		/// Creates a new LinePtDir<br>
		/// Creates a line starting from a point, finishing in a direction
		/// </summary>	
		/// <param name="iPt"> The starting Point</param>
		/// <param name="iDirection">The direction</param>
		/// <param name="iBeginOffset">The start length</param>
		/// <param name="iEndOffset">The end length</param>
		/// <param name="iOrientation"> The line orientation</param>
		/// <returns>The new created LinePtDir</returns>
		[DispId(1611006032)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		HybridShapeLinePtDir AddNewLinePtDir([MarshalAs(UnmanagedType.Interface), In] Reference iPt, [MarshalAs(UnmanagedType.Interface), In] HybridShapeDirection iDirection, [In] double iBeginOffset, [In] double iEndOffset, [In] bool iOrientation);

		/// <summary>
		/// Creates a new Plane through two lines<br>
		/// </summary>	
		/// <param name="iLn1"> First line</param>
		/// <param name="iLn2">Second line </param>
		/// <returns>The new created HybridShapePlane2Lines</returns>
		[DispId(1611006045)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		HybridShapePlane2Lines AddNewPlane2Lines([MarshalAs(UnmanagedType.Interface), In] Reference iLn1, [MarshalAs(UnmanagedType.Interface), In] Reference iLn2);

		/// <summary>
		/// Creates a new tangent plane<br>
		/// </summary>	
		/// <param name="iSurface"> The surface</param>
		/// <param name="iPt">The point</param>
		/// <returns>The new created HybridShapePlaneTangent</returns>
		[DispId(1611006048)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		HybridShapePlaneTangent AddNewPlaneTangent([MarshalAs(UnmanagedType.Interface), In] Reference iSurface, [MarshalAs(UnmanagedType.Interface), In] Reference iPt);

		/// <summary>
		/// Creates a new Plane by the normal<br>
		/// </summary>	
		/// <param name="iCurve"> The curve</param>
		/// <param name="iPt">The point</param>
		/// <returns>The new created HybridShapePlaneNormal</returns>
		[DispId(1611006049)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		HybridShapePlaneNormal AddNewPlaneNormal([MarshalAs(UnmanagedType.Interface), In] Reference iCurve, [MarshalAs(UnmanagedType.Interface), In] Reference iPt);

		/// <summary>
		/// Creates a new Direction<br>
		/// Creates an direction with the assigned reference element
		/// </summary>	
		/// <param name="iElement"> The element from which the new direction will guess it's orientation</param>
		/// <returns>The new created HybridShapeDirection</returns>
		[DispId(1611006057)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		HybridShapeDirection AddNewDirection([MarshalAs(UnmanagedType.Interface), In] Reference iElement);

		/// <summary>
		/// Creates an Hybrid Scaling between a dedicated element, a reference point and a ratio
		/// </summary>
		/// <param name="iElemToScale">The element to scale.</param>
		/// <param name="iCenter">Acts as the reference point.</param>
		/// <param name="iRatio">The ratio with dimension.</param>
		/// <returns>The newly created HybridScaling object.</returns>
		[DispId(1611006060)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		HybridShapeScaling AddNewHybridScaling([MarshalAs(UnmanagedType.Interface), In] Reference iElemToScale, [MarshalAs(UnmanagedType.Interface), In] Reference iCenter, [In] Double iRatio);
	}
}
