/*
 * Prints a DataGrid's rows page by page through a PrintDocument, and exports its cells to a
 * tab-separated text file. On the first DrawDataGrid call, the paper size and margins fix how many
 * rows fit per page, the columns are trimmed to what fits across, and the pages are stored as
 * inclusive row and column ranges in pageInformation. Each call draws the page selected by the
 * public PageNumber and returns whether pages remain. DrawDataGrid does not change PageNumber, so
 * the caller steps it between calls. Drawing, page counts and GetUsedWidth share one row height
 * (font size plus kVerticalCellLeeway) and the same truncated column widths, so grid lines meet
 * the text they frame.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using MelveZo.MessageDialogs;

namespace TxInterface
{
    // Summary:
    //     Prints WinForm DataGrids with columns that need to be formatted.
    public class DataGridPrinter
    { 

      /// <summary>
      /// Holds the inclusive row and column index ranges for one printed page; an endRow below
      /// startRow means the page has no data rows.
      /// </summary>
      private struct SinglePageInformation 
      {
        public int startRow;
        public int endRow;
        public int startCol;
        public int endCol;
      }
      private const int kVerticalCellLeeway = 10;	//Here we just assume 10 is enough for vertical direction. A better
                      //approach is to get information about every Cell and calculate the size.
                      //But too complicated, maybe we can consider later.
      private int PageWidth = -1;
      /// <summary>
      /// PageHeight, like PageWidth above, is reset on every DrawDataGrid call from the paper size,
      /// with width and height swapped in landscape; TopMargin is set only once and includes one
      /// extra row for the page number.
      /// </summary>
      private int PageHeight = -1;
      private int TopMargin = -1;
      private int BottomMargin = -1;
      private System.Drawing.Printing.PrintDocument ThePrintDocument = null;
      //Using the DataSource isn't possible, since it might be unavailable (no .Set methods)
      private System.Data.DataTable TheTable = null;
      private TxDataGrid TheDataGrid = null;
      public int RowCount = 0;
      public System.Drawing.Font PrintFont = null;
      /// <summary>
      /// 1-based index of the page to draw; every drawing method reads pageInformation[PageNumber -
      /// 1].
      /// </summary>
      public int PageNumber = 1;
      /// <summary>
      /// Grid scroll state captured at construction; calculateHorzintalPages may move
      /// Fistvisiblecolumn past a mostly hidden column, and VScrollPos becomes the first printed
      /// row.
      /// </summary>
      private int Fistvisiblecolumn = 0;
      private int Visiblecolumncount = 0; 
      private int VScrollPos = 0; 
      private int HScrollPos = 0;
      public ImageList imageList;
      public Image flag_image;

      public ArrayList Lines = new ArrayList();
      /// <summary>
      /// new Decimal(10,0,0,false,1) is 10 scaled by one decimal place, i.e. 1.0; each column width
      /// is multiplied by it and truncated to int.
      /// </summary>
      public Decimal WidthCompensation = new Decimal(10,0,0,false, 1);     // Change to any number you like. this variable is used to compensate for each cell's width to avoid overlapping.
      /// <summary>
      /// Row-major page table indexed by HorzColList.Count * verticalBand + horizontalBand, built
      /// once by calculatePagesInformation.
      /// </summary>
      private SinglePageInformation[] pageInformation;
      /// <summary>
      /// Each entry is the last column index, inclusive, of a horizontal band; VertRowList holds
      /// the last row index of each vertical band.
      /// </summary>
      private ArrayList HorzColList = null;
      private ArrayList VertRowList = null;
      /// <summary>
      /// Lets the page layout run only on the first DrawDataGrid call, so later page setting
      /// changes do not alter the page table.
      /// </summary>
      private bool preSetFlag = false;

      private GridColumnStylesCollection gcsc = null;
      /// <summary>
      /// A non-empty value means rows are printed from a filtered, sorted Select instead of
      /// TheTable.Rows in order.
      /// </summary>
      private string SortBy = "";
      private int usedWidth = -1;

      //==================================================================================
      public DataGridPrinter(TxDataGrid aGrid, PrintDocument aPrintDocument, DataTable aTable, ImageList imageList, string aSort)
      {
        // Scroll position and visible columns are read here, so the printout follows the grid's
        // view at the time the printer is created, not when printing starts.
        this.imageList = imageList;
        TheDataGrid = aGrid;
        ThePrintDocument = aPrintDocument;
        TheTable = aTable;
        PrintFont = TheDataGrid.Font;
        SortBy = aSort;
        // Replaces the grid font assigned just above; all row heights and page number sizes use
        // this 8-point font.
        PrintFont = new Font("Tahoma", 8, FontStyle.Regular);

        Fistvisiblecolumn = TheDataGrid.FirstVisibleColumn; 
        Visiblecolumncount = TheDataGrid.VisibleColumnCount; 
        VScrollPos = TheDataGrid.VScrollPosition; 
        HScrollPos = TheDataGrid.HScrollPosition; 

        HorzColList = new ArrayList(); VertRowList = new ArrayList(); 

        if(TheDataGrid.TableStyles.Count == 0) 
        { 
          // Only the first table style is used, for column widths, header text, colours and grid
          // lines.
          throw new ArgumentException("The DataGrid must contain a TableStyle"); 
        }
        gcsc = TheDataGrid.TableStyles[0].GridColumnStyles;
      }

      /// <summary>
      /// Same as the constructor above, but with no image list, so Priority flags are not drawn,
      /// and no sort, so rows print in table order.
      /// </summary>
      public DataGridPrinter(TxDataGrid aGrid, PrintDocument aPrintDocument, DataTable aTable)
      {
        TheDataGrid = aGrid;
        ThePrintDocument = aPrintDocument;
        TheTable = aTable;
        SortBy = "";
        imageList = null;
        PrintFont = TheDataGrid.Font;
        PrintFont = new Font("Tahoma", 8, FontStyle.Regular);

        Fistvisiblecolumn = TheDataGrid.FirstVisibleColumn;
        Visiblecolumncount = TheDataGrid.VisibleColumnCount;
        VScrollPos = TheDataGrid.VScrollPosition;
        HScrollPos = TheDataGrid.HScrollPosition;

        HorzColList = new ArrayList(); VertRowList = new ArrayList();

        if (TheDataGrid.TableStyles.Count == 0)
        {
          throw new ArgumentException("The DataGrid must contain a TableStyle");
        }
        gcsc = TheDataGrid.TableStyles[0].GridColumnStyles;
      }

      //==================================================================================
      public void DrawHeader(Graphics g)      // uses global PageNumber for which page of the PrintDocument is requested
      {
          
        SolidBrush foreBrush = new SolidBrush(TheDataGrid.TableStyles[0].HeaderForeColor);
        SolidBrush backBrush = new SolidBrush(TheDataGrid.TableStyles[0].HeaderBackColor);
        Pen gridLinePen = new Pen(TheDataGrid.TableStyles[0].GridLineColor);
        StringFormat format = new StringFormat();
                format.Trimming = StringTrimming.EllipsisCharacter;
                format.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;

                // Needs pageInformation, so this can only run after DrawDataGrid has built the
                // pages.
                SinglePageInformation pageInfo = pageInformation[PageNumber - 1];
                float posX = 0;
                RectangleF rectangle = new RectangleF(0, 0, 0, 0);
                RectangleF coloredCellRect = new RectangleF(0, 0, 0, 0);

                DataView view = (DataView) TheDataGrid.DataSource;

                // The background band covers the used width at TopMargin, the row just below the
                // page-number row.
                coloredCellRect.X = 0;
                coloredCellRect.Y = TopMargin;
                coloredCellRect.Height = PrintFont.SizeInPoints + kVerticalCellLeeway;
                coloredCellRect.Width = GetUsedWidth();

                g.FillRectangle(backBrush, coloredCellRect);

                for (int colIndex = pageInfo.startCol; colIndex < pageInfo.endCol + 1; colIndex++)
                {
                    // Columns whose scaled width truncates to zero or less are skipped without
                    // advancing posX.
                    int width = (int)(gcsc[colIndex].Width * WidthCompensation);
                    if (width > 0)
                    {
                        String colStr = gcsc[colIndex].HeaderText;

                        rectangle = new RectangleF(posX, TopMargin, width, TheDataGrid.TableStyles[0].HeaderFont.SizeInPoints + kVerticalCellLeeway);
                        // Keeps the last drawn cell so the line below the header uses the header
                        // font's height rather than the print font's.
                        coloredCellRect = rectangle;
                        //Should always print if we assume all the columns fit to a single page.
                        if (posX + width <= PageWidth)
                        {
                            // A header that would cross PageWidth is not drawn, but posX still
                            // advances past it.
                            g.DrawString(colStr, TheDataGrid.TableStyles[0].HeaderFont, foreBrush, rectangle, format);
                        }
                        posX += width;
                    }
                }
                if (TheDataGrid.TableStyles[0].GridLineStyle != System.Windows.Forms.DataGridLineStyle.None)
                {
                    g.DrawLine(gridLinePen, 0, coloredCellRect.Bottom, GetUsedWidth(), coloredCellRect.Bottom);
                }

      }

      //==================================================================================
      public void DrawRows(Graphics g)     ///in PrintPage event, asks for data from TheTable
      {
        float width = 0;
        float height = 0;
        float flag_width = 0;
        float flag_height = 0;
        float x_cordinate = 0;
        float y_cordinate = 0;
        SolidBrush foreBrush = new SolidBrush(TheDataGrid.ForeColor);
        SolidBrush backBrush = new SolidBrush(TheDataGrid.BackColor);
        SolidBrush backBrush2 = new SolidBrush(TheDataGrid.AlternatingBackColor);
        Pen gridLinePen = new Pen(TheDataGrid.TableStyles[0].GridLineColor);

        StringFormat format = new StringFormat();
        format.Trimming = StringTrimming.EllipsisCharacter;
        format.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;

        RectangleF rectangle = new RectangleF(0, 0, 0, 0);
        SinglePageInformation pageInfo = pageInformation[PageNumber - 1];
        //Render the Row data
        DataRow[] sortedRows = null;
        // calculateVerticalPages applies the same filter, so the number of sorted rows matches the
        // page ranges; the grid named dgAssigned filters on a different time column.
        if (!SortBy.Equals(""))
        {
            if (this.TheDataGrid.Name.Equals("dgAssigned"))
            {
                sortedRows = TheTable.Select("ActualTime > '1/1/1900'", SortBy);
            }
            else 
            {
                sortedRows = TheTable.Select("RM03U_TIME > '1/1/1900'", SortBy);        
            }
        }
        DataRow row;
        
        for (int rowIndex = pageInfo.startRow; rowIndex < pageInfo.endRow + 1; rowIndex++)
        {
          if (SortBy.Equals(""))
          {
            row = TheTable.Rows[rowIndex];
          } else 
          {
            // rowIndex indexes the filtered, sorted array here, so VScrollPos acts as an offset
            // into it rather than into TheTable.Rows.
            row = sortedRows[rowIndex];
          }
          // Prints the Grid below the print Grid Headers 
          int x = 0;  //X- cordinate for each column
          rectangle.X = 0;
          // The +1 leaves the first row slot for the header; e.g. with TopMargin 118 and an
          // 8-point font, page row 0 sits at y = 118 + 18 = 136.
          rectangle.Y = TopMargin + (rowIndex - pageInfo.startRow + 1) * (PrintFont.SizeInPoints + kVerticalCellLeeway);
          rectangle.Height = PrintFont.SizeInPoints + kVerticalCellLeeway;
          rectangle.Width = PageWidth;
          Lines.Add(rectangle.Bottom);

          // The row background spans PageWidth, which is wider than the used columns; the grid
          // lines are drawn later on top of it.
          g.FillRectangle(backBrush, rectangle);
          for (int colIndex = pageInfo.startCol; colIndex < pageInfo.endCol + 1; colIndex++)
          {
            int width2 = (int)(gcsc[colIndex].Width * WidthCompensation);
            if (width2 > 0)
            {
              RectangleF rectangle2 = new RectangleF(x, TopMargin + (rowIndex - pageInfo.startRow + 1) * (PrintFont.SizeInPoints + kVerticalCellLeeway), width2, PrintFont.SizeInPoints + kVerticalCellLeeway);
              width = rectangle2.Width;
                height = rectangle2.Height;
                x_cordinate = rectangle2.X;
                y_cordinate = rectangle2.Y;

                // A Priority cell shows the imageList image indexed by RM19_FLAG, centred in the
                // cell; nothing is drawn when the value is null or no image list was given.
                if (gcsc[colIndex].MappingName.ToString().Equals("Priority"))
                {
                    if (row["RM19_FLAG"] != System.DBNull.Value && this.imageList != null)
                    {
                        short ind = System.Convert.ToInt16(row["RM19_FLAG"].ToString());
                        this.flag_image = this.imageList.Images[ind];
                        if (this.flag_image != null)
                        {
                            flag_width = flag_image.Width;
                            flag_height = flag_image.Height;
                            // Centring example: a 60-wide cell and a 16-wide image give x + (60 -
                            // 14) / 2 = x + 23.
                            g.DrawImage(flag_image,x_cordinate+(width-(flag_width - 2))/2,y_cordinate+(height-(flag_height-2))/2,flag_image.Width ,flag_image.Height );
                        }

                    }
                }
                else  if (gcsc[colIndex].MappingName.ToString().Equals("cm05_comp") || gcsc[colIndex].MappingName.ToString().Equals("CM05_COMP"))
                {
                    // Reads CM05_COMP whatever case the mapping name uses; true draws a check mark
                    // icon, and false draws nothing. A null value makes Convert.ToBoolean throw,
                    // which DrawDataGrid catches and reports.
                    bool checkval = System.Convert.ToBoolean(row["CM05_COMP"]);
                    if (checkval) 
                    {
                        this.flag_image = ImageHelper.readImage("CheckMark.ico");
                        this.flag_image.RotateFlip(System.Drawing.RotateFlipType.RotateNoneFlipX);
                        this.flag_image.RotateFlip(System.Drawing.RotateFlipType.RotateNoneFlipX);
                        flag_width = flag_image.Width;
                        flag_height = flag_image.Height;
                        g.DrawImage(flag_image, x_cordinate + (width - (flag_width - 2)) / 2, y_cordinate + (height - (flag_height - 2)) / 2, flag_image.Width, flag_image.Height);
                    }
                }
                else  if (gcsc[colIndex].MappingName != "")
                {
                    // Other columns print their value as text, cut with an ellipsis instead of
                    // wrapping; a column with an empty mapping name leaves its cell blank.
                    g.DrawString(row[gcsc[colIndex].MappingName].ToString(), this.PrintFont, foreBrush, rectangle2, format);
                }

              // Advancing by the same truncated width as the header keeps each value under its
              // heading.
              x += width2;
            }
          }
        }
      }
      //==================================================================================
      private void DrawHorizontalLines(Graphics g)
      {
        Pen gridLinePen = new Pen(TheDataGrid.TableStyles[0].GridLineColor);
        if (TheDataGrid.TableStyles[0].GridLineStyle == System.Windows.Forms.DataGridLineStyle.None)
          return;

        SinglePageInformation pageInfo = pageInformation[PageNumber - 1];

        // Draws one line per data row at its bottom edge; i + 2 skips the header row, whose bottom
        // line DrawHeader draws.
        for (int i = 0; i < pageInfo.endRow - pageInfo.startRow + 1; i++)
        {
          g.DrawLine(gridLinePen, 0, TopMargin + (i + 2) * (kVerticalCellLeeway + PrintFont.SizeInPoints), GetUsedWidth(), TopMargin + (i + 2) * (kVerticalCellLeeway + PrintFont.SizeInPoints));
        }
      }
      //==================================================================================
      private void DrawVerticalGridLines(Graphics g)
      {
        Pen gridLinePen = new Pen(TheDataGrid.TableStyles[0].GridLineColor);
        if (TheDataGrid.TableStyles[0].GridLineStyle == System.Windows.Forms.DataGridLineStyle.None)
          return;

        SinglePageInformation pageInfo = pageInformation[PageNumber - 1];
        int xpos = 0;
        // Draws a line at each column's left edge, zero-width columns included, then one closing
        // line on the right. Each line runs from TopMargin over the header and all data rows,
        // hence the + 2.
        for (int colIndex = pageInfo.startCol; colIndex < pageInfo.endCol + 1; colIndex++)
        {
          g.DrawLine(gridLinePen, xpos, TopMargin, xpos, TopMargin + (pageInfo.endRow - pageInfo.startRow + 2) * (kVerticalCellLeeway + PrintFont.SizeInPoints));
          xpos += (int)(gcsc[colIndex].Width * WidthCompensation);
        }
        g.DrawLine(gridLinePen, xpos, TopMargin, xpos, TopMargin + (pageInfo.endRow - pageInfo.startRow + 2) * (kVerticalCellLeeway + PrintFont.SizeInPoints));
      }
      //==================================================================================
      public bool DrawDataGrid(Graphics g)
      {
        bool HasMorePages = false;
        // Landscape swaps the paper dimensions, so PageWidth is always the printed width.
        if (ThePrintDocument.DefaultPageSettings.Landscape)
        {
          PageWidth = ThePrintDocument.DefaultPageSettings.PaperSize.Height;
          PageHeight = ThePrintDocument.DefaultPageSettings.PaperSize.Width;
        } else
        {
          PageWidth = ThePrintDocument.DefaultPageSettings.PaperSize.Width;
          PageHeight = ThePrintDocument.DefaultPageSettings.PaperSize.Height;
        }
        BottomMargin = ThePrintDocument.DefaultPageSettings.Margins.Bottom;
        if(!preSetFlag)
        {
          // TopMargin gets one extra row of space for the page number, and it is fixed together
          // with the page layout on the first call only.
          TopMargin = ThePrintDocument.DefaultPageSettings.Margins.Top + (int)(PrintFont.SizeInPoints + kVerticalCellLeeway);
          doPreCalculations();
          preSetFlag = true;
        }
        try
        {
            // Order matters: row backgrounds are filled after the header, and grid lines come last
            // so no fill covers them.
            this.DrawHeader(g);
            this.DrawRows(g);
            DrawPageNumber(g);
            DrawVerticalGridLines(g);
            DrawHorizontalLines(g);
 
            // More pages remain while PageNumber is below the page count.
            if (PageNumber == pageInformation.Length)
                HasMorePages = false;
            else
                HasMorePages = true;

            return HasMorePages;
        }
        catch (Exception exc)
        {
            // Any drawing error is shown to the user and reported as no more pages.
            TxMessageDialog.Show(exc.Message.ToString());
            return false;
        }
      }
      //==================================================================================
      public bool printerInstalled()
      {
        bool hasPrinter = false;
        // Shows a message when no printers are installed, so callers only need the returned flag.
        if (PrinterSettings.InstalledPrinters.Count > 0)
        {
          hasPrinter = true;
        } else
        {
          TxMessageDialog.Show("No printers are installed on this computer");
        }
        return hasPrinter;
      }

      //==================================================================================
      public bool isPageLargeEnough()
      {
        bool isLargeEnough = false;
        // Before any page layout exists, this is the width of the grid's visible columns. The
        // comparison is strict, so an exact fit counts as too small.
        int length = GetUsedWidth();
        if (ThePrintDocument.DefaultPageSettings.Landscape)
        {
          isLargeEnough = ThePrintDocument.DefaultPageSettings.PaperSize.Height > length;
        }
        else
        {
          isLargeEnough = ThePrintDocument.DefaultPageSettings.PaperSize.Width > length;
        }
        return isLargeEnough;
      }

      //==================================================================================
      public void exportToFile(string location)
      {
        StringBuilder Builder = new StringBuilder();
        // The row count comes from TheTable, but each value is read from the grid's cell at [row,
        // column].
        int rowCount = TheTable.Rows.Count;
        int kolumnCount = TheDataGrid.TableStyles[0].GridColumnStyles.Count;
        int i;
        for (i = 0; i < kolumnCount; i++)
        {
          string value = TheDataGrid.TableStyles[0].GridColumnStyles[i].HeaderText;
          // Tabs inside a value become spaces so every line keeps one field per column; each
          // field, the last one included, is followed by a tab.
          String formattedValue = value.Replace("\t", " ");
          Builder.Append(formattedValue);
          Builder.Append("\t");
        }
        Builder.Append(Environment.NewLine);
        int j, k;
        for (j = 0; j < rowCount; j++)
        {
          for (k = 0; k < kolumnCount; k++)
          {
            string value;
            // Null cells export as empty fields.
            if (TheDataGrid[j, k] == System.DBNull.Value)
            {
              value = String.Empty;
            } else
            {
              value = TheDataGrid[j, k].ToString();
            }
            String formattedValue = value.Replace("\t", " ");
            Builder.Append(formattedValue);
            Builder.Append("\t");
          }
          Builder.Append(Environment.NewLine);
        }
        // Passing false overwrites an existing file instead of appending to it.
        StreamWriter Writer = new StreamWriter(location, false);
        Writer.Write(Builder);
        Writer.Flush();
        Writer.Close();
      }
      //==================================================================================
      public void exportToFile()
      {
        // Nothing is written when the dialog is cancelled.
        SaveFileDialog saveDialog = new SaveFileDialog();
        saveDialog.Filter = "Comma Seperated Files |*.txt";
        if (saveDialog.ShowDialog() == DialogResult.OK)
        {
          exportToFile(saveDialog.FileName);
        }
      }
      //==================================================================================
      private void doPreCalculations()
      {
        // The horizontal and vertical bands must exist before calculatePagesInformation combines
        // them, and PageWidth, PageHeight and TopMargin must already be set.
        calculateHorzintalPages();
        calculateVerticalPages();//to calculate the no of pages
        calculatePagesInformation();
      } // end of doPreCalculations
      //==================================================================================
      private void calculateHorzintalPages()
      {
        GridColumnStylesCollection gridColStyles = TheDataGrid.TableStyles[0].GridColumnStyles;
        int startX = 0;
        int kolWidth = 0;
        float remained = 0;
        int i = 0;
        float tmp1 = 0;
        float tmp2 = 0;
        ArrayList length = new ArrayList();
        // Walks unscaled widths up to the first visible column to find the column that HScrollPos
        // cuts; if less than half of it is still visible, that column is dropped. E.g. with widths
        // 100 and 80 and HScrollPos 150, column 1 ends at 180, and 30 of 80 is 37.5%, so
        // Fistvisiblecolumn moves past it.
        for (i = 0; i < Fistvisiblecolumn + 1; i++)	//to remove the unvisible columns
        {
          kolWidth = gridColStyles[i].Width;
          length.Add(startX + kolWidth);
          if (startX + kolWidth >= HScrollPos) 
          {
            remained = (startX + kolWidth) - HScrollPos;
            // A cut in the very first column has no previous edge to measure against, so that
            // column is kept.
            if (length.Count <= 1)
            {
              break;
            }
            tmp1 = Convert.ToInt16(length[i].ToString()) - Convert.ToInt16(length[i - 1].ToString());
            tmp2 = remained / tmp1 * 100;

            if (tmp2 < 50 && tmp2 > 0)
            {
              Fistvisiblecolumn++;
            }
            break;
          }
          startX += kolWidth;
        }

        startX = 0;
        // Adds scaled widths from the first visible column; the first column that would pass
        // PageWidth ends the band at the column before it.
        for (i = Fistvisiblecolumn; i < Fistvisiblecolumn + Visiblecolumncount; i++) 
        {
          int kolWidth2 = (int)(gridColStyles[i].Width * WidthCompensation);
          if (startX + kolWidth2 > PageWidth)
          {
            HorzColList.Add(i - 1);
            startX = kolWidth2;
            break;
          }
          startX += kolWidth2;
        }
        // The last visible column closes the final band.
        HorzColList.Add(Fistvisiblecolumn + Visiblecolumncount - 1);
        if (HorzColList.Count >  1)
        {
          // Only the first entry is kept, so there is a single horizontal band: the columns that
          // fit when the page is too narrow, otherwise all visible ones.
          int remove_ind = 1;
          HorzColList.RemoveRange(remove_ind, (HorzColList.Count - 1));
        }
      } // end of CalculateHorzintalPages
      //==================================================================================
      private void calculateVerticalPages()
      {
        float rowsHeight = PageHeight - BottomMargin - TopMargin;
        // Counts the rows that fit between the margins, minus one for the header. E.g. PageHeight
        // 1100, BottomMargin 100 and TopMargin 118 with an 18-unit row leave 882 / 18 = 49 slots,
        // so rowCount is 48.
        int rowCount = (int)System.Math.Floor(rowsHeight / (PrintFont.SizeInPoints + kVerticalCellLeeway)) - 1;
        int totalRows = TheTable.Rows.Count;
        if (!SortBy.Equals(""))
        {
          // Counts only rows that pass the same filter DrawRows uses for sorted printing.
          totalRows = TheTable.Select(TheDataGrid.Name.Equals("dgAssigned") ? "ActualTime > '1/1/1900'" : "RM03U_TIME > '1/1/1900'").Length;
        }
        int i = rowCount;
        // Records page end rows at multiples of rowCount, then totalRows - 1 closes the last page;
        // 100 rows with rowCount 48 give 48, 96 and 99.
        while (i < totalRows) 
        {
          VertRowList.Add(i);
          i += rowCount;
        }
        VertRowList.Add(totalRows - 1);
      }
      //==================================================================================
      private void calculatePagesInformation()
      {
        pageInformation = new SinglePageInformation[(VertRowList.Count * HorzColList.Count)];
        for (int i = 0; i < VertRowList.Count; i++)
        {
          for (int j = 0; j < HorzColList.Count; j++) 
          {
            SinglePageInformation info = new SinglePageInformation();
            if (i == 0)
            {
              // The first vertical band starts at the grid's scroll row, and later ones start
              // right after the previous band's end; with ends 48, 96, 99 and VScrollPos 0, the
              // pages cover rows 0-48, 49-96 and 97-99.
              info.startRow = VScrollPos;
            } else
            {
              info.startRow = (int)VertRowList[i - 1] + 1;
            }
            if (j == 0)
            {
              info.startCol = Fistvisiblecolumn;
            } else
            {
              info.startCol = (int)HorzColList[j - 1] + 1;
            }
            info.endRow = (int)VertRowList[i];
            info.endCol = (int)HorzColList[j];
            pageInformation[HorzColList.Count * i + j] = info;
          }
        }
      } // end of CalculatePageInformation
      //==================================================================================
      private void DrawPageNumber( Graphics g)
      {
        //to Draw the Page number
        SolidBrush foreBrush = new SolidBrush(TheDataGrid.TableStyles[0].ForeColor);
        int horzpage = HorzColList.Count;
        // The label is the vertical band, a dash, then the horizontal band; with one horizontal
        // band, PageNumber 3 prints 3-1.
        int pagenoh = (PageNumber - 1) % horzpage + 1;
        int pagenoV = Convert.ToInt16(System.Math.Floor((decimal)((PageNumber - 1) / horzpage))) + 1;
        string pagenumber = pagenoV + "-" + pagenoh;
        float width = g.MeasureString(pagenumber, PrintFont).Width + 6;
        // The label is right-aligned at PageWidth with 6 units of padding, in the extra row that
        // TopMargin reserves above the header.
        PointF TopLeft = new PointF(PageWidth - width, TopMargin - PrintFont.SizeInPoints - kVerticalCellLeeway);
        g.DrawString(pagenumber, PrintFont, foreBrush, TopLeft);
      }
      //==================================================================================
      public int GetUsedWidth()
      {
        // usedWidth is never assigned, so the width is recalculated from the current page on every
        // call. Before the first DrawDataGrid call there are no pages yet, and the width is that of
        // the grid's visible columns.
        if (usedWidth == -1)
        {
          SinglePageInformation p = new SinglePageInformation();
          p.startCol = Fistvisiblecolumn;
          p.endCol = Fistvisiblecolumn + Visiblecolumncount - 1;
          if (pageInformation != null)
            p = pageInformation[PageNumber - 1];

          GridColumnStylesCollection gridColStyles = TheDataGrid.TableStyles[0].GridColumnStyles;
          int length = 0;
          for (int i = p.startCol; i < p.endCol + 1; i++)
          {
            // Each width is truncated on its own, the same way DrawHeader and DrawRows advance x,
            // so this total matches where drawing ends.
            length += (int) (gridColStyles[i].Width * WidthCompensation);
          }
          return length;
        }

        return usedWidth;
      }
    } //end of class
    
}
