using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace TxInterface
{			
	/// <summary>
	/// Column that only draws an image per row, supplied by SetImageFormat. It shows no editor.
	/// </summary>
	public class ImageColumn : TextBoxColumn
	{		
		// this event gets the image
		private ImageCellEventHandler _setImageFormat;
		private Size _imageSize;
		private bool _stretchToFillCell;
		private bool _allowBackgroundColour;			


		/// <summary>
		/// Event handler to set image format
		/// </summary>
		public ImageCellEventHandler SetImageFormat
		{
			get
			{
				return _setImageFormat;
			}
			set
			{
				_setImageFormat=value;
			}
		}

		/// <summary>
		/// The size of the image if it is not stretched to fit the cell
		/// </summary>
		public Size ImageSize
		{
			get
			{
				return _imageSize;
			}
			set
			{
				_imageSize=value;
			}
		}

		/// <summary>
		/// Stretch the image to fill the cell or preserve the aspect ratio
		/// </summary>
		public bool StretchImageToFitCell
		{
			get
			{
				return _stretchToFillCell;
			}
			set
			{
				_stretchToFillCell=value;
			}
		}

		/// <summary>
		/// Allows the cell to be coloured by the SetCellFormat delegate
		/// </summary>
		public bool AllowBackgroundColour
		{
			get
			{
				return _allowBackgroundColour;
			}
			set
			{
				_allowBackgroundColour=value;
			}
		}

		/// <summary>
		/// Construct a new image column
		/// </summary>
		public ImageColumn()
		{				
			_setImageFormat=null;
			_imageSize=new Size(16,16);
			_stretchToFillCell=true;
			_allowBackgroundColour=false;
		}
        /// <summary>
        /// Construct a new image column
        /// </summary>
        public ImageColumn(ImageCellEventHandler setImageFormat)
        {
            _setImageFormat = setImageFormat;
            _imageSize = new Size(16, 16);
            _stretchToFillCell = true;
            _allowBackgroundColour = false;
        }

		/// <summary>
		/// We are doing no editing of our own here!
		/// </summary>
		protected override void Edit(System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{			
		}


		/// <summary>
		/// Paint our image cell
		/// </summary>
		protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight)
		{				                           			
			// Image starts null. With no handler, or a handler that leaves it null, only the
			// background is drawn.
			ImageCellEventArgs ie=new ImageCellEventArgs(rowNum,_col,null);
			if(_setImageFormat!=null)
			{
				_setImageFormat(this,ie);
			}

			// The cell format handler runs even when AllowBackgroundColour is off, but its back
			// brush is used only when that flag is on.
			CellFormatEventArgs e=new CellFormatEventArgs(rowNum,_col,null,backBrush,foreBrush);
			if(_setCellFormat!=null)
			{
				_setCellFormat(this,e);
			}

			// Any exception while drawing is swallowed, and the cell stays as far as it was drawn.
			try
			{							
				if(_allowBackgroundColour)
				{
					g.FillRectangle(e.BackBrush,bounds);
				}
				else
				{
					g.FillRectangle(backBrush,bounds);
				}
				
				Rectangle drawOn;									
				
				if(_stretchToFillCell)
				{
					drawOn=bounds;
				}
				else
				{
					// The image is centred at its fixed size. A 40x20 cell with a 16x16 image
					// draws at bounds.X+12, bounds.Y+2. If the image is larger than the cell, the
					// offset is clamped to 0 and the image spills past the cell.
					drawOn=new Rectangle(Math.Max(0,(bounds.Width-_imageSize.Width)/2)+bounds.X,Math.Max(0,(bounds.Height-_imageSize.Height)/2)+bounds.Y,_imageSize.Width,_imageSize.Height);					
				}					
				
				if(ie.Image!=null)
				{
					g.DrawImage(ie.Image,drawOn);
				}										
			}
			catch
			{				
			}			
		}
	}

	/// <summary>
	/// Carries the row and column to a handler, which sets Image for that cell.
	/// </summary>
	public class ImageCellEventArgs : EventArgs
	{
		private int _row;
		private int _col;
		private Image _image;

		/// <summary>
		/// Row being rendered
		/// </summary>
		public int Row
		{
			get
			{
				return _row;
			}
			set
			{
				_row=value;
			}
		}

		/// <summary>
		/// Column being rendered
		/// </summary>
		public int Column
		{
			get
			{
				return _col;
			}
			set
			{
				_col=value;
			}
		}

		/// <summary>
		/// Image to render
		/// </summary>
		public Image Image
		{			
			get
			{
				return _image;
			}
			set
			{				
				_image=value;
			}
		}

		public ImageCellEventArgs(int row,int col,Image image)
		{
			_row=row;
			_col=col;
			_image=image;
		}

		/// <summary>
		/// Column is always 0 with this constructor.
		/// </summary>
		public ImageCellEventArgs(int row,Image image)
		{
			_row=row;
			_col=0;
			_image=image;
		}
	}

	public delegate void ImageCellEventHandler(object sender, ImageCellEventArgs e);
}
