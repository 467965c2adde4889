// Stand-in for a video capture device driver: no camera is driven. Each image file in the folder
// named by the environment variable VIDEO_STANDIN_DIR is one device, and its image is the
// device's current frame.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
namespace Library.DataBridge
	{
	public class VideoBridge
		{
		private static readonly string[] Kinds = { ".bmp", ".png", ".jpg", ".jpeg", ".gif", ".tif", ".tiff" };
		private ArrayList files = new ArrayList();
		/// <summary>
		/// The device names, in the order that Frame takes them.
		/// </summary>
		public ArrayList ListDevice = new ArrayList();
		public VideoBridge()
			{
			string dir = Environment.GetEnvironmentVariable("VIDEO_STANDIN_DIR");
			if (String.IsNullOrEmpty(dir) || !Directory.Exists(dir))
				{ return; }
			string[] names = Directory.GetFiles(dir);
			Array.Sort(names);
			foreach (string name in names)
				{
				if (Array.IndexOf(Kinds,Path.GetExtension(name).ToLowerInvariant()) >= 0)
					{
					files.Add(name);
					ListDevice.Add(Path.GetFileNameWithoutExtension(name));
					}
				}
			}
		/// <summary>
		/// The current frame of device nr, as a new bitmap that the caller owns.
		/// </summary>
		public Bitmap Frame(int nr)
			{
			using (Image I = System.Drawing.Image.FromStream(new MemoryStream(File.ReadAllBytes((string)files[nr]))))
				{
				return new Bitmap(I);
				}
			}
		}
	}
