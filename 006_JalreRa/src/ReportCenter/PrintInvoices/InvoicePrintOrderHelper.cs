/*
 * Loads an XML list of invoice print orders embedded in the assembly and copies it into an
 * "Orders" table. GetOrders calls GetOrdersXML, then adds one row per child of the root element,
 * taking its ID and Description attributes.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;

namespace JalreRa.ReportCenter.PrintInvoices
{
	public class InvoicePrintOrderHelper
	{
		public InvoicePrintOrderHelper()
		{
		}

		public static XmlDocument GetOrdersXML()
		{
			System.Reflection.Assembly _assembly = System.Reflection.Assembly.GetExecutingAssembly();
			// The name must match the embedded resource's full name, or GetManifestResourceStream
			// returns null.
			Stream _resource = _assembly.GetManifestResourceStream("JalreRa.ReportCenter.PrintInvoices.InvoicePrintOrders.xml");
			XmlDocument doc = new XmlDocument();
			doc.Load(_resource);
			return doc;
		}

		public static DataTable GetOrders()
		{
			DataTable dt = new DataTable("Orders");
			dt.Columns.Add("ID", typeof(Int32));
			dt.Columns.Add("Description", typeof(String));

			XmlDocument doc = GetOrdersXML();
			XmlNodeList nodes = doc.DocumentElement.ChildNodes;

			// Every child of the root is cast to XmlElement, and each must carry both attributes;
			// the ID text is converted to Int32 by the column.
			foreach (XmlElement node in nodes)
			{
				dt.Rows.Add(node.Attributes["ID"].InnerXml, node.Attributes["Description"].InnerXml);
			}

			return dt;
		}
	}
}
