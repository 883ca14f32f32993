/*
 * Adds typed input masks to a text-box grid column: currency, decimal, integer, phone number,
 * date, time and email. Each key press on the column's TextBox is screened by simulating the text
 * the key would produce and matching it against a pattern for the current mask type; some types
 * also insert separators such as '.', '/' or ':' automatically. On commit the text is trimmed,
 * completed by FinishMask, then checked by ValidateText. A failed check restores the value
 * captured when the TextBox last moved and shows an error. Changing the mask type or a digit limit
 * reapplies the display Format.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace TxInterface
{
    public class MaskedTextBoxColumn : TextBoxColumn
    {
        /// <summary>
        /// Digit limits shared by the decimal, currency and integer patterns. The setters rerun
        /// SetMaskType, so the count of decimal zeros in Format follows _maxDecimalNum.
        /// </summary>
        int _maxWholeNum = 3;
        public int MaxWholeNumbers
        {
            set { _maxWholeNum = value; SetMaskType(_maskType); }
            get { return _maxWholeNum; }
        }
        int _maxDecimalNum = 2;
        public int MaxDecimalNumbers
        {
            set { _maxDecimalNum = value; SetMaskType(_maskType); }
            get { return _maxDecimalNum; }
        }
        /// <summary>
        /// Format and IsPhoneNumber are set only through SetMaskType, which runs from these three
        /// setters; the constructor does not call it.
        /// </summary>
        ColumnMaskTypes _maskType = ColumnMaskTypes.Currency;
        public ColumnMaskTypes MaskType
        {
            set { _maskType = value; SetMaskType(value); }
            get { return _maskType; }
        }

        /// <summary>
        /// Text captured when the TextBox moves to a new cell; Commit puts it back if validation
        /// fails.
        /// </summary>
        string _originalValue = "";

        /// <summary>
        /// Controls whether '-' is accepted while typing decimal, currency and integer values, and
        /// whether FinishMaskForDecimal handles a leading minus.
        /// </summary>
        bool _allowNegetives = true;
        public bool AllowNegetives
        {
            set { _allowNegetives = value; }
            get { return _allowNegetives; }
        }
        /// <summary>
        /// Chooses between the 24-hour and 12-hour rules in the time key check and in
        /// ValidateTextForTime. It is read once, from the user setting, when the column is built.
        /// </summary>
        bool _timeEntry24H;
        

        public MaskedTextBoxColumn()
            : base()
        {
            this.TextBox.KeyPress +=new KeyPressEventHandler(MaskedTextBox_KeyPress);
            this.TextBox.LocationChanged += new EventHandler(TextBox_LocationChanged);
            _timeEntry24H = MelveZo.User._24HTimeEntry;
        }

        protected override bool Commit(System.Windows.Forms.CurrencyManager dataSource, int rowNum)
        {
            // Trimming comes first so that FinishMask and the empty check see the same text.
            // FinishMask then pads decimals or strips phone punctuation, and ValidateText checks
            // that completed form.
            this.TextBox.Text = this.TextBox.Text.Trim();
            FinishMask();
            // Empty text and NullText skip validation and go straight to base.Commit.
            if (this.TextBox.Text != "" && this.TextBox.Text != NullText)
            {
                if (!this.ValidateText())
                {
                    // Restores the value captured on the last move, keeps focus in the TextBox and
                    // returns false without calling base.Commit.
                    this.TextBox.Text = _originalValue;
                    // Phone and integer masks get a generic number message; every other mask names
                    // its type in the message.
                    if (_maskType == ColumnMaskTypes.PhoneNumber || _maskType == ColumnMaskTypes.Integer)
                        MelveZo.MessageDialogs.TxMessageDialog.Show("The number entered is not valid.", "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MelveZo.MessageDialogs.TxMessageDialog.Show("The '" + _maskType.ToString() + "' entered is not valid.", "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.TextBox.Focus();
                    return false;

                }
            }
            return base.Commit(dataSource, rowNum);
        }

        void MaskedTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            //The '\x16' is the Ctrl + V key. You can't test for Ctrl+V like a normal key in guess its just left to the OS, 
            //This is the solution I found for now.
            if (ValidInput(e) || e.KeyChar == '\x16')//Ctrl + V (Paste values is allowed not matter what
            {
                // Accepted keys are left for the TextBox to insert, so the validators only
                // simulate the insertion. Rejected keys are marked handled and never reach the
                // text.
                e.Handled = false;
            }
            else
                e.Handled = true;
        }

        /// <summary>
        /// Runs when the TextBox is moved. For currency the '$' is stripped so the text fits the
        /// typing patterns, then the value is saved for Commit to restore.
        /// </summary>
        void TextBox_LocationChanged(object sender, EventArgs e)
        {
            UnMaskText();
            _originalValue = TextBox.Text;
        }

        /// <summary>
        /// Only display settings change here. None and any unlisted value leave Format and
        /// IsPhoneNumber as they were.
        /// </summary>
        private void SetMaskType(ColumnMaskTypes mask)
        {
            switch (mask)
            {
                case ColumnMaskTypes.Currency:
                    this.SetMaskTypeForCurrency();
                    break;
                case ColumnMaskTypes.Decimal:
                    this.SetMaskTypeForDecimal();
                    break;
                case ColumnMaskTypes.PhoneNumber:
                    this.SetMaskTypeForPhoneNumber();
                    break;
                case ColumnMaskTypes.Date:
                    this.SetMaskTypeForDate();
                    break;
                case ColumnMaskTypes.Email:
                    this.SetMaskTypeForEmail();
                    break;
                case ColumnMaskTypes.Integer:
                    this.SetMaskTypeForInteger();
                    break;
                case ColumnMaskTypes.Time:
                    this.SetMaskTypeForTime();
                    break;
            }

        }
        private void UnMaskText()
        {
            switch (_maskType)
            {
                case ColumnMaskTypes.Currency:
                    this.UnMaskTextForCurrency();
                    break;
            }

        }
        private bool ValidInput(KeyPressEventArgs e)
        {
            // Backspace is allowed for every mask type before the per-type check runs.
            if (e.KeyChar == '\b')
                return true;

            switch (_maskType)
            {
                case ColumnMaskTypes.Decimal:
                case ColumnMaskTypes.Currency:
                    return this.ValidInputForDecimal(e);

                case ColumnMaskTypes.PhoneNumber:
                    return this.ValidInputForPhoneNumber(e);

                case ColumnMaskTypes.Date:
                    return this.ValidInputForDate(e);

                case ColumnMaskTypes.Email:
                    return this.ValidInputForEmail(e);

                case ColumnMaskTypes.Integer:
                    return this.ValidInputForInteger(e);

                case ColumnMaskTypes.Time:
                    return this.ValidInputForTime(e);

                // None accepts any key. An unlisted mask value rejects every key except backspace
                // and Ctrl+V.
                case ColumnMaskTypes.None:
                    return true;

                default:
                    return false;
            }
        }
        /// <summary>
        /// Builds the text the key would produce, replacing the selection if there is one or
        /// inserting at the caret, and matches it against pattern. When mustBeTrue is true a match
        /// accepts the key; when it is false a match rejects it, which the email check uses with a
        /// pattern of forbidden sequences.
        /// </summary>
        private bool ValidInputBase(string pattern, KeyPressEventArgs e, bool mustBeTrue)
        {
            Regex reg = new Regex(pattern);

            //first confirm there is no selection
            if (TextBox.SelectionLength > 0)
            {
                //there's a selection need to remove this selection

                //remove the selected text
                string str = TextBox.Text.Remove(TextBox.SelectionStart, TextBox.SelectionLength);

                //put the pressed key into where the text was
                str = str.Insert(TextBox.SelectionStart, e.KeyChar.ToString());

                //return weither this string matches the regex or not based on what the calle wants
                if (mustBeTrue)
                    return reg.IsMatch(str);
                else
                    return !reg.IsMatch(str);
            }
            else
            {
                string str = TextBox.Text.Insert(TextBox.SelectionStart, e.KeyChar.ToString());

                if (mustBeTrue)
                    return reg.IsMatch(str);
                else
                    return !reg.IsMatch(str);
            }
        }
        private bool ValidateText()
        {
            switch (_maskType)
            {
                case ColumnMaskTypes.Currency:
                    return this.ValidateTextForCurrency();
                case ColumnMaskTypes.Decimal:
                    return this.ValidateTextForDecimal();
                case ColumnMaskTypes.PhoneNumber:
                    return this.ValidateTextForPhoneNumber();
                case ColumnMaskTypes.Date:
                    return this.ValidateTextForDate();
                case ColumnMaskTypes.Email:
                    return this.ValidateTextForEmail();
                case ColumnMaskTypes.Integer:
                    return this.ValidateTextForInteger();
                case ColumnMaskTypes.Time:
                    return this.ValidateTextForTime();
                // None and unlisted masks always validate.
                default:
                    return true;
            }

        }
        /// <summary>
        /// Only decimal, currency and phone text is completed; every other type is validated as
        /// typed.
        /// </summary>
        private void FinishMask()
        {
            if (this.TextBox.Text.Trim() != "")
            {
                switch (_maskType)
                {
                    case ColumnMaskTypes.Decimal:
                    case ColumnMaskTypes.Currency:
                        this.FinishMaskForDecimal();
                        break;
                    case ColumnMaskTypes.PhoneNumber:
                        this.FinishMaskForPhoneNumber();
                        break;
                }
            }
        }

        private void SetMaskTypeForDecimal()
        {
            this.IsPhoneNumber = false;
            string decFormat = "";
            for (int i = 0; i < _maxDecimalNum; i++)
                decFormat += "0";
            // With _maxDecimalNum 2 this gives "0.00", and the currency version gives "$0.00".
            this.Format = "0." + decFormat;

        }
        private void SetMaskTypeForCurrency()
        {
            this.IsPhoneNumber = false;
            string decFormat = "";
            for (int i = 0; i < _maxDecimalNum; i++)
                decFormat += "0";
            this.Format = "$0." + decFormat;
        }
        private void SetMaskTypeForPhoneNumber()
        {
            this.IsPhoneNumber = true;
            this.Format = "(000) 000-0000";
        }
        private void SetMaskTypeForDate()
        {
            this.IsPhoneNumber = false;
            this.Format = "d";
        }
        private void SetMaskTypeForEmail()
        {
            this.IsPhoneNumber = false;
            this.Format = "";
        }
        private void SetMaskTypeForInteger()
        {
            this.IsPhoneNumber = false;
            this.Format = "";
        }
        private void SetMaskTypeForTime()
        {
            this.IsPhoneNumber = false;
            this.Format = "hh:mm tt";
        }

        private void UnMaskTextForCurrency()
        {
            this.TextBox.Text = this.TextBox.Text.Replace("$", "");
        }

        private bool ValidInputForDecimal(KeyPressEventArgs e)
        {
            if (char.IsDigit(e.KeyChar) || e.KeyChar == '.' || (_allowNegetives && e.KeyChar == '-'))
            {
                // When the text already holds the full whole part, '.' is appended before the key
                // is tested, whatever the key is. With 3 whole digits, "123" then 4 becomes "123."
                // and the TextBox inserts the 4 after it. A '.' on "123" ends as "123." because
                // the candidate "123.." fails.
                if (Regex.IsMatch(this.TextBox.Text, @"^-?\d{" + _maxWholeNum + "}$"))
                    this.TextBox.AppendText(".");
                // Has the same shape as the decimal validation pattern. Because '$' is not allowed
                // while typing, currency is typed without it.
                string pattern = @"^(-?\d{0," + _maxWholeNum.ToString() + @"}\.?|-?\d{0," + _maxWholeNum.ToString() + @"}\.\d{0," + _maxDecimalNum.ToString() + @"})$";
                return this.ValidInputBase(pattern, e, true);
            }
            else
                return false;

        }
        private bool ValidInputForPhoneNumber(KeyPressEventArgs e)
        {
            if (char.IsDigit(e.KeyChar))
            {
                // Accepts digits only, at most ten. Punctuation is never typed, and
                // FinishMaskForPhoneNumber keeps digits alone.
                string pattern = @"^(\d{0,10})$";
                return this.ValidInputBase(pattern, e, true);
            }
            else
                return false;
        }
        private bool ValidInputForDate(KeyPressEventArgs e)
        {
            if (char.IsDigit(e.KeyChar) || e.KeyChar == '/')
            {
                // After a two-digit first part, or a second part of two digits, '/' is added
                // before the key is tested: "12" becomes "12/" and "3/15" becomes "3/15/".
                if (Regex.IsMatch(this.TextBox.Text, @"^\d{2}$") || Regex.IsMatch(this.TextBox.Text, @"^\d{1,2}\/\d{2}$"))
                    this.TextBox.AppendText("/");
                // Accepts partial dates with a one- or two-digit first and second part and a year
                // of up to four digits; each '/' is optional at the end.
                string pattern = @"^\d{1,2}\/?$|^\d{1,2}\/\d{1,2}\/?$|^\d{1,2}\/\d{1,2}\/\d{1,4}$";
                return this.ValidInputBase(pattern, e, true);
            }
            return false;
        }

        private bool ValidInputForEmail(KeyPressEventArgs e)
        {
            if (char.IsLetterOrDigit(e.KeyChar) || "@-_.#$%&*~+".IndexOf(e.KeyChar) >= 0)
            {
                // Any match rejects the key. The forbidden sequences are a leading '@' or '.',
                // ".@", "@.", "..", or a second '@' reached through word characters only.
                string pattern = @"(^\@)|(^\.)|(\.\@)|(\@\.)|(\.\.)|(\@\w*\@)";
                return this.ValidInputBase(pattern, e, false);
            }
            return false;
        }
        private bool ValidInputForInteger(KeyPressEventArgs e)
        {
            if (char.IsDigit(e.KeyChar) || e.KeyChar == '-')
            {
                // With negatives off the pattern has no '-', so a typed minus fails the match.
                string pattern = @"^(\d{0," + _maxWholeNum.ToString() + @"})$";
                if (_allowNegetives)
                    pattern = @"^(-?\d{0," + _maxWholeNum.ToString() + @"})$";

                return this.ValidInputBase(pattern, e, true);
            }
            else
                return false;
        }

        private bool ValidInputForTime(KeyPressEventArgs e)
        {
            string pattern;
            if (_timeEntry24H)
            {
                // In 24-hour mode, a digit typed after a complete hour first appends ':'. "1" and
                // "2" alone are excluded because they can start a two-digit hour. Returning true
                // lets the TextBox insert the digit after the colon, so "14" then 3 gives "14:3".
                if (char.IsDigit(e.KeyChar) && Regex.IsMatch(this.TextBox.Text, @"^(0[1-9]|[3-9]|1[0-2]|1[3-9]|2[0-3]|00)$"))
                {
                    this.TextBox.AppendText(":");
                    return true;
                }
                if (char.IsDigit(e.KeyChar) || e.KeyChar == ' ' || e.KeyChar == ':')
                {
                    // Partial 24-hour entry: an hour, an optional colon with up to two minute
                    // digits whose first is 0 to 5, and an optional trailing space.
                    pattern = @"^((1?[0-9]|2?[0-3]|0?[0-9])(:[0-5]?|:[0-5][0-9]?)?( )?)$";
                    if (ValidInputBase(pattern, e, true)) return true;
                    else return false;
                }
                else
                    return false;
            }
            else //12h format
            {
                if (char.IsDigit(e.KeyChar) && Regex.IsMatch(this.TextBox.Text, @"^(0[1-9]|[2-9]|1[0-2])$"))
                {
                    this.TextBox.AppendText(":");
                    return true;
                }

                // A or P after a bare hour completes the time and returns false, so the letter
                // itself is not inserted: "9" then p gives "9:00 PM".
                if ((e.KeyChar.ToString().ToUpper() == "A" || e.KeyChar.ToString().ToUpper() == "P")
                    && Regex.IsMatch(this.TextBox.Text, @"^(0?[1-9]|1[0-2])$"))
                {
                    this.TextBox.Text += ":00 " + e.KeyChar.ToString().ToUpper() + "M";
                    return false;
                }
                // After hours and minutes only the suffix is added: "9:30" then a gives "9:30 AM".
                if ((e.KeyChar.ToString().ToUpper() == "A" || e.KeyChar.ToString().ToUpper() == "P")
                    && Regex.IsMatch(this.TextBox.Text, @"^((0?[1-9]|1[0-2]):[0-5][0-9]( )?)$"))
                {
                    this.TextBox.Text += " " + e.KeyChar.ToString().ToUpper() + "M";
                    return false;
                }

                if (char.IsDigit(e.KeyChar) || e.KeyChar.ToString().ToUpper() == "A" || e.KeyChar.ToString().ToUpper() == "P" || e.KeyChar == ' ' || e.KeyChar == ':')
                {
                    // Partial 12-hour entry, optionally ending in A, P, AM or PM. The regex is
                    // case-sensitive, so lowercase a and p take effect only through the two
                    // branches above.
                    pattern = @"^((0|0?[1-9]|1[0-2])(:[0-5]?|:[0-5][0-9]?)?( )?([AP]M?)?)$";
                    if (ValidInputBase(pattern, e, true)) return true;
                    else return false;
                }
                else
                    return false;
            }
        }

        private bool ValidateTextForCurrency()
        {
            // Currency text is accepted with or without '$' after the optional minus, for example
            // "-$12.50" or "12.50".
            bool result =  Regex.IsMatch(TextBox.Text, @"^(-?\d{0," + _maxWholeNum.ToString() + @"}\.?|-?\d{0," + _maxWholeNum.ToString() + @"}\.\d{0," + _maxDecimalNum.ToString() + @"})$");
            bool result2 = Regex.IsMatch(TextBox.Text, @"^(-?\$\d{0," + _maxWholeNum.ToString() + @"}\.?|-?\$\d{0," + _maxWholeNum.ToString() + @"}\.\d{0," + _maxDecimalNum.ToString() + @"})$");
            if (result || result2)
                return true;
            else
                return false;
        }
        private bool ValidateTextForDecimal()
        {
            return Regex.IsMatch(TextBox.Text, @"^(-?\d{0," + _maxWholeNum.ToString() + @"}\.?|-?\d{0," + _maxWholeNum.ToString() + @"}\.\d{0," + _maxDecimalNum.ToString() + @"})$");
        }
        private bool ValidateTextForPhoneNumber()
        {
            // Commit strips punctuation before this check, so the ten-digit branch is the one that
            // matches there.
            return Regex.IsMatch(TextBox.Text, @"^(\(\d{3}\) \d{3}-\d{4})$") || Regex.IsMatch(TextBox.Text, @"^\d{10}$");
        }
        private bool ValidateTextForDate()
        {
            try
            {
                // Parsed with the current culture; any exception counts as invalid.
                Convert.ToDateTime(TextBox.Text);
                return true;
            }
            catch { return false; }

        }
        private bool ValidateTextForEmail()
        {
            return Regex.IsMatch(TextBox.Text, MelveZo.CommonUtility.EmailRegex);

        }
        private bool ValidateTextForInteger()
        {
            return Regex.IsMatch(TextBox.Text, @"^(-?\d{0," + _maxWholeNum.ToString() + @"})$");
        }
        private bool ValidateTextForTime()
        {
            // Rewrites partial entries into "h:mm AM/PM" before checking, so validation also
            // changes the text. In 12-hour mode missing parts are filled in and the suffix
            // defaults to AM: "9" gives "9:00 AM", "9:3" gives "9:30 AM" and "9:30 P" gives "9:30
            // PM".
            string amPm = "AM";
            if (!_timeEntry24H)
            {
                if (new Regex(@"^(0?[1-9]|1[0-2])$").IsMatch(TextBox.Text))
                    TextBox.Text += ":00 " + amPm;
                else if (TextBox.Text.EndsWith(":"))
                    TextBox.Text += "00 " + amPm;
                else if (new Regex(@"^((0?[1-9]|1[0-2]):[0-5])$").IsMatch(TextBox.Text))
                    TextBox.Text += "0 " + amPm;
                else if (new Regex(@"^((0?[1-9]|1[0-2]):[0-5][0-9])$").IsMatch(TextBox.Text))
                    TextBox.Text += " " + amPm;
                else if (new Regex(@"^((0?[1-9]|1[0-2]):[0-5][0-9] [AP])$").IsMatch(TextBox.Text))
                    TextBox.Text += "M";
            }
            else //24h format
            {
                // In 24-hour mode, hours 12 to 23 typed alone become PM: "13" gives "1:00 PM" and
                // "12" gives "12:00 PM".
                if (new Regex(@"^(1[2-9]|2[0-3])$").IsMatch(TextBox.Text))
                    TextBox.Text = _Convert24to12Hours(TextBox.Text) + ":00 PM";
                else if (new Regex(@"^(0?[0-9]|1[0-1])$").IsMatch(TextBox.Text))
                {
                    // Hour 0 becomes 12 AM, and a leading zero is dropped, so "07" gives "7:00
                    // AM". Other hours up to 11 keep their digits.
                    if (TextBox.Text == "00" || TextBox.Text == "0")
                        TextBox.Text = "12:00 AM";
                    else if (TextBox.Text.StartsWith("0"))
                        TextBox.Text = TextBox.Text.Substring(1, 1) + ":00 AM";
                    else
                        TextBox.Text += ":00 AM";
                }
                else if (TextBox.Text.EndsWith(":"))
                {
                    // Hours 0 to 11 followed by ":" get AM; hours 12 to 23 become PM: "13:" gives "1:00 PM".
                    if (new Regex(@"^(0?[0-9]|1[0-1]):$").IsMatch(TextBox.Text))
                        TextBox.Text += "00 AM";
                    else if (new Regex(@"^(1[2-9]|2[0-3]):$").IsMatch(TextBox.Text))
                        TextBox.Text = _Convert24to12Hours(TextBox.Text.Substring(0, 2)) + ":00 PM";
                    else
                        TextBox.Text += "00 PM";
                }
                    
                else if (new Regex(@"^((1[2-9]|2[0-3]):[0-5])$").IsMatch(TextBox.Text))
                    TextBox.Text = _Convert24to12Hours(TextBox.Text.Substring(0, 2)) + ":" + TextBox.Text.Substring(3, 1) + "0 PM";
                else if (new Regex(@"^((0?[0-9]|1[0-1]):[0-5])$").IsMatch(TextBox.Text))
                {
                    // With a leading zero the hour goes through _Convert24to12Hours, so "0:5"
                    // gives "12:50 AM" and "07:4" gives "7:40 AM".
                    if (!TextBox.Text.StartsWith("0"))
                        TextBox.Text += "0 AM";
                    else
                       TextBox.Text = _Convert24to12Hours(TextBox.Text.Substring(0, TextBox.Text.IndexOf(":")).PadLeft(2, '0')) + ":" + TextBox.Text.Substring(TextBox.Text.IndexOf(":") + 1, 1) + "0 AM"; ;
                }
                else if (new Regex(@"^((1[2-9]|2[0-3]):[0-5][0-9])$").IsMatch(TextBox.Text))
                    TextBox.Text = _Convert24to12Hours(TextBox.Text.Substring(0, 2)) + ":" + TextBox.Text.Substring(3, 2) + " PM";
                else if (new Regex(@"^((0?[0-9]|1[0-1]):[0-5][0-9])$").IsMatch(TextBox.Text))
                {
                    if (!TextBox.Text.StartsWith("0"))
                        TextBox.Text += " AM";
                    else
                        TextBox.Text = _Convert24to12Hours(TextBox.Text.Substring(0, TextBox.Text.IndexOf(":")).PadLeft(2, '0')) + ":" + TextBox.Text.Substring(TextBox.Text.IndexOf(":") + 1, 2) + " AM";
                }
            }


            //String combinationg Regexs
            if (new Regex(@"^((0?[1-9]|1[0-2]):[0-5][0-9]( )?[AP]M)$").IsMatch(TextBox.Text))
            {
                //remove leading zeros
                if (TextBox.Text[0] == '0') 
                    TextBox.Text = TextBox.Text.Substring(1);
                //insert spaces if there are none.
                if (TextBox.Text.IndexOf(" ") < 0)
                    TextBox.Text = TextBox.Text.Insert(TextBox.Text.IndexOf("M") - 1, " ");
                // Reached only when the text is an hour of 1 to 12, with or without a leading
                // zero, then minutes and AM or PM. After the zero and space are normalized,
                // "09:30PM" ends as "9:30 PM".
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Maps a two-digit 24-hour hour to its 12-hour number: "00" and "12" give "12", "07" gives
        /// "7" and "23" gives "11". Non-numeric input makes Convert.ToInt32 throw.
        /// </summary>
        private string _Convert24to12Hours(string str24HourHours)
        {
            if (str24HourHours.Contains(":"))
                return str24HourHours.Substring(0, 1);
            else if (str24HourHours == "00" || str24HourHours == "12")
                return "12";
            else
            {
                int p24h = Convert.ToInt32(str24HourHours);
                if (p24h <= 12)
                    return Convert.ToString(p24h);
                else
                    return Convert.ToString(p24h - 12);
            }
        }

        /// <summary>
        /// Completes a decimal before validation. A lone "-" becomes "0.", a leading dot gets a
        /// zero ("-.5" gives "-0.5") and a whole number gets a trailing dot. Zeros are then
        /// appended up to _maxDecimalNum, so with 2 decimals "-12" ends as "-12.00".
        /// </summary>
        private void FinishMaskForDecimal()
        {
            if (_allowNegetives)
            {
                if (TextBox.Text.Equals("-"))
                {
                    TextBox.Text = "0.";
                }
                else if (new Regex(@"^\-{0,1}(\.)").IsMatch(TextBox.Text))
                {
                    if (TextBox.Text.Substring(0, 1).Equals("-"))
                        TextBox.Text = TextBox.Text.Substring(0, 1) + "0" + TextBox.Text.Substring(1);
                    else
                        TextBox.Text = "0" + TextBox.Text;
                }
                else if (new Regex(@"^\-{0,1}(\d+)$").IsMatch(TextBox.Text))
                {
                    TextBox.Text = TextBox.Text + ".";
                }

            }
            else
            {
                // With negatives off, only unsigned forms are completed here; text that starts
                // with '-' is not rewritten.
                if (new Regex(@"^(\.)").IsMatch(TextBox.Text))
                {
                    TextBox.Text = "0" + TextBox.Text;
                }
                else if (new Regex(@"^(\d+)$").IsMatch(TextBox.Text))
                {
                    TextBox.Text = TextBox.Text + ".";
                }
            }


            if (TextBox.Text.IndexOf(".") >= 0)
            {
                // Counts the digits after the dot: "0.5" gives 1, so with _maxDecimalNum 2 one
                // zero is added. More decimals than the limit give a negative count, and nothing
                // is added.
                int dec = TextBox.Text.Substring(TextBox.Text.IndexOf(".")).Length - 1;
                int iterateValue = _maxDecimalNum - dec;
                for (int i = 0; i < iterateValue; i++)
                {
                    TextBox.Text = TextBox.Text + "0";
                }
            }
        }
        private void FinishMaskForPhoneNumber()
        {
            string str = this.TextBox.Text;
            string result = "";
            // Keeps digits only, so "(555) 123-4567" becomes "5551234567".
            foreach (char c in str)
            {
                if (char.IsDigit(c))
                    result += c.ToString();
            }
            this.TextBox.Text = result;
        }
    }
}
