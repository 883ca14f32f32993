/*
 * Carries one item's drawing settings between the combo box and a format handler: the box fills in
 * index, font and fore brush, the handler may replace the font or brush, and the box then draws
 * the text with whatever they hold.
 */
using System;
using System.Drawing;

namespace TxInterface
{
    /// <summary>
    /// This class is used to pass the event arguments for the ComboItemFormat Event.
    /// </summary>
    public class ComboItemFormatEventArgs : EventArgs
    {
        private int _index;
        private Font _itemFont;
        private Brush _backBrush;
        private Brush _foreBrush;

        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }
        public Font ItemFont
        {
            get { return _itemFont ; }
            set { _itemFont = value; }
        }
        public Brush BackBrush
        {
            get { return _backBrush; }
            set { _backBrush = value; }
        }
        /// <summary>
        /// The combo box disposes only the brush it created, not a replacement set here.
        /// </summary>
        public Brush ForeBrush
        {
            get { return _foreBrush; }
            set { _foreBrush = value; }
        }

        /// <summary>
        /// BackBrush is left null here.
        /// </summary>
        public ComboItemFormatEventArgs(int index, Font itemFont, Brush foreBrush)  : base()
        {
            _index = index;
            _itemFont = itemFont;
            _foreBrush = foreBrush;
        }
    }

    public delegate void ComboItemFormatEventHandler(object sender, ComboItemFormatEventArgs e);
}
