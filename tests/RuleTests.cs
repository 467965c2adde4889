/*
 * Checks the helpers beneath the forms: InitFile saving through a parent and restoring form
 * bounds, StringTable parsing, the source picker's mask and fallback, and LangManager copying
 * texts from XML.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using Library;
using Xunit;
public class RuleTests
	{
	[Fact]
	public void InitFile_ParentChainAndMissingValues()
		{
		string name = Path.GetTempFileName();
		InitFile parent = new InitFile();
		parent.TokenSet("Kept",3);
		// Loading a file that is not there still clears the value set before, so Kept reads 0.
		parent.FileLoad(name + ".missing");
		Assert.Equal(0,parent.GetInt32("Kept"));
		InitFile child = new InitFile();
		child.Parent = parent;
		child.TokenSet("ImageSource",2);
		// The child writes nothing itself, while the value set through it comes out in the
		// parent's file.
		child.FileSave(name);
		Assert.Equal("",File.ReadAllText(name));
		parent.FileSave(name);
		InitFile read = new InitFile();
		read.FileLoad(name);
		Assert.Equal(2,read.GetInt32("ImageSource"));
		File.Delete(name);
		}
	/// <summary>
	/// A fixed form gets back its place but keeps the size of its own mask; a sizable one gets
	/// back its size too.
	/// </summary>
	[Fact]
	public void InitFile_FormLoadRestoresThePlaceAndOnlyASizableFormsSize()
		{
		InitFile I = new InitFile();
		// All three sources give the picker its tallest layout. Default shows two buttons and
		// keeps 92 as its client height after loading.
		FormScanSource all = new FormScanSource(ScanSource.File | ScanSource.Scan | ScanSource.Video);
		all.Location = new System.Drawing.Point(40,50);
		I.FormSave(all);
		FormScanSource two = new FormScanSource(ScanSource.Default);
		I.FormLoad(two);
		Assert.Equal(92,two.ClientSize.Height);
		Assert.Equal(all.Location,two.Location);
		FormScanPreview P = new FormScanPreview(FormScanPreviewMode.ShowAsWindow);
		P.Size = new System.Drawing.Size(700,400);
		I.FormSave(P);
		FormScanPreview Q = new FormScanPreview(FormScanPreviewMode.ShowAsWindow);
		I.FormLoad(Q);
		// Bounds hold both place and size, so the sizable window form gets back both.
		Assert.Equal(P.Bounds,Q.Bounds);
		}
	[Fact]
	public void StringTable_SplitsAtTheFirstEquals()
		{
		// Only the first equals sign splits a line, so the value keeps its spaces and its second
		// sign.
		StringTable T = new StringTable("A=x = y\r\nB=z\r\n");
		Assert.Equal("x = y",T["A"]);
		Assert.Equal("z",T["B"]);
		}
	/// <summary>
	/// Shown buttons stack from the first slot; a choice that the mask hides falls back to the
	/// first shown one.
	/// </summary>
	[Fact]
	public void Picker_MaskAndFallbackForAHiddenChoice()
		{
		FormScanSource F = new FormScanSource(ScanSource.File | ScanSource.Video);
		Assert.Equal(92,F.ClientSize.Height);
		// Video is the second shown button here, so it moves up into the second slot.
		Assert.Equal(32,Driver.Get<RadioButton>(F,"RadioVideo").Top);
		F.Source = 2;
		Assert.Equal(2,F.Source);
		// Source 1 is Scan, which this mask hides, so the picker falls back to File, which is 0.
		F.Source = 1;
		Assert.Equal(0,F.Source);
		}
	[Fact]
	public void PullControl_LeavesAloneWhatTheElementLacks()
		{
		XmlDocument D = new XmlDocument();
		D.LoadXml("<Lang><FormScanSource Text='Quelle'><RadioFile Text='Datei'/></FormScanSource></Lang>");
		FormScanSource F = new FormScanSource(ScanSource.Default);
		LangManager.PullControl(D.DocumentElement,F);
		Assert.Equal("Quelle",F.Text);
		Assert.Equal("Datei",Driver.Get<RadioButton>(F,"RadioFile").Text);
		// Elements that the XML lacks leave their English texts as they were.
		Assert.Equal("Scanner",Driver.Get<RadioButton>(F,"RadioScan").Text);
		Assert.Equal("OK",Driver.Get<Button>(F,"PushOK").Text);
		}
	}
