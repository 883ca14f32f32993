/*
 * Common base for the Report Center's report classes. Its constructor opens two Database objects,
 * for the data and company databases, from the logged-in User settings. A subclass implements
 * BuildPrintReport to validate its options and assign CurrentReport, returning false to stop.
 * PostPreview and PostPrint are empty hooks it may override. The _CurrentSelectedArray overloads
 * turn the ticked rows of a selection table into a quoted SQL IN list, also reporting a plain
 * description, the count and whether every row was ticked.
 */
using System;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Design;
using MelveZo;
using TxReport;


namespace JalreRa.ReportCenter.Common
{
    public abstract class ReportBase
    {
        public TxReport.ReportBase.TxReport CurrentReport;
        protected Database _m_dbData, _m_dbCompany;
        public String ExportFileName = "";

        public String EmailTo = "";
        public String EmialCC = "";
        public String EmailSubject = "";
        public String EmailBody = "";
        public Boolean bOnlyShowGraphic = false;

        public ReportBase()
        {
            _m_dbData = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA);
            _m_dbCompany = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
        }

        public abstract Boolean BuildPrintReport();
        public virtual void PostPreview() {
        }
        public virtual void PostPrint() {

        }
        protected String _CurrentSelectedArray(System.Data.DataTable dt)
        {
            // Column 2 is taken as the tick column by default.
            return _CurrentSelectedArray(dt, 2);
        }

        protected String _CurrentSelectedArray(System.Data.DataTable dt, int ColumnNum)
        {
            Boolean b = true;
            return _CurrentSelectedArray(dt, ColumnNum, ref b);
        }

        protected String _CurrentSelectedArray(System.Data.DataTable dt, int ColumnNum, ref Boolean bAllSelected)
        {
            String sArrayDesc = "";
            int oSelectedNum = 0;
            return _CurrentSelectedArray(dt, ColumnNum, ref bAllSelected, ref sArrayDesc, ref oSelectedNum);
        }

        /// <summary>
        /// With rows "A" and "B" ticked, sArray grows to "('A', 'B', " and is cut at its last
        /// comma, giving "('A', 'B' )", while sArrayDesc becomes "A,B".
        /// </summary>
        protected String _CurrentSelectedArray(System.Data.DataTable dt, int ColumnNum, 
            ref Boolean bAllSelected, ref String sArrayDesc, ref int nSelectedNum)
        {
            String sArray = "(";
            int nSelectedCount = 0;
            foreach (DataRow r in dt.Rows)
            {
                // The tick column must hold a bool; a DBNull value makes the cast throw.
                if ((bool)r[ColumnNum])
                {
                    sArray += "'" + r[0].ToString() + "', ";
                    sArrayDesc += r[0].ToString() + ",";
                    nSelectedCount++;
                }
            }
            int i = sArray.LastIndexOf(",");
            // With no ticked rows the result is "" and the ref outputs are left unchanged.
            if (i<0) 
            {
                return "";
            }

            sArray = sArray.Substring(0, i);
            sArray += " )";
            int j = sArrayDesc.LastIndexOf(",");
            // The description is appended to whatever the caller passed in, then its trailing
            // comma is cut.
            sArrayDesc = sArrayDesc.Substring(0, j);
            nSelectedNum = nSelectedCount;
            // Counts against every row in the table, so one unticked row gives false.
            if (nSelectedCount == dt.Rows.Count)
            {
                bAllSelected = true;
            }
            else
            {
                bAllSelected = false;
            }
            return sArray;


        }

    }
}
