/*
 * IDispatch COM interface whose Document property, read through a fixed dispatch ID, returns an
 * IHtmlElement.
 */
using System.Runtime.InteropServices;

[ComImport]
[TypeIdentifier]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
[Guid("3050F55F-98B5-11CF-BB82-00AA00BDCE0B")]
public interface IHtmlWindow
{
	[DispId(1004)]
	IHtmlElement Document
	{
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	}
}
