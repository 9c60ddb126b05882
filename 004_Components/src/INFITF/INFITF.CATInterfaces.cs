using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace INFITF
{
	/// <summary>
	///	An Application captures the state of an application object. <br>
	/// </summary>
	[ComImport()]
	[Guid("7D2C8116-DC44-0000-0280-030BA6000000")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface Application
		: AnyObject
	{
		/// <summary>
		/// Returns or sets the application's Name property <br>
		/// </summary>
		[DispId(1610874882)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_Name();

		/// <summary>
		/// Returns or sets the application's Name property <br>
		/// </summary>
		[DispId(1610874882)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void set_Name([MarshalAs(UnmanagedType.BStr), In] ref string oNameBSTR);
		/// <summary>
		/// Returns the Documents collection. <br>
		/// Role: The Document collection contains loaded documents. The application only
		/// manages explicit loading. Load succeeds, if the document is retrieved in
		/// an accessible storing area. Associated files are not explicitly loaded.
		/// </summary>
		[DispId(1610940416)]
		Documents Documents
		{
			// Read-only; new documents are created through this collection's Add method.
			[DispId(1610940416)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		/// <summary>
		/// Returns the active document. <br>
		/// Role: <br>Strong references hold documents from being disposed even if
		/// their parent is disposed and the Document collection does not contain
		/// a reference any more. If the last base document is disposed, the next
		/// base document in the collection becomes active. Documents with a parent
		/// must always be disposed before their parent can be disposed.
		/// Returns NULL, if no document is active.
		/// </summary>
		[DispId(1610940417)]
		Document ActiveDocument
		{
			// May return null when no document is active, so check it before use.
			[DispId(1610940417)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		/// <summary>
		/// Returns and sets a boolean value that indicates whether alert messages are being displayed. <br>
		///<dl><dt>true</dt>
		///<dd>The application always displays alert messages and automatically chooses the default response.
		///	<br>Sets also the default response for the displayed alerts.</dd>
		///
		///<dt>false</dt>
		///<dd>The application selects default values for dialog boxes and messages displayed by Visual Basic code. 
		///	This is useful when automating applications where user input or response is not appropriate.</dd></dl>
		/// </summary>
		[DispId(1610940437)]
		bool DisplayFileAlerts
		{
			// Turn this off during automation so that dialogs get default answers instead of
			// blocking the calls.
			[DispId(1610940437)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[DispId(1610940437)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		/// <summary>
		/// Returns the current system configuration. <br>
		/// Role: Use this method for accessing system configuration-dependent information.
		/// </summary>
		/// <returns>
		/// CATISysOSystemConfiguration
		/// </returns>
		[DispId(1610940469)]
		SystemConfiguration SystemConfiguration
		{
			[DispId(1610940469)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
	/// <summary>
	/// The values 0 and 1 are fixed by the COM side and must not be renumbered.
	/// </summary>
	public enum CatVisPropertyShow
	{
		catVisPropertyShowAttr = 0,
		catVisPropertyNoShowAttr = 1
	}
}
