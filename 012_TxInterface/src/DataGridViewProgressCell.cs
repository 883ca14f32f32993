/*
 * Draws a progress bar, with optional fraction and percent text, inside an image cell of a
 * DataGridView. Before each paint the cell pulls its settings from its DataGridViewProgressColumn.
 * It also reads its progress, total and threshold numbers from the DataView bound to the grid,
 * using the column's field names. It then lets the base cell paint everything except the image,
 * fills a bar sized by progress over total, and colours it by how close progress is to total. The
 * cell's own Value does not feed the drawing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace TxInterface
{
    public class DataGridViewProgressCell : DataGridViewImageCell
    {
        int progressVal;
        bool showPercent;
        Color goodColor = Color.Green;
        Color warningColor = Color.Orange;
        Color badColor = Color.Red;
        Color DrawColor;
        int total;
        int thold;
        const float WARN_BUFFER = 1.20f;
        /// <summary>
        /// One blank 1x1 bitmap shared by all cells, created once in the static constructor and
        /// returned as every formatted value, so the image cell has nothing of its own to draw.
        /// </summary>
        static Image emptyImage;
        bool showFraction;
        public bool ShowPercent//An overwrite of the baseclass
        {
            get{ return showPercent; }
            set { showPercent = value; }
        }
        public int Progress
        {
            get { return progressVal; }
            set { progressVal = value; }
        }
        public int Total
        {
            get { return total; }
            set { total = value; }
        }
        public int ThreashHold
        {
            get { return thold; }
            set { thold = value; }
        }
        public bool ShowFraction
        {
            get { return showFraction; }
            set { showFraction = value; }
        }
        static DataGridViewProgressCell()
        {
            emptyImage = new Bitmap(1, 1, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        }
        //Constructor for the Cell
        public DataGridViewProgressCell()
        {
            this.ValueType = typeof(int);
        }
        //Formats the Control into it's perceived structure
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return emptyImage;
        }
        //This is the funky little creator
        protected override void Paint(Graphics g, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            float percent = 0.00f;
            SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor);
            SolidBrush cellForeground = new SolidBrush(cellStyle.ForeColor);

            // Refreshes the fields from the column and the bound row first, so the text, bar and
            // colour below use current data. Fields whose source is null or DBNull keep their last
            // values.
            GetValues();
            // The base paints background, border and selection, but ContentForeground is masked
            // out so the placeholder image is not drawn.
            base.Paint(g, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, (paintParts & ~DataGridViewPaintParts.ContentForeground));
            string sText = "";
            // percent stays 0 unless fraction or percent text is on and total is positive. With
            // both flags off no bar is drawn, and a total of 0 never divides.
            if (showFraction == true && this.total > 0)
            {
                if (this.progressVal > 0)
                {
                    sText = this.progressVal.ToString() + "/" + this.total.ToString();
                }
                else
                {
                    sText = "0/" + this.total.ToString();
                }
                percent = (float)this.progressVal / (float)this.total;
            }
            if (showPercent == true && this.total > 0)
            {
                if (sText.Length > 0)
                {
                    // Decimal.ToInt32 truncates: progress 2 of total 3 gives 66.66 and shows "2/3
                    // (66%)" when fraction text is also on.
                    sText = sText + " (" + Convert.ToString(Decimal.ToInt32((decimal)this.progressVal / (decimal)this.total * 100.00m)) + "%)";
                }
                else
                {
                    sText = Convert.ToString(Decimal.ToInt32((decimal)this.progressVal / (decimal)this.total * 100.00m)) + "%";
                }
                percent = (float)this.progressVal / (float)this.total;
            }
            // Colour bands, for total 60 and threshold 10: progress of 60 or more is bad, 50 to 59
            // is warning, and below 50 is good. A threshold of 0 leaves only good and bad.
            if (this.progressVal >= this.total)
            {
                DrawColor = badColor;
            }
            else if (this.progressVal >= this.total - this.thold)
            {
                DrawColor = warningColor;
            }
            else
            {
                DrawColor = goodColor;
            }
            SolidBrush drawBrush = new SolidBrush(DrawColor);
            if (percent > 0)
            {
                // The bar is inset 2 pixels. Its width is percent times cell width, minus 4: 0.75
                // of a 100-pixel cell gives 71. Past 100% it is clamped to the cell width minus 4.
                // The text is drawn over the bar in the style's ForeColor.
                g.FillRectangle(drawBrush, cellBounds.X + 2, cellBounds.Y + 2, percent > 1 ? cellBounds.Width - 4 : Convert.ToInt32(percent * cellBounds.Width - 4), cellBounds.Height - 4);
                g.DrawString(sText, cellStyle.Font, cellForeground, cellBounds.X + 6, cellBounds.Y + 2);
            }
            else
            {
                //This was the fix for the flashing text issue.
                Brush tempB;
                // With no bar, text on the current row uses SelectionForeColor to match the
                // selected row's colours.
                if (DataGridView.CurrentRow != null && DataGridView.CurrentRow.Index == rowIndex)
                {
                    tempB = new SolidBrush(cellStyle.SelectionForeColor);
                    
                    g.DrawString(sText, cellStyle.Font, tempB, cellBounds.X + 6, cellBounds.Y + 2);
                }
                else{
                    g.DrawString(sText, cellStyle.Font, cellForeground, cellBounds.X + 6, cellBounds.Y + 2);
                }
            }
        }
        /// <summary>
        /// Requires the grid's DataSource to be a DataView and the owning column to be a
        /// DataGridViewProgressColumn, since both are cast directly. Rows are read only when all
        /// three field names are set. The grid row's index is used as the DataView index, so the
        /// grid and the view must list rows in the same order.
        /// </summary>
        private void GetValues()
        {
            DataView sourceView;
            sourceView = (DataView)this.OwningColumn.DataGridView.DataSource;
            string sourceField;
            string totField;
            string tholdField;
            DataGridViewProgressColumn tempPColumn = (DataGridViewProgressColumn)this.OwningColumn;
            sourceField = tempPColumn.ProgressSource;
            totField = tempPColumn.TotalSource;
            tholdField = tempPColumn.THoldSource;
            showPercent = tempPColumn.ShowPercent;
            
            goodColor = tempPColumn.GoodColor;
            badColor = tempPColumn.BadColor;
            warningColor = tempPColumn.WarningColor;
            showFraction = tempPColumn.ShowFraction;
            
            
            int rowNum;
            if (sourceField != "" && totField != "" && tholdField != "")
            {
                rowNum = this.OwningColumn.DataGridView.Rows.IndexOf(this.OwningRow);
                if (sourceView != null && rowNum > -1)
                {
                    // Writes an empty string as the cell's value before reading the row.
                    this.SetValue(rowNum, "");
                    if (sourceView[rowNum][sourceField] != null && sourceView[rowNum][sourceField] != DBNull.Value)
                    {
                        progressVal = Convert.ToInt32(sourceView[rowNum][sourceField]);
                    }
                    if (sourceView[rowNum][totField] != null && sourceView[rowNum][totField] != DBNull.Value)
                    {
                        total = Convert.ToInt32(sourceView[rowNum][totField]);
                    }
                    if (sourceView[rowNum][tholdField] != null && sourceView[rowNum][tholdField] != DBNull.Value)
                    {
                        thold = Convert.ToInt32(sourceView[rowNum][tholdField]);
                    }
                }
            }
        }
    }
}
