using System;

namespace TxInterface
{
	/// <summary>
	/// Input masks of TxMaskedTextBox and DataGridViewMaskedTextBoxColumn. TxMaskedTextBox acts on
	/// the upper-case names; the other names used by the screens stand for the same masks.
	/// </summary>
	public enum Mask
	{
		// No mask: any key is taken and the text is not checked on leave.
		None = 0,
		NoMask = None,
		Anything = None,

		CURRENCY,
		Currency = CURRENCY,
		Money = CURRENCY,
		MATERIAL_CURRENCY,

		DECIMAL,
		Decimal = DECIMAL,
		Numeric = DECIMAL,
		NumericReal = DECIMAL,
		MiscellaneousNumeric = DECIMAL,
		_0 = DECIMAL,
		SIX_DIGIT_DECIMAL,

		DIGIT,
		Integer = DIGIT,
		IntegerMask = DIGIT,
		TxInteger = DIGIT,
		Numeric_Int = DIGIT,
		PositiveWholeNumber = DIGIT,
		QuantityPositive = DIGIT,
		NumbersNoNegetivesNoSpaces = DIGIT,
		Customer = DIGIT,
		LongDate = DIGIT,
		PhoneNumber = DIGIT,

		PHONE_WITH_AREA,
		StandardPhone = PHONE_WITH_AREA,

		DATE_ONLY,
		TIME,
		E_MAIL,
		ZIP_USA,
		ZIP_CANADA,
		CREDIT_CARD,
		LIST_AND_RANGE,
		VIN
	}

	/// <summary>
	/// Masks of MaskedTextBoxColumn. The column acts on the first eight; the other names used by
	/// the screens are whole-number columns.
	/// </summary>
	public enum ColumnMaskTypes
	{
		None = 0,
		Currency,
		Decimal,
		PhoneNumber,
		Date,
		Email,
		Integer,
		Time,
		AccountNumber = Integer,
		Custom = Integer,
		DecimalNumber4Whole0Decimal = Integer,
		DecimalNumeric = Integer,
		IntegerMask = Integer,
		IntegerValue = Integer,
		Numeric = Integer,
		WholeNumber = Integer
	}

	/// <summary>
	/// Date text of TxDateTimePicker: the long date with a shortened day name, or the short date.
	/// </summary>
	public enum DateFormats
	{
		LongDateString = 0,
		Long = LongDateString,
		LongDate = LongDateString,
		LongDateFormat = LongDateString,
		LongFormat = LongDateString,
		dfLong = LongDateString,
		ddd__MMMM_d__yyyy = LongDateString,
		ShortDateString,
		Short = ShortDateString,
		ShortDate = ShortDateString,
		Short_Date = ShortDateString,
		Standard_Date = ShortDateString
	}
}
