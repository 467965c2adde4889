using System;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace Library
	{
	public static class Effects
		{
		/// <summary>
		/// A raised edge: light top and left, dark bottom and right.
		/// </summary>
		public static void Make3dEdge(Graphics g, Rectangle r)
			{
			Pen light = new Pen(Color.FromArgb(160,Color.White));
			Pen dark = new Pen(Color.FromArgb(160,Color.Black));
			g.DrawLine(light,r.Left,r.Top,r.Right-1,r.Top);
			g.DrawLine(light,r.Left,r.Top,r.Left,r.Bottom-1);
			g.DrawLine(dark,r.Left,r.Bottom-1,r.Right-1,r.Bottom-1);
			g.DrawLine(dark,r.Right-1,r.Top,r.Right-1,r.Bottom-1);
			light.Dispose();
			dark.Dispose();
			}
		/// <summary>
		/// A soft light gradient over the face, strongest at the top.
		/// </summary>
		public static void Make3dFace(Graphics g, Rectangle r)
			{
			LinearGradientBrush br = new LinearGradientBrush(r,Color.FromArgb(64,Color.White),Color.FromArgb(0,Color.White),LinearGradientMode.Vertical);
			g.FillRectangle(br,r);
			br.Dispose();
			}
		}
	}
