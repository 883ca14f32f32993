/*
 * Works out a customer's next service date from recurring route schedules and one-off scheduled
 * work, computes bill-to dates from billing-cycle rules, and provides helpers for report header
 * text, expiration and password checks, mail counts, work-order text, secure-file unpacking,
 * counter allocation and route/date checks. Each method that touches the database builds its own
 * Database from the credentials held on User and assembles its SQL by string concatenation,
 * passing text values through SqlQuote. GetNextServiceInfo relies on GetDOW and
 * ConvertGregorianToJulian to place weekdays and week cycles. The one-argument GetBillToDate loads
 * a CD17 row and hands it to the row overload, which steps dates with GetMonths, GetYears and
 * GetLastDateinMonth.
 */
using System;
using System.Linq;
using System.Data;
using System.Security.Cryptography;
using System.Windows.Forms;


using System.Drawing.Design;
using System.Windows.Forms.Design;

using System.IO;
using MelveZo.MessageDialogs;

namespace MelveZo
{
    public static partial class CommonUtility
    {
        /// <summary>
        /// Returns the earliest service on or after dtDate for customer iCust, narrowed to one site
        /// or service only when iSite or iServ is positive. It first projects a date for every
        /// recurring RM02 row and keeps the earliest. The first row of RM03 and then the first row
        /// of RM03U can each replace that result when their date is on or before it. If nothing
        /// matches, Date and Time stay DateTime.MinValue, the numeric fields stay 0 and DayOfWeek
        /// stays empty.
        /// </summary>
        public static NEXTSERVICE GetNextServiceInfo(int iCust, int iSite, int iServ, DateTime dtDate)
        {
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
            // NEXTSERVICE is declared without new and filled field by field, so every field must
            // be assigned here before the value can be returned as a whole.
            NEXTSERVICE NextServiceInfo;
            // DateTime.MinValue serves as the "nothing found yet" marker that the three later
            // comparisons test.
            NextServiceInfo.Date = DateTime.MinValue;
            NextServiceInfo.DayOfWeek = "";
            NextServiceInfo.Route = 0;
            NextServiceInfo.Service = 0;
            NextServiceInfo.Site = 0;
            NextServiceInfo.Sequence = 0.00M;
            NextServiceInfo.Time = DateTime.MinValue;
            DataSet ds = new DataSet();
            bool DateFound;
            // NextDate never changes, so every search loop below offsets from the same starting
            // day.
            DateTime NextDate = dtDate; //input date      
            DateTime ResultDate = DateTime.MinValue;
            // Selects the RM02 schedule rows with a positive quantity whose customer, site and
            // service records are still active on @date (end or cancel date null or later), along
            // with the CM05 week code and start date that drive the recurrence.
            string sqlCommand = "DECLARE @date smalldatetime " +
            "SET @date = '" + NextDate.ToShortDateString() + "' " +
            "SELECT rm02.*, cm05.CM05_WEEK AS WEEK, cm05.CM05_SDTE AS STARTDATE " +
            "FROM rm02 " +
            "INNER JOIN cm03 ON cm03.CM03_CUST = rm02.RM02_CUST AND (cm03.CM03_CDTE IS NULL OR cm03.CM03_CDTE > @date) " +
            "INNER JOIN cm04 ON cm04.CM04_CUST = rm02.RM02_CUST AND cm04.CM04_SITE = rm02.RM02_SITE AND (cm04.CM04_EDTE IS NULL OR cm04.CM04_EDTE > @date) " +
            "INNER JOIN cm05 ON cm05.CM05_CUST = rm02.RM02_CUST AND cm05.CM05_SITE = rm02.RM02_SITE AND cm05.CM05_SERV = rm02.RM02_SERV AND (cm05.CM05_EDTE IS NULL OR cm05.CM05_EDTE > @date) " +
            "WHERE rm02.RM02_QTY > 0 AND rm02.RM02_CUST = " + iCust.ToString();

            // A zero or negative site or service adds no filter, so every site or service of the
            // customer is considered.
            if (iSite > 0)
                sqlCommand += " AND RM02_SITE = " + iSite.ToString();
            if (iServ > 0)
                sqlCommand += " AND RM02_SERV = " + iServ.ToString();

            ds = db.GetDataSet(sqlCommand, "RM02");

            // Each row is projected on its own; DateFound is reset per row, so a date found for
            // one row never counts for the next.
            foreach (DataRow row in ds.Tables["RM02"].Rows)
            {
                DateFound = false;
                // Rows with a null week code are skipped and cannot supply a date.
                if (row["WEEK"] != System.DBNull.Value) //valid week is available
                {
                    if ((int)row["WEEK"] > 0 && (int)row["WEEK"] < 91) //weeks 1 through 7, and 11 thru 26 like every other week
                    {
                        // Tries 27 consecutive weekly candidates, starting with the first day from
                        // NextDate that falls on the row's weekday.
                        for (int i = 0; i <= 26; i++)
                        {
                            // The first digit of RM02_NUMB is the target weekday in GetDOW
                            // numbering (Monday 1 to Sunday 7). If that weekday is earlier in the
                            // week than NextDate, the search moves into the next week. For
                            // example, NextDate on a Thursday (4) with target Tuesday (2) gives
                            // AddDays(7 - (4 - 2)) = 5 days, the next Tuesday. A Friday target (5)
                            // gives AddDays(5 - 4) = 1 day. The same weekday gives 0.
                            if (int.Parse(row["RM02_NUMB"].ToString().Substring( 0, 1)) < GetDOW(NextDate))
                                ResultDate = NextDate.AddDays(i * 7 + 7 - (GetDOW(NextDate) - int.Parse(row["RM02_NUMB"].ToString().Substring( 0, 1))));
                            else
                                ResultDate = NextDate.AddDays(i * 7 + (int.Parse(row["RM02_NUMB"].ToString().Substring( 0, 1)) - GetDOW(NextDate)));

                            // Both dates become week numbers (Julian day / 7) reduced modulo the
                            // cycle length, and equal residues place the candidate a whole number
                            // of cycles after the start week. For example, with WEEK 2, week
                            // numbers 1000 and 1002 both give 0 and match, while 1001 gives 1 and
                            // does not. The candidate must also not precede STARTDATE.
                            int WeekA = (ConvertGregorianToJulian((DateTime)row["STARTDATE"]) / 7) % (int)row["WEEK"];
                            int WeekB = (ConvertGregorianToJulian(ResultDate) / 7) % (int)row["WEEK"];
                            if (WeekA == WeekB && ResultDate >= (DateTime)row["STARTDATE"])
                            {
                                DateFound = true;
                                break;
                            }
                        }
                    }
                    else if ((int)row["WEEK"] < 95)
                    {
                        // The 60 single-day steps always span more than one full month, so each
                        // week-of-month slot is reached at least once.
                        for (int i = 0; i < 60; i++)
                        {
                            ResultDate = NextDate.AddDays(i);
                            if (((ResultDate.Day - 1) / 7) == ((int)row["WEEK"] - 91)
                                && GetDOW(ResultDate) == int.Parse(row["RM02_NUMB"].ToString().Substring( 0, 1))
                                && ResultDate >= (DateTime)row["STARTDATE"])
                            {
                                DateFound = true;
                                break;
                            }
                        }
                    }
                    else if ((int)row["WEEK"] == 95)
                    {
                        for (int i = 0; i < 60; i++)
                        {
                            ResultDate = NextDate.AddDays(i);
                            if (((ResultDate.Day - 1) / 7) == 0 || ((ResultDate.Day - 1) / 7) == 2)
                            {
                                if (GetDOW(ResultDate) == int.Parse(row["RM02_NUMB"].ToString().Substring( 0, 1)) && ResultDate >= (DateTime)row["STARTDATE"])
                                {
                                    DateFound = true;
                                    break;
                                }
                            }
                        }
                    }
                    else if ((int)row["WEEK"] == 96)
                    {
                        for (int i = 0; i < 60; i++)
                        {
                            ResultDate = NextDate.AddDays(i);
                            if (((ResultDate.Day - 1) / 7) == 1 || ((ResultDate.Day - 1) / 7) == 3)
                            {
                                if (GetDOW(ResultDate) == int.Parse(row["RM02_NUMB"].ToString().Substring( 0, 1)) && ResultDate >= (DateTime)row["STARTDATE"])
                                {
                                    DateFound = true;
                                    break;
                                }
                            }
                        }
                    }
                    else if ((int)row["WEEK"] == 97)
                    {
                        for (int i = 0; i <= 52; i++)
                        {
                            if (int.Parse(row["RM02_NUMB"].ToString().Substring( 0, 1)) < GetDOW(NextDate))
                                ResultDate = NextDate.AddDays(i * 7 + 7 - (GetDOW(NextDate) - int.Parse(row["RM02_NUMB"].ToString().Substring( 0, 1))));
                            else
                                ResultDate = NextDate.AddDays(i * 7 + (int.Parse(row["RM02_NUMB"].ToString().Substring( 0, 1)) - GetDOW(NextDate)));

                            int WeekA = (ConvertGregorianToJulian((DateTime)row["STARTDATE"]) / 7) % 52;
                            int WeekB = (ConvertGregorianToJulian(ResultDate) / 7) % 52;
                            if (WeekA == WeekB && ResultDate >= (DateTime)row["STARTDATE"])
                            {
                                DateFound = true;
                                break;
                            }
                        }

                    }
                    else if ((int)row["WEEK"] == 98)
                    {
                        for (int i = 0; i <= 104; i++)
                        {
                            if (int.Parse(row["RM02_NUMB"].ToString().Substring( 0, 1)) < GetDOW(NextDate))
                                ResultDate = NextDate.AddDays(i * 7 + 7 - (GetDOW(NextDate) - int.Parse(row["RM02_NUMB"].ToString().Substring( 0, 1))));
                            else
                                ResultDate = NextDate.AddDays(i * 7 + (int.Parse(row["RM02_NUMB"].ToString().Substring( 0, 1)) - GetDOW(NextDate)));

                            int WeekA = (ConvertGregorianToJulian((DateTime)row["STARTDATE"]) / 7) % 104;
                            int WeekB = (ConvertGregorianToJulian(ResultDate) / 7) % 104;
                            if (WeekA == WeekB && ResultDate >= (DateTime)row["STARTDATE"])
                            {
                                DateFound = true;
                                break;
                            }
                        }
                    }

                    // The strict less-than keeps the earliest date across rows; on a tie, the row
                    // read first keeps its place.
                    if (DateFound) //closest next service
                    {
                        if (NextServiceInfo.Date == DateTime.MinValue || ResultDate < NextServiceInfo.Date)
                        {
                            NextServiceInfo.Date = ResultDate;
                            NextServiceInfo.Service = (int)row["RM02_SERV"];
                            NextServiceInfo.Site = (int)row["RM02_SITE"];
                            // Route stores the whole RM02_NUMB value, not just the weekday digit
                            // used above.
                            NextServiceInfo.Route = (int)row["RM02_NUMB"];
                            NextServiceInfo.Sequence = (decimal)row["RM02_SEQU"];
                            NextServiceInfo.DayOfWeek = ResultDate.DayOfWeek.ToString();
                            // Recurring schedules carry no time of day, so Time equals the
                            // midnight date.
                            NextServiceInfo.Time = NextServiceInfo.Date;
                        }
                    }
                }
            }

            //check RM03
            sqlCommand = "DECLARE @date smalldatetime " +
                "SET @date = '" + NextDate.ToShortDateString() + "' " +
                "SELECT RM03_CUST AS CUST, RM03_SITE AS SITE, RM03_SERV AS SERV, RM03_SEQU AS SEQU, RM03_DATE AS DATE, MIN(RM03_TIME) AS Time, RM03_ROUT AS ROUTE " +
                "FROM rm03 WHERE RM03_CUST = " + iCust.ToString() + " AND RM03_DATE >= @date ";
            if (iSite > 0)
                sqlCommand += "AND RM03_SITE =" + iSite.ToString() + " ";
            if (iServ > 0)
                sqlCommand += "AND RM03_SERV =" + iServ.ToString() + " ";
            // TIME is part of GROUP BY, so MIN(RM03_TIME) is just each row's own time. The rows
            // are ordered by time rather than by date, so Rows[0] is the row with the smallest
            // RM03_TIME. In SQL Server, null times sort first.
            sqlCommand += "GROUP BY RM03_CUST, RM03_SITE, RM03_SERV, RM03_DATE, RM03_TIME, RM03_ROUT, RM03_SEQU " +
                "ORDER BY RM03_TIME";
            // The RM03 table is added to the same DataSet that already holds RM02.
            db.GetTableIntoDataSet(ref ds, "RM03", sqlCommand);

            // Only the first RM03 row is compared. Using <= lets scheduled work on the same day as
            // the projected recurring date replace it and bring its actual time.
            if (ds.Tables["RM03"].Rows.Count > 0)
            {
                //find nearest service time
                if (NextServiceInfo.Date == DateTime.MinValue || (DateTime)ds.Tables["RM03"].Rows[0]["DATE"] <= NextServiceInfo.Date)
                {
                    NextServiceInfo.Date = (DateTime)ds.Tables["RM03"].Rows[0]["DATE"];
                    NextServiceInfo.Service = (int)ds.Tables["RM03"].Rows[0]["SERV"];
                    NextServiceInfo.Site = (int)ds.Tables["RM03"].Rows[0]["SITE"];
                    NextServiceInfo.Route = (int)ds.Tables["RM03"].Rows[0]["ROUTE"];
                    NextServiceInfo.Sequence = (decimal)ds.Tables["RM03"].Rows[0]["SEQU"];
                    NextServiceInfo.DayOfWeek = NextServiceInfo.Date.DayOfWeek.ToString(); 
                    // A null time falls back to the scheduled date, just as recurring results do.
                    if (ds.Tables["RM03"].Rows[0]["TIME"] == System.DBNull.Value)
                        NextServiceInfo.Time = (DateTime)ds.Tables["RM03"].Rows[0]["DATE"];
                    else
                        NextServiceInfo.Time = (DateTime)ds.Tables["RM03"].Rows[0]["TIME"];
                }
            }

            //check RM03U
            sqlCommand = " DECLARE @date smalldatetime " +
                "SET @date = '" + NextDate.ToShortDateString() + "' " +
                "SELECT RM03U_CUST AS CUST, RM03U_SITE AS SITE, RM03U_SERV AS SERV, RM03U_DATE AS DATE, MIN(RM03U_TIME) AS Time " +
                "FROM rm03U WHERE RM03U_CUST = " + iCust.ToString() + " AND RM03U_DATE >= @date ";
            if (iSite > 0)
                sqlCommand += "AND RM03U_SITE =" + iSite.ToString() + " ";
            if (iServ > 0)
                sqlCommand += "AND RM03U_SERV =" + iServ.ToString() + " ";
            sqlCommand += "GROUP BY RM03U_CUST, RM03U_SITE, RM03U_SERV, RM03U_DATE, RM03U_TIME " +
                "ORDER BY RM03U_TIME";
            // RM03U has no route or sequence columns, so when it wins (including on a date tie
            // with the result so far), Route and Sequence are reset to 0.
            db.GetTableIntoDataSet(ref ds, "RM03U", sqlCommand);
            if (ds.Tables["RM03U"].Rows.Count > 0)
            {
                //find nearest service time
                if (NextServiceInfo.Date == DateTime.MinValue || (DateTime)ds.Tables["RM03U"].Rows[0]["DATE"] <= NextServiceInfo.Date)
                {
                    NextServiceInfo.Date = (DateTime)ds.Tables["RM03U"].Rows[0]["DATE"];
                    NextServiceInfo.Service = (int)ds.Tables["RM03U"].Rows[0]["SERV"];
                    NextServiceInfo.Site = (int)ds.Tables["RM03U"].Rows[0]["SITE"];
                    NextServiceInfo.Route = 0;
                    NextServiceInfo.Sequence = 0.00M;
                    NextServiceInfo.DayOfWeek = NextServiceInfo.Date.DayOfWeek.ToString(); 
                    if (ds.Tables["RM03U"].Rows[0]["TIME"] == System.DBNull.Value)
                        NextServiceInfo.Time = (DateTime)ds.Tables["RM03U"].Rows[0]["DATE"];
                    else
                        NextServiceInfo.Time = (DateTime)ds.Tables["RM03U"].Rows[0]["TIME"];
                }
            }

            return NextServiceInfo;
        }

        /// <summary>
        /// The DayOfWeek enum's hash code is its underlying value (Sunday 0 to Saturday 6).
        /// Remapping Sunday to 7 gives Monday 1 to Sunday 7, which matches the weekday digit of
        /// route numbers in RM02_NUMB.
        /// </summary>
        public static int GetDOW(DateTime dt)
        {
            int DOW = dt.DayOfWeek.GetHashCode();
            if (DOW == 0)
                DOW = 7;
            return DOW;
        }


        /// <summary>
        /// Looks up the billing-cycle row for strCode in CD17 and delegates to the row overload. An
        /// unknown code returns DateTime.MinValue without any date arithmetic.
        /// </summary>
        public static DateTime GetBillToDate(string strCode, DateTime dtBillingDate)
        {
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
            DataSet ds = new DataSet();
            DateTime dtMaxBillTo = DateTime.MinValue;

            ds = db.GetDataSet("SELECT * FROM CD17 WHERE CD17_CODE = '" + SqlQuote(strCode) + "'", "CD17");
            TimeSpan ts = TimeSpan.MinValue;

            if (ds.Tables["CD17"].Rows.Count > 0)
            {
                dtMaxBillTo = GetBillToDate(strCode, dtBillingDate, ds.Tables["CD17"].Rows[0]);
            }
            return dtMaxBillTo;
        }

        /// <summary>
        /// Starts from CD17_DATE (DateTime.MinValue when null) and advances in steps of CD17_INCR
        /// days, months or years according to CD17_UNIT. The ADVANCE type moves forward until the
        /// bill-to date lies more than CD17_THRE days past the billing date. Any other type first
        /// adds CD17_THRE days to the billing date, then advances only while at least one full
        /// increment still fits before that adjusted date.
        /// </summary>
        public static DateTime GetBillToDate(string strCode, DateTime dtBillingDate, DataRow row)
        {
            DateTime dtMaxBillTo = DateTime.MinValue;
            TimeSpan ts = TimeSpan.MinValue;

            // Dropping the time of day makes TimeSpan.Days count whole calendar days between the
            // two dates.
            dtBillingDate = dtBillingDate.Date;
            if (row["CD17_DATE"] != System.DBNull.Value)
                dtMaxBillTo = (DateTime)row["CD17_DATE"];

            if (row["CD17_TYPE"].ToString().Trim() == "ADVANCE")
            {
                ts = dtMaxBillTo.Subtract(dtBillingDate);
                // Example (D, INCR 30, THRE 5, in a non-leap year): bill-to Jan 1 and billing Jan
                // 28 give -27, so step to Jan 31. That gives 3, still <= 5, so step to Mar 2. That
                // gives 33, so the loop stops and returns Mar 2.
                while (ts.Days <= (int)(row["CD17_THRE"]))
                {
                    switch (row["CD17_UNIT"].ToString())
                    {
                        case "D":
                            dtMaxBillTo = dtMaxBillTo.AddDays((int)(row["CD17_INCR"]));
                            break;
                        case "M":
                            // A bill-to date on the last day of its month stays on a month end.
                            // For example, Apr 30 plus one month is snapped from May 30 to May 31,
                            // while Apr 15 simply becomes May 15.
                            if (dtMaxBillTo.Day == DateTime.DaysInMonth(dtMaxBillTo.Year, dtMaxBillTo.Month))
                            {
                                dtMaxBillTo = dtMaxBillTo.AddMonths((int)(row["CD17_INCR"]));
                                dtMaxBillTo = GetLastDateinMonth(dtMaxBillTo);
                            }
                            else
                                dtMaxBillTo = dtMaxBillTo.AddMonths((int)(row["CD17_INCR"]));
                            break;
                        case "Y":
                            dtMaxBillTo = dtMaxBillTo.AddYears((int)(row["CD17_INCR"]));
                            break;
                    }
                    ts = dtMaxBillTo.Subtract(dtBillingDate);
                }
            }
            else
            {
                // In this branch the threshold widens the billing date instead of being compared
                // against a difference.
                dtBillingDate = dtBillingDate.AddDays((int)row["CD17_THRE"]);
                switch (row["CD17_UNIT"].ToString())
                {
                    case "D":
                        ts = dtBillingDate.Subtract(dtMaxBillTo);
                        // Example (INCR 7, THRE 0): bill-to Jan 1 and billing Jan 20 give 19, so
                        // step to Jan 8. That gives 12, so step to Jan 15. That gives 5, which is
                        // below 7, so the loop stops and returns Jan 15.
                        while (ts.Days >= (int)(row["CD17_INCR"]))
                        {
                            dtMaxBillTo = dtMaxBillTo.AddDays((int)(row["CD17_INCR"]));
                            ts = dtBillingDate.Subtract(dtMaxBillTo);
                        }
                        break;
                    case "M":
                        // GetMonths returns fractional months, so the loop stops as soon as less
                        // than one full increment separates the two dates. It returns 0 once the
                        // bill-to date reaches or passes the adjusted billing date.
                        while (GetMonths(dtBillingDate, dtMaxBillTo) >= (int)(row["CD17_INCR"]))
                        {
                            if (dtMaxBillTo.Day == DateTime.DaysInMonth(dtMaxBillTo.Year, dtMaxBillTo.Month))
                            {
                                dtMaxBillTo = dtMaxBillTo.AddMonths((int)(row["CD17_INCR"]));
                                dtMaxBillTo = GetLastDateinMonth(dtMaxBillTo);
                            }
                            else
                                dtMaxBillTo = dtMaxBillTo.AddMonths((int)(row["CD17_INCR"]));
                        }
                        break;
                    case "Y":
                        // GetYears also returns fractional years and returns 0 when the bill-to
                        // date is not earlier, so the loop ends under the same rule as the month
                        // case.
                        while (GetYears(dtBillingDate, dtMaxBillTo) >= (int)(row["CD17_INCR"]))
                        {
                            dtMaxBillTo = dtMaxBillTo.AddYears((int)(row["CD17_INCR"]));
                        }
                        break;
                }
            }
            return dtMaxBillTo;
        }

        /// <summary>
        /// Takes the first of the month, adds one month and steps back one day, which handles month
        /// lengths and leap years. For example, Feb 10 in a leap year gives Feb 29. The result is
        /// always at midnight.
        /// </summary>
        public static DateTime GetLastDateinMonth(DateTime dtDate)
        {
            return new DateTime(dtDate.Year, dtDate.Month, 1).AddMonths(1).AddDays(-1);
        }

        /// <summary>
        /// Returns 0 unless dtDate1 is later than dtDate2. Otherwise it counts the whole months
        /// strictly between the two months and adds the partial months at each end. Example: from
        /// Mar 15 to May 10, iMonths = 5 - 3 - 1 = 1, the fraction is (31 - 15 + 10) / 31 = 26/31,
        /// and the total is about 1.84.
        /// </summary>
        public static decimal GetMonths(DateTime dtDate1, DateTime dtDate2)
        {
            //calculate how many months between dates
            int iMonths = 0;
            decimal dFractionalPart = 0.00M;

            if (dtDate1 > dtDate2)
            {
                iMonths = (dtDate1.Month - dtDate2.Month - 1) + 12 * (dtDate1.Year - dtDate2.Year);
                // When dtDate2 is a month end, the later date's fraction is measured against its
                // own month, so month end to month end counts as whole months. For example, Jan 31
                // to Feb 28 in a non-leap year gives 28/28 + 0/31 = 1, whereas the other branch
                // would give 28/31.
                if (DateAtEndOfMonth(dtDate2))
                {

                    dFractionalPart = Convert.ToDecimal(dtDate1.Day) / Convert.ToDecimal(DateTime.DaysInMonth(dtDate1.Year, dtDate1.Month));
                    dFractionalPart = dFractionalPart + (Convert.ToDecimal(DateTime.DaysInMonth(dtDate2.Year, dtDate2.Month) - dtDate2.Day) / Convert.ToDecimal(DateTime.DaysInMonth(dtDate2.Year, dtDate2.Month)));
                }
                else
                {
                    dFractionalPart = Convert.ToDecimal(DateTime.DaysInMonth(dtDate2.Year, dtDate2.Month) - dtDate2.Day + dtDate1.Day) / Convert.ToDecimal(DateTime.DaysInMonth(dtDate2.Year, dtDate2.Month));
                }
                dFractionalPart = dFractionalPart + iMonths;
            }

            return dFractionalPart;
        }

        /// <summary>
        /// Returns 0 unless dtDate1 is later than dtDate2. It adds dtDate1's elapsed share of its
        /// year and dtDate2's remaining share of its year, each divided by that year's own length.
        /// Example: day 100 of a non-leap year to day 100 of the next non-leap year gives 0 +
        /// 100/365 + 265/365 = 1.
        /// </summary>
        public static decimal GetYears(DateTime dtDate1, DateTime dtDate2)
        {
            //calculate how many years between dates
            decimal dFractionalPart = 0.00M;
            int daysInYear = 0;
            if (dtDate1 > dtDate2)
            {
                // Within the same year the two partial parts overlap by one full year, so it starts at -1.
                if (dtDate1.Year > dtDate2.Year)
                    dFractionalPart = (dtDate1.Year - dtDate2.Year - 1);
                else
                    dFractionalPart = -1;

                daysInYear = DateTime.IsLeapYear(dtDate1.Year) ? 366 : 365;

                dFractionalPart = dFractionalPart + Convert.ToDecimal(dtDate1.DayOfYear) / Convert.ToDecimal(daysInYear);

                daysInYear = DateTime.IsLeapYear(dtDate2.Year) ? 366 : 365;
                dFractionalPart = dFractionalPart + Convert.ToDecimal(daysInYear - dtDate2.DayOfYear) / Convert.ToDecimal(daysInYear);
            }

            return dFractionalPart;
        }

        /// <summary>
        /// Used by GetMonths to pick its month-end branch.
        /// </summary>
        public static bool DateAtEndOfMonth(DateTime date)
        {
            //return true if date is the last day of the month
            if (date.Day == DateTime.DaysInMonth(date.Year, date.Month))
                return true;
            else
                return false;

        }

        // the method for reports that may be generated by more than one form.  prefer fromReportCenter to find out
        // if from report center as can't always use form type
        public static void UnbilledParametersAsText(ref string customertypes, ref string customers, ref string billingcycles, ref string misctransactions, bool fromReportCenter)
        {
            // Fills four report-header strings from the BPRM parameter rows for the current
            // terminal. Defaults are set first and are replaced only when the first row's
            // BPRM_DESC is "Inquiry". Each section re-filters the same DataView by BPRM_REC.
            // Comparing the selected count with the record count of the matching master table
            // decides between an "All" wording and a comma-separated list.
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
            String strTmp = "";

            customertypes = "All Customer Types";
            customers = "All Customers";
            billingcycles = "";
            misctransactions = "All Miscellaneous Transactions";

            DataView dvBPRM;
            // From the report center the shared BPRM table is filtered by terminal ID; otherwise
            // the per-terminal table named BPRM_ plus the terminal ID is read.
            if (fromReportCenter)
            {
                dvBPRM = db.GetDataView("SELECT * FROM BPRM WHERE BPRM_TERMID = '" + SqlQuote(User.sTerminalID) + "' ", "C");
            }
            else
            {
                dvBPRM = db.GetDataView("SELECT * FROM BPRM_" + User.sTerminalID, "C");
            }

            // At this point no RowFilter has been applied yet, so dvBPRM[0] is the first parameter
            // row of any kind.
            if (dvBPRM.Count > 0 && dvBPRM[0]["BPRM_DESC"].ToString() == "Inquiry")
            {
                dvBPRM.RowFilter = "BPRM_REC = 4 AND BPRM_CODE <> ''";   //billing cycle
                dvBPRM.Sort = "BPRM_CODE";
                if (dvBPRM.Count > 0)
                {
                    // Selecting as many cycles as CD17 holds counts as all cycles.
                    if (dvBPRM.Count != db.GetRecordCount("CD17"))   //not all
                    {
                        foreach (DataRowView r in dvBPRM)
                        {
                            // Each code is appended with a trailing comma that the Substring below
                            // removes. For example, codes A and B build "A,B," and produce
                            // "Billing Cycles: A,B".
                            strTmp = strTmp + r["BPRM_CODE"].ToString() + ",";
                        }
                        if (strTmp.Length > 0)
                        {
                            billingcycles = "Billing Cycles: " + strTmp.Substring(0, strTmp.Length - 1);
                        }
                    }
                    else  //all
                    {
                        billingcycles = "All Billing Cycles";
                    }
                }
                // Billing groups are described only when no billing-cycle text was produced.
                // strTmp is still empty here, because any appended cycle code would have set
                // billingcycles.
                if (billingcycles == "")  //do Billing Group
                {
                    dvBPRM.RowFilter = "BPRM_REC = 3 AND BPRM_ALL IS NULL";   //billing group
                    dvBPRM.Sort = "BPRM_CODE";
                    // The selection counts as partial only when the view is non-empty and its size
                    // minus one differs from the CD56 record count. An empty view also ends up as
                    // "All Billing Groups".
                    if (dvBPRM.Count > 0 && dvBPRM.Count - 1 != db.GetRecordCount("CD56"))   //not all
                    {
                        foreach (DataRowView r in dvBPRM)
                        {
                            strTmp = strTmp + r["BPRM_CODE"].ToString() + ",";
                        }
                        if (strTmp.Length > 0)
                        {
                            billingcycles = "Billing Groups: " + strTmp.Substring(0, strTmp.Length - 1);
                        }
                    }
                    else   //all
                        billingcycles = "All Billing Groups";
                }

                // If no customer-type codes match, or every CD11 type is selected, the default
                // "All Customer Types" stays.
                dvBPRM.RowFilter = "BPRM_REC = 2 AND BPRM_ALL = 4 AND BPRM_CODE <> ''";   //customer types
                if (dvBPRM.Count > 0 && dvBPRM.Count != db.GetRecordCount("CD11"))   //not All
                {
                    strTmp = "";
                    foreach (DataRowView r in dvBPRM)
                    {
                        strTmp = strTmp + r["BPRM_CODE"].ToString() + ",";
                    }
                    customertypes = "Customer Types: " + strTmp.Substring(0, strTmp.Length - 1);
                }

                dvBPRM.RowFilter = "BPRM_REC = 5 AND BPRM_CODE <> ''";   //misc transactions
                // This section has no non-empty check: an empty selection that differs from a
                // non-zero MT00 count yields "No Miscellaneous Transactions", and when both counts
                // are zero the default stays.
                if (dvBPRM.Count != db.GetRecordCount("MT00"))  //not all
                {
                    strTmp = "";
                    foreach (DataRowView r in dvBPRM)
                    {
                        strTmp = strTmp + r["BPRM_CODE"].ToString() + ",";
                    }
                    if (strTmp.Length > 0)
                    {
                        misctransactions = "Misc.Transactions: " + strTmp.Substring(0, strTmp.Length - 1);
                    }
                    else
                    {
                        misctransactions = "No Miscellaneous Transactions";
                    }
                }

                // The customer sections run in the order BPRM_ALL 1, 2, 3, 4, and each one that
                // has rows overwrites customers, so the last matching kind decides the text.
                dvBPRM.RowFilter = "BPRM_REC = 2 AND BPRM_ALL = 1 AND BPRM_CUST <> 0";   //all Customers
                dvBPRM.Sort = "BPRM_CUST";
                if (dvBPRM.Count > 0)
                {
                    strTmp = "";
                    foreach (DataRowView r in dvBPRM)
                    {
                        // A company type beginning "01" lists entries as customer-contract; any
                        // other type lists customer-site-service.
                        if (User.sCompanyType.Substring(0, 2) == "01")
                            strTmp += r["BPRM_CUST"].ToString() + "-" + r["BPRM_CONTRACT"].ToString() + ",";
                        else
                            strTmp += r["BPRM_CUST"].ToString() + "-" + r["BPRM_SITE"].ToString() + "-" + r["BPRM_SERV"].ToString() + ",";
                    }
                    customers = "All Customers - Excluded Customers: " + strTmp.Substring(0, strTmp.Length - 1);
                }

                // This filter does not exclude BPRM_CUST 0, so such rows count toward the section
                // and can supply the from/to values through dvBPRM[0], but only rows with a
                // positive customer are listed as exclusions.
                dvBPRM.RowFilter = "BPRM_REC = 2 AND BPRM_ALL = 2 ";   //range
                if (dvBPRM.Count > 0)
                {
                    strTmp = "";
                    foreach (DataRowView r in dvBPRM)
                    {
                        if ((int)r["BPRM_CUST"] > 0)
                        {
                            if (User.sCompanyType.Substring(0, 2) == "01")
                                strTmp += r["BPRM_CUST"].ToString() + "-" + r["BPRM_CONTRACT"].ToString() + ",";
                            else
                                strTmp += r["BPRM_CUST"].ToString() + "-" + r["BPRM_SITE"].ToString() + "-" + r["BPRM_SERV"].ToString() + ",";
                        }
                    }
                    customers = "Range of Customers: " + dvBPRM[0]["BPRM_FROM"].ToString() + " - " + dvBPRM[0]["BPRM_TO"].ToString();
                    if (strTmp.Length > 0)
                        customers += " - Excluded Customers: " + strTmp.Substring(0, strTmp.Length - 1);
                }

                // Every listed customer is taken as an inclusion, so the text names the chosen
                // customers rather than the excluded ones.
                dvBPRM.RowFilter = "BPRM_REC = 2 AND BPRM_ALL = 3 AND BPRM_CUST <> 0";   //specified Customers
                if (dvBPRM.Count > 0)
                {
                    strTmp = "";
                    foreach (DataRowView r in dvBPRM)
                    {
                        if (User.sCompanyType.Substring(0, 2) == "01")
                            strTmp += r["BPRM_CUST"].ToString() + "-" + r["BPRM_CONTRACT"].ToString() + ",";
                        else
                            strTmp += r["BPRM_CUST"].ToString() + "-" + r["BPRM_SITE"].ToString() + "-" + r["BPRM_SERV"].ToString() + ",";
                    }
                    customers = "Specified Customers: " + strTmp.Substring(0, strTmp.Length - 1);
                }

                //for non-contract companies, user can include contracts
                dvBPRM.RowFilter = "BPRM_REC = 2 AND BPRM_ALL = 4 AND BPRM_CUST <> 0";   //All Except Specified Customers
                // Produces the same "Excluded Customers" wording as BPRM_ALL 1, and this section
                // runs last among the customer sections.
                if (dvBPRM.Count > 0)
                {
                    strTmp = "";
                    foreach (DataRowView r in dvBPRM)
                    {
                        if (User.sCompanyType.Substring(0, 2) != "01")
                            strTmp += r["BPRM_CUST"].ToString() + "-" + r["BPRM_SITE"].ToString() + "-" + r["BPRM_SERV"].ToString() + ",";
                        else
                            strTmp += r["BPRM_CUST"].ToString() + "-" + r["BPRM_CONTRACT"].ToString() + ",";
                    }
                    customers = "All Customers - Excluded Customers: " + strTmp.Substring(0, strTmp.Length - 1);
                }
            }
        }

        /// <summary>
        /// A date equal to the expiration date still passes; only a later date shows the message
        /// and returns false.
        /// </summary>
        public static bool CheckExpirationDate(DateTime date)
        {
            if (date > User.ExpirationDate)
            {
                TxMessageDialog.Show("The system date or date entered exceeds your expiration date.", "Date Key");
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Same test, but the message appears only when alertUser is true, so callers can check
        /// silently.
        /// </summary>
        public static bool CheckExpirationDate(DateTime date, bool alertUser)
        {
            if (date > User.ExpirationDate)
            {
                if (alertUser)
                {
                    TxMessageDialog.Show("The date entered exceeds your expiration date.", "Date Key");
                }
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// TimeSpan.Days truncates, so 29 days 23 hours counts as 29. A limit of zero or less
        /// forces a change whenever the last change date is not in the future.
        /// </summary>
        public static bool ForcePasswordChange()
        {
            TimeSpan ElapsedTime = DateTime.Now.Subtract(User.PasswordChangeDate);

            if (ElapsedTime.Days >= User.NumDaysBetweenPwdChange)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Counts messages in state 'N' for the current user, but only from senders whose USER_902
        /// flag is 1. It queries the DATA database rather than the company one.
        /// </summary>
        public static int CheckForNewMessages()
        {
            int i = 0;
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA);

            DataSet ds = new DataSet();
            string sqlCommand = "SELECT COUNT(*) FROM MAILBOXES "
                            + "INNER JOIN MAIL ON MAILBOXES.MAILBOXES_MAILNUMB = MAIL.MAIL_NUMB "
                            + "INNER JOIN (SELECT * FROM [USER] WHERE USER_902 = 1)tmpUSER ON MAIL.MAIL_SENDER = tmpUSER.USER_CODE "
                            + "WHERE (MAILBOXES.MAILBOXES_STATE = 'N')";

            sqlCommand += " AND MAILBOXES_RECIPIENT = '" + SqlQuote(User.strUserId) + "'";

            object o = db.ExecuteScalar(sqlCommand);
            // COUNT(*) always produces a value; the DBNull check only keeps 0 as the fallback.
            if (o != System.DBNull.Value)
                i = (int)o;

            return i;
        }

        public static string GetWorkOrderText(int nWONum, string type)
        {
            //returns complete timeslips for the work order (type = COMPLETED, BILLED)
            //else returns text of services for work order (for a specific date)
            string sData = "";

            // Work order number 0 skips every lookup and returns an empty string.
            if (nWONum != 0)
            {
                Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
                DataView dv = new DataView();
                if (type == "COMPLETED" || type == "BILLED")
                {
                    dv = db.GetDataView("SELECT SM01_DATA AS WODATA FROM SM01 WHERE SM01_WONU=" + nWONum.ToString(), "SM01");
                    if (dv.Count > 0)
                        sData = dv[0]["WODATA"].ToString();
                }
                else
                {
                    // RM03U is consulted only when RM03 has no row for the work order, and in each
                    // table only the first matching row is used.
                    dv = db.GetDataView("SELECT RM03_DATA AS WODATA FROM RM03 WHERE RM03_WONU=" + nWONum.ToString(), "RM03");
                    if (dv.Count > 0)
                        sData = dv[0]["WODATA"].ToString();
                    else
                    {
                        dv = db.GetDataView("SELECT RM03U_DATA AS WODATA FROM RM03U WHERE RM03U_WONU=" + nWONum.ToString(), "RM03U");
                        if (dv.Count > 0)
                            sData = dv[0]["WODATA"].ToString();
                    }
                }
            }
            return sData;
        }

        /// <summary>
        /// Turns a file name into a usable data file path according to its extension and returns ""
        /// after showing a message when that fails. The ".trx.zip" test must come before ".zip",
        /// because those names also end in ".zip" and would otherwise skip decryption.
        /// </summary>
        public static string GetDataFileFromSecuredFile(string sSecureFileName)
        {
            string fileCompressed = "";
            string fileDataPath = "";
            if (sSecureFileName != null && sSecureFileName != "")
            {
                if (sSecureFileName.EndsWith(".trx.zip", StringComparison.OrdinalIgnoreCase))
                {
                    // Only the first extracted file is decrypted; any further files in the archive
                    // are ignored.
                    string[] filesDecrypt = TxCompression.ExtractThisFile(sSecureFileName);
                    fileCompressed = filesDecrypt.Length > 0 ? filesDecrypt[0] : "";
                    if (fileCompressed != "")
                    {
                        fileDataPath = TxEncryption.DecryptThisFile(fileCompressed);
                        // The intermediate extracted file is deleted once decryption has produced
                        // the data file.
                        System.IO.File.Delete(fileCompressed);
                    }
                }
                else if (sSecureFileName.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
                {
                    string[] filesDecrypt = TxCompression.ExtractThisFile(sSecureFileName);
                    fileDataPath = filesDecrypt.Length > 0 ? filesDecrypt[0] : "";
                }
                else if (sSecureFileName.EndsWith(".trx", StringComparison.OrdinalIgnoreCase))
                {
                    fileDataPath = TxEncryption.DecryptThisFile(sSecureFileName);
                }
                else
                {
                    // Any other extension is returned unchanged, with no extraction or decryption.
                    fileDataPath = sSecureFileName;
                }

                if (fileDataPath == "")
                {                    
                    TxMessageDialog.Show("There's an error processing the secure file.", "File Security Processing: TxSiteDataMerge");
                }
            }
            else
            {
                TxMessageDialog.Show("File name is null or empty.", "Null or Empty: TxSiteDataMerge");
            }
            return fileDataPath;
        }

        /// <summary>
        /// Returns the lowest free value of fieldName in tableName at or above currentCounter and
        /// records that value plus one in SY00_LAST for the counter type param. The SQL finds
        /// values whose predecessor is missing and takes the highest lower value plus one as the
        /// gap start. Example with values 1, 2, 3, 6, 7: current 2 gives 4. Current 5 finds no gap
        /// start at or above 5, and since values at or above 5 exist, it gives MAX + 1 = 8. Current
        /// 10 gives 10.
        /// </summary>
        public static int getNextCounter(string param, string tableName, string fieldName, int currentCounter)
        {
            int nextCounter = 0;
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);

            string sqlCommand = @"  DECLARE @GAP INT
                                DECLARE @CURRENT INT SET @CURRENT=" + currentCounter.ToString() + @"

                                SET @GAP = (SELECT TOP 1 GAPSTART 
                                FROM (	SELECT GapStart = ISNULL((SELECT MAX(lo." + fieldName + "+1) FROM " + tableName + @" lo WHERE lo." + fieldName + " < hi." + fieldName + @"),1),GapEnd = hi." + fieldName + @" - 1  
		                                FROM " + tableName + @" hi
		                                WHERE hi." + fieldName + " NOT IN (SELECT " + fieldName + " + 1 FROM " + tableName + ") AND hi." + fieldName + " > (SELECT MIN(" + fieldName + ") FROM " + tableName + @")
                                )X WHERE GapStart >=@CURRENT  order by gapStart asc)
        
                                IF(@GAP IS NULL)
                                BEGIN
                                    IF NOT EXISTS(SELECT * FROM " + tableName + " WHERE " + fieldName + @" >= @CURRENT)
                                        BEGIN SET @GAP = @CURRENT END
                                    ELSE
                                        BEGIN SET @GAP = (SELECT MAX(" + fieldName + ") + 1 FROM " + tableName + @") END
                                END
                                SELECT @GAP";

            // SY00 is updated only when the query returns a value; otherwise 0 is returned and
            // nothing is written.
            object o = db.ExecuteScalar(sqlCommand);
            if (o != System.DBNull.Value)
            {
                nextCounter = Convert.ToInt32(o);
                db.ExecuteSqlNonQuery("UPDATE SY00 SET SY00_LAST=" + (nextCounter + 1).ToString() + " WHERE SY00_TYPE='" + SqlQuote(param) + "'");
            }
            return nextCounter;
        }

        /// <summary>
        /// Deletes RM03a rows whose log IDs belong to RM03 entries on that date and route with a
        /// sequence between seq1 and seq2 inclusive. Unlike most methods here, this connection also
        /// passes the SSPI security flag.
        /// </summary>
        public static void ClearTempProductionStats(DateTime date, int route, decimal seq1, decimal seq2)
        {
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, User.bUseSSPISecurity);
            db.ExecuteSqlNonQuery(@"DELETE FROM RM03a WHERE RM03a_LOGID IN (SELECT RM03_LOGID FROM RM03 WHERE
                RM03_DATE = '" + date.ToShortDateString() + "' and RM03_ROUT = " + route + " and RM03_SEQU >= " + seq1 + " and RM03_SEQU <= " + seq2 + ")");
        }


        /// <summary>
        /// The thousands part of the route number must equal the weekday in GetDOW numbering. For
        /// example, route 3005 expects a Wednesday (3), and a Thursday date (4) triggers the
        /// warning. A mismatch only shows a message; callers carry on.
        /// </summary>
        public static void ValidateDateRoute(int route, DateTime date)
        {
            int numRoute = route / 1000;
            int dow = date.DayOfWeek.GetHashCode();
            if (dow == 0)
                dow = 7;
            if (numRoute != dow)
            {
                TxMessageDialog.Show("Route date and route number mismatch: " + date.ToShortDateString() + " - " + route.ToString() + "\n Please contact MELTEREN!", "WARNING");
            }
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, for example
        /// it's becomes it''s. A null value becomes an empty string.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

    }
}
