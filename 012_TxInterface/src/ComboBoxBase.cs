using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TxInterface
{
	/// <summary>
	/// Owner-drawn combo box with its own colours for the box, its border, button and arrow, in a
	/// normal, highlighted (mouse over or focused) and disabled state. List items go through
	/// DrawComboBoxItem, the edit part of a closed drop-down list through DrawComboBoxItemEx, and a
	/// disabled box is painted over by DrawDisableState. Items whose InactiveField is false are
	/// drawn with InactiveItemColor by TxInterface.ComboBox.
	/// </summary>
	public class ComboBoxBase : System.Windows.Forms.ComboBox
	{
		/// <summary>
		/// Window messages the combos act on.
		/// </summary>
		protected enum Msg
		{
			WM_PAINT = 0x000F,
			WM_KEYUP = 0x0101
		}

		/// <summary>
		/// Width of the drawn drop-down button.
		/// </summary>
		private const int BUTTON_WIDTH = 14;

		private string _inactiveField;
		private Brush _inactiveItemColor = Brushes.Red;
		private bool _autoSort = true;
		private bool _highlighted;

		#region Colours
		private Color _comboBoxBackground = Color.White;
		private Color _comboBoxBorder = Color.Black;
		private Color _comboBoxButton = Color.LightGray;
		private Color _comboBoxArrow = Color.Black;
		private Color _comboBoxSelection = Color.FromArgb(245, 247, 179);
		private Color _comboBoxItemBorder = Color.FromArgb(0, 64, 0);
		private Color _highlightComboBoxBackground = Color.White;
		private Color _highlightComboBoxBorder = Color.FromArgb(0, 64, 0);
		private Color _highlightComboBoxButton = Color.FromArgb(162, 198, 172);
		private Color _highlightComboBoxArrow = Color.Black;
		private Color _disabledComboBoxBackground = SystemColors.Control;
		private Color _disabledComboBoxBorder = Color.Black;
		private Color _disabledComboBoxButton = Color.LightGray;
		private Color _disabledComboBoxArrow = Color.Black;

		public Color ComboBoxBackground { get { return _comboBoxBackground; } set { _comboBoxBackground = value; Invalidate(); } }
		public Color ComboBoxBorder { get { return _comboBoxBorder; } set { _comboBoxBorder = value; Invalidate(); } }
		public Color ComboBoxButton { get { return _comboBoxButton; } set { _comboBoxButton = value; Invalidate(); } }
		public Color ComboBoxArrow { get { return _comboBoxArrow; } set { _comboBoxArrow = value; Invalidate(); } }
		/// <summary>
		/// Back colour of the selected item in the list.
		/// </summary>
		public Color ComboBoxSelection { get { return _comboBoxSelection; } set { _comboBoxSelection = value; } }
		/// <summary>
		/// Frame drawn round the selected item in the list.
		/// </summary>
		public Color ComboBoxItemBorder { get { return _comboBoxItemBorder; } set { _comboBoxItemBorder = value; } }
		public Color HighlightComboBoxBackground { get { return _highlightComboBoxBackground; } set { _highlightComboBoxBackground = value; Invalidate(); } }
		public Color HighlightComboBoxBorder { get { return _highlightComboBoxBorder; } set { _highlightComboBoxBorder = value; Invalidate(); } }
		public Color HighlightComboBoxButton { get { return _highlightComboBoxButton; } set { _highlightComboBoxButton = value; Invalidate(); } }
		public Color HighlightComboBoxArrow { get { return _highlightComboBoxArrow; } set { _highlightComboBoxArrow = value; Invalidate(); } }
		public Color DisabledComboBoxBackground { get { return _disabledComboBoxBackground; } set { _disabledComboBoxBackground = value; Invalidate(); } }
		public Color DisabledComboBoxBorder { get { return _disabledComboBoxBorder; } set { _disabledComboBoxBorder = value; Invalidate(); } }
		public Color DisabledComboBoxButton { get { return _disabledComboBoxButton; } set { _disabledComboBoxButton = value; Invalidate(); } }
		public Color DisabledComboBoxArrow { get { return _disabledComboBoxArrow; } set { _disabledComboBoxArrow = value; Invalidate(); } }
		#endregion

		#region Behaviour
		private bool _allowDropListBoundChange;
		private bool _autoDropDownWidthSizing = true;
		private bool _dropDownWithSpace = true;
		private bool _emptyValue;
		private string _emptyDisplayMember;
		private string _emptyValueMember;

		/// <summary>
		/// Set by the screens' designer code; nothing in the box depends on it.
		/// </summary>
		public bool AllowDropListBoundChange { get { return _allowDropListBoundChange; } set { _allowDropListBoundChange = value; } }

		/// <summary>
		/// Widens the opened list to its widest item.
		/// </summary>
		public bool AutoDropDownWidthSizing { get { return _autoDropDownWidthSizing; } set { _autoDropDownWidthSizing = value; } }

		/// <summary>
		/// The space bar opens and closes the list.
		/// </summary>
		public bool DropDownWithSpace { get { return _dropDownWithSpace; } set { _dropDownWithSpace = value; } }

		/// <summary>
		/// With nothing selected the box shows EmptyDisplayMember, and EmptyValueMember stands for
		/// its value.
		/// </summary>
		public bool EmptyValue { get { return _emptyValue; } set { _emptyValue = value; Invalidate(); } }
		public string EmptyDisplayMember { get { return _emptyDisplayMember; } set { _emptyDisplayMember = value; Invalidate(); } }
		public string EmptyValueMember { get { return _emptyValueMember; } set { _emptyValueMember = value; } }
		#endregion

		/// <summary>
		/// Column of the bound DataView that tells whether an item is active.
		/// </summary>
		public string InactiveField
		{
			get { return _inactiveField; }
			set { _inactiveField = value; }
		}

		public Brush InactiveItemColor
		{
			get { return _inactiveItemColor; }
			set { _inactiveItemColor = value; }
		}

		/// <summary>
		/// A bound DataView that has no sort of its own is sorted by DisplayMember. Set it false
		/// before binding to keep the order the query gave.
		/// </summary>
		public bool AutoSort
		{
			get { return _autoSort; }
			set { _autoSort = value; }
		}

		public ComboBoxBase() : base()
		{
			this.DrawMode = DrawMode.OwnerDrawFixed;
			this.DataSourceChanged += new EventHandler(ComboBoxBase_DataSourceChanged);
			this.DisplayMemberChanged += new EventHandler(ComboBoxBase_DataSourceChanged);
		}

		protected void ComboBoxBase_DataSourceChanged(object sender, EventArgs e)
		{
			DataView dv = this.DataSource as DataView;
			if (_autoSort && dv != null && (dv.Sort == null || dv.Sort == "")
				&& this.DisplayMember != null && this.DisplayMember != "" && dv.Table.Columns.Contains(this.DisplayMember))
			{
				dv.Sort = "[" + this.DisplayMember + "]";
			}
		}

		/// <summary>
		/// A reset of the bound list (its sort, AllowNew or AllowDelete set) reloads the items; as
		/// Windows Forms does, the list's current row is then selected again (Mono leaves none).
		/// </summary>
		protected override void SetItemsCore(System.Collections.IList value)
		{
			base.SetItemsCore(value);
			if (this.DataManager != null && this.DataManager.Position >= 0 && this.DataManager.Position < this.Items.Count)
				this.SelectedIndex = this.DataManager.Position;
		}

		#region Keys and mouse
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (_dropDownWithSpace && e.KeyChar == ' ' && this.DropDownStyle == ComboBoxStyle.DropDownList)
			{
				this.DroppedDown = !this.DroppedDown;
				e.Handled = true;
				return;
			}
			base.OnKeyPress(e);
		}

		protected override void OnDropDown(EventArgs e)
		{
			if (_autoDropDownWidthSizing && this.Items.Count > 0)
			{
				int width = this.Width;
				using (Graphics g = this.CreateGraphics())
				{
					for (int i = 0; i < this.Items.Count; i++)
					{
						int itemWidth = (int)g.MeasureString(this.GetItemText(this.Items[i]), this.Font).Width + SystemInformation.VerticalScrollBarWidth + 4;
						width = Math.Max(width, itemWidth);
					}
				}
				this.DropDownWidth = width;
			}
			base.OnDropDown(e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			_highlighted = true;
			Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			_highlighted = false;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			Invalidate();
			base.OnGotFocus(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			Invalidate();
			base.OnLostFocus(e);
		}
		#endregion

		#region Drawing
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
			bool editSel = (e.State & DrawItemState.ComboBoxEdit) == DrawItemState.ComboBoxEdit;

			if (editSel)
			{
				DrawComboBoxItemEx(e.Graphics, e.Bounds, e.Index, selected, editSel);
			}
			else
			{
				DrawComboBoxItem(e.Graphics, e.Bounds, e.Index, selected, editSel);
			}
			base.OnDrawItem(e);
		}

		/// <summary>
		/// Draws the background of one item of the list: the selection colour with its frame for
		/// the selected item.
		/// </summary>
		protected virtual void DrawComboBoxItem(Graphics g, Rectangle bounds, int Index, bool selected, bool editSel)
		{
			using (Brush back = new SolidBrush(selected ? _comboBoxSelection : _comboBoxBackground))
			{
				g.FillRectangle(back, bounds);
			}
			if (selected)
			{
				using (Pen frame = new Pen(_comboBoxItemBorder))
				{
					g.DrawRectangle(frame, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
				}
			}
		}

		/// <summary>
		/// Draws the background of the edit part of the closed box, and EmptyDisplayMember when
		/// nothing is selected.
		/// </summary>
		protected virtual void DrawComboBoxItemEx(Graphics g, Rectangle bounds, int Index, bool selected, bool editSel)
		{
			using (Brush back = new SolidBrush(CurrentBackground()))
			{
				g.FillRectangle(back, bounds);
			}
			if (Index == -1 && _emptyValue && !string.IsNullOrEmpty(_emptyDisplayMember))
			{
				using (Brush fore = new SolidBrush(this.ForeColor))
				{
					g.DrawString(_emptyDisplayMember, this.Font, fore, new Rectangle(bounds.Left + 4, bounds.Top + 2, bounds.Width - BUTTON_WIDTH - 4, bounds.Height - 2));
				}
			}
		}

		/// <summary>
		/// Paints the text area of a disabled box in DisabledComboBoxBackground, leaving the
		/// button.
		/// </summary>
		protected virtual void DrawDisableState()
		{
			using (Graphics g = this.CreateGraphics())
			{
				Rectangle client = this.ClientRectangle;
				Rectangle rcText = new Rectangle(client.Left + 1, client.Top + 1, client.Width - BUTTON_WIDTH - 2, client.Height - 2);
				using (Brush back = new SolidBrush(_disabledComboBoxBackground))
				{
					g.FillRectangle(back, rcText);
				}
			}
		}

		private Color CurrentBackground()
		{
			if (!this.Enabled)
				return _disabledComboBoxBackground;
			return (_highlighted || this.Focused) ? _highlightComboBoxBackground : _comboBoxBackground;
		}

		/// <summary>
		/// Draws the closed box: background, the selected item (drop-down lists only), the button
		/// with its arrow, and the border, in the colours of the current state.
		/// </summary>
		private void PaintBox(Graphics g)
		{
			Rectangle client = this.ClientRectangle;
			if (client.Width <= BUTTON_WIDTH || client.Height <= 2)
				return;
			bool highlight = this.Enabled && (_highlighted || this.Focused);
			Color border = !this.Enabled ? _disabledComboBoxBorder : (highlight ? _highlightComboBoxBorder : _comboBoxBorder);
			Color button = !this.Enabled ? _disabledComboBoxButton : (highlight ? _highlightComboBoxButton : _comboBoxButton);
			Color arrow = !this.Enabled ? _disabledComboBoxArrow : (highlight ? _highlightComboBoxArrow : _comboBoxArrow);

			if (this.DropDownStyle == ComboBoxStyle.DropDownList && this.Enabled)
			{
				DrawComboBoxItemEx(g, new Rectangle(client.Left + 1, client.Top + 1, client.Width - 2, client.Height - 2), this.SelectedIndex, this.Focused, true);
			}

			Rectangle rcButton = new Rectangle(client.Right - BUTTON_WIDTH - 1, client.Top + 1, BUTTON_WIDTH, client.Height - 2);
			using (Brush b = new SolidBrush(button))
			{
				g.FillRectangle(b, rcButton);
			}
			int cx = rcButton.Left + rcButton.Width / 2;
			int cy = rcButton.Top + rcButton.Height / 2;
			using (Brush b = new SolidBrush(arrow))
			{
				g.FillPolygon(b, new Point[] { new Point(cx - 3, cy - 1), new Point(cx + 4, cy - 1), new Point(cx, cy + 3) });
			}
			using (Pen p = new Pen(border))
			{
				g.DrawRectangle(p, client.Left, client.Top, client.Width - 1, client.Height - 1);
			}
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if (m.Msg == (int)Msg.WM_PAINT)
			{
				if (!this.Enabled)
				{
					DrawDisableState();
				}
				using (Graphics g = this.CreateGraphics())
				{
					PaintBox(g);
				}
			}
		}
		#endregion
	}
}
