/*
 * Loads the right-click definitions embedded in this assembly as TxInterface.RightClicks.xml and
 * returns them parsed.
 */
using System.Reflection;
using System.Xml;
using System.IO;

namespace TxInterface
{
	/// <summary>
	/// Loads the embedded right-click menu definitions.
	/// </summary>
	public class RightClickXMLHelper
	{
		public RightClickXMLHelper()
		{
		}
		public static XmlDocument GetRightClickXML()
		{ 
			Assembly assembly				= Assembly.GetExecutingAssembly();
			Stream streamRightClicks		= assembly.GetManifestResourceStream("TxInterface.RightClicks.xml");
			XmlDocument doc					= new XmlDocument();
			// A null resolver stops the parser fetching external DTDs or entities.
			doc.XmlResolver					= null;
			doc.Load(streamRightClicks);
			return doc;
		} 
	}
}
