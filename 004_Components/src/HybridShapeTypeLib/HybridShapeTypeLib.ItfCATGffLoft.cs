using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using INFITF;
using MECMOD;

namespace HybridShapeTypeLib
{
	/// <summary>
	/// This is a COM import: the Guid, the DispIds and the order of members must match the CATIA
	/// type library, or calls reach the wrong slots.
	/// </summary>
	[ComImport()]
	[Guid("8CD8DAC4-103D-0000-0280-020E60000000")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface HybridShapeLoft
		: HybridShape
	{
		/// <summary>
		///	Add a section to the NS. The sequence of the addition of the section is important, 
		///	the first added section will be the first one in the sequence of the sections
		///	in the NS, even if it's not the first selected.
		/// </summary>
		/// <param name="iCrv"> The profile to add </param>
		/// <param name="iOri"> The orientation of the curve </param>
		/// <param name="iPoint"> An optional vertex. To ignore this parameter, use 
		/// CATIAHybridShapeFactory::CATIANullVertex instead of NULL. </param>
		[DispId(1611005959)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void AddSectionToLoft([MarshalAs(UnmanagedType.Interface), In] Reference iCrv, [In] int iOri, [MarshalAs(UnmanagedType.Interface), In] Reference iPoint);

		/// <summary>
		///	Gets/Sets the Default Loft Mode in which Loft will work the next time the user edits it.
		///	default value is 1
		///	<ul><li>0: non Coupled</li>
		///		<li>1: Tangency Coupling</li>
		///		<li>2: Tangency then Curvature Coupling</li></ul>
		/// </summary>

		[DispId(1611005965)]
		int SectionCoupling
		{
			// The same DispId on the getter and the setter marks both as one automation property.
			[DispId(1611005965)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(1611005965)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		/// <summary>
		/// Gets/Sets the Default Relimitation Mode in which Loft will work the next time the user edits it. 
		/// default value is ns_RLM_Begin
		///	<ul><li> 0: without</li>
		///		<li>1: relimited on both side</li>
		///		<li>2: relimited on start</li> 
		///		<li>3: relimited on end</li></ul>
		/// </summary>
		[DispId(1611005967)]
		int Relimitation
		{
			// Integer modes 0 to 3 as listed above; no enum enforces this range.
			[DispId(1611005967)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(1611005967)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		/// <summary>
		/// Gets/Sets the Default Canonic Mode in which Loft will work the next time the user edits it. 
		/// default value is ns_CDM_continu, Suture Detection is on
		///	<ul><li> 0: Sutures are allowed between sections, </li>
		///		<li>1: Detect Continuous Canonic Sections</li>
		///		<li>2: Detect Closed Canonic Sections</li>
		///		<li>3: Detect Continuous and Closed Sections</li>
		///		<li>4: Sutures allowed between resulting loft</li></ul>
		/// </summary>
		[DispId(1611005969)]
		int CanonicalDetection
		{
			// Integer modes 0 to 4 as listed above; no enum enforces this range.
			[DispId(1611005969)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(1611005969)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}
	}
}
