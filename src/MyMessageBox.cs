using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
namespace Library
	{
	public static class MyMessageBox
		{
		/// <summary>
		/// Shows FormMessageBox modally over owner, its texts pulled from lang. scale 1.0 is the
		/// designed size.
		/// </summary>
		public static DialogResult Show(Form owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, float scale, XmlElement lang)
			{
			FormMessageBox f = new FormMessageBox(buttons,icon);
			LangManager.PullControl(lang,f);
			f.Text = caption;
			f.LabelText.Text = text;
			f.Scale(new SizeF(scale,scale));
			DialogResult rc = f.ShowDialog(owner);
			f.Dispose();
			return rc;
			}
		}
	}
