using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace TxInterface
{
	/// <summary>
	/// Text column that also draws an image supplied per row by SetImageFormat.
	/// </summary>
	public class ImageTextColumn : TextBoxColumn
	{		
		// this event gets the image
		private ImageCellEventHandler _setImageFormat;
		private int _imageWidth;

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
		/// Image width
		/// </summary>
		public int ImageWidth
		{
			get
			{
				return _imageWidth;
			}
			set
			{
				_imageWidth=value;
			}
		}

		/// <summary>
		/// Construct a new image column
		/// </summary>
		public ImageTextColumn()
		{				
			_setImageFormat=null;
			_imageWidth=16;
		}
        /// <summary>
        /// Construct a new image column
        /// </summary>
        public ImageTextColumn(ImageCellEventHandler setImageFormat)
        {
            _setImageFormat = setImageFormat;
            _imageWidth = 16;
        }
		protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight)
		{
			// This constructor fixes Column at 0, so handlers cannot tell columns apart here.
			ImageCellEventArgs ie=new ImageCellEventArgs(rowNum,null);
			if(_setImageFormat!=null)
			{
				_setImageFormat(this,ie);
			}
			
			try
			{								
				// Strip of ImageWidth pixels at the left edge, full cell height.
				Rectangle drawOn=new Rectangle(bounds.X,bounds.Y,_imageWidth,bounds.Height);																		
			
				g.FillRectangle(backBrush,drawOn);
				
				Rectangle textBounds=ie.Image!=null ? new Rectangle(bounds.X+_imageWidth,bounds.Y,bounds.Width-_imageWidth,bounds.Height) : bounds;
				base.Paint(g,textBounds,source,rowNum,backBrush,foreBrush,alignToRight);

				if(ie.Image!=null)
				{
					g.SmoothingMode=System.Drawing.Drawing2D.SmoothingMode.None;
					// Drawn at natural size, top aligned, centred across the image strip. For
					// example, ImageWidth 16 and a 16 pixel image give bounds.X.
					g.DrawImage(ie.Image,drawOn.X+(_imageWidth-ie.Image.Width)/2,drawOn.Y);
				}										
			}
			catch
			{				
			}						
		}
	}
}
