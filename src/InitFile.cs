using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
namespace Library
	{
	/// <summary>
	/// Settings as key=value lines. With Parent set, reads and writes go to the parent and the
	/// file methods leave the disk alone.
	/// </summary>
	public class InitFile
		{
		public InitFile Parent;
		private Dictionary<string,string> tokens = new Dictionary<string,string>();
		private Dictionary<string,string> Tokens
			{
			get
				{
				return Parent != null ? Parent.Tokens : tokens;
				}
			}
		/// <summary>
		/// A missing file gives an empty store.
		/// </summary>
		public void FileLoad(string name)
			{
			if (Parent != null)
				{ return; }
			tokens.Clear();
			if (!File.Exists(name))
				{ return; }
			foreach (string line in File.ReadAllLines(name))
				{
				int i = line.IndexOf('=');
				if (i > 0)
					{ tokens[line.Substring(0,i)] = line.Substring(i+1); }
				}
			}
		public void FileSave(string name)
			{
			if (Parent != null)
				{ return; }
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string,string> T in tokens)
				{ lines.Add(T.Key + "=" + T.Value); }
			File.WriteAllLines(name,lines.ToArray());
			}
		/// <summary>
		/// 0 for a missing or unreadable token.
		/// </summary>
		public int GetInt32(string key)
			{
			string s;
			int val;
			Tokens.TryGetValue(key,out s);
			Int32.TryParse(s,out val);
			return val;
			}
		public void TokenSet(string key, int val)
			{
			Tokens[key] = val.ToString();
			}
		public void FormLoad(Form f)
			{ FormLoad(f,null); }
		/// <summary>
		/// Restores the place that FormSave stored, and the size of a sizable form; a fixed form
		/// keeps the size that its constructor gave it. Where nothing is stored, the form is
		/// centred over its owner, at size's fractions of the owner where size is given.
		/// </summary>
		public void FormLoad(Form f, FormSize size)
			{
			string k = f.Name;
			if (Tokens.ContainsKey(k + ".Width"))
				{
				if (f.FormBorderStyle == FormBorderStyle.Sizable)
					{ f.Size = new Size(GetInt32(k + ".Width"),GetInt32(k + ".Height")); }
				f.Location = new Point(GetInt32(k + ".Left"),GetInt32(k + ".Top"));
				return;
				}
			if (size != null)
				{ f.Size = size.Of(PopupUtility.Area(f.Owner).Size); }
			f.Location = PopupUtility.Location(f.Owner,f,0,0);
			}
		public void FormSave(Form f)
			{
			string k = f.Name;
			TokenSet(k + ".Left",f.Left);
			TokenSet(k + ".Top",f.Top);
			TokenSet(k + ".Width",f.Width);
			TokenSet(k + ".Height",f.Height);
			}
		}
	}
