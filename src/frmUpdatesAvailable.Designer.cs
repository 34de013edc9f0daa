namespace UCClientUI
{
    partial class frmUpdatesAvailable
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlBranding;
        private System.Windows.Forms.PictureBox pbBrandingImage;
        private System.Windows.Forms.Panel pnlSideBar;
        private System.Windows.Forms.PictureBox pictureBoxUpdateType;
        private System.Windows.Forms.Panel pnlUpdateContent;
        private System.Windows.Forms.Label lblProductDetails;
        private System.Windows.Forms.Button btnUpdateNow;
        private System.Windows.Forms.Button btnRemindLater;
        private System.Windows.Forms.Label lblUpdateTitle;
        private System.Windows.Forms.Label lblUpdateDescription;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar progressBar1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlBranding = new System.Windows.Forms.Panel();
            this.pbBrandingImage = new System.Windows.Forms.PictureBox();
            this.pnlSideBar = new System.Windows.Forms.Panel();
            this.pictureBoxUpdateType = new System.Windows.Forms.PictureBox();
            this.pnlUpdateContent = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblProductDetails = new System.Windows.Forms.Label();
            this.btnUpdateNow = new System.Windows.Forms.Button();
            this.btnRemindLater = new System.Windows.Forms.Button();
            this.lblUpdateTitle = new System.Windows.Forms.Label();
            this.lblUpdateDescription = new System.Windows.Forms.Label();
            this.pnlBranding.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbBrandingImage)).BeginInit();
            this.pnlSideBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpdateType)).BeginInit();
            this.pnlUpdateContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBranding
            // 
            this.pnlBranding.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBranding.Controls.Add(this.pbBrandingImage);
            this.pnlBranding.Location = new System.Drawing.Point(0, 0);
            this.pnlBranding.Name = "pnlBranding";
            this.pnlBranding.Size = new System.Drawing.Size(583, 0);
            this.pnlBranding.TabIndex = 9;
            // 
            // pbBrandingImage
            // 
            this.pbBrandingImage.Location = new System.Drawing.Point(0, 0);
            this.pbBrandingImage.Name = "pbBrandingImage";
            this.pbBrandingImage.Size = new System.Drawing.Size(100, 50);
            this.pbBrandingImage.TabIndex = 8;
            this.pbBrandingImage.TabStop = false;
            // 
            // pnlSideBar
            // 
            this.pnlSideBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlSideBar.BackColor = System.Drawing.Color.Black;
            this.pnlSideBar.Controls.Add(this.pictureBoxUpdateType);
            this.pnlSideBar.Location = new System.Drawing.Point(0, 0);
            this.pnlSideBar.Name = "pnlSideBar";
            this.pnlSideBar.Size = new System.Drawing.Size(134, 224);
            this.pnlSideBar.TabIndex = 10;
            // 
            // pictureBoxUpdateType
            // 
            this.pictureBoxUpdateType.Location = new System.Drawing.Point(30, 30);
            this.pictureBoxUpdateType.Name = "pictureBoxUpdateType";
            this.pictureBoxUpdateType.Size = new System.Drawing.Size(70, 71);
            this.pictureBoxUpdateType.TabIndex = 0;
            this.pictureBoxUpdateType.TabStop = false;
            // 
            // pnlUpdateContent
            // 
            this.pnlUpdateContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlUpdateContent.BackColor = System.Drawing.Color.White;
            this.pnlUpdateContent.Controls.Add(this.progressBar1);
            this.pnlUpdateContent.Controls.Add(this.label3);
            this.pnlUpdateContent.Controls.Add(this.label2);
            this.pnlUpdateContent.Controls.Add(this.label1);
            this.pnlUpdateContent.Controls.Add(this.lblProductDetails);
            this.pnlUpdateContent.Controls.Add(this.btnUpdateNow);
            this.pnlUpdateContent.Controls.Add(this.btnRemindLater);
            this.pnlUpdateContent.Controls.Add(this.lblUpdateTitle);
            this.pnlUpdateContent.Controls.Add(this.lblUpdateDescription);
            this.pnlUpdateContent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlUpdateContent.Location = new System.Drawing.Point(134, 0);
            this.pnlUpdateContent.Name = "pnlUpdateContent";
            this.pnlUpdateContent.Size = new System.Drawing.Size(427, 221);
            this.pnlUpdateContent.TabIndex = 11;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(18, 180);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(127, 18);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 12;
            this.progressBar1.Visible = false;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(424, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(1, 214);
            this.label3.TabIndex = 22;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(0, 212);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(425, 1);
            this.label2.TabIndex = 21;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(425, 1);
            this.label1.TabIndex = 12;
            // 
            // lblProductDetails
            // 
            this.lblProductDetails.Font = new System.Drawing.Font("Calibri", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProductDetails.Location = new System.Drawing.Point(14, 54);
            this.lblProductDetails.Name = "lblProductDetails";
            this.lblProductDetails.Size = new System.Drawing.Size(405, 23);
            this.lblProductDetails.TabIndex = 17;
            // 
            // btnUpdateNow
            // 
            this.btnUpdateNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUpdateNow.AutoSize = true;
            this.btnUpdateNow.Location = new System.Drawing.Point(304, 176);
            this.btnUpdateNow.Name = "btnUpdateNow";
            this.btnUpdateNow.Size = new System.Drawing.Size(110, 25);
            this.btnUpdateNow.TabIndex = 19;
            this.btnUpdateNow.Text = "&Download";
            this.btnUpdateNow.UseVisualStyleBackColor = true;
            this.btnUpdateNow.Click += new System.EventHandler(this.btnUpdateNow_Click);
            // 
            // btnRemindLater
            // 
            this.btnRemindLater.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemindLater.AutoSize = true;
            this.btnRemindLater.Location = new System.Drawing.Point(158, 176);
            this.btnRemindLater.Name = "btnRemindLater";
            this.btnRemindLater.Size = new System.Drawing.Size(141, 25);
            this.btnRemindLater.TabIndex = 20;
            this.btnRemindLater.Text = "&Remind me later";
            this.btnRemindLater.UseVisualStyleBackColor = true;
            this.btnRemindLater.Click += new System.EventHandler(this.btnRemindLater_Click);
            // 
            // lblUpdateTitle
            // 
            this.lblUpdateTitle.Font = new System.Drawing.Font("Calibri", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUpdateTitle.Location = new System.Drawing.Point(12, 12);
            this.lblUpdateTitle.Name = "lblUpdateTitle";
            this.lblUpdateTitle.Size = new System.Drawing.Size(407, 33);
            this.lblUpdateTitle.TabIndex = 16;
            // 
            // lblUpdateDescription
            // 
            this.lblUpdateDescription.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUpdateDescription.Location = new System.Drawing.Point(14, 90);
            this.lblUpdateDescription.Name = "lblUpdateDescription";
            this.lblUpdateDescription.Size = new System.Drawing.Size(402, 78);
            this.lblUpdateDescription.TabIndex = 18;
            // 
            // frmUpdatesAvailable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(559, 213);
            this.ControlBox = false;
            this.Controls.Add(this.pnlUpdateContent);
            this.Controls.Add(this.pnlSideBar);
            this.Controls.Add(this.pnlBranding);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUpdatesAvailable";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.pnlBranding.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbBrandingImage)).EndInit();
            this.pnlSideBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpdateType)).EndInit();
            this.pnlUpdateContent.ResumeLayout(false);
            this.pnlUpdateContent.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
