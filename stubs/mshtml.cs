// Stand-in for the MSHTML primary interop assembly, so that the program compiles on a machine without Windows.
// It declares only what MainPage.xaml.cs calls; on Windows the real Microsoft.mshtml is referenced and this file is not compiled.
using System.Collections;

namespace mshtml
{
	public interface HTMLDocument
	{
		IHTMLElementCollection getElementsByTagName(string tagName);
	}

	public interface IHTMLElementCollection : IEnumerable
	{
		int length { get; }
	}

	public interface DispHTMLAnchorElement
	{
		void removeAttribute(string strAttributeName);
	}
}
