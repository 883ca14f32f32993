/*
 * Picks one of four XML report tables embedded in this assembly, by the national flag and then the
 * software type, and returns it parsed as a new XmlDocument on each call.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using MelveZo;
using TxObjects;
using System.Reflection;

namespace JalreRa.ReportCenter.Common
{
    public class ReportXMLHelper
    {
        public ReportXMLHelper()
        { }

        public static XmlDocument getReportXML()
        {
            Assembly _assembly = Assembly.GetExecutingAssembly();
            Stream s;
            // The national flag wins over iHaulIt; any software type besides the two named falls
            // to the last table.
            if (MelveZo.User.bNational)
            {
                s = _assembly.GetManifestResourceStream("JalreRa.ReportCenter.Common.nReportTable.xml");
            }              
            else if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT)
                s = _assembly.GetManifestResourceStream("JalreRa.ReportCenter.Common.ReportTable.xml");
            else if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Weigh_iT)
                s = _assembly.GetManifestResourceStream("JalreRa.ReportCenter.Common.wReportTable.xml");
            else
                s = _assembly.GetManifestResourceStream("JalreRa.ReportCenter.Common.mReportTable.xml");
            XmlDocument xmlDoc = new XmlDocument();
            // A resource name matching no embedded resource yields a null stream, which makes Load
            // throw.
            xmlDoc.Load(s);

            return xmlDoc;
        }
    }
}
