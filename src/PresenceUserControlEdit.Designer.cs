using UCClient.Interfaces;

namespace UCClientUI
{
    partial class PresenceUserControlEdit : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PresenceUserControlEdit));
            this.pnlStatusColor = new System.Windows.Forms.Panel();
            this.pbOpenGroup = new UCClientUI.PictureBoxRollover();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelLeftColumn = new System.Windows.Forms.Panel();
            this.lblNumber = new System.Windows.Forms.LinkLabel();
            this.lblName = new System.Windows.Forms.Label();
            this.panelRightColumn = new System.Windows.Forms.Panel();
            this.picAvailability = new System.Windows.Forms.PictureBox();
            this.lblAvailableUntil = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.panelRollOver = new System.Windows.Forms.Panel();
            this.rollOverFlowLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.pbMakeCall = new UCClientUI.PictureBoxRollover();
            this.pbPickupCall = new UCClientUI.PictureBoxRollover();
            this.pbConsult = new UCClientUI.PictureBoxRollover();
            this.pbTransfer = new UCClientUI.PictureBoxRollover();
            this.pbDeflect = new UCClientUI.PictureBoxRollover();
            this.pbMessage = new UCClientUI.PictureBoxRollover();
            this.pbEmail = new UCClientUI.PictureBoxRollover();
            this.pbCallHistory = new UCClientUI.PictureBoxRollover();
            this.pbShowDetail = new UCClientUI.PictureBoxRollover();
            this.pbChatRemoveParticipant = new UCClientUI.PictureBoxRollover();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timerAnimDelay = new System.Windows.Forms.Timer(this.components);
            this.pictureBoxContact = new System.Windows.Forms.PictureBox();
            this.pnlStatusColor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOpenGroup)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelLeftColumn.SuspendLayout();
            this.panelRightColumn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAvailability)).BeginInit();
            this.panelRollOver.SuspendLayout();
            this.rollOverFlowLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMakeCall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPickupCall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConsult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTransfer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDeflect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCallHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbShowDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbChatRemoveParticipant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxContact)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlStatusColor
            // 
            this.pnlStatusColor.BackColor = System.Drawing.Color.Transparent;
            this.pnlStatusColor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlStatusColor.Controls.Add(this.pbOpenGroup);
            this.pnlStatusColor.Location = new System.Drawing.Point(-1, 4);
            this.pnlStatusColor.Name = "pnlStatusColor";
            this.pnlStatusColor.Size = new System.Drawing.Size(14, 32);
            this.pnlStatusColor.TabIndex = 9;
            this.pnlStatusColor.MouseEnter += new System.EventHandler(this.PresenceUserControlEdit_MouseEnter);
            // 
            // pbOpenGroup
            // 
            this.pbOpenGroup.BackColor = System.Drawing.Color.Transparent;
            this.pbOpenGroup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbOpenGroup.Image = global::UCClientUI.Properties.Resources.Plus6;
            this.pbOpenGroup.InitialImage = global::UCClientUI.Properties.Resources.Plus6;
            this.pbOpenGroup.Location = new System.Drawing.Point(4, 24);
            this.pbOpenGroup.Name = "pbOpenGroup";
            this.pbOpenGroup.RolloverImage = null;
            this.pbOpenGroup.Size = new System.Drawing.Size(6, 6);
            this.pbOpenGroup.TabIndex = 18;
            this.pbOpenGroup.TabStop = false;
            this.pbOpenGroup.Visible = false;
            this.pbOpenGroup.Click += new System.EventHandler(this.pbOpenGroup_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.panelLeftColumn, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelRightColumn, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(46, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(374, 40);
            this.tableLayoutPanel1.TabIndex = 13;
            // 
            // panelLeftColumn
            // 
            this.panelLeftColumn.BackColor = System.Drawing.Color.Transparent;
            this.panelLeftColumn.Controls.Add(this.lblNumber);
            this.panelLeftColumn.Controls.Add(this.lblName);
            this.panelLeftColumn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLeftColumn.Location = new System.Drawing.Point(0, 0);
            this.panelLeftColumn.Margin = new System.Windows.Forms.Padding(0);
            this.panelLeftColumn.Name = "panelLeftColumn";
            this.panelLeftColumn.Size = new System.Drawing.Size(187, 40);
            this.panelLeftColumn.TabIndex = 0;
            this.panelLeftColumn.MouseEnter += new System.EventHandler(this.PresenceUserControlEdit_MouseEnter);
            // 
            // lblNumber
            // 
            this.lblNumber.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(48)))), ((int)(((byte)(115)))));
            this.lblNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNumber.AutoEllipsis = true;
            this.lblNumber.BackColor = System.Drawing.Color.Transparent;
            this.lblNumber.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(48)))), ((int)(((byte)(115)))));
            this.lblNumber.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lblNumber.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(48)))), ((int)(((byte)(115)))));
            this.lblNumber.Location = new System.Drawing.Point(0, 19);
            this.lblNumber.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(188, 19);
            this.lblNumber.TabIndex = 9;
            this.lblNumber.TabStop = true;
            this.lblNumber.Text = "linkLabel1";
            this.lblNumber.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblNumber_LinkClicked);
            this.lblNumber.MouseEnter += new System.EventHandler(this.PresenceUserControlEdit_MouseEnter);
            // 
            // lblName
            // 
            this.lblName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblName.AutoEllipsis = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblName.ForeColor = System.Drawing.Color.Black;
            this.lblName.Location = new System.Drawing.Point(0, 0);
            this.lblName.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(188, 23);
            this.lblName.TabIndex = 10;
            this.lblName.TabStop = true;
            this.lblName.Text = "linkLabel1g";
            this.lblName.MouseEnter += new System.EventHandler(this.PresenceUserControlEdit_MouseEnter);
            // 
            // panelRightColumn
            // 
            this.panelRightColumn.AutoSize = true;
            this.panelRightColumn.BackColor = System.Drawing.Color.Transparent;
            this.panelRightColumn.Controls.Add(this.picAvailability);
            this.panelRightColumn.Controls.Add(this.lblAvailableUntil);
            this.panelRightColumn.Controls.Add(this.lblMessage);
            this.panelRightColumn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRightColumn.Location = new System.Drawing.Point(187, 0);
            this.panelRightColumn.Margin = new System.Windows.Forms.Padding(0);
            this.panelRightColumn.Name = "panelRightColumn";
            this.panelRightColumn.Size = new System.Drawing.Size(187, 40);
            this.panelRightColumn.TabIndex = 1;
            this.panelRightColumn.MouseEnter += new System.EventHandler(this.PresenceUserControlEdit_MouseEnter);
            // 
            // picAvailability
            // 
            this.picAvailability.BackColor = System.Drawing.Color.Transparent;
            this.picAvailability.Location = new System.Drawing.Point(1, 4);
            this.picAvailability.Name = "picAvailability";
            this.picAvailability.Size = new System.Drawing.Size(16, 16);
            this.picAvailability.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAvailability.TabIndex = 15;
            this.picAvailability.TabStop = false;
            this.picAvailability.MouseEnter += new System.EventHandler(this.PresenceUserControlEdit_MouseEnter);
            // 
            // lblAvailableUntil
            // 
            this.lblAvailableUntil.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAvailableUntil.AutoEllipsis = true;
            this.lblAvailableUntil.BackColor = System.Drawing.Color.Transparent;
            this.lblAvailableUntil.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblAvailableUntil.Location = new System.Drawing.Point(17, 20);
            this.lblAvailableUntil.Name = "lblAvailableUntil";
            this.lblAvailableUntil.Size = new System.Drawing.Size(186, 18);
            this.lblAvailableUntil.TabIndex = 13;
            this.lblAvailableUntil.MouseEnter += new System.EventHandler(this.PresenceUserControlEdit_MouseEnter);
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.AutoEllipsis = true;
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblMessage.Location = new System.Drawing.Point(17, 2);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(186, 19);
            this.lblMessage.TabIndex = 14;
            this.lblMessage.MouseEnter += new System.EventHandler(this.PresenceUserControlEdit_MouseEnter);
            // 
            // panelRollOver
            // 
            this.panelRollOver.BackColor = System.Drawing.Color.White;
            this.panelRollOver.Controls.Add(this.rollOverFlowLayout);
            this.panelRollOver.Location = new System.Drawing.Point(320, 0);
            this.panelRollOver.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.panelRollOver.Name = "panelRollOver";
            this.panelRollOver.Size = new System.Drawing.Size(50, 41);
            this.panelRollOver.TabIndex = 17;
            this.panelRollOver.Visible = false;
            this.panelRollOver.Paint += new System.Windows.Forms.PaintEventHandler(this.panelRollOver_Paint);
            // 
            // rollOverFlowLayout
            // 
            this.rollOverFlowLayout.Controls.Add(this.pbMakeCall);
            this.rollOverFlowLayout.Controls.Add(this.pbPickupCall);
            this.rollOverFlowLayout.Controls.Add(this.pbConsult);
            this.rollOverFlowLayout.Controls.Add(this.pbTransfer);
            this.rollOverFlowLayout.Controls.Add(this.pbDeflect);
            this.rollOverFlowLayout.Controls.Add(this.pbMessage);
            this.rollOverFlowLayout.Controls.Add(this.pbEmail);
            this.rollOverFlowLayout.Controls.Add(this.pbCallHistory);
            this.rollOverFlowLayout.Controls.Add(this.pbShowDetail);
            this.rollOverFlowLayout.Controls.Add(this.pbChatRemoveParticipant);
            this.rollOverFlowLayout.Location = new System.Drawing.Point(4, 4);
            this.rollOverFlowLayout.Name = "rollOverFlowLayout";
            this.rollOverFlowLayout.Size = new System.Drawing.Size(158, 30);
            this.rollOverFlowLayout.TabIndex = 4;
            // 
            // pbMakeCall
            // 
            this.pbMakeCall.Image = ((System.Drawing.Image)(resources.GetObject("pbMakeCall.Image")));
            this.pbMakeCall.Location = new System.Drawing.Point(3, 3);
            this.pbMakeCall.Name = "pbMakeCall";
            this.pbMakeCall.RolloverImage = ((System.Drawing.Image)(resources.GetObject("pbMakeCall.RolloverImage")));
            this.pbMakeCall.Size = new System.Drawing.Size(24, 24);
            this.pbMakeCall.TabIndex = 0;
            this.pbMakeCall.TabStop = false;
            this.pbMakeCall.Click += new System.EventHandler(this.pbCall_Click);
            // 
            // pbPickupCall
            // 
            this.pbPickupCall.Image = ((System.Drawing.Image)(resources.GetObject("pbPickupCall.Image")));
            this.pbPickupCall.Location = new System.Drawing.Point(33, 3);
            this.pbPickupCall.Name = "pbPickupCall";
            this.pbPickupCall.RolloverImage = ((System.Drawing.Image)(resources.GetObject("pbPickupCall.RolloverImage")));
            this.pbPickupCall.Size = new System.Drawing.Size(24, 24);
            this.pbPickupCall.TabIndex = 6;
            this.pbPickupCall.TabStop = false;
            this.toolTip1.SetToolTip(this.pbPickupCall, "Pickup call");
            this.pbPickupCall.Visible = false;
            this.pbPickupCall.Click += new System.EventHandler(this.pbPickupCall_Click);
            // 
            // pbConsult
            // 
            this.pbConsult.Image = ((System.Drawing.Image)(resources.GetObject("pbConsult.Image")));
            this.pbConsult.Location = new System.Drawing.Point(63, 3);
            this.pbConsult.Name = "pbConsult";
            this.pbConsult.RolloverImage = ((System.Drawing.Image)(resources.GetObject("pbConsult.RolloverImage")));
            this.pbConsult.Size = new System.Drawing.Size(24, 24);
            this.pbConsult.TabIndex = 4;
            this.pbConsult.TabStop = false;
            this.pbConsult.Click += new System.EventHandler(this.pbConsult_Click);
            // 
            // pbTransfer
            // 
            this.pbTransfer.Image = ((System.Drawing.Image)(resources.GetObject("pbTransfer.Image")));
            this.pbTransfer.Location = new System.Drawing.Point(93, 3);
            this.pbTransfer.Name = "pbTransfer";
            this.pbTransfer.RolloverImage = ((System.Drawing.Image)(resources.GetObject("pbTransfer.RolloverImage")));
            this.pbTransfer.Size = new System.Drawing.Size(24, 24);
            this.pbTransfer.TabIndex = 5;
            this.pbTransfer.TabStop = false;
            this.pbTransfer.Click += new System.EventHandler(this.pbTransfer_Click);
            // 
            // pbDeflect
            // 
            this.pbDeflect.Image = ((System.Drawing.Image)(resources.GetObject("pbDeflect.Image")));
            this.pbDeflect.Location = new System.Drawing.Point(123, 3);
            this.pbDeflect.Name = "pbDeflect";
            this.pbDeflect.RolloverImage = ((System.Drawing.Image)(resources.GetObject("pbDeflect.RolloverImage")));
            this.pbDeflect.Size = new System.Drawing.Size(24, 24);
            this.pbDeflect.TabIndex = 9;
            this.pbDeflect.TabStop = false;
            this.pbDeflect.Visible = false;
            this.pbDeflect.Click += new System.EventHandler(this.pbDeflect_Click);
            // 
            // pbMessage
            // 
            this.pbMessage.Image = ((System.Drawing.Image)(resources.GetObject("pbMessage.Image")));
            this.pbMessage.Location = new System.Drawing.Point(3, 33);
            this.pbMessage.Name = "pbMessage";
            this.pbMessage.RolloverImage = ((System.Drawing.Image)(resources.GetObject("pbMessage.RolloverImage")));
            this.pbMessage.Size = new System.Drawing.Size(24, 24);
            this.pbMessage.TabIndex = 1;
            this.pbMessage.TabStop = false;
            this.pbMessage.Click += new System.EventHandler(this.pbMessage_Click);
            // 
            // pbEmail
            // 
            this.pbEmail.Image = ((System.Drawing.Image)(resources.GetObject("pbEmail.Image")));
            this.pbEmail.Location = new System.Drawing.Point(33, 33);
            this.pbEmail.Name = "pbEmail";
            this.pbEmail.RolloverImage = ((System.Drawing.Image)(resources.GetObject("pbEmail.RolloverImage")));
            this.pbEmail.Size = new System.Drawing.Size(24, 24);
            this.pbEmail.TabIndex = 2;
            this.pbEmail.TabStop = false;
            this.pbEmail.Click += new System.EventHandler(this.pbEmail_Click);
            // 
            // pbCallHistory
            // 
            this.pbCallHistory.Image = ((System.Drawing.Image)(resources.GetObject("pbCallHistory.Image")));
            this.pbCallHistory.Location = new System.Drawing.Point(63, 33);
            this.pbCallHistory.Name = "pbCallHistory";
            this.pbCallHistory.RolloverImage = ((System.Drawing.Image)(resources.GetObject("pbCallHistory.RolloverImage")));
            this.pbCallHistory.Size = new System.Drawing.Size(24, 24);
            this.pbCallHistory.TabIndex = 3;
            this.pbCallHistory.TabStop = false;
            this.pbCallHistory.Click += new System.EventHandler(this.pbCallHistory_Click);
            // 
            // pbShowDetail
            // 
            this.pbShowDetail.Image = ((System.Drawing.Image)(resources.GetObject("pbShowDetail.Image")));
            this.pbShowDetail.Location = new System.Drawing.Point(93, 33);
            this.pbShowDetail.Name = "pbShowDetail";
            this.pbShowDetail.RolloverImage = ((System.Drawing.Image)(resources.GetObject("pbShowDetail.RolloverImage")));
            this.pbShowDetail.Size = new System.Drawing.Size(24, 24);
            this.pbShowDetail.TabIndex = 7;
            this.pbShowDetail.TabStop = false;
            this.toolTip1.SetToolTip(this.pbShowDetail, "Show detail");
            this.pbShowDetail.Click += new System.EventHandler(this.pbShowDetail_Click);
            // 
            // pbChatRemoveParticipant
            // 
            this.pbChatRemoveParticipant.Image = global::UCClientUI.Properties.Resources.ChatAction_Ignore;
            this.pbChatRemoveParticipant.Location = new System.Drawing.Point(123, 33);
            this.pbChatRemoveParticipant.Name = "pbChatRemoveParticipant";
            this.pbChatRemoveParticipant.RolloverImage = global::UCClientUI.Properties.Resources.ChatAction_Ignore_Hover;
            this.pbChatRemoveParticipant.Size = new System.Drawing.Size(24, 24);
            this.pbChatRemoveParticipant.TabIndex = 10;
            this.pbChatRemoveParticipant.TabStop = false;
            this.toolTip1.SetToolTip(this.pbChatRemoveParticipant, "Remove Participant");
            this.pbChatRemoveParticipant.Visible = false;
            this.pbChatRemoveParticipant.Click += new System.EventHandler(this.pbChatRemoveParticipant_Click);
            // 
            // timerAnimDelay
            // 
            this.timerAnimDelay.Interval = 400;
            this.timerAnimDelay.Tick += new System.EventHandler(this.timerAnimDelay_Tick);
            // 
            // pictureBoxContact
            // 
            this.pictureBoxContact.Location = new System.Drawing.Point(13, 4);
            this.pictureBoxContact.Name = "pictureBoxContact";
            this.pictureBoxContact.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxContact.TabIndex = 0;
            this.pictureBoxContact.TabStop = false;
            this.pictureBoxContact.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxContact_Paint);
            this.pictureBoxContact.MouseEnter += new System.EventHandler(this.PresenceUserControlEdit_MouseEnter);
            // 
            // PresenceUserControlEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelRollOver);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.pnlStatusColor);
            this.Controls.Add(this.pictureBoxContact);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.MinimumSize = new System.Drawing.Size(243, 0);
            this.Name = "PresenceUserControlEdit";
            this.Size = new System.Drawing.Size(420, 40);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PresenceUserControlEdit_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PresenceUserControlEdit_MouseClick);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PresenceUserControlEdit_MouseDoubleClick);
            this.MouseEnter += new System.EventHandler(this.PresenceUserControlEdit_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.PresenceUserControlEdit_MouseLeave);
            this.Resize += new System.EventHandler(this.PresenceUserControlEdit_Resize);
            this.pnlStatusColor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbOpenGroup)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panelLeftColumn.ResumeLayout(false);
            this.panelRightColumn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picAvailability)).EndInit();
            this.panelRollOver.ResumeLayout(false);
            this.rollOverFlowLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbMakeCall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPickupCall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConsult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTransfer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDeflect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCallHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbShowDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbChatRemoveParticipant)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxContact)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


        private System.Windows.Forms.PictureBox pictureBoxContact;
        private System.Windows.Forms.Panel pnlStatusColor;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panelLeftColumn;
        private System.Windows.Forms.Panel panelRightColumn;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.LinkLabel lblNumber;
        private System.Windows.Forms.PictureBox picAvailability;
        private System.Windows.Forms.Label lblAvailableUntil;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Panel panelRollOver;
        private UCClientUI.PictureBoxRollover pbCallHistory;
        private UCClientUI.PictureBoxRollover pbEmail;
        private UCClientUI.PictureBoxRollover pbMessage;
        private UCClientUI.PictureBoxRollover pbMakeCall;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer timerAnimDelay;
        private System.Windows.Forms.FlowLayoutPanel rollOverFlowLayout;
        private UCClientUI.PictureBoxRollover pbConsult;
        private UCClientUI.PictureBoxRollover pbTransfer;
        private UCClientUI.PictureBoxRollover pbPickupCall;
        private UCClientUI.PictureBoxRollover pbShowDetail;
        private UCClientUI.PictureBoxRollover pbDeflect;
        private UCClientUI.PictureBoxRollover pbOpenGroup;
        private UCClientUI.PictureBoxRollover pbChatRemoveParticipant;
    }
}
