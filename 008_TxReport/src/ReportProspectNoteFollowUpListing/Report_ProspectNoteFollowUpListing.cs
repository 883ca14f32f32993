/*
 * Builds the data for a Crystal Report that lists prospect and customer notes by follow-up date.
 * The constructor stores the date, prospect, customer, note type and user filters and picks the
 * report object, dataset type, report file name and top margin. CustomizeReport then uses those
 * stored values: it sets the header parameters, builds one SQL query, loads the rows into a table
 * named ProspectNotes and replaces ReportDataSet with that result. FormatNoteTypeList rewrites the
 * note type selection as an IN list before it is added to the query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using MelveZo;
using TxObjects;
using TxReport.ReportBase;
using CrystalDecisions.CrystalReports.Engine;
using TxReport;


namespace TxReport.ReportProspectNoteFollowUpListing
{
    /// <summary>
    /// Report whose rows come from a hand-built SQL query rather than from the typed dataset it
    /// starts with.
    /// </summary>
    public class Report_ProspectNoteFollowUpListing : TxReport.ReportBase.TxReport
    {
        private DateTime _dtFrom;
        private DateTime _dtTo;
        private int _prospectFrom;
        private int _prospectTo;
        private int _custFrom;
        private int _custTo;
        private string _selectedNoteType;
        private string _selectedNoteTypeName;
        private string _selectedUser;
        private string _selectedUserName;

        /// <summary>
        /// Only stores the arguments and report settings; no query runs until CustomizeReport is
        /// called.
        /// </summary>
        public Report_ProspectNoteFollowUpListing(DateTime dtFrom, DateTime dtTo, int prospectFrom, int prospectTo, int custFrom, int custTo, 
            string selectedNoteType, string selectedNoteTypeName, string selectedUser, string selectedUserName) 
        {
            _dtFrom = dtFrom;
            _dtTo = dtTo;
            _prospectFrom = prospectFrom;
            _prospectTo = prospectTo;
            _custFrom = custFrom;
            _custTo = custTo;
            _selectedNoteType = selectedNoteType;
            _selectedNoteTypeName = selectedNoteTypeName;
            _selectedUser = selectedUser;
            _selectedUserName = selectedUserName;

            CrystalReport = new CrystalReport_ProspectNoteFollowUpListing();
            ReportDataSet = new DSProspectNoteFollowUpListing();
            ReportFileName = "CrystalReport_ProspectNoteFollowUpListing.rpt";            
            bDefaultReport = CustReport.bDefault_ReportProspectNoteFollowUpListing;
            TopMargin = 250;
        }


        public override bool CustomizeReport()
        {
            string strUserString;
            DataSet dData;
            string strSQL;            

            // Header stamp: the user id, today's date in the fixed MM/dd/yyyy format, then the
            // current time in the culture's short format.
            strUserString = User.strUserId + " " + DateTime.Today.ToString("MM/dd/yyyy") + " " + DateTime.Now.ToShortTimeString();
            SetDiscreteParameterValue("User", strUserString);
            SetDiscreteParameterValue("Company", new TxCompany(true).Name);
            // Dates here follow the current culture's short date format, unlike the fixed format
            // in the user stamp.
            SetDiscreteParameterValue("FollowUpDateRange", _dtFrom.ToShortDateString() + " - " + _dtTo.ToShortDateString());
            SetDiscreteParameterValue("ProspectNumberRange", _prospectFrom.ToString() + " - " + _prospectTo.ToString());
            SetDiscreteParameterValue("SelectedUsers", _selectedUserName);
            SetDiscreteParameterValue("NoteSelection", _selectedNoteTypeName);
            
            dData = new DataSet();
            strSQL = "";
            // The inner query has two halves joined by UNION ALL. The first half takes CN03P
            // notes, which have no site, plus CN04P notes that have a prospect. The inner join to
            // CONTPROSPECT drops any note whose prospect has no row there, and the prospect range
            // filters this half. The second half takes CN04P notes that have a customer, joins
            // them to CM03 and is filtered by the customer range. Its Prospect label has no
            // parentheses ("12-Name" against "(12)-Name"). The outer WHERE keeps rows whose
            // follow-up date is empty or inside the date range and whose type is in the list.
            strSQL = @"Select * from
                    (
	                    SELECT  TEMPTBL.NOTECUST,CONTPROSPECT.CONTPROSPECT_NAME AS NOTECUSTNAME,'('+ Cast(TEMPTBL.NOTECUST as Varchar)+')-'+CONTPROSPECT.CONTPROSPECT_NAME AS Prospect, TEMPTBL.NOTESITE, CONTSITE.CONTSITE_NAME AS NOTESITENAME,
	                    '('+cast(TEMPTBL.NOTESITE as varchar)+')-'+ CONTSITE.CONTSITE_NAME AS ProspectSite,
	                    TEMPTBL.NOTEDATE, TEMPTBL.NOTEUSER, TXDUser.USER_LNAME + ', ' + TXDUser.USER_FNAME AS NOTEUSERNAME,TEMPTBL.NOTETYPE,
	                    TXDNoteTypes.NOTETYPES_NAME AS NOTETYPENAME, TEMPTBL.NOTEFWUP, TEMPTBL.NOTEDATA, TEMPTBL.NOTESUBJ,TEMPTBL.NOTECHOICE 
	                    FROM 
	                    (
		                    SELECT CN03_PROSPECT AS NOTECUST, NULL AS NOTESITE, CN03_DATE AS NOTEDATE, CN03_USER AS NOTEUSER,
		                    CN03_TYPE AS NOTETYPE, CN03_FWUP AS NOTEFWUP,CN03_DATA AS NOTEDATA, CN03_SUBJ AS NOTESUBJ, 'Prospect' AS NOTECHOICE
		                    FROM  CN03P
		                    UNION ALL
		                    SELECT CN04_PROSPECT AS NOTECUST, CN04_SITE AS NOTESITE, CN04_DATE AS NOTEDATE, CN04_USER AS NOTEUSER,
		                    CN04_TYPE AS NOTETYPE, CN04_FWUP AS NOTEFWUP, CN04_DATA AS NOTEDATA, CN04_SUBJ AS NOTESUBJ, 'Prospect' AS NOTECHOICE
		                    FROM  cn04P
		                    where CN04_PROSPECT is not null
	                    ) TEMPTBL 
	                    LEFT OUTER JOIN MELTEREN_DATA.dbo.[USER] AS TXDUser ON TXDUser.USER_CODE = TEMPTBL.NOTEUSER 
	                    LEFT OUTER JOIN MELTEREN_DATA.dbo.NOTETYPES AS TXDNoteTypes ON TXDNoteTypes.NOTETYPES_ID = TEMPTBL.NOTETYPE 
	                    inner JOIN CONTPROSPECT ON CONTPROSPECT_PROSPECT = TEMPTBL.NOTECUST 
	                    left outer JOIN CONTSITE ON CONTSITE_SITE = TEMPTBL.NOTESITE  and CONTSITE_PROSPECT=TEMPTBL.NOTECUST 
	                    WHERE  TEMPTBL.NOTECUST BETWEEN  " + _prospectFrom.ToString() + " AND " + _prospectTo.ToString() + @" 
	                    Union ALL
	                    SELECT  TEMPTBL.NOTECUST,CM03_NAME AS NOTECUSTNAME, Cast(TEMPTBL.NOTECUST as Varchar)+'-'+CM03_NAME AS Prospect, TEMPTBL.NOTESITE, CONTSITE.CONTSITE_NAME AS NOTESITENAME,
	                    '('+cast(TEMPTBL.NOTESITE as varchar)+')-'+ CONTSITE.CONTSITE_NAME AS ProspectSite,
	                    TEMPTBL.NOTEDATE, TEMPTBL.NOTEUSER, TXDUser.USER_LNAME + ', ' + TXDUser.USER_FNAME AS NOTEUSERNAME,TEMPTBL.NOTETYPE,
	                    TXDNoteTypes.NOTETYPES_NAME AS NOTETYPENAME, TEMPTBL.NOTEFWUP, TEMPTBL.NOTEDATA, TEMPTBL.NOTESUBJ,TEMPTBL.NOTECHOICE 
	                    FROM 
	                    (
		                    SELECT CN04_CUST AS NOTECUST, CN04_SITE AS NOTESITE, CN04_DATE AS NOTEDATE, CN04_USER AS NOTEUSER,
		                    CN04_TYPE AS NOTETYPE, CN04_FWUP AS NOTEFWUP,CN04_DATA NOTEDATA, CN04_SUBJ AS NOTESUBJ, 'Customer' AS NOTECHOICE
		                    FROM  cn04P
		                    where CN04_CUST is not null
	                    ) TEMPTBL 
	                    LEFT OUTER JOIN MELTEREN_DATA.dbo.[USER] AS TXDUser ON TXDUser.USER_CODE = TEMPTBL.NOTEUSER 
	                    LEFT OUTER JOIN MELTEREN_DATA.dbo.NOTETYPES AS TXDNoteTypes ON TXDNoteTypes.NOTETYPES_ID = TEMPTBL.NOTETYPE 
	                    inner JOIN CM03 ON CM03_CUST = TEMPTBL.NOTECUST 
	                    left outer JOIN CONTSITE ON CONTSITE_SITE = TEMPTBL.NOTESITE  and CONTSITE_CUST=TEMPTBL.NOTECUST 
	                    where TEMPTBL.NOTECUST BETWEEN  " + _custFrom.ToString() + " AND " + _custTo.ToString() + @" 
                    ) A 
                    where (A.NOTEFWUP BETWEEN '" + _dtFrom.ToShortDateString() + "' AND '" + _dtTo.ToShortDateString() + "' OR A.NOTEFWUP IS NULL) " +
                    "and A.NOTETYPE in (" + FormatNoteTypeList(_selectedNoteType) + ") ";
            // An empty string skips the user filter. A null value still enters this branch, and
            // the ?? turns it into a filter on NOTEUSER = ''.
            if (_selectedUser != "")
            {
                // Each single quote is doubled so the user code stays inside the SQL string
                // literal.
                strSQL = strSQL + " AND A.NOTEUSER='" + (_selectedUser ?? "").Replace("'", "''") + "'";
            }
            // With descending NOTECHOICE, 'Prospect' rows sort ahead of 'Customer' rows, then by
            // number and site.
            strSQL += " order by NOTECHOICE desc, NOTECUST,NOTESITE ";
            // The rows go into a new DataSet, so the DSProspectNoteFollowUpListing created in the
            // constructor is replaced. The method returns true whenever the query call returns.
            dbCompany.GetTableIntoDataSet(dData, "ProspectNotes", strSQL);
            ReportDataSet = dData;              
            return true;            
        }

        /// <summary>
        /// Splits the selection on commas and checks each trimmed item. An item wrapped in single
        /// quotes is unescaped and then quoted again, so 'A''B' becomes A'B and then 'A''B'. Any
        /// other item must parse as a long, or an ArgumentException is thrown. A null or empty
        /// selection gives one empty item, which fails to parse and throws.
        /// </summary>
        private static string FormatNoteTypeList(string noteTypes)
        {
            List<string> items = new List<string>();
            foreach (string part in (noteTypes ?? "").Split(','))
            {
                string item = part.Trim();
                // A lone quote has length 1, so it falls through to the number parse and is
                // rejected.
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                {
                    string value = item.Substring(1, item.Length - 2).Replace("''", "'");
                    items.Add("'" + value.Replace("'", "''") + "'");
                }
                else
                {
                    long id;
                    if (!long.TryParse(item, NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                        throw new ArgumentException("Invalid note type selection.", "noteTypes");
                    // The parsed value is written back with the invariant culture, so " +007 "
                    // becomes 7.
                    items.Add(id.ToString(CultureInfo.InvariantCulture));
                }
            }
            // For example, " 7 , 'X' " yields 7,'X', ready to put inside IN ( ).
            return string.Join(",", items);
        }

        
    }
    
}
