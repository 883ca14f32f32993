namespace TxInterface
{
    #region using directives

	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Text.RegularExpressions;

    using MelveZo.MessageDialogs;

    #endregion

    /****************************************************************************
	* TxMaskedTextBox
	****************************************************************************/
    /// <summary>
    /// Masked Text box for data entry.
    /// </summary>
	public class TxMaskedTextBox : System.Windows.Forms.TextBox
	{
        public delegate void _preTextValidate(object sender, EventArgs e);
        public event _preTextValidate PreTextValidation;

        #region Variable Declaration

        protected System.Windows.Forms.ErrorProvider erpErrorNotification;
		private System.ComponentModel.Container components;

        protected Mask mask;
        protected String unMaskedText;
        protected int maxDecimalPlaces;
        protected int maxIntegerPlaces;

        protected bool _useErrorNotification = true;
        protected bool _allowNegetiveNumbers = false;
        protected bool _allowNullValue = false;
        protected bool _24HTimeEntry = false;

        /// <summary>
        /// Used to complete a 12-hour entry typed without AM or PM.
        /// </summary>
        protected string _strDefaultMeridiem = "AM";

        // The previous character typed by the user which is used when range chars are typed.
        protected char _cPrevChar = ' ';
		#endregion

        #region Properties

        public Mask Masked
        {
            get { return mask; }
            set
            {
                mask = value;
            }
        }

        public virtual string UnMaskedText
        {
            get
            {
                return unMaskedText;
            }
            set
            {
                unMaskedText = value;
                if (unMaskedText != null)
                {
                    this.Text = value;
                }
                // This calls Control.OnLeave, which raises Leave, so assigning this property runs
                // the same check and reformatting as leaving the field, with this control as
                // sender. A value that fails the check therefore empties the box, moves focus here
                // and shows the dialog. When the value is null, Text is left as it is, and the
                // leave logic works on the existing text and may set unMaskedText again.
                this.OnLeave(null);
            }
        }

		public int MaxDecimalPlaces 
		{
			get { return maxDecimalPlaces; }
			set	
			{
				maxDecimalPlaces = value;
			}
		}

		public int MaxIntegerPlaces 
		{
			get { return maxIntegerPlaces; }
			set	
			{
				maxIntegerPlaces = value;
			}
		}

        public bool AllowNegetives
        {
            get { return _allowNegetiveNumbers; }
            set
            {
                _allowNegetiveNumbers = value;
            }
        }

        public bool AllowNullValue
        {
            get { return _allowNullValue; }
            set
            {
                _allowNullValue = value;
            }
        }

        public bool UseErrorNotification
        {
            get { return _useErrorNotification; }
            set
            {
                _useErrorNotification = value;
                // Clears any icon already shown, whichever value is set.
                erpErrorNotification.SetError(this, ""); 
            }
        }

        public string DefaultMeridiem
        {
            get { return _strDefaultMeridiem; }
            set
            {
                _strDefaultMeridiem = value;
            }
        }

        /// <summary>
        /// Hides TextBox.ReadOnly with new, so code holding a plain TextBox reference sets only the
        /// base flag and leaves TabStop unchanged. Read-only boxes are taken out of the tab order.
        /// </summary>
        new public bool ReadOnly
        {
            get { return base.ReadOnly; }
            set
            {
                base.ReadOnly = value;
                TabStop = !value;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Default contructor which set maxDecimalPlaces and maxIntegerPlaces. 
        /// Also registers the event handlers for this control.
        /// </summary>
		public TxMaskedTextBox() : base()
		{
			InitializeComponent();
            // The 24-hour setting is read once here; later changes to it do not reach an existing
            // box.
            _24HTimeEntry = MelveZo.User._24HTimeEntry; 
		}
        /// <summary>
        /// Disposes off other objects and calls the base call for controls.
        /// </summary>
        /// <param name="disposing">Param signifying whether dispose was called explicitly. False for Finalizers.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}		
		#endregion

        #region Event Handlers

        /// <summary>
        /// This is the method which limits keypress to the matching format following kind of input.
        /// </summary>
        /// <param name="sender">Object that invoked this event.</param>
        /// <param name="e">Arguments for keypress.</param>
        private void OnKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }

            TxMaskedTextBox textBox = (TxMaskedTextBox)sender;

            // Control characters such as Backspace, Enter and Ctrl combinations return here,
            // before any mask method runs, so they are never filtered.
            if (Char.IsControl(e.KeyChar))
            {
                ClearError(e);

                // KeyPress comes before the text changes, so after Backspace the last remaining
                // character is the one before the current last one. This assumes editing at the
                // end of the text. It keeps _cPrevChar in step for LIST_AND_RANGE.
                if (this.Text.Length > 1)
                {
                    _cPrevChar = this.Text[this.Text.Length - 2];
                }
                else
                {
                    _cPrevChar = ' ';
                }
                return;
            }
            // The selection is deleted before the mask rules run, so the rules see the text
            // without it. This happens even when the key is then rejected, and also for masks with
            // no case below, where any key is accepted.
            SelectedText = "";
            switch (mask)
            {
                case Mask.CURRENCY:
                case Mask.MATERIAL_CURRENCY:
                    MaskCurrency(e);
                    break;
                case Mask.DATE_ONLY:
                    MaskDateOnly(e);
                    break;
                case Mask.DECIMAL:
                case Mask.SIX_DIGIT_DECIMAL:
                    MaskDecimal(e);
                    break;
                case Mask.DIGIT:
                    MaskDigit(e);
                    break;
                case Mask.PHONE_WITH_AREA:
                    MaskPhoneWithArea(e);
                    break;
                case Mask.ZIP_CANADA:
                    MaskZipCanada(e);
                    break;
                case Mask.ZIP_USA:
                    MaskZipUSA(e);
                    break;
                case Mask.TIME:
                    MaskTime(e);
                    break;
                case Mask.LIST_AND_RANGE:
                    MaskListAndRange(e);
                    break;
                case Mask.VIN:
                    MaskVIN(e);
                    break;

            }
        }

        private void OnMouseUp(object sender, System.EventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }

            if (mask == Mask.CREDIT_CARD)
            {
                TxMaskedTextBox box = (TxMaskedTextBox)sender;
                // A click on the masked card number selects it all, so typing replaces the whole
                // value; the value is not unmasked on entry.
                if (box.Text != null && box.Text.Length > 0 && box.Text.Contains("*"))
                {
                    box.SelectAll();
                }
            }
        }

        /// <summary>
        /// This event handler is used to unmask the masked input, whenever the TextBox gets the focus.
        /// It removes all the format-specific non-digit characters like ':', '(', ')', '$', etc.
        /// </summary>
        /// <param name="sender">Object that invoked this event.</param>
        /// <param name="e">Arguments of Enter handler (not used).</param>
        private void OnEnter(object sender, System.EventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }

            TxMaskedTextBox textBox = (TxMaskedTextBox)sender;

            switch (mask)
            {
                case Mask.CURRENCY:
                case Mask.MATERIAL_CURRENCY:
                    UnMaskCurrency(textBox);
                    break;
                case Mask.PHONE_WITH_AREA:
                    UnMaskPhoneWithArea(textBox);
                    break;
                case Mask.TIME:
                    UnMaskTime(textBox);
                    break;
                case Mask.CREDIT_CARD:
                    UnMaskCreditCard(textBox);
                    break;
                case Mask.LIST_AND_RANGE:
                    // The text may have changed while the field was unfocused, so _cPrevChar is
                    // taken again from its last character.
                    _SetPreviousChar();
                    break;
            }
        }

        /// <summary>
        /// This event handler is used to validate the masked input, whenever the TextBox loses the focus.
        /// </summary>
        /// <param name="sender">Object that invoked this event.</param>
        /// <param name="e">Arguments of Leave handler (not used).</param>
        private void OnLeave(object sender, System.EventArgs e)
        {
            TxMaskedTextBox textBox = (TxMaskedTextBox)sender;

            // Raised on every leave, before the empty check and any validation, and even when
            // ReadOnly. Handlers may change Text before it is checked.
            if (this.PreTextValidation != null)
            {
                this.PreTextValidation(this, new EventArgs());
            }
            // An empty box is never an error. With AllowNullValue, numeric masks get zero in their
            // formatted form: "$0.00", "0.00", "0", "0.000000". Other masks, including
            // MATERIAL_CURRENCY, get an empty unMaskedText. Without AllowNullValue, unMaskedText
            // keeps its previous value.
            if (textBox.TextLength <= 0)
            {
                ClearError();
                if (AllowNullValue)
                {
                    switch (mask)
                    {
                        case Mask.CURRENCY:
                            unMaskedText = "0.00";
                            this.Text = "0.00";
                            OnLeaveCurrency(textBox);
                            break;
                        case Mask.DECIMAL:
                            unMaskedText = "0.00";
                            this.Text = "0.00";
                            OnLeaveDecimal(textBox);
                            break;
                        case Mask.DIGIT:
                            unMaskedText = "0";
                            this.Text = "0";
                            break;
                        case Mask.SIX_DIGIT_DECIMAL:
                            unMaskedText = "0";
                            this.Text = "0";
                            OnLeaveSixDigitDecimal(textBox);
                            break;
                        default:
                            unMaskedText = "";
                            break;
                    }
                }
                return;
            }
            // CURRENCY, PHONE_WITH_AREA, ZIP_USA, CREDIT_CARD, MATERIAL_CURRENCY and VIN set
            // unMaskedText inside their handlers; LIST_AND_RANGE does not set it here.
            switch (mask)
            {
                case Mask.CURRENCY:
                    OnLeaveCurrency(textBox);
                    break;
                case Mask.DATE_ONLY:
                    OnLeaveDateOnly(textBox);
                    unMaskedText = textBox.Text;
                    break;
                case Mask.DECIMAL:
                    OnLeaveDecimal(textBox);
                    unMaskedText = textBox.Text;
                    break;
                case Mask.E_MAIL:
                    OnLeaveEMail(textBox);
                    unMaskedText = textBox.Text;
                    break;
                case Mask.PHONE_WITH_AREA:
                    OnLeavePhoneWithArea(textBox);
                    break;
                case Mask.ZIP_CANADA:
                    OnLeaveZipCanada(textBox);
                    unMaskedText = textBox.Text;
                    break;
                case Mask.ZIP_USA:
                    OnLeaveZipUSA(textBox);
                    break;
                case Mask.DIGIT:
                    OnLeaveDigit(textBox);
                    erpErrorNotification.SetError(this, "");
                    unMaskedText = textBox.Text;
                    break;
                case Mask.TIME:
                    OnLeaveTime(textBox);
                    // This clears any icon OnLeaveTime set, so for this mask a failed entry is
                    // reported only through the dialog.
                    erpErrorNotification.SetError(this, "");
                    unMaskedText = textBox.Text;
                    break;
                case Mask.CREDIT_CARD:
                    OnLeaveCreditCard(textBox);
                    break;
                case Mask.MATERIAL_CURRENCY:
                    OnLeaveMaterialCurrency(textBox);
                    break;
                case Mask.SIX_DIGIT_DECIMAL:
                    OnLeaveSixDigitDecimal(textBox);
                    unMaskedText = textBox.Text;
                    break;
                case Mask.LIST_AND_RANGE:
                    OnLeaveValidateListAndRange(textBox);
                    break;
                case Mask.VIN:
                    OnLeaveVIN(textBox);
                    break;
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Initializes the designer values related to TxMaskedTextBox like ErrorProvider, OnKeyPress handler and OnLeave
        /// handler which validates the text input. 
        /// </summary>
        private void InitializeComponent()
        {
            erpErrorNotification = new System.Windows.Forms.ErrorProvider();
            erpErrorNotification.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
            this.Enter += new System.EventHandler(OnEnter);
            this.Leave += new System.EventHandler(OnLeave);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(OnMouseUp);

            //Initialize maxDecimalPlaces to '2' and maxIntegerPlaces to '16'
            maxDecimalPlaces = 2;
            maxIntegerPlaces = 16;
        }
        #endregion

        #region Unmask Methods for onEnter Event

        /// <summary>
        /// This method unmasks currency.
        /// </summary>
        /// <param name="textBox">TextBox where currency (in the masked format) is entered.</param>
        private void UnMaskCurrency(TxMaskedTextBox textBox)
        {
            string unMaskStr = "";

            char[] str = textBox.Text.ToCharArray(0, textBox.Text.Length);
            // A '-' or an accounting-style '(' anywhere marks the value negative: "($5.00)" gives
            // "-5.00", and "$1,234.50" gives "1234.50".
            bool isNeg = textBox.Text.IndexOf("-") >= 0 || textBox.Text.IndexOf("(") >= 0;

            for (int i = 0; i < str.Length; i++)
            {
                char currentChar = str[i];
                if (Char.IsDigit(currentChar) || currentChar == '.')
                {
                    unMaskStr = unMaskStr + currentChar;
                }
            }
            if (isNeg)
            {
                textBox.Text = "-" + unMaskStr;
            }
            else
            {
                textBox.Text = unMaskStr;
            }
        }

        private void FinalMaskCurrency(TxMaskedTextBox textBox)
        {
            double dblVal = double.Parse(textBox.Text);
            string strZeros = "";

            for (int i = 0; i < maxDecimalPlaces; i++)
                strZeros += "0";

            // With maxDecimalPlaces 2 the format is "$#,##0.00;-$#,##0.00": 1234.5 gives
            // "$1,234.50" and -3 gives "-$3.00". double.Parse uses the current culture.
            string formatTemplate = String.Format("$#,##0.{0};-$#,##0.{0}", strZeros);
            textBox.Text = dblVal.ToString(formatTemplate);

        }

        private void FinalMaskMaterialCurrency(TxMaskedTextBox textBox)
        {
            string currencyText = "";
            int numDigitsProcessed = 0;

            bool isNeg = textBox.Text.IndexOf("-") >= 0;
            // This expects the text to end in "." followed by exactly four digits, as
            // CheckMaterialCurrencyDecimals leaves it. Those last five characters are kept as they
            // are. Digits to their left are grouped by three, and any other character (sign, '$',
            // ',') is dropped. Example: "1234.5000" becomes "$1,234.5000", and "-1234.5000"
            // becomes "-$1,234.5000".
            currencyText = textBox.Text.Substring(textBox.Text.Length - 5);

            char[] str = textBox.Text.ToCharArray(0, textBox.Text.Length);
            for (int i = str.Length - 5; i >= 0; i--)
            {
                char currentChar = str[i];
                if (Char.IsDigit(currentChar))
                {
                    if (numDigitsProcessed == 3)
                    {
                        currencyText = "," + currencyText;
                        numDigitsProcessed = 0;
                    }
                    currencyText = currentChar + currencyText;
                    numDigitsProcessed++;
                }
            }
            if (isNeg)
            {
                textBox.Text = "-$" + currencyText;
            }
            else
            {
                textBox.Text = "$" + currencyText;
            }
        }

        #endregion

        #region Private methods which limit keypress to specified format

        /// <summary>
        /// This method validates currency keypress to check if unauthorized key was not pressed.
        /// The pattern length limits excess of specified integer and decimal limits.
        /// </summary>
        /// <param name="e">Arguments of keypressEventHandler representing the keypress value.</param>
        private void MaskCurrency(System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Char.IsDigit(e.KeyChar) || e.KeyChar == '.' || (_allowNegetiveNumbers && e.KeyChar == '-'))
            {
                // When the integer part is already full, '.' is appended before the check, so a
                // further digit becomes the first decimal.
                if (Regex.IsMatch(this.Text, @"^\-?\d{" + maxIntegerPlaces + @"}$"))
                {
                    AppendText(".");
                }
                // Checks the text as it would be after this key at the caret. With 16 and 2,
                // "-12.3" passes and "12.345" fails. A '-' is allowed only at the start.
                string pattern = @"^\-?(\d{0," + maxIntegerPlaces.ToString() + @"}\.?|\d{0," + maxIntegerPlaces.ToString() + @"}\.\d{0," + maxDecimalPlaces.ToString() + @"})$";
                if (ValidInputBase(pattern, e, true))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// This method validates dateOnly keypress and ensures the string matches the format mm/dd/yyyy. 
        /// </summary>
        /// <param name="e">Arguments of keypressEventHandler representing the keypress value.</param>
        private void MaskDateOnly(System.Windows.Forms.KeyPressEventArgs e)
        {
            // Ten characters is "mm/dd/yyyy". Slashes are added when the text reaches 2 and 5
            // characters, which assumes typing at the end.
            if (Char.IsDigit(e.KeyChar) && Text.Length < 10)
            {
                if (Text.Length == 2 || Text.Length == 5)
                    AppendText("/");

                ClearError(e);
            }
            else
            {
                e.Handled = true;
                if (_useErrorNotification)
                    erpErrorNotification.SetError(this, "Only valid for digits.  The date must be in the form mm/dd/yyyy");
            }
        }

        private void UnMaskTime(TxMaskedTextBox textBox)
        {
            // Pads a one-digit hour on entry: "9:30 AM" gives "09:30 AM".
            if (textBox.Text.Length == 7 && textBox.Text[1] == ':')
            {
                textBox.Text = '0' + textBox.Text;
            }
        }

        private void UnMaskCreditCard(TxMaskedTextBox textBox)
        {
            return;
        }

        /// <summary>
        /// This method validates time entry keypress with the basic format as 12 Hour format.
        /// Also checks for AM/PM entry and appends it with ":00" automatically. For 24 Hour format again 
        /// checks if defined input matches and appends it automatically.
        /// </summary>
        /// <param name="e">Arguments of keypressEventHandler representing the keypress value.</param>
        private void MaskTime(System.Windows.Forms.KeyPressEventArgs e)
        {
            if (_24HTimeEntry)
            {
                // A complete hour gets ':' appended. The method then returns with Handled still
                // false, so the typed digit lands after the colon: "9" then "3" gives "9:3". "1",
                // "2" and "0" alone are left open because another hour digit may follow.
                if (Char.IsDigit(e.KeyChar) && Regex.IsMatch(this.Text, @"^(0[1-9]|[3-9]|1[0-2]|1[3-9]|2[0-3]|00)$"))
                {
                    this.AppendText(":");
                    return;
                }
                // In 24-hour mode only digits, space and ':' get through; the final form is
                // checked on leave.
                if( Char.IsDigit(e.KeyChar) || e.KeyChar == ' ' || e.KeyChar == ':' )
                {
                    string pattern = @"^((1?[2-9]|2?[0-3]|0?[0-9])(:[0-5]?|:[0-5][0-9]?)?( )?)$";
                    if (ValidInputBase(pattern, e, true))
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    e.Handled = true;
                }
                return;
            }
            // A complete 12-hour hour gets ':' before the digit. "1" alone is left open for 10 to
            // 12.
            if (Char.IsDigit(e.KeyChar) && Regex.IsMatch(this.Text, @"^(0[1-9]|[2-9]|1[0-2])$"))
            {
                this.AppendText(":");
            }
            // 'A' or 'P' after a bare hour completes the time, and the key itself is swallowed:
            // "9" then 'p' gives "9:00 PM".
            if ((e.KeyChar.ToString().ToUpper() == "A" || e.KeyChar.ToString().ToUpper() == "P") && Regex.IsMatch(this.Text, @"^(0?[1-9]|1[0-2])$"))
            {
                this.Text = this.Text + ":00 " + e.KeyChar.ToString().ToUpper() + "M";
                e.Handled = true;
            }
            else if ((e.KeyChar.ToString().ToUpper() == "A" || e.KeyChar.ToString().ToUpper() == "P") && Regex.IsMatch(this.Text, @"^((0?[1-9]|1[0-2]):[0-5][0-9]( )?)$"))
            {
                this.Text = this.Text + " " + e.KeyChar.ToString().ToUpper() + "M";
                e.Handled = true;
            }
            else if (Char.IsDigit(e.KeyChar) || e.KeyChar.ToString().ToUpper() == "A" || e.KeyChar.ToString().ToUpper() == "P" || e.KeyChar == ' ' || e.KeyChar == ':')
            {
                // Accepts partial entries as they are typed, so "1", "10:", "10:3" and "10:30 P"
                // all pass. Completion happens on leave.
                string pattern = @"^((0|0?[1-9]|1[0-2])(:[0-5]?|:[0-5][0-9]?)?( )?([AP]M?)?)$";
                if (ValidInputBase(pattern, e, true))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// This method validates decimal keypress with the basic validation. Ensures correct decimal places. 
        /// Append numbers and decimals if not pressed appropriately. 
        /// </summary>
        /// <param name="e">Arguments of keypressEventHandler representing the keypress value.</param>
        private void MaskDecimal(System.Windows.Forms.KeyPressEventArgs e)
        {
            string textString = Text.Trim();
            string errMsg;

            int decPos = textString.IndexOf(".");
            int signPos = textString.IndexOf("-");
            if (Char.IsDigit(e.KeyChar))
            {
                if (decPos != -1)
                {
                    // A caret at or left of the point means the digit goes into the integer part.
                    // That part's length is counted without the leading '-'.
                    if (this.SelectionStart <= decPos)
                    {
                        string beforeDecimalStr = "";
                        if (signPos >= 0)
                        {
                            beforeDecimalStr = textString.Substring(1, decPos - 1);
                        }
                        else
                        {
                            beforeDecimalStr = textString.Substring(0, decPos);
                        }
                        if (maxIntegerPlaces <= beforeDecimalStr.Length)
                        {
                            e.Handled = true;
                            errMsg = "Only " + maxIntegerPlaces.ToString().Trim() + " integer places are accepted";
                            if (_useErrorNotification)
                            {
                                erpErrorNotification.SetError(this, errMsg);
                            }
                            return;
                        }
                    }
                    else if (this.SelectionStart > decPos)
                    {
                        string afterDecimalStr = textString.Substring(decPos + 1);
                        if (maxDecimalPlaces <= afterDecimalStr.Length)
                        {
                            e.Handled = true;
                            errMsg = "Only " + maxDecimalPlaces.ToString().Trim() + " decimal places are accepted";
                            if (_useErrorNotification)
                            {
                                erpErrorNotification.SetError(this, errMsg);
                            }
                            return;
                        }
                    }
                }
                else if (((signPos >= 0) && (maxDecimalPlaces + maxIntegerPlaces + 1) <= Text.Length) ||
                    ((signPos < 0) && (maxDecimalPlaces + maxIntegerPlaces) <= Text.Length))
                {
                    e.Handled = true;
                    errMsg = "Only " + maxIntegerPlaces.ToString().Trim() + " integers and ";
                    errMsg = errMsg + maxDecimalPlaces.ToString().Trim() + " decimals are accepted";
                    if (_useErrorNotification)
                    {
                        erpErrorNotification.SetError(this, errMsg);
                    }
                    return;
                }
            }

            // '-' is accepted only at position 0, only once, and only when negatives are allowed.
            if (_allowNegetiveNumbers && (e.KeyChar == '-') && (Text.IndexOf("-") < 0) && (this.SelectionStart == 0))
            {
                ClearError(e);
            }
            else if (Char.IsDigit(e.KeyChar) || ((e.KeyChar == '.') && (decPos == -1)))
            {
                // A leading '.' in an empty field becomes "0." so the value never starts with the
                // point.
                if(textString.Equals("") && e.KeyChar == '.')
                {
                    AppendText("0");
                    
                }
                ClearError(e);
            }
            else if (e.KeyChar == '.' && decPos != -1 && (decPos == this.SelectionStart))
            {
                e.Handled = true;
                this.SelectionStart += 1;
            }
            else
            {
                e.Handled = true;
                if (_useErrorNotification)
                {
                    erpErrorNotification.SetError(this, "Only valid for digits and " + maxDecimalPlaces.ToString().Trim() + " decimal(s).");
                }
            }
            // The check uses the text as it was before this key. When a key other than '.' arrives
            // with no point and the integer part full, the point is appended first, so the key
            // becomes the first decimal. With 16 integer places, typing a 17th digit gives "<16
            // digits>.d".
            if (decPos == -1 && e.KeyChar != '.' && textString.Length == maxIntegerPlaces)
            {
                this.AppendText(".");
            }

        }

        /// <summary>
        /// This method validates digit keypress and does basic validation for +/- signs and digits.
        /// </summary>
        /// <param name="e">Arguments of keypressEventHandler representing the keypress value.</param>
        private void MaskDigit(System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                // '-' is refused unless negatives are allowed, none is present yet and the caret
                // is at the start.
                if (!_allowNegetiveNumbers || Text.IndexOf("-") >= 0 || this.SelectionStart != 0)
                {
                    e.Handled = true;

                    if (_useErrorNotification)
                    {
                        erpErrorNotification.SetError(this, "Negative values are not allowed.");
                    }
                    return;
                }
            }
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != '-')
            {
                e.Handled = true;

                if (_useErrorNotification)
                {
                    erpErrorNotification.SetError(this, "Only valid for digits.");
                }
            }
            else
            {
                // The digit count excludes the '-'; a '-' key also runs this check.
                if (maxIntegerPlaces <= Text.Trim().Replace("-", "").Length)
                {
                    string sMsg;
                    e.Handled = true;
                    sMsg = "Only " + maxIntegerPlaces.ToString().Trim() + " digits are allowed.";

                    if (_useErrorNotification)
                    {
                        erpErrorNotification.SetError(this, sMsg);
                    }
                }
                else
                {
                    ClearError(e);
                }
            }
        }

        /// <summary>
        /// This method validates phoneWithArea keypress and inserts '-' after the area code and the exchange, for eg: 111-222-3333. 
        /// </summary>
        /// <param name="e">Arguments of keypressEventHandler representing the keypress value.</param>
        private void MaskPhoneWithArea(System.Windows.Forms.KeyPressEventArgs e)
        {
            // Twelve characters is "xxx-xxx-xxxx"; dashes are added at lengths 3 and 7.
            if (Char.IsDigit(e.KeyChar) && base.Text.Length < 12)
            {
                if (Text.Length == 3 || Text.Length == 7)
                    AppendText("-");
                ClearError(e);
            }
            else
            {
                e.Handled = true;
                if (e.KeyChar == '\r')
                {
                    ClearError(e);
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
                else if (_useErrorNotification)
                    erpErrorNotification.SetError(this, "Only valid for digits.  Must be in the form xxx-xxx-xxxx.");
            }
        }

        /// <summary>
        /// This method validates autoFill for Canada zipcode. Appends a space after the first three characters.
        /// </summary>
        /// <param name="e">Arguments of keypressEventHandler representing the keypress value.</param>
        private void MaskZipCanada(System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Char.IsDigit(e.KeyChar))
            {
                // In "A0A 0A0", digits go at indices 1, 4 and 6. At length 3 the space is appended
                // first, so the digit lands at index 4. Letters go at 0, 2 and 5.
                if ((Text.Length == 1) || (Text.Length == 3) || (Text.Length == 4) || (Text.Length == 6))
                {
                    ClearError(e);

                    if (Text.Length == 3)
                        AppendText(" ");
                }
                else
                {
                    e.Handled = true;

                    if (_useErrorNotification)
                        erpErrorNotification.SetError(this, "Input must be in the form A0A 0A0.");
                }

            }
            else if (Char.IsLetter(e.KeyChar) && (Text.Equals("") || Text.Length == 2 || Text.Length == 5))
            {
                ClearError(e);
            }
            else
            {
                e.Handled = true;
                if (_useErrorNotification)
                    erpErrorNotification.SetError(this, "Input must be in the form A0A 0A0.");
            }
        }

        /// <summary>
        /// This method validates autoFil for US zipcode. Appends '-' after the first 5 numbers.
        /// </summary>
        /// <param name="e">Arguments of keypressEventHandler representing the keypress value.</param>
        private void MaskZipUSA(System.Windows.Forms.KeyPressEventArgs e)
        {
            // Ten characters is "xxxxx-xxxx"; the dash is added after the fifth digit.
            if (Char.IsDigit(e.KeyChar) && Text.Length < 10)
            {
                if (Text.Length == 5)
                    AppendText("-");
                ClearError(e);
            }
            else
            {
                e.Handled = true;
                if (_useErrorNotification)
                    erpErrorNotification.SetError(this, "Only valid for digits; must be in the form xxxxx-xxxx.");
            }
        }
        #endregion

        #region Private Unmask Methods - All these methods in onEnter event

        /// <summary>
        /// This method unmasks phoneWithArea on entering the textbox.
        /// </summary>
        /// <param name="textBox">TextBox where phoneWithArea (in the masked format) is entered.</param>
        private void UnMaskPhoneWithArea(TxMaskedTextBox textBox)
        {
            // Turns the displayed "(555) 123-4567" back into the typed form "555-123-4567".
            if (!textBox.Text.Equals(""))
            {
                textBox.Text = textBox.Text.Replace("(", "");
                textBox.Text = textBox.Text.Replace(")", "-");
                textBox.Text = textBox.Text.Replace(" ", "");
            }
        }
        #endregion

        #region Private methods which limits keypress to specified format
        /// <summary>
        /// This method checks whether a character is not allowed in a VIN.
        /// </summary>
        /// <param name="c">Character to check.</param>
        /// <returns>true if the character is 'i', 'o' or 'q' in either case.</returns>
        private bool IgnoreCharacterForVIN(char c)
        {
            // These three letters are refused in either case; all other letters and digits pass.
            if (c == 'i' || c == 'I' || c == 'o' || c == 'O' || c == 'q' || c == 'Q')
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This method validates VIN keypress to check if unauthorized key was not pressed.
        /// </summary>
        /// <param name="e">Arguments of keypressEventHandler representing the keypress value.</param>
        private void MaskVIN(System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Char.IsLetterOrDigit(e.KeyChar) && (!IgnoreCharacterForVIN(e.KeyChar)))
            {
                ClearError(e);
                _cPrevChar = e.KeyChar;
            }
            else
            {
                if (_useErrorNotification)
                    erpErrorNotification.SetError(this, "VIN can only contain letters and digits, except 'i', 'o' or 'q'.");
                e.Handled = true;
            }
        }

        /// <summary>
        /// Flow of the Key Pressed Event:
        ///		-1.	We come here when the user keys in a numeral, a '-', a ','.
        ///		-2. In case the user has pressed the appropriate, legal keys.
        ///			This should have ensured 1,2-3 only, no spaces
        ///		-3.	The keys to be pressed. 
        ///			-a. ERROR! User cannot key in a "--" in the same "space"
        ///			-b. ERROR! User cannot key in a ",," in the same "space"
        ///			-c. ERROR! User cannot key in a "-," in the same "space"
        /// </summary>
        private void MaskListAndRange(System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Char.IsDigit(e.KeyChar))
            {
                if (!_IsListNumberTooLarge(e.KeyChar))
                {
                    this.ClearError(e);
                    this._cPrevChar = e.KeyChar;
                }
                else
                {
                    e.Handled = true;

                    if (_useErrorNotification)
                    {
                        erpErrorNotification.SetError(this, "The number is too large.");
                    }
                    if (Text.Length > 0)
                    {
                        // On rejection, _cPrevChar is set back to the last character actually in
                        // the box, because the key was not inserted.
                        this._cPrevChar = this.Text[this.Text.Length - 1];
                    }
                }
            }
            else if ((e.KeyChar == '-') && Char.IsDigit(this._cPrevChar) && this._AllowRangeChar(e.KeyChar) || (e.KeyChar == ',') && (Char.IsDigit(this._cPrevChar)))
            {
                // For '-' or ',' the part after the last separator is empty, so this check always
                // passes for separators.
                if (!this._IsListNumberTooLarge(e.KeyChar))
                {
                    this.ClearError(e);
                    this._cPrevChar = e.KeyChar;
                }
                else
                {
                    e.Handled = true;

                    if (_useErrorNotification)
                    {
                        erpErrorNotification.SetError(this, "The number is too large.");
                    }
                    if (Text.Length > 0)
                    {
                        this._cPrevChar = this.Text[this.Text.Length - 1];
                    }
                }
            }
            else
            {
                e.Handled = true;

                if (_useErrorNotification)
                {
                    erpErrorNotification.SetError(this, "Valid formats: x,x-x,x-xx,xx-xxx and so on.");
                }
                if (Text.Length > 0)
                {
                    this._cPrevChar = this.Text[this.Text.Length - 1];
                }
            }
        }
        #endregion

        #region Private methods to handle OnLeave
        /// <summary>
        /// This method validates currency on leaving the masked textbox and removes excess '0' from the front.
        /// It also unmasks the entered currency and displays it in the required masked format.
        /// </summary>
        /// <param name="textBox">TextBox where currency (in the masked format) is entered.</param>
        private void OnLeaveCurrency(TxMaskedTextBox textBox)
        {
            // Leading zeros are removed except the one before the point: "007.5" becomes "7.5",
            // "0.5" stays, and "000" becomes "0".
            while (textBox.Text.Length > 1 && ((textBox.Text[0] == '0') && (textBox.Text[1] != '.')))
            {
                textBox.Text = textBox.Text.Substring(1);
            }
            Regex r1 = new Regex(@"^[-]?[$]?[0-9]*([.](?:[0-9]+))?$");
            if (!r1.IsMatch(textBox.Text))
            {
                SetErrorAndResetFocus(this, "The currency entered is not valid.");
            }
            else
            {
                // The first pattern also matches "", "-" or "$", so at least one digit is required
                // here.
                r1 = new Regex(@"[0-9]+");

                if (!r1.IsMatch(textBox.Text))
                {
                    SetErrorAndResetFocus(this, "The currency entered is not valid.");
                }
                else
                {
                    CheckCurrencyDecimals(textBox);
                    if (textBox.Text.Length == 0)
                    {
                        SetErrorAndResetFocus(this, "The currency entered is not valid.");
                        return;
                    }
                    UnMaskCurrency(textBox);
                    unMaskedText = textBox.Text;
                    FinalMaskCurrency(textBox);
                    erpErrorNotification.SetError(this, "");
                }
            }
        }

        /// <summary>
        /// This method validates dateOnly entered and formats the masked dateOnly field.
        /// Also validates if the mm/dd are valid, based on the leapYear calculation.
        /// </summary>
        /// <param name="textBox">TextBox where dateOnly (in the masked format) is entered.</param>
        private void OnLeaveDateOnly(TxMaskedTextBox textBox)
        {
            // Parseable text is first rewritten as the current culture's short date. The day check
            // below then reads the parts in month/day/year order.
            if (IsTextValidForDateTime())
            {
                this.Text = Convert.ToDateTime(this.Text).ToShortDateString();
            }
            // 8 to 10 characters allows "m/d/yyyy" up to "mm/dd/yyyy".
            if (Text.Length < 8 || Text.Length > 10)
            {
                SetErrorAndResetFocus(textBox, "Date format is not valid; mm/dd/yyyy");
            }
            else if (!IsDateValid(textBox))
            {
                SetErrorAndResetFocus(textBox, "You have entered an invalid date.");
            }

            else
            {
                erpErrorNotification.SetError(this, "");
            }
        }

        /// <summary>
        /// This method validates time entered and formats the masked time field.
        /// Also validates AM/PM entries and completes partial entries, eg: 5:3 -> 5:30 AM.
        /// </summary>
        /// <param name="textBox">TextBox where time (in the masked format) is entered.</param>
        private void OnLeaveTime(TxMaskedTextBox textBox)
        {
            // Any text DateTime can parse is first rewritten in the current culture's short time
            // form; the patterns below then handle what is still partial.
            if (IsTextValidForDateTime())
            {
                this.Text = Convert.ToDateTime(this.Text).ToShortTimeString();
            }
            if (!_24HTimeEntry)
            {
                // Partial 12-hour entries are completed with DefaultMeridiem: "9" gives "9:00 AM",
                // "9:" gives "9:00 AM", "9:3" gives "9:30 AM", "9:30" gives "9:30 AM", and "9:30
                // P" gives "9:30 PM".
                if ((new Regex(@"^(0?[1-9]|1[0-2])$")).IsMatch(this.Text))
                    this.Text = this.Text + ":00 " + _strDefaultMeridiem;
                else if (this.Text.EndsWith(":"))
                    this.Text = this.Text + "00 " + _strDefaultMeridiem;
                else if ((new Regex(@"^((0?[1-9]|1[0-2]):[0-5])$")).IsMatch(this.Text))
                    this.Text = this.Text + "0 " + _strDefaultMeridiem;
                else if ((new Regex(@"^((0?[1-9]|1[0-2]):[0-5][0-9])$")).IsMatch(this.Text))
                    this.Text = this.Text + " " + _strDefaultMeridiem;
                else if ((new Regex(@"^((0?[1-9]|1[0-2]):[0-5][0-9] [AP])$")).IsMatch(this.Text))
                    this.Text += "M";

            }
            else
            {
                // 24-hour entries are turned into 12-hour form: "13" gives "1:00 PM", "0" or "00"
                // gives "12:00 AM", "07" gives "7:00 AM", "14:5" gives "2:50 PM", "00:30" gives
                // "12:30 AM", and "12:" gives "12:00 PM".
                if ((new Regex(@"^(1[2-9]|2[0-3])$")).IsMatch(this.Text))//12PM to 11PM
                    this.Text = _Convert24to12Hours(this.Text) + ":00 PM";
                else if ((new Regex(@"^(0?[0-9]|1[0-1])$")).IsMatch(this.Text))
                {
                    if (this.Text == "00" || this.Text == "0")
                        this.Text = "12:00 AM";
                    else if (this.Text.StartsWith("0"))
                        this.Text = this.Text.Substring(1, 1) + ":00 AM";
                    else
                        this.Text += ":00 AM";

                }
                else if (this.Text.EndsWith(":"))
                {
                    if ((new Regex(@"^(0?[0-9]|1[0-1]):$")).IsMatch(this.Text))
                        this.Text += "00 AM";
                    else if ((new Regex(@"^(1[2-9]|2[0-3]):$")).IsMatch(this.Text))
                        this.Text = _Convert24to12Hours(this.Text.Substring(0, 2)) + ":00 PM";
                    else
                        this.Text += "00 PM";
                }
                else if (new Regex(@"^((1[2-9]|2[0-3]):[0-5])$").IsMatch(this.Text))
                    this.Text = _Convert24to12Hours(this.Text.Substring(0, 2)) + ":" + this.Text.Substring(3, 1) + "0 PM";
                else if (new Regex(@"^((0?[0-9]|1[0-1]):[0-5])$").IsMatch(this.Text))
                {
                    if (!this.Text.StartsWith("0"))
                        this.Text += "0 AM";
                    else
                        this.Text = _Convert24to12Hours(this.Text.Substring(0, 2)) + ":" + this.Text.Substring(3, 1) + "0 AM";
                }
                else if ((new Regex(@"^((1[2-9]|2[0-3]):[0-5][0-9])$")).IsMatch(this.Text))
                    this.Text = _Convert24to12Hours(this.Text.Substring(0, 2)) + ":" + this.Text.Substring(3, 2) + " PM";
                else if ((new Regex(@"^((0?[0-9]|1[0-1]):[0-5][0-9])$")).IsMatch(this.Text))
                {
                    if (!this.Text.StartsWith("0"))
                        this.Text += " AM";
                    else
                        this.Text = _Convert24to12Hours(this.Text.Substring(0, 2)) + ":" + this.Text.Substring(3, 2) + " AM";
                }
            }
            // Whatever the path, the result must read h:mm AM/PM, with or without a space;
            // otherwise the entry is discarded.
            if (!(new Regex(@"^((0?[1-9]|1[0-2]):[0-5][0-9]( )?[AP]M)$")).IsMatch(this.Text))
            {
                SetErrorAndResetFocus(textBox, "Time format is not valid; hh:mm AM/PM");
                this.Text = "";
            }
            else
            {
                // Normalises "09:30PM" to "9:30 PM". IndexOf("M") - 1 is the position of the A or
                // P.
                if (this.Text[0] == '0')
                    this.Text = this.Text.Substring(1);
                if (this.Text.IndexOf(" ") < 0)
                    this.Text = this.Text.Insert(this.Text.IndexOf("M") - 1, " ");
                erpErrorNotification.SetError(this, "");
            }
        }

        /// <summary>
        /// This method validates digits entered and strips '0' from the front.
        /// </summary>
        /// <param name="textBox">TextBox where digits (in the masked format) is entered.</param>
        private void OnLeaveDigit(TxMaskedTextBox textBox)
        {
            bool negNumber = false;
            // Text[0] is safe because OnLeave calls this only for a non-empty box.
            if (_allowNegetiveNumbers && textBox.Text[0] == '-')
            {
                negNumber = true;
            }

            // Leading zeros are removed and the sign kept: "-007" gives "-7" and "000" gives "0".
            // "-0" is left as it is.
            while ((negNumber && (textBox.Text.Length > 2)) || (!negNumber && (textBox.Text.Length > 1)))
            {
                if ((negNumber && (textBox.Text[1] == '0')) || (!negNumber && (textBox.Text[0] == '0')))
                {
                    if (negNumber)
                    {
                        textBox.Text = "-" + textBox.Text.Substring(2);
                    }
                    else
                    {
                        textBox.Text = textBox.Text.Substring(1);
                    }
                    continue;
                }
                break;
            }

            // A lone "-" becomes "0".
            if (textBox.Text.Length == 1 && textBox.Text[0] == '-')
            {
                textBox.Text = "0";
            }
        }

        /// <summary>
        /// This method validates decimal entry and checks for '.' entry if they are as per the
        /// maxDecimalPlaces property of the TextBox.
        /// </summary>
        /// <param name="textBox">TextBox where decimal (in the masked format) is entered.</param>
        private void OnLeaveDecimal(TxMaskedTextBox textBox)
        {
            // Leading zeros are stripped as for currency. A missing point gets maxDecimalPlaces
            // zeros ("12" gives "12.00"), and a trailing point gets a single zero ("12." gives
            // "12.0").
            while ((textBox.Text.Length > 1) && ((textBox.Text[0] == '0') && (textBox.Text[1] != '.')))
            {
                textBox.Text = textBox.Text.Substring(1);
            }
            int decPosition = textBox.Text.IndexOf('.');
            if (decPosition == -1)
            {
                textBox.AppendText(".");

                for (int i = 0; i < maxDecimalPlaces; i++)
                    textBox.AppendText("0");
            }
            else if (decPosition == textBox.Text.Length - 1)
            {
                textBox.AppendText("0");
            }
            erpErrorNotification.SetError(this, "");
        }

        private void OnLeaveEMail(TxMaskedTextBox textBox)
        {
            bool isError = false;
            Regex r1 = new Regex(MelveZo.CommonUtility.EmailRegex);

            string[] textArray = textBox.Text.ToString().Split(';');
            foreach (string str in textArray)
            {
                if (!r1.IsMatch(str.Trim()) && !str.Equals(""))
                {
                    SetErrorAndResetFocus(textBox, "The E-Mail address entered is not valid(Multiple email addresses must be separated by a semi-colon \";\").");
                    isError = true;
                    break;
                }
            }
            if (!isError)
                erpErrorNotification.SetError(this, "");
        }

        /// <summary>
        /// This method validates phoneWithArea entered and formats the masked phoneWithArea field.
        /// </summary>
        /// <param name="textBox">TextBox where phoneWithArea (in the masked format) is entered.</param>
        private void OnLeavePhoneWithArea(TxMaskedTextBox textBox)
        {
            Regex r1 = new Regex(@"\d{3}-\d{3}-\d{4}");
            Regex r2 = new Regex(@"\(\d{3}\) \d{3}-\d{4}");
            Regex r3 = new Regex(@"\d{10}");
            // This pattern is not anchored, so ten consecutive digits anywhere in the text trigger
            // reformatting.
            if(r3.IsMatch(textBox.Text))
            {
                textBox.Text = MelveZo.CommonUtility.FormartPhone(textBox.Text); 

            }
            // Only used to test for blank text; text of spaces alone skips validation.
            string strText = this.Text.Replace(" ", "");

            if (!strText.Equals(""))
            {
                if (!r1.IsMatch(this.Text) && !r2.IsMatch(this.Text))
                {
                    string strLabelName = this.Name.ToUpper();
                    int nIndex = strLabelName.IndexOf("PHONE");
                    string sMsg = "The number entered is not valid; valid format: xxx-xxx-xxxx";
                    // The message wording follows the control's Name: "PHONE" or "FAX" found after
                    // its first character.
                    if (0 < nIndex)
                    {
                        sMsg = "Phone number is not valid; xxx-xxx-xxxx";
                    }
                    else
                    {
                        nIndex = strLabelName.IndexOf("FAX");
                        if (0 < nIndex)
                        {
                            sMsg = "Fax number is not valid; xxx-xxx-xxxx";
                        }
                    }

                    SetErrorAndResetFocus(textBox, sMsg);
                }
                else
                {
                    if (r1.IsMatch(this.Text))
                    {
                        string str = this.Text;
                        int fPos = this.Text.IndexOf("-");
                        int lPos = this.Text.LastIndexOf("-");
                        // unMaskedText keeps only the ten digits. Display changes from
                        // "555-123-4567" to "(555) 123-4567". A value already in the parenthesised
                        // form leaves unMaskedText unchanged.
                        this.unMaskedText = str.Substring(0, fPos) + str.Substring(fPos + 1, lPos - fPos - 1) + str.Substring(lPos + 1, str.Length - lPos - 1);
                        this.Text = @"(" + str.Substring(0, fPos) + @") " + str.Substring(fPos + 1, str.Length - fPos - 1);
                    }
                    erpErrorNotification.SetError(this, "");
                }
            }
        }

        /// <summary>
        /// This method validates canada zipcode entered and formats the masked canada zipcode field.
        /// Checks if the zipcode has 6 characters, ignoring spaces.
        /// </summary>
        /// <param name="textBox">TextBox where zipcode (in the masked format) is entered.</param>
        private void OnLeaveZipCanada(TxMaskedTextBox textBox)
        {
            // Only the length without spaces is checked; letter and digit positions were already
            // enforced while typing. The value is upper-cased.
            string typeText = textBox.Text.Replace(" ", "");
            if (typeText.Length != 6)
            {
                SetErrorAndResetFocus(textBox, "This Canadian postal code is not valid.");
            }
            else
            {
                textBox.Text = textBox.Text.ToUpper();
                erpErrorNotification.SetError(this, "");
            }
        }

        /// <summary>
        /// This method validates US zipcode entered and formats the masked US zipcode field.
        /// Accepts 5 digits, 9 digits, or 5 digits, '-' and 4 digits.
        /// </summary>
        /// <param name="textBox">TextBox where zipcode (in the masked format) is entered.</param>
        private void OnLeaveZipUSA(TxMaskedTextBox textBox)
        {
            // Accepts 5 characters, 10 characters, or 9 without a '-'; the last gets a dash after
            // the fifth digit: "123456789" gives "12345-6789". unMaskedText holds the text without
            // dashes.
            if (textBox.Text.Length == 5 || textBox.Text.Length == 10 || ((textBox.TextLength == 9) && (textBox.Text.IndexOf("-") < 0)))
            {
                if ((textBox.TextLength == 9) && (textBox.Text.IndexOf("-") < 0))
                {
                    textBox.Text = textBox.Text.Insert(5, "-");
                }
                this.unMaskedText = textBox.Text.Replace("-", "");
                erpErrorNotification.SetError(this, "");
            }
            else
            {
                SetErrorAndResetFocus(textBox, "This USA zip code is not valid.");
            }
        }

        /// <summary>
        /// This method validates VIN entered and formats the masked VIN field.
        /// </summary>
        /// <param name="textBox">TextBox where VIN (in the masked format) is entered.</param>
        private void OnLeaveVIN(TxMaskedTextBox textBox)
        {
            // Exactly 17 characters are required. SetErrorAndResetFocus runs only while
            // notification is on, so with it off a wrong-length VIN stays in the box and
            // unMaskedText is left as before.
            if (textBox.Text.Length == 17)
            {
                unMaskedText = textBox.Text;
                erpErrorNotification.SetError(this, "");
            }
            else
            {
                if (_useErrorNotification)
                    SetErrorAndResetFocus(textBox, "This VIN is not valid.");
            }
        }
        /// <summary>
        /// This method validates material currency and displays it in a masked format.
        /// </summary>
        /// <param name="textBox">TextBox where material currency (in the masked format) is entered.</param>
        private void OnLeaveMaterialCurrency(TxMaskedTextBox textBox)
        {
            Regex r1 = new Regex(@"[0-9]+");

            if (!r1.IsMatch(textBox.Text))
            {
                SetErrorAndResetFocus(this, "The currency entered is not valid.");
            }
            else
            {
                CheckMaterialCurrencyDecimals(textBox);
                unMaskedText = textBox.Text;
                FinalMaskMaterialCurrency(textBox);
                erpErrorNotification.SetError(this, "");
            }
        }

        /// <summary>
        /// This method pads or truncates the decimal entered to six decimal places.
        /// </summary>
        /// <param name="textBox">TextBox where the decimal is entered.</param>
        private void OnLeaveSixDigitDecimal(TxMaskedTextBox textBox)
        {
            // Pads or cuts the fraction to six digits without rounding: "3" gives "3.000000",
            // "3.14" gives "3.140000", and "1.23456789" gives "1.234567".
            int decPosition = textBox.Text.IndexOf('.');
            if (decPosition == -1)
            {
                textBox.AppendText(".000000");
                return;
            }
            if (decPosition == textBox.Text.Length - 1)
            {
                textBox.AppendText("000000");
                return;
            }
            string dec = textBox.Text.Substring(decPosition + 1, textBox.Text.Length - decPosition - 1);
            switch (dec.Length)
            {
                case 1:
                    textBox.AppendText("00000");
                    break;
                case 2:
                    textBox.AppendText("0000");
                    break;
                case 3:
                    textBox.AppendText("000");
                    break;
                case 4:
                    textBox.AppendText("00");
                    break;
                case 5:
                    textBox.AppendText("0");
                    break;
                case 6:
                    break;
                default:
                    textBox.Text = textBox.Text.Substring(0, decPosition + 1) + dec.Substring(0, 6);
                    break;
            };
        }

        /// <summary>
        /// This method validates Credit Card.
        /// </summary>
        /// <param name="textBox">TextBox where Credit Card (in the masked format) is entered.</param>
        private void OnLeaveCreditCard(TxMaskedTextBox textBox)
        {
            // Text that already holds '*' is the masked display and is left as it is, so
            // unMaskedText keeps the real number from the earlier leave.
            if (textBox.Text.Contains("*"))
            {
                return;
            }

            unMaskedText = textBox.Text;
            string strText = textBox.Text.Replace(" ", "");

            if (textBox.Text.Length > 4)
            {
                if (strText.Length > 4)
                {
                    // Spaces are dropped and all but the last four characters become '*': "4111
                    // 1111 1111 1234" gives "************1234". unMaskedText keeps the raw text,
                    // spaces included.
                    strText = strText.Substring(strText.Length - 4).PadLeft(strText.Length, '*');
                }
                textBox.Text = strText;
            }
            else if (textBox.Text.Length > 0)
            {
                int count = textBox.Text.Length;
                textBox.Text = "****".Substring(0, count);
            }
        }

        /// <summary>
        /// This method removes '-' & ',' entry if entered by user accidentally at the end of this TextBox.
        /// </summary>
        /// <param name="textBox">TextBox where List & Range (in the masked format) is entered.</param>
        private void OnLeaveValidateListAndRange(TxMaskedTextBox textBox)
        {
            // Removes one separator at the start and one at the end: "1-3," gives "1-3". Adjacent
            // separators such as ",-" are rejected instead.
            Regex trailingPattern = new Regex(@"^(,|-)|(,|-)$");
            Regex errorPattern = new Regex(@",(,|-)|-(,|-)");

            if (errorPattern.IsMatch(textBox.Text.Trim()))
            {
                string msg = "Valid formats: x,x-x,x-xx,xx-xxx and so on.";
                SetErrorAndResetFocus(textBox, msg);
            }
            else
            {
                if (trailingPattern.IsMatch(textBox.Text.Trim()))
                {
                    textBox.Text = trailingPattern.Replace(textBox.Text.Trim(), "");
                }
                textBox.Text = _GetOptimizedListAndRange(textBox.Text);
            }
        }

        /// <summary>
        /// This method sets the error occured during invalid entry, empties the textbox and shows the message.
        /// </summary>
        /// <param name="textBox">TextBox where error occured is registred and textbox is emptied.</param>
        /// <param name="strMessage">Error message displayed when erronous entry are typed.</param>
        private void SetErrorAndResetFocus(TxMaskedTextBox textBox, string strMessage)
        {
            // The invalid text is discarded, not kept for correction. Focus is pulled back and a
            // modal dialog is shown, so this also runs when called from the Leave handler.
            if (_useErrorNotification)
            {
                erpErrorNotification.SetError(this, strMessage);
            }
            textBox.Text = "";
            textBox.Focus();
            TxMessageDialog.Show(strMessage, "Invalid Entry");
        }

        /// <summary>
        /// This method sets the error to empty when no error occurs.
        /// </summary>
        /// <param name="e">Arguments of keypress with significant flag not handled.</param>
        private void ClearError(System.Windows.Forms.KeyPressEventArgs e)
        {
            e.Handled = false;
            erpErrorNotification.SetError(this, "");
        }
        private void ClearError()
        {
            erpErrorNotification.SetError(this, "");
        }

        /// <summary>
        /// This method rounds the currency entered to maxDecimalPlaces decimal places.
        /// </summary>
        /// <param name="textBox">TextBox where currency (in the masked format) is entered.</param>
        private void CheckCurrencyDecimals(TxMaskedTextBox textBox)
        {
            try
            {
                // NumberStyles.Currency accepts the culture's currency symbol, group separators
                // and parentheses. The format rounds to maxDecimalPlaces: with 2, "1234.567" gives
                // "1234.57". With 0, the format is "0" and the value is rounded to a whole number.
                // Text that cannot be parsed is emptied.
                decimal d = decimal.Parse(textBox.Text, System.Globalization.NumberStyles.Currency);
                string convString = "0.";
                for (int i = 0; i < maxDecimalPlaces; i++)
                    convString += "0";
                textBox.Text = d.ToString(convString.TrimEnd('.'));
            }
            catch
            {
                textBox.Text = "";
            }
        }

        /// <summary>
        /// This method ensures material currency entered has four decimal places.
        /// Removes any additional entries post the fourth decimal.
        /// </summary>
        /// <param name="textBox">TextBox where material currency (in the masked format) is entered.</param>
        private void CheckMaterialCurrencyDecimals(TxMaskedTextBox textBox)
        {
            // Pads or cuts the fraction to four digits without rounding: "12" gives "12.0000",
            // "12.3" gives "12.3000", and "12.345678" gives "12.3456".
            int decPosition = textBox.Text.IndexOf('.');
            if (decPosition != -1)
            {
                string textBeforeDecimal = textBox.Text.Substring(0, decPosition);
                string textAfterDecimal = textBox.Text.Substring(decPosition);

                switch (textAfterDecimal.Length - 1)
                {
                    case 0:
                        textBox.Text += "0000";
                        break;
                    case 1:
                        textBox.Text += "000";
                        break;
                    case 2:
                        textBox.Text += "00";
                        break;
                    case 3:
                        textBox.Text += "0";
                        break;
                    case 4:
                        break;
                    default:
                        textBox.Text = textBeforeDecimal + textAfterDecimal.Substring(0, 5);
                        break;
                };
            }
            else
            {
                textBox.Text += ".0000";
            }
        }

        /// <summary>
        /// This method checks that the day fits the month, based on the leap year calculation.
        /// </summary>
        /// <param name="textBox">TextBox where dateOnly (in masked format) is entered.</param>
        /// <returns>A bool as 'true' when the day is valid for the month else returns false</returns>
        private bool IsDateValid(TxMaskedTextBox textBox)
        {
            int nMonthDays, nMonth, nYear;

            string strDate = textBox.Text;
            int nFirstSlash = strDate.IndexOf("/");
            int nLastSlash = strDate.LastIndexOf("/");
            if (nFirstSlash < 0 || nFirstSlash == nLastSlash
                || !int.TryParse(strDate.Substring(nFirstSlash + 1, nLastSlash - nFirstSlash - 1), out nMonthDays)
                || !int.TryParse(strDate.Substring(0, nFirstSlash), out nMonth)
                || !int.TryParse(strDate.Substring(nLastSlash + 1, strDate.Length - nLastSlash - 1), out nYear))
            {
                return false;
            }

            switch (nMonth)
            {
                case 1: return nMonthDays <= 31;
                // Any year divisible by 4 counts as a leap year here. Months outside 1 to 12 give
                // false.
                case 2: if (((nYear % 4) == 0))
                        return nMonthDays <= 29;
                    return nMonthDays <= 28;
                case 3: return nMonthDays <= 31;
                case 4: return nMonthDays <= 30;
                case 5: return nMonthDays <= 31;
                case 6: return nMonthDays <= 30;
                case 7: return nMonthDays <= 31;
                case 8: return nMonthDays <= 31;
                case 9: return nMonthDays <= 30;
                case 10: return nMonthDays <= 31;
                case 11: return nMonthDays <= 30;
                case 12: return nMonthDays <= 31;
            }
            return false;

        }

        /// <summary>
        /// Used by date and time masks. Use this method to make sure that the text in the textbox 
        /// is a valid DateTime value.
        /// </summary>
        /// <returns>true if valid datetime, false otherwise</returns>
        private bool IsTextValidForDateTime()
        {
            // Convert.ToDateTime uses the current culture; the parsed value is thrown away and
            // only success is returned.
            try
            {
                Convert.ToDateTime(this.Text);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void SetInitialValue()
        {
            // With 2 decimal places this gives "$0.00" for the currency masks and "0.00" for
            // DECIMAL.
            if (this.Masked == Mask.CURRENCY || this.Masked == Mask.MATERIAL_CURRENCY)
                this.Text = "$0.";
            else if (this.Masked == Mask.DECIMAL)
                this.Text = "0.";
            else
                this.Text = "";

            if (!this.Text.Equals(""))
            {
                for (int i = 0; i < maxDecimalPlaces; i++)
                    this.AppendText("0");
            }
        }
        /// <summary>
        /// This method validates input based on the regular expression passed in the parameter fields.
        /// </summary>
        /// <param name="pattern">A regular expression to check the keypress frame.</param>
        /// <param name="e">Arguments of keypress with significant flag not handled</param>
        /// <param name="mustBeTrue">boolean variable to check for combining results from Regex class</param>
        /// <returns>A bool as 'true' when the regular expression matches else returns false</returns>
        private bool ValidInputBase(string pattern, System.Windows.Forms.KeyPressEventArgs e, bool mustBeTrue)
        {
            Regex newRegExp = new Regex(pattern);
            string newInput;

            // Builds the text as it would be after the key: the selection is replaced, or the key
            // is inserted at the caret. mustBeTrue false inverts the result. On the keypress path
            // the selection was already cleared, so SelectionLength is 0.
            if (this.SelectionLength > 0)
            {
                newInput = Text.Remove(this.SelectionStart, this.SelectionLength);
                newInput = newInput.Insert(this.SelectionStart, e.KeyChar.ToString());

                if (mustBeTrue)
                {
                    return newRegExp.IsMatch(newInput);
                }
                else
                {
                    return !newRegExp.IsMatch(newInput);
                }
            }
            else
            {
                newInput = Text.Insert(this.SelectionStart, e.KeyChar.ToString());
                if (mustBeTrue)
                {
                    return newRegExp.IsMatch(newInput);
                }
                else
                {
                    return !newRegExp.IsMatch(newInput);
                }

            }
        }
        #endregion

        #region Public methods to handle extraction of hours and minutes from time masked textbox

        /// <summary>
        /// This method removes the masked format that's typed in the Time format and returns them in
        /// int hours and minutes. Used for Date and Time extraction.
        /// </summary>
        /// <param name="nHours">ref parameter that receives the hours in 24 hour format</param>
        /// <param name="nMins">ref parameter that receives the minutes</param>
        public void ExtractTime(ref int nHours, ref int nMins)
        {
            if (mask != Mask.TIME)
            {
                TxMessageDialog.Show("Cannot extract time from non-time mask.");
                return;
            }

            if (this.TextLength > 0)
            {
                // Expects "h:mm AM" or "h:mm PM". 12 AM gives 0, 12 PM gives 12 and 1 PM gives 13.
                // When the meridiem is not found, only a message is shown and the ref values are
                // left unchanged.
                int nPos = Text.IndexOf(":");
                string sHour = Text.Substring(0, nPos);
                string sMinutes = Text.Substring(nPos + 1, 2);
                string sMeridiem = Text.Substring(Text.Length - 2, 2);

                if (sHour.Length == 0 || sMinutes.Length == 0 || sMeridiem.Length == 0)
                {
                    TxMessageDialog.Show("Cannot extract time, as time is incomplete.");
                    return;
                }

                if (sMeridiem.ToUpper() == "AM")
                {
                    nHours = int.Parse(sHour);
                    if (nHours == 12)
                    {
                        nHours = 0;
                    }
                    nMins = int.Parse(sMinutes);
                }
                else if (sMeridiem.ToUpper() == "PM")
                {
                    nHours = int.Parse(sHour) + 12;
                    if (nHours == 24)
                    {
                        nHours = 12;
                    }
                    nMins = int.Parse(sMinutes);
                }
                else
                {
                    TxMessageDialog.Show("Cannot find AM/PM to extract time.");
                }
            }
        }
        #endregion

        #region ListAndRange methods
        /// <summary>
        /// This method checks if the RangeChar(-) is added or not. For eg: 1-2-3 is invalid.
        /// This method returns false if the last list element of the Text already contains a RangeChar
        /// and true otherwise.
        /// </summary>
        /// <param name="e">Character that was typed</param>
        /// <returns>A bool as 'true' when a range character is allowed else returns false</returns>
        private bool _AllowRangeChar(char e)
        {
            // Split always gives at least one element. A range is allowed only if the element
            // after the last ',' does not already hold '-', so "1-2-3" cannot be typed. The
            // parameter is not read.
            string[] splitAtDelimiter = Text.Split(',');
            if (splitAtDelimiter.Length > 0)
            {
                string lastElementInSplit = splitAtDelimiter[splitAtDelimiter.Length - 1];
                if (lastElementInSplit.Contains("-"))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// This method checks if any list number typed in the textBox is too large. If the number is larger 
        /// than 99999999 then this method returns true and false otherwise.
        /// </summary>
        /// <param name="e">Character that was typed</param>
        /// <returns>A bool as 'true' when list number is too large else returns false</returns>
        private bool _IsListNumberTooLarge(char e)
        {
            // Only the text up to the caret counts, with spaces removed and the new key added. The
            // number after the last '-' or ',' may have at most 8 digits, so 99999999 still fits
            // in an int.
            string currentString = Text.Substring(0, SelectionStart).Replace(" ", "") + e;
            int lastDelimPos = -1;

            for (int i = currentString.Length - 1; i >= 0; i--)
            {
                if (currentString.Substring(i, 1) == "-" || currentString.Substring(i, 1) == ",")
                {
                    lastDelimPos = i;
                    break;
                }
            }
            if (lastDelimPos > -1)
            {
                currentString = currentString.Substring(lastDelimPos + 1);
            }

            return currentString.Length > 8;
        }

        /// <summary>
        /// This method sets the _cPrevChar value to a space when textBox is empty
        /// and sets it to the last char entered in the TextBox when 
        /// textBox is not empty.
        /// </summary>
        private void _SetPreviousChar()
        {
            if (Text.Length > 0)
            {
                _cPrevChar = Text[Text.Length - 1];
            }
            else
            {
                _cPrevChar = ' ';
            }
        }

        /// <summary>
        /// This method optimizes the user entered list and range, appends '-'
        /// between numbers that will be in a range and removes duplicates.
        /// </summary>
        /// <param name="text">Text where list and range (in the masked format) is entered.</param>
        private string _GetOptimizedListAndRange(string text)
        {
            // Example: "5,1-3,2,4". Ranges are put low-high, then sorted by lower bound to
            // 1-3,2,4,5. Each element is cut down by every element already kept, so 2 is dropped
            // inside 1-3. The kept list is 1-3,4,5. The second pass joins neighbours whose max+1
            // equals the next min, giving "1-5". An empty text gives an empty string.
            if (text != "")
            {
                string[] sArray = text.Trim().Split(',');
                System.Array strArray = System.Array.CreateInstance(typeof(string), sArray.Length);
                sArray.CopyTo(strArray, 0); ;

                _PerformRangeSwapIfNeeded(ref strArray);
                System.Array.Sort(strArray, new ListRangeComparer());

                ArrayList outList = new ArrayList();
                if (strArray.Length > 0)
                {
                    outList.Add(strArray.GetValue(0));
                }
                for (int i = 1; i < strArray.Length; i++)
                {
                    string currentElement = strArray.GetValue(i).ToString();
                    // A new element is cut against every element already kept; once it is fully
                    // covered it becomes "" and the loop stops. A piece split in two, "a,b", is
                    // added as two separate entries.
                    foreach (object obj in outList)
                    {
                        currentElement = _GetNewRangeOrElement(obj.ToString(), currentElement);
                        if (String.Compare(currentElement, "") == 0) break;
                    }
                    if (currentElement != "")
                    {
                        string[] currentElementArray = currentElement.Split(',');
                        foreach (string tempStr in currentElementArray)
                        {
                            outList.Add(tempStr);
                        }
                    }
                }

                string finalOutString = "";
                string tempChar = "";

                // This pass joins only direct neighbours in outList and only when they touch
                // exactly (max+1 == next min). It relies on outList being in ascending order with
                // no overlaps. tempChar holds the lower bound of the run being built and is
                // emptied each time a run is written out.
                for (int i = 0; i < outList.Count; i++)
                {
                    if (String.Compare(tempChar, "") == 0)
                    {
                        int minVal = _GetMin(outList[i]);
                        tempChar = minVal.ToString();
                    }
                    if (i < outList.Count - 1)
                    {
                        if ((_GetMax(outList[i]) + 1) != _GetMin(outList[i + 1]))
                        {
                            if (String.Compare(tempChar, _GetMax(outList[i]).ToString()) != 0)
                            {
                                tempChar = tempChar + @"-" + _GetMax(outList[i]);
                            }
                            finalOutString = finalOutString + tempChar + ",";
                            tempChar = "";
                        }
                    }
                    else if (i == outList.Count - 1)
                    {
                        if (String.Compare(tempChar, _GetMax(outList[i]).ToString()) != 0)
                        {
                            tempChar = tempChar + @"-" + _GetMax(outList[outList.Count - 1]);
                        }
                        finalOutString = finalOutString + tempChar + ",";
                        tempChar = "";
                    }
                }
                finalOutString = finalOutString.TrimEnd(',');

                return finalOutString;
            }
            return string.Empty;
        }

        /// <summary>
        /// This method returns the lowest value of a list element or range.
        /// </summary>
        /// /// <param name="oVal">Object that contains values between 0-99999999</param>
        /// <returns>An int variable named 'min' having the lowest value.</returns>
        private int _GetMin(object oVal)
        {
            // -1 stands for an empty element. For a range the lower bound is the part before '-'.
            int min = -1;
            if (oVal.ToString() != "")
            {
                if (oVal.ToString().Contains("-"))
                {
                    min = Convert.ToInt32(oVal.ToString().Split('-')[0]);
                }
                else
                {
                    min = Convert.ToInt32(oVal.ToString());
                }
            }
            return min;
        }

        /// <summary>
        /// This method returns the highest value of a list element or range.
        /// </summary>
        /// <param name="oVal">Object that contains values between 0-99999999</param>
        /// <returns>An int variable named 'max' having the highest value.</returns>
        private int _GetMax(object oVal)
        {
            int max = -1;
            if (oVal.ToString() != "")
            {
                if (oVal.ToString().Contains("-"))
                {
                    max = Convert.ToInt32(oVal.ToString().Split('-')[1]);
                }
                else
                {
                    max = Convert.ToInt32(oVal.ToString());
                }
            }
            return max;
        }

        /// <summary>
        /// This method ensures that the bounds of each range are swapped if the upper bound
        /// is less than the lower bound.
        /// </summary>
        /// <param name="strArray">Array containing each range of inputted values.</param>
        private void _PerformRangeSwapIfNeeded(ref System.Array strArray)
        {
            // Puts each range's bounds in order and removes leading zeros: "9-3" gives "3-9", and
            // "03-09" gives "3-9". Single numbers are left as they are.
            for (int i = 0; i < strArray.Length; i++)
            {
                string str = (string)strArray.GetValue(i);
                if (str.Contains("-"))
                {
                    string[] sArray = str.Split('-');
                    if (sArray.Length == 2 && sArray[0] != "" && sArray[1] != "")
                    {
                        int num1 = int.Parse(sArray[0]);
                        int num2 = int.Parse(sArray[1]);
                        int tempHolder = num1;
                        if (num1 > num2)
                        {
                            num1 = num2;
                            num2 = tempHolder;
                        }
                        strArray.SetValue(num1.ToString() + "-" + num2.ToString(), i);
                    }
                }
            }
        }

        /// <summary>
        /// This method checks if sComparingRange is within the sGivenRange, lower than the sGiveRange,
        /// overlaps with sGiveRange or lies higher than or equal to the sGivenRange and perfroms actions accordingly.
        /// </summary>
        /// <param name="sGivenRange">Range already in the list</param>
        /// <param name="sComparingRange">Range or number being added</param>
        /// <returns>The part(s) of sComparingRange not covered by sGivenRange, separated by ','</returns>
        private string _GetNewRangeOrElement(string sGivenRange, string sComparingRange)
        {
            int minOfComparingRange = _GetMin(sComparingRange);
            int maxOfComparingRange = _GetMax(sComparingRange);
            int minOfGivenRange = _GetMin(sGivenRange);
            int maxOfGivenRange = _GetMax(sGivenRange);
            string strReturnRange = "";

            if (maxOfComparingRange < minOfGivenRange || minOfComparingRange > maxOfGivenRange)
            {
                if (minOfComparingRange == maxOfComparingRange)
                {
                    strReturnRange += minOfComparingRange;
                }
                else
                {
                    strReturnRange += minOfComparingRange + "-" + maxOfComparingRange;
                }
            }
            else if (minOfComparingRange < minOfGivenRange && maxOfComparingRange >= minOfGivenRange
                        && maxOfComparingRange <= maxOfGivenRange)
            {
                if (minOfComparingRange == minOfGivenRange - 1)
                {
                    strReturnRange += minOfComparingRange;
                }
                else
                {
                    strReturnRange += minOfComparingRange + "-" + (minOfGivenRange - 1);
                }
            }
            else if (minOfComparingRange >= minOfGivenRange && maxOfComparingRange <= maxOfGivenRange)
            {
                strReturnRange = "";
            }
            else if (minOfComparingRange >= minOfGivenRange && minOfComparingRange <= maxOfGivenRange && maxOfComparingRange > maxOfGivenRange)
            {
                if (maxOfGivenRange + 1 == maxOfComparingRange)
                {
                    strReturnRange += maxOfComparingRange;
                }
                else
                {
                    strReturnRange += (maxOfGivenRange + 1) + "-" + maxOfComparingRange;
                }
            }
            else
            {
                if (minOfComparingRange == minOfGivenRange - 1)
                {
                    strReturnRange += minOfComparingRange;
                }
                else
                {
                    strReturnRange += minOfComparingRange + "-" + (minOfGivenRange - 1);
                }
                strReturnRange += ",";
                if (maxOfGivenRange + 1 == maxOfComparingRange)
                {
                    strReturnRange += maxOfComparingRange;
                }
                else
                {
                    strReturnRange += (maxOfGivenRange + 1) + "-" + maxOfComparingRange;
                }
            }
            return strReturnRange;
        }

        private class ListRangeComparer : System.Collections.IComparer
        {
            public ListRangeComparer()
            {
            }

            /// <summary>
            /// Only the lower bound is compared, as an int, so "3-9" sorts before "4".
            /// </summary>
            public int Compare(object x, object y)
            {
                string tmpStr1 = x.ToString();
                string tmpStr2 = y.ToString();

                int n1 = System.Convert.ToInt32(tmpStr1.Split('-')[0]);
                int n2 = System.Convert.ToInt32(tmpStr2.Split('-')[0]);

                if (n1 < n2)
                {
                    return -1;
                }
                else if (n1 == n2)
                {
                    return 0;
                }

                return 1;
            }
        }
        #endregion

        #region HelperMethods
        /// <summary>
        /// This method returns the 12 Hour format from the 24 hour format
        /// </summary>
        /// <param name="str24HourHours">24 Hour format</param>
        /// <returns>12 Hour format</returns>
        private string _Convert24to12Hours(string str24HourHours)
        {
            // Text holding ':' yields only its first character: "9:" gives "9".
            if (str24HourHours.Contains(":"))
            {
                return str24HourHours.Substring(0, 1);
            }
            // "00" and "12" both show as 12. Hours above 12 lose 12: "13" gives "1" and "07" gives
            // "7".
            if (str24HourHours == "00" || str24HourHours == "12")
            {
                return "12";
            }
            int ch = Convert.ToInt32(str24HourHours);
            if (ch <= 12)
                return Convert.ToString(ch);
            else
                return Convert.ToString(ch - 12);
        }
        #endregion
    }
}
