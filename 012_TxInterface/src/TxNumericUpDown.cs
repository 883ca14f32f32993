using System;
using System.Windows.Forms;

namespace TxInterface
{
	/// <summary>
	/// Numeric up-down whose text can be selected whole when it gets the focus, so typing replaces
	/// the value.
	/// </summary>
	public class TxNumericUpDown : NumericUpDown
	{
		private bool _selectAllOnFocus;

		public bool SelectAllOnFocus
		{
			get { return _selectAllOnFocus; }
			set { _selectAllOnFocus = value; }
		}

		public TxNumericUpDown() : base()
		{
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			if (_selectAllOnFocus)
			{
				this.Select(0, this.Text.Length);
			}
		}
	}
}
