using System.Collections;
using System.Data;
using System.Xml;
using TxInterface;
using TxReport;
using TxReport.ReportPrintSecurityProfile;
using MelveZo;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.SecurityProfileListing
{
	public class RC_SecurityProfileListing : ReportCenter.Common.ReportBase
	{
		private ArrayList _arrayMenuLevels;
		private ArrayList _arrayCodeLevels;
		private ArrayList _arrayReportLevels;
		private ArrayList _arrayContextLevels;
		private ArrayList _arrayTabLevels;
		private int _nMaximumIndent;
		private string _strIncludeProfiles;
		private DataTable _dtMenuAccess;
		private DataTable _dtCodeAccess;
		private DataTable _dtReportAccess;
		private DataTable _dtContextAccess;
		private DataTable _dtTabAccess;

		public ucSecurityProfileListing ucParent;

		public RC_SecurityProfileListing(ucSecurityProfileListing Parent)
		{
			ucParent = Parent;
		}

		public override bool BuildPrintReport()
		{
			_strIncludeProfiles = "";
			string strSQL;

			foreach (DataRow dr in ucParent.dvProfiles.Table.Rows)
			{
				if ((bool)dr["Include"])
				{
					if (_strIncludeProfiles.Length == 0)
					{
						strSQL = dr["PROFILE_ID"].ToString();
					}
					else
					{
						strSQL = "," + dr["PROFILE_ID"];
					}

					_strIncludeProfiles += strSQL;
				}
			}

			// Check to ensure we have at least 1 Profile to report on
			if (_strIncludeProfiles.Length == 0)
			{
				TxMessageDialog.Show("You must select at least one security profile!", "Security Profile Listing");
				return false;
			}

			// Check Companies
			string strSQLComp = "";
			{
				string temp;
				foreach (DataRow dr in ucParent.dvCompanies.Table.Rows)
				{
					if ((bool)dr["IncludeComp"])
					{
						if (strSQLComp.Length == 0)
						{
							temp = "'" + dr["sy03_code"].ToString().Replace("'", "''") + "'";
						}
						else
						{
							temp = ",'" + dr["sy03_code"].ToString().Replace("'", "''") + "'";
						}

						strSQLComp += temp;
					}
				}

				if (strSQLComp.Length == 0)
				{
					TxMessageDialog.Show("You must select at least one company!", "Security Profile Listing");
					return false;
				}

                // MENU
                _arrayMenuLevels = new ArrayList();
                _dtMenuAccess = new DataTable("PGMACC_MENU");
                _dtMenuAccess.Columns.Add("PGMACC_PROFILE", typeof(int));
                _dtMenuAccess.Columns.Add("PGMACC_ORDER", typeof(string));
                _dtMenuAccess.Columns.Add("PGMACC_MENUID", typeof(int));
                _dtMenuAccess.Columns.Add("PGMACC_NAME", typeof(string));
                _dtMenuAccess.Columns.Add("PGMACC_LEVEL", typeof(int));

				_buildSecurityAccessTable("menu", User.xmlDoc.DocumentElement.ChildNodes, ref _arrayMenuLevels, ref _dtMenuAccess);

                // CODE
                _arrayCodeLevels = new ArrayList();
                _dtCodeAccess = new DataTable("PGMACC_CODE");
                _dtCodeAccess.Columns.Add("PGMACC_PROFILE", typeof(int));
                _dtCodeAccess.Columns.Add("PGMACC_ORDER", typeof(string));
                _dtCodeAccess.Columns.Add("PGMACC_MENUID", typeof(int));
                _dtCodeAccess.Columns.Add("PGMACC_NAME", typeof(string));
                _dtCodeAccess.Columns.Add("PGMACC_LEVEL", typeof(int));

                _buildSecurityAccessTable("code", User.xmlCode.DocumentElement.ChildNodes, ref _arrayCodeLevels, ref _dtCodeAccess);

                // REPORT
                _arrayReportLevels = new ArrayList();
                _dtReportAccess = new DataTable("PGMACC_REPORT");
                _dtReportAccess.Columns.Add("PGMACC_PROFILE", typeof(int));
                _dtReportAccess.Columns.Add("PGMACC_ORDER", typeof(string));
                _dtReportAccess.Columns.Add("PGMACC_MENUID", typeof(int));
                _dtReportAccess.Columns.Add("PGMACC_NAME", typeof(string));
                _dtReportAccess.Columns.Add("PGMACC_LEVEL", typeof(int));

				_buildSecurityAccessTable("report", User.xmlReport.DocumentElement.ChildNodes, ref _arrayReportLevels, ref _dtReportAccess);

                // CONTEXT
                _arrayContextLevels = new ArrayList();
                _dtContextAccess = new DataTable("PGMACC_CONTEXT");
                _dtContextAccess.Columns.Add("PGMACC_PROFILE", typeof(int));
                _dtContextAccess.Columns.Add("PGMACC_ORDER", typeof(string));
                _dtContextAccess.Columns.Add("PGMACC_MENUID", typeof(int));
                _dtContextAccess.Columns.Add("PGMACC_NAME", typeof(string));
                _dtContextAccess.Columns.Add("PGMACC_LEVEL", typeof(int));

				_buildSecurityAccessTable("context", User.xmlContextMenus.DocumentElement.ChildNodes, ref _arrayContextLevels, ref _dtContextAccess);

                // TAB
                _arrayTabLevels = new ArrayList();
                _dtTabAccess = new DataTable("PGMACC_TAB");
                _dtTabAccess.Columns.Add("PGMACC_PROFILE", typeof(int));
                _dtTabAccess.Columns.Add("PGMACC_ORDER", typeof(string));
                _dtTabAccess.Columns.Add("PGMACC_MENUID", typeof(int));
                _dtTabAccess.Columns.Add("PGMACC_NAME", typeof(string));
                _dtTabAccess.Columns.Add("PGMACC_LEVEL", typeof(int));

				_buildSecurityAccessTable("tab", User.xmlTabSecurities.DocumentElement.ChildNodes, ref _arrayTabLevels, ref _dtTabAccess);

				CurrentReport = new Report_PrintSecurityProfile(_strIncludeProfiles, ref _dtMenuAccess, ref _dtCodeAccess,
					ref _dtReportAccess, ref _dtTabAccess, ref _dtContextAccess, strSQLComp, ucParent.radDetail.Checked, ucParent.chkInactiveUser.Checked);

				return true;
			}
		}

		private void _buildSecurityAccessTable(string report, XmlNodeList nodes, ref ArrayList array, ref DataTable dtTable)
		{
			_nMaximumIndent = 0;
			array.Clear();
			
			string		strOrder;
			int			nMenuID;
			int			i;

			// First we build a list of all possible menu tasks in the program
			if (nodes.Count > 0)
			{
				i = 0;
				foreach (XmlElement childNode in nodes)
				{
					i++;
					strOrder = i.ToString().PadLeft(2, '0');
					_addToArray(report, childNode, ref array, 0, strOrder);
				}
			}

			// Now we need to adjust the order number for organizing the report.
			int arrayCount = array.Count;
			MenuLevel menuLevel;

			for (int j = 0; j < arrayCount; j++)
			{
				menuLevel = (MenuLevel)array[j];
				int level = menuLevel.Level;
				int levelDif = _nMaximumIndent - level;

				if (levelDif > 0)
				{
					strOrder = menuLevel.Order;

					for (int k = 0; k < levelDif; k++)
					{
						strOrder = strOrder + ".00";
					}

					menuLevel.Order = strOrder;
					array[j] = menuLevel;
				}
			}

			// This query is for those records that are Allow in PGMACC, those that aren't
			// defined in this table are not allowed access.
			string strSQL = "";
			{
                int iFrom;
                int iTo;
				if (report == "menu")
				{
					iFrom = 0;
					iTo = MelveZo.CommonUtility.GetReportIdIncrement() - 1;
				}
				else if (report == "code")
				{
					iFrom = MelveZo.CommonUtility.GetCodeIdIncrement();
					iTo = MelveZo.CommonUtility.GetRightClickIdIncrement() - 1;
				}
				else if (report == "report")
				{
					iFrom = MelveZo.CommonUtility.GetReportIdIncrement();
					iTo = MelveZo.CommonUtility.GetCodeIdIncrement() - 1;
				}
				else if (report == "context")
				{
					iFrom = MelveZo.CommonUtility.GetRightClickIdIncrement();
					iTo = MelveZo.CommonUtility.GetTabControlIdIncrement() - 1;
				}
				else if (report == "tab")
				{
					iFrom = MelveZo.CommonUtility.GetTabControlIdIncrement();
					iTo = MelveZo.CommonUtility.GetTabControlIdIncrement() + 9999;
				}
                else
                {
                    iFrom = 0;
                    iTo = 0;
                }

				if (User.iHaulIt == (int)MelveZo.CommonUtility.ProductSelectionType.MANIFEST)
				{
					strSQL = "SELECT * FROM PGMACC WHERE PGMACC_MENUID BETWEEN " + iFrom.ToString() + " AND " + iTo.ToString();
				}
                else if (User.iHaulIt == (int)MelveZo.CommonUtility.ProductSelectionType.WEIGHTS)
				{
					strSQL = "SELECT * FROM PGMACCW WHERE PGMACC_MENUID BETWEEN " + iFrom.ToString() + " AND " + iTo.ToString();
				}
				else if (User.iHaulIt == (int)MelveZo.CommonUtility.ProductSelectionType.MEDICAL)
				{
					strSQL = "SELECT * FROM PGMACCM WHERE PGMACC_MENUID BETWEEN " + iFrom.ToString() + " AND " + iTo.ToString();
				}


				if (_strIncludeProfiles.Length > 0)
				{
					strSQL = strSQL + " AND PGMACC_PROFILE IN (" + _strIncludeProfiles + ") ";
				}

				strSQL = strSQL + " ORDER BY PGMACC_PROFILE";
			}

			DataSet ds = ucParent.dbData.GetDataSet(strSQL, "PGMACC");
			DataTable dtPGMACC = ds.Tables["PGMACC"];

			// Create a DataTable that has the order and level information for each menu task. We need this
			// for creating our report.
			MenuLevel levelItem;
			int iProfile;

			foreach (DataRow dr in dtPGMACC.Rows)
			{
				nMenuID = (int)dr["PGMACC_MENUID"];
				levelItem = _getMenuLevelObject(nMenuID, report, array);

				if (levelItem.ID != -1)
				{
					iProfile = (int)dr["PGMACC_PROFILE"];
					dtTable.Rows.Add(new object[] { iProfile, levelItem.Order, levelItem.ID, levelItem.Name, levelItem.Level });
				}
			}
		}

		private void _addToArray(string report, XmlElement element, ref ArrayList array, int nLevel, string strOrder)
		{
			if ((element.Attributes.GetNamedItem("security") == null) || (element.GetAttribute("security").ToUpper().Equals("TRUE")))
			{
				string strID = element.GetAttribute("id");
				MenuLevel newItem = new MenuLevel();
				int MenuID = int.Parse(strID);
				newItem.ID = MenuID;

				if (report == "menu")
				{
					newItem.Name = element.GetAttribute("taskname");
				}
				else if (report == "code")
				{
					newItem.Name = element.GetAttribute("name");
				}
				else if (report == "report")
				{
					newItem.Name = element.GetAttribute("name");
				}
				else if (report == "tab")
				{
					newItem.Name = element.GetAttribute("name");
				}
				else if (report == "context")
				{
					newItem.Name = element.GetAttribute("name");
				}

				newItem.Level = nLevel;
				newItem.Order = strOrder;
				array.Add(newItem);

				// Keep track of our total indentation in our report
				if (nLevel > _nMaximumIndent)
				{
					_nMaximumIndent = nLevel;
				}

				XmlNodeList nodes = element.ChildNodes;
				int nNode = 0;

				if (nodes.Count > 0)
				{
					string		strNewOrder;

					foreach (XmlElement childNode in nodes)
					{
						nNode++;
						strNewOrder = strOrder + '.' + nNode.ToString().PadLeft(2, '0');
						_addToArray(report, childNode, ref array, nLevel + 1, strNewOrder);
					}
				}
			}
		}

		private MenuLevel _getMenuLevelObject(int nMenuID, string report, ArrayList array)
		{
			MenuLevel menuLevel = new MenuLevel();

			int ID;

			if (report == "menu")
			{
				ID = nMenuID;
			}
			else if (report == "code")
			{
				ID = nMenuID - MelveZo.CommonUtility.GetCodeIdIncrement();
			}
			else if (report == "report")
			{
				ID = nMenuID - MelveZo.CommonUtility.GetReportIdIncrement();
			}
			else if (report == "tab")
			{
				ID = nMenuID - MelveZo.CommonUtility.GetTabControlIdIncrement();
			}
			else if (report == "context")
			{
				ID = nMenuID  - MelveZo.CommonUtility.GetRightClickIdIncrement();
			}
			else
			{
				ID = nMenuID;
			}


			int arrayCount = array.Count;

			for (int i = 0; i < arrayCount; i++)
			{
				menuLevel = (MenuLevel)array[i];

				if (menuLevel.ID == ID)
				{
					return menuLevel;
				}
			}

			menuLevel.ID = -1;

			return menuLevel;
		}
	}
}
