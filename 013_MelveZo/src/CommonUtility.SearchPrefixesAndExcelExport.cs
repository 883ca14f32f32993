/*
 * Tests search strings for tag prefixes, and exports a DataView to an Excel workbook through
 * late-bound COM automation. Most predicates do a case-insensitive substring match, so the tag may
 * appear anywhere in the string. The contract-note and customer-type checks are anchored to the
 * start instead. The export writes a header row and then one row per view row, formatting each
 * cell by its column type, and shows progress while it runs.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MelveZo.StatusDialog;

namespace MelveZo
{
    public static partial class CommonUtility
    {
        private static bool IsAlphaCode(string strSearch)
        {
            // The pattern has no regex metacharacters, so this is a plain case-insensitive
            // "contains" test: both "alpha:123" and "x ALPHA:1" match.
            return Regex.IsMatch(strSearch, "ALPHA:", RegexOptions.IgnoreCase);
        }

        private static bool IsContainerNumber(string strSearch)
        {
            return Regex.IsMatch(strSearch, "CO:", RegexOptions.IgnoreCase);
        }

        private static bool IsChequeNumber(string strSearch)
        {
            return Regex.IsMatch(strSearch, "CH:", RegexOptions.IgnoreCase);
        }

        private static bool IsCreditCardNumber(string strSearch)
        {
            return Regex.IsMatch(strSearch, "CC:", RegexOptions.IgnoreCase);
        }

        private static bool IsBankAccountNumber(string strSearch)
        {
            return Regex.IsMatch(strSearch, "BA:", RegexOptions.IgnoreCase);
        }

        private static bool IsBusinessCode(string strSearch)
        {
            return Regex.IsMatch(strSearch, "BU:", RegexOptions.IgnoreCase);
        }

        private static bool IsServiceType(string strSearch)
        {
            return Regex.IsMatch(strSearch, "ST:", RegexOptions.IgnoreCase);
        }

        private static bool IsBillingCycle(string strSearch)
        {
            return Regex.IsMatch(strSearch, "BI:", RegexOptions.IgnoreCase);
        }

        private static bool IsSalesRep(string strSearch)
        {
            return Regex.IsMatch(strSearch, "SR:", RegexOptions.IgnoreCase);
        }

        private static bool IsContractNote(string strSearch)
        {
            // Both alternatives are anchored with ^, so "N:" must start the string, either on its
            // own or after the "Contract Note = " label. A mid-string "N:" does not match.
            return (Regex.IsMatch(strSearch, "^N:", RegexOptions.IgnoreCase) || (Regex.IsMatch(strSearch, "^Contract Note = N:", RegexOptions.IgnoreCase)));
        }

        private static bool IsCustomerType(string strSearch)
        {
            // Anchored like IsContractNote, so "T:" counts only at the start of the string or
            // right after the "Customer Type = " label.
            return (Regex.IsMatch(strSearch, "^T:", RegexOptions.IgnoreCase) || (Regex.IsMatch(strSearch, "^Customer Type = T:", RegexOptions.IgnoreCase)));
        }

        private static bool IsCustomerName(string strSearch)
        {
            return Regex.IsMatch(strSearch, "NA:", RegexOptions.IgnoreCase);
        }

        public static bool ExportToXLSX(DataView dvData, string strFileName)
        {
            // An empty file name fails at once, before Excel is started.
            if (strFileName.Length == 0)
            {
                return false;
            }
            // Excel is reached only through its ProgID and dynamic calls, so the interop types are
            // used for enum constants alone.
            dynamic exlApp = Activator.CreateInstance(Type.GetTypeFromProgID("Excel.Application"));
            try
            {
                dynamic exlBook;

                exlBook = exlApp.Workbooks.Add(Type.Missing);

                dynamic exlSheet = exlBook.Sheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                // The sheet takes the table's name. If Excel rejects it, the catch below returns
                // false.
                exlSheet.Name = dvData.Table.TableName;

                int iRow = 0;

                using (LaunchStatus LS = new LaunchStatus("Creating Excel File " + strFileName + "...", 0, dvData.Count))
                {
                    for (int i = 0; i < dvData.Table.Columns.Count; i++)
                    {

                        // Excel cells are 1-based, so row 1 holds the headers and column index i
                        // maps to column i+1.
                        exlSheet.Cells[1, i + 1] = dvData.Table.Columns[i].ColumnName;
                    }
                    // Data starts on row 2, so view row i goes to sheet row i+2; for example, view
                    // row 0 lands on row 2.
                    for (int i = 0; i < dvData.Count; i++)
                    {
                        iRow += 1;

                        LS.Progress = iRow;

                        for (int j = 0; j < dvData.Table.Columns.Count; j++)
                        {
                            // Each cell's format is set before its value is written, so a "@" text
                            // format can keep strings such as leading-zero codes from being read
                            // as numbers.
                            if (dvData.Table.Columns[j].DataType == System.Type.GetType("System.Decimal"))
                            {
                                exlSheet.Range[exlSheet.Cells[i + 2, j + 1], exlSheet.Cells[i + 2, j + 1]].NumberFormat = "#,##0.00_);[Red](#,##0.00)";
                            }
                            else if (dvData.Table.Columns[j].DataType == System.Type.GetType("System.DateTime"))
                            {
                                exlSheet.Range[exlSheet.Cells[i + 2, j + 1], exlSheet.Cells[i + 2, j + 1]].NumberFormat = "mm-d-yy h:mm:ss AM/PM";
                            }
                            else if (dvData.Table.Columns[j].DataType == System.Type.GetType("System.String"))
                            {
                                exlSheet.Range[exlSheet.Cells[i + 2, j + 1], exlSheet.Cells[i + 2, j + 1]].NumberFormat = "@";
                            }
                            else if (dvData.Table.Columns[j].DataType == System.Type.GetType("System.Single"))
                            {
                                exlSheet.Range[exlSheet.Cells[i + 2, j + 1], exlSheet.Cells[i + 2, j + 1]].NumberFormat = "0.00%";
                            }
                            // Every value is written as its ToString() text. A DBNull value gives
                            // an empty string.
                            exlSheet.Cells[i + 2, j + 1] = dvData[i][j].ToString();
                        }
                    }

                    // EntireColumn.AutoFit sizes every column from 1 to the column count to its
                    // widest content.
                    exlSheet.Range[exlSheet.Cells[1, 1], exlSheet.Cells[dvData.Table.Rows.Count + 1, dvData.Table.Columns.Count]].EntireColumn.AutoFit();
                }
                exlBook.SaveAs(strFileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                exlBook.Close(Type.Missing, Type.Missing, Type.Missing);
            }
            catch
            {
                // Any COM or save failure is reported only as false. The finally block still quits
                // Excel, so no Excel process is left running.
                return false;
            }
            finally
            {
                exlApp.Quit();
            }
            return true;
        }
    }
}
