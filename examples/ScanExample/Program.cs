// The library's example: ScanExample OUTPUT.bmp [SOURCES] [LANG.xml]
using System;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using Library;
namespace ScanExample
	{
	/// <summary>
	/// Main window of the example: Acquire runs a scan into the output file and then shows that
	/// file in a modal preview. View opens the same file in a modeless preview. An optional
	/// language file either supplies texts for the dialogs or is created as a template when it does
	/// not exist.
	/// </summary>
	public class FormMain : Form
		{
		private string output;
		private ScanSource sources = ScanSource.Default;
		/// <summary>
		/// Stays null unless Language read an existing file; while it is null, the dialogs keep
		/// their own texts.
		/// </summary>
		private XmlElement lang;
		private Label LabelState = new Label();
		public FormMain(string[] args)
			{
			// Main has already rejected an empty argument list, so args[0] exists here.
			output = args[0];
			if (args.Length > 1)
				{ sources = (ScanSource)Enum.Parse(typeof(ScanSource),args[1]); }
			Text = "Scan Example";
			ClientSize = new Size(720,400);
			Button PushAcquire = new Button();
			PushAcquire.Text = "Acquire";
			PushAcquire.Location = new Point(12,12);
			PushAcquire.Click += new EventHandler(Acquire);
			Button PushView = new Button();
			PushView.Text = "View";
			PushView.Location = new Point(96,12);
			PushView.Click += new EventHandler(View);
			LabelState.Location = new Point(12,48);
			LabelState.Size = new Size(696,40);
			Controls.AddRange(new Control[] { PushAcquire, PushView, LabelState });
			// Runs after LabelState is placed, so the template message has somewhere to appear.
			if (args.Length > 2)
				{ Language(args[2]); }
			}
		/// <summary>
		/// Writes the template of every text when the file does not exist, else reads it.
		/// </summary>
		private void Language(string name)
			{
			XmlDocument D = new XmlDocument();
			if (File.Exists(name))
				{
				D.Load(name);
				// An existing file is only read, never rewritten, so edits to a template survive
				// later runs.
				lang = D.DocumentElement;
				return;
				}
			// The root is handed to each form's XmlElement constructor to fill with that form's
			// texts; the forms themselves are thrown away at once.
			D.AppendChild(D.CreateElement("Lang"));
			new FormScan(D.DocumentElement).Dispose();
			new FormScanPreview(D.DocumentElement).Dispose();
			D.Save(name);
			LabelState.Text = "Wrote the language template " + name;
			}
		private void Acquire(object sender, EventArgs e)
			{
			FormScan scan = new FormScan(output);
			// Texts are pulled before Scan so that the dialog shows them from the start.
			if (lang != null)
				{ LangManager.PullControl(lang,scan); }
			// A true result is treated as no image, and the preview is skipped.
			bool nothing = scan.Scan(this,sources);
			// The scan dialog is disposed before the preview opens, whichever way the scan went.
			scan.Dispose();
			if (nothing)
				{
				LabelState.Text = "No image was acquired.";
				return;
				}
			FormScanPreview preview = Preview(FormScanPreviewMode.ShowAsDialog);
			bool ok = preview.ShowDialog(this) == DialogResult.OK;
			LabelState.Text = (ok ? "Accepted: " : "Not accepted: ") + output;
			preview.Dispose();
			}
		private void View(object sender, EventArgs e)
			{
			if (File.Exists(output))
				{ Preview(FormScanPreviewMode.ShowAsWindow).Show(this); }
			else
				{ LabelState.Text = "No image yet: " + output; }
			}
		private FormScanPreview Preview(FormScanPreviewMode mode)
			{
			FormScanPreview preview = new FormScanPreview(mode);
			if (lang != null)
				{ LangManager.PullControl(lang,preview); }
			// Reading the bytes into a MemoryStream means the Bitmap does not keep the output file
			// open, so a later Acquire can overwrite it while a View window is still showing it.
			preview.TheImage = new Bitmap(new MemoryStream(File.ReadAllBytes(output)));
			return preview;
			}
		[STAThread]
		static int Main(string[] args)
			{
			if (args.Length == 0)
				{
				Console.Error.WriteLine("usage: ScanExample OUTPUT.bmp [SOURCES] [LANG.xml]");
				// Exit code 2 marks a missing output argument; a normal run returns 0 once the
				// window closes.
				return 2;
				}
			Application.Run(new FormMain(args));
			return 0;
			}
		}
	}
