using System;
using System.Runtime.InteropServices;

namespace mshtml
{
	//
	// Summary:
	//     The base interface of an HTML document.
	[ComImport]
	[Guid("626FC520-A41E-11CF-A731-00A0C9082637")]
	[TypeIdentifier]
	public interface IHTMLDocument
	{
	}

	// 
	// Summary:
	//     Defines an HTML document.
	[ComImport]
	[Guid("332C4425-26CB-11D0-B483-00C04FD90119")]
	[TypeIdentifier]
	public interface IHTMLDocument2 : IHTMLDocument
	{
		/// <summary>
		/// Only the members read by RegisterWindow are declared. TypeIdentifier with the GUID makes
		/// these local interfaces equivalent to the COM types of the same identity.
		/// </summary>
		IHTMLElement body { [DispId(1004)] [return: MarshalAs(UnmanagedType.Interface)] get; }
	}

	

	//
	// Summary:
	//     This object represents an HTML Element object.
	[ComImport]
	[Guid("3050F1FF-98B5-11CF-BB82-00AA00BDCE0B")]
	[TypeIdentifier]
	public interface IHTMLElement
	{
		//
		// Summary:
		//     Gets or sets the markup of the HTML Element object.
		//
		// Returns:
		//     Returns a string that specifies the HTML that represents an object and
		//     its contents.
		string outerHTML { [DispId(-2147417084)][return: MarshalAs(UnmanagedType.BStr)] get;[DispId(-2147417084)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }
	}
}
