/*
 * Prints part labels on a raw label printer configured in TxCompanySettings. TxBarcodeLabel.Print
 * validates the printer settings and the copy count, picks an EPL or ZPL generator from the
 * configured language, and sends the command text it builds to the named printer. TxEPL converts
 * the label size and left margin from inches to dots at 203 dpi and picks a font from the label
 * width. It then stacks the vendor, an optional location, the description and a barcode of the
 * part number from the top down.
 */
using System;
using System.Text;
using System.Windows;
using MelveZo.MessageDialogs;

namespace TxObjects
{
    public class TxBarcodeLabel
    {
        public TxBarcodeLabel()
        {
        }

        /// <summary>
        /// Returns false after a dialog when any printer setting is missing or copies is outside 1
        /// to 9999. The language test trims and ignores case, so " epl" selects EPL. Otherwise the
        /// result is whatever the raw send returns.
        /// </summary>
        public bool Print(int copies, string partNumber, string partDesc, string vendor, string partLocation)
        {
            if (TxCompanySettings.LabelPrinterName == "" || TxCompanySettings.LabelWidth <= 0 || TxCompanySettings.LabelHeight <= 0 || TxCompanySettings.LabelLanguage == "")
            {
                TxMessageDialog.Show("No Label Printer is set up.  A Label Printer can be set up in the Company Settings screen.", "No Printer Found");
                return false;
            }

            if (copies <= 0 || copies > 9999)
            {
                TxMessageDialog.Show("Number of copies must be between 1 and 9999.", "Invalid Number of Copies");
                return false;
            }

            TxLabelLanguage printLanguage = null;

            if (TxCompanySettings.LabelLanguage.Trim().ToUpper() == "EPL")
            {
                printLanguage = new TxEPL();
            }
            else if (TxCompanySettings.LabelLanguage.Trim().ToUpper() == "ZPL")
            {
                printLanguage = new TxZPL();
            }

            string strCommand = printLanguage.Print(copies, partNumber, partDesc, vendor, partLocation);

            return TxRawPrinterHelper.SendStringToPrinter(TxCompanySettings.LabelPrinterName, strCommand);
        }
                
        public bool Print(string command, string printer, decimal height, decimal width)
        {
            return true;
        }

        /// <summary>
        /// Unlike Print, this does not look at the label language or reject negative sizes; a null
        /// printer name counts as not set up.
        /// </summary>
        public static bool IsPrinterSetup()
        {
            if (TxCompanySettings.LabelWidth == 0.00M || TxCompanySettings.LabelHeight == 0.00M ||
                TxCompanySettings.LabelPrinterName == null || TxCompanySettings.LabelPrinterName == "")
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }

    /// <summary>
    /// Builds EPL text: N clears the image buffer, Q and q set label length and width in dots, each
    /// A line prints text, B prints the barcode and P sets the copy count.
    /// </summary>
    public class TxEPL : TxLabelLanguage
    {
        /// <summary>
        /// Characters one line must fit across the full label width, which drives the font choice.
        /// </summary>
        private const int MAXCHARSREQUIRED = 45;
        private const int DPI = 203;

        /// <summary>
        /// Recomputed at the start of each Print from the current company settings.
        /// </summary>
        private int heightInDots;
        private int widthInDots;
        private int leftMargin;

        public TxEPL()
        {
        }

        public string Print(int copies, string partNumber, string partDesc, string vendor, string partLocation)
        {
            // Inches times 203, rounded: a 2-inch height gives 406 dots and a 4-inch width 812.
            heightInDots = Convert.ToInt32(Math.Round(TxCompanySettings.LabelHeight * DPI, 0));
            widthInDots = Convert.ToInt32(Math.Round(TxCompanySettings.LabelWidth * DPI, 0));
            leftMargin = Convert.ToInt32(Math.Round(TxCompanySettings.LMargin * DPI, 0));
            
            int fontNum = GetFont();
            int fontHeight = GetFontHeight(fontNum);
            int Y = 0;

            StringBuilder strCommand = new StringBuilder();
            strCommand.AppendLine("N");
            strCommand.AppendLine("Q" + heightInDots.ToString());
            strCommand.AppendLine("q" + widthInDots.ToString());

            // The first line sits 10 dots down, and each later line moves down by the font height
            // plus 5.
            Y = 10;
            strCommand.AppendLine("A" + leftMargin.ToString() + "," + Y.ToString() + ",0," + fontNum.ToString() + ",1,1,N,\"" + EscapeText(vendor) + "\"");
            // Only an empty location is skipped; a null one still takes a line and prints as empty
            // text.
            if (partLocation != "")
            {
                Y = Y + fontHeight + 5;
                strCommand.AppendLine("A" + leftMargin.ToString() + "," + Y.ToString() + ",0," + fontNum.ToString() + ",1,1,N,\"" + EscapeText(partLocation) + "\"");
            }

            Y = Y + fontHeight + 5;
            strCommand.AppendLine("A" + leftMargin.ToString() + "," + Y.ToString() + ",0," + fontNum.ToString() + ",1,1,N,\"" + EscapeText(partDesc) + "\"");
            
            Y = Y + fontHeight + 5;
            // The barcode fills the height left below Y, less 60 dots. With font 4 (24 dots) on a
            // 406-dot label, text sits at 10, 39 and 68 and the barcode at 97, 249 dots tall.
            // Without a location, the barcode starts at 68 and is 278 tall.
            strCommand.AppendLine("B" + leftMargin.ToString() + "," + Y.ToString() + ",0,3,1,3," + Convert.ToString(heightInDots - Y - 60) + ",B,\"" + partNumber + "\"");
            
            strCommand.AppendLine("P" + copies.ToString());
            
            return strCommand.ToString();
        }

        /// <summary>
        /// Backslashes are doubled before quotes are escaped, so the backslashes added in front of
        /// quotes are not doubled again.
        /// </summary>
        private static string EscapeText(string value)
        {
            if (value == null)
            {
                return "";
            }

            return value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        /// <summary>
        /// 45 divided by the width gives characters needed per inch: width 2 gives 22.5 and font 1,
        /// 3 gives 15 and font 2, 4 gives 11.25 and font 4, and 10 gives 4.5 and font 5. A zero
        /// width would throw DivideByZeroException; TxBarcodeLabel.Print rejects it first.
        /// </summary>
        private int GetFont()
        {
            decimal charsPerInch = 0.00M;
            int fontNum = 0;

            charsPerInch = MAXCHARSREQUIRED / TxCompanySettings.LabelWidth;

            if(charsPerInch > 16.9M)        // number is how many chars you need per inch
            {
                fontNum = 1;
            }
            else if(charsPerInch > 14.5M)
            {
                fontNum = 2;
            }
            else if(charsPerInch > 12.7M)
            {
                fontNum = 3;
            }
            else if(charsPerInch > 5.6M)
            {
                fontNum = 4;
            }
            else
            {
                fontNum = 5;
            }

            return fontNum;
        }

        /// <summary>
        /// Dot height per font, used for line spacing; any number other than 1 to 4 falls to 48.
        /// </summary>
        private int GetFontHeight(int font)
        {
            int fontHeight = 0;

            switch (font)
            {
                case 1:
                    fontHeight = 12;
                    break;
                case 2:
                    fontHeight = 16;
                    break;
                case 3:
                    fontHeight = 20;
                    break;
                case 4:
                    fontHeight = 24;
                    break;
                default:
                    fontHeight = 48;
                    break;
            }

            return fontHeight;
        }
    }
}
