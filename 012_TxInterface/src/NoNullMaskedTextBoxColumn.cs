using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace TxInterface
{
	/// <summary>
	/// Masked text box column that replaces empty input with a configured value on commit.
	/// </summary>
	public class NoNullMaskedTextBoxColumn : MaskedTextBoxColumn
	{
		private string _nullVal;

		[Description("Value that will replace nulls")]
		public string NullValue
		{
			get{return _nullVal;}
			set{_nullVal = value;}
		}

		public NoNullMaskedTextBoxColumn(string valueIfNull)
		{
			_nullVal = valueIfNull;
		}
		public NoNullMaskedTextBoxColumn()
		{
			_nullVal = "";
		}

		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
            // Only an exactly empty string is replaced, so whitespace is kept. The replacement
            // happens before base.Commit, so NullValue is what gets stored.
            if (TextBox.Text.Equals(""))
			{
				TextBox.Text = _nullVal;
			}
			return base.Commit(dataSource, rowNum);
		}
	}
}
