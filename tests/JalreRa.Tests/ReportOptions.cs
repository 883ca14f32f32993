using System.Data;
using System.Windows.Forms;

namespace JalreRa.Tests
{
    /// <summary>The choices a test makes on a report's options control.</summary>
    internal static class ReportOptions
    {
        /// <summary>A control of the options control by its name.</summary>
        public static T Find<T>(Control uc, string name) where T : Control
        {
            return (T)uc.Controls.Find(name, true)[0];
        }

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
