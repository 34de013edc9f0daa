namespace UCClientUI
{

    partial class HistoryUserControlEdit : System.Windows.Forms.UserControl
    {
        public System.Windows.Forms.DataGridView UCGridRef;

        // UserControl overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblDuration = new System.Windows.Forms.Label();
            this.lblDateTime = new System.Windows.Forms.Label();
            this.lblNumber = new System.Windows.Forms.LinkLabel();
            this.lblName = new System.Windows.Forms.LinkLabel();
            this.panelRollOver = new System.Windows.Forms.Panel();
            this.rollOverFlowLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.pbCall = new PictureBoxRollover();
            this.pbConsult = new PictureBoxRollover();
            this.pbTransfer = new PictureBoxRollover();
            this.pbShowCall = new PictureBoxRollover();
            this.pbAddContact = new PictureBoxRollover();
            this.pbCRM1 = new PictureBoxRollover();
            this.pbCRM2 = new PictureBoxRollover();
            this.pbCRM3 = new PictureBoxRollover();
            this.pbCRM4 = new PictureBoxRollover();
            this.pbCRM5 = new PictureBoxRollover();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBoxDirection = new System.Windows.Forms.PictureBox();
            this.pictureBoxContact = new System.Windows.Forms.PictureBox();
            this.timerAnimDelay = new System.Windows.Forms.Timer(this.components);
            this.panelRollOver.SuspendLayout();
            this.rollOverFlowLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConsult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTransfer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbShowCall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAddContact)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCRM1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCRM2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCRM3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCRM4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCRM5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDirection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxContact)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDuration
            // 
            this.lblDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDuration.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDuration.Location = new System.Drawing.Point(268, 18);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new System.Drawing.Size(49, 19);
            this.lblDuration.TabIndex = 6;
            this.lblDuration.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblDateTime
            // 
            this.lblDateTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDateTime.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateTime.Location = new System.Drawing.Point(227, 1);
            this.lblDateTime.Name = "lblDateTime";
            this.lblDateTime.Size = new System.Drawing.Size(90, 19);
            this.lblDateTime.TabIndex = 5;
            this.lblDateTime.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblNumber
            // 
            this.lblNumber.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(48)))), ((int)(((byte)(115)))));
            this.lblNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNumber.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(48)))), ((int)(((byte)(115)))));
            this.lblNumber.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lblNumber.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(48)))), ((int)(((byte)(115)))));
            this.lblNumber.Location = new System.Drawing.Point(71, 19);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(156, 19);
            this.lblNumber.TabIndex = 7;
            this.lblNumber.TabStop = true;
            this.lblNumber.Text = "linkLabel1";
            this.lblNumber.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblNumber_LinkClicked);
            // 
            // lblName
            // 
            this.lblName.ActiveLinkColor = System.Drawing.Color.Black;
            this.lblName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblName.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.ForeColor = System.Drawing.Color.Black;
            this.lblName.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lblName.LinkColor = System.Drawing.Color.Black;
            this.lblName.Location = new System.Drawing.Point(71, 1);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(156, 21);
            this.lblName.TabIndex = 8;
            this.lblName.TabStop = true;
            this.lblName.Text = "linkLabel1";
            this.lblName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblName_LinkClicked);
            // 
            // panelRollOver
            // 
            this.panelRollOver.BackColor = System.Drawing.Color.White;
            this.panelRollOver.Controls.Add(this.rollOverFlowLayout);
            this.panelRollOver.Location = new System.Drawing.Point(136, 1);
            this.panelRollOver.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.panelRollOver.Name = "panelRollOver";
            this.panelRollOver.Size = new System.Drawing.Size(50, 39);
            this.panelRollOver.TabIndex = 18;
            this.panelRollOver.Visible = false;
            this.panelRollOver.Paint += new System.Windows.Forms.PaintEventHandler(this.panelRollOver_Paint);
            // 
            // rollOverFlowLayout
            // 
            this.rollOverFlowLayout.Controls.Add(this.pbCall);
            this.rollOverFlowLayout.Controls.Add(this.pbConsult);
            this.rollOverFlowLayout.Controls.Add(this.pbTransfer);
            this.rollOverFlowLayout.Controls.Add(this.pbShowCall);
            this.rollOverFlowLayout.Controls.Add(this.pbAddContact);
            this.rollOverFlowLayout.Controls.Add(this.pbCRM1);
            this.rollOverFlowLayout.Controls.Add(this.pbCRM2);
            this.rollOverFlowLayout.Controls.Add(this.pbCRM3);
            this.rollOverFlowLayout.Controls.Add(this.pbCRM4);
            this.rollOverFlowLayout.Controls.Add(this.pbCRM5);
            this.rollOverFlowLayout.Location = new System.Drawing.Point(4, 4);
            this.rollOverFlowLayout.Name = "rollOverFlowLayout";
            this.rollOverFlowLayout.Size = new System.Drawing.Size(182, 30);
            this.rollOverFlowLayout.TabIndex = 3;
            // 
            // pbCall
            // 
            this.pbCall.Image = global::UCClientUI.Properties.Resources.TelephonyAction_MakeCall;
            this.pbCall.Location = new System.Drawing.Point(3, 3);
            this.pbCall.Name = "pbCall";
            this.pbCall.RolloverImage = global::UCClientUI.Properties.Resources.TelephonyAction_MakeCall_Hover;
            this.pbCall.Size = new System.Drawing.Size(24, 24);
            this.pbCall.TabIndex = 0;
            this.pbCall.TabStop = false;
            this.pbCall.Click += new System.EventHandler(this.pbCall_Click);
            // 
            // pbConsult
            // 
            this.pbConsult.Image = global::UCClientUI.Properties.Resources.TelephonyAction_Consult;
            this.pbConsult.Location = new System.Drawing.Point(33, 3);
            this.pbConsult.Name = "pbConsult";
            this.pbConsult.RolloverImage = global::UCClientUI.Properties.Resources.TelephonyAction_Consult_Hover;
            this.pbConsult.Size = new System.Drawing.Size(24, 24);
            this.pbConsult.TabIndex = 5;
            this.pbConsult.TabStop = false;
            this.pbConsult.Click += new System.EventHandler(this.pbConsult_Click);
            // 
            // pbTransfer
            // 
            this.pbTransfer.Image = global::UCClientUI.Properties.Resources.TelephonyAction_Transfer;
            this.pbTransfer.Location = new System.Drawing.Point(63, 3);
            this.pbTransfer.Name = "pbTransfer";
            this.pbTransfer.RolloverImage = global::UCClientUI.Properties.Resources.TelephonyAction_Transfer_Hover;
            this.pbTransfer.Size = new System.Drawing.Size(24, 24);
            this.pbTransfer.TabIndex = 6;
            this.pbTransfer.TabStop = false;
            this.pbTransfer.Click += new System.EventHandler(this.pbTransfer_Click);
            // 
            // pbShowCall
            // 
            this.pbShowCall.Image = global::UCClientUI.Properties.Resources.CallHistory_ShowCall;
            this.pbShowCall.Location = new System.Drawing.Point(93, 3);
            this.pbShowCall.Name = "pbShowCall";
            this.pbShowCall.RolloverImage = global::UCClientUI.Properties.Resources.CallHistory_ShowCall_Hover;
            this.pbShowCall.Size = new System.Drawing.Size(24, 24);
            this.pbShowCall.TabIndex = 1;
            this.pbShowCall.TabStop = false;
            this.pbShowCall.Click += new System.EventHandler(this.pbShowCall_Click);
            // 
            // pbAddContact
            // 
            this.pbAddContact.Image = global::UCClientUI.Properties.Resources.CallHistory_ShowContact;
            this.pbAddContact.Location = new System.Drawing.Point(123, 3);
            this.pbAddContact.Name = "pbAddContact";
            this.pbAddContact.RolloverImage = global::UCClientUI.Properties.Resources.CallHistory_ShowContact_Hover;
            this.pbAddContact.Size = new System.Drawing.Size(24, 24);
            this.pbAddContact.TabIndex = 2;
            this.pbAddContact.TabStop = false;
            this.pbAddContact.Click += new System.EventHandler(this.pbAddContact_Click);
            // 
            // pbCRM1
            // 
            this.pbCRM1.Image = null;
            this.pbCRM1.Location = new System.Drawing.Point(153, 3);
            this.pbCRM1.Name = "pbCRM1";
            this.pbCRM1.RolloverImage = null;
            this.pbCRM1.Size = new System.Drawing.Size(24, 24);
            this.pbCRM1.TabIndex = 7;
            this.pbCRM1.TabStop = false;
            this.pbCRM1.Visible = false;
            this.pbCRM1.Click += new System.EventHandler(this.AButton_Click);
            // 
            // pbCRM2
            // 
            this.pbCRM2.Image = null;
            this.pbCRM2.Location = new System.Drawing.Point(3, 33);
            this.pbCRM2.Name = "pbCRM2";
            this.pbCRM2.RolloverImage = null;
            this.pbCRM2.Size = new System.Drawing.Size(24, 24);
            this.pbCRM2.TabIndex = 8;
            this.pbCRM2.TabStop = false;
            this.pbCRM2.Visible = false;
            this.pbCRM2.Click += new System.EventHandler(this.AButton_Click);
            // 
            // pbCRM3
            // 
            this.pbCRM3.Image = null;
            this.pbCRM3.Location = new System.Drawing.Point(33, 33);
            this.pbCRM3.Name = "pbCRM3";
            this.pbCRM3.RolloverImage = null;
            this.pbCRM3.Size = new System.Drawing.Size(24, 24);
            this.pbCRM3.TabIndex = 9;
            this.pbCRM3.TabStop = false;
            this.pbCRM3.Visible = false;
            this.pbCRM3.Click += new System.EventHandler(this.AButton_Click);
            // 
            // pbCRM4
            // 
            this.pbCRM4.Image = null;
            this.pbCRM4.Location = new System.Drawing.Point(63, 33);
            this.pbCRM4.Name = "pbCRM4";
            this.pbCRM4.RolloverImage = null;
            this.pbCRM4.Size = new System.Drawing.Size(24, 24);
            this.pbCRM4.TabIndex = 10;
            this.pbCRM4.TabStop = false;
            this.pbCRM4.Visible = false;
            this.pbCRM4.Click += new System.EventHandler(this.AButton_Click);
            // 
            // pbCRM5
            // 
            this.pbCRM5.Image = null;
            this.pbCRM5.Location = new System.Drawing.Point(93, 33);
            this.pbCRM5.Name = "pbCRM5";
            this.pbCRM5.RolloverImage = null;
            this.pbCRM5.Size = new System.Drawing.Size(24, 24);
            this.pbCRM5.TabIndex = 11;
            this.pbCRM5.TabStop = false;
            this.pbCRM5.Visible = false;
            this.pbCRM5.Click += new System.EventHandler(this.AButton_Click);
            // 
            // pictureBoxDirection
            // 
            this.pictureBoxDirection.Location = new System.Drawing.Point(7, 12);
            this.pictureBoxDirection.Name = "pictureBoxDirection";
            this.pictureBoxDirection.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxDirection.TabIndex = 4;
            this.pictureBoxDirection.TabStop = false;
            // 
            // pictureBoxContact
            // 
            this.pictureBoxContact.Location = new System.Drawing.Point(30, 4);
            this.pictureBoxContact.Name = "pictureBoxContact";
            this.pictureBoxContact.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxContact.TabIndex = 0;
            this.pictureBoxContact.TabStop = false;
            this.pictureBoxContact.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxContact_Paint);
            // 
            // timerAnimDelay
            // 
            this.timerAnimDelay.Interval = 400;
            this.timerAnimDelay.Tick += new System.EventHandler(this.timerAnimDelay_Tick);
            // 
            // HistoryUserControlEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelRollOver);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblNumber);
            this.Controls.Add(this.lblDuration);
            this.Controls.Add(this.lblDateTime);
            this.Controls.Add(this.pictureBoxDirection);
            this.Controls.Add(this.pictureBoxContact);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "HistoryUserControlEdit";
            this.Size = new System.Drawing.Size(322, 40);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.HistoryUserControlEdit_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HistoryUserControlEdit_MouseDown);
            this.MouseEnter += new System.EventHandler(this.HistoryUserControlEdit_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.HistoryUserControlEdit_MouseLeave);
            this.panelRollOver.ResumeLayout(false);
            this.rollOverFlowLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbCall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConsult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTransfer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbShowCall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAddContact)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCRM1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCRM2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCRM3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCRM4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCRM5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDirection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxContact)).EndInit();
            this.ResumeLayout(false);

        }
        internal System.Windows.Forms.PictureBox pictureBoxContact;
        internal System.Windows.Forms.PictureBox pictureBoxDirection;
        internal System.Windows.Forms.Label lblDuration;
        internal System.Windows.Forms.Label lblDateTime;
        internal System.Windows.Forms.LinkLabel lblNumber;
        internal System.Windows.Forms.LinkLabel lblName;
        internal System.Windows.Forms.Panel panelRollOver;
        internal PictureBoxRollover pbAddContact;
        internal PictureBoxRollover pbShowCall;
        internal PictureBoxRollover pbCall;
        internal System.Windows.Forms.ToolTip toolTip;
        internal System.Windows.Forms.Timer timerAnimDelay;
        internal System.Windows.Forms.FlowLayoutPanel rollOverFlowLayout;
        internal PictureBoxRollover pbConsult;
        internal PictureBoxRollover pbTransfer;
        internal PictureBoxRollover pbCRM1;
        internal PictureBoxRollover pbCRM2;
        internal PictureBoxRollover pbCRM3;
        internal PictureBoxRollover pbCRM4;
        internal PictureBoxRollover pbCRM5;
    }
}
