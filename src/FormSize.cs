using System;
using System.Drawing;
namespace Library
	{
	public enum FormSizeMode
		{
		FractionOfParent
		}
	/// <summary>
	/// A form's first size, as fractions of its parent's width and height.
	/// </summary>
	public class FormSize
		{
		private float width;
		private float height;
		public FormSize(FormSizeMode width_mode, float width, FormSizeMode height_mode, float height)
			{
			this.width = width;
			this.height = height;
			}
		public Size Of(Size parent)
			{
			return new Size((int)(parent.Width * width),(int)(parent.Height * height));
			}
		}
	}
