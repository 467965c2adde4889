/*
 * Runs one image acquisition into a fixed output file, from a disk file, a TWAIN scanner or a
 * video capture dialog. Scan puts this borderless banner over the parent behind a FormShadow and
 * disables the parent through Start. The banner starts at Opacity 0. Scan then dispatches on the
 * ScanSource mask and undoes the setup in reverse order. A mask with a single flag goes straight
 * to its handler. Any other mask loops a FormScanSource picker until a handler takes an image or
 * the picker is cancelled. Each handler returns false once an image has been taken and true
 * otherwise.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Library;
using Library.DataBridge;
using Microsoft.Win32;
namespace Library
	{
	public class FormScan : System.Windows.Forms.Form
		{
		private System.ComponentModel.IContainer components;
		private CtrlStringTable TableMess;
		private Library.CtrlLangDocument LangDocument;
		private string IName;
		public InitFile Init;
		private string FName;
		protected override void Dispose(bool disposing)
			{
			if (disposing && (components!=null))
				{
				components.Dispose();
				}
			base.Dispose(disposing);
			}
		private void InitializeComponent()
			{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormScan));
			this.TableMess = new Library.CtrlStringTable();
			this.LangDocument = new Library.CtrlLangDocument();
			this.SuspendLayout();
			// 
			// TableMess
			// 
			this.TableMess.Location = new System.Drawing.Point(152, 28);
			this.TableMess.Name = "TableMess";
			this.TableMess.Size = new System.Drawing.Size(52, 16);
			this.TableMess.TabIndex = 1;
			this.TableMess.Table = new Library.StringTable(resources.GetString("TableMess.Table"));
			this.TableMess.TabStop = false;
			this.TableMess.Visible = false;
			// 
			// LangDocument
			// 
			this.LangDocument.Location = new System.Drawing.Point(208, 28);
			this.LangDocument.Name = "LangDocument";
			this.LangDocument.Size = new System.Drawing.Size(52, 16);
			this.LangDocument.TabIndex = 2;
			this.LangDocument.TabStop = false;
			this.LangDocument.Visible = false;
			// 
			// FormScan
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(264, 48);
			this.ControlBox = false;
			this.Controls.Add(this.LangDocument);
			this.Controls.Add(this.TableMess);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormScan";
			this.Opacity = 0;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.FormScan_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormScan_Paint);
			this.ResumeLayout(false);
			}
		/// <summary>
		/// This constructor sets none of Init, IName or FName, so Start and Scan need an instance
		/// built with the file-name constructor.
		/// </summary>
		public FormScan(XmlElement e)
			{
			InitializeComponent();
			// Registers the three dialog types this form opens; their text is later applied from
			// the root of LangDocument.Document in the PullControl and MyMessageBox calls.
			LangDocument.Add(new Type[] { typeof(Library.FormMessageBox), typeof(Library.FormScanSource), typeof(Library.FormCapture) });
			LangManager.PushControl(e,this);
			}
		public FormScan(string file_name)
			{
			InitializeComponent();
			LangDocument.Add(new Type[] { typeof(Library.FormMessageBox), typeof(Library.FormScanSource), typeof(Library.FormCapture) });
			AssemblyInfo AInfo = new AssemblyInfo();
			// Settings persist in LibFormScan.Init under the assembly's RPath; FName is the bitmap
			// file every handler writes to.
			IName = AInfo.RPath + "LibFormScan.Init";
			Init = new InitFile();
			FName = file_name;
			}
		/// <summary>
		/// Start
		/// </summary>
		public void Start(Form f)
			{ Start(f,0,0); }
		public void Start(Form f, int x_pos, int y_pos)
			{
			// Settings are loaded on each Start and saved on each Stop, so the two calls must
			// pair.
			Init.FileLoad(IName);
			Owner = f;
			Location = PopupUtility.Location(f,this,x_pos,y_pos);
			Show();
			Activate();
			// Disabling the owner makes this modeless banner block it; Stop re-enables it.
			if (f!=null)
				{ f.Enabled = false; }
			}
		/// <summary>
		/// Stop
		/// </summary>
		private void Stop()
			{
			// The owner is re-enabled and activated before this form hides and its settings are
			// saved.
			Form F = Owner;
			if (F!=null)
				{
				F.Enabled = true;
				F.Activate();
				}
			this.Hide();
			Init.FileSave(IName);
			}
		public bool Scan()
			{ return Scan(ActiveForm); }
		public bool Scan(Form f_parent)
			{ return Scan(f_parent, ScanSource.Default); }
		public bool Scan(Form f_parent, ScanSource mask)
			{
			bool rc = true;
			FormShadow shadow = new FormShadow();
			shadow.Start(f_parent);
			Start(f_parent);
			shadow.ShadowTo(this);
			shadow.FadeIn(this);
			// The comparisons are exact, so only a single-flag mask picks a handler directly.
			// Default (File|Scan = 3) equals none of them and goes to the picker.
			if (mask == ScanSource.File)
				{
				rc = DoFile();
				}
			else
			if (mask == ScanSource.Scan)
				{
				rc = DoScan();
				}
			else
			if (mask == ScanSource.Video)
				{
				rc = DoVideo();
				}
			else
				{
				FormScanSource f = new FormScanSource(mask);
				LangManager.PullControl(LangDocument.Document.DocumentElement,f);
				f.Init.Parent = Init;
				// The picker reappears after each handler that returns true, as when the file
				// dialog is cancelled. A handler returning false ends the loop with rc false.
				// Cancelling the picker leaves rc true.
				while (f.ShowDialog(this)==DialogResult.OK)
					{
					if (f.Source == 0)
						{
						if (DoFile() == false)
							{
							rc = false;
							break;
							}
						}
					else
					if (f.Source == 1)
						{
						if (DoScan()==false)
							{
							rc = false;
							break;
							}					
						}
					else
					if (f.Source == 2)
						{
						if (DoVideo()==false)
							{
							rc = false;
							break;
							}
						}
					else
						{
						rc = false;
						break;
						}
					}
				f.Dispose();
				}
			// Teardown runs in reverse of setup: fade out, stop the shadow, then Stop re-enables
			// the owner and saves settings.
			shadow.FadeOut(this);
			shadow.Stop();
			Stop();
			shadow.Dispose();
			return rc;
			}
		private void FormScan_Load(object sender, System.EventArgs e)
			{
			Cursor = Cursors.WaitCursor;
			}
		/// <summary>
		/// Left empty so the background is not erased; the Paint handler covers the whole client
		/// area from a bitmap.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
			{
			// empty
			}
		private void FormScan_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
			{
			int w = ClientSize.Width;
			int h = ClientSize.Height;
			// Everything is drawn off-screen and copied to the window with one DrawImage call.
			Bitmap bmp = new Bitmap(w,h);
			Graphics g = Graphics.FromImage(bmp);
			SolidBrush br1 = new SolidBrush(Color.FromArgb(96,96,96));
			g.FillRectangle(br1,0,0,w,h);
			br1.Dispose();
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			Effects.Make3dEdge(g,new Rectangle(0,0,w,h));
			Font f = new Font("Microsoft Sans Serif",15.75f,FontStyle.Bold,GraphicsUnit.Point);
			string s = TableMess.Table["DrawHeading"];
			Size sz = g.MeasureString(s,f).ToSize();
			// Centres the heading. With the 264x48 client area and text measuring 200x25, x = 32
			// and y = 11, and the dark shadow copy lands 2 pixels lower right at 34,13.
			int x = (w-sz.Width)/2;
			int y = (h-sz.Height)/2;
			int offset = 2;
			SolidBrush br2 = new SolidBrush(Color.FromArgb(96,Color.Black));
			g.DrawString(s,f,br2,x+offset,y+offset);
			br2.Dispose();
			SolidBrush br3 = new SolidBrush(Color.FromArgb(240,240,240));
			g.DrawString(s,f,br3,x,y);
			br3.Dispose();
			f.Dispose();
			// The face effect is drawn after the text, over it.
			Effects.Make3dFace(g,new Rectangle(0,0,w,h));
			g.Dispose();
			e.Graphics.DrawImage(bmp,0,0);
			bmp.Dispose();
			}
		private bool DoFile()
			{
			bool again=true;
			while (true)
				{
				// A new dialog is made on each pass; RestoreDirectory puts the working directory
				// back after it closes.
				OpenFileDialog FD = new OpenFileDialog();
				FD.Filter = "All Files|*.*";
				FD.RestoreDirectory = true;
				if (FD.ShowDialog(this)==DialogResult.OK)
					{
					try
						{
						// Any image format Bitmap can decode is rewritten to FName as BMP, and the
						// loaded bitmap is disposed after saving.
						using (Bitmap B = new Bitmap(FD.FileName))
							{
							Picture.SafeSave(B,FName,System.Drawing.Imaging.ImageFormat.Bmp);
							}
						again = false;
						}
					catch
						{
						string Caption = TableMess.Table["ErrHeading"];
						string Mess = TableMess.Table["ErrLoad"];
						MyMessageBox.Show(this,Mess,Caption,MessageBoxButtons.OK,MessageBoxIcon.Exclamation,1.0f,LangDocument.Document.DocumentElement);
						continue;
						}
					break;
					}
				else break;
				}
			return again;
			}
		private bool DoScan()
			{
			bool again=true;
			while (true)
				{
				try
					{
					// A zero handle means no image came back, so the loop leaves with again still
					// true. An exception shows its text in the message; OK tries the scan again,
					// Cancel leaves with nothing saved.
					IntPtr hbitmap = TWAINBridge.Image();
					if (hbitmap != IntPtr.Zero)
						{
						Bitmap B = Bitmap.FromHbitmap(hbitmap);
						B.Save(FName, System.Drawing.Imaging.ImageFormat.Bmp);
						B.Dispose();
						again = false;
						}
					}
				catch (System.Exception E)
					{
					string Caption = TableMess.Table["ErrHeading"];
					string Mess = TableMess.Table["ErrScan"];
					Mess += " (" + E.Message + ")";
					if (MyMessageBox.Show(this,Mess,Caption,MessageBoxButtons.OKCancel,MessageBoxIcon.Exclamation,1.0f,LangDocument.Document.DocumentElement)==DialogResult.OK)
						{ continue; }
					}
				break;
				}
			return again;
			}
		private bool DoVideo()
			{
			bool again=true;
			// FormCapture is given FName; this method only checks the dialog result.
			FormCapture Cap = new FormCapture(FName);
			LangManager.PullControl(LangDocument.Document.DocumentElement,Cap);
			Cap.Init.Parent = Init;
			// With no capture device the dialog is never shown and again stays true.
			if (Cap.Video.ListDevice.Count == 0)
				{
				string Caption = TableMess.Table["ErrHeading"];
				string Mess = TableMess.Table["ErrNoDevice"];
				MyMessageBox.Show(this,Mess,Caption,MessageBoxButtons.OK,MessageBoxIcon.Exclamation,1.0f,LangDocument.Document.DocumentElement);
				}
			else
				if (Cap.ShowDialog(this)==DialogResult.OK)
				{ again = false;  }
			Cap.Dispose();
			return again;
			}
		}
	}
