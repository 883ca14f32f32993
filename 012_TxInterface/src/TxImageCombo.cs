/*
 * Combo box that is drawn by the owner and shows an image list entry beside each item's text.
 * After every paint message it draws its own flat border, arrow box and triangle glyph over the
 * standard control. Mouse enter and gaining focus switch the arrow box to a green "selected"
 * style. Mouse leave (when the control is unfocused) and losing focus restore the light grey
 * normal style. Items are drawn as TxImageComboItem, which pairs text with an image index; any
 * other item falls back to its ToString text. Pressing space opens the drop-down list.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace TxInterface
{
    /// <summary>
    /// Combo box that draws an image beside each item.
    /// </summary>
    public class TxImageCombo : System.Windows.Forms.ComboBox
    {
        // the image list from which to retrieve images for display
        private ImageList imageList;
        /// <summary>
        /// Width in pixels of the arrow box. CalculateArrowBoxCoordinates places the box 2 pixels
        /// in from the right edge, and the white wipe before each arrow draw widens that area to
        /// the system scroll bar width.
        /// </summary>
        public const int ARROW_WIDTH = 12;

        public ImageList ImageList
        {
            get 
            {
                return imageList;
            }															 
            set 
            {
                imageList = value;
            }
        }


        public TxImageCombo()
        {
            // OwnerDrawFixed makes Windows raise OnDrawItem for each list item at a fixed height,
            // which is where the images get drawn.
            DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs ea)
        {
            // Background and focus rectangle are drawn first. The image then goes at the item's
            // left edge, and the text is shifted right by the image width: with 16x16 images and
            // bounds starting at x 0, the image sits at x 0 and the text at x 16.
            ea.DrawBackground();
            ea.DrawFocusRectangle();
            // ImageList must be assigned before any item is drawn, because this read sits outside
            // the try block.
            Size s = imageList.ImageSize;
            TxImageComboItem item;

            Rectangle rDest = ea.Bounds;

            try
            {
                // This cast fails for items that are not TxImageComboItem, and Items[-1] throws
                // when there is no item to draw; both cases land in the catch block.
                item = (TxImageComboItem) Items[ea.Index];
                // An ImageIndex of -1, the default set by the no-argument and one-argument item
                // constructors, means no image, so the text starts at the left edge.
                if (item.ImageIndex != -1)
                {
                    imageList.Draw(ea.Graphics, rDest.Left, rDest.Top, item.ImageIndex);
                    ea.Graphics.DrawString(item.Text, ea.Font, new System.Drawing.SolidBrush(ea.ForeColor), rDest.Left + s.Width, rDest.Top);
                }
                else
                    ea.Graphics.DrawString(item.Text, ea.Font, new System.Drawing.SolidBrush(ea.ForeColor), rDest.Left, rDest.Top);
            }
            catch
            {
                // Index -1 means the edit portion has no item, so the control's own Text is drawn;
                // otherwise the item's ToString is drawn.
                if (ea.Index != -1)
                    ea.Graphics.DrawString(Items[ea.Index].ToString(), ea.Font,	new System.Drawing.SolidBrush(ea.ForeColor), rDest.Left, rDest.Top);
                else
                    ea.Graphics.DrawString(Text, ea.Font,	new System.Drawing.SolidBrush(ea.ForeColor), rDest.Left, rDest.Top);
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Message 0xF (WM_PAINT) is flagged here but handled after base.WndProc, so the custom
            // border and arrow are painted on top of the standard painting rather than under it.
            bool paintme = false;
            switch (m.Msg)
            {
                case 0xF:
                    paintme = true;
                    break;
                default:
                    break;
            }
            base.WndProc(ref m);

            if (paintme)
                ForcePaint(ref m);
        }


        protected override void OnMouseEnter(EventArgs e)
        {
            // Hovering always shows the arrow in its selected style, whether or not the control
            // has focus.
            base.OnMouseEnter (e);

            System.Drawing.Graphics g = this.CreateGraphics();
            DrawComboBoxBorder(g, Color.Black);
            DrawComboBoxArrowSelected(g, false);
            g.Dispose();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave (e);
            // The normal style is restored only when focus is elsewhere, so a focused combo keeps
            // its selected arrow after the mouse leaves.
            if (!ContainsFocus)
            {
                System.Drawing.Graphics g = this.CreateGraphics();
                DrawComboBoxBorder(g, Color.Black);
                DrawComboBoxArrowNormal(g, false);
                g.Dispose();
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus (e);
            System.Drawing.Graphics g = this.CreateGraphics();
            DrawComboBoxBorder(g,Color.Black);
            DrawComboBoxArrowNormal(g, false);
            g.Dispose();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus (e);
            System.Drawing.Graphics g = this.CreateGraphics();
            DrawComboBoxBorder(g,Color.Black);
            DrawComboBoxArrowSelected(g, false);
            g.Dispose();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Space opens the list and is marked handled, returning before the base handler so the
            // space is not typed into the edit portion.
            if (e.KeyChar == ' ')
            {
                DroppedDown = true;
                e.Handled = true;
                return;
            }
            base.OnKeyPress (e);
        }


    
        private void PaintComboBoxBackground(System.Drawing.Graphics g, Color backColor)
        {
        }

        //
        // Calculate drop arrow box location.
        //

        private void CalculateArrowBoxCoordinates(out int left,out int top,out int width, out int height)
        {
            // Example: a 100x21 client area gives left 100-12-2 = 86, top 2, width 12, height 17.
            Rectangle rc = this.ClientRectangle;
            width = ARROW_WIDTH;
            left = rc.Right - width - 2;
            top = rc.Top + 2;
            height = rc.Height - 4;
        }
        
        private void DrawArrowGlyph(System.Drawing.Graphics g, bool disable)
        {
            int left,top,width,height;

            CalculateArrowBoxCoordinates(out left,out top,out width, out height);

            // Downward triangle centred in the arrow box. With left 86, width 12, top 2 and height
            // 17, the centre x is 92 and the top edge is at y 2+8-1 = 9, giving points (90,9),
            // (95,9) and (92,12).
            Point[] points = new Point[3];
        
            points[0] = new Point(left + width / 2 - 2,top+height / 2 - 1);
            points[1] = new Point(left + width / 2 + 3,top+height / 2 - 1);
            points[2] = new Point(left + width / 2,top+height / 2 - 1+3);
        
            if (disable)
            {
                g.FillPolygon(new SolidBrush(Color.Black),points);
                return;
            }

            g.FillPolygon(new SolidBrush(Color.Black),points);

        }

        private void ForcePaint(ref Message m)
        {
            // Graphics is bound to the window handle so it can paint outside the item bounds given
            // to OnDrawItem.
            Graphics g = Graphics.FromHwnd(this.Handle);
            
            // A disabled control takes its own path: DrawDisableState creates its own Graphics and
            // draws the disabled look.
            if (!Enabled)
            {
                DrawDisableState();
                return;
            }

            Rectangle r = this.ClientRectangle;
            
            // When nothing is selected and items exist, painting selects the first item. Setting
            // SelectedIndex this way can raise the usual selection-change events.
            if (this.SelectedIndex == -1 && this.Items.Count > 0)
                this.SelectedIndex = 0;
            // Called with selected false and editSel true, so DrawComboBoxItemEx only redraws the
            // arrow in selected style, and only when the control has focus.
            DrawComboBoxItemEx(g,r, this.SelectedIndex,false,true);
                

            // Without focus the arrow is redrawn in its grey normal style. With focus only the
            // border is redrawn, leaving the selected arrow from DrawComboBoxItemEx in place.
            if (!ContainsFocus)
            {
                DrawComboBoxBorder(g,Color.Black);
                DrawComboBoxArrowNormal(g, false);
            }
            else
            {
                DrawComboBoxBorder(g, Color.Black);
            }
            g.Dispose();
        }

        private void InitializeComponent()
        {
        }

    //
    // routines to draw  all combobox elements
    //

        //
        // protected routines to be used by derived classes
        //
        protected virtual void DrawDisableState()
        {
            Graphics g = this.CreateGraphics();
            PaintComboBoxBackground(g,Color.Black);
            // Passing true to DrawComboBoxArrowNormal fills a grey box 1 pixel larger on each
            // side, instead of first erasing the area with a white selected-style wipe.
            DrawComboBoxBorder(g,Color.Black);
            DrawComboBoxArrowNormal(g, true);
            g.Dispose();
        }

        protected virtual void DrawComboBoxItem(System.Drawing.Graphics g, Rectangle bounds, int Index, bool selected, bool editSel)
        {
            // When an item is selected but not in edit mode, the method returns without painting
            // anything. Otherwise it fills the bounds white and, for the edit area of a focused
            // control, redraws the arrow as selected.
            if (selected && !editSel)
            {
                Pen p = new Pen(Color.FromArgb(0,64,0));
                Brush b = new SolidBrush(Color.FromArgb(245,247,179));

                p.Dispose();
                b.Dispose();
                return;
            }
            g.FillRectangle(new SolidBrush(Color.White), bounds.Left, bounds.Top, bounds.Width, bounds.Height);
            if (editSel && this.ContainsFocus)
                DrawComboBoxArrowSelected(g,false);
        }

        protected virtual void DrawComboBoxItemEx(System.Drawing.Graphics g, Rectangle bounds, int Index, bool selected, bool editSel)
        {
            bounds.Inflate(-3,-3);

            using (SolidBrush brush = new SolidBrush(Color.White))
            {

            }

            if (selected && !editSel)
            {
                Pen p = new Pen(Color.FromArgb(0, 64, 0));
                Brush b = new SolidBrush(Color.FromArgb(245, 247, 179));

                p.Dispose();
                b.Dispose();
                return;
            }

            // The arrow is switched to the selected style only for the edit area of a focused
            // control.
            if (editSel && this.ContainsFocus)
                DrawComboBoxArrowSelected(g, false);

        }

        internal void DrawComboBoxBorder(System.Drawing.Graphics g, Color color)
        {
            
            Pen p = new Pen(new SolidBrush(color), 1);
            // The outer rectangle is reduced by 1 in width and height because DrawRectangle covers
            // one pixel beyond the given size. The white inner rectangle starts 1 pixel inside it
            // and is narrowed by the scroll bar width so it stops before the arrow area.
            g.DrawRectangle(p, ClientRectangle.Left, ClientRectangle.Top, ClientRectangle.Width - 1, ClientRectangle.Height- 1);
            g.DrawRectangle(Pens.White, ClientRectangle.Left + 1, ClientRectangle.Top + 1, ClientRectangle.Width - SystemInformation.VerticalScrollBarWidth, ClientRectangle.Height - 3);
      
        }

        internal void DrawComboBoxArrowNormal(System.Drawing.Graphics g, bool disable)
        {
            int left,top,width, height;

            CalculateArrowBoxCoordinates(out left, out top, out width, out height);

            if (Enabled)
            {
                // leftAdjust widens the white wipe leftward from the 12-pixel box to the system
                // scroll bar width. Example: a 17-pixel scroll bar gives leftAdjust 5, so the wipe
                // starts 5 pixels left of the box and spans 17 pixels.
                int leftAdjust = SystemInformation.VerticalScrollBarWidth - ARROW_WIDTH;

                g.FillRectangle(Brushes.White, new Rectangle(left - leftAdjust, top, SystemInformation.VerticalScrollBarWidth, height));
            }

            if (!disable)
            {
                // In the normal state the area is first cleared white by calling the
                // selected-style routine with erase true, then the box is filled light grey. The
                // glyph is drawn last in both branches.
                DrawComboBoxArrowSelected(g, true);
                g.FillRectangle(new SolidBrush(Color.LightGray), left, top, width, height);

            }
            else
            {
                g.FillRectangle(new SolidBrush(Color.LightGray), left - 1, top - 1, width + 2, height + 2);

            }

            DrawArrowGlyph(g, disable);
        }

        internal void DrawComboBoxArrowSelected(System.Drawing.Graphics g, bool erase)
        {
            int left, top, width, height;

            CalculateArrowBoxCoordinates(out left, out top, out width, out height);

            if (Enabled)
            {
                int leftAdjust = SystemInformation.VerticalScrollBarWidth - ARROW_WIDTH;

                g.FillRectangle(Brushes.White, new Rectangle(left - leftAdjust, top, SystemInformation.VerticalScrollBarWidth, height));
            }

            if (!erase)
            {
                // While the list is dropped down, drawing goes through a fresh Graphics from
                // CreateGraphics rather than the one passed in, and the method returns after
                // drawing the glyph there.
                if (DroppedDown)
                {
                    System.Drawing.Graphics g1 = this.CreateGraphics();
                    g1.FillRectangle(new SolidBrush(Color.FromArgb(162, 198, 172)),
                        left - 1, top - 1, width + 2, height + 2);
                    g1.DrawRectangle(new Pen(new SolidBrush(Color.Black), 1), left - 1,
                        top - 2, width + 2, height + 3);
                    DrawArrowGlyph(g1, false);
                    g1.Dispose();
                    return;
                }

                // Selected style: a green fill 1 pixel larger than the box on each side, and a
                // black outline that starts one pixel higher and is one pixel taller than the
                // fill.
                g.FillRectangle(new SolidBrush(Color.FromArgb(162, 198, 172)),
                    left - 1, top - 1, width + 2, height + 2);
                g.DrawRectangle(new Pen(new SolidBrush(Color.Black), 1), left - 1,
                    top - 2, width + 2, height + 3);

            }
            else
            {
                // Erase mode paints white over the same enlarged area; the glyph is still drawn
                // afterwards.
                g.FillRectangle(Brushes.White, left - 1, top - 1, width + 2, height + 2);
            }

            DrawArrowGlyph(g, false);
        }

        //
        // Forces a refresh of the drop button of the control. This does not take care of the
        // text box and hence it would be 'overwritten' by mouse move events
        //
        internal void ForceUpdate()
        {
            using (System.Drawing.Graphics g = this.CreateGraphics())
            {
                // The arrow is redrawn only when the control has focus; an unfocused control's
                // arrow is left as it is.
                if (ContainsFocus)
                    DrawComboBoxArrowSelected(g, false);
                g.Dispose();
            }
        }
    }

    /// <summary>
    /// Represents a single image and string combination to be placed
    /// in an <see cref="TxImageCombo"/> control.
    /// </summary>
    public class TxImageComboItem
    {
        private string _text;
        private int _imageIndex;

        /// <summary>
        /// The string to display in the <see cref="TxImageCombo"/>.
        /// </summary>
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// The index into the <see cref="ImageList"/> of the <see cref="TxImageCombo"/>
        /// object.
        /// </summary>
        /// <remarks>
        /// The image at the specified index within the <see cref="ImageList"/> control will be displayed
        /// to the left of the item in the <see cref="TxImageCombo"/>.
        /// </remarks>
        public int ImageIndex
        {
            get { return _imageIndex; }
            set { _imageIndex = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TxImageComboItem"/> class.
        /// </summary>
        public TxImageComboItem() : this("")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TxImageComboItem"/> class.
        /// </summary>
        /// <param name="text">
        /// The <see cref="String"/> to display to the right of the
        /// image in the <see cref="TxImageCombo"/>.
        /// </param>
        public TxImageComboItem(string text) : this(text, -1)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TxImageComboItem"/> class.
        /// </summary>
        /// <param name="text">
        /// The <see cref="String"/> to display to the right of the
        /// image in the <see cref="TxImageCombo"/>.
        /// </param>
        /// <param name="imageIndex">
        /// The index value of the image in the assigned <see cref="ImageList"/>
        /// control that will be displayed in the <see cref="TxImageCombo"/>.
        /// </param>
        public TxImageComboItem(string text, int imageIndex)
        {
            // The other two constructors chain here, with an empty text and image index -1 as
            // defaults.
            _text = text;
            _imageIndex = imageIndex;
        }

        /// <summary>
        /// Provides the textual representation of this <see cref="TxImageComboItem"/>.
        /// </summary>
        /// <returns>
        /// A string representing the object.
        /// </returns>
        public override string ToString()
        {
            // Returning the text means the standard combo text display and the fallback in
            // OnDrawItem both show the item's text.
            return _text;
        }
    }
}
