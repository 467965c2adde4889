/*
 * Image-source flags; bit i matches FormScanSource button i.
 */
using System;
using System.Windows.Forms;
namespace Library
	{
	[ Flags ]
	public enum ScanSource
		{
		None = 0,
		File = 1,
		Scan = 2,
		Video = 4,
		Default = File|Scan,
		}
	}
