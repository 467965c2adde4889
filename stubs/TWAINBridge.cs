// Stand-in for the TWAIN scanner bridge: no scanner is driven. The "scanned" page is the image
// file named by the environment variable SCAN_STANDIN_IMAGE.
using System;
using System.Drawing;
namespace Library.DataBridge
	{
	public static class TWAINBridge
		{
		/// <summary>
		/// Returns a new HBITMAP of the scanned page, or IntPtr.Zero when nothing was scanned
		/// (SCAN_STANDIN_IMAGE unset or empty). Throws when the file can't be read as an image.
		/// </summary>
		public static IntPtr Image()
			{
			string name = Environment.GetEnvironmentVariable("SCAN_STANDIN_IMAGE");
			if (String.IsNullOrEmpty(name))
				{ return IntPtr.Zero; }
			Bitmap B;
			try
				{
				B = new Bitmap(name);
				}
			catch (Exception E)
				{
				throw new Exception("The scanner could not read " + name + ": " + E.Message, E);
				}
			IntPtr hbitmap = B.GetHbitmap();
			B.Dispose();
			return hbitmap;
			}
		}
	}
