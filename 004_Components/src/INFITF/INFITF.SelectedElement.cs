using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using MECMOD;

namespace INFITF
{
	/// <summary>
	/// Returns a selected element which either represents a selected object or a selected sketch sub element.<br>
	/// Role: Returns a selected element which either represents a selected object or a selected sketch sub element.
	/// Sketch level selected elements are only returned by SelectElement3 onwards.
	/// Pointer is IUnknown  
	///   
	/// Note: the obtained interface from this method seems to be only InPlaceReference for
	/// sketch sub elements and Feature for other features. Therefore even though in 
	/// excel documentation it is stated this interface is just general and can be
	/// used for other type of sub elements, just notice that in fact the basic general mechanism
	/// to work on sub element features is working with the 
	/// InPlaceReference interface linked to an hybrid shape.
	/// </summary>
	/// <example>
	/// Visual Basic code to get selected element's dependants:
	///	 <br>Dim oSelectedElement As SelectedElement
	///	
	///	 <br>Set oSelectedElement = oSelection.Item(1)
	///	 <br>Set oObject = oSelectedElement.Value  
	/// </example>
	[ComImport()]
	[Guid("6EF9EAD4-7378-11D4-85B4-00508B675233")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface SelectedElement
		: AnyObject
	{
		#region Properties
		/// <summary>
		/// Returns the object. <br>
		/// </summary>
		[DispId(1610940419)]
		CATBaseDispatch Value
		{
			// For sketch sub-elements this tends to be an InPlaceReference, and otherwise a
			// Feature, so cast with care.
			[DispId(1610940419)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Returns the reference linked to the selected element. <br>
		/// </summary>
		[DispId(1610940420)]
		Reference Reference
		{
			// Use this reference when passing the selection to factory methods that take a
			// Reference.
			[DispId(1610940420)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		#endregion
	}
}
