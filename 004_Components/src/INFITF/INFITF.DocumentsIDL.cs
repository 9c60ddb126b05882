using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace INFITF
{
	/// <summary>
	/// Represents the collection of the currently open documents which are components (i.e. active and inactive).<br>
	/// Role: <br> A document object aggregates a document root object and an
	/// underlying storage service. The document root object specifies the content
	/// of the document. The storage service provides services for loading and
	/// restoring documents with their content.<br>
	/// Documents can be explicitly loaded via the Open method of Documents.
	/// Load succeeds, if the document is retrieved in an accessible storing area.<br>
	/// Documents are lazily loaded by document.get_property or by executing
	/// documents.open.myDoc &lt;- document.
	/// When an element of Documents is destroyed, the corresponding document is unloaded.<br>
	/// This is a Component of Documents Collection.
	/// </summary>
	[ComImport()]
	[Guid("7FBD9BE6-3CBE-0000-0280-030BA6000000")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface Documents
		: Collection
	{
		#region Properties
		/// <summary>
		/// The number of elements of the Documents component <br>
		/// </summary>
		[DispId(1610874884)]
		int Count
		{
			// Read-only count of the documents that are currently open.
			[DispId(1610874884)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		/// <summary>
		/// Creates a new document, given a file type.<br>
		/// Role: Creates a new document, given a file type. If the document type is not recognized
		/// an error will be triggered.
		/// </summary>
		/// <param name="docType"> 
		/// The document type, for instance "Part", "Assembly" or "Drawing".
		/// </param>
		/// <returns>Document interface or NULL in case of input Enum type not valid.</returns>
		[DispId(1610940416)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Document Add([MarshalAs(UnmanagedType.BStr), In] ref string docType);
		#endregion
	}
}
