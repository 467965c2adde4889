/*
 * Builds a fixed dialog with an icon, a wrapping text label and OK and Cancel buttons. The
 * XmlElement constructor pushes the control texts into a language element. The buttons-and-icon
 * constructor is the one shown to users, and the caller fills in the caption and LabelText.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
namespace Library
	{
	/// <summary>
	/// The message box that MyMessageBox shows, so that its buttons can be translated.
	/// </summary>
	public class FormMessageBox : System.Windows.Forms.Form
		{
		private System.Windows.Forms.PictureBox PictureIcon;
		public System.Windows.Forms.Label LabelText;
		private System.Windows.Forms.Panel PanelPush;
		private System.Windows.Forms.Button PushCancel;
		private System.Windows.Forms.Button PushOK;
		private void InitializeComponent()
			{
			this.PictureIcon = new System.Windows.Forms.PictureBox();
			this.LabelText = new System.Windows.Forms.Label();
			this.PanelPush = new System.Windows.Forms.Panel();
			this.PushCancel = new System.Windows.Forms.Button();
			this.PushOK = new System.Windows.Forms.Button();
			this.PanelPush.SuspendLayout();
			this.SuspendLayout();
			// 
			// PictureIcon
			// 
			this.PictureIcon.Location = new System.Drawing.Point(12, 12);
			this.PictureIcon.Name = "PictureIcon";
			this.PictureIcon.Size = new System.Drawing.Size(32, 32);
			// 
			// LabelText
			// 
			this.LabelText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.LabelText.Location = new System.Drawing.Point(56, 12);
			this.LabelText.Name = "LabelText";
			this.LabelText.Size = new System.Drawing.Size(280, 64);
			// 
			// PanelPush
			// 
			this.PanelPush.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.PanelPush.Controls.Add(this.PushCancel);
			this.PanelPush.Controls.Add(this.PushOK);
			this.PanelPush.Location = new System.Drawing.Point(90, 84);
			this.PanelPush.Name = "PanelPush";
			this.PanelPush.Size = new System.Drawing.Size(164, 28);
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
			// FormMessageBox
			// 
			this.AcceptButton = this.PushOK;
			this.AutoScaleMode = AutoScaleMode.None;
			this.CancelButton = this.PushCancel;
			this.ClientSize = new System.Drawing.Size(344, 116);
			this.Controls.Add(this.PanelPush);
			this.Controls.Add(this.LabelText);
			this.Controls.Add(this.PictureIcon);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormMessageBox";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.PanelPush.ResumeLayout(false);
			this.ResumeLayout(false);
			}
		public FormMessageBox(XmlElement e)
			{
			InitializeComponent();
			LangManager.PushControl(e,this);
			}
		/// <summary>
		/// Cancel is shown for every choice of buttons but OK alone.
		/// </summary>
		public FormMessageBox(MessageBoxButtons buttons, MessageBoxIcon icon)
			{
			InitializeComponent();
			if (buttons == MessageBoxButtons.OK)
				{
				PanelPush.Controls.Remove(PushCancel);
				// With Cancel gone, Escape clicks OK, and because OK's DialogResult is OK, the
				// dialog returns OK.
				CancelButton = PushOK;
				}
			// Warning, Hand, Stop and Asterisk share values with these four, so they match too;
			// None leaves the picture empty.
			if (icon == MessageBoxIcon.Exclamation)
				{ PictureIcon.Image = SystemIcons.Exclamation.ToBitmap(); }
			else
			if (icon == MessageBoxIcon.Error)
				{ PictureIcon.Image = SystemIcons.Error.ToBitmap(); }
			else
			if (icon == MessageBoxIcon.Question)
				{ PictureIcon.Image = SystemIcons.Question.ToBitmap(); }
			else
			if (icon == MessageBoxIcon.Information)
				{ PictureIcon.Image = SystemIcons.Information.ToBitmap(); }
			}
		}
	}
