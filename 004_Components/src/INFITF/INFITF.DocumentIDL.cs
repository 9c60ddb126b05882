using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace INFITF
{
	/// <summary>
	/// Represents a root document (i.e. component) .<br>
	/// Role: <br> A document object aggregates a document root object and an
	/// underlying storage service. The document root object specifies the content
	/// of the document. The storage service provides services for loading and
	/// restoring documents with their content.<br>
	/// Documents can be explicitly loaded via the Open method of Documents.
	/// Load succeeds, if the document is retrieved in an accessible storing area.<br>
	/// Documents are lazily loaded by document.get_property or by executing
	/// documents.open.myDoc &lt;- document.<br>
	///<dl>	<dt>Switching the document set to dispatchable enables execution of methods
	/// and macros with the result depending on the type of the executed application.</dt> 
	/// <dt><b>Example</b></dt> <dd>VB macro
	/// Dim pDocument As Document
	/// 		pDocument = CATIA.ActiveDocument
	/// 		pDocument.Name = "Test1"
	/// 		MsgBox CATIA.ActiveDocument.Name</dd></dl>
	/// </summary>
	[ComImport()]
	[Guid("7FBD9D5A-CFBA-0000-0280-030BA6000000")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface Document
		: AnyObject
	{
		#region Methods
		/// <summary>
		/// Name is exposed as explicit get and set methods sharing one DispId rather than as a
		/// property.
		/// </summary>
		[DispId(1610874882)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_Name();

		/// <summary>
		/// Returns or sets the document's Name property <br>
		/// </summary>
		[DispId(1610874882)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void set_Name([MarshalAs(UnmanagedType.BStr), In] ref string oNameBSTR);

		#endregion

		#region Properties

		/// <summary>
		/// Returns the document full name including the path? <br>
		/// </summary>
		/// <example>anA.CATProduct,anA.CATPart,anA.CATDrawing</example>
		[DispId(1610940416)]
		string FullName
		{
			// Includes the path and the extension, for example anA.CATPart.
			[DispId(1610940416)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Returns the Selection object. <br>
		/// </summary>
		/// <example>Selection</example>
		[DispId(1610940423)]
		Selection Selection
		{
			[DispId(1610940423)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Saves the document under the specified name <br>
		/// Role: Saves the document under the specified name. The format of the 
		/// saved document corresponds to the filename extension. Full path can be specified.
		/// If the formt cannot be recognized an error will be triggered.
		/// </summary>
		/// <param name="fileName"> 
		/// The full file path string with the extension
		/// </param>
		[DispId(1610940436)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SaveAs([MarshalAs(UnmanagedType.BStr), In] ref string fileName);

		/// <summary>
		/// Closes the document. <br>
		/// Notes: Use this method to close the document.
		/// This method has no argument.
		/// </summary>
		[DispId(1610940438)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Close();

		#endregion
	}
}
