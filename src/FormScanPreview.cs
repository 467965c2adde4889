/*
 * Shows one bitmap in a CtrlPreview, scaled down to the preview's pixel width, either as a plain
 * window or as an OK/Cancel dialog. The mode chosen at construction removes what does not fit it:
 * the buttons for a window, the control box and the Close menu entry for a dialog. Window size and
 * settings are restored on Load and saved on closing through the InitFile. TheImage owns the
 * bitmap assigned to it. The preview only holds scaled copies, rebuilt whenever the control
 * resizes.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
namespace Library
	{
	public class FormScanPreview : System.Windows.Forms.Form
		{
		private string IName;
		public InitFile Init;
		private FormScanPreviewMode the_mode;
		private Bitmap the_image;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip MenuMain;
		private System.Windows.Forms.ToolStripMenuItem MainFile;
		private System.Windows.Forms.ToolStripMenuItem MainFilePrint;
		private System.Windows.Forms.ToolStripSeparator MainFileLine0;
		private System.Windows.Forms.ToolStripMenuItem MainFileClose;
		private System.Windows.Forms.Button PushCancel;
		private System.Windows.Forms.Button PushOK;
		private Library.CtrlPreview PreviewImage;
		/// <summary>
		/// Leaves Init null, yet the Load and FormClosing handlers use it.
		/// </summary>
		public FormScanPreview(XmlElement e)
			{
			InitializeComponent();
			LangManager.PushControl(e,this);
			}
		public FormScanPreview(FormScanPreviewMode the_mode)
			{
			InitializeComponent();
			AssemblyInfo AInfo = new AssemblyInfo();
			IName = AInfo.RPath + "LibFormScanPreview.Init";
			Init = new InitFile();
			this.the_mode = the_mode;
			if (the_mode == FormScanPreviewMode.ShowAsWindow)
			{
			this.Controls.Remove(this.PushOK);
			this.Controls.Remove(this.PushCancel);
			}
			else
			if (the_mode == FormScanPreviewMode.ShowAsDialog)
			{
			this.ControlBox = false;
			this.MainFile.DropDown.Items.Remove(this.MainFileLine0);
			this.MainFile.DropDown.Items.Remove(this.MainFileClose);
			}
			the_image = null;
			}
		public FormScanPreviewMode TheMode
		{
		get
			{
			return the_mode;
			}
		}
		public Bitmap TheImage
			{
			get
				{
				return the_image;
				}
			set
				{
				// Assigning disposes the previous bitmap, so the caller must not keep using it.
				// The form also disposes the current one in Dispose. Null just clears the preview.
				if (the_image != null)
					{
					the_image.Dispose();
					}
				the_image = value;
				PreviewImage.Reset();
				if (the_image != null)
					{
					// The preview gets a scaled copy, never the_image itself.
					PreviewImage.Add(this.ScaleToWidth(PreviewImage.PixelWidth()));
					}
				}
			}
		private void FormScanPreview_Load(object sender, System.EventArgs e)
			{
			Init.FileLoad(IName);
			Init.FormLoad(this,new FormSize(FormSizeMode.FractionOfParent,0.8f,FormSizeMode.FractionOfParent,0.9f));
			}
		private void FormScanPreview_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
			{
			Init.FormSave(this);
			Init.FileSave(IName);
			}
		private void MainFileClose_Click(object sender, System.EventArgs e)
			{
			Close();
			}
		private void PreviewImage_SizeChanged(object sender, System.EventArgs e)
			{
			// There is nothing to rescale before an image is set; index 0 is the only page this
			// form adds.
			if (PreviewImage.Count == 0)
				{ return; }
			PreviewImage[0] = ScaleToWidth(PreviewImage.PixelWidth());
			}
		/// <summary>
		/// Only shrinks, and keeps the aspect ratio. A narrower image is copied at full size.
		/// Example: 2000x1500 at width 500 gives 500x375, with integer division truncating. Returns
		/// null when no image is set.
		/// </summary>
		private Bitmap ScaleToWidth(int width)
			{
			Bitmap bmp = null;
			if (the_image != null)
				{
				// A width equal to the image width also takes the copy path.
				if (width < the_image.Width)
					{
					int height = (the_image.Height * width) / the_image.Width;
					bmp = new Bitmap(width,height);
					Graphics g = Graphics.FromImage(bmp);
					g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
					g.DrawImage(the_image,new Rectangle(0,0,width,height),0,0,the_image.Width,the_image.Height,GraphicsUnit.Pixel);
					g.Dispose();
					}
				else
					{
					bmp = new Bitmap(the_image);
					}
				}
			return bmp;
			}
		protected override void Dispose( bool disposing )
			{
			if( disposing && (components != null) )
				{
				components.Dispose();
				}
			if( disposing && (the_image != null) )
				{
				the_image.Dispose();
				}
			base.Dispose( disposing );
			}
		private void InitializeComponent()
			{
			this.MenuMain = new System.Windows.Forms.MenuStrip();
			this.MainFile = new System.Windows.Forms.ToolStripMenuItem();
			this.MainFilePrint = new System.Windows.Forms.ToolStripMenuItem();
			this.MainFileLine0 = new System.Windows.Forms.ToolStripSeparator();
			this.MainFileClose = new System.Windows.Forms.ToolStripMenuItem();
			this.PushCancel = new System.Windows.Forms.Button();
			this.PushOK = new System.Windows.Forms.Button();
			this.PreviewImage = new Library.CtrlPreview();
			this.MenuMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// MenuMain
			// 
			this.MenuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainFile});
			this.MenuMain.Location = new System.Drawing.Point(0, 0);
			this.MenuMain.Name = "MenuMain";
			this.MenuMain.Size = new System.Drawing.Size(572, 24);
			this.MenuMain.TabIndex = 0;
			this.MenuMain.Text = "menuStrip1";
			// 
			// MainFile
			// 
			this.MainFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainFilePrint,
            this.MainFileLine0,
            this.MainFileClose});
			this.MainFile.Name = "MainFile";
			this.MainFile.Size = new System.Drawing.Size(35, 20);
			this.MainFile.Text = "File";
			// 
			// MainFilePrint
			// 
			this.MainFilePrint.Enabled = false;
			this.MainFilePrint.Name = "MainFilePrint";
			this.MainFilePrint.Size = new System.Drawing.Size(111, 22);
			this.MainFilePrint.Text = "Print";
			// 
			// MainFileLine0
			// 
			this.MainFileLine0.Name = "MainFileLine0";
			this.MainFileLine0.Size = new System.Drawing.Size(108, 6);
			// 
			// MainFileClose
			// 
			this.MainFileClose.Name = "MainFileClose";
			this.MainFileClose.Size = new System.Drawing.Size(111, 22);
			this.MainFileClose.Text = "Close";
			this.MainFileClose.Click += new System.EventHandler(this.MainFileClose_Click);
			// 
			// PushCancel
			// 
			this.PushCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.PushCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.PushCancel.Location = new System.Drawing.Point(290, 300);
			this.PushCancel.Name = "PushCancel";
			this.PushCancel.Size = new System.Drawing.Size(75, 23);
			this.PushCancel.TabIndex = 5;
			this.PushCancel.Text = "Cancel";
			this.PushCancel.UseVisualStyleBackColor = true;
			// 
			// PushOK
			// 
			this.PushOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.PushOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.PushOK.Location = new System.Drawing.Point(210, 300);
			this.PushOK.Name = "PushOK";
			this.PushOK.Size = new System.Drawing.Size(75, 23);
			this.PushOK.TabIndex = 4;
			this.PushOK.Text = "OK";
			this.PushOK.UseVisualStyleBackColor = true;
			// 
			// PreviewImage
			// 
			this.PreviewImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.PreviewImage.DrawBorder = false;
			this.PreviewImage.DrawPaper = false;
			this.PreviewImage.DrawShadow = true;
			this.PreviewImage.Location = new System.Drawing.Point(4, 28);
			this.PreviewImage.Name = "PreviewImage";
			this.PreviewImage.Size = new System.Drawing.Size(564, 268);
			this.PreviewImage.TabIndex = 6;
			this.PreviewImage.TabStop = false;
			this.PreviewImage.Text = "ctrlPreview1";
			this.PreviewImage.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.PreviewImage.UseVisualStyleBackColor = false;
			this.PreviewImage.SizeChanged += new System.EventHandler(this.PreviewImage_SizeChanged);
			// 
			// FormScanPreview
			// 
			this.AcceptButton = this.PushOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.PushCancel;
			this.ClientSize = new System.Drawing.Size(572, 326);
			this.Controls.Add(this.PreviewImage);
			this.Controls.Add(this.PushCancel);
			this.Controls.Add(this.PushOK);
			this.Controls.Add(this.MenuMain);
			this.MainMenuStrip = this.MenuMain;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(580, 320);
			this.Name = "FormScanPreview";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Image Preview";
			this.Load += new System.EventHandler(this.FormScanPreview_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormScanPreview_FormClosing);
			this.MenuMain.ResumeLayout(false);
			this.MenuMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
			}
		}
	}
