/*
 * Provides a borderless black form at half opacity. ShadowTo places it Offset pixels right of and
 * below another form, shows it without taking focus, then raises that form above it. Start makes
 * the shadow owned by the given form, and Stop hides it. FadeIn and FadeOut change the given
 * form's own opacity, not the shadow's.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
namespace Library
	{
	/// <summary>
	/// A dark, half-transparent borderless form shown behind another form, a few pixels offset.
	/// </summary>
	public class FormShadow : Form
		{
		private const int Offset = 6;
		private const int Steps = 8;
		public FormShadow()
			{
			FormBorderStyle = FormBorderStyle.None;
			BackColor = Color.Black;
			Opacity = 0.5;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			}
		protected override bool ShowWithoutActivation
			{
			get
				{
				return true;
				}
			}
		public void Start(Form parent)
			{
			Owner = parent;
			}
		/// <summary>
		/// Shows the shadow behind f.
		/// </summary>
		public void ShadowTo(Form f)
			{
			Bounds = new Rectangle(f.Left + Offset,f.Top + Offset,f.Width,f.Height);
			Show();
			f.BringToFront();
			}
		public void FadeIn(Form f)
			{ Fade(f,0,1); }
		public void FadeOut(Form f)
			{ Fade(f,1,0); }
		private void Fade(Form f, double from, double to)
			{
			for (int i=1; i<=Steps; i++)
				{
				// With Steps 8, FadeIn sets 0.125, 0.25 and so on up to 1.0. It blocks the calling
				// thread for about 160 ms of sleeps, calling Update after each step so every step
				// is painted.
				f.Opacity = from + (to - from) * i / Steps;
				f.Update();
				Thread.Sleep(20);
				}
			}
		public void Stop()
			{
			Hide();
			}
		}
	}
