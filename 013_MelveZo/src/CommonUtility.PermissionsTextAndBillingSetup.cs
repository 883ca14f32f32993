using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace MelveZo
{
    /// <summary>
    /// Security id ranges and menu permissions, SQL text, parsing and formatting helpers, the
    /// unbilled inquiry's parameters and the terminal's copies of the billing procedures.
    /// </summary>
    public static partial class CommonUtility
    {
        #region Security id ranges
        /// <summary>
        /// Values of User.iHaulIt, telling which access table (PGMACC, PGMACCW, PGMACCM) and
        /// which USERCOMP profile column apply.
        /// </summary>
        public enum ProductSelectionType
        {
            MANIFEST = 1,
            WEIGHTS = 2,
            MEDICAL = 3
        }

        // Security ids share one number range: menus below the report increment, then reports,
        // codes, right-click menus and tabs.
        public static int GetReportIdIncrement() { return 1000000; }
        public static int GetCodeIdIncrement() { return 2000000; }
        public static int GetRightClickIdIncrement() { return 3000000; }
        public static int GetTabControlIdIncrement() { return 4000000; }

        /// <summary>
        /// True when the profile of the logged-in user in the logged-in company allows the menu,
        /// report, code, right-click or tab id (a PGMACC row for that profile).
        /// </summary>
        public static bool HasMenuPermissions(int menuId)
        {
            string table = "PGMACC";
            string profile = "USERCOMP_PROFILE";
            if (User.iHaulIt == (int)ProductSelectionType.WEIGHTS)
            {
                table = "PGMACCW";
                profile = "USERCOMP_PROFILEW";
            }
            else if (User.iHaulIt == (int)ProductSelectionType.MEDICAL)
            {
                table = "PGMACCM";
                profile = "USERCOMP_PROFILEM";
            }
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, User.bUseSSPISecurity);
            using (SqlConnection conn = db.GetConnection())
            {
                SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM " + table + " INNER JOIN USERCOMP ON PGMACC_PROFILE = " + profile +
                    " WHERE USERCOMP_USER = @user AND USERCOMP_COMPANY = @company AND PGMACC_MENUID = @menuid", conn);
                cmd.Parameters.AddWithValue("@user", User.strUserId ?? "");
                cmd.Parameters.AddWithValue("@company", User.strLoggedInCompanyCode ?? "");
                cmd.Parameters.AddWithValue("@menuid", menuId);
                conn.Open();
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
        }
        #endregion

        #region SQL text
        /// <summary>
        /// Doubles single quotes for use inside a SQL string literal; null gives "".
        /// </summary>
        public static string CheckSingleQuotation(string value)
        {
            return SqlQuote(value);
        }

        /// <summary>
        /// The value in single quotes, its own quotes doubled.
        /// </summary>
        public static string AddQuotationMarks(string value)
        {
            return "'" + SqlQuote(value) + "'";
        }

        /// <summary>
        /// The value as a SQL literal for a column of the given type: NULL, a quoted string or
        /// date, 1/0 for a boolean, or the number.
        /// </summary>
        public static string GetFormattedValuesForDatabaseOps(Type type, object value)
        {
            if (value == null || value == DBNull.Value)
                return "NULL";
            if (type == typeof(bool))
                return Convert.ToBoolean(value) ? "1" : "0";
            if (type == typeof(DateTime))
                return "'" + Convert.ToDateTime(value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            if (type == typeof(string) || type == typeof(char) || type == typeof(Guid))
                return "'" + SqlQuote(value.ToString()) + "'";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Repeats the per-company query for each company, with @TRUXDB replaced by the company's
        /// database and @COMPANYCODE by its code in quotes, joined by UNION ALL (or UNION), between
        /// the text before and after.
        /// </summary>
        public static string UnionQuery(string before, string companyQuery, string after, string[] companies, bool bUnionAll)
        {
            StringBuilder sb = new StringBuilder(before);
            for (int i = 0; i < companies.Length; i++)
            {
                if (i > 0)
                    sb.Append(bUnionAll ? " UNION ALL " : " UNION ");
                string code = companies[i].Trim();
                sb.Append(companyQuery.Replace("@TRUXDB", "MELTEREN_" + code + "_COMP").Replace("@COMPANYCODE", "'" + SqlQuote(code) + "'"));
            }
            sb.Append(after);
            return sb.ToString();
        }

        /// <summary>
        /// Drops one trailing occurrence of the ending, if the text ends with it.
        /// </summary>
        public static string RemoveStringEnding(string text, string ending)
        {
            if (text != null && ending != null && ending.Length > 0 && text.EndsWith(ending))
                return text.Substring(0, text.Length - ending.Length);
            return text;
        }
        #endregion

        #region Parsing and checks
        /// <summary>
        /// Splits the text at the delimiters (a comma when none are given), trimming each item and
        /// leaving out empty ones.
        /// </summary>
        public static ArrayList ParseList(string text, params char[] delimiters)
        {
            ArrayList list = new ArrayList();
            if (text == null)
                return list;
            if (delimiters == null || delimiters.Length == 0)
                delimiters = new char[] { ',' };
            foreach (string item in text.Split(delimiters))
            {
                if (item.Trim().Length > 0)
                    list.Add(item.Trim());
            }
            return list;
        }

        public static bool IsNumeric(object value)
        {
            double d;
            return value != null && value != DBNull.Value &&
                double.TryParse(value.ToString(), NumberStyles.Number, CultureInfo.CurrentCulture, out d);
        }

        public static bool IsAllDigits(string text)
        {
            if (string.IsNullOrEmpty(text))
                return false;
            foreach (char c in text)
            {
                if (c < '0' || c > '9')
                    return false;
            }
            return true;
        }

        public static bool IsPhone(string text)
        {
            return text != null && WS_IsPhone(text);
        }

        public static bool IsValidEmail(string text)
        {
            return text != null && Regex.IsMatch(text.Trim(), EmailRegex);
        }

        /// <summary>
        /// True when both arrays hold equal values in the same order.
        /// </summary>
        public static bool SimpleCompare(object[] a, object[] b)
        {
            if (a == null || b == null)
                return a == b;
            if (a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
            {
                if (!object.Equals(a[i], b[i]))
                    return false;
            }
            return true;
        }
        #endregion

        #region Dates
        /// <summary>
        /// The Julian day number of the date (days since 1 January 4713 BC), so that
        /// number / 7 counts weeks and number % 7 is 0 on Mondays.
        /// </summary>
        public static int ConvertGregorianToJulian(DateTime date)
        {
            int a = (14 - date.Month) / 12;
            int y = date.Year + 4800 - a;
            int m = date.Month + 12 * a - 3;
            return date.Day + (153 * m + 2) / 5 + 365 * y + y / 4 - y / 100 + y / 400 - 32045;
        }
        #endregion

        #region Formatting
        /// <summary>
        /// 10 digits give "(555) 123-4567", 7 digits "123-4567"; anything else is returned as it
        /// is.
        /// </summary>
        public static string FormartPhone(string phone)
        {
            if (phone == null)
                return "";
            string digits = Regex.Replace(phone, @"\D", "");
            if (digits.Length == 10)
                return "(" + digits.Substring(0, 3) + ") " + digits.Substring(3, 3) + "-" + digits.Substring(6);
            if (digits.Length == 7)
                return digits.Substring(0, 3) + "-" + digits.Substring(3);
            return phone;
        }

        /// <summary>
        /// A Canadian postal code gives "A1A 1A1", a 9-digit zip "12345-6789"; anything else is
        /// returned as it is.
        /// </summary>
        public static string FormartZip(string zip)
        {
            if (zip == null)
                return "";
            string compact = zip.Replace(" ", "").Replace("-", "").ToUpper();
            if (Regex.IsMatch(compact, @"^[A-Z]\d[A-Z]\d[A-Z]\d$"))
                return compact.Substring(0, 3) + " " + compact.Substring(3);
            if (Regex.IsMatch(compact, @"^\d{9}$"))
                return compact.Substring(0, 5) + "-" + compact.Substring(5);
            return zip;
        }

        /// <summary>
        /// "True" or "1" give "Yes", anything else "No".
        /// </summary>
        public static string StringBooleanToStringYesNo(string value)
        {
            string v = (value ?? "").Trim();
            return v.Equals("true", StringComparison.OrdinalIgnoreCase) || v == "1" ? "Yes" : "No";
        }

        /// <summary>
        /// The text without accents: "Montréal" gives "Montreal".
        /// </summary>
        public static string RemoveDiacritics(string text)
        {
            if (text == null)
                return null;
            StringBuilder sb = new StringBuilder();
            foreach (char c in text.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    sb.Append(c);
            }
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// "123 N Main St E, Unit 4, PO Box 9": the parts that are given, in that order.
        /// </summary>
        public static string BuildSiteAddress(int addressNumber, string unitNumber, string streetPrefix, string roadName, string direction, string address2)
        {
            StringBuilder sb = new StringBuilder();
            if (addressNumber > 0)
                sb.Append(addressNumber);
            foreach (string part in new string[] { streetPrefix, roadName, direction })
            {
                if (!string.IsNullOrWhiteSpace(part))
                    sb.Append(sb.Length > 0 ? " " : "").Append(part.Trim());
            }
            if (!string.IsNullOrWhiteSpace(unitNumber))
                sb.Append(", Unit ").Append(unitNumber.Trim());
            if (!string.IsNullOrWhiteSpace(address2))
                sb.Append(", ").Append(address2.Trim());
            return sb.ToString();
        }

        /// <summary>
        /// "6.00 Front Load" and " Compacted" when the extra charge applies; with no service it is
        /// "0.00".
        /// </summary>
        public static string BuildServiceDescription(string typeDescription, decimal containerSize, int iExtraCharge)
        {
            string desc = containerSize.ToString("0.00", CultureInfo.InvariantCulture);
            if (!string.IsNullOrWhiteSpace(typeDescription))
                desc += " " + typeDescription.Trim();
            if (iExtraCharge == 1)
                desc += " Compacted";
            return desc;
        }
        #endregion

        #region Billing parameters
        /// <summary>
        /// Fills the terminal's parameter table BPRM_[terminal] of the company for an unbilled
        /// inquiry: the header row (all charge types, invoice date) and the customer selection,
        /// a range of customers.
        /// </summary>
        public static void PrepareParametersTermTblForUnbilled(DateTime dtDate, bool bRange, string custFrom, string custTo, string siteName, string description, string companyCode)
        {
            _PrepareUnbilledParameters(dtDate, bRange ? 2 : 3, custFrom, custTo, "0", siteName, description, companyCode);
        }

        /// <summary>
        /// The same for one site of one customer.
        /// </summary>
        public static void PrepareParametersTermTblForUnbilled(DateTime dtDate, string cust, string site, string siteName, string description, string companyCode)
        {
            _PrepareUnbilledParameters(dtDate, 3, cust, cust, site, siteName, description, companyCode);
        }

        private static void _PrepareUnbilledParameters(DateTime dtDate, int selection, string custFrom, string custTo, string site, string siteName, string description, string companyCode)
        {
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, "MELTEREN_" + companyCode + "_COMP", User.bUseSSPISecurity);
            string table = "BPRM_" + User.sTerminalID;
            using (SqlConnection conn = db.GetConnection())
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("DELETE FROM " + table, conn);
                cmd.ExecuteNonQuery();

                cmd = new SqlCommand("INSERT INTO " + table + " (BPRM_TERMID, BPRM_REC, BPRM_CODE, BPRM_DESC, BPRM_IDTE, BPRM_SERVICE, BPRM_PERIOD, BPRM_DISPOSAL, BPRM_MISCTRAN, BPRM_ALL, BPRM_CUST, BPRM_SITE, BPRM_SERV) " +
                    "VALUES (@term, 1, @code, @desc, @idte, 1, 1, 1, 1, 0, 0, 0, 0)", conn);
                cmd.Parameters.AddWithValue("@term", User.sTerminalID ?? "");
                cmd.Parameters.AddWithValue("@code", User.iHaulIt == (int)User.SoftwareType.Weigh_iT ? "W" : "H");
                cmd.Parameters.AddWithValue("@desc", description ?? "");
                cmd.Parameters.AddWithValue("@idte", dtDate.Date);
                cmd.ExecuteNonQuery();

                cmd = new SqlCommand("INSERT INTO " + table + " (BPRM_TERMID, BPRM_REC, BPRM_CODE, BPRM_DESC, BPRM_ALL, BPRM_FROM, BPRM_TO, BPRM_CUST, BPRM_SITE, BPRM_SERV) " +
                    "VALUES (@term, 2, '', '', @all, @from, @to, 0, 0, 0)", conn);
                cmd.Parameters.AddWithValue("@term", User.sTerminalID ?? "");
                cmd.Parameters.AddWithValue("@all", selection);
                cmd.Parameters.AddWithValue("@from", Convert.ToInt32(custFrom));
                cmd.Parameters.AddWithValue("@to", Convert.ToInt32(custTo));
                cmd.ExecuteNonQuery();

                if (selection == 3)
                {
                    cmd = new SqlCommand("INSERT INTO " + table + " (BPRM_TERMID, BPRM_REC, BPRM_CODE, BPRM_DESC, BPRM_ALL, BPRM_CUST, BPRM_SITE, BPRM_SERV) " +
                        "VALUES (@term, 2, '', @desc, 0, @cust, @site, 0)", conn);
                    cmd.Parameters.AddWithValue("@term", User.sTerminalID ?? "");
                    cmd.Parameters.AddWithValue("@desc", siteName ?? "");
                    cmd.Parameters.AddWithValue("@cust", Convert.ToInt32(custFrom));
                    cmd.Parameters.AddWithValue("@site", Convert.ToInt32(site));
                    cmd.ExecuteNonQuery();
                }
            }
        }
        #endregion

        #region Terminal copies of the billing tables and procedures
        /// <summary>
        /// A query that returns the CREATE TABLE statement of the table (columns, types, nulls),
        /// built from INFORMATION_SCHEMA.
        /// </summary>
        private static string CreateTableScript(string tableName)
        {
            string t = SqlQuote(tableName);
            return "DECLARE @s nvarchar(max) " +
                "SET @s = '' " +
                "SELECT @s = @s + CASE WHEN @s = '' THEN '' ELSE ', ' END + '[' + COLUMN_NAME + '] ' + DATA_TYPE + " +
                "CASE WHEN CHARACTER_MAXIMUM_LENGTH = -1 THEN '(max)' WHEN CHARACTER_MAXIMUM_LENGTH IS NOT NULL THEN '(' + CAST(CHARACTER_MAXIMUM_LENGTH AS varchar(10)) + ')' " +
                "WHEN DATA_TYPE IN ('decimal', 'numeric') THEN '(' + CAST(NUMERIC_PRECISION AS varchar(10)) + ',' + CAST(NUMERIC_SCALE AS varchar(10)) + ')' ELSE '' END + " +
                "CASE WHEN IS_NULLABLE = 'NO' THEN ' NOT NULL' ELSE ' NULL' END " +
                "FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = '" + t + "' ORDER BY ORDINAL_POSITION " +
                "SELECT 'CREATE TABLE [dbo].[" + t + "] (' + @s + ')'";
        }

        /// <summary>
        /// Creates the terminal's copies of the billing procedures from the embedded script: every
        /// procedure of the script and every billing work table it names gets the suffix
        /// "_" + terminal id. The terminal's version row in SPVS is then written (inserted when
        /// bInsertVersion, updated otherwise).
        /// </summary>
        private static void UpdateBillingProcFromTemplate(string fileName, string companyCode, bool bInsertVersion, string version)
        {
            string suffix = "_" + User.sTerminalID;
            Assembly thisAssembly = Assembly.GetExecutingAssembly();
            string script;
            using (StreamReader reader = new StreamReader(thisAssembly.GetManifestResourceStream(thisAssembly.GetName().Name + ".DBCreation." + fileName)))
                script = reader.ReadToEnd();

            ArrayList names = new ArrayList(new string[] { "BTMP", "BPRM", "dm01_tmp", "dm05a_tmp", "dm05b_tmp", "dm05ft_tmp", "dm05l_tmp", "dm05z_tmp", "gl01_tmp" });
            foreach (Match m in Regex.Matches(script, @"CREATE\s+PROCEDURE\s+(\[?dbo\]?\.)?\[?(\w+)\]?", RegexOptions.IgnoreCase))
                names.Add(m.Groups[2].Value);
            foreach (string name in names)
                script = Regex.Replace(script, @"\b" + Regex.Escape(name) + @"\b", name + suffix, RegexOptions.IgnoreCase);

            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, "MELTEREN_" + companyCode + "_COMP", User.bUseSSPISecurity);
            using (SqlConnection conn = db.GetConnection())
            {
                conn.Open();
                foreach (Match m in Regex.Matches(script, @"CREATE\s+PROCEDURE\s+(\[?dbo\]?\.)?\[?(\w+)\]?", RegexOptions.IgnoreCase))
                {
                    SqlCommand drop = new SqlCommand("IF OBJECT_ID(@name) IS NOT NULL EXEC('DROP PROCEDURE [' + @name + ']')", conn);
                    drop.Parameters.AddWithValue("@name", m.Groups[2].Value);
                    drop.ExecuteNonQuery();
                }
                foreach (string batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    if (batch.Trim().Length == 0)
                        continue;
                    SqlCommand cmd = new SqlCommand(batch, conn);
                    cmd.CommandTimeout = 3600;
                    cmd.ExecuteNonQuery();
                }
                SqlCommand ver = new SqlCommand(bInsertVersion ?
                    "INSERT INTO SPVS (SPVS_TERM, SPVS_VERS) VALUES (@term, @vers)" :
                    "UPDATE SPVS SET SPVS_VERS = @vers WHERE SPVS_TERM = @term", conn);
                ver.Parameters.AddWithValue("@term", User.sTerminalID ?? "");
                ver.Parameters.AddWithValue("@vers", version ?? "");
                ver.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
