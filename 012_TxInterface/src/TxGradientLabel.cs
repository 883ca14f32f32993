/*
 * Draws a gradient header strip with two captions by custom-painting a single child Label. The
 * constructor builds the label, then creates a brush and a centred StringFormat and hooks the
 * label's Paint and the control's SizeChanged events. Resizing stretches the label to fill the
 * control. Each label paint goes through _DrawGradiantLabel, which fills a horizontal gradient
 * from a green shade to transparent, then draws _text at the left and _rightAlignedText near the
 * right edge.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TxInterface
{
    public class TxGradientLabel : UserControl
    {
        private SolidBrush drawBrush;
        private StringFormat sf;
        private IContainer components;
        private Label l;

        [Category("Appearance")]
        [Bindable(true)]
        [Description("Text to Display")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DesignerSerializationVisibility
        (DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get  { return _text;  }
            // Setting this repaints l so the new caption appears at once.
            set { _text = value; l.Invalidate(); }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Bindable(true)]
        [Category("Appearance")]
        [Description("Text to Display")]
        [DesignerSerializationVisibility
        (DesignerSerializationVisibility.Visible)]
        public string RightAlignedText
        {
            get { return _rightAlignedText; }
            set { _rightAlignedText = value; }
        }
        private string _rightAlignedText = "";

        private string _text = "";
        Color colorFrom = Color.FromArgb(102, 144, 117);
        Color colorTo = Color.Transparent;
        public TxGradientLabel()
        {
            InitializeComponent();
            // The brush colour is read from l.ForeColor only here, so both captions use the
            // label's colour as it was at construction.
            drawBrush = new SolidBrush(l.ForeColor);
            sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            // Subscribing here makes every repaint of l draw the gradient and both captions.
            l.Paint += new PaintEventHandler(l_Paint);
            this.SizeChanged += new EventHandler(TxGradientLabel_SizeChanged);
        }

        private void TxGradientLabel_SizeChanged(object sender, EventArgs e)
        {
            // Matching the label to the control keeps the gradient and the right-hand caption
            // spanning the whole control.
            l.Width = this.Width;
            l.Height = this.Height;
        }
        void l_Paint(object sender, PaintEventArgs e)
        {
            _DrawGradiantLabel(l, e);
        }
        void _DrawGradiantLabel(Label l, PaintEventArgs e)
        {
            // Paint Gradiant in Label
            e.Graphics.FillRectangle(new LinearGradientBrush(new Point(0, 0), new Point(l.Width, 0), colorFrom, colorTo), new Rectangle(0, 0, l.Width, l.Height));
            // define area
           RectangleF headerArea = new RectangleF(0, l.Height / 2 - l.Font.Height / 2, e.Graphics.MeasureString(_text, l.Font).Width, l.Height);
            // X is the label width minus the measured text width minus 5. For a width of 519 and a
            // 60-pixel text, X is 454 and the text ends at 514. It reuses headerArea.Y so both
            // captions share one baseline row.
            RectangleF headerAreaRightAlign = new RectangleF(l.Width - e.Graphics.MeasureString(_rightAlignedText, l.Font).Width - 5, headerArea.Y, e.Graphics.MeasureString(_rightAlignedText, l.Font).Width, l.Height);
            // Because the rectangle is exactly as wide as the measured text, centred alignment
            // leaves the caption starting at x = 0.
            e.Graphics.DrawString(this._text, l.Font, this.drawBrush, headerArea, sf); 
            e.Graphics.DrawString(this._rightAlignedText, l.Font, this.drawBrush, headerAreaRightAlign, sf);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.l = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // l
            // 
            this.l.AutoEllipsis = true;
            this.l.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.l.Location = new System.Drawing.Point(0, 0);
            this.l.Name = "l";
            this.l.Size = new System.Drawing.Size(519, 22);
            this.l.TabIndex = 0;
            // 
            // TxGradientLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.l);
            this.Name = "TxGradientLabel";
            this.Size = new System.Drawing.Size(519, 22);
            this.ResumeLayout(false);

        }

        #endregion
    }

}
