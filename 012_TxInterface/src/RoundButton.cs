/*
 * A button shown as a filled circle: each resize clips the control to an ellipse, and each paint
 * fills a smaller ellipse whose colour depends on whether the pointer is over it. MouseEnter and
 * MouseLeave set that hover flag and repaint, and each property setter repaints or updates the
 * tooltip at once.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace TxInterface
{
	/// <summary>
	/// Circular button with optional border, hover color and tooltip.
	/// </summary>
	public class RoundButton : Button
	{
		private Container components;
		private ToolTip m_wndToolTip;
		private int _m_nBorder;
		private Color _m_borderColor			= Color.Black;
		private Color _m_paintColor				= Color.Gainsboro;
		private Color _m_paintBackColor			= Color.DarkGray;
		private bool _m_bMouseOver				= false;
		private string _m_strTooltipText		= "";

		public RoundButton()
		{
			InitializeComponent();

			this.Height = 45;
			this.Width	= this.Height;

			m_wndToolTip = new ToolTip();
			m_wndToolTip.SetToolTip(this, _m_strTooltipText);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();

			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.SizeChanged += new System.EventHandler(this.RoundButton_SizeChanged);
			this.MouseEnter += new System.EventHandler(this.RoundButton_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.RoundButton_MouseLeave);
		}
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);

			pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			SolidBrush myBrush;
			if(_m_bMouseOver)
				myBrush	=	new	SolidBrush(_m_paintBackColor);
			else
				myBrush	=	new	SolidBrush(_m_paintColor);
			// The painted circle sits 8 pixels inside the edges, 3 pixels inside the clipping
			// ellipse set in RoundButton_SizeChanged.
			pe.Graphics.FillEllipse(myBrush,new	Rectangle(8,8,this.Width-16,this.Height-16));
			myBrush.Dispose();

			if(_m_nBorder>0)
			{
				System.Drawing.Pen myPen = new Pen(_m_borderColor,_m_nBorder);
				pe.Graphics.DrawEllipse(myPen, 8, 8, this.Width - 16, this.Height - 16);
				myPen.Dispose();
				// Borders wider than 1 pixel get a thin dark grey inner ring 2 pixels further in.
				if(_m_nBorder > 1)
				{
					myPen = new Pen(Color.DarkGray, 1);
					pe.Graphics.DrawEllipse(myPen, 10, 10, this.Width - 20, this.Height - 20);
					myPen.Dispose();
				}
			}

			if(this.Image != null)
				pe.Graphics.DrawImage(this.Image, (this.Width-14)/2, (this.Height-14)/2, this.Image.Width, this.Image.Height);
		}

		public int Border_Width
		{
			get {return _m_nBorder;}
			set	{_m_nBorder	  = value; Refresh();}
		}
		public Color BorderColor
		{
			get {return _m_borderColor;}
			set {_m_borderColor = value;Refresh();}
		}
		public Color Painted_Background_MouseOver_Color
		{
			get {return _m_paintBackColor;}
			set {_m_paintBackColor = value;Refresh();}
		}
		public Color Painted_Background_Color
		{
			get {return _m_paintColor;}
			set {_m_paintColor = value;Refresh();}
		}

		public string Tooltip_Text
		{
			get {return _m_strTooltipText;}
			set 
			{
				_m_strTooltipText = value;	
				m_wndToolTip.SetToolTip(this, _m_strTooltipText);
			}
		}

		private void RoundButton_SizeChanged(object sender, EventArgs e)
		{
			System.Drawing.Drawing2D.GraphicsPath rPath=	new System.Drawing.Drawing2D.GraphicsPath();

			// Sizes are forced odd, so 44 becomes 45; the assignment raises SizeChanged again, and
			// the nested call finds an odd size and builds the region.
			if(this.Width % 2 == 0)
				this.Width++;

			if(this.Height % 2 == 0)
				this.Height++;

			rPath.AddEllipse(5,5,this.Width-10,this.Height-10);
			this.Region				=	new Region(rPath);
			this.BackColor			=	Color.Transparent;
			rPath.Dispose();
		}
		private void RoundButton_MouseEnter(object sender, EventArgs e)
		{
			_m_bMouseOver	= true;
			Refresh();			
		}

		private void RoundButton_MouseLeave(object sender, EventArgs e)
		{
			_m_bMouseOver	= false;
			Refresh();			
		}
	}
}
