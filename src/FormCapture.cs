/*
 * Lets the user pick one of the video devices that VideoBridge lists and shows that device's
 * frame. OK saves a fresh frame as a BMP to the output path and closes with OK. The XmlElement
 * constructor only builds the controls and pushes their texts into a language element. The
 * file_name constructor is the working one: Load and FormClosing use its Init, IName and Video.
 * The dialog's place is kept through InitFile in the file FormCapture.Init, read on Load and
 * written on closing.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using Library.DataBridge;
namespace Library
	{
	/// <summary>
	/// Shows the frame of the chosen video device. OK writes that frame as a BMP to FName.
	/// </summary>
	public class FormCapture : System.Windows.Forms.Form
		{
		private System.Windows.Forms.ListBox ListDevices;
		private System.Windows.Forms.PictureBox PictureFrame;
		private System.Windows.Forms.Panel PanelPush;
		private System.Windows.Forms.Button PushCancel;
		private System.Windows.Forms.Button PushOK;
		private string IName;
		private string FName;
		public InitFile Init;
		public VideoBridge Video;
		private void InitializeComponent()
			{
			this.ListDevices = new System.Windows.Forms.ListBox();
			this.PictureFrame = new System.Windows.Forms.PictureBox();
			this.PanelPush = new System.Windows.Forms.Panel();
			this.PushCancel = new System.Windows.Forms.Button();
			this.PushOK = new System.Windows.Forms.Button();
			this.PanelPush.SuspendLayout();
			this.SuspendLayout();
			// 
			// ListDevices
			// 
			this.ListDevices.Location = new System.Drawing.Point(8, 8);
			this.ListDevices.Name = "ListDevices";
			this.ListDevices.Size = new System.Drawing.Size(120, 212);
			this.ListDevices.TabIndex = 0;
			this.ListDevices.SelectedIndexChanged += new System.EventHandler(this.ListDevices_SelectedIndexChanged);
			// 
			// PictureFrame
			// 
			this.PictureFrame.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.PictureFrame.Location = new System.Drawing.Point(136, 8);
			this.PictureFrame.Name = "PictureFrame";
			this.PictureFrame.Size = new System.Drawing.Size(276, 212);
			this.PictureFrame.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			// 
			// PanelPush
			// 
			this.PanelPush.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.PanelPush.Controls.Add(this.PushCancel);
			this.PanelPush.Controls.Add(this.PushOK);
			this.PanelPush.Location = new System.Drawing.Point(128, 228);
			this.PanelPush.Name = "PanelPush";
			this.PanelPush.Size = new System.Drawing.Size(164, 28);
			this.PanelPush.TabIndex = 1;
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
			this.PushOK.Location = new System.Drawing.Point(4, 0);
			this.PushOK.Name = "PushOK";
			this.PushOK.Size = new System.Drawing.Size(75, 23);
			this.PushOK.TabIndex = 0;
			this.PushOK.Text = "OK";
			this.PushOK.UseVisualStyleBackColor = true;
			this.PushOK.Click += new System.EventHandler(this.PushOK_Click);
			// 
			// FormCapture
			// 
			this.AcceptButton = this.PushOK;
			this.AutoScaleMode = AutoScaleMode.None;
			this.CancelButton = this.PushCancel;
			this.ControlBox = false;
			this.Controls.Add(this.PanelPush);
			this.Controls.Add(this.PictureFrame);
			this.Controls.Add(this.ListDevices);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormCapture";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Video Capture";
			// Set after Text, so that Mono counts the caption in the form's size.
			this.ClientSize = new System.Drawing.Size(420, 260);
			this.Load += new System.EventHandler(this.FormCapture_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCapture_FormClosing);
			this.PanelPush.ResumeLayout(false);
			this.ResumeLayout(false);
			}
		public FormCapture(XmlElement e)
			{
			InitializeComponent();
			LangManager.PushControl(e,this);
			}
		/// <summary>
		/// file_name is the output path that OK writes to.
		/// </summary>
		public FormCapture(string file_name)
			{
			InitializeComponent();
			IName = "FormCapture.Init";
			Init = new InitFile();
			FName = file_name;
			Video = new VideoBridge();
			foreach (string name in Video.ListDevice)
				{ ListDevices.Items.Add(name); }
			}
		private void FormCapture_Load(object sender, System.EventArgs e)
			{
			Init.FileLoad(IName);
			Init.FormLoad(this);
			// Setting the index raises SelectedIndexChanged, which shows the first device's frame.
			ListDevices.SelectedIndex = 0;
			}
		private void FormCapture_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
			{
			Init.FormSave(this);
			Init.FileSave(IName);
			}
		private void ListDevices_SelectedIndexChanged(object sender, System.EventArgs e)
			{
			Image old = PictureFrame.Image;
			PictureFrame.Image = Video.Frame(ListDevices.SelectedIndex);
			// The old frame is disposed only after the box holds the new one, so the box never
			// paints a disposed image.
			if (old != null)
				{ old.Dispose(); }
			}
		/// <summary>
		/// Writes the current frame of the chosen device, then closes with OK.
		/// </summary>
		private void PushOK_Click(object sender, System.EventArgs e)
			{
			// A new frame is read rather than the one on screen, so the file gets the device's
			// current image.
			Bitmap B = Video.Frame(ListDevices.SelectedIndex);
			Picture.SafeSave(B,FName,System.Drawing.Imaging.ImageFormat.Bmp);
			B.Dispose();
			// PushOK has no designer DialogResult; it is set only after the save, so a save that
			// throws leaves the dialog open.
			DialogResult = DialogResult.OK;
			}
		}
	}
