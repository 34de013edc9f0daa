namespace UCClientUI
{
    partial class MoreResultsUserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.LinkLabel lblMoreResultsLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblMoreResultsLabel = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lblMoreResultsLabel
            // 
            this.lblMoreResultsLabel.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(48)))), ((int)(((byte)(115)))));
            this.lblMoreResultsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMoreResultsLabel.AutoEllipsis = true;
            this.lblMoreResultsLabel.BackColor = System.Drawing.Color.Transparent;
            this.lblMoreResultsLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblMoreResultsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(48)))), ((int)(((byte)(115)))));
            this.lblMoreResultsLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lblMoreResultsLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(48)))), ((int)(((byte)(115)))));
            this.lblMoreResultsLabel.Location = new System.Drawing.Point(44, 6);
            this.lblMoreResultsLabel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblMoreResultsLabel.Name = "lblMoreResultsLabel";
            this.lblMoreResultsLabel.Size = new System.Drawing.Size(373, 19);
            this.lblMoreResultsLabel.TabIndex = 10;
            this.lblMoreResultsLabel.TabStop = true;
            this.lblMoreResultsLabel.Text = "lblMoreResultsLabel";
            this.lblMoreResultsLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblMoreResultsLabel_LinkClicked);
            // 
            // MoreResultsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblMoreResultsLabel);
            this.Name = "MoreResultsUserControl";
            this.Size = new System.Drawing.Size(420, 40);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
