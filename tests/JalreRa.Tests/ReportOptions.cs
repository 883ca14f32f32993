using System.Data;
using System.Windows.Forms;

namespace JalreRa.Tests
{
    /// <summary>The choices a test makes on a report's options control.</summary>
    internal static class ReportOptions
    {
        /// <summary>Chooses the combo's item whose column holds the text.</summary>
        public static void Pick(ComboBox combo, string column, string text)
        {
            DataView items = (DataView)combo.DataSource;
            for (int i = 0; i < items.Count; i++)
                if (items[i][column].ToString() == text)
                    combo.SelectedIndex = i;
        }

        /// <summary>Ticks (the flag column) exactly the grid rows whose code column holds one of the codes.</summary>
        public static void Tick(DataGrid grid, string flag, string code, params string[] codes)
        {
            foreach (DataRowView row in (DataView)grid.DataSource)
                row[flag] = System.Array.IndexOf(codes, row[code].ToString()) >= 0;
        }
    }
}
