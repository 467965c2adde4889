using System;
using System.Xml;
using System.Windows.Forms;
namespace Library
	{
	/// <summary>
	/// A hidden control that carries the texts of the dialogs that a form opens, so that
	/// LangManager translates them with the form.
	/// </summary>
	public class CtrlLangDocument : Control
		{
		public XmlDocument Document = new XmlDocument();
		public CtrlLangDocument()
			{
			Document.AppendChild(Document.CreateElement("LangDocument"));
			}
		/// <summary>
		/// Builds each type through its XmlElement constructor, which writes its texts into the
		/// root of Document.
		/// </summary>
		public void Add(Type[] types)
			{
			foreach (Type T in types)
				{
				object F = T.GetConstructor(new Type[] { typeof(XmlElement) }).Invoke(new object[] { Document.DocumentElement });
				((IDisposable)F).Dispose();
				}
			}
		}
	}
