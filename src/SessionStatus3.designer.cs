using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace UCClientUI
{
    public partial class SessionStatus3 : System.Windows.Forms.UserControl
    {
        //UserControl overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    components?.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Label picForward;
        internal ToolTip ToolTip1;
        internal System.Windows.Forms.Label picVM;
        internal DialDevice cmbDevice;
        private Panel pnlStatusColor;
        private System.Windows.Forms.PictureBox pictureBoxContact;
        internal System.Windows.Forms.Label lblName;
        internal System.Windows.Forms.Label lblNumber;
        internal System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.PictureBox pbAvailability;
        private System.Windows.Forms.PictureBox pbDownArrow;
        private System.Windows.Forms.OpenFileDialog ofdContactPic;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SessionStatus3));
			this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.pnlStatusColor = new System.Windows.Forms.Panel();
			this.lblName = new System.Windows.Forms.Label();
			this.lblNumber = new System.Windows.Forms.Label();
			this.lblMessage = new System.Windows.Forms.Label();
			this.pbDownArrow = new System.Windows.Forms.PictureBox();
			this.pbAvailability = new System.Windows.Forms.PictureBox();
			this.pictureBoxContact = new System.Windows.Forms.PictureBox();
			this.picVM = new System.Windows.Forms.Label();
			this.picForward = new System.Windows.Forms.Label();
			this.ofdContactPic = new System.Windows.Forms.OpenFileDialog();
			this.cmbDevice = new DialDevice();
			((System.ComponentModel.ISupportInitialize)(this.pbDownArrow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbAvailability)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxContact)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlStatusColor
			// 
			this.pnlStatusColor.BackColor = System.Drawing.Color.Transparent;
			this.pnlStatusColor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pnlStatusColor.Location = new System.Drawing.Point(3, 9);
			this.pnlStatusColor.Name = "pnlStatusColor";
			this.pnlStatusColor.Size = new System.Drawing.Size(14, 52);
			this.pnlStatusColor.TabIndex = 11;
			// 
			// lblName
			// 
			this.lblName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblName.AutoEllipsis = true;
			this.lblName.BackColor = System.Drawing.Color.Transparent;
			this.lblName.Font = new System.Drawing.Font("Segoe UI", 11.0F);
			this.lblName.Location = new System.Drawing.Point(74, 5);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(240, 19);
			this.lblName.TabIndex = 1;
			// 
			// lblNumber
			// 
			this.lblNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblNumber.AutoEllipsis = true;
			this.lblNumber.BackColor = System.Drawing.Color.Transparent;
			this.lblNumber.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.lblNumber.Location = new System.Drawing.Point(74, 25);
			this.lblNumber.Name = "lblNumber";
			this.lblNumber.Size = new System.Drawing.Size(240, 19);
			this.lblNumber.TabIndex = 12;
			this.lblNumber.MouseEnter += new System.EventHandler(this.lblNumber_MouseEnter);
			// 
			// lblMessage
			// 
			this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblMessage.AutoEllipsis = true;
			this.lblMessage.BackColor = System.Drawing.Color.Transparent;
			this.lblMessage.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.lblMessage.Location = new System.Drawing.Point(74, 43);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(240, 19);
			this.lblMessage.TabIndex = 13;
			// 
			// pbDownArrow
			// 
			this.pbDownArrow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pbDownArrow.Image = global::UCClientUI.Properties.Resources.SessionStatus_DownArrow;
			this.pbDownArrow.Location = new System.Drawing.Point(347, 49);
			this.pbDownArrow.Name = "pbDownArrow";
			this.pbDownArrow.Size = new System.Drawing.Size(10, 12);
			this.pbDownArrow.TabIndex = 15;
			this.pbDownArrow.TabStop = false;
			this.pbDownArrow.Click += new System.EventHandler(this.pbDownArrow_Click);
			// 
			// pbAvailability
			// 
			this.pbAvailability.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pbAvailability.Image = global::UCClientUI.Properties.Resources.Availability_Available32;
			this.pbAvailability.Location = new System.Drawing.Point(319, 20);
			this.pbAvailability.Name = "pbAvailability";
			this.pbAvailability.Size = new System.Drawing.Size(32, 32);
			this.pbAvailability.TabIndex = 14;
			this.pbAvailability.TabStop = false;
			this.pbAvailability.Click += new System.EventHandler(this.pbDownArrow_Click);
			// 
			// pictureBoxContact
			// 
			this.pictureBoxContact.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxContact.Location = new System.Drawing.Point(17, 9);
			this.pictureBoxContact.Name = "pictureBoxContact";
			this.pictureBoxContact.Padding = new System.Windows.Forms.Padding(2, 2, 0, 0);
			this.pictureBoxContact.Size = new System.Drawing.Size(52, 52);
			this.pictureBoxContact.TabIndex = 10;
			this.pictureBoxContact.TabStop = false;
			this.pictureBoxContact.Click += new System.EventHandler(this.pictureBoxContact_Click);
			this.pictureBoxContact.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxContact_Paint);
			// 
			// picVM
			// 
			this.picVM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.picVM.BackColor = System.Drawing.Color.Transparent;
			this.picVM.Image = ((System.Drawing.Image)(resources.GetObject("picVM.Image")));
			this.picVM.Location = new System.Drawing.Point(345, 3);
			this.picVM.Name = "picVM";
			this.picVM.Size = new System.Drawing.Size(19, 18);
			this.picVM.TabIndex = 5;
			// 
			// picForward
			// 
			this.picForward.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.picForward.BackColor = System.Drawing.Color.Transparent;
			this.picForward.Image = ((System.Drawing.Image)(resources.GetObject("picForward.Image")));
			this.picForward.Location = new System.Drawing.Point(334, -34);
			this.picForward.Name = "picForward";
			this.picForward.Size = new System.Drawing.Size(19, 18);
			this.picForward.TabIndex = 4;
			// 
			// ofdContactPic
			// 
			this.ofdContactPic.FileOk += new System.ComponentModel.CancelEventHandler(this.ofdContactPic_FileOk);
			// 
			// cmbDevice
			// 
			this.cmbDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDevice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmbDevice.Font = new System.Drawing.Font("Segoe UI", 8F);
			this.cmbDevice.FormattingEnabled = true;
			this.cmbDevice.Items.AddRange(new object[] {
            "Name (status)"});
			this.cmbDevice.Location = new System.Drawing.Point(78, 24);
			this.cmbDevice.m_Device = null;
			this.cmbDevice.Name = "cmbDevice";
			this.cmbDevice.Size = new System.Drawing.Size(236, 21);
			this.cmbDevice.TabIndex = 7;
			this.cmbDevice.Visible = false;
			this.cmbDevice.MouseLeave += new System.EventHandler(this.cmbDevice_MouseLeave);
			// 
			// SessionStatus3
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(242, 248, 248);
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Controls.Add(this.pbDownArrow);
			this.Controls.Add(this.pbAvailability);
			this.Controls.Add(this.cmbDevice);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.lblNumber);
			this.Controls.Add(this.pnlStatusColor);
			this.Controls.Add(this.pictureBoxContact);
			this.Controls.Add(this.picVM);
			this.Controls.Add(this.picForward);
			this.Controls.Add(this.lblName);
			this.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.Name = "SessionStatus3";
			this.Size = new System.Drawing.Size(365, 72);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.SessionStatus3_Paint);
			((System.ComponentModel.ISupportInitialize)(this.pbDownArrow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbAvailability)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxContact)).EndInit();
			this.ResumeLayout(false);

		}
    }
}
