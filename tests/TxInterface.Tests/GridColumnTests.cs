/*
 * Tests the interface library's grid column styles, grid and controls by calling their protected
 * paint, commit and event methods directly, with no window shown. Small nested subclasses expose
 * those protected members. Each test then either paints into a Bitmap and checks pixels, or writes
 * typed text and checks what reached the DataView. Rows builds a fresh table for every test, and
 * Bind attaches the columns to a TxDataGrid, which gives each column a table style and a
 * CurrencyManager to work with.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace TxInterface.Tests
{
	// Windows Forms under Mono needs an X display: run under xvfb-run.
	public class GridColumnTests
	{
		/// <summary>
		/// Exposes the protected Paint with a white background and black foreground, not aligned to
		/// the right.
		/// </summary>
		private class PaintedColumn : TextBoxColumn
		{
			public void PaintCell(Graphics g, Rectangle bounds, CurrencyManager source, int row)
			{
				Paint(g, bounds, source, row, Brushes.White, Brushes.Black, false);
			}
		}

		private class TypedColumn : MaskedTextBoxColumn
		{
			/// <summary>
			/// What the grid does when the user has typed text into the cell and leaves it.
			/// </summary>
			public bool Type(CurrencyManager source, int row, string text)
			{
				((DataGridTextBox)TextBox).IsInEditOrNavigateMode = false;
				TextBox.Text = text;
				// Commit's result tells the test whether the typed text was accepted and written
				// to the bound row.
				return Commit(source, row);
			}
		}

		/// <summary>
		/// Exposes the protected Paint of the date picker column with the same brushes as
		/// PaintedColumn.
		/// </summary>
		private class PaintedDateColumn : DateTimePickerColumn
		{
			public void PaintCell(Graphics g, Rectangle bounds, CurrencyManager source, int row)
			{
				Paint(g, bounds, source, row, Brushes.White, Brushes.Black, false);
			}
		}

		/// <summary>
		/// Raises OnMouseEnter before painting, so the paint runs in the hovered state without a
		/// real mouse.
		/// </summary>
		private class HoveredButton : RoundButton
		{
			public void PaintHovered(Graphics g)
			{
				OnMouseEnter(System.EventArgs.Empty);
				OnPaint(new PaintEventArgs(g, ClientRectangle));
			}
		}

		/// <summary>
		/// The table is named "T" to match the MappingName that Bind gives the table style. Both
		/// rows start with active false, an empty time and a null due date.
		/// </summary>
		private static DataView Rows()
		{
			DataTable t = new DataTable("T");
			t.Columns.Add("name");
			t.Columns.Add("phone");
			t.Columns.Add("amount");
			t.Columns.Add("active", typeof(bool));
			t.Columns.Add("time");
			t.Columns.Add("due", typeof(System.DateTime));
			t.Rows.Add("Acme", "5551234567", "1.00", false, "", System.DBNull.Value);
			t.Rows.Add("Bolt", "5559876543", "2.00", false, "", System.DBNull.Value);
			return t.DefaultView;
		}

		/// <summary>
		/// A TxDataGrid bound to the view with one table style holding the given columns.
		/// </summary>
		private static CurrencyManager Bind(DataView view, params DataGridColumnStyle[] columns)
		{
			TxDataGrid grid = new TxDataGrid();
			// The grid has no parent form here, so it is given a BindingContext of its own.
			// Without one, the lookup at the end would have nothing to read from.
			grid.BindingContext = new BindingContext();
			TableStylesCollection style = new TableStylesCollection();
			style.MappingName = "T";
			style.GridColumnStyles.AddRange(columns);
			grid.TableStyles.Add(style);
			grid.SetDataBinding(view, "");
			// The manager comes from the grid's own BindingContext, so it is the same one the grid
			// uses for the view.
			return (CurrencyManager)grid.BindingContext[view];
		}

		/// <summary>
		/// Row 0 is painted at y 0 to 20 and row 1 at y 20 to 40. The pixels at x 90 lie right of
		/// any text: (90,10) must stay white and (90,30) must be red, because the handler picks
		/// only row 1.
		/// </summary>
		[Fact]
		public void CellFormatHandler_colours_only_the_row_it_picks()
		{
			DataView view = Rows();
			PaintedColumn col = new PaintedColumn();
			col.MappingName = "name";
			col.CellFormatHandler += delegate(object sender, CellFormatEventArgs e)
			{
				if (e.Row == 1)
					e.BackBrush = Brushes.Red;
			};
			CurrencyManager cm = Bind(view, col);

			using (Bitmap b = new Bitmap(100, 40))
			using (Graphics g = Graphics.FromImage(b))
			{
				col.PaintCell(g, new Rectangle(0, 0, 100, 20), cm, 0);
				col.PaintCell(g, new Rectangle(0, 20, 100, 20), cm, 1);
				Assert.Equal(Color.White.ToArgb(), b.GetPixel(90, 10).ToArgb());
				Assert.Equal(Color.Red.ToArgb(), b.GetPixel(90, 30).ToArgb());
			}
		}

		[Fact]
		public void Phone_column_shows_ten_digits_as_a_phone_number()
		{
			DataView view = Rows();
			TextBoxColumn col = new TextBoxColumn();
			col.MappingName = "phone";
			col.IsPhoneNumber = true;
			Bind(view, col);

			// Row 1's stored 5559876543 is read through the grid indexer at row 1, column 0 (the
			// only column) and must come back as (555) 987-6543.
			Assert.Equal("(555) 987-6543", col.DataGridTableStyle.DataGrid[1, 0]);
		}

		[Fact]
		public void Currency_column_pads_the_decimals_before_storing()
		{
			DataView view = Rows();
			TypedColumn col = new TypedColumn();
			col.MappingName = "amount";
			col.MaskType = ColumnMaskTypes.Currency;
			CurrencyManager cm = Bind(view, col);

			// "-.5" must gain a leading zero and be padded to two decimals, giving "-0.50".
			Assert.True(col.Type(cm, 1, "-.5"));
			Assert.Equal("-0.50", view[1]["amount"]);
		}

		[Fact]
		public void Phone_mask_column_stores_bare_digits()
		{
			DataView view = Rows();
			TypedColumn col = new TypedColumn();
			col.MappingName = "phone";
			col.MaskType = ColumnMaskTypes.PhoneNumber;
			CurrencyManager cm = Bind(view, col);

			// The mask's brackets, space and dash are dropped, so only the ten digits are stored.
			Assert.True(col.Type(cm, 0, "(555) 222-3333"));
			Assert.Equal("5552223333", view[0]["phone"]);
		}

		[Fact]
		public void Bool_column_reports_each_value_written_through_the_grid()
		{
			DataView view = Rows();
			BoolColumn col = new BoolColumn();
			col.MappingName = "active";
			Bind(view, col);
			BoolValueChangedEventArgs seen = null;
			col.BoolValueChanged += delegate(object sender, BoolValueChangedEventArgs e) { seen = e; };

			// TxDataGrid's single click on a BoolColumn cell writes through the grid's indexer.
			col.DataGridTableStyle.DataGrid[1, 0] = true;

			Assert.Equal(1, seen.Row);
			Assert.True(seen.BoolValue);
			Assert.Equal(true, view[1]["active"]);
		}

		[Fact]
		public void Time_column_with_24_hour_entry_stores_a_one_digit_midnight_hour()
		{
			// User._24HTimeEntry is static and shared by every test, so it is restored in the
			// finally block.
			bool saved = MelveZo.User._24HTimeEntry;
			MelveZo.User._24HTimeEntry = true;
			try
			{
				DataView view = Rows();
				TypedColumn col = new TypedColumn();
				col.MappingName = "time";
				col.MaskType = ColumnMaskTypes.Time;
				CurrencyManager cm = Bind(view, col);

				// The hour "0" with 24-hour entry must be stored in 12-hour form as "12:30 AM".
				Assert.True(col.Type(cm, 1, "0:30"));
				Assert.Equal("12:30 AM", view[1]["time"]);
			}
			finally
			{
				MelveZo.User._24HTimeEntry = saved;
			}
		}

		[Fact]
		public void Date_picker_column_paints_an_empty_date_without_storing_one()
		{
			DataView view = Rows();
			PaintedDateColumn col = new PaintedDateColumn();
			col.MappingName = "due";
			CurrencyManager cm = Bind(view, col);

			using (Bitmap b = new Bitmap(100, 20))
			using (Graphics g = Graphics.FromImage(b))
			{
				// Painting row 0, whose due is null, must leave DBNull in the row rather than
				// writing a date.
				col.PaintCell(g, new Rectangle(0, 0, 100, 20), cm, 0);
			}

			Assert.Equal(System.DBNull.Value, view[0]["due"]);
		}

		[Fact]
		public void Row_dragged_onto_the_row_below_lands_below_it()
		{
			DataView view = Rows();
			// A third row, Cole, is added so the test can show that moving row 0 onto row 1 swaps
			// only the first two and leaves Cole last.
			view.Table.Rows.Add("Cole", "5550000000", "3.00", false, "", System.DBNull.Value);
			TxDataGridViewRowMove grid = new TxDataGridViewRowMove();
			grid.DataSource = view;

			grid.MoveRow(0, 1);

			Assert.Equal(new object[] { "Bolt", "Acme", "Cole" }, new object[] { view[0]["name"], view[1]["name"], view[2]["name"] });
		}

		[Fact]
		public void Dragging_a_row_keeps_pending_edits_of_rows_it_does_not_move()
		{
			DataView view = Rows();
			view.Table.Rows.Add("Cole", "5550000000", "3.00", false, "", System.DBNull.Value);
			// AcceptChanges marks every row Unchanged, so the phone edit below leaves only row 2
			// Modified. The view has no sort, so view index 2 is table row 2.
			view.Table.AcceptChanges();
			TextBoxColumn col = new TextBoxColumn();
			col.MappingName = "name";
			Bind(view, col);
			view[2]["phone"] = "5551111111";

			((TxDataGrid)col.DataGridTableStyle.DataGrid).MoveRowFromTo(0, 1);

			Assert.Equal(DataRowState.Modified, view.Table.Rows[2].RowState);
		}

		[Fact]
		public void Date_typed_past_the_maximum_is_kept_as_the_date_shown()
		{
			TxDateTimePicker picker = new TxDateTimePicker();
			Control box = picker.Controls["txtDate"];
			// A date in 2080 is typed into the inner text box. After leaving the box, the picker
			// must hold the same month and day in the current year.
			box.Text = new System.DateTime(2080, 6, 7).ToShortDateString();

			// Off the user interface thread the out-of-range message goes to the trace instead of a box.
			System.Threading.SynchronizationContext context = System.Threading.SynchronizationContext.Current;
			System.Threading.SynchronizationContext.SetSynchronizationContext(null);
			// The private Leave handler is invoked by reflection, because no real focus change
			// happens here.
			try { typeof(TxDateTimePicker).GetMethod("txtDate_Leave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(picker, new object[] { box, System.EventArgs.Empty }); }
			finally { System.Threading.SynchronizationContext.SetSynchronizationContext(context); }

			Assert.Equal(new System.DateTime(System.DateTime.Today.Year, 6, 7), picker.Value);
		}

		[Fact]
		public void Round_button_fills_with_the_mouse_over_colour_under_the_mouse()
		{
			HoveredButton button = new HoveredButton();
			button.Painted_Background_MouseOver_Color = Color.Red;

			using (Bitmap b = new Bitmap(button.Width, button.Height))
			using (Graphics g = Graphics.FromImage(b))
			{
				button.PaintHovered(g);
				// The centre pixel must show the mouse-over colour set above.
				Assert.Equal(Color.Red.ToArgb(), b.GetPixel(button.Width / 2, button.Height / 2).ToArgb());
			}
		}
	}
}
