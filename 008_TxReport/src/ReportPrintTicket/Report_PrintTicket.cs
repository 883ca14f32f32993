/*
 * Builds the data and parameters for a Crystal ticket printout covering one ticket, a two-up
 * ticket, a bill of lading, a deposit slip or a list of tickets. Each constructor picks the .rpt
 * file and report class from its arguments, stores the ticket id or id list and the balance
 * options, zeroes the margins and sets portrait orientation. For single-ticket type 1 it also
 * queries the customer's ticket type to choose a report location and AlternateTicket.
 * CustomizeReport then runs a series of queries, all filtered by the same id clause, into one
 * Dataset_PrintTicket through FillTable. It attaches signature images, works out weights and
 * totals, sets report parameters and assigns the filled dataset to ReportDataSet. _b2up, _iType
 * and _bMultipleFormat, fixed at construction, decide which parameters are set and on which report
 * names.
 */
using CrystalDecisions.Shared;
using System;
using System.Collections.Generic;
using System.Data;
using TxReport.ReportBase;
using MelveZo;
using MelveZo.MessageDialogs;


namespace TxReport.ReportPrintTicket
{
    /// <summary>
    /// Report definition for printing tickets. Constructor choices are read back in
    /// CustomizeReport, so the fields below must stay in step with the constructor that set them.
    /// </summary>
    public class Report_PrintTicket : TxReport.ReportBase.TxReport
    {	
        #region Parameter Variables
    	   /// <summary>
    	   /// Single ticket id, used in the SQL filters when _idList is empty. It stays 0 when the
    	   /// id-list constructor is used.
    	   /// </summary>
    	   private		int			_id;
           /// <summary>
           /// Passed to the report as the bFromReprint parameter. Only the constructors taking
           /// fromReprint set it; otherwise it stays false.
           /// </summary>
           private      bool        _fromReprint;
           /// <summary>
           /// Set only by the id-list constructor. When true, CustomizeReport skips the per-name
           /// 2Up, weight and Total parameters.
           /// </summary>
           private      bool        _bMultipleFormat;
           private      bool        _b2up = false;
           /// <summary>
           /// Report kind: 1 ticket, 2 bill of lading, 3 deposit. Only the iType constructor
           /// changes it from 1, and CustomizeReport treats the two-up path as type 1 only.
           /// </summary>
           private      int         _iType = 1;
           private      bool        _bPrintAccountBalance;
           /// <summary>
           /// Filled by CalcWeights, then passed as dGrossWeight and dTareWeight for the single
           /// two-up ticket.
           /// </summary>
           private      decimal     _dGrossWeight = 0.00M;
           private      decimal     _dTareWeight = 0.00M;
           /// <summary>
           /// Written into every row of the main query as the ACCTOTAL column, beside PRINTACCT
           /// from _bPrintAccountBalance.
           /// </summary>
           private      decimal     _dAccountBalance = 0.00M;
           /// <summary>
           /// Starts empty so CustomizeReport can test its Length and fall back to _id; only the
           /// id-list constructor replaces it.
           /// </summary>
           private      Int32[]     _idList = new Int32[0];
        #endregion
		#region Constructor(s)
            /// <summary>
            /// Single-ticket constructor without a type, so _iType stays 1. The non-two-up branch
            /// selects the multiple-tickets report, but _bMultipleFormat stays false, so
            /// CustomizeReport still follows the single-ticket parameter path.
            /// </summary>
            public Report_PrintTicket(Int32 id, bool b2up, decimal dAccountBalance, bool bPrintAccountBalance)
			{
                if (b2up)
                {
                    this.ReportFileName = "CrystalReport_Print2UpTicket.rpt";
                    this.CrystalReport = new CrystalReport_Print2UpTicket();
                }
                else 
                {
		             this.ReportFileName = "CrystalReport_PrintMultipleTickets.rpt";
		             this.CrystalReport = new CrystalReport_PrintMultipleTickets();
                }

                // A fresh empty dataset; CustomizeReport later replaces it with the filled one.
                this.ReportDataSet = new Dataset_PrintTicket();

                // The default-report flag is read from CustReport for the ticket report kind.
                this.bDefaultReport = CustReport.bDefault_ReportPrintTicket;
            _id = id;

            // All four margins are zeroed so the report's own layout controls placement on the
            // page.
            this.RightMargin = 0;
            this.LeftMargin = 0;
            this.TopMargin = 0;
            this.BottomMargin = 0;

                _b2up = b2up;
                _dAccountBalance = dAccountBalance;
                _bPrintAccountBalance = bPrintAccountBalance;
                this.ReportOrientation = TxReportOrientation.Portrait;
                // Must run after _id is assigned, because the lookup query filters on _id. It may
                // override the report location chosen above.
                _setTicketTypeAndLocation();
			}
            /// <summary>
            /// Type-driven constructor. Types 2 and 3 ignore b2up when choosing the report,
            /// although _b2up is still stored. A type other than 1, 2 or 3 matches no case, so the
            /// report file, report object, dataset and default flag are not assigned here.
            /// </summary>
            public Report_PrintTicket(Int32 id, Int32 iType, bool b2up, decimal dAccountBalance, bool bPrintAccountBalance)
			{
                _iType = iType;
                switch (_iType)
                {					
					case 1:
                        // For type 1, the non-two-up choice is the single PrintTicket report,
                        // unlike the untyped constructor, which picks the multiple-tickets report.
                        if (b2up)
                        {
                            this.ReportFileName = "CrystalReport_Print2UpTicket.rpt";
                            this.CrystalReport = new CrystalReport_Print2UpTicket();
                        }
                        else
                        {
							this.ReportFileName = "CrystalReport_PrintTicket.rpt";
							this.CrystalReport = new CrystalReport_PrintTicket();
						}
						this.ReportDataSet = new Dataset_PrintTicket();
						this.bDefaultReport = CustReport.bDefault_ReportPrintTicket;
						break;
                    case 2:
                        this.ReportFileName = "CrystalReport_PrintBOL.rpt";
                        this.CrystalReport = new CrystalReport_PrintBOL();
                        this.ReportDataSet = new Dataset_PrintTicket();
                        this.bDefaultReport = CustReport.bDefault_ReportPrintBOL;
                        break;
                    case 3:
                        this.ReportFileName = "CrystalReport_PrintDeposit.rpt";
                        this.CrystalReport = new CrystalReport_PrintDeposit();
                        this.ReportDataSet = new Dataset_PrintTicket();
                        this.bDefaultReport = CustReport.bDefault_ReportPrintDeposit;
                        break;
                }

                _id = id;

                this.RightMargin = 0;
                this.LeftMargin = 0;
                this.TopMargin = 0;
                this.BottomMargin = 0;

                _b2up = b2up;
                _dAccountBalance = dAccountBalance;
                _bPrintAccountBalance = bPrintAccountBalance;
                this.ReportOrientation = TxReportOrientation.Portrait;

                // Only type 1 (or a lower value) looks up the customer's ticket type, so bills of
                // lading and deposits keep the report file chosen in the switch.
                if (_iType < 2)
                {
                    _setTicketTypeAndLocation();
                }
            }
            /// <summary>
            /// Same report choice as type 1 above, and it also records whether the print comes from
            /// a reprint.
            /// </summary>
            public Report_PrintTicket(Int32 id, bool fromReprint, bool b2up, decimal dAccountBalance, bool bPrintAccountBalance)
		   {
               if (b2up)
               {
                   this.ReportFileName = "CrystalReport_Print2UpTicket.rpt";
                   this.CrystalReport = new CrystalReport_Print2UpTicket();
               }
               else
               {
		          this.ReportFileName = "CrystalReport_PrintTicket.rpt";
		          this.CrystalReport = new CrystalReport_PrintTicket();
               }

            this.ReportDataSet = new Dataset_PrintTicket();

            this.bDefaultReport = CustReport.bDefault_ReportPrintTicket;
            _id = id;

            this.RightMargin = 0;
            this.LeftMargin = 0;
            this.TopMargin = 0;
            this.BottomMargin = 0;
            _b2up = b2up;
                _dAccountBalance = dAccountBalance;
                _fromReprint = fromReprint;
                _bPrintAccountBalance = bPrintAccountBalance;
                this.ReportOrientation = TxReportOrientation.Portrait;
                _setTicketTypeAndLocation();
            }
            /// <summary>
            /// Constructor for a batch of tickets. It always uses the multiple-tickets report,
            /// leaves _id at 0 and skips the ticket-type lookup, because no single ticket decides
            /// the location.
            /// </summary>
            public Report_PrintTicket(Int32[] idList, bool fromReprint, bool b2up, decimal dAccountBalance, bool bPrintAccountBalance)
            {
                this.ReportFileName = "CrystalReport_PrintMultipleTickets.rpt";
                this.CrystalReport = new CrystalReport_PrintMultipleTickets();

                this.ReportDataSet = new Dataset_PrintTicket();

                this.bDefaultReport = CustReport.bDefault_ReportPrintTicket;

                // A null array here would make CustomizeReport fail on _idList.Length. With an
                // empty array, the filters fall back to "= 0" through the unchanged _id.
                _idList = idList;
                this.RightMargin = 0;
                this.LeftMargin = 0;
                this.TopMargin = 0;
                this.BottomMargin = 0;

                _b2up = b2up;
                _dAccountBalance = dAccountBalance;
                _bPrintAccountBalance = bPrintAccountBalance;
                this.ReportOrientation = TxReportOrientation.Portrait;
                _fromReprint = fromReprint;
                // Marks the batch format, so CustomizeReport sets only the report-wide
                // bFromReprint and displayPricing parameters and skips Total and the weights.
                _bMultipleFormat = true;
            }
		#endregion
        #region Ticket Type and Location
        /// <summary>
        /// Finds the ticket type of the ticket's customer and picks the matching report file
        /// location from the facility row. Opens and closes its own connection.
        /// </summary>
        private void _setTicketTypeAndLocation()
        {
            string strLocation = "";
            string ticketType = "";
            System.Data.SqlClient.SqlConnection conn = dbCompany.GetConnection();
            conn.Open();
            try
            {
                // The CP01 join takes only the customer row with no site (CP01_SITE IS NULL), so
                // site-specific settings do not change the ticket type.
                string strSql = "select CP01_TICKTYPE, LM01_TRPT, LM01_ADT1RPT, LM01_ADT2RPT \r\n" +
                                "from LF05H\r\n" +
                                "left outer join LM01 on LF05H_FCTY = LM01_DSTE\r\n" +
                                "left outer join CM03 on CM03_CUST = LF05H_CUST\r\n" +
                                "left outer join CP01 on CM03_CUST = CP01_CUST AND CP01_SITE IS NULL\r\n" +
                                "where LF05H_ID = " + _id;
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(strSql, conn);
                // The timeout comes from the user's settings string; a non-numeric value throws
                // FormatException before the query runs.
                da.SelectCommand.CommandTimeout = Int32.Parse(User.strTimeOut);
                DataSet dataset = new DataSet();
                da.Fill(dataset);
                // With no matching ticket, both ticketType and strLocation stay empty.
                if (dataset.Tables.Count != 0 && dataset.Tables[0].Rows.Count != 0)
                {
                    ticketType = dataset.Tables[0].Rows[0]["CP01_TICKTYPE"].ToString().Trim();
                    // A blank ticket type is treated as type 1 and uses LM01_TRPT. Types 2 and 3
                    // use the two alternate columns. Any other value leaves strLocation empty.
                    if (ticketType.Length == 0 || ticketType.Equals("1"))
                    {
                        strLocation = dataset.Tables[0].Rows[0]["LM01_TRPT"].ToString().Trim();
                    }
                    else if (ticketType.Equals("2"))
                    {
                        strLocation = dataset.Tables[0].Rows[0]["LM01_ADT1RPT"].ToString().Trim();
                    }
                    else if (ticketType.Equals("3"))
                    {
                        strLocation = dataset.Tables[0].Rows[0]["LM01_ADT2RPT"].ToString().Trim();
                    }
                }
            }
            catch (Exception exc)
            {
                // The error is shown to the user and then rethrown, so the constructor fails too.
                TxMessageDialog.Show("Error in GetDataSet() with query : " + exc.Message);
                throw exc;
            }
            finally
            {
                // The connection is closed whether the query succeeded or threw.
                conn.Close();
            }
            // Always assigned, so a missing row or an unmatched type sets the location to an empty
            // string.
            this.ReportFileNameAndLocation = strLocation;
            if (ticketType.Length != 0)
            {
                // A non-numeric ticket type throws FormatException here, because this parse is
                // outside the try block. For example, "2" sets AlternateTicket to 2.
                AlternateTicket = int.Parse(ticketType);
            }
        }
        #endregion
        #region Customization
        /// <summary>
        /// Assembles the whole print dataset and sets report parameters. Every query uses the same
        /// subSql filter, so all tables describe the same tickets. Returns true once the dataset
        /// has been assigned to ReportDataSet.
        /// </summary>
        public override bool CustomizeReport()
        {
            string strSql = "";
            string subSql = "";
            
            // subSql is appended after a column name in each query. For ids {12, 15} it is " IN
            // (12,15)"; for a single ticket 42 it is " = 42".
            if (_idList.Length > 0)
            {
                subSql = " IN (" + _GetListofTickets(_idList) + ")";
            }
            else 
            {
                subSql = " = " + _id;
            }

            // Only a single two-up type 1 ticket sets parameters by name on both
            // "CrystalReport_PrintTicket.rpt" and "CrystalReport_PrintTicket.rpt - 01". Every
            // other case sets bFromReprint and displayPricing without a name.
            if (_b2up && _iType == 1)
            {
                if (!_bMultipleFormat)
                {
                    this.SetDiscreteParameterValue("2Up", _b2up);
                    this.SetDiscreteParameterValue("bFromReprint", _fromReprint, "CrystalReport_PrintTicket.rpt");
                    this.SetDiscreteParameterValue("bFromReprint", _fromReprint, "CrystalReport_PrintTicket.rpt - 01");
                    this.SetDiscreteParameterValue("displayPricing", User.bDisplayPricing, "CrystalReport_PrintTicket.rpt");
                    this.SetDiscreteParameterValue("displayPricing", User.bDisplayPricing, "CrystalReport_PrintTicket.rpt - 01");
                }
                else
                {
                    this.SetDiscreteParameterValue("bFromReprint", _fromReprint);
                    this.SetDiscreteParameterValue("displayPricing", User.bDisplayPricing);
                }
            }
            else
            {
                this.SetDiscreteParameterValue("bFromReprint", _fromReprint);
                this.SetDiscreteParameterValue("displayPricing", User.bDisplayPricing);
            }
            
            // Converted to 1 or 0 so it can be written into the SQL as the PRINTACCT column.
            int printAccount = _bPrintAccountBalance ? 1 : 0;

            // Company details for the logged-in company become constant columns in every row of
            // the main query.
            TxObjects.TxCompany txCompany = new TxObjects.TxCompany(User.strLoggedInCompanyCode);

            // Each company value passes through CheckSingleQuotation before it is placed between
            // single quotes in the SQL text below.
            string companyName = CommonUtility.CheckSingleQuotation(txCompany.Name);
            string companyAdd1 = CommonUtility.CheckSingleQuotation(txCompany.Address1);
            string companyAdd2 = CommonUtility.CheckSingleQuotation(txCompany.Address2);
            string companyCity = CommonUtility.CheckSingleQuotation(txCompany.City);
            string companyState = CommonUtility.CheckSingleQuotation(txCompany.State);
            string companyZip = CommonUtility.CheckSingleQuotation(txCompany.ZipCode);

            // Main ticket query. Subquery C stacks 'L' rows (ticket detail lines with origin,
            // material, user and group data) and 'Z' rows (MT02 charges). A 'Z' row is kept only
            // when an 'SC' reference has a nonzero amount or tax, or another reference has a
            // nonzero quantity. ROW orders each ticket's lines, 'L' before 'Z'. TICKTOTALS and
            // WEIGHTFORDISPLAY add per-ticket totals and gross, tare and net weight. The outer
            // filter keeps an 'L' row only when its material and origin groups rank first, which
            // drops extra rows from the group joins.
            strSql = @"
	SELECT S.*, GNM.GROUPNAME_DESC AS MATERIALGROUP, GNO.GROUPNAME_DESC AS ORIGINGROUP FROM
	(
		SELECT 
        NULL AS RNK, --NOT USED BUT CANT REMOVE
	    DENSE_RANK() OVER(PARTITION BY ID ORDER BY ID, RECTYPE, LF05D_ID, ISNULL(LF05O_ORIG,''), MT02_CODE) AS ROW,
   		RANK() OVER(PARTITION BY LF05D_MATL ORDER BY MATERIAL_GROUP) AS MATLRNK,
		RANK() OVER(PARTITION BY LF05O_ORIG ORDER BY ORIGIN_GROUP) AS ORIGRNK,	
		TICKTOTALS.TOTAL_TAX, TICKTOTALS.TOTAL_WO_TAX, 
		GROSSWEIGHT, TAREWEIGHT, NETWEIGHT, 
		LF05H.LF05H_ID, LF05H_NUMB,LF05H_CELL,ISNULL(LF05H_ROUT, 0) AS LF05H_ROUT,
												LF05H_SEQU, LF05H_WONU, LF05H_DTEI, LF05H_DTEO, 
												LF05H_FCTY, LF05H_TYPE,	LF05H_CASH, LF05H_INBOUND,
												LF05H_TRUK, LF05H_CONT,LF05H_CUST,LF05H_REFE,
												LF05H_CHEK,LF05H_PAID,LF05H_VOID,LF05H_PAYT,
												LF05H_PAYC,LF05H_BOL,LF05H_SUOM,LF05H_RDTE, LF05H_RECEIPTNUMB, 
												LF05H_DPST,LF05H_REPRINT,LF05H_USERID, LF10H_DESC,
												LF10H_SDTE,ISNULL(LF10H_EDTE, '') AS LF10H_EDTE,LF10H_NOTE,
												CM03_NAME,CM03_ADD1,CM03_ADD2,CM03_ADD3,CM03_CITY,
												CM03_STAT,CM03_PZIP,CD27_DESC,LM01_NAME,LM01_PHON as LM01_PHONE, LM01_STRT,
												LM01_ADD2,LM01_ADD3,LM01_NOTE,TR01LF_TYPE,
												CD13_DESC,TR01LF_LICN,TR01LF_DESC,TR02LF_DESC,TR02LF_TARE,TR02LF_TUOM,TR02LF_TDTE,
												LM01_CITY, LM01_STAT, LM01_PZIP, LM01_PHON, LM01_FAX, LM01_EMAIL, LF05X_FLD1, LF05X_FLD2, LF05X_FLD3, LF05X_FLD4, LF05X_FLD5, 
												CR01_NAME, CR01_SNOTE, CR01_NOTE, CR02_NAME, TR01LF_NUMB, TR02LF_NUMB, ISNULL(CP01_PRTPRICE," + txCompany.PrintPricesOnTickets.GetHashCode() + @") AS CP01_PRTPRICE, C.*, CD04_TYPE, LFSIG_IMAGE, CD02_DESC, 
                                     " + _dAccountBalance + " as ACCTOTAL, " + printAccount +
                                    " as PRINTACCT,'" + companyName +
                                    "' as SY03_NAME, '" + companyAdd1 +
                                    "' as SY03_ADD1, '" + companyAdd2 +
                                    "' as SY03_ADD2, '" + companyCity +
                                    "' as SY03_CITY, '" + companyState +
                                    "' as SY03_STAT, '" + companyZip +
                                    @"' as SY03_PZIP,  LF10H_PREP,  LF10H_PONUMB, LF10H_WSTC, LF04_NAME, CM03_CUSTTYPE, CD11_DESC, CASE WHEN CC02_TMP_ID IS NULL THEN CC02_HFNAME ELSE CC02_TMP_HFNAME END AS CC02_HFNAME,
            CASE WHEN CC02_TMP_ID IS NULL THEN CC02_HLNAME ELSE CC02_TMP_HLNAME END AS CC02_HLNAME, cast(null as varbinary(max)) as in_user_signature,
		cast(null as varbinary(max)) as out_user_signature  FROM

										(	SELECT 'L' AS RECTYPE, LF05H_ID AS ID , LF05D_USERI,
											LF05D_USERO,LF05D_MATL,LF05D_BUOM,
											LF05D_TUOM,LF05D_RATE,LF05D_WEII,LF05D_WEIO,
											LF05D_TAX,LF05D_BQTY,LF05D_TOT,LF05D_TQTY,LF05D_MANI,
											LF05D_MANO,LF05D_MIN,LF05D_MAX,LF05D_ADJR,LF05O_ORIG,
											ISNULL(LF05O_PERC, 0.00) AS LF05o_PERC, LF05D_RATEID, LF05D_ID,
											NULL AS MT02_REFR, NULL AS MT02_CODE, NULL AS MT00_DESC, 0 AS MT02_AMNT, 0 AS MT02_QTY, 
											NULL AS MT02_DESC0, NULL AS MT02_DESC1, NULL AS MT02_DESC2, NULL AS MT02_DESC3, 0 AS MT02_LF05ID, 
											NULL AS MT02_DESC, LM04_DESC, 0 AS MT02_RATE, LM04_AUX1, LM04_AUX2, CD24_DESC, 0 AS MT02T_TAX,
											LF05D_ADJQTY, LF10D_FMLA, LF10D_PRICETYPE, USERIN.USER_FNAME AS IN_USER_FNAME, USERIN.USER_LNAME AS IN_USER_LNAME,
                                            USEROUT.USER_FNAME AS OUT_USER_FNAME, USEROUT.USER_LNAME AS OUT_USER_LNAME,
                                            USERIN.USER_EMPLOYEEID AS IN_USER_EMPNUM,
                                            USEROUT.USER_EMPLOYEEID AS OUT_USER_EMPNUM,
                                            RG01_GRPID AS MATERIAL_GROUP, RG02_GRPID AS ORIGIN_GROUP	                                           						
											FROM LF05H
											LEFT OUTER JOIN LF05D ON LF05H_ID = LF05D_LINK
											LEFT OUTER JOIN LF05O ON LF05D_ID = LF05O_LINK
											LEFT OUTER JOIN LF10D ON LF05D_RATEID = LF10D_ID
                                            LEFT OUTER JOIN MELTEREN_DATA.dbo.[USER] USERIN on USERIN.USER_CODE = LF05D_USERI	
                                            LEFT OUTER JOIN MELTEREN_DATA.dbo.[USER] USEROUT on USEROUT.USER_CODE = LF05D_USERO		
											LEFT OUTER JOIN LM04 ON LF05D_MATL = LM04_CODE
											LEFT OUTER JOIN CD24 ON LF05O_ORIG = CD24_CODE 
                                            LEFT OUTER JOIN RG01 ON LF05D_MATL = RG01_MATL                                          
											LEFT OUTER JOIN RG02 ON LF05O_ORIG = RG02_ORIG                                                 
                                        WHERE LF05H_ID " + subSql + @"UNION ALL

										SELECT 'Z' AS RECTYPE, LF05H_ID AS ID, NULL AS LF05D_USERI,
												NULL AS LF05D_USERO,NULL AS LF05D_MATL,NULL AS LF05D_BUOM,
												NULL AS LF05D_TUOM,NULL AS LF05D_RATE,NULL AS LF05D_WEII,NULL AS LF05D_WEIO,
												NULL AS LF05D_TAX,NULL AS LF05D_BQTY,NULL AS LF05D_TOT, NULL AS LF05D_TQTY, NULL AS LF05D_MANI,
												NULL AS LF05D_MANO,NULL AS LF05D_MIN,NULL AS LF05D_MAX,NULL AS LF05D_ADJR,NULL AS LF05O_ORIG,
												0 AS LF05O_PERC,0 AS  LF05D_RATEID,0 AS LF05D_ID,
												MT02_REFR, MT02_CODE, MT00_DESC, MT02_AMNT, MT02_QTY, 
												MT02_DESC0, MT02_DESC1, MT02_DESC2, MT02_DESC3, MT02_LF05ID, ISNULL(MT02_DESC0,'') + ' ' + ISNULL(MT02_DESC1, '') + ' ' + ISNULL(MT02_DESC2, '') + ' ' + ISNULL(MT02_DESC3, '') AS MT02_DESC , NULL AS LM04_DESC, MT02_RATE,
												NULL AS LM04_AUX1, NULL AS LM04_AUX2, NULL AS CD24_DESC, MT02T.MT02T_TAX, 0 AS LF05D_ADJQTY,
												NULL AS LF10D_FMLA, NULL AS LF10D_PRICETYPE, '' AS IN_USER_FNAME, '' AS IN_USER_LNAME,
                                                '' AS OUT_USER_FNAME, '' AS OUT_USER_LNAME, '' AS IN_USER_EMPNUM, '' AS OUT_USER_EMPNUM,
                                                '' as MATERIAL_GROUP, '' AS ORIGIN_GROUP 
												FROM MT02
												INNER JOIN LF05H ON LF05H_ID = MT02_LF05ID
												LEFT OUTER JOIN MT00 ON MT02_CODE = MT00_CODE
												LEFT OUTER JOIN (SELECT MT02T_LINK, SUM(MT02T_TOT) AS MT02T_TAX FROM MT02T GROUP BY MT02T_LINK) MT02T ON MT02T_LINK = MT02_REFR
			
								WHERE (( LEFT(MT02_REFR,2)='SC' AND (ISNULL(MT02_AMNT,0) <> 0 or ISNULL(MT02T_TAX,0) <> 0))
OR ( LEFT(MT02_REFR,2)<>'SC' AND MT02_QTY <> 0 ))


AND MT02_LF05ID " + subSql + @" )C INNER JOIN LF05H ON C.ID = LF05H.LF05H_ID
								LEFT OUTER JOIN LF10H ON LF05H_JOB = LF10H_ID
								LEFT OUTER JOIN LM01 ON LF05H_FCTY = LM01_DSTE
								LEFT OUTER JOIN CD27 ON LF05H_TYPE = CD27_CODE
								LEFT OUTER JOIN CM03 ON CM03_CUST = LF05H_CUST
                                LEFT JOIN CD11 ON CD11_CODE = CM03_CUSTTYPE
                                LEFT OUTER JOIN CP01 ON CM03_CUST = CP01_CUST AND CP01_SITE IS NULL 
								LEFT OUTER JOIN TR01LF ON TR01LF_ID = LF05H_TRUK
								LEFT OUTER JOIN TR02LF ON TR02LF_ID = LF05H_CONT
								LEFT OUTER JOIN CD13 ON TR01LF_TYPE = CD13_CODE
								left outer join mp13 on mp13_tick = lf05h_id
								left outer join cr02 on mp13_carr = cr02_id
								left outer join cr01 on cr01_id = cr02_link
                                left outer join lf05x on lf05x_tickid = lf05h_id
                                LEFT OUTER JOIN CD04 ON LF05D_BUOM = CD04_CODE
								LEFT OUTER JOIN (SELECT * FROM CD02 WHERE CD02_TYPE = 'P')CD02 ON CD02_CODE = LF05H_PAYC 
                                LEFT OUTER JOIN LFSIG ON LFSIG_LINK=LF05H_ID
                                LEFT OUTER JOIN LF04 ON LF10H_WSTC = LF04_CODE
                                LEFT OUTER JOIN CC02_TMP ON LF05H_CC02ID = CONVERT(varchar(10), CC02_TMP_ID) +'*'
								LEFT OUTER JOIN CC02 ON LF05H_CC02ID = CONVERT(varchar(10), CC02_ID)
                                LEFT OUTER JOIN (
										 SELECT CALC_TOTALS.LF05H_ID, SUM(TOTAL_TAX) AS TOTAL_TAX,SUM(TOTAL_WO_TAX) AS TOTAL_WO_TAX FROM
										(				
										SELECT LF05H_ID, 
										SUM(ISNULL(LF05D_TAX,0)) AS TOTAL_TAX,
										SUM(ISNULL(LF05D_TOT,0))  AS TOTAL_WO_TAX
										FROM LF05H
										LEFT OUTER JOIN (SELECT LF05D_LINK, LF05D_MATL, MAX(LF05D_TAX) AS LF05D_TAX, MAX(LF05D_TOT)AS LF05D_TOT FROM LF05D GROUP BY LF05D_LINK, LF05D_MATL)LF05D ON  LF05H_ID = LF05D_LINK
										GROUP BY LF05H_ID
										UNION ALL			
										SELECT LF05H_ID, 
										SUM(ISNULL(MT02T_TAX,0)) AS TOTAL_TAX,
										SUM(ISNULL(MT02TOT.MT02_AMNT,0)) AS TOTAL_WO_TAX
										FROM LF05H
										LEFT OUTER JOIN (SELECT MT02_LF05ID, MT02_REFR, SUM(MT02_AMNT) AS MT02_AMNT FROM MT02 GROUP BY MT02_LF05ID, MT02_REFR)MT02TOT ON LF05H_ID = MT02TOT.MT02_LF05ID
										LEFT OUTER JOIN (SELECT MT02T_LINK, SUM(MT02T_TOT) AS MT02T_TAX FROM MT02T GROUP BY MT02T_LINK) MT02T ON MT02T_LINK = MT02_REFR
										GROUP BY LF05H_ID
										)CALC_TOTALS			
										GROUP BY CALC_TOTALS.LF05H_ID 
									)TICKTOTALS ON TICKTOTALS.LF05H_ID = LF05H.LF05H_ID
                                        LEFT OUTER JOIN (
											SELECT LF05H_ID, MAX(GROSSWEIGHT) AS GROSSWEIGHT, MIN(TAREWEIGHT) AS TAREWEIGHT,  MAX(GROSSWEIGHT)- MIN(TAREWEIGHT) AS NETWEIGHT FROM
											(
												SELECT 
													LF05H_ID,
													CASE WHEN LF05H_INBOUND=1 THEN LF05D_WEII ELSE LF05D_WEIO END AS GROSSWEIGHT,
													CASE WHEN LF05H_INBOUND=1 THEN LF05D_WEIO ELSE LF05D_WEII END AS TAREWEIGHT
												FROM LF05D 
												LEFT OUTER JOIN LF05H ON LF05H_ID = LF05D_LINK
                                                WHERE (LF05D_WEII <> 0 OR LF05D_WEIO <> 0)
											)WEIGHTS
											GROUP BY LF05H_ID
										)WEIGHTFORDISPLAY ON WEIGHTFORDISPLAY.LF05H_ID = LF05H.LF05H_ID
								)S
		LEFT OUTER JOIN MELTEREN_DATA.dbo.GROUPNAMES GNM ON GNM.GROUPNAME_GROUPTYPE = 20 AND GNM.GROUPNAME_ID = S.MATERIAL_GROUP
		LEFT OUTER JOIN MELTEREN_DATA.dbo.GROUPNAMES GNO ON GNO.GROUPNAME_GROUPTYPE = 21 AND GNO.GROUPNAME_ID = S.ORIGIN_GROUP
		 WHERE  (RECTYPE = 'L' AND  S.MATLRNK=1 AND S.ORIGRNK = 1) OR RECTYPE != 'L'
		ORDER BY LF05H_ID, ROW";

            // A new typed dataset, filled one table at a time; each FillTable call adds or appends
            // to its named table.
            Dataset_PrintTicket ds = new Dataset_PrintTicket();

            // The main query becomes table LF05H, which the signature, weight and total steps
            // below all read.
            FillTable(ref ds, strSql, "LF05H");

            //images for user signature          
            List<string> userIDs = new List<string>();
            // Collects each distinct in and out user id from the ticket lines, skipping null and
            // empty values, so each user's signature is fetched only once.
            foreach (DataRowView drv in ds.Tables["LF05H"].DefaultView)
            {
                string userIDIn = drv["LF05D_USERI"] == null || drv["LF05D_USERI"] == DBNull.Value ? "" : drv["LF05D_USERI"].ToString();
                string userIDOut = drv["LF05D_USERO"] == null || drv["LF05D_USERO"] == DBNull.Value ? "" : drv["LF05D_USERO"].ToString();
                if (userIDIn != "" && !userIDs.Contains(userIDIn))
                {
                    userIDs.Add(userIDIn);
                }
                if (userIDOut != "" && !userIDs.Contains(userIDOut))
                {
                    userIDs.Add(userIDOut);
                }
            }

            // Single quotes inside ids are doubled before the ids are joined into the IN list.
            // Only images flagged USERIMAGE_ISSIGNATURE=1 are returned.
            strSql = @"
                SELECT USERIMAGE_USER,USERIMAGE_NAME,USERIMAGE_FILE
                FROM USERIMAGE 
                WHERE USERIMAGE_ISSIGNATURE=1 AND USERIMAGE_USER in ('" + string.Join("','", userIDs.ConvertAll(u => u.Replace("'", "''"))) + @"')";
            // Signatures are read through dbDATA, not the company connection that FillTable uses.
            DataView dvSignature = dbDATA.GetDataView(strSql, "USERIMAGE");

            // Maps user id to image bytes. Hashtable.Add throws if two signature rows share one
            // user id.
            System.Collections.Hashtable signatureImages = new System.Collections.Hashtable();
            foreach (DataRowView drv in dvSignature)
            {
                byte[] imageFile = drv["USERIMAGE_FILE"] == DBNull.Value ? null : (byte[])drv["USERIMAGE_FILE"];
                string strFile = drv["USERIMAGE_NAME"].ToString();
                string userIDKey = drv["USERIMAGE_USER"].ToString();
                // When attachments are stored in the database, the stored bytes win and the file
                // path in USERIMAGE_NAME is the fallback. Otherwise the file wins and the stored
                // bytes are the fallback. A user with neither gets no entry.
                if (TxObjects.TxCompanySettings.SaveAttachInDB)
                {
                    if (imageFile != null)
                    {
                        signatureImages.Add(userIDKey, imageFile);
                    }
                    else
                    {
                        if (System.IO.File.Exists(strFile))
                        {
                            signatureImages.Add(userIDKey, System.IO.File.ReadAllBytes(strFile));
                        }

                    }
                }
                else
                {
                    if (System.IO.File.Exists(strFile))
                    {
                        signatureImages.Add(userIDKey, System.IO.File.ReadAllBytes(strFile));
                    }
                    else
                    {
                        if (imageFile != null)
                        {
                            signatureImages.Add(userIDKey, imageFile);
                        }
                    }
                }
            }

            // Second pass copies the bytes into the varbinary placeholder columns of each line.
            // Ids that are only whitespace are skipped here, and lines whose user has no image
            // keep null.
            foreach (DataRowView drv in ds.Tables["LF05H"].DefaultView)
            {
                if (drv["LF05D_USERI"] != null && drv["LF05D_USERI"] != DBNull.Value && drv["LF05D_USERI"].ToString().Trim() != "")
                {
                    string userID = drv["LF05D_USERI"].ToString();
                    if (signatureImages.Contains(userID))
                    {
                        drv["IN_USER_SIGNATURE"] = signatureImages[userID];
                    }
                }
                if (drv["LF05D_USERO"] != null && drv["LF05D_USERO"] != DBNull.Value && drv["LF05D_USERO"].ToString().Trim() != "")
                {
                    string userID = drv["LF05D_USERO"].ToString();
                    if (signatureImages.Contains(userID))
                    {
                        drv["OUT_USER_SIGNATURE"] = signatureImages[userID];
                    }
                }
            }

            // Tax summary for table lf05t: taxes on detail lines (via LF05D) and taxes on charges
            // (via MT02) are combined, then summed per tax code, rate, description and ticket.
            // lf05t_link holds the ticket id.
            string taxSql = @"select lf05t_tax, lf05t_trate, SUM(lf05t_tqty) as lf05t_tqty,SUM(lf05t_tot) as lf05t_tot, cm20_desc, lf05h_id as lf05t_link from
(select lf05t_tax, lf05t_trate, lf05t_tqty, lf05t_tot, cm20_desc, lf05h_id from lf05t 
inner join cm20 on CM20_CODE = lf05t_tax 
inner join lf05d on lf05t_link = lf05d_id 
inner join lf05h on lf05h_id = lf05d_link 
where lf05h_id " + subSql + @" 
union all 
select mt02t_tax as lf05t_tax, mt02t_trate as lf05t_trate, mt02t_tqty as lf05t_tqty, mt02t_tot as lf05t_tot, cm20_desc, MT02_LF05ID as lf05h_id 
from mt02t 
inner join cm20 on CM20_CODE = mt02t_tax 
inner join mt02 on mt02t_link = mt02_refr
 where MT02_LF05ID " + subSql + ") taxes \r\n group by LF05T_TAX, CM20_DESC, lf05t_trate, LF05H_ID";
            FillTable(ref ds, taxSql, "lf05t");
            // Weight parameters are set only for the single two-up type 1 ticket, matching the
            // parameter branch above. CalcWeights adds to the current field values and does not
            // reset them.
            if(!_bMultipleFormat && _b2up && _iType == 1)
            {
                //Calculate Weights
                CalcWeights(ds.Tables["LF05H"]);

                // The decimal weights are passed to the report as double values.
                this.SetDiscreteParameterValue("dGrossWeight", (double)_dGrossWeight, "CrystalReport_PrintTicket.rpt");
                this.SetDiscreteParameterValue("dGrossWeight", (double)_dGrossWeight, "CrystalReport_PrintTicket.rpt - 01");
                this.SetDiscreteParameterValue("dTareWeight", (double)_dTareWeight, "CrystalReport_PrintTicket.rpt");
                this.SetDiscreteParameterValue("dTareWeight", (double)_dTareWeight, "CrystalReport_PrintTicket.rpt - 01");
            }
            //Material Specs
            string specSQL = "SELECT LF10T_LINK AS LINK, LM04_DESC AS MATERIAL, LF10D_BUOM AS UOM, LF10T_CAP AS CAP, LF10T_RATE AS RATE";
            specSQL += " FROM  (select * from lf05h where lf05h_id " + subSql + " )lf05h ";
            specSQL += " INNER JOIN LF05D ON LF05H_ID = LF05D_LINK ";
            specSQL += " INNER JOIN LF10T ON LF05D_RATEID = LF10T_LINK ";
            specSQL += " INNER JOIN LM04 ON LF05D_MATL = LM04_CODE ";
            specSQL += " INNER JOIN LF10D ON LF05D_RATEID = LF10D_ID ";
            FillTable(ref ds, specSQL, "tiers");

            //Payment
            string paySQL = @"SELECT CD02_DESC, LF22_PAID, LF22_LINK, LF22_CHECK FROM LF22
                            LEFT OUTER JOIN CD02 ON CD02_CODE = LF22_PAYTYPE AND CD02_TYPE = 'P'
                            WHERE LF22_LINK " + subSql;
            FillTable(ref ds, paySQL, "LF22");

            // Material breakdown batch. #Tonnage sums each ticket's rounded breakdown weights. The
            // final select then gives the row with RNK 1 (lowest material id per ticket) the gap
            // between the ticket tonnage and that sum, so the rows add up to the tonnage. Example:
            // tonnage 10.00 and three rows of 3.33 sum to 9.99, so the first row becomes 3.34. The
            // zero checks on the density sum avoid division by zero. The temp table is created and
            // dropped inside this one command.
            string sqlLeed = @"CREATE TABLE #Tonnage (lf05h_id int, totaltonnage decimal(18,2))
INSERT INTO #Tonnage(lf05h_id, totaltonnage)
select 
	x.lf05h_id, 
	sum(round(x.bdvalue,2))
	from
    (
		select lf05h_id,
   			case when (lf05d_weii>0 or lf05d_weio>0) then 
				case when dbo.fn_SumOfMatlDensity(lf05d_link) *(lf05d_weii-lf05d_weio) = 0.00 then
					0.00
				else
					(((leedw_density*leedw_percent)/dbo.fn_SumOfMatlDensity(lf05d_link) *(lf05d_weii-lf05d_weio))*100)/100 * isnull(W.lm06_fact, 1) 
				end
			else
				leedw_percent
			END AS BDValue,
		MELTEREN_DATA.dbo.LEEDW_MATERIAL.LEEDW_MATLID 
		FROM LEEDW_BREAKDOWN
				INNER JOIN MELTEREN_DATA.dbo.LEEDW_MATERIAL on MELTEREN_DATA.dbo.LEEDW_MATERIAL.LEEDW_MATLID = LEEDW_BREAKDOWN.LEEDW_MATLID
				INNER JOIN lf05h on lf05h_id=leedw_ticketid 
				LEFT OUTER JOIN cm03 on cm03_cust=lf05h_cust
				LEFT OUTER JOIN LM01 ON LM01_DSTE=LF05H_FCTY		     
				LEFT OUTER JOIN LF10H ON LF10H_ID=LF05H_JOB
				LEFT OUTER JOIN LF05D ON LF05D_LINK=LEEDW_TICKETID    
				LEFT OUTER JOIN LF10D ON LF10D_ID = LF05D_RATEID     
				left outer join lm06 W on W.lm06_uom2 = lm01_ruom and W.lm06_uom1 = lf05h_suom
				left outer join lm06 V on V.lm06_uom2 = lm01_vuom and V.lm06_uom1 = LF05D_TUOM 			
			WHERE LF05H_LEED = 1 AND LEEDW_OWN =2 AND lf05h_cust IS NOT NULL AND leedw_ticketid " + subSql + @"	AND LF05D_LEED = 1
		)x
		group by lf05h_id	


select LEEDW_TICKETID, LEEDW_MATLID, LEEDW_PERCENT, LEEDW_PY, #Tonnage.totaltonnage, CASE WHEN TONNAGE <> #Tonnage.totaltonnage AND RNK=1 THEN
		   round(leedw_weight,2) + (TONNAGE-#Tonnage.totaltonnage)
		ELSE
			round(leedw_weight,2)
		END AS LEEDW_WEIGHT, LEEDW_MATLNAME, UOM	 from
(
	select RANK() OVER( PARTITION BY LF05H.LF05H_ID ORDER BY MELTEREN_DATA.dbo.LEEDW_MATERIAL.LEEDW_MATLID  )AS RNK, 
	leedw_breakdown.*, MELTEREN_DATA.dbo.LEEDW_MATERIAL.leedw_matl as leedw_matlname, 
	case when totalsum=0 then 0.00 else 
		case when (lf05d_weii>0 or lf05d_weio>0) then 
            round(((leedw_density*leedw_percent)/ totalsum *(lf05d_weii-lf05d_weio)*100)/100 * isnull(W.LM06_FACT, 1),2)
		else
			leedw_percent * isnull(V.LM06_FACT, 1)
		end 
	end as leedw_weight,
	case when (lf05d_weii>0 or lf05d_weio>0) then 
		(lf05d_weii-lf05d_weio) * isnull(W.lm06_fact, 1)
	else
		LF05D_TQTY * isnull(V.lm06_fact, 1)
	end AS TONNAGE,
    LF05D_TUOM AS UOM
	from leedw_breakdown 
	LEFT OUTER JOIN MELTEREN_DATA.dbo.LEEDW_MATERIAL ON MELTEREN_DATA.dbo.LEEDW_MATERIAL.LEEDW_MATLID=LEEDW_BREAKDOWN.LEEDW_MATLID
	INNER JOIN lf05h on lf05h_id=leedw_ticketid
	LEFT OUTER JOIN LM01 ON LM01_DSTE=LF05H_FCTY
	left outer join lm06 W on W.lm06_uom2 = lm01_ruom and W.lm06_uom1 = lf05h_suom	
	left outer join 
	(
	select *, dbo.fn_SumOfMatlDensity(lf05d_link) as totalsum 
	from lf05d 
	inner join lf10d on lf10d_id = lf05d_rateid
	left outer join cd04 on lf05d_buom = cd04_code
	where lf05d_link  " + subSql + @" and ((lf05d_weii>=0 or lf05d_weio>=0) OR CD04_TYPE = 2) AND LF05D_LEED = 1
	) lf05d on lf05d_link=leedw_ticketid
	left outer join lm06 V on V.lm06_uom2 = lm01_vuom and V.lm06_uom1 = lf05d_tuom
	
	where leedw_ticketid " + subSql + @"	
)Results
LEFT OUTER JOIN #Tonnage on #Tonnage.lf05h_id = Results.leedw_ticketid 

drop table #Tonnage";

            // Only the final select of the batch returns rows, and they fill LEEDW_BREAKDOWN.
            FillTable(ref ds, sqlLeed, "LEEDW_BREAKDOWN");

            // Staging rows for the same tickets go into table STAGED.
            string sqlStaged = @"select * from staged where STAGED_TICKID " + subSql;
            FillTable(ref ds, sqlStaged, "STAGED");

            // Builds table TicketTotal from the LF05H rows with MT02_LF05ID=0, which are the 'L'
            // rows, keyed on lf05d_id so a line repeated by the origin joins is counted once.
            TxDataSetHelper txDataSetHelper = new TxDataSetHelper(ds);
            txDataSetHelper.SelectIntoGroupByTable("TicketTotal", ds.Tables["lf05h"], "lf05d_id, LF05D_TOT, LF05D_TAX",
                "MT02_LF05ID=0", "lf05d_id", false);
    
            decimal ticketTotalWithoutTax = 0.00M;	
	
            decimal ticketTotalTax = 0.00M;
            // With no line rows, both line totals stay 0.
            if (ds.Tables["TicketTotal"].Rows.Count > 0)
            {
			    ticketTotalWithoutTax = (decimal)ds.Tables["TicketTotal"].Compute("SUM(LF05D_TOT)", "");
			    ticketTotalTax = (decimal)ds.Tables["TicketTotal"].Compute("SUM(LF05D_TAX)", "");
            }
            // Charge amounts come from 'Z' rows. If the sum is DBNull, Convert.ToString gives an
            // empty string, TryParse fails and the total falls back to 0.
            string tempAmount = Convert.ToString(ds.Tables["LF05H"].Compute("SUM(MT02_AMNT)", "MT02_LF05ID<>0"));
            decimal val;
            decimal? ecoleTotal;
            if (decimal.TryParse(tempAmount, out val))
            {
                ecoleTotal = val;
            }
            else
            {
                ecoleTotal = 0.00M;
            }

            // Same fallback as above for the charge tax sum.
            string tempTax = Convert.ToString(ds.Tables["LF05H"].Compute("SUM(MT02T_TAX)", "MT02_LF05ID<>0"));
            decimal val2;
            decimal? ecoleTaxTotal;
            if (decimal.TryParse(tempTax, out val2))
            {
                ecoleTaxTotal = val2;
            }
            else
            {
                ecoleTaxTotal = 0.00M;
            }
            if (!_bMultipleFormat)
            {
                SetDiscreteParameterValue("Total", ticketTotalWithoutTax + ticketTotalTax + ecoleTotal + ecoleTaxTotal, "CrystalReport_PrintTicket.rpt");
                SetDiscreteParameterValue("Total", ticketTotalWithoutTax + ticketTotalTax + ecoleTotal + ecoleTaxTotal, "CrystalReport_PrintTicket.rpt - 01");
            }
            // Replaces the empty dataset set by the constructor; the report is bound to this
            // filled copy.
            ReportDataSet = ds;

            return true;

        }
        #endregion Customization
        #region CalcWeights sets max Gross and Min Tare for calculating the NET
        /// <summary>
        /// private procedure to calculate gross and tare weights
        /// </summary>
        /// <param name="dt"></param>
        private void CalcWeights(DataTable dt)
        {
            // The first row's inbound flag decides the sort for the whole table, and an empty
            // table throws on dv[0]. Setting Sort changes the DefaultView of the dataset's LF05H
            // table as well. Only 'L' rows with a nonzero weight are used. Gross takes the signed
            // weight with the largest magnitude, and tare takes the smallest magnitude, or the
            // first value seen while tare is 0. Inbound example: rows (30000, 12000) and (25000,
            // 11000) give gross 30000 and tare 11000.
            DataView dv = dt.DefaultView;
            if ((bool)dv[0]["LF05H_INBOUND"])
            {
                dv.Sort = "LF05D_WEII desc";
            }
            else
            {
                dv.Sort = "LF05D_WEIO desc";
            }
            DataTable sortedDt = dv.ToTable();
            foreach (DataRow dr in sortedDt.Rows)
            {
                // 'L' rows have MT02_LF05ID 0, while charge rows carry the ticket id, so charges
                // never affect the weights.
                if (dr["MT02_LF05ID"].ToString().Equals("0"))
                {
                    if ((decimal)dr["LF05D_WEII"] != 0 || (decimal)dr["LF05D_WEIO"] != 0)
                    {
                        if ((bool)dr["LF05H_INBOUND"])
                        {
                            if (Math.Abs((decimal)dr["LF05D_WEII"]) > _dGrossWeight)
                            {
                                _dGrossWeight = (decimal)dr["LF05D_WEII"];
                            }
                        }
                        else if (Math.Abs((decimal)dr["LF05D_WEIO"]) > _dGrossWeight) // outbound (notice logic difference above on inbound)
                        {
                            _dGrossWeight = (decimal)dr["LF05D_WEIO"];
                        }

                        if ((bool)dr["LF05H_INBOUND"])
                        {
                            if (Math.Abs((decimal)dr["LF05D_WEIO"]) < _dTareWeight || _dTareWeight == 0 )
                            {
                                _dTareWeight = (decimal)dr["LF05D_WEIO"];
                            }
                            if ((decimal)dr["LF05D_WEIO"] < _dTareWeight && (decimal)dr["LF05D_WEIO"] == 0)
                            {
                                _dTareWeight -= (decimal)dr["LF05D_WEII"];
                            }
                        }
                        else // outbound (notice logic difference above on inbound)
                        {
                            if (Math.Abs((decimal)dr["LF05D_WEII"]) < _dTareWeight || _dTareWeight == 0)
                            {
                                _dTareWeight = (decimal)dr["LF05D_WEII"];
                            }
                            if ((decimal)dr["LF05D_WEII"] < _dTareWeight && (decimal)dr["LF05D_WEII"] == 0)
                            {
                                _dTareWeight -= (decimal)dr["LF05D_WEIO"];
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region Fill Adapter for SQL
        /// <summary>
        /// Runs one query on a new company connection and fills it into the named table of the
        /// typed dataset. With a null or empty name, Fill uses its default table naming. Errors are
        /// shown to the user, then rethrown, and the connection is closed in every case.
        /// </summary>
        private void FillTable(ref Dataset_PrintTicket ds, String strSql, String strTable)
        {
            System.Data.SqlClient.SqlConnection conn = dbCompany.GetConnection();
            conn.Open();
            try
            {
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(strSql, conn);
                da.SelectCommand.CommandTimeout = Int32.Parse(User.strTimeOut);
                if (strTable == null || strTable.Equals(""))
                {
                    da.Fill(ds);
                }
                else
                {
                    // Filling an existing typed table matches columns by name and appends the
                    // rows.
                    da.Fill(ds, strTable);
                }
            }
            catch (Exception exc)
            {
                TxMessageDialog.Show("Error in GetDataSet() with query : " + exc.Message);
                throw exc;
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion
        #region Get List of Tickets
        /// <summary>
        /// Joins the ids with commas for an IN list and drops the trailing comma; {12, 15, 20}
        /// becomes "12,15,20". An empty array would make Substring throw, so CustomizeReport calls
        /// this only when the array is non-empty.
        /// </summary>
        private string _GetListofTickets(Int32[] idListing)
        {
            string strList = "";
            foreach (Int32 id in idListing)
            {
                strList += id + ",";
            }
            return strList.Substring(0,strList.Length -1);
        }
        #endregion
    }
}
