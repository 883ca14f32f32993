using System;
using System.Text;

namespace TxObjects
{
    public class TxZPL : TxLabelLanguage
    {
        const int MAXCHARSREQUIRED = 45;
        const int DPI = 203;

        int fontHeight;
        int fontWidth;
        int heightInDots;
        int leftMargin;

        public TxZPL() { }

        public string Print(int copies, string partNumber, string partDesc, string vendor, string partLocation)
        {
            //print vendor (top), partlocation (optional), partdesc (2nd), partnum barcode (3rd), partnum (last)
            //Set Left Margin
            fontWidth = System.Convert.ToInt32((DPI * TxCompanySettings.LabelWidth) / MAXCHARSREQUIRED) * 2;
            fontHeight = fontWidth;

            // The cast truncates while the ^LL value below rounds. For a height of 1.25 these give
            // 253 and 254.
            heightInDots = (int)(TxCompanySettings.LabelHeight * DPI);

            leftMargin = System.Convert.ToInt32(Math.Round(TxCompanySettings.LMargin * DPI, 0));

            //start printing at the left margin and 1st line from the top. 
            int topPoint = 15;//1st line from top

            //report command language

            StringBuilder sb = new StringBuilder();
            //Set the label length in dots
            sb.AppendLine("^LL" + Convert.ToInt32(DPI * TxCompanySettings.LabelHeight));
            sb.AppendLine("^XA");

            // ^CF (change font) command
            sb.AppendLine("^CF0," + fontHeight + "," + fontWidth);

            //print 1st line from the top - vendor name; align at the left
            sb.AppendLine("^FO" + leftMargin.ToString() + "," + topPoint.ToString());
            sb.AppendLine("^FD" + vendor + "^FS");

            //move to the 2nd and subsequent lines (5px below the previous line) for print location, description and barcode
            topPoint = topPoint + fontHeight + 5;

            //print location
            if (partLocation != "")
            {
                sb.AppendLine("^FO" + leftMargin.ToString() + "," + topPoint.ToString());
                sb.AppendLine("^FD" + partLocation + "^FS");
                //move to the 3rd and subsequent lines (5px below the previous line) for print description and barcode
                topPoint = topPoint + fontHeight + 5;
            }

            //print description
            sb.AppendLine("^FO" + leftMargin.ToString() + "," + topPoint.ToString());
            sb.AppendLine("^FD" + partDesc + "^FS");
            //move to the next line (5px below the previous line) for the barcode
            topPoint = topPoint + fontHeight + 5;

            //print barcode. if a part location is available, there will be 4 lines at page top, before the barcode is printed. 
            //else, there will be 3 lines at page top, before the barcode is printed. 
            sb.AppendLine("^FO" + leftMargin.ToString() + "," + topPoint.ToString());
            sb.AppendLine("^BY1,3,10");
            // The barcode fills what is left below topPoint minus two font heights kept for the
            // part number. With a height of 304, a font of 36 and no location, topPoint is 97 and
            // the barcode is 304 − 97 − 72 = 135 dots high. A label that is too short gives a
            // negative height.
            sb.AppendLine("^B3N,N," + (heightInDots - topPoint - (fontHeight * 2)) + ",N,N"); //set the height of the barcode and turn off the human-readable text barcode.
            sb.AppendLine("^FD" + partNumber + "^FS");

            //print partnum at the bottom of the barcode
            //move to the next line below the barcode and print the part num: add the barcode height to the current 'y' axis variable.
            topPoint = topPoint + ((heightInDots - topPoint - (fontHeight * 2)) + 5);
            sb.AppendLine("^FO" + leftMargin.ToString() + "," + topPoint.ToString());
            sb.AppendLine("^FD" + partNumber + "^FS");
            //Set the number of copies
            sb.AppendLine("^PQ" + copies.ToString());
            sb.AppendLine("^XZ");
            return sb.ToString();
        } //end print function


    } //end TxZPL class
} //end namespace declaration
