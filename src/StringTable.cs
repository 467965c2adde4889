/*
 * Parses key=text lines split on '\n'. A later line with the same key overwrites the earlier text.
 */
using System;
using System.Collections.Generic;
namespace Library
	{
	/// <summary>
	/// Texts by key, read from lines of the form key=text.
	/// </summary>
	public class StringTable
		{
		private Dictionary<string,string> table = new Dictionary<string,string>();
		public StringTable(string lines)
			{
			foreach (string line in lines.Split('\n'))
				{
				int i = line.IndexOf('=');
				if (i > 0)
					{
					// Example: " Title = Hi \r" gives key "Title" and text " Hi "; only the key is
					// trimmed. A line with no '=', or with '=' first, is skipped.
					table[line.Substring(0,i).Trim()] = line.Substring(i+1).TrimEnd('\r');
					}
				}
			}
		public string this[string key]
			{
			get
				{
				return table[key];
				}
			set
				{
				table[key] = value;
				}
			}
		public ICollection<string> Keys
			{
			get
				{
				return table.Keys;
				}
			}
		}
	}
