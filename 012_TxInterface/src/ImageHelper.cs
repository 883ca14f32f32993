/*
 * Loads bitmaps embedded in the executing assembly under the resource name prefix
 * TxInterface.Image. and caches only the most recent one, keyed by name. A missing resource or a
 * load error gives null.
 */
using System;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace TxInterface
{
	/// <summary>
	/// Summary description for ImageHelper.
	/// </summary>
	public class ImageHelper
	{
		static private string _strLastImage="";
		static private Bitmap _lastImage;
		public ImageHelper()
		{
		}

		public static Bitmap readImage(string ImageName)
		{
			// Asking again for the last name returns the same Bitmap object, so all callers share
			// it.
			if(_strLastImage.Equals(ImageName)  && _lastImage!=null)
				return _lastImage;
			
			_strLastImage=ImageName;
			Bitmap btmTemp=null;
			try
			{
				Assembly myAssem = Assembly.GetExecutingAssembly();
				Stream ImageStream=myAssem.GetManifestResourceStream("TxInterface.Image." + ImageName);

                if(ImageStream!=null)
				{
					btmTemp=new Bitmap(ImageStream,true);
				}
			}		
			catch (Exception)
			{

			}
			_lastImage=btmTemp;
			return btmTemp;
		}
	}
}
