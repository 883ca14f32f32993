using System;
using System.Drawing;
using System.Windows.Forms;

namespace TxInterface
{
	/// <summary>
	/// Read-only column that draws a check mark for a true value and nothing for any other.
	/// </summary>
	public class CheckmarkColumn : TextBoxColumn
	{
		public CheckmarkColumn() : base()
		{
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			CellFormatEventArgs e = new CellFormatEventArgs(rowNum, _col, null, backBrush, foreBrush);
			if (_setCellFormat != null)
			{
				_setCellFormat(this, e);
			}
			g.FillRectangle(e.BackBrush, bounds);

			if (IsChecked(GetColumnValueAtRow(source, rowNum)))
			{
				Bitmap check = ImageHelper.readImage("CheckMark.ico");
				if (check != null)
				{
					// Centred at its own size, clamped to the cell's top-left corner.
					g.DrawImage(check, bounds.X + Math.Max(0, (bounds.Width - check.Width) / 2), bounds.Y + Math.Max(0, (bounds.Height - check.Height) / 2), check.Width, check.Height);
				}
			}
		}

		/// <summary>
		/// True, a non-zero number, or the text "true".
		/// </summary>
		public static bool IsChecked(object value)
		{
			if (value == null || value == DBNull.Value)
			{
				return false;
			}
			if (value is bool)
			{
				return (bool)value;
			}
			string text = value.ToString().Trim().ToUpper();
			if (text == "TRUE")
			{
				return true;
			}
			decimal number;
			return decimal.TryParse(text, out number) && number != 0;
		}
	}
}
