using System;
using System.Drawing;
using System.Windows.Forms;
namespace Library
	{
	public static class PopupUtility
		{
		/// <summary>
		/// The bounds that a popup is placed over: the owner's, or the screen's working area when
		/// there is no owner.
		/// </summary>
		public static Rectangle Area(Form owner)
			{
			return owner != null ? owner.Bounds : Screen.PrimaryScreen.WorkingArea;
			}
		/// <summary>
		/// The place of popup centred over owner, moved by x and y.
		/// </summary>
		public static Point Location(Form owner, Form popup, int x, int y)
			{
			Rectangle R = Area(owner);
			return new Point(R.X + (R.Width - popup.Width) / 2 + x,R.Y + (R.Height - popup.Height) / 2 + y);
			}
		}
	}
