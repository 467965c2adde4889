/*
 * Mirrors a control tree as XML. PushControl appends an element named after each control, with a
 * Text attribute, and recurses into named children. String tables, language documents and tool
 * strip items add child elements of their own. PullControl follows the same names back down and
 * copies only what it finds, so a file written by Push and then edited can be read by Pull.
 * Element names are control names, so a name that is not a valid XML name makes CreateElement
 * throw.
 */
using System;
using System.Xml;
using System.Windows.Forms;
namespace Library
	{
	/// <summary>
	/// Moves the texts of a control and its named children, menu items, string table and
	/// language document to and from an element named after the control.
	/// </summary>
	public static class LangManager
		{
		public static void PushControl(XmlElement e, Control c)
			{
			XmlElement x = Push(e,c.Name,c.Text);
			if (c is CtrlStringTable)
				{
				StringTable T = ((CtrlStringTable)c).Table;
				foreach (string key in T.Keys)
					{
					// Each key becomes a child element whose inner text is the table's text for
					// that key.
					x.AppendChild(x.OwnerDocument.CreateElement(key)).InnerText = T[key];
					}
				}
			if (c is CtrlLangDocument)
				{
				foreach (XmlNode n in ((CtrlLangDocument)c).Document.DocumentElement.ChildNodes)
					{
					// ImportNode makes a deep copy into e's document; appending a node from the
					// control's own document directly would throw.
					x.AppendChild(x.OwnerDocument.ImportNode(n,true));
					}
				}
			if (c is ToolStrip)
				{
				PushItems(x,((ToolStrip)c).Items);
				}
			foreach (Control C in c.Controls)
				{
				// Unnamed children are skipped together with their whole subtree; Pull skips the
				// same ones, so the two walks stay in step.
				if (C.Name != "")
					{ PushControl(x,C); }
				}
			}
		/// <summary>
		/// Whatever the element lacks is left as it is.
		/// </summary>
		public static void PullControl(XmlElement e, Control c)
			{
			// The indexer returns the first child element with this name, so with duplicate
			// sibling names only the first is used.
			XmlElement x = e[c.Name];
			if (x == null)
				{ return; }
			if (x.HasAttribute("Text"))
				{ c.Text = x.GetAttribute("Text"); }
			if (c is CtrlStringTable)
				{
				foreach (XmlElement s in x.SelectNodes("*"))
					{
					((CtrlStringTable)c).Table[s.Name] = s.InnerText;
					}
				}
			if (c is CtrlLangDocument)
				{
				XmlElement root = ((CtrlLangDocument)c).Document.DocumentElement;
				foreach (XmlElement d in x.SelectNodes("*"))
					{
					XmlNode n = root.OwnerDocument.ImportNode(d,true);
					// A same-named child is replaced rather than added again, so pulling twice
					// leaves one copy of each dialog's texts.
					if (root[d.Name] != null)
						{ root.ReplaceChild(n,root[d.Name]); }
					else
						{ root.AppendChild(n); }
					}
				}
			if (c is ToolStrip)
				{
				PullItems(x,((ToolStrip)c).Items);
				}
			foreach (Control C in c.Controls)
				{
				if (C.Name != "")
					{ PullControl(x,C); }
				}
			}
		private static XmlElement Push(XmlElement e, string name, string text)
			{
			XmlElement x = e.OwnerDocument.CreateElement(name);
			x.SetAttribute("Text",text);
			e.AppendChild(x);
			return x;
			}
		private static void PushItems(XmlElement e, ToolStripItemCollection items)
			{
			foreach (ToolStripItem I in items)
				{
				if (I.Name == "")
					{ continue; }
				XmlElement x = Push(e,I.Name,I.Text);
				if (I is ToolStripDropDownItem)
					{ PushItems(x,((ToolStripDropDownItem)I).DropDownItems); }
				}
			}
		private static void PullItems(XmlElement e, ToolStripItemCollection items)
			{
			foreach (ToolStripItem I in items)
				{
				XmlElement x = e[I.Name];
				// Tool strip items are looked up by name within their parent element, the same way
				// as controls.
				if (I.Name == "" || x == null)
					{ continue; }
				if (x.HasAttribute("Text"))
					{ I.Text = x.GetAttribute("Text"); }
				if (I is ToolStripDropDownItem)
					{ PullItems(x,((ToolStripDropDownItem)I).DropDownItems); }
				}
			}
		}
	}
