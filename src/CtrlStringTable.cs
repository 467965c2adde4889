using System;
using System.Windows.Forms;
namespace Library
	{
	/// <summary>
	/// A hidden control that carries a form's message texts, so that LangManager translates them
	/// with the form.
	/// </summary>
	public class CtrlStringTable : Control
		{
		public StringTable Table;
		}
	}
