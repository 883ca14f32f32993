/*
 * Gathers static helpers used across the program. Two CSV exporters write a grid's or a table's
 * rows with quote and comma handling. An Open XML writer builds a workbook and picks a number,
 * date or text style for each cell, and a CSV importer reads a file back into a DataTable of
 * string columns. Other helpers build decimal ranges, turn '#RRGGBB' strings into colors, and
 * compute a drawing order for nested zones. The zone methods query or update zone assignments
 * through the Database class, and each call opens a connection to the company database named from
 * the static User fields.
 */
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MelveZo
{
    public static partial class CommonUtility
    {

        #region Variable Declarations
        //Regular expression to validate an email address
        public static string EmailRegex = @"^([\w-\.+_#$%&*~]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]+|[0-9]{1,3})(\]?)$";

        //Flags holding the Record is Selected or not
        private static bool flagCust = true;
        private static bool flagSite = true;
        private static bool flagServ = true;

        //Flags for the service address and closed display options
        private static bool flagServiceAddresses = false;
        /// <summary>
        /// These flags are static, so one value is held for the whole process and shared by every
        /// member of this partial class.
        /// </summary>
        private static bool flagDisplayClosed = false;

        /// <summary>
        /// Explicit values fix the integer each member has when cast to or from int, so reordering
        /// the members does not change them.
        /// </summary>
        public enum RoundTo
        {
            Nearest_Dollar = 0,
            Nearest_50_Cents = 1,
            Nearest_10_Cents = 2,
            Nearest_Cent = 3
        }

        /// <summary>
        /// Its members also carry explicit values, so casting 1 to this type always yields
        /// Round_Up.
        /// </summary>
        public enum RoundingType
        {
            Round_Up_Down = 0,
            Round_Up = 1,
            Round_Down = 2
        }

        #endregion

        #region Public functions

        /// <summary>
        /// Writes one header line from the table style's header texts, then one line per row,
        /// reading each value by the column's mapping name. A column with an empty mapping name
        /// gets an empty field. Returns false for an empty file name or when any step throws, and
        /// true otherwise.
        /// </summary>
        public static bool ExportGridToCsv(DataGridTableStyle dgTableStyle, DataView dvGridDataSource, string strFileName)
        {
            #region Validations ( length of filename )

            // A null name throws here, outside the try, so the exception reaches the caller
            // instead of returning false.
            if (strFileName.Length == 0)
                return false;

            #endregion

            try
            {
                //
                // Loading status of file getting created.
                // 

                using (new StatusDialog.LaunchStatus("Creating CSV File " + strFileName + "...", 0, dvGridDataSource.Count))
                {

                    #region Variable declarations.

                    StreamWriter objTextWriter = new StreamWriter(strFileName);
                    // The column count comes from the table style, so only styled columns are
                    // exported, in the style's order.
                    int iTotalCols = dgTableStyle.GridColumnStyles.Count;

                    #endregion

                    #region Write CSV header line ( all Column Names )

                    // Every header and value is followed by a comma, so each line ends with a
                    // trailing comma; e.g. headers Name and Qty give 'Name,Qty,'.
                    for (int icol = 0; icol < iTotalCols; icol++)
                    {
                        objTextWriter.Write(dgTableStyle.GridColumnStyles[icol].HeaderText + ",");
                    }

                    objTextWriter.WriteLine();

                    #endregion

                    #region Write CSV file contents,  values from dataview to textwriter

                    for (int i = 0; i < dvGridDataSource.Table.Rows.Count; i++)
                    {
                        for (int icol = 0; icol < iTotalCols; icol++)
                        {

                            string strMapping = dgTableStyle.GridColumnStyles[icol].MappingName;
                            if (!string.IsNullOrEmpty(strMapping))
                            {
                                string strValue = dvGridDataSource[i][strMapping].ToString();

                                #region Checks for the " , " (space and carriage return characters  in the string.

                                #region Replace " with ""
                                // Quotes are doubled before any wrapping, so the added wrapping
                                // quotes are the only single ones; e.g. 5" pipe, 2m becomes 5""
                                // pipe, 2m and then "5"" pipe, 2m".
                                if (strValue.Contains("\""))
                                { strValue = strValue.Replace("\"", "\"\""); }
                                #endregion

                                if (strValue.Contains(","))
                                { strValue = string.Format("\"{0}\"", strValue); }

                                if (strValue.Contains((Environment.NewLine)))
                                { strValue = string.Format("\"{0}\"", strValue); }
                                #endregion

                                objTextWriter.Write(strValue + ",");
                            }
                            else
                                objTextWriter.Write(",");
                        }
                        objTextWriter.WriteLine();
                    }

                    #endregion

                    #region Close the opned file

                    objTextWriter.Close();

                    #endregion
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the same line format as ExportGridToCsv, but the headers are the table's column
        /// names and every column is written by position. Values are read through the table's
        /// DefaultView, so that view's sort order decides the row order.
        /// </summary>
        public static bool ExportDatasetTabletoCSV(DataTable dt, string strFileName)
        {
            #region Validations ( length of filename )

            if (strFileName.Length == 0)
                return false;

            var dataView = dt.DefaultView;

            #endregion
            try
            {
                //
                // Loading status of file getting created.
                // 

                using (new StatusDialog.LaunchStatus("Creating CSV File " + strFileName + "...", 0, dataView.Count))
                {

                    #region Variable declarations.

                    StreamWriter objTextWriter = new StreamWriter(strFileName);
                    // All DataTable columns are exported, in column order, with no mapping step.
                    int iTotalCols = dt.Columns.Count;

                    #endregion

                    #region Write CSV header line ( all Column Names )

                    for (int icol = 0; icol < iTotalCols; icol++)
                    {
                        objTextWriter.Write(dt.Columns[icol].ColumnName + ",");
                    }

                    objTextWriter.WriteLine();

                    #endregion

                    #region Write CSV file contents,  values from dataview to textwriter

                    for (int i = 0; i < dataView.Table.Rows.Count; i++)
                    {
                        for (int icol = 0; icol < iTotalCols; icol++)
                        {
                            // A DBNull value converts to an empty string here, which gives an
                            // empty field between the commas.
                            string strValue = dataView[i][icol].ToString();

                            #region Checks for the " , " (space and carriage return characters  in the string.

                            #region Replace " with ""
                            if (strValue.Contains("\""))
                            { strValue = strValue.Replace("\"", "\"\""); }
                            #endregion

                            if (strValue.Contains(","))
                            { strValue = string.Format("\"{0}\"", strValue); }
                            if (strValue.Contains((Environment.NewLine)))
                            { strValue = string.Format("\"{0}\"", strValue); }
                            #endregion

                            objTextWriter.Write(strValue + ",");
                        }
                        objTextWriter.WriteLine();
                    }

                    #endregion

                    #region Close the opned file

                    objTextWriter.Close();

                    #endregion
                }
            }
            catch
            {
                return false;
            }
            return true;
        }



        /// <summary>
        /// Builds a one-sheet workbook at outputPath with Open XML. The sheet is named after
        /// table.TableName, the first row holds bold, centred column names, and each following row
        /// holds one cell per column. Returns true once the document is closed, and false if any
        /// step throws.
        /// </summary>
        public static bool WriteExcelFile(string outputPath, DataTable table)
        {
            try
            {
                #region Create Workbook
                using (DocumentFormat.OpenXml.Packaging.SpreadsheetDocument document 
                    = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.
                    Create(outputPath, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
                {

                    DocumentFormat.OpenXml.Packaging.WorkbookPart workbookPart = document.AddWorkbookPart();
                    workbookPart.Workbook = new DocumentFormat.OpenXml.Spreadsheet.Workbook();

                    DocumentFormat.OpenXml.Packaging.WorksheetPart workbookworksheetPart = workbookPart.AddNewPart<DocumentFormat.OpenXml.Packaging.
                        WorksheetPart>();

                    var sheetData = new DocumentFormat.OpenXml.Spreadsheet.SheetData();
                    workbookworksheetPart.Worksheet = new DocumentFormat.OpenXml.Spreadsheet.Worksheet(sheetData);
                    DocumentFormat.OpenXml.Spreadsheet.Sheets sheets = workbookPart.Workbook.AppendChild<DocumentFormat.OpenXml.Spreadsheet.Sheets>
                        (new DocumentFormat.OpenXml.Spreadsheet.Sheets());
                    // The relationship id and SheetId 1 tie this sheet entry to the single
                    // worksheet part created above.
                    var sheet = new DocumentFormat.OpenXml.Spreadsheet.Sheet()
                    {
                        Id = workbookPart.GetIdOfPart(workbookworksheetPart),
                        SheetId = 1,
                        Name = table.TableName
                    };

                    sheets.Append(sheet);

                    #region Create Style Sheet

                    
                    // The styles part must exist before workbookPart.WorkbookStylesPart is read
                    // below, where the stylesheet is assigned and saved.
                    document.WorkbookPart.AddNewPart<DocumentFormat.OpenXml.Packaging.WorkbookStylesPart>();

                    DocumentFormat.OpenXml.Spreadsheet.Stylesheet styleSheet = new DocumentFormat.OpenXml.Spreadsheet.Stylesheet();

                    //Ceate Fonts
                    DocumentFormat.OpenXml.Spreadsheet.Font defaultFont = new DocumentFormat.OpenXml.Spreadsheet.Font();

                    // Font order matters: position 0 is the default font and position 1 is the
                    // bold font that headerFormat selects with FontId 1.
                    DocumentFormat.OpenXml.Spreadsheet.Font boldFont = new DocumentFormat.OpenXml.Spreadsheet.Font();
                    DocumentFormat.OpenXml.Spreadsheet.Bold headerFontBold = new DocumentFormat.OpenXml.Spreadsheet.Bold();
                    boldFont.Append(headerFontBold);

                    DocumentFormat.OpenXml.Spreadsheet.Fonts fonts = new DocumentFormat.OpenXml.Spreadsheet.Fonts();
                    fonts.Append(defaultFont);
                    fonts.Append(boldFont);

                    //Create Fill
                    DocumentFormat.OpenXml.Spreadsheet.Fill fill = new DocumentFormat.OpenXml.Spreadsheet.Fill();
                    DocumentFormat.OpenXml.Spreadsheet.Fills fills = new DocumentFormat.OpenXml.Spreadsheet.Fills();
                    fills.Append(fill);

                    //Create Border
                    DocumentFormat.OpenXml.Spreadsheet.Border border = new DocumentFormat.OpenXml.Spreadsheet.Border();
                    DocumentFormat.OpenXml.Spreadsheet.Borders borders = new DocumentFormat.OpenXml.Spreadsheet.Borders();
                    borders.Append(border);

                    //Create Alignment Class object
                    DocumentFormat.OpenXml.Spreadsheet.Alignment alignment1 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Center, Vertical = DocumentFormat.OpenXml.Spreadsheet.VerticalAlignmentValues.Center };

                    //Creat Cell Format
                    DocumentFormat.OpenXml.Spreadsheet.CellFormat defaultFormat = new DocumentFormat.OpenXml.Spreadsheet.CellFormat()
                    {
                        FormatId = 0U,
                        FillId = 0U,
                        BorderId = 0U
                    };


                    // The header format combines the bold font with centred horizontal and
                    // vertical alignment.
                    DocumentFormat.OpenXml.Spreadsheet.CellFormat headerFormat = new DocumentFormat.OpenXml.Spreadsheet.CellFormat(alignment1)
                    {
                        FontId = 1U,
                    };

                    // NumberFormatId 3, 4 and 22 refer to built-in spreadsheet number formats, so
                    // no custom NumberingFormats element is written.
                    DocumentFormat.OpenXml.Spreadsheet.CellFormat intFormat = new DocumentFormat.OpenXml.Spreadsheet.CellFormat()
                    {
                        FormatId = 0U,
                        FillId = 0U,
                        BorderId = 0U,
                        NumberFormatId = 3
                    };
                    DocumentFormat.OpenXml.Spreadsheet.CellFormat doubleFormat = new DocumentFormat.OpenXml.Spreadsheet.CellFormat()
                    {
                        FormatId = 0U,
                        FillId = 0U,
                        BorderId = 0U,
                        NumberFormatId = 4
                    };

                    DocumentFormat.OpenXml.Spreadsheet.CellFormat dateFormat = new DocumentFormat.OpenXml.Spreadsheet.CellFormat()
                    {
                        FormatId = 0U,
                        FillId = 0U,
                        BorderId = 0U,
                        NumberFormatId = 22
                    };

                    // The append order sets the style index each cell uses: 0 default, 1 header, 2
                    // integer, 3 double, 4 date. Reordering these lines changes how every cell is
                    // displayed.
                    DocumentFormat.OpenXml.Spreadsheet.CellFormats cellFormats = new DocumentFormat.OpenXml.Spreadsheet.CellFormats();
                    cellFormats.Append(defaultFormat);
                    cellFormats.Append(headerFormat);
                    cellFormats.Append(intFormat);
                    cellFormats.Append(doubleFormat);
                    cellFormats.Append(dateFormat);

                    styleSheet.AppendChild(fonts);
                    styleSheet.AppendChild(fills);
                    styleSheet.AppendChild(borders);
                    styleSheet.AppendChild(cellFormats);

                    // Save styles into workbook
                    workbookPart.WorkbookStylesPart.Stylesheet = styleSheet;
                    workbookPart.WorkbookStylesPart.Stylesheet.Save();
                    #endregion

                    DocumentFormat.OpenXml.Spreadsheet.Row welcomeHeaderRow = new DocumentFormat.OpenXml.Spreadsheet.Row();
                    List<String> columnNames = new List<string>();
                    // One header cell per DataColumn is added in column order, with string type
                    // and style 1.
                    foreach (System.Data.DataColumn col in table.Columns)
                    {
                        columnNames.Add(col.ColumnName);
                        DocumentFormat.OpenXml.Spreadsheet.Cell headerCell = new DocumentFormat.OpenXml.Spreadsheet.Cell();
                        headerCell.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String;
                        headerCell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(col.ColumnName);
                        headerCell.StyleIndex = 1;
                        welcomeHeaderRow.AppendChild(headerCell);
                    }
                    sheetData.AppendChild(welcomeHeaderRow);

                    foreach (System.Data.DataRow dsrow in table.Rows)
                    {
                        DocumentFormat.OpenXml.Spreadsheet.Row newRow = new DocumentFormat.OpenXml.Spreadsheet.Row();
                        for (int colu = 0; colu < dsrow.Table.Columns.Count; colu++)
                        {
                            DocumentFormat.OpenXml.Spreadsheet.Cell cell = new DocumentFormat.OpenXml.Spreadsheet.Cell();
                            DocumentFormat.OpenXml.Spreadsheet.CellValues cellDataType;
                            string cellValue = "";
                            int dti;
                            // Each value is classified by its text, trying int, then double, then
                            // date, and falling back to string. With a culture that uses '.' as
                            // the decimal sign, "42" becomes a number with style 2 and "3.5" a
                            // number with style 3. "abc" becomes a string with style 0, and so
                            // does DBNull, whose text is empty.
                            if (Int32.TryParse(dsrow[colu].ToString(), out dti))
                            {
                                cellDataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number;
                                cellValue = dsrow[colu].ToString();
                                cell.DataType = cellDataType;
                                cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(cellValue);
                                cell.StyleIndex = 2U;
                            }
                            else
                            {
                                double dtd;
                                if (Double.TryParse(dsrow[colu].ToString(), out dtd))
                                {
                                    cellDataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number;
                                    // Convert.ToString writes the parsed double back in the
                                    // current culture, so the stored text can differ from the
                                    // source; e.g. "3.50" is written as 3.5.
                                    cellValue = Convert.ToString(dtd);
                                    cell.DataType = cellDataType;
                                    cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(cellValue);
                                    cell.StyleIndex = 3U;
                                }
                                else
                                {
                                    DateTime dt;
                                    if (DateTime.TryParse(dsrow[colu].ToString(), out dt))
                                    {
                                        // A date is written as its current-culture ToString text,
                                        // with the Date data type and style 4.
                                        cellValue = dt.ToString();
                                        cellDataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Date;
                                        cell.DataType = cellDataType;
                                        cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(cellValue);
                                        cell.StyleIndex = 4U;
                                    }
                                    else
                                    {
                                        cellDataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String;
                                        cellValue = dsrow[colu].ToString();
                                        cell.DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String;
                                        cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(cellValue);
                                        cell.StyleIndex = 0U;

                                    }
                                }
                            }                            
                            newRow.AppendChild(cell);
                        }
                        sheetData.AppendChild(newRow);
                    }
                    workbookPart.Workbook.Save();
                    
                    document.Close();
                }

                
                #endregion
                return true;



            }
            catch (Exception ex)
            {
                return false;
            }
        }



        #endregion

        #region csv To datatable

        /// <summary>
        /// function to import csv file to data table
        /// </summary>
        /// <param name="csv_file_path"> input csv file </param>
        /// <returns> return data table </returns>
        public static DataTable ImportDataTableFromCSVFile(string csv_file_path)
        {
            // The table is created outside the try so it is returned even when reading fails. A
            // missing file leaves it empty, and a bad record leaves only the rows read before it.
            DataTable csvData = new DataTable();
            try
            {

                using (TextFieldParser csvReader = new TextFieldParser(csv_file_path))
                {
                    // Fields are comma-delimited and may be quoted, so a doubled quote inside a
                    // quoted field reads as one quote, matching how the exporters above escape
                    // values.
                    csvReader.SetDelimiters(new string[] { "," });
                    csvReader.HasFieldsEnclosedInQuotes = true;
                    //read columns from CSV file
                    string[] colFields = csvReader.ReadFields();

                    //add columns to data table
                    foreach (string column in colFields)
                    {

                        // The first record names the columns, and a DataColumn built from only a
                        // name is typed as string. Files from the exporters end every line with a
                        // comma, so the header and each record carry one extra empty field at the
                        // end.
                        DataColumn dc = new DataColumn(column);
                        dc.AllowDBNull = true;
                        csvData.Columns.Add(dc);

                    }



                    //Read data add to data table.
                    //while not end of file
                    while (!csvReader.EndOfData)
                    {
                        // A record with more fields than columns makes Rows.Add throw, which ends
                        // the import through the catch. A shorter record fills the leading columns
                        // and leaves the rest null.
                        string[] fieldData = csvReader.ReadFields();
                        //Making empty value as null
                        for (int i = 0; i < fieldData.Length; i++)
                        {
                            // Empty fields become null so that Rows.Add stores them as DBNull
                            // rather than as empty strings.
                            if (fieldData[i] == "")
                            {
                                fieldData[i] = null;
                            }

                        }
                        csvData.Rows.Add(fieldData);
                    }
                }
            }
            catch (System.Exception ex)
            { }
            return csvData;
        }

        #endregion

        #region Public functions

        //Method to create datarange
        public static IEnumerable<decimal> Range(decimal start, decimal max, decimal step)
        {
            // Returns the lazy sequence from RangeIterator, so nothing is computed until the
            // caller enumerates it.
            return RangeIterator(start, max, step);
        }

        //Method to create datarange
        public static IEnumerable<decimal> RangeIterator(decimal start, decimal max, decimal step)
        {
            // The counter starts at 0, not at start, so max bounds the distance from start rather
            // than the last value. For example, start 5, max 1 and step 0.25 yield 5, 5.25, 5.5
            // and 5.75. A step of zero or less never reaches max, so the loop does not end, and a
            // max of zero or less yields nothing.
            for (decimal current = 0; current < max; current += step)
            {
                yield return (start + current);
            }
        }

        //Method to convery hexa decimal number to R,G,B value
        public static System.Drawing.Color GetSystemDrawingColorFromHexString(string hexString)
        {
            // The Substring offsets take the '#' to be the first character; e.g. "#1A2B3C" gives
            // red 26, green 43 and blue 60. Text that does not match falls through to black.
            if (Regex.IsMatch(hexString, @"[#]([0-9]|[a-f]|[A-F]){6}\b"))
            {
                int red = int.Parse(hexString.Substring(1, 2), NumberStyles.HexNumber);
                int green = int.Parse(hexString.Substring(3, 2), NumberStyles.HexNumber);
                int blue = int.Parse(hexString.Substring(5, 2), NumberStyles.HexNumber);
                // The three-argument FromArgb gives a fully opaque color.
                return System.Drawing.Color.FromArgb(red, green, blue);

            }
            return System.Drawing.Color.Black;
        }

        //Method to Place records in the order
        public static DataView SetDrawingOrder(DataView view)
        {


            // A sorted copy of the table serves as a lookup by ZONEH_CODE through Find, while ORD
            // is written on the rows of the passed view. The copy keeps the old ORD values and is
            // not updated.
            DataView dvzone = view.Table.Copy().AsDataView();
            dvzone.Sort = "ZONEH_CODE";

            int iordercount;
            string sParentZone;

            foreach (DataRowView drv in view)
            {

                // Only rows with ZONEH_TYPE 1 get an ORD, and the column must hold a boxed int for
                // this cast to succeed. Rows of other types keep their ORD.
                if ((int)drv["ZONEH_TYPE"] == 1)
                {
                    if (drv["ZONEH_PARENT"] == DBNull.Value)
                    {
                        drv["ORD"] = 1;
                        continue;
                    }
                    else
                    {
                        // ORD counts levels from the top: a zone without a parent gets 1, and each
                        // ancestor that has a parent of its own adds one. For C under B under
                        // top-level A, the count starts at 2 with parent B. B's parent A is set,
                        // giving 3, and A has no parent, so C gets 3.
                        iordercount = 2;

                        sParentZone = drv["ZONEH_PARENT"].ToString();
                        // Every parent code must exist in the copy, because if Find returns -1 the
                        // indexer throws. A chain of parents that loops back on itself never ends.
                        while (dvzone[dvzone.Find(sParentZone)]["ZONEH_PARENT"] != DBNull.Value)
                        {
                            iordercount++;
                            sParentZone = dvzone[dvzone.Find(sParentZone)]["ZONEH_PARENT"].ToString();
                            continue;
                        }

                        drv["ORD"] = iordercount;
                    }

                }
            }



            // AcceptChanges commits the ORD edits so the rows report as unchanged. The same view
            // is returned, not a new one.
            view.Table.AcceptChanges();
            return view;
        }

        //Method to Aplly zones to all customer sites.
        public static void UpdateZonesForAllSitesBasedOnGridAreas()
        {
            // Each call opens its own Database on the company database whose name is built from
            // User.strLoggedInCompanyCode.
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, "MELTEREN_" + User.strLoggedInCompanyCode + "_COMP");



            // This updates every CM04 site whose end date is empty or later than now. Its zone
            // comes from the RM08 grid cell matching its map, column and row. A ZONED row for that
            // map and area name wins, then one for the map alone, then the row with both values
            // null. Only active zones are assigned, and a site whose current zone is an active
            // type-1 zone keeps it.
            string sSQL = @"    UPDATE CM04 SET CM04_ZONE = ZONEH_CODE FROM CM04, ( SELECT Z1.ZONEH_CODE, CM04_CUST AS CUST, CM04_SITE AS SSIT FROM CM04
                INNER JOIN RM08 ON RM08_MCOL = CM04_MCOL AND RM08_MROW = CM04_MROW AND RM08_MAP = CM04_MAP 
                LEFT OUTER JOIN ZONED A ON A.ZONED_VAL1 = CM04_MAP AND A.ZONED_VAL2 = RM08_NAME
                LEFT OUTER JOIN ZONED B ON B.ZONED_VAL1 = CM04_MAP AND B.ZONED_VAL2 IS NULL 
                LEFT OUTER JOIN ZONED C ON C.ZONED_VAL1 IS NULL AND C.ZONED_VAL2 IS NULL
                LEFT OUTER JOIN ZONEH Z1 ON Z1.ZONEH_CODE = ISNULL(A.ZONED_LINK, ISNULL(B.ZONED_LINK, C.ZONED_LINK)) 
                LEFT OUTER JOIN ZONEH Z2 ON Z2.ZONEH_CODE = CM04_ZONE AND Z2.ZONEH_ACTIVE = 1
                WHERE Z1.ZONEH_ACTIVE = 1 AND ISNULL(Z2.ZONEH_TYPE, 0) <> 1)AA WHERE CUST = CM04_CUST AND SSIT = CM04_SITE AND ISNULL(CM04_EDTE, '01/01/2050') > getdate() ";

            db.ExecuteSqlNonQuery(sSQL);
        }

        //Method to check the grid address and return single zone code
        public static string GetZoneCode(string map, string col, string row)
        {
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, "MELTEREN_" + User.strLoggedInCompanyCode + "_COMP");


            string retVal = "";

            // Nulls become empty strings and each single quote is doubled, because the values are
            // concatenated into SQL string literals.
            string safeMap = (map ?? "").Replace("'", "''");
            string safeCol = (col ?? "").Replace("'", "''");
            string safeRow = (row ?? "").Replace("'", "''");

            // Uses the same precedence as UpdateZonesForAllSitesBasedOnGridAreas: map plus area
            // name, then map only, then the row with both values null. Only an active zone's code
            // is returned.
            string sSQL = "SELECT ZONEH_CODE FROM (SELECT * FROM RM08 WHERE RM08_MCOL = '" + safeCol + "' AND RM08_MROW = '" + safeRow + "' AND RM08_MAP = '" + safeMap + @"')RM08
                        LEFT OUTER JOIN ZONED A ON A.ZONED_VAL1 = '" + safeMap + @"' AND A.ZONED_VAL2 = RM08_NAME
                        LEFT OUTER JOIN ZONED B ON B.ZONED_VAL1 = '" + safeMap + @"' AND B.ZONED_VAL2 IS NULL 
                        LEFT OUTER JOIN ZONED C ON C.ZONED_VAL1 IS NULL AND C.ZONED_VAL2 IS NULL
                        LEFT OUTER JOIN ZONEH ON ZONEH_CODE = ISNULL(A.ZONED_LINK, ISNULL(B.ZONED_LINK, C.ZONED_LINK)) WHERE ZONEH_ACTIVE = 1 ";

            object val = db.ExecuteScalar(sSQL);
            // When there is no match or the zone code is null, the empty string is returned.
            if (val != null && val != DBNull.Value)
            {
                retVal = val.ToString();
            }
            return retVal;
        }



        /// <summary>
        /// Maps the counts of active zones to a code: 0 when there are no active type-1 or type-2
        /// zones, 1 when only type 1 exists, 2 when only type 2 exists, and 3 when both do. For
        /// example, 4 of type 1 and 0 of type 2 give 1.
        /// </summary>
        public static int GetZonePricingTypeUsed()
        {
            int retVal = 0;

            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, "MELTEREN_" + User.strLoggedInCompanyCode + "_COMP");

            int icitycount = db.GetRecordCount("ZONEH WHERE ZONEH_TYPE = 1 AND ZONEH_ACTIVE = 1");
            int istatecount = db.GetRecordCount("ZONEH WHERE ZONEH_TYPE = 2 AND ZONEH_ACTIVE = 1");

            if ((icitycount + istatecount) == 0)
            {
                retVal = 0;
            }
            else if (icitycount == 0)
            {
                retVal = 2;
            }
            else if (istatecount == 0)
            {
                retVal = 1;
            }
            else
            {
                retVal = 3;
            }

            return retVal;
        }

        /// <summary>
        /// A plain value type grouping the Date, Service, Site, DayOfWeek, Route, Sequence and Time
        /// fields. Being a struct, it is copied on assignment, so changing a copy leaves the
        /// original unchanged.
        /// </summary>
        public struct NEXTSERVICE
        {
            public DateTime Date;
            public int Service;
            public int Site;
            public string DayOfWeek;
            public int Route;
            public decimal Sequence;
            public DateTime Time;
        }

        #endregion
    }
}
