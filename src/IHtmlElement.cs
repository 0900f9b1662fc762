/*
 * COM interface, matched by GUID through type equivalence, exposing one string property InnerHtml
 * marshalled as BSTR.
 */
using System.Runtime.InteropServices;

[ComImport]
[TypeIdentifier]
[Guid("3050F1FF-98B5-11CF-BB82-00AA00BDCE0B")]
public interface IHtmlElement
{
	[DispId(-2147417085)]
	string InnerHtml
	{
		[return: MarshalAs(UnmanagedType.BStr)]
		get;
		[param: In]
		[param: MarshalAs(UnmanagedType.BStr)]
		set;
	}
}
