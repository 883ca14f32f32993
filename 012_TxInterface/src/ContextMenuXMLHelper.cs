using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace TxInterface
{
	public class ContextMenuXMLHelper
	{
		public ContextMenuXMLHelper()
		{
		}

		// Loads the right click menu definitions embedded in this assembly.
		public static XmlDocument getContextMenusXML()
		{
			Assembly a = Assembly.GetExecutingAssembly();
			// The name must match the embedded resource exactly. Otherwise the stream is null and
			// Load throws.
			Stream s   = a.GetManifestResourceStream("TxInterface.RightClicks.xml");
			
			XmlDocument xd = new XmlDocument() ;
			xd.Load(s);

			return xd;
		}
	}
}
