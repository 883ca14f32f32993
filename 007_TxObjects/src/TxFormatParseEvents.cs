using System;
using System.Windows.Forms;

namespace TxObjects {
    /// <summary>
    /// This Class provides event to control formatting
    /// and parsing of values to represent currency amounts
    /// in different states & situations.
    /// </summary>
    public class TxFormatParseEvents {
        /// <summary>
        /// This Event takes the database value 123.45000 and will
        /// convert it to $123.45 for display.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="cevent"></param>
        public static void DecimalToCurrencyString(object sender, ConvertEventArgs cevent) {

            // The method converts only to string type. Test for this. If cannot convert to display type, just pass 
            // the original value.
            if (cevent.DesiredType != typeof(string)) { return; }

            // If the value from the data source is DBNull, then we know that it is nothing
            // otherwise this could indicate that this value was - '0'.
            if (cevent.Value == DBNull.Value) {
                // A DBNull amount is displayed as zero currency, so the control never shows an
                // empty field for a missing amount.
                cevent.Value = 0.00M.ToString("c");
            } else {
                // Formats with the current culture's currency format, so 123.45000 shows as
                // $123.45 under a US culture; a non-decimal value here throws an invalid cast.
                cevent.Value = ((decimal)cevent.Value).ToString("c");
            }
        }

        /// <summary>
        /// This method will convert formatted currency amounts as strings
        /// back to decimal values to be stored in the database. NOTE: This
        /// method does not check for '(n)' values required for accounting
        /// values.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="cevent"></param>
        public static void CurrencyStringToDecimal(object sender, ConvertEventArgs cevent) {

            // This method only converts to decimal type. Test for this. If cannot convert to required type, just pass
            // the original value. This method should never receive other than decimal type.
            if (cevent.DesiredType != typeof(decimal)) { return; }

            // If the value is empty, set to '0';
            if (cevent.Value.ToString() == "") { cevent.Value = 0; }

            // NumberStyles.Currency accepts the currency symbol, group separators and parentheses,
            // so "$1,234.50" parses to 1234.50; text that still fails to parse throws a
            // FormatException.
            decimal amount = decimal.Parse(cevent.Value.ToString(), System.Globalization.NumberStyles.Currency);
            // if the conversion value is 0 then look for the DataSourceNullValue setting and return it. If nothing is in DataSourceNullValue then
            // return DBNull.
            if (amount == 0) {
                // A parsed zero is stored as the binding's DataSourceNullValue, or as DBNull when none is
                // set, so a typed "0" and an empty field save the same way.
                if (((Binding)sender).DataSourceNullValue != null) {
                    cevent.Value = ((Binding)sender).DataSourceNullValue;
                } else {
                    cevent.Value = DBNull.Value;
                }
            } else {
                // Only a non-zero amount is written back as a decimal.
                cevent.Value = amount;
            }
        }

        public static void NumberStringToPhoneNumberString(object sender, ConvertEventArgs cevent) {
            if (cevent.DesiredType != typeof(string)) { return; }
            // if is null, return blank
            if (cevent.Value == DBNull.Value || ((string)cevent.Value).Trim().Length <= 0) { cevent.Value = ""; return; }
            // Seven digits are treated as a local number: "5551234" becomes "555-1234".
            if (((string)cevent.Value).Length == 7) {
                cevent.Value = ((string)cevent.Value).Insert(3, "-");
            } else if (((string)cevent.Value).Length == 10) {
                // Inserts run right to left so earlier positions stay valid: "4165551234" becomes
                // "(416) 555-1234". Any other length is shown unchanged.
                cevent.Value = ((string)cevent.Value).Insert(6, "-").Insert(3, ") ").Insert(0, "(");
            }
        }

        public static void PhoneNumberStringToNumberString(object sender, ConvertEventArgs cevent) {
            if (cevent.DesiredType != typeof(string)) { return; }
            // if is null, return empty
            if (((string)cevent.Value).Length <= 0) { cevent.Value = DBNull.Value; return; }
            // Strips every formatting character the display converter adds, so "(416) 555-1234"
            // saves as "4165551234".
            cevent.Value = ((string)cevent.Value).Replace(" ", "").Replace("-", "").Replace("(", "").Replace(")", "");
        }

        public static void StringToZipPostalString(object sender, ConvertEventArgs cevent) {
            if (cevent.DesiredType != typeof(string)) { return; }
            if (cevent.Value == DBNull.Value || ((string)cevent.Value).Trim().Length <= 0) { cevent.Value = ""; return; }
            // Six characters get a space after the third, e.g. "K1A0B1" becomes "K1A 0B1".
            if (((string)cevent.Value).Length == 6) {
                cevent.Value = ((string)cevent.Value).Insert(3, " ");
            } else if (((string)cevent.Value).Length == 9) {
                // Nine characters get a dash after the fifth, e.g. "123456789" becomes
                // "12345-6789"; other lengths show unchanged.
                cevent.Value = ((string)cevent.Value).Insert(5, "-");
            }
        }

        public static void ZipPostalStringToString(object sender, ConvertEventArgs cevent) {
            if (cevent.DesiredType != typeof(string)) { return; }
            if (((string)cevent.Value).Length <= 0) { cevent.Value = DBNull.Value; return; }
            // Removes the space and dash added for display so the stored value matches the raw
            // form.
            cevent.Value = ((string)cevent.Value).Replace(" ", "").Replace("-", "");
        }

        public static void DateTimeToDateTextString(object sender, ConvertEventArgs cevent) {
            if (cevent.DesiredType != typeof(string)) { return; }
            // Only DBNull is changed; any other value is left for the binding's own formatting.
            if (cevent.Value == DBNull.Value) { cevent.Value = ""; }
        }
        public static void DateTextStringToDateTime(object sender, ConvertEventArgs cevent) {
            if (cevent.DesiredType != typeof(DateTime)) { return; }
            if (((string)cevent.Value).Trim().Length <= 0) { cevent.Value = DBNull.Value; return; }
            // Parses with the current culture; unparseable text throws a FormatException.
            cevent.Value = DateTime.Parse((string)cevent.Value);
        }

        public static void EmptyStringToDBNull(object sender, ConvertEventArgs cevent) {
            if (cevent.DesiredType != typeof(string) && cevent.DesiredType != typeof(DateTime)) { return; }
            if (((string)cevent.Value).Trim().Length <= 0) { cevent.Value = DBNull.Value; return; }
        }

        public static void EmptyIntegerToDBNull(object sender, ConvertEventArgs cevent) {
            if (cevent.DesiredType != typeof(int)) { return; }
            if (((string)cevent.Value).Trim().Length <= 0) { cevent.Value = DBNull.Value; return; }
        }

        public static void EmptyDecimalToDBNull(object sender, ConvertEventArgs cevent) {
            if (cevent.DesiredType != typeof(decimal)) { return; }
            if (((string)cevent.Value).Trim().Length <= 0) { cevent.Value = DBNull.Value; return; }
        }

        public static void DBNullToBoolean(object sender, ConvertEventArgs cevent) {
            if (cevent.DesiredType != typeof(bool)) { return; }
            if (cevent.Value == DBNull.Value) { cevent.Value = false; }
        }

        public static void TimeValueToTimeTextString(object sender, ConvertEventArgs cevent) {
            if (cevent.DesiredType != typeof(string)) { return; }
            if (cevent.Value == DBNull.Value) { cevent.Value = ""; return; }
            // Shows only the time part, in the current culture's short time pattern.
            cevent.Value = ((DateTime)cevent.Value).ToShortTimeString();
        }

        public static void TimeTextStringToTimeValue(object sender, ConvertEventArgs cevent) {
            if (cevent.DesiredType != typeof(DateTime)) { return; }
            if (((string)cevent.Value).Length <= 0) { cevent.Value = DBNull.Value; return; }
            // The typed time is attached to today's date, so only the time part of the stored
            // value reflects the entry.
            cevent.Value = DateTime.Parse(DateTime.Today.ToShortDateString() + " " + ((string)cevent.Value));
        }
    }
}
