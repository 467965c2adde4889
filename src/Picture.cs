using System;
using System.Drawing;
using System.Drawing.Imaging;
namespace Library
	{
	public static class Picture
		{
		/// <summary>
		/// Saves a copy of b, so that b's pixel format or the file that b was read from does not
		/// stop the save.
		/// </summary>
		public static void SafeSave(Bitmap b, string name, ImageFormat format)
			{
			Bitmap copy = new Bitmap(b);
			copy.Save(name,format);
			copy.Dispose();
			}
		}
	}
