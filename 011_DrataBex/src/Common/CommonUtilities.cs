/*
 * Static helpers shared by pages: the service auth key read from configuration, regex validators,
 * dropdown item lists, and small formatters for card numbers, phone numbers, company settings and
 * invoice numbers. Apart from the two static fields, each helper works only on its arguments.
 */
using System;
using System.Configuration;
using System.Data;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;

namespace DrataBex.Common
{
    public static class CommonUtilities
    {
        /// <summary>
        /// Read from the PublicAuthKey app setting when the class is first used; it is null if the
        /// setting is missing.
        /// </summary>
        public static string superSecretKey = ConfigurationManager.AppSettings["PublicAuthKey"];
        /// <summary>
        /// Accepts a local part of word characters and the listed symbols, then '@', then either
        /// three bracketed dotted octets or dotted labels, ending in letters or up to three digits
        /// with an optional ']'.
        /// </summary>
        public static string EmailRegex = @"^([\w-\.+_#$%&*~]+)@((\[[0-9]{1,3}" +
                      @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]+|[0-9]{1,3})(\]?)$";
        public static ListItem[] GetReminderQuestions()
        {
            // A new array on each call; value "0" marks the prompt entry.
            return new ListItem[]{
                new ListItem("Please select a question","0"),
                new ListItem("What city were you born in?","1"),
                new ListItem("What was the name of your first pet?","2"),
                new ListItem("What is your mother's maiden name?","3"),
                new ListItem("What was the name of your high school?","4"),
                new ListItem("What is your favourite sport's team?","5"),
                new ListItem("What is the name of your favourite teacher?","6"),
                new ListItem("What is your favourite pastime?","7"),
                new ListItem("What was your first vacation spot?","8")
            };
        }

        public static ListItem[] GetMonthList()
        {
            ListItem[] arrMonthList = new ListItem[12];
            for (int i = 0; i < 12; i++)
            {
                String mth = (i + 1).ToString();
                mth = mth.PadLeft(2, '0');
                arrMonthList[i] = new ListItem(mth, mth);
            }

            return arrMonthList;
        }

        /// <summary>
        /// Builds 27 entries whose text is "20" plus a two-digit value, from "2004" to "2030",
        /// while the value is the two digits alone, such as "04".
        /// </summary>
        public static ListItem[] GetYearList()
        {
            ListItem[] arrYearList = new ListItem[27];
            for (int i = 0; i < 27; i++)
            {
                String yr = (i + 4).ToString();
                yr = yr.PadLeft(2, '0');
                arrYearList[i] = new ListItem("20" + yr, yr);
            }

            return arrYearList;
        }

        public static Boolean EmailRegularExpression(String email)
        {
            Regex regex = new Regex(EmailRegex);
            return regex.IsMatch(email);
        }
        public static Boolean NumericRegularExpression(String number)
        {
            // Matches non-negative numbers with an optional fraction: "12.5" passes, while ".5"
            // and "-1" fail.
            Regex regex = new Regex(@"^[0-9]\d*(\.\d+)?$");
            return regex.IsMatch(number);
        }
        public static Boolean AccountNumberRegularExpression(String accountNum)
        {
            // Two digit runs split by one space or dot, such as "123 45" or "123.45".
            Regex regex = new Regex(@"^\d+( |\.)\d+$");
            return regex.IsMatch(accountNum);
        }

        public static String MaskCreditCardNumb(String number)
        {
            // Keeps the last four characters and stars the rest: "1234567890123456" becomes
            // "************3456"; input shorter than four characters throws.
            return number.Substring(number.Length - 4, 4).PadLeft(number.Length, '*');
        }

        /// <summary>
        /// Returns the value of the first row whose ONLINEPAYMENT_NAME equals the name, or empty
        /// text when the table is null or nothing matches; literal backslash-n sequences become
        /// &lt;BR /&gt;.
        /// </summary>
        public static String GetCompanySetting(DataTable dt, string SessionName)
        {
            String sCompanySetting = "";

            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    if (row["ONLINEPAYMENT_NAME"].ToString() == SessionName)
                    {
                        sCompanySetting = row["OnlinePayment_VALUE"].ToString();
                        break;
                    }
                }
            }

            return sCompanySetting.Replace(@"\n", "<BR />")
                                    .Replace(@"\\n", "<BR />");
        }

        public static String FormatPhone(String phone)
        {
            // Only ten-character input is reshaped: "5551234567" becomes "(555) 123-4567".
            if (phone.Length == 10) return string.Format("({0}) {1}-{2}", phone.Substring(0, 3), phone.Substring(3, 3), phone.Substring(6));
            return phone;
        }

        /// <summary>
        /// Keeps the first codeLength characters and left-pads the rest with zeros to ten: "AB123"
        /// with codeLength 2 gives "AB0000000123". Input of ten digits or more after the prefix is
        /// returned as is, and input shorter than codeLength throws.
        /// </summary>
        public static string PadInvoiceNumber(string sOriginalInvoiceNumber, int codeLength)
        {
            //determine if the invoice number length is less than 10 + codeLength
            if (sOriginalInvoiceNumber.Length < 10 + codeLength)
            {
                //split the invoice if this is the case into "letters" and "numbers"
                string invoicePrefix = sOriginalInvoiceNumber.Substring(0, codeLength);
                string invoiceNumbers = sOriginalInvoiceNumber.Substring(codeLength);

                //we then pad it on the right with zeros so invoice looks uniform (with 10 padded to trailing zeros)
                return invoicePrefix + invoiceNumbers.PadLeft(10, '0');
            }
            return sOriginalInvoiceNumber;
        }
    }
}
