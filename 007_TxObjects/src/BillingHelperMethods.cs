/*
 * Works out the date a billing cycle runs up to for a given billing date. The code-based overload
 * loads the cycle's stored settings through TxBillingCycle and passes them to the second overload.
 * That overload starts from the cycle's anchor date and steps it forward in whole increments of
 * days, months or years. "ADVANCE" cycles step until they pass the billing date plus the
 * threshold; every other type steps only while a full increment still fits before that point.
 */
using System;
using System.Windows.Forms;

namespace TxObjects   
{
    public class BillingHelperMethods
    {
        public static DateTime GetBillToDate(string strCode, DateTime dtBillingDate)
        {
            TxBillingCycle cd = new TxBillingCycle(strCode);

            // Callers get MinValue when the code does not match exactly one cycle row, because the
            // TxBillingCycle constructor then sets Code to "-1".
            DateTime dtBillToDate = DateTime.MinValue;

            if (cd.Code != "-1")
            {
                dtBillToDate = GetBillToDate(cd.Type, cd.BillingDate, cd.Increment, cd.Unit, cd.Threshold, dtBillingDate);
            }
            return dtBillToDate;
        }

        public static DateTime GetBillToDate(string type, DateTime lastBillingDate, int increment, string unit, int threshold, DateTime dtBillingDate)
        {
            DateTime dtToDate = DateTime.MinValue;
            TimeSpan days = TimeSpan.MinValue;

            dtToDate = lastBillingDate;

            // ADVANCE example: anchor Jan 1, billing date Jan 10, threshold 5, unit D, increment
            // 7. The differences -9, -2 and 5 keep the loop going (5 is not above 5), Jan 22 gives
            // 12 and ends it, so Jan 22 is returned.
            if (type == "ADVANCE")
            {
                days = dtToDate.Subtract(dtBillingDate);
                // days.Days counts whole days and truncates toward zero, so a difference under one
                // day counts as 0.
                while (days.Days <= threshold)
                {
                    switch (unit)
                    {
                        case "D":

                            dtToDate = dtToDate.AddDays(increment);
                            break;
                        
                        case "M":

                            // date addition to take into account 'date overflow'
                            if (dtToDate.Day == DateTime.DaysInMonth(dtToDate.Year, dtToDate.Month))
                            {
                                // DateTime.AddMonths clamps to the target month's length, so Jan
                                // 31 plus one month is Feb 28 and a second step from there gives
                                // Mar 28. For that reason, dates already on their month's last day
                                // take this branch, and their result is passed through
                                // CommonUtility.GetLastDateinMonth.
                                dtToDate = dtToDate.AddMonths(increment);
                                dtToDate = MelveZo.CommonUtility.GetLastDateinMonth(dtToDate);
                            }
                            else
                            {

                                dtToDate = dtToDate.AddMonths(increment);
                            }

                            break;
                        
                        case "Y":

                            dtToDate = dtToDate.AddYears(increment);
                            break;
                    }

                    days = dtToDate.Subtract(dtBillingDate);
                }
            }
            else
            {
                // Only the local copy moves, because DateTime is a value type. Arrears example:
                // anchor Jan 1, billing date Jan 20, threshold 0, unit D, increment 7. The gap
                // goes 19 to Jan 8 (12) to Jan 15 (5), which is below 7, so Jan 15 is returned.
                dtBillingDate = dtBillingDate.AddDays(threshold);

                switch (unit)
                {
                    case "D":

                        days = dtBillingDate.Subtract(dtToDate);
                        while (days.Days >= increment)
                        {
                            dtToDate = dtToDate.AddDays(increment);
                            days = dtBillingDate.Subtract(dtToDate);
                        }
                        break;

                    case "M":

                        // Stepping repeats while CommonUtility.GetMonths, given the shifted
                        // billing date and the current to-date, returns at least one increment.
                        while (MelveZo.CommonUtility.GetMonths(dtBillingDate, dtToDate) >= increment)
                        {
                            // date addition to take into account 'date overflow'
                            if (dtToDate.Day == DateTime.DaysInMonth(dtToDate.Year, dtToDate.Month))
                            {
                                dtToDate = dtToDate.AddMonths(increment);
                                dtToDate = MelveZo.CommonUtility.GetLastDateinMonth(dtToDate);
                            }
                            else
                            {

                                dtToDate = dtToDate.AddMonths(increment);
                            }
                        }

                        break;

                    case "Y":

                        while (MelveZo.CommonUtility.GetYears(dtBillingDate, dtToDate) >= increment)
                        {
                            dtToDate = dtToDate.AddYears(increment);
                        }
                        break;
                }            
            }

            // In the arrears branch an unrecognised unit skips every case, so the anchor date
            // comes back unchanged.
            return dtToDate;
        }
    }
}
