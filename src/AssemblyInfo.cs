using System;
using System.IO;
namespace Library
	{
	public class AssemblyInfo
		{
		/// <summary>
		/// The folder of the library's assembly, ending in a separator.
		/// </summary>
		public string RPath
			{
			get
				{
				return Path.GetDirectoryName(typeof(AssemblyInfo).Assembly.Location) + Path.DirectorySeparatorChar;
				}
			}
		}
	}
