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
    }
}
