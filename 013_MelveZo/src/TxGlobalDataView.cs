/*
 * Keeps an in-memory cache of lookup tables read from the company or data database named in User,
 * and hands callers copies of them. Every cached table has a static field, a property that reloads
 * that field when its htFlags entry is true or the field is null, and a case in the three-argument
 * GetDataView that maps the name to the property. Initialization must run before any property is
 * read, because each property unboxes its htFlags entry. NotifyChanges records a changed table in
 * SY15 for other sessions of the same company and marks it stale locally through ResetFlag. The
 * four- and six-argument GetDataView overloads filter and sort, then reshape the copied rows into
 * projected or grouped tables.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace MelveZo
{
	/// <summary>
	/// All members are static, so the caches and flags are shared by the whole process.
	/// </summary>
	public class TxGlobalDataView
	{
		/// <summary>
		/// Maps each upper-case table name to a stale flag: true means the next read of that
		/// property reloads from the database. Keys are case-sensitive, so ResetFlag must receive
		/// the upper-case name for the flag to reach its property.
		/// </summary>
		public static Hashtable htFlags = new Hashtable();

		/// <summary>
		/// Cached views, one per property. A null field forces a load on the next read, whatever
		/// its flag says.
		/// </summary>
		private static DataView _dv_CD04 = null;
		private static DataView _dv_LM06 = null;
		private static DataView _dv_CD11 = null;
		private static DataView _dv_CD01 = null;
		private static DataView _dv_CD05 = null;
		private static DataView _dv_CM12 = null;
		private static DataView _dv_CD03 = null;
		private static DataView _dv_CD12 = null;
		private static DataView _dv_CD29 = null;
		private static DataView _dv_RM04 = null;
		private static DataView _dv_CD14 = null;
		private static DataView _dv_CD13 = null;
		private static DataView _dv_CD15 = null;
		private static DataView _dv_CD30 = null;
		private static DataView _dv_CD32 = null;
		private static DataView _dv_CD16 = null;
		private static DataView _dv_SL01 = null;
		private static DataView _dv_LM04 = null;
		private static DataView _dv_CD02 = null;
		private static DataView _dv_CD31 = null;
		private static DataView _dv_CM20 = null;
		private static DataView _dv_CD35 = null;
		private static DataView _dv_CD18 = null;
		private static DataView _dv_CD19 = null;
		private static DataView _dv_PP01 = null;
		private static DataView _dv_CD08 = null;
		private static DataView _dv_CD50 = null;
		private static DataView _dv_CD52 = null;
		private static DataView _dv_CD07 = null;
		private static DataView _dv_CCCODES = null;
		private static DataView _dv_GATEWAY = null;
		private static DataView _dv_WEEKCODE = null;
		private static DataView _dv_BILLTOTYPES = null;
		private static DataView _dv_BILLTOTYPES_H = null;
		private static DataView _dv_BILLTOTYPES_W = null;
		private static DataView _dv_DEFAULTUNIT = null;
		private static DataView _dv_INVACTION = null;
		private static DataView _dv_MAILBOXSTATES = null;
		private static DataView _dv_MAILSTATES = null;
		private static DataView _dv_SALUTATIONS = null;
		private static DataView _dv_ARTYPES = null;
		private static DataView _dv_ROUTESHEETS = null;
		private static DataView _dv_SY08 = null;
		private static DataView _dv_ARPREFS = null;
		private static DataView _dv_DIRECTIONS = null;
		private static DataView _dv_LIDTYPE = null;
		private static DataView _dv_UOMTYPE = null;
		private static DataView _dv_SY03 = null;

		/// <summary>
		/// Pattern shared by every property below: reload the cache when flagged or empty, clear
		/// the flag, then return a copy.
		/// </summary>
		public static DataView CD04
		{
			get
			{
				// Unboxing throws if htFlags has no CD04 entry, so Initialization must have run
				// first. Either condition on its own triggers the load.
				if ((bool)htFlags["CD04"] || _dv_CD04 == null)
				{
					// true makes LoadDataView use User.strDataBase_COMP. The properties from
					// CCCODES down pass false and read User.strDataBase_DATA.
					bool bCompany = true;
					_dv_CD04 = LoadDataView("CD04", bCompany);

					// The flag is cleared only after the load returns. If LoadDataView throws, the
					// flag stays true and the next read tries again.
					htFlags["CD04"] = false;
				}

				// ToTable builds a new DataTable from the cached rows, so a caller that filters,
				// sorts or edits the result leaves the cache untouched. Each read pays for a full
				// copy.
				return _dv_CD04.ToTable().DefaultView;
			}
		}

		public static DataView LM06
		{
			get
			{
				if ((bool)htFlags["LM06"] || _dv_LM06 == null)
				{
					bool bCompany = true;
					_dv_LM06 = LoadDataView("LM06", bCompany);

					htFlags["LM06"] = false;
				}

				return _dv_LM06.ToTable().DefaultView;
			}
		}

		public static DataView CD11
		{
			get
			{
				if ((bool)htFlags["CD11"] || _dv_CD11 == null)
				{
					bool bCompany = true;
					_dv_CD11 = LoadDataView("CD11", bCompany);

					htFlags["CD11"] = false;
				}

				return _dv_CD11.ToTable().DefaultView;
			}
		}

		public static DataView CD01
		{
			get
			{
				if ((bool)htFlags["CD01"] || _dv_CD01 == null)
				{
					bool bCompany = true;
					_dv_CD01 = LoadDataView("CD01", bCompany);

					htFlags["CD01"] = false;
				}

				return _dv_CD01.ToTable().DefaultView;
			}
		}

		public static DataView CD05
		{
			get
			{
				if ((bool)htFlags["CD05"] || _dv_CD05 == null)
				{
					bool bCompany = true;
					_dv_CD05 = LoadDataView("CD05", bCompany);
					
					htFlags["CD05"] = false;
				}

				return _dv_CD05.ToTable().DefaultView;
			}
		}

		public static DataView CM12
		{
			get
			{
				if ((bool)htFlags["CM12"] || _dv_CM12 == null)
				{
					bool bCompany = true;
					_dv_CM12 = LoadDataView("CM12", bCompany);

					htFlags["CM12"] = false;
				}

				return _dv_CM12.ToTable().DefaultView;
			}
		}

		public static DataView CD03
		{
			get
			{
				if ((bool)htFlags["CD03"] || _dv_CD03 == null)
				{
					bool bCompany = true;
					_dv_CD03 = LoadDataView("CD03", bCompany);
					
					htFlags["CD03"] = false;
				}

				return _dv_CD03.ToTable().DefaultView;
			}
		}

		public static DataView CD12
		{
			get
			{
				if ((bool)htFlags["CD12"] || _dv_CD12 == null)
				{
					bool bCompany = true;
					_dv_CD12 = LoadDataView("CD12", bCompany);
					
					htFlags["CD12"] = false;
				}

				return _dv_CD12.ToTable().DefaultView;
			}
		}

		public static DataView CD29
		{
			get
			{
				if ((bool)htFlags["CD29"] || _dv_CD29 == null)
				{
					bool bCompany = true;
					_dv_CD29 = LoadDataView("CD29", bCompany);
					
					htFlags["CD29"] = false;
				}

				return _dv_CD29.ToTable().DefaultView;
			}
		}


		public static DataView RM04
		{
			get
			{
				if ((bool)htFlags["RM04"] || _dv_RM04 == null)
				{
					bool bCompany = true;
					_dv_RM04 = LoadDataView("RM04", bCompany);

					htFlags["RM04"] = false;
				}

				return _dv_RM04.ToTable().DefaultView;
			}
		}

		public static DataView CD14
		{
			get
			{
				if ((bool)htFlags["CD14"] || _dv_CD14 == null)
				{
					bool bCompany = true;
					_dv_CD14 = LoadDataView("CD14", bCompany);

					htFlags["CD14"] = false;
				}

				return _dv_CD14.ToTable().DefaultView;
			}
		}

		public static DataView CD13
		{
			get
			{
				if ((bool)htFlags["CD13"] || _dv_CD13 == null)
				{
					bool bCompany = true;
					_dv_CD13 = LoadDataView("CD13", bCompany);

					htFlags["CD13"] = false;
				}

				return _dv_CD13.ToTable().DefaultView;
			}
		}

		public static DataView CD16
		{
			get
			{
				if ((bool)htFlags["CD16"] || _dv_CD16 == null)
				{
					bool bCompany = true;
					_dv_CD16 = LoadDataView("CD16", bCompany);

					htFlags["CD16"] = false;
				}

				return _dv_CD16.ToTable().DefaultView;
			}
		}

		public static DataView CD15
		{
			get
			{
				if ((bool)htFlags["CD15"] || _dv_CD15 == null)
				{
					bool bCompany = true;
					_dv_CD15 = LoadDataView("CD15", bCompany);

					htFlags["CD15"] = false;
				}

				return _dv_CD15.ToTable().DefaultView;
			}
		}

		public static DataView CD30
		{
			get
			{
				if ((bool)htFlags["CD30"] || _dv_CD30 == null)
				{
					bool bCompany = true;
					_dv_CD30 = LoadDataView("CD30", bCompany);

					htFlags["CD30"] = false;
				}

				return _dv_CD30.ToTable().DefaultView;
			}
		}

		public static DataView CD32
		{
			get
			{
				if ((bool)htFlags["CD32"] || _dv_CD32 == null)
				{
					bool bCompany = true;
					_dv_CD32 = LoadDataView("CD32", bCompany);

					htFlags["CD32"] = false;
				}

				return _dv_CD32.ToTable().DefaultView;
			}
		}

		public static DataView SL01
		{
			get
			{
				if ((bool)htFlags["SL01"] || _dv_SL01 == null)
				{
					bool bCompany = true;
					_dv_SL01 = LoadDataView("SL01", bCompany);

					htFlags["SL01"] = false;
				}

				return _dv_SL01.ToTable().DefaultView;
			}
		}

		public static DataView LM04
		{
			get
			{
				if ((bool)htFlags["LM04"] || _dv_LM04 == null)
				{
					bool bCompany = true;
					_dv_LM04 = LoadDataView("LM04", bCompany);

					htFlags["LM04"] = false;
				}

				return _dv_LM04.ToTable().DefaultView;
			}
		}

		public static DataView CD02
		{
			get
			{
				if ((bool)htFlags["CD02"] || _dv_CD02 == null)
				{
					bool bCompany = true;
					_dv_CD02 = LoadDataView("CD02", bCompany);

					htFlags["CD02"] = false;
				}

				return _dv_CD02.ToTable().DefaultView;
			}
		}

		public static DataView CD31
		{
			get
			{
				if ((bool)htFlags["CD31"] || _dv_CD31 == null)
				{
					bool bCompany = true;
					// CD31 and CM20 use the overload that runs the given SQL unchanged against the
					// chosen database.
					string strSQL = "SELECT * FROM cd31";
					_dv_CD31 = LoadDataView("CD31", bCompany, strSQL);

					htFlags["CD31"] = false;
				}

				return _dv_CD31.ToTable().DefaultView;
			}
		}


		public static DataView CM20
		{
			get
			{
				if ((bool)htFlags["CM20"] || _dv_CM20 == null)
				{
					bool bCompany = true;
					string strSQL = "SELECT * FROM CM20";
					_dv_CM20 = LoadDataView("CM20", bCompany, strSQL);

					htFlags["CM20"] = false;
				}

                return _dv_CM20.ToTable().DefaultView;
			}
		}
		
		public static DataView CD35
		{
			get
			{
				if ((bool)htFlags["CD35"] || _dv_CD35 == null)
				{
					bool bCompany = true;
					_dv_CD35 = LoadDataView("CD35", bCompany);

					htFlags["CD35"] = false;
				}

				return _dv_CD35.ToTable().DefaultView;
			}
		}
		
		public static DataView CD18
		{
			get
			{
				if ((bool)htFlags["CD18"] || _dv_CD18 == null)
				{
					bool bCompany = true;
					_dv_CD18 = LoadDataView("CD18", bCompany);

					htFlags["CD18"] = false;
				}

                return _dv_CD18.ToTable().DefaultView;
			}
		}

		public static DataView CD19
		{
			get
			{
				if ((bool)htFlags["CD19"] || _dv_CD19 == null)
				{
					bool bCompany = true;
					_dv_CD19 = LoadDataView("CD19", bCompany);

					htFlags["CD19"] = false;
				}

                return _dv_CD19.ToTable().DefaultView;
			}
		}
		
		public static DataView PP01
		{
			get
			{
				if ((bool)htFlags["PP01"] || _dv_PP01 == null)
				{
					bool bCompany = true;
					_dv_PP01 = LoadDataView("PP01", bCompany);

					htFlags["PP01"] = false;
				}

				return _dv_PP01.ToTable().DefaultView;
			}
		}
		
		public static DataView CD08
		{
			get
			{
				if ((bool)htFlags["CD08"] || _dv_CD08 == null)
				{
					bool bCompany = true;
					_dv_CD08 = LoadDataView("CD08", bCompany);

					htFlags["CD08"] = false;
				}

				return _dv_CD08.ToTable().DefaultView;
			}
		}

		public static DataView CD50
		{
			get
			{
				if ((bool)htFlags["CD50"] || _dv_CD50 == null)
				{
					bool bCompany = true;
					_dv_CD50 = LoadDataView("CD50", bCompany);

					htFlags["CD50"] = false;
				}

				return _dv_CD50.ToTable().DefaultView;
			}
		}

		public static DataView CD52
		{
			get
			{
				if ((bool)htFlags["CD52"] || _dv_CD52 == null)
				{
					bool bCompany = true;
					_dv_CD52 = LoadDataView("CD52", bCompany);

					htFlags["CD52"] = false;
				}

				return _dv_CD52.ToTable().DefaultView;
			}
		}

		public static DataView CD07
		{
			get
			{
				if ((bool)htFlags["CD07"] || _dv_CD07 == null)
				{
					bool bCompany = true;
					_dv_CD07 = LoadDataView("CD07", bCompany);

					htFlags["CD07"] = false;
				}

				return _dv_CD07.ToTable().DefaultView;
			}
		}

		public static DataView CCCODES
		{
			get
			{
				if ((bool)htFlags["CCCODES"] || _dv_CCCODES == null)
				{
					bool bCompany = false;
					_dv_CCCODES = LoadDataView("CCCODES", bCompany);

					htFlags["CCCODES"] = false;
				}

				return _dv_CCCODES.ToTable().DefaultView;
			}
		}

		public static DataView GATEWAY
		{
			get
			{
				if ((bool)htFlags["GATEWAY"] || _dv_GATEWAY == null)
				{
					bool bCompany = false;
					_dv_GATEWAY = LoadDataView("GATEWAY", bCompany);

					htFlags["GATEWAY"] = false;
				}

				return _dv_GATEWAY.ToTable().DefaultView;
			}
		}

		public static DataView WEEKCODE
		{
			get
			{
				if ((bool)htFlags["WEEKCODE"] || _dv_WEEKCODE == null)
				{
					bool bCompany = false;
					_dv_WEEKCODE = LoadDataView("WEEKCODE", bCompany);

					htFlags["WEEKCODE"] = false;
				}

				return _dv_WEEKCODE.ToTable().DefaultView;
			}
		}

		public static DataView BILLTOTYPES
		{
			get
			{
				if ((bool)htFlags["BILLTOTYPES"] || _dv_BILLTOTYPES == null)
				{
					bool bCompany = false;

					Database Globaldb = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA);
					string strSQL = "";
					// Haul_iT and Manage_iT read BILLTOTYPES_DESC. Any other software type reads
					// BILLTOTYPES_DESCW under the same alias, so callers see one column name
					// either way. Only codes 1, 2 and 3 are loaded.
					if (User.iHaulIt == (int)User.SoftwareType.Haul_iT || User.iHaulIt == (int)User.SoftwareType.Manage_iT)
					{
						strSQL = "SELECT BILLTOTYPES_CODE, BILLTOTYPES_DESC FROM BILLTOTYPES WHERE BILLTOTYPES_CODE IN (1, 2, 3)";
					}
					else
					{
						strSQL = "SELECT BILLTOTYPES_CODE, BILLTOTYPES_DESCW AS BILLTOTYPES_DESC FROM BILLTOTYPES WHERE BILLTOTYPES_CODE IN (1, 2, 3)";
					}
					
					_dv_BILLTOTYPES = LoadDataView("BILLTOTYPES", bCompany, strSQL);

					htFlags["BILLTOTYPES"] = false;
				}

				return _dv_BILLTOTYPES.ToTable().DefaultView;
			}
		}

		/// <summary>
		/// Fixed variant: _H always reads BILLTOTYPES_DESC and _W always reads BILLTOTYPES_DESCW,
		/// regardless of User.iHaulIt.
		/// </summary>
		public static DataView BILLTOTYPES_H
		{
			get
			{
				if ((bool)htFlags["BILLTOTYPES_H"] || _dv_BILLTOTYPES_H == null)
				{
					bool bCompany = false;
					string strSQL = "SELECT BILLTOTYPES_CODE, BILLTOTYPES_DESC FROM BILLTOTYPES WHERE BILLTOTYPES_CODE IN (1, 2, 3)";

					_dv_BILLTOTYPES_H = LoadDataView("BILLTOTYPES_H", bCompany, strSQL);

					htFlags["BILLTOTYPES_H"] = false;
				}

				return _dv_BILLTOTYPES_H.ToTable().DefaultView;
			}
		}

		public static DataView BILLTOTYPES_W
		{
			get
			{
				if ((bool)htFlags["BILLTOTYPES_W"] || _dv_BILLTOTYPES_W == null)
				{
					bool bCompany = false;
					string strSQL = "SELECT BILLTOTYPES_CODE, BILLTOTYPES_DESCW AS BILLTOTYPES_DESC FROM BILLTOTYPES WHERE BILLTOTYPES_CODE IN (1, 2, 3)";

					_dv_BILLTOTYPES_W = LoadDataView("BILLTOTYPES_W", bCompany, strSQL);

					htFlags["BILLTOTYPES_W"] = false;
				}

				return _dv_BILLTOTYPES_W.ToTable().DefaultView;
			}
		}

		public static DataView DEFAULTUNIT
		{
			get
			{
				if ((bool)htFlags["DEFAULTUNIT"] || _dv_DEFAULTUNIT == null)
				{
					bool bCompany = false;
					_dv_DEFAULTUNIT = LoadDataView("DEFAULTUNIT", bCompany);

					htFlags["DEFAULTUNIT"] = false;
				}

				return _dv_DEFAULTUNIT.ToTable().DefaultView;
			}
		}
		public static DataView INVACTION
		{
			get
			{
				if ((bool)htFlags["INVACTION"] || _dv_INVACTION == null)
				{
					bool bCompany = false;
					_dv_INVACTION = LoadDataView("INVACTION", bCompany);

					htFlags["INVACTION"] = false;
				}

				return _dv_INVACTION.ToTable().DefaultView;
			}
		}

		public static DataView MAILBOXSTATES
		{
			get
			{
				if ((bool)htFlags["MAILBOXSTATES"] || _dv_MAILBOXSTATES == null)
				{
					bool bCompany = false;
					_dv_MAILBOXSTATES = LoadDataView("MAILBOXSTATES", bCompany);

					htFlags["MAILBOXSTATES"] = false;
				}

				return _dv_MAILBOXSTATES.ToTable().DefaultView;
			}
		}

		public static DataView MAILSTATES
		{
			get
			{
				if ((bool)htFlags["MAILSTATES"] || _dv_MAILSTATES == null)
				{
					bool bCompany = false;
					_dv_MAILSTATES = LoadDataView("MAILSTATES", bCompany);

					htFlags["MAILSTATES"] = false;
				}

				return _dv_MAILSTATES.ToTable().DefaultView;
			}
		}
		
		public static DataView SALUTATIONS
		{
			get
			{
				if ((bool)htFlags["SALUTATIONS"] || _dv_SALUTATIONS == null)
				{
					bool bCompany = false;
					_dv_SALUTATIONS = LoadDataView("SALUTATIONS", bCompany);

					htFlags["SALUTATIONS"] = false;
				}

				return _dv_SALUTATIONS.ToTable().DefaultView;
			}
		}
		
		public static DataView ARTYPES
		{
			get
			{
				if ((bool)htFlags["ARTYPES"] || _dv_ARTYPES == null)
				{
					bool bCompany = false;
					_dv_ARTYPES = LoadDataView("ARTYPES", bCompany);

					htFlags["ARTYPES"] = false;
				}

				return _dv_ARTYPES.ToTable().DefaultView;
			}
		}

		public static DataView ROUTESHEETS
		{
			get
			{
				if ((bool)htFlags["ROUTESHEETS"] || _dv_ROUTESHEETS == null)
				{
					bool bCompany = false;
					_dv_ROUTESHEETS = LoadDataView("ROUTESHEETS", bCompany);

					htFlags["ROUTESHEETS"] = false;
				}

				return _dv_ROUTESHEETS.ToTable().DefaultView;
			}
		}

		public static DataView SY08
		{
			get
			{
				if ((bool)htFlags["SY08"] || _dv_SY08 == null)
				{
					bool bCompany = false;
					_dv_SY08 = LoadDataView("SY08", bCompany);

					htFlags["SY08"] = false;
				}

				return _dv_SY08.ToTable().DefaultView;
			}
		}

		public static DataView ARPREFS
		{
			get
			{
				if ((bool)htFlags["ARPREFS"] || _dv_ARPREFS == null)
				{
					bool bCompany = false;
					_dv_ARPREFS = LoadDataView("ARPREFS", bCompany);

					htFlags["ARPREFS"] = false;
				}

				return _dv_ARPREFS.ToTable().DefaultView;
			}
		}

		public static DataView DIRECTIONS
		{
			get
			{
				if ((bool)htFlags["DIRECTIONS"] || _dv_DIRECTIONS == null)
				{
					bool bCompany = false;
					_dv_DIRECTIONS = LoadDataView("DIRECTIONS", bCompany);

					htFlags["DIRECTIONS"] = false;
				}

				return _dv_DIRECTIONS.ToTable().DefaultView;
			}
		}

		public static DataView LIDTYPE
		{
			get
			{
				if ((bool)htFlags["LIDTYPE"] || _dv_LIDTYPE == null)
				{
					bool bCompany = false;
					_dv_LIDTYPE = LoadDataView("LIDTYPE", bCompany);

					htFlags["LIDTYPE"] = false;
				}

				return _dv_LIDTYPE.ToTable().DefaultView;
			}
		}
		public static DataView UOMTYPE
		{
			get
			{
				if ((bool)htFlags["UOMTYPE"] || _dv_UOMTYPE == null)
				{
					bool bCompany = false;
					_dv_UOMTYPE = LoadDataView("UOMTYPE", bCompany);

					htFlags["UOMTYPE"] = false;
				}

				// This property and SY03 return the cached view itself, not a copy. GetDataView
				// takes a copy of it before setting RowFilter and Sort.
				return _dv_UOMTYPE;
			}
		}
		public static DataView SY03
		{
			get
			{
				if ((bool)htFlags["SY03"] || _dv_SY03 == null)
				{
					bool bCompany = false;
					_dv_SY03 = LoadDataView("SY03", bCompany);

					htFlags["SY03"] = false;
				}

				return _dv_SY03;
			}
			
		}

		/// <summary>
		/// Builds the SQL from the table name: CD07 gets a dedicated query, and every other name
		/// reads all columns. It then opens the company or data database according to bCompany and
		/// returns the view from Database.GetDataView, which the calling property caches.
		/// </summary>
		private static DataView LoadDataView(string TableName, bool bCompany)
		{
			Database db;

			string strSQL = "";

			
			// The match is case-insensitive, so "cd07" also gets the dedicated query. That query
			// rewrites CD07_DESC into "Last, First" form and renames cd07_active to CD07_ACTIVE.
			if (TableName.Equals("CD07", System.StringComparison.InvariantCultureIgnoreCase))
			{		
				// Subquery a trims CD07_DESC. Subquery b splits it at the last space when it has a
				// space and no comma. "Mary Ann Lee" reversed is "eeL nnA yraM", whose first space
				// is at position 4, giving last_name "Lee" and first_name "Mary Ann". A
				// description with a comma, or with no space, goes to full_name unchanged. The
				// outer select returns full_name when present, otherwise "Lee, Mary Ann"; ISNULL
				// drops the ", " when first_name is null.
				strSQL = @"select
	                        case when full_name is null then
		                        ISNULL(last_name,'') + ISNULL(', ' + first_name,'')
	                        else 
		                        full_name 
	                        end as CD07_DESC,
	                        CD07_CODE,
	                        active as CD07_ACTIVE
                        from
                        (
	                        select 
		                        RTRIM(LTRIM(CASE when CHARINDEX(' ',CD07_DESC,0) > 0 and CHARINDEX(',',CD07_DESC,0) <= 0 THEN
			                        REVERSE(left(REVERSE(CD07_DESC),CHARINDEX(' ',REVERSE(CD07_DESC),0)))
		                        end)) as last_name,
		                        RTRIM(LTRIM(CASE when CHARINDEX(' ',CD07_DESC,0) > 0 and CHARINDEX(',',CD07_DESC,0) <= 0 THEN
			                        REVERSE(right(REVERSE(CD07_DESC),LEN(CD07_DESC)-CHARINDEX(' ',REVERSE(CD07_DESC),0)))
		                        end)) as first_name,
		                        RTRIM(LTRIM(CASE when CHARINDEX(' ',CD07_DESC,0) <= 0 or CHARINDEX(',',CD07_DESC,0) > 0 THEN
			                        CD07_DESC
		                        end)) as full_name,
		                        CD07_CODE,
		                        active
		                        from 
	                        (
		                        select CD07_CODE, LTRIM(RTRIM(CD07_DESC)) as CD07_DESC, cd07_active as active from cd07
	                        )a
                        )b";
			}
			else 
			{
				strSQL = "Select * from " + TableName;
			}


            if (bCompany)
            {
                db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
            }
            else
            {
                db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA);
            }


            return db.GetDataView(strSQL, TableName);
		}

		/// <summary>
		/// Runs caller-supplied SQL instead of building it, so the CD07 query in the other overload
		/// never applies here. bCompany picks the database the same way.
		/// </summary>
		private static DataView LoadDataView(string TableName, bool bCompany, string strSQL)
		{
			Database db;
			if (bCompany)
			{
				db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
				return db.GetDataView(strSQL, TableName);				
			}
			else
			{
				Database GlobalDB = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA);
				return GlobalDB.GetDataView(strSQL, TableName);
			}
		}
	
		/// <summary>
		/// Marks a table stale so its property reloads on the next read. Resetting BILLTOTYPES
		/// marks all three BILLTOTYPES views, since all read the BILLTOTYPES table; resetting _H or
		/// _W marks only that one. A name not already in htFlags is added as a new key, after which
		/// InGlobalDataView reports it.
		/// </summary>
		public static void ResetFlag(string TableName)
		{
			if (TableName == "BILLTOTYPES")
			{
				htFlags["BILLTOTYPES_H"] = true;
				htFlags["BILLTOTYPES_W"] = true;
                htFlags["BILLTOTYPES"] = true;
				return;
			}

			htFlags[TableName] = true;
		}

		public static void NotifyChanges(string TableName)
		{
			// Notify other user(s) global table VIEWs of changes made to presently viewed table
			string strSQL;
			const string strSYS_Tables = "CD04,LM06,CD11,CD01,CD05,CM12,CD03,CD12,CD29,CD30,CD31,CD32,RM04,CD14,CD13,CD15,CD16,SL01,LM04,CD02,CM20,CD35,CD18,CD19,PP01,CD08,CD50,CD52,CD07,CCCODES,GATEWAY,WEEKCODE,BILLTOTYPES,BILLTOTYPES_H,BILLTOTYPES_W,DEFAULTUNIT,INVACTION,MAILBOXSTATES,MAILSTATES,SALUTATIONS,ARTYPES,ROUTESHEETS,SY08,ARPREFS,DIRECTIONS,LIDTYPE,UOMTYPE,SY03";
			// Upper-casing makes the name match the list below and the htFlags keys that ResetFlag
			// sets.
			string strTableName = TableName.ToUpper();

			// Names outside the list are ignored: there is no SY15 update and no local reset.
			if (strSYS_Tables.Contains(strTableName))
			{
				// Doubling single quotes keeps a quote in the company code inside the SQL literal.
				// A null code becomes an empty string.
				string strCompanyCode = (User.strLoggedInCompanyCode ?? "").Replace("'", "''");

				// Appends the name to Tables on each SY15 row of this company that does not
				// already list it: empty or null Tables becomes "CD04", and "CD01" becomes
				// "CD01,CD04". The CharIndex test stops a name from being appended twice. A row is
				// skipped only when both TerminalID and ProcID equal this terminal and process.
				strSQL = "Update SY15 set Tables=" +
				"CASE WHEN (Tables = '' or Tables is null) " + 
				"THEN '" + strTableName + "' ELSE Tables+','+'" + strTableName + "' END " +
				"Where" +
				" CompCode='" + strCompanyCode + "' and CharIndex('" + strTableName + "',ISNULL(Tables,''))=0 and (TerminalID<>" + User.sTerminalID + " or ProcID<>" + System.Diagnostics.Process.GetCurrentProcess().Id + ")";

				// 1) DataBase=GLOBAL
				Database GlobalDB = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA);
				GlobalDB.ExecuteSqlNonQuery(strSQL);
				// The local flag is reset here directly because the update above skips this
				// process's own row.
				ResetFlag(strTableName);
			}
		}

		/// <summary>
		/// Maps a table name, case-insensitively, to its property and applies RowFilter and Sort to
		/// the copy that property returns. It then returns a second copy holding only the matching
		/// rows, in sort order. A name with no case leaves dvd as the empty view created above.
		/// </summary>
		public static DataView GetDataView(string TableName, string RowFilter, string SortOrder)
		{
			
			DataView dvd = new DataView();

			switch (TableName.ToUpper())
			{
				case "CD04":
					dvd = CD04;
					break;
				case "LM06":
					dvd = LM06;
					break;
				case "CD11":
					dvd = CD11;
					break;
				case "CD01":
					dvd = CD01;
					break;
				case "CD05":
					dvd = CD05;
					break;
				case "CM12":
					dvd = CM12;
					break;
				case "CD03":
					dvd = CD03;
					break;
				case "CD12":
					dvd = CD12;
					break;
				case "CD29":
					dvd = CD29;
					break;
				case "RM04":
					dvd = RM04;
					break;
				case "CD14":
					dvd = CD14;
					break;
				case "CD13":
					dvd = CD13;
					break;
				case "CD15":
					dvd = CD15;
					break;
				case "CD16":
					dvd = CD16;
					break;
				case "CD30":
					dvd = CD30;
					break;
				case "CD32":
					dvd = CD32;
					break;
				case "SL01":
					dvd = SL01;
					break;
				case "LM04":
					dvd = LM04;
					break;
				case "CD02":
					dvd = CD02;
					break;
				case "CD31":
					dvd = CD31;
					break;
				case "CM20":
					dvd = CM20;
					break;
				case "CD35":
					dvd = CD35;
					break;
				case "CD18":
					dvd = CD18;
					break;
				case "CD19":
					dvd = CD19;
					break;
				case "PP01":
					dvd = PP01;
					break;
				case "CD08":
					dvd = CD08;
					break;
				case "CD50":
					dvd = CD50;
					break;
				case "CD52":
					dvd = CD52;
					break;
				case "CD07":
					dvd = CD07;
					break;
				case "CCCODES":
					dvd = CCCODES;
					break;
				case "GATEWAY":
					dvd = GATEWAY;
					break;
				case "WEEKCODE":
					dvd = WEEKCODE;
					break;

				case "BILLTOTYPES":
					dvd = BILLTOTYPES;
					break;
				case "BILLTOTYPES_H":
					dvd = BILLTOTYPES_H;
					break;
				case "BILLTOTYPES_W":
					dvd = BILLTOTYPES_W;
					break;
				case "DEFAULTUNIT":
					dvd = DEFAULTUNIT;
					break;
				case "INVACTION":
					dvd = INVACTION;
					break;
				case "MAILBOXSTATES":
					dvd = MAILBOXSTATES;
					break;
				case "MAILSTATES":
					dvd = MAILSTATES;
					break;
				case "SALUTATIONS":
					dvd = SALUTATIONS;
					break;
				case "ARTYPES":
					dvd = ARTYPES;
					break;
				case "ROUTESHEETS":
					dvd = ROUTESHEETS;
					break;
				case "SY08":
					dvd = SY08;
					break;
				case "ARPREFS":
					dvd = ARPREFS;
					break;
				case "DIRECTIONS":
					dvd = DIRECTIONS;
					break;
				case "LIDTYPE":
					dvd = LIDTYPE;
					break;
				case "UOMTYPE":
					dvd = UOMTYPE.ToTable().DefaultView;
					break;
				case "SY03":
					dvd = SY03.ToTable().DefaultView;
					break;
			}
			// The filter and sort apply to a copy, never to the cached view.
			dvd.RowFilter = RowFilter;
			dvd.Sort = SortOrder;
			// ToTable materialises the filter and sort, so the returned view has no RowFilter or
			// Sort of its own and its Table holds only the selected rows. The overloads below rely
			// on this when they read .Table.
			return dvd.ToTable().DefaultView;
		}

		/// <summary>
		/// Filters and sorts through the three-argument overload. It then has TxDataSetHelper write
		/// a grouped table named "temp" into a private DataSet from fieldLists, RowFilter and
		/// GroupBy, sorts that grouped table by SortOrder and copies it out.
		/// </summary>
		public static DataView GetDataView(string TableName, string fieldLists, string RowFilter, string SortOrder, string GroupBy, bool RollUp)
		{
			DataTable srcTable = new DataTable();
			DataTable DesTable = new DataTable();
			DataSet ds = new DataSet();
			DataView dv = new DataView();

			srcTable = GetDataView(TableName, RowFilter, SortOrder).Table;

			TxDataSetHelper dsHelper = new TxDataSetHelper(ds);
			dsHelper.SelectIntoGroupByTable("temp", srcTable, fieldLists, RowFilter, GroupBy, false);
			DesTable = ds.Tables["temp"];

			dv = DesTable.DefaultView;
			// This sort orders the grouped rows, whereas the earlier one ordered only the source.
			// Every column it names must exist in the grouped output, or setting Sort throws.
			dv.Sort = SortOrder;

			return dv.ToTable().DefaultView;
		}

		/// <summary>
		/// Projects the filtered, sorted rows onto the columns that fieldLists describes, such as
		/// "RM04_CODE, RM04_LNAM + ', ' + RM04_FNAM AS NAME". GetFieldList parses that text,
		/// GenerateDesTable builds an empty result table named TableName, and InsertData fills it
		/// row by row in the sorted order.
		/// </summary>
		public static DataView GetDataView(string TableName, string fieldLists, string RowFilter, string SortOrder)
		{
			DataView dv = new DataView();
			DataTable srcTable = GetDataView(TableName, RowFilter, SortOrder).Table;
			Hashtable htFieldList = GetFieldList(fieldLists);
			// Column order follows the Hashtable's key enumeration, not the order written in
			// fieldLists.
			DataTable DesTable = GenerateDesTable(TableName, srcTable, htFieldList);
			InsertData(srcTable, ref DesTable, htFieldList);

			dv = DesTable.DefaultView;

			return dv.ToTable().DefaultView;
		}

		/// <summary>
		/// Upper-cases the name and reports whether it has a flag entry. Before Initialization,
		/// htFlags is empty and this returns false for every name.
		/// </summary>
		public static bool InGlobalDataView(string TableName)
		{
			return htFlags.ContainsKey(TableName.ToUpper());
		}

		#region Initialization
		/// <summary>
		/// Must run before any property or GetDataView call. It marks every table stale and drops
		/// every cache, so calling it later forces all views to reload on their next read.
		/// </summary>
		public static void Initialization()
		{
			InitializeFlags();
			InitializeDataViews();
		}

		private static void InitializeFlags()
		{
			// Clearing first lets Initialization run more than once, because Hashtable.Add throws
			// on a key that is already present.
			htFlags.Clear();

			// Each key must be the exact upper-case name its property looks up. A property without
			// a key here throws when read.
			htFlags.Add("CD04", true);
			htFlags.Add("LM06", true);
			htFlags.Add("CD11", true);
			htFlags.Add("CD01", true);
			htFlags.Add("CD05", true);
			htFlags.Add("CM12", true);
			htFlags.Add("CD03", true);
			htFlags.Add("CD12", true);
			htFlags.Add("CD29", true);
			htFlags.Add("CD30", true);
			htFlags.Add("CD32", true);
			htFlags.Add("RM04", true);
			htFlags.Add("CD14", true);
			htFlags.Add("CD13", true);
			htFlags.Add("CD15", true);
			htFlags.Add("CD16", true);
			htFlags.Add("SL01", true);
			htFlags.Add("LM04", true);
			htFlags.Add("CD02", true);
			htFlags.Add("CD31", true);
			htFlags.Add("CM20", true);
			htFlags.Add("CD35", true);
			htFlags.Add("CD18", true);
			htFlags.Add("CD19", true);
			htFlags.Add("PP01", true);
			htFlags.Add("CD08", true);
			htFlags.Add("CD50", true);
			htFlags.Add("CD52", true);
			htFlags.Add("CD07", true);
			htFlags.Add("CCCODES", true);
			htFlags.Add("GATEWAY", true);
			htFlags.Add("WEEKCODE", true);
			htFlags.Add("BILLTOTYPES", true);
			htFlags.Add("BILLTOTYPES_H", true);
			htFlags.Add("BILLTOTYPES_W", true);
			htFlags.Add("DEFAULTUNIT", true);
			htFlags.Add("INVACTION", true);
			htFlags.Add("MAILBOXSTATES", true);
			htFlags.Add("MAILSTATES", true);
			htFlags.Add("SALUTATIONS", true);
			htFlags.Add("ARTYPES", true);
			htFlags.Add("ROUTESHEETS", true);
			htFlags.Add("SY08", true);
			htFlags.Add("ARPREFS", true);
			htFlags.Add("DIRECTIONS", true);
			htFlags.Add("LIDTYPE", true);
			htFlags.Add("UOMTYPE", true);
			htFlags.Add("SY03", true);
		}

		/// <summary>
		/// Releases the old views; each property rebuilds its own view on first read.
		/// </summary>
		private static void InitializeDataViews()
		{
			_dv_CD04 = null;
			_dv_LM06 = null;
			_dv_CD11 = null;
			_dv_CD01 = null;
			_dv_CD05 = null;
			_dv_CM12 = null;
			_dv_CD03 = null;
			_dv_CD12 = null;
			_dv_CD29 = null;
			_dv_RM04 = null;
			_dv_CD14 = null;
			_dv_CD13 = null;
			_dv_CD15 = null;
			_dv_CD16 = null;
			_dv_SL01 = null;
			_dv_LM04 = null;
			_dv_CD02 = null;
			_dv_CD30 = null;
			_dv_CD31 = null;
			_dv_CD32 = null;
			_dv_CM20 = null;
			_dv_CD35 = null;
			_dv_CD18 = null;
			_dv_CD19 = null;
			_dv_PP01 = null;
			_dv_CD08 = null;
			_dv_CD50 = null;
			_dv_CD52 = null;
			_dv_CD07 = null;
			_dv_CCCODES = null;
			_dv_GATEWAY = null;
			_dv_WEEKCODE = null;
			_dv_BILLTOTYPES = null;
			_dv_BILLTOTYPES_H = null;
			_dv_BILLTOTYPES_W = null;
			_dv_DEFAULTUNIT = null;
			_dv_INVACTION = null;
			_dv_MAILBOXSTATES = null;
			_dv_MAILSTATES = null;
			_dv_SALUTATIONS = null;
			_dv_ARTYPES = null;
			_dv_ROUTESHEETS = null;
			_dv_SY08 = null;
			_dv_ARPREFS = null;
			_dv_DIRECTIONS = null;
			_dv_LIDTYPE = null;
			_dv_UOMTYPE = null;
			_dv_SY03 = null;

		}
		#endregion

		/// <summary>
		/// Parses fieldLists into a map from alias to source expression. The whole string is
		/// upper-cased first, so aliases, column names and text inside quotes all come out in upper
		/// case.
		/// </summary>
		private static Hashtable GetFieldList(string fieldLists)
		{
			Hashtable htFieldList = new Hashtable();
			// A comma splits only when the text after it has balanced quotes, that is, when it
			// lies outside any '...' literal. In "A + ', ' + B AS N, C" the comma inside ', ' is
			// followed by one unmatched quote and is kept, while the comma after N is followed by
			// " C" and splits.
			string pattern = @"(,)(?=(?:[^']|'[^']*')*$)";   // match commas (treat ' as literal)
			// ExplicitCapture stops the (,) group from capturing, so Regex.Split does not add the
			// commas themselves to the result array.
			Regex r = new Regex(pattern, RegexOptions.ExplicitCapture);

			string[] fields = r.Split(fieldLists.ToUpper());
			for (int i = 0; i <= fields.Length - 1; i++)
			{
				// Only the first " AS " with spaces on both sides marks an alias, so "A AS N"
				// gives alias N for expression A. A field without one uses its trimmed text as
				// both alias and expression.
				int iAlias = fields[i].IndexOf(" AS ");
				string strAlias = "";
				string strFieldNanme = "";
				if (iAlias != -1)
				{
					strAlias = fields[i].Substring(iAlias + 4).Trim();
					strFieldNanme = fields[i].Substring(0, iAlias).Trim();
				}
				else
				{
					strAlias = fields[i].Trim();
					strFieldNanme = fields[i].Trim();
				}
				// Hashtable.Add throws ArgumentException when two fields produce the same alias,
				// as in "A, A".
				htFieldList.Add(strAlias, strFieldNanme);
			}

			return htFieldList;
		}

		/// <summary>
		/// Creates the empty result table with one column per alias. An expression containing '+'
		/// becomes a string column. Any other expression must name a column of srcTable, whose data
		/// type is copied.
		/// </summary>
		private static DataTable GenerateDesTable(string tableName, DataTable srcTable, Hashtable htFieldList)
		{
			DataTable DesTable = new DataTable(tableName);
			DataColumn dc;
			foreach (string strAlias in htFieldList.Keys)
			{
				if (htFieldList[strAlias].ToString().Contains("+"))
				{
					DesTable.Columns.Add(strAlias, System.Type.GetType("System.String"));
				}
				else 
				{
					// Column lookup by name falls back to a case-insensitive match, so the
					// upper-cased field still finds a mixed-case source column. A name with no
					// match returns null, and dc.DataType then throws.
					dc = srcTable.Columns[htFieldList[strAlias].ToString()];
					DesTable.Columns.Add(strAlias, dc.DataType);
				}
			}

			return DesTable;
		}

		/// <summary>
		/// Copies each source row into DesTable using the alias map. For each alias it tests three
		/// forms in order: a CASE ... END expression mentioning RM04_FNAM, a '+' concatenation, and
		/// a plain column name.
		/// </summary>
		private static void InsertData(DataTable srcTable, ref DataTable DesTable, Hashtable htFieldList)
		{
			foreach (DataRow dr in srcTable.Rows)
			{
				DataRow newRow = DesTable.NewRow();

				foreach (string strAlias in htFieldList.Keys)
				{					
					// The CASE text is not evaluated. The branch is recognised by its keywords and
					// always builds "last, first" from RM04_LNAM and RM04_FNAM, so the source must
					// have both columns. For example, "Smith" and "John" give "Smith, John".
					if (htFieldList[strAlias].ToString().Contains("CASE ") && htFieldList[strAlias].ToString().Contains(" END") && htFieldList[strAlias].ToString().Contains("RM04_FNAM")) 
					{
						string tempStr = "";
						tempStr = dr["RM04_LNAM"] + ", " + dr["RM04_FNAM"];
						// If both names are DBNull or empty, the result is exactly ", ", which
						// becomes an empty string. If only one is empty, the result is, for
						// example, ", John".
						if (tempStr == ", ") 
						{
							tempStr = "";
						}
						newRow[strAlias] = tempStr;
					}
					else if (htFieldList[strAlias].ToString().Contains("+"))
					{
						string tempStr = "";
						// Splits on every '+', so "RM04_CODE + ' - ' + RM04_DESC" gives three
						// parts. Parts starting with a quote are literals, appended without their
						// quotes but keeping inner spaces (" - "). Other parts are column names
						// whose values are appended via ToString, where DBNull gives "". Values 12
						// and Main produce "12 - Main".
						string[] strFields = htFieldList[strAlias].ToString().ToUpper().Split('+');
						foreach (string strField in strFields)
						{
							if (strField.Trim().StartsWith("'")) 
							{								
								tempStr += strField.Trim().TrimStart("'".ToCharArray()).TrimEnd("'".ToCharArray());
							}
							else if (dr[strField.Trim()] == null)
							{
								tempStr = tempStr ?? "";
							}
							else 
							{
								tempStr += dr[strField.Trim()].ToString();
							}
						}

						newRow[strAlias] = tempStr;
					}
					else 
					{
						// Plain names copy the value as it is, including DBNull, into the column
						// whose type GenerateDesTable set.
						newRow[strAlias] = dr[htFieldList[strAlias].ToString()];
					}
				}

				DesTable.Rows.Add(newRow);
			}
		}
	}
}
