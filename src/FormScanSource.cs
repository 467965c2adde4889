/*
 * Lets the user pick one image source from up to three radio buttons, showing only those a
 * ScanSource mask allows. GetControls fixes the order as File, Scan, Video, so index i matches
 * flag bit 1 << i and is the value of Source. Hidden buttons are collapsed, the rest are restacked
 * from the first button's position, and the form shrinks to fit. The chosen index is saved as
 * ImageSource and restored on the next Load.
 */
using System;
using System.Xml;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
namespace Library
	{
	public class FormScanSource : System.Windows.Forms.Form
		{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton RadioScan;
		private System.Windows.Forms.RadioButton RadioFile;
		private System.Windows.Forms.RadioButton RadioVideo;
		private System.Windows.Forms.Panel PanelPush;
		private System.Windows.Forms.Button PushCancel;
		private System.Windows.Forms.Button PushOK;
		private string IName;
		public InitFile Init;
		protected override void Dispose( bool disposing )
			{
			if( disposing && (components != null) )
				{
				components.Dispose();
				}
			base.Dispose( disposing );
			}
		private void InitializeComponent()
			{
			this.RadioScan = new System.Windows.Forms.RadioButton();
			this.RadioFile = new System.Windows.Forms.RadioButton();
			this.RadioVideo = new System.Windows.Forms.RadioButton();
			this.PanelPush = new System.Windows.Forms.Panel();
			this.PushCancel = new System.Windows.Forms.Button();
			this.PushOK = new System.Windows.Forms.Button();
			this.PanelPush.SuspendLayout();
			this.SuspendLayout();
			// 
			// RadioScan
			// 
			this.RadioScan.Location = new System.Drawing.Point(40, 32);
			this.RadioScan.Name = "RadioScan";
			this.RadioScan.Size = new System.Drawing.Size(100, 20);
			this.RadioScan.TabIndex = 1;
			this.RadioScan.TabStop = true;
			this.RadioScan.Text = "Scanner";
			this.RadioScan.UseVisualStyleBackColor = true;
			// 
			// RadioFile
			// 
			this.RadioFile.Location = new System.Drawing.Point(40, 12);
			this.RadioFile.Name = "RadioFile";
			this.RadioFile.Size = new System.Drawing.Size(100, 20);
			this.RadioFile.TabIndex = 0;
			this.RadioFile.TabStop = true;
			this.RadioFile.Text = "Disk File";
			this.RadioFile.UseVisualStyleBackColor = true;
			// 
			// RadioVideo
			// 
			this.RadioVideo.Location = new System.Drawing.Point(40, 52);
			this.RadioVideo.Name = "RadioVideo";
			this.RadioVideo.Size = new System.Drawing.Size(100, 20);
			this.RadioVideo.TabIndex = 2;
			this.RadioVideo.TabStop = true;
			this.RadioVideo.Text = "Video Camera";
			this.RadioVideo.UseVisualStyleBackColor = true;
			// 
			// PanelPush
			// 
			this.PanelPush.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.PanelPush.Controls.Add(this.PushCancel);
			this.PanelPush.Controls.Add(this.PushOK);
			this.PanelPush.Location = new System.Drawing.Point(8, 80);
			this.PanelPush.Name = "PanelPush";
			this.PanelPush.Size = new System.Drawing.Size(164, 28);
			this.PanelPush.TabIndex = 3;
			// 
			// PushCancel
			// 
			this.PushCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.PushCancel.Location = new System.Drawing.Point(84, 0);
			this.PushCancel.Name = "PushCancel";
			this.PushCancel.Size = new System.Drawing.Size(75, 23);
			this.PushCancel.TabIndex = 1;
			this.PushCancel.Text = "Cancel";
			this.PushCancel.UseVisualStyleBackColor = true;
			// 
			// PushOK
			// 
			this.PushOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.PushOK.Location = new System.Drawing.Point(4, 0);
			this.PushOK.Name = "PushOK";
			this.PushOK.Size = new System.Drawing.Size(75, 23);
			this.PushOK.TabIndex = 0;
			this.PushOK.Text = "OK";
			this.PushOK.UseVisualStyleBackColor = true;
			// 
			// FormScanSource
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(182, 112);
			this.ControlBox = false;
			this.Controls.Add(this.PanelPush);
			this.Controls.Add(this.RadioVideo);
			this.Controls.Add(this.RadioScan);
			this.Controls.Add(this.RadioFile);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormScanSource";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Image Source";
			this.Load += new System.EventHandler(this.FormScanSource_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormScanSource_FormClosing);
			this.PanelPush.ResumeLayout(false);
			this.ResumeLayout(false);
			}
		public FormScanSource(XmlElement e)
			{
			InitializeComponent();
			LangManager.PushControl(e,this);
			}
		public FormScanSource(ScanSource mask)
			{
			InitializeComponent();
			ArrayList L = GetControls();
			Rectangle R = ((RadioButton)L[0]).Bounds;
			int used = 0;
			int max = L.Count;
			for (int i=0; i<max; i++)
				{
				RadioButton C = (RadioButton)L[i];
				// Example: Default is 3, so File and Scan sit at y 12 and 32 and Video is hidden.
				// The height shrinks by one 20-pixel row, from 112 to 92, and the bottom-anchored
				// button panel moves up with it.
				if ((((int) mask) & (1 << i)) == 0)
					{
					// Enabled is cleared as well as Visible because the Source setter checks only
					// Enabled.
					C.Enabled = false;
					C.Visible = false;
					C.Bounds = Rectangle.Empty;
					}
				else
					{
					C.Bounds = R;
					R.Offset(0,R.Height);
					used++;
					}
				}
			Size sz = ClientSize;
			sz.Height -= R.Height * (max - used);
			ClientSize = sz;
			IName = "FormScanSource.Init";
			Init = new InitFile();
			// This checks the first enabled button until Load restores the saved choice.
			Source = 0; // default source
			}
		public int Source
			{
			get
				{
				// Stays -1 when no button is checked.
				int val = -1;
				ArrayList C = GetControls();
				int c = C.Count;
				for (int i=0; i<c; i++)
					{
					RadioButton R  = (RadioButton)C[i];
					if (R.Checked)
						{
						val = i;
						break;
						}
					}
				return val;
				}
			set
				{
				ArrayList C = GetControls();
				int c = C.Count;
				for (int i=0; i<c; i++)
					{
					RadioButton R = (RadioButton)C[i];
					R.Checked = false;
					}
				// -1 leaves every button unchecked.
				if (value != -1)
					{
					bool found = false;
					if (value < C.Count)
						{
						RadioButton R = (RadioButton)C[value];
						if (R.Enabled)
							{
							R.Checked = true;
							found = true;
							}
						}
					// An out-of-range or disabled index falls back to the first enabled button.
					// For example, a saved 2 (Video) under the Default mask selects File.
					if (found == false)
						{
						for (int i=0; i<c; i++)
							{
							RadioButton R = (RadioButton)C[i];
							if (R.Enabled)
								{
								R.Checked = true;
								break;
								}
							}
						}
					}
				}
			}
		private void FormScanSource_Load(object sender, System.EventArgs e)
			{
			Init.FileLoad(IName);
			Init.FormLoad(this);
			Source = Init.GetInt32("ImageSource");
			}
		private void FormScanSource_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
			{
			Init.TokenSet("ImageSource",Source);
			Init.FormSave(this);
			Init.FileSave(IName);
			}
		private ArrayList GetControls()
			{
			ArrayList L = new ArrayList();
			L.Add(this.RadioFile);
			L.Add(this.RadioScan);
			L.Add(this.RadioVideo);
			return L;
			}
		}
	}
