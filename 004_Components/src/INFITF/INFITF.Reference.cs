using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace INFITF
{
	/// <summary>
	/// Defines an abstract reference to an element.<br>
	/// <br>Role: Defines the abstract interface for referencing objects 
	///	and guarding them from being deleted.
	/// </summary>
	[ComImport()]
	[Guid("81799037-B0F2-0000-0280-030D3B000000")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface Reference
		: AnyObject
	{
		#region Properties

		/// <summary>
		/// Returns the display name of the feature. <br>
		/// </summary>
		[DispId(1610940416)]
		string DisplayName
		{
			// Read-only display name of the referenced feature.
			[DispId(1610940416)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		#endregion
	}
}
