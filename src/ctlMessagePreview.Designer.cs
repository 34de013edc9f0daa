using System;
using Microsoft.VisualBasic;
using System.Drawing;
using System.Windows.Forms;
namespace UCClientUI
{
	public partial class ctlMessagePreview : System.Windows.Forms.UserControl
	{

		internal System.Windows.Forms.Timer FadeTimer;
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel panelBottom;

		private System.Windows.Forms.Timer DurationTimer;

		internal PictureBoxRollover btnAction4;
		internal PictureBoxRollover btnAction1;
		internal PictureBoxRollover btnAction6;
		internal PictureBoxRollover btnAction7;
		internal PictureBoxRollover btnAction5;
		internal PictureBoxRollover btnAction8;

		internal PictureBoxRollover btnAction2;
		internal PictureBoxRollover btnAction3;
		private System.Windows.Forms.Panel panelCaption;
		private System.Windows.Forms.PictureBox picIcon;
		private PictureBoxRollover pbClose;
		private System.Windows.Forms.Label Caption;
		private System.Windows.Forms.Panel panelContact;
		private System.Windows.Forms.Label lblContactNumberArea;
		private System.Windows.Forms.Label lblContactCompany;
		private System.Windows.Forms.Label calSubject;
		private System.Windows.Forms.PictureBox calPhoto;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.PictureBox pbResizeGroup;
		private System.Windows.Forms.Label calMessage;
		private System.Windows.Forms.Label lineCaption;
		private System.Windows.Forms.Label lineContact;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlMessagePreview));
			this.FadeTimer = new System.Windows.Forms.Timer(this.components);
			this.panelBottom = new System.Windows.Forms.Panel();
			this.pbResizeGroup = new System.Windows.Forms.PictureBox();
			this.DurationTimer = new System.Windows.Forms.Timer(this.components);
			this.panelCaption = new System.Windows.Forms.Panel();
			this.picIcon = new System.Windows.Forms.PictureBox();
			this.Caption = new System.Windows.Forms.Label();
			this.lineCaption = new System.Windows.Forms.Label();
			this.panelContact = new System.Windows.Forms.Panel();
			this.lineContact = new System.Windows.Forms.Label();
			this.calMessage = new System.Windows.Forms.Label();
			this.lblContactNumberArea = new System.Windows.Forms.Label();
			this.lblContactCompany = new System.Windows.Forms.Label();
			this.calSubject = new System.Windows.Forms.Label();
			this.calPhoto = new System.Windows.Forms.PictureBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.btnAction6 = new PictureBoxRollover();
			this.btnAction7 = new PictureBoxRollover();
			this.btnAction5 = new PictureBoxRollover();
			this.btnAction8 = new PictureBoxRollover();
			this.btnAction4 = new PictureBoxRollover();
			this.btnAction2 = new PictureBoxRollover();
			this.btnAction1 = new PictureBoxRollover();
			this.btnAction3 = new PictureBoxRollover();
			this.pbClose = new PictureBoxRollover();
			this.panelBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbResizeGroup)).BeginInit();
			this.panelCaption.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
			this.panelContact.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.calPhoto)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAction6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAction7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAction5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAction8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAction4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAction2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAction1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAction3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
			this.SuspendLayout();

			this.panelBottom.BackColor = System.Drawing.Color.White;
			this.panelBottom.Controls.Add(this.pbResizeGroup);
			this.panelBottom.Controls.Add(this.btnAction6);
			this.panelBottom.Controls.Add(this.btnAction7);
			this.panelBottom.Controls.Add(this.btnAction5);
			this.panelBottom.Controls.Add(this.btnAction8);
			this.panelBottom.Controls.Add(this.btnAction4);
			this.panelBottom.Controls.Add(this.btnAction2);
			this.panelBottom.Controls.Add(this.btnAction1);
			this.panelBottom.Controls.Add(this.btnAction3);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBottom.Location = new System.Drawing.Point(0, 92);
			this.panelBottom.Margin = new System.Windows.Forms.Padding(0);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(374, 35);
			this.panelBottom.TabIndex = 5;
			this.panelBottom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);

			this.pbResizeGroup.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.pbResizeGroup.Image = Properties.Resources.PreviewWindow_ResizeGrip;
			this.pbResizeGroup.Location = new System.Drawing.Point(363, 23);
			this.pbResizeGroup.Name = "pbResizeGroup";
			this.pbResizeGroup.Size = new System.Drawing.Size(10, 10);
			this.pbResizeGroup.TabIndex = 31;
			this.pbResizeGroup.TabStop = false;
			this.pbResizeGroup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownResize);

			this.DurationTimer.Interval = 1000;

			this.panelCaption.BackColor = System.Drawing.Color.White;
			this.panelCaption.Controls.Add(this.picIcon);
			this.panelCaption.Controls.Add(this.pbClose);
			this.panelCaption.Controls.Add(this.Caption);
			this.panelCaption.Controls.Add(this.lineCaption);
			this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelCaption.Location = new System.Drawing.Point(0, 0);
			this.panelCaption.Margin = new System.Windows.Forms.Padding(0);
			this.panelCaption.Name = "panelCaption";
			this.panelCaption.Size = new System.Drawing.Size(374, 24);
			this.panelCaption.TabIndex = 4;
			this.panelCaption.Click += new System.EventHandler(this.panelCaption_Click);
			this.panelCaption.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);

			this.picIcon.InitialImage = ((System.Drawing.Image)(resources.GetObject("picIcon.InitialImage")));
			this.picIcon.Location = new System.Drawing.Point(5, 5);
			this.picIcon.Name = "picIcon";
			this.picIcon.Size = new System.Drawing.Size(16, 16);
			this.picIcon.TabIndex = 3;
			this.picIcon.TabStop = false;
			this.picIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);

			this.Caption.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.Caption.AutoEllipsis = true;
			this.Caption.BackColor = System.Drawing.Color.White;
			this.Caption.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Caption.Location = new System.Drawing.Point(27, 5);
			this.Caption.Name = "Caption";
			this.Caption.Size = new System.Drawing.Size(314, 15);
			this.Caption.TabIndex = 1;
			this.Caption.Click += new System.EventHandler(this.panelCaption_Click);
			this.Caption.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);

			this.lineCaption.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lineCaption.AutoEllipsis = true;
			this.lineCaption.BackColor = System.Drawing.Color.FromArgb(205, 223, 252);
			this.lineCaption.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lineCaption.Location = new System.Drawing.Point(0, 23);
			this.lineCaption.Name = "lineCaption";
			this.lineCaption.Size = new System.Drawing.Size(374, 1);
			this.lineCaption.TabIndex = 4;
			this.lineCaption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);

			this.panelContact.BackColor = System.Drawing.Color.White;
			this.panelContact.Controls.Add(this.lineContact);
			this.panelContact.Controls.Add(this.calMessage);
			this.panelContact.Controls.Add(this.lblContactNumberArea);
			this.panelContact.Controls.Add(this.lblContactCompany);
			this.panelContact.Controls.Add(this.calSubject);
			this.panelContact.Controls.Add(this.calPhoto);
			this.panelContact.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelContact.Location = new System.Drawing.Point(0, 24);
			this.panelContact.Margin = new System.Windows.Forms.Padding(0);
			this.panelContact.Name = "panelContact";
			this.panelContact.Size = new System.Drawing.Size(374, 68);
			this.panelContact.TabIndex = 6;
			this.panelContact.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);

			this.lineContact.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lineContact.AutoEllipsis = true;
			this.lineContact.BackColor = System.Drawing.Color.FromArgb(205, 223, 252);
			this.lineContact.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lineContact.Location = new System.Drawing.Point(0, 67);
			this.lineContact.Name = "lineContact";
			this.lineContact.Size = new System.Drawing.Size(374, 1);
			this.lineContact.TabIndex = 6;
			this.lineContact.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);

			this.calMessage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.calMessage.AutoEllipsis = true;
			this.calMessage.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.calMessage.Location = new System.Drawing.Point(65, 25);
			this.calMessage.Name = "calMessage";
			this.calMessage.Size = new System.Drawing.Size(299, 33);
			this.calMessage.TabIndex = 5;
			this.calMessage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);

			this.lblContactNumberArea.AutoSize = true;
			this.lblContactNumberArea.Location = new System.Drawing.Point(157, 36);
			this.lblContactNumberArea.Name = "lblContactNumberArea";
			this.lblContactNumberArea.Size = new System.Drawing.Size(0, 13);
			this.lblContactNumberArea.TabIndex = 4;
			this.lblContactNumberArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);

			this.lblContactCompany.AutoSize = true;
			this.lblContactCompany.Location = new System.Drawing.Point(65, 23);
			this.lblContactCompany.Name = "lblContactCompany";
			this.lblContactCompany.Size = new System.Drawing.Size(0, 13);
			this.lblContactCompany.TabIndex = 2;
			this.lblContactCompany.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);

			this.calSubject.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.calSubject.AutoEllipsis = true;
			this.calSubject.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.calSubject.Location = new System.Drawing.Point(65, 10);
			this.calSubject.Name = "calSubject";
			this.calSubject.Size = new System.Drawing.Size(299, 15);
			this.calSubject.TabIndex = 1;
			this.calSubject.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);

			this.calPhoto.Location = new System.Drawing.Point(10, 10);
			this.calPhoto.Name = "calPhoto";
			this.calPhoto.Size = new System.Drawing.Size(48, 48);
			this.calPhoto.TabIndex = 0;
			this.calPhoto.TabStop = false;
			this.calPhoto.Paint += new System.Windows.Forms.PaintEventHandler(this.calPicture_Paint);
			this.calPhoto.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);

			this.toolTip1.ShowAlways = true;

			this.btnAction6.BackColor = System.Drawing.Color.Transparent;
			this.btnAction6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAction6.Image = null;
			this.btnAction6.Location = new System.Drawing.Point(153, 3);
			this.btnAction6.Name = "btnAction6";
			this.btnAction6.RolloverImage = null;
			this.btnAction6.Size = new System.Drawing.Size(30, 30);
			this.btnAction6.TabIndex = 26;
			this.btnAction6.TabStop = false;
			this.btnAction6.Visible = false;

			this.btnAction7.BackColor = System.Drawing.Color.Transparent;
			this.btnAction7.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAction7.Image = null;
			this.btnAction7.Location = new System.Drawing.Point(183, 3);
			this.btnAction7.Name = "btnAction7";
			this.btnAction7.RolloverImage = null;
			this.btnAction7.Size = new System.Drawing.Size(30, 30);
			this.btnAction7.TabIndex = 27;
			this.btnAction7.TabStop = false;
			this.btnAction7.Visible = false;

			this.btnAction5.BackColor = System.Drawing.Color.Transparent;
			this.btnAction5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAction5.Image = null;
			this.btnAction5.Location = new System.Drawing.Point(123, 3);
			this.btnAction5.Name = "btnAction5";
			this.btnAction5.RolloverImage = null;
			this.btnAction5.Size = new System.Drawing.Size(30, 30);
			this.btnAction5.TabIndex = 25;
			this.btnAction5.TabStop = false;
			this.btnAction5.Visible = false;

			this.btnAction8.BackColor = System.Drawing.Color.Transparent;
			this.btnAction8.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAction8.Image = null;
			this.btnAction8.Location = new System.Drawing.Point(213, 3);
			this.btnAction8.Name = "btnAction8";
			this.btnAction8.RolloverImage = null;
			this.btnAction8.Size = new System.Drawing.Size(30, 30);
			this.btnAction8.TabIndex = 28;
			this.btnAction8.TabStop = false;
			this.btnAction8.Visible = false;

			this.btnAction4.BackColor = System.Drawing.Color.Transparent;
			this.btnAction4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAction4.Image = null;
			this.btnAction4.Location = new System.Drawing.Point(93, 3);
			this.btnAction4.Name = "btnAction4";
			this.btnAction4.RolloverImage = null;
			this.btnAction4.Size = new System.Drawing.Size(30, 30);
			this.btnAction4.TabIndex = 11;
			this.btnAction4.TabStop = false;
			this.btnAction4.Visible = false;
			this.btnAction4.Click += new System.EventHandler(this.btnActions_Click);

			this.btnAction2.BackColor = System.Drawing.Color.Transparent;
			this.btnAction2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAction2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAction2.Image = Properties.Resources.ChatAction_Ignore;
			this.btnAction2.Location = new System.Drawing.Point(33, 3);
			this.btnAction2.Name = "btnAction2";
			this.btnAction2.RolloverImage = Properties.Resources.ChatAction_Ignore_Hover;
			this.btnAction2.Size = new System.Drawing.Size(30, 30);
			this.btnAction2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.btnAction2.TabIndex = 23;
			this.btnAction2.TabStop = false;
			this.btnAction2.Click += new System.EventHandler(this.btnAction2_Click);

			this.btnAction1.BackColor = System.Drawing.Color.Transparent;
			this.btnAction1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAction1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAction1.Image = Properties.Resources.ChatAction_Reply;
			this.btnAction1.Location = new System.Drawing.Point(3, 3);
			this.btnAction1.Name = "btnAction1";
			this.btnAction1.RolloverImage = Properties.Resources.ChatAction_Reply_Hover;
			this.btnAction1.Size = new System.Drawing.Size(30, 30);
			this.btnAction1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.btnAction1.TabIndex = 16;
			this.btnAction1.TabStop = false;
			this.btnAction1.Click += new System.EventHandler(this.btnAction1_Click);

			this.btnAction3.BackColor = System.Drawing.Color.Transparent;
			this.btnAction3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAction3.Image = null;
			this.btnAction3.Location = new System.Drawing.Point(63, 3);
			this.btnAction3.Margin = new System.Windows.Forms.Padding(0);
			this.btnAction3.Name = "btnAction3";
			this.btnAction3.RolloverImage = null;
			this.btnAction3.Size = new System.Drawing.Size(30, 30);
			this.btnAction3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.btnAction3.TabIndex = 24;
			this.btnAction3.TabStop = false;
			this.btnAction3.Visible = false;

			this.pbClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.pbClose.Image = Properties.Resources.PreviewWindow_Cross;
			this.pbClose.Location = new System.Drawing.Point(344, 0);
			this.pbClose.Name = "pbClose";
			this.pbClose.RolloverImage = Properties.Resources.PreviewWindow_Cross_Hover;
			this.pbClose.Size = new System.Drawing.Size(30, 23);
			this.pbClose.TabIndex = 0;
			this.pbClose.TabStop = false;
			this.pbClose.Click += new System.EventHandler(this.pbClose_Click);

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.panelBottom);
			this.Controls.Add(this.panelContact);
			this.Controls.Add(this.panelCaption);
			this.Name = "ctlMessagePreview";
			this.Size = new System.Drawing.Size(374, 129);
			this.Load += new System.EventHandler(this.ctlCallPreview3_Load);
			this.Resize += new System.EventHandler(this.frmPreview3_Resize);
			this.panelBottom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbResizeGroup)).EndInit();
			this.panelCaption.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
			this.panelContact.ResumeLayout(false);
			this.panelContact.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.calPhoto)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAction6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAction7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAction5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAction8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAction4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAction2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAction1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAction3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
			this.ResumeLayout(false);

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}


		public const int WM_NCLBUTTONDOWN = 0xA1;
		public const int HTRIGHT = 11;
		public const int HTBOTTOMRIGHT = 17;
		public const int HTCAPTION = 0x2;

		[System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "ReleaseCapture")]
		public static extern bool ReleaseCapture();

		[System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "SendMessage")]
		public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
	}
}
