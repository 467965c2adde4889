using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
namespace Library
	{
	/// <summary>
	/// Paints its pages centred on its background, below its Text as a title, instead of a
	/// button face. It owns the pages and disposes them.
	/// </summary>
	public class CtrlPreview : Button
		{
		private const int Space = 8;
		private const int ShadowSize = 5;
		private List<Bitmap> pages = new List<Bitmap>();
		public bool DrawBorder;
		public bool DrawPaper;
		public bool DrawShadow;
		public Font TitleFont = Control.DefaultFont;
		public CtrlPreview()
			{
			DoubleBuffered = true;
			}
		public int Count
			{
			get
				{
				return pages.Count;
				}
			}
		/// <summary>
		/// The set disposes the page that it replaces.
		/// </summary>
		public Bitmap this[int i]
			{
			get
				{
				return pages[i];
				}
			set
				{
				pages[i].Dispose();
				pages[i] = value;
				Invalidate();
				}
			}
		public void Add(Bitmap page)
			{
			pages.Add(page);
			Invalidate();
			}
		public void Reset()
			{
			foreach (Bitmap B in pages)
				{ B.Dispose(); }
			pages.Clear();
			Invalidate();
			}
		/// <summary>
		/// The width that a page may take: the client width less the margins and the shadow.
		/// </summary>
		public int PixelWidth()
			{
			return ClientSize.Width - 2 * Space - ShadowSize;
			}
		protected override void OnPaint(PaintEventArgs e)
			{
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			int top = Space;
			if (Text != "")
				{
				Size sz = g.MeasureString(Text,TitleFont).ToSize();
				SolidBrush br = new SolidBrush(ForeColor);
				g.DrawString(Text,TitleFont,br,(ClientSize.Width - sz.Width) / 2,top);
				br.Dispose();
				top += sz.Height + Space;
				}
			int height = -Space;
			foreach (Bitmap B in pages)
				{ height += B.Height + Space; }
			int y = Math.Max(top,top + (ClientSize.Height - top - height) / 2);
			foreach (Bitmap B in pages)
				{
				Rectangle R = new Rectangle((ClientSize.Width - ShadowSize - B.Width) / 2,y,B.Width,B.Height);
				if (DrawShadow)
					{
					SolidBrush shadow = new SolidBrush(Color.FromArgb(96,Color.Black));
					g.FillRectangle(shadow,R.X + ShadowSize,R.Y + ShadowSize,R.Width,R.Height);
					shadow.Dispose();
					}
				if (DrawPaper)
					{ g.FillRectangle(Brushes.White,R); }
				g.DrawImage(B,R);
				if (DrawBorder)
					{ g.DrawRectangle(Pens.Black,R.X,R.Y,R.Width - 1,R.Height - 1); }
				y += B.Height + Space;
				}
			}
		}
	}
