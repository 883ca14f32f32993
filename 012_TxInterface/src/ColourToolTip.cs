using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TxInterface
{
	/// <summary>
	/// Tool tip that draws its own lines, each in its own colour; the text passed to Show is not
	/// drawn. Used for the colour legend of TxDialogColours.
	/// </summary>
	public class ColourToolTip : ToolTip
	{
		private List<KeyValuePair<Color, string>> _lines = new List<KeyValuePair<Color, string>>();
		private Font _font = new Font("Tahoma", 8.25F);

		public ColourToolTip() : base()
		{
			this.OwnerDraw = true;
			this.Popup += new PopupEventHandler(ColourToolTip_Popup);
			this.Draw += new DrawToolTipEventHandler(ColourToolTip_Draw);
		}

		public void AddLine(Color colour, string text)
		{
			_lines.Add(new KeyValuePair<Color, string>(colour, text));
		}

		private void ColourToolTip_Popup(object sender, PopupEventArgs e)
		{
			// Room for every line, 4 px of margin on each side.
			int width = 0;
			int height = 0;
			foreach (KeyValuePair<Color, string> line in _lines)
			{
				Size s = TextRenderer.MeasureText(line.Value, _font);
				width = Math.Max(width, s.Width);
				height += s.Height;
			}
			e.ToolTipSize = new Size(width + 8, height + 8);
		}

		private void ColourToolTip_Draw(object sender, DrawToolTipEventArgs e)
		{
			e.DrawBackground();
			e.DrawBorder();
			int y = e.Bounds.Top + 4;
			foreach (KeyValuePair<Color, string> line in _lines)
			{
				using (Brush b = new SolidBrush(line.Key))
				{
					e.Graphics.DrawString(line.Value, _font, b, e.Bounds.Left + 4, y);
				}
				y += TextRenderer.MeasureText(line.Value, _font).Height;
			}
		}
	}
}
