using Microsoft.VisualBasic;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using UCClient;

namespace UCClientUI
{
partial class CallPage
{
    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
        this.pnlCall = new Panel();
        this.btnCallLeft = new Button();
        this.btnCallRight = new Button();
        this.pnlLocal = new Panel();
        this.calRecordPic = new PictureBox();
        this.calDuration = new Label();
        this.calDirection = new Label();
        this.Label8 = new Label();
        this.HLine2 = new Label();
        this.calLocal = new Label();
        this.calLocalLabel = new Label();
        this.conState = new Label();
        this.VLine = new Label();
        this.pnlPicture = new Panel();
        this.calPicture = new PictureBox();
        this.callContact = new Panel();
        this.HLine1 = new Label();
        this.calContactPic = new PictureBox();
        this.calContactTel = new Label();
        this.calContactName = new Label();
        this.calActionsPanel = new Panel();
        this.calActionDigits = new Button();
        this.calAction3 = new Button();
        this.calAction2 = new Button();
        this.calAction1 = new Button();
        this.Label4 = new Label();
        this.calAction8 = new Button();
        this.calAction9 = new Button();
        this.calAction7 = new Button();
        this.calAction6 = new Button();
        this.calAction5 = new Button();
        this.calAction4 = new Button();
        this.calDigitsPanel = new Panel();
        this.calActionsHangup = new Button();
        this.calActionsDigitH = new Label();
        this.calActionsDigit0 = new Label();
        this.calActionsDigitS = new Label();
        this.calActionsDigit9 = new Label();
        this.calActionsDigit8 = new Label();
        this.calActionsDigit7 = new Label();
        this.calActionsDigit6 = new Label();
        this.calActionsDigit5 = new Label();
        this.calActionsDigit4 = new Label();
        this.calActionsDigit3 = new Label();
        this.calActionsDigit2 = new Label();
        this.calActionsDigit1 = new Label();
        this.calActionActions = new Button();
        this.Label5 = new Label();
        this.pnlInfo = new Panel();
        this.pnlInfo2 = new TableLayoutPanel();
        this.calType = new Label();
        this.calTime = new Label();
        this.calWeb = new Label();
        this.calLocation = new Label();
        this.Label1 = new Label();
        this.calTimeLabel = new Label();
        this.calTypeLabel = new Label();
        this.calWebLabel = new Label();
        this.calNotes = new Label();
        this.makTel = new TextBox();
        this.Label14 = new Label();
        this.Label7 = new Label();
        this.pnlDial = new Panel();
        this.pnlMain = new Panel();
        this.pnlTransparent = new ctlTransparent();
        this.pnlCall.SuspendLayout();
        this.pnlLocal.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.calRecordPic).BeginInit();
        this.pnlPicture.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.calPicture).BeginInit();
        this.callContact.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.calContactPic).BeginInit();
        this.calActionsPanel.SuspendLayout();
        this.calDigitsPanel.SuspendLayout();
        this.pnlInfo.SuspendLayout();
        this.pnlInfo2.SuspendLayout();
        this.pnlDial.SuspendLayout();
        this.pnlMain.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnlCall
        // 
        this.pnlCall.BackColor = Color.FromArgb(240, 240, 245);
        this.pnlCall.Controls.Add(this.calDigitsPanel);
        this.pnlCall.Controls.Add(this.btnCallLeft);
        this.pnlCall.Controls.Add(this.btnCallRight);
        this.pnlCall.Controls.Add(this.pnlLocal);
        this.pnlCall.Controls.Add(this.VLine);
        this.pnlCall.Controls.Add(this.pnlPicture);
        this.pnlCall.Controls.Add(this.callContact);
        this.pnlCall.Controls.Add(this.calActionsPanel);
        this.pnlCall.Controls.Add(this.pnlInfo);
        this.pnlCall.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.pnlCall.Location = new Point(0, 0);
        this.pnlCall.Name = "pnlCall";
        this.pnlCall.Size = new Size(450, 220);
        this.pnlCall.TabIndex = 9;
        // 
        // btnCallLeft
        // 
        this.btnCallLeft.BackColor = Color.White;
        this.btnCallLeft.Cursor = Cursors.Hand;
        this.btnCallLeft.FlatAppearance.BorderColor = Color.FromArgb(10, 0, 0, 0);
        this.btnCallLeft.FlatAppearance.BorderSize = 0;
        this.btnCallLeft.FlatAppearance.MouseDownBackColor = Color.White;
        this.btnCallLeft.FlatAppearance.MouseOverBackColor = Color.White;
        this.btnCallLeft.FlatStyle = FlatStyle.Flat;
        this.btnCallLeft.Font = new Font("Segoe UI", 9f);
        this.btnCallLeft.ForeColor = Color.Black;
        this.btnCallLeft.Image = global::UCClientUI.Properties.Resources.CallLeft;
        this.btnCallLeft.Location = new Point(336, 3);
        this.btnCallLeft.Name = "btnCallLeft";
        this.btnCallLeft.Size = new Size(16, 16);
        this.btnCallLeft.TabIndex = 25;
        this.btnCallLeft.TextAlign = ContentAlignment.MiddleLeft;
        this.btnCallLeft.TextImageRelation = TextImageRelation.ImageBeforeText;
        this.btnCallLeft.UseVisualStyleBackColor = false;
        // 
        // btnCallRight
        // 
        this.btnCallRight.BackColor = Color.White;
        this.btnCallRight.Cursor = Cursors.Hand;
        this.btnCallRight.FlatAppearance.BorderColor = Color.FromArgb(10, 0, 0, 0);
        this.btnCallRight.FlatAppearance.BorderSize = 0;
        this.btnCallRight.FlatAppearance.MouseDownBackColor = Color.White;
        this.btnCallRight.FlatAppearance.MouseOverBackColor = Color.White;
        this.btnCallRight.FlatStyle = FlatStyle.Flat;
        this.btnCallRight.Font = new Font("Segoe UI", 9f);
        this.btnCallRight.ForeColor = Color.Black;
        this.btnCallRight.Image = global::UCClientUI.Properties.Resources.CallRight;
        this.btnCallRight.Location = new Point(426, 3);
        this.btnCallRight.Name = "btnCallRight";
        this.btnCallRight.Size = new Size(16, 16);
        this.btnCallRight.TabIndex = 26;
        this.btnCallRight.TextAlign = ContentAlignment.MiddleLeft;
        this.btnCallRight.TextImageRelation = TextImageRelation.ImageBeforeText;
        this.btnCallRight.UseVisualStyleBackColor = false;
        // 
        // pnlLocal
        // 
        this.pnlLocal.BackColor = Color.GhostWhite;
        this.pnlLocal.Controls.Add(this.calRecordPic);
        this.pnlLocal.Controls.Add(this.calDuration);
        this.pnlLocal.Controls.Add(this.calDirection);
        this.pnlLocal.Controls.Add(this.Label8);
        this.pnlLocal.Controls.Add(this.HLine2);
        this.pnlLocal.Controls.Add(this.calLocal);
        this.pnlLocal.Controls.Add(this.calLocalLabel);
        this.pnlLocal.Controls.Add(this.conState);
        this.pnlLocal.Location = new Point(0, 167);
        this.pnlLocal.Name = "pnlLocal";
        this.pnlLocal.Size = new Size(329, 53);
        this.pnlLocal.TabIndex = 17;
        // 
        // calRecordPic
        // 
        this.calRecordPic.BackColor = Color.Transparent;
        this.calRecordPic.Cursor = Cursors.Default;
        this.calRecordPic.Image = global::UCClientUI.Properties.Resources.Record10;
        this.calRecordPic.Location = new Point(316, 4);
        this.calRecordPic.Name = "calRecordPic";
        this.calRecordPic.Size = new Size(10, 10);
        this.calRecordPic.TabIndex = 17;
        this.calRecordPic.TabStop = false;
        // 
        // calDuration
        // 
        this.calDuration.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.calDuration.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.calDuration.Location = new Point(239, 28);
        this.calDuration.Name = "calDuration";
        this.calDuration.Size = new Size(84, 21);
        this.calDuration.TabIndex = 22;
        this.calDuration.TextAlign = ContentAlignment.TopRight;
        // 
        // calDirection
        // 
        this.calDirection.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.calDirection.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.calDirection.Location = new Point(95, 28);
        this.calDirection.Name = "calDirection";
        this.calDirection.Size = new Size(224, 21);
        this.calDirection.TabIndex = 20;
        this.calDirection.Text = "(None)";
        // 
        // Label8
        // 
        this.Label8.AutoSize = true;
        this.Label8.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.Label8.Location = new Point(7, 28);
        this.Label8.Name = "Label8";
        this.Label8.Size = new Size(58, 15);
        this.Label8.TabIndex = 19;
        this.Label8.Text = "Direction:";
        // 
        // HLine2
        // 
        this.HLine2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.HLine2.BackColor = Color.FromArgb(223, 223, 223);
        this.HLine2.Location = new Point(0, 0);
        this.HLine2.Name = "HLine2";
        this.HLine2.Size = new Size(329, 1);
        this.HLine2.TabIndex = 18;
        // 
        // calLocal
        // 
        this.calLocal.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.calLocal.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.calLocal.Location = new Point(95, 7);
        this.calLocal.Name = "calLocal";
        this.calLocal.Size = new Size(228, 19);
        this.calLocal.TabIndex = 9;
        this.calLocal.Text = "(Unknown)";
        // 
        // calLocalLabel
        // 
        this.calLocalLabel.AutoSize = true;
        this.calLocalLabel.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.calLocalLabel.Location = new Point(7, 7);
        this.calLocalLabel.Name = "calLocalLabel";
        this.calLocalLabel.Size = new Size(40, 15);
        this.calLocalLabel.TabIndex = 7;
        this.calLocalLabel.Text = "Caller:";
        // 
        // conState
        // 
        this.conState.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.conState.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.conState.Location = new Point(223, 7);
        this.conState.Name = "conState";
        this.conState.Size = new Size(100, 21);
        this.conState.TabIndex = 21;
        this.conState.TextAlign = ContentAlignment.TopRight;
        // 
        // VLine
        // 
        this.VLine.BackColor = Color.FromArgb(223, 223, 223);
        this.VLine.Location = new Point(329, 0);
        this.VLine.Name = "VLine";
        this.VLine.Size = new Size(1, 220);
        this.VLine.TabIndex = 17;
        // 
        // pnlPicture
        // 
        this.pnlPicture.BackColor = Color.FromArgb(240, 240, 255);
        this.pnlPicture.Controls.Add(this.calPicture);
        this.pnlPicture.Location = new Point(9, 68);
        this.pnlPicture.Name = "pnlPicture";
        this.pnlPicture.Size = new Size(90, 90);
        this.pnlPicture.TabIndex = 16;
        // 
        // calPicture
        // 
        this.calPicture.Location = new Point(4, 4);
        this.calPicture.Name = "calPicture";
        this.calPicture.Size = new Size(80, 80);
        this.calPicture.SizeMode = PictureBoxSizeMode.Zoom;
        this.calPicture.TabIndex = 0;
        this.calPicture.TabStop = false;
        // 
        // callContact
        // 
        this.callContact.BackColor = Color.GhostWhite;
        this.callContact.Controls.Add(this.HLine1);
        this.callContact.Controls.Add(this.calContactPic);
        this.callContact.Controls.Add(this.calContactTel);
        this.callContact.Controls.Add(this.calContactName);
        this.callContact.Location = new Point(0, 0);
        this.callContact.Name = "callContact";
        this.callContact.Size = new Size(329, 60);
        this.callContact.TabIndex = 14;
        // 
        // HLine1
        // 
        this.HLine1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.HLine1.BackColor = Color.FromArgb(223, 223, 223);
        this.HLine1.Location = new Point(0, 59);
        this.HLine1.Name = "HLine1";
        this.HLine1.Size = new Size(329, 1);
        this.HLine1.TabIndex = 17;
        // 
        // calContactPic
        // 
        this.calContactPic.BackColor = Color.GhostWhite;
        this.calContactPic.Cursor = Cursors.Default;
        this.calContactPic.Location = new Point(11, 32);
        this.calContactPic.Name = "calContactPic";
        this.calContactPic.Size = new Size(16, 16);
        this.calContactPic.TabIndex = 16;
        this.calContactPic.TabStop = false;
        // 
        // calContactTel
        // 
        this.calContactTel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.calContactTel.AutoEllipsis = true;
        this.calContactTel.BackColor = Color.GhostWhite;
        this.calContactTel.Cursor = Cursors.Default;
        this.calContactTel.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.calContactTel.ForeColor = Color.Navy;
        this.calContactTel.Location = new Point(27, 29);
        this.calContactTel.Name = "calContactTel";
        this.calContactTel.Size = new Size(291, 24);
        this.calContactTel.TabIndex = 15;
        this.calContactTel.UseMnemonic = false;
        // 
        // calContactName
        // 
        this.calContactName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.calContactName.AutoEllipsis = true;
        this.calContactName.BackColor = Color.GhostWhite;
        this.calContactName.Cursor = Cursors.Default;
        this.calContactName.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.calContactName.ForeColor = Color.Navy;
        this.calContactName.Location = new Point(3, 5);
        this.calContactName.Name = "calContactName";
        this.calContactName.Size = new Size(313, 24);
        this.calContactName.TabIndex = 14;
        this.calContactName.UseMnemonic = false;
        // 
        // calActionsPanel
        // 
        this.calActionsPanel.BackColor = Color.White;
        this.calActionsPanel.Controls.Add(this.calActionDigits);
        this.calActionsPanel.Controls.Add(this.calAction3);
        this.calActionsPanel.Controls.Add(this.calAction2);
        this.calActionsPanel.Controls.Add(this.calAction1);
        this.calActionsPanel.Controls.Add(this.Label4);
        this.calActionsPanel.Controls.Add(this.calAction8);
        this.calActionsPanel.Controls.Add(this.calAction9);
        this.calActionsPanel.Controls.Add(this.calAction7);
        this.calActionsPanel.Controls.Add(this.calAction6);
        this.calActionsPanel.Controls.Add(this.calAction5);
        this.calActionsPanel.Controls.Add(this.calAction4);
        this.calActionsPanel.Location = new Point(330, -1);
        this.calActionsPanel.Name = "calActionsPanel";
        this.calActionsPanel.Size = new Size(120, 223);
        this.calActionsPanel.TabIndex = 10;
        // 
        // calActionDigits
        // 
        this.calActionDigits.Cursor = Cursors.Hand;
        this.calActionDigits.FlatAppearance.BorderColor = Color.FromArgb(10, 0, 0, 0);
        this.calActionDigits.FlatAppearance.BorderSize = 0;
        this.calActionDigits.FlatAppearance.CheckedBackColor = Color.White;
        this.calActionDigits.FlatAppearance.MouseDownBackColor = Color.White;
        this.calActionDigits.FlatAppearance.MouseOverBackColor = Color.White;
        this.calActionDigits.FlatStyle = FlatStyle.Flat;
        this.calActionDigits.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.calActionDigits.Image = global::UCClientUI.Properties.Resources.SendDigits16;
        this.calActionDigits.ImageAlign = ContentAlignment.MiddleLeft;
        this.calActionDigits.Location = new Point(-1, 192);
        this.calActionDigits.Margin = new Padding(0);
        this.calActionDigits.Name = "calActionDigits";
        this.calActionDigits.Size = new Size(140, 27);
        this.calActionDigits.TabIndex = 9;
        this.calActionDigits.Text = "Send digits";
        this.calActionDigits.TextAlign = ContentAlignment.MiddleLeft;
        this.calActionDigits.TextImageRelation = TextImageRelation.ImageBeforeText;
        this.calActionDigits.UseVisualStyleBackColor = true;
        // 
        // calAction3
        // 
        this.calAction3.AutoEllipsis = true;
        this.calAction3.Cursor = Cursors.Hand;
        this.calAction3.FlatAppearance.BorderColor = Color.FromArgb(10, 0, 0, 0);
        this.calAction3.FlatAppearance.BorderSize = 0;
        this.calAction3.FlatAppearance.CheckedBackColor = Color.White;
        this.calAction3.FlatAppearance.MouseDownBackColor = Color.White;
        this.calAction3.FlatAppearance.MouseOverBackColor = Color.White;
        this.calAction3.FlatStyle = FlatStyle.Flat;
        this.calAction3.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.calAction3.ImageAlign = ContentAlignment.MiddleLeft;
        this.calAction3.Location = new Point(-1, 65);
        this.calAction3.Name = "calAction3";
        this.calAction3.Size = new Size(140, 27);
        this.calAction3.TabIndex = 3;
        this.calAction3.TextAlign = ContentAlignment.MiddleLeft;
        this.calAction3.TextImageRelation = TextImageRelation.ImageBeforeText;
        this.calAction3.UseVisualStyleBackColor = true;
        // 
        // calAction2
        // 
        this.calAction2.AutoEllipsis = true;
        this.calAction2.Cursor = Cursors.Hand;
        this.calAction2.FlatAppearance.BorderColor = Color.FromArgb(10, 0, 0, 0);
        this.calAction2.FlatAppearance.BorderSize = 0;
        this.calAction2.FlatAppearance.CheckedBackColor = Color.White;
        this.calAction2.FlatAppearance.MouseDownBackColor = Color.White;
        this.calAction2.FlatAppearance.MouseOverBackColor = Color.White;
        this.calAction2.FlatStyle = FlatStyle.Flat;
        this.calAction2.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.calAction2.ImageAlign = ContentAlignment.MiddleLeft;
        this.calAction2.Location = new Point(-1, 44);
        this.calAction2.Name = "calAction2";
        this.calAction2.Size = new Size(140, 27);
        this.calAction2.TabIndex = 2;
        this.calAction2.TextAlign = ContentAlignment.MiddleLeft;
        this.calAction2.TextImageRelation = TextImageRelation.ImageBeforeText;
        this.calAction2.UseVisualStyleBackColor = true;
        // 
        // calAction1
        // 
        this.calAction1.AutoEllipsis = true;
        this.calAction1.Cursor = Cursors.Hand;
        this.calAction1.FlatAppearance.BorderColor = Color.FromArgb(10, 0, 0, 0);
        this.calAction1.FlatAppearance.BorderSize = 0;
        this.calAction1.FlatAppearance.CheckedBackColor = Color.White;
        this.calAction1.FlatAppearance.MouseDownBackColor = Color.White;
        this.calAction1.FlatAppearance.MouseOverBackColor = Color.White;
        this.calAction1.FlatStyle = FlatStyle.Flat;
        this.calAction1.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.calAction1.ImageAlign = ContentAlignment.MiddleLeft;
        this.calAction1.Location = new Point(-1, 23);
        this.calAction1.Name = "calAction1";
        this.calAction1.Size = new Size(140, 27);
        this.calAction1.TabIndex = 1;
        this.calAction1.TextAlign = ContentAlignment.MiddleLeft;
        this.calAction1.TextImageRelation = TextImageRelation.ImageBeforeText;
        this.calAction1.UseVisualStyleBackColor = true;
        // 
        // Label4
        // 
        this.Label4.Font = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.Label4.Location = new Point(20, 5);
        this.Label4.Name = "Label4";
        this.Label4.Size = new Size(80, 19);
        this.Label4.TabIndex = 0;
        this.Label4.Text = "Actions";
        this.Label4.TextAlign = ContentAlignment.TopCenter;
        // 
        // calAction8
        // 
        this.calAction8.AutoEllipsis = true;
        this.calAction8.Cursor = Cursors.Hand;
        this.calAction8.FlatAppearance.BorderColor = Color.FromArgb(10, 0, 0, 0);
        this.calAction8.FlatAppearance.BorderSize = 0;
        this.calAction8.FlatAppearance.CheckedBackColor = Color.White;
        this.calAction8.FlatAppearance.MouseDownBackColor = Color.White;
        this.calAction8.FlatAppearance.MouseOverBackColor = Color.White;
        this.calAction8.FlatStyle = FlatStyle.Flat;
        this.calAction8.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.calAction8.ImageAlign = ContentAlignment.MiddleLeft;
        this.calAction8.Location = new Point(-1, 170);
        this.calAction8.Name = "calAction8";
        this.calAction8.Size = new Size(140, 27);
        this.calAction8.TabIndex = 8;
        this.calAction8.TextAlign = ContentAlignment.MiddleLeft;
        this.calAction8.TextImageRelation = TextImageRelation.ImageBeforeText;
        this.calAction8.UseVisualStyleBackColor = true;
        // 
        // calAction9
        // 
        this.calAction9.AutoEllipsis = true;
        this.calAction9.Cursor = Cursors.Hand;
        this.calAction9.FlatAppearance.BorderColor = Color.FromArgb(10, 0, 0, 0);
        this.calAction9.FlatAppearance.BorderSize = 0;
        this.calAction9.FlatAppearance.CheckedBackColor = Color.White;
        this.calAction9.FlatAppearance.MouseDownBackColor = Color.White;
        this.calAction9.FlatAppearance.MouseOverBackColor = Color.White;
        this.calAction9.FlatStyle = FlatStyle.Flat;
        this.calAction9.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.calAction9.ImageAlign = ContentAlignment.MiddleLeft;
        this.calAction9.Location = new Point(-1, 191);
        this.calAction9.Name = "calAction9";
        this.calAction9.Size = new Size(140, 27);
        this.calAction9.TabIndex = 10;
        this.calAction9.TextAlign = ContentAlignment.MiddleLeft;
        this.calAction9.TextImageRelation = TextImageRelation.ImageBeforeText;
        this.calAction9.UseVisualStyleBackColor = true;
        // 
        // calAction7
        // 
        this.calAction7.AutoEllipsis = true;
        this.calAction7.Cursor = Cursors.Hand;
        this.calAction7.FlatAppearance.BorderColor = Color.FromArgb(10, 0, 0, 0);
        this.calAction7.FlatAppearance.BorderSize = 0;
        this.calAction7.FlatAppearance.CheckedBackColor = Color.White;
        this.calAction7.FlatAppearance.MouseDownBackColor = Color.White;
        this.calAction7.FlatAppearance.MouseOverBackColor = Color.White;
        this.calAction7.FlatStyle = FlatStyle.Flat;
        this.calAction7.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.calAction7.ImageAlign = ContentAlignment.MiddleLeft;
        this.calAction7.Location = new Point(-1, 149);
        this.calAction7.Name = "calAction7";
        this.calAction7.Size = new Size(140, 27);
        this.calAction7.TabIndex = 7;
        this.calAction7.TextAlign = ContentAlignment.MiddleLeft;
        this.calAction7.TextImageRelation = TextImageRelation.ImageBeforeText;
        this.calAction7.UseVisualStyleBackColor = true;
        // 
        // calAction6
        // 
        this.calAction6.AutoEllipsis = true;
        this.calAction6.Cursor = Cursors.Hand;
        this.calAction6.FlatAppearance.BorderColor = Color.FromArgb(10, 0, 0, 0);
        this.calAction6.FlatAppearance.BorderSize = 0;
        this.calAction6.FlatAppearance.CheckedBackColor = Color.White;
        this.calAction6.FlatAppearance.MouseDownBackColor = Color.White;
        this.calAction6.FlatAppearance.MouseOverBackColor = Color.White;
        this.calAction6.FlatStyle = FlatStyle.Flat;
        this.calAction6.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.calAction6.ImageAlign = ContentAlignment.MiddleLeft;
        this.calAction6.Location = new Point(-1, 128);
        this.calAction6.Name = "calAction6";
        this.calAction6.Size = new Size(140, 27);
        this.calAction6.TabIndex = 6;
        this.calAction6.TextAlign = ContentAlignment.MiddleLeft;
        this.calAction6.TextImageRelation = TextImageRelation.ImageBeforeText;
        this.calAction6.UseVisualStyleBackColor = true;
        // 
        // calAction5
        // 
        this.calAction5.AutoEllipsis = true;
        this.calAction5.Cursor = Cursors.Hand;
        this.calAction5.FlatAppearance.BorderColor = Color.FromArgb(10, 0, 0, 0);
        this.calAction5.FlatAppearance.BorderSize = 0;
        this.calAction5.FlatAppearance.CheckedBackColor = Color.White;
        this.calAction5.FlatAppearance.MouseDownBackColor = Color.White;
        this.calAction5.FlatAppearance.MouseOverBackColor = Color.White;
        this.calAction5.FlatStyle = FlatStyle.Flat;
        this.calAction5.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.calAction5.ImageAlign = ContentAlignment.MiddleLeft;
        this.calAction5.Location = new Point(-1, 107);
        this.calAction5.Name = "calAction5";
        this.calAction5.Size = new Size(140, 27);
        this.calAction5.TabIndex = 5;
        this.calAction5.TextAlign = ContentAlignment.MiddleLeft;
        this.calAction5.TextImageRelation = TextImageRelation.ImageBeforeText;
        this.calAction5.UseVisualStyleBackColor = true;
        // 
        // calAction4
        // 
        this.calAction4.AutoEllipsis = true;
        this.calAction4.Cursor = Cursors.Hand;
        this.calAction4.FlatAppearance.BorderColor = Color.FromArgb(10, 0, 0, 0);
        this.calAction4.FlatAppearance.BorderSize = 0;
        this.calAction4.FlatAppearance.CheckedBackColor = Color.White;
        this.calAction4.FlatAppearance.MouseDownBackColor = Color.White;
        this.calAction4.FlatAppearance.MouseOverBackColor = Color.White;
        this.calAction4.FlatStyle = FlatStyle.Flat;
        this.calAction4.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.calAction4.ImageAlign = ContentAlignment.MiddleLeft;
        this.calAction4.Location = new Point(-1, 86);
        this.calAction4.Name = "calAction4";
        this.calAction4.Size = new Size(140, 27);
        this.calAction4.TabIndex = 4;
        this.calAction4.TextAlign = ContentAlignment.MiddleLeft;
        this.calAction4.TextImageRelation = TextImageRelation.ImageBeforeText;
        this.calAction4.UseVisualStyleBackColor = true;
        // 
        // calDigitsPanel
        // 
        this.calDigitsPanel.BackColor = Color.White;
        this.calDigitsPanel.Controls.Add(this.calActionsHangup);
        this.calDigitsPanel.Controls.Add(this.calActionsDigitH);
        this.calDigitsPanel.Controls.Add(this.calActionsDigit0);
        this.calDigitsPanel.Controls.Add(this.calActionsDigitS);
        this.calDigitsPanel.Controls.Add(this.calActionsDigit9);
        this.calDigitsPanel.Controls.Add(this.calActionsDigit8);
        this.calDigitsPanel.Controls.Add(this.calActionsDigit7);
        this.calDigitsPanel.Controls.Add(this.calActionsDigit6);
        this.calDigitsPanel.Controls.Add(this.calActionsDigit5);
        this.calDigitsPanel.Controls.Add(this.calActionsDigit4);
        this.calDigitsPanel.Controls.Add(this.calActionsDigit3);
        this.calDigitsPanel.Controls.Add(this.calActionsDigit2);
        this.calDigitsPanel.Controls.Add(this.calActionsDigit1);
        this.calDigitsPanel.Controls.Add(this.calActionActions);
        this.calDigitsPanel.Controls.Add(this.Label5);
        this.calDigitsPanel.Location = new Point(330, -1);
        this.calDigitsPanel.Name = "calDigitsPanel";
        this.calDigitsPanel.Size = new Size(120, 220);
        this.calDigitsPanel.TabIndex = 11;
        // 
        // calActionsHangup
        // 
        this.calActionsHangup.BackColor = Color.White;
        this.calActionsHangup.Cursor = Cursors.Hand;
        this.calActionsHangup.FlatAppearance.BorderColor = Color.FromArgb(10, 0, 0, 0);
        this.calActionsHangup.FlatAppearance.BorderSize = 0;
        this.calActionsHangup.FlatAppearance.MouseDownBackColor = Color.White;
        this.calActionsHangup.FlatAppearance.MouseOverBackColor = Color.White;
        this.calActionsHangup.FlatStyle = FlatStyle.Flat;
        this.calActionsHangup.Font = new Font("Segoe UI", 9f);
        this.calActionsHangup.ForeColor = Color.Black;
        this.calActionsHangup.Image = global::UCClientUI.Properties.Resources.Hangup16;
        this.calActionsHangup.ImageAlign = ContentAlignment.MiddleLeft;
        this.calActionsHangup.Location = new Point(2, 150);
        this.calActionsHangup.Name = "calActionsHangup";
        this.calActionsHangup.Size = new Size(115, 27);
        this.calActionsHangup.TabIndex = 24;
        this.calActionsHangup.Text = "Hangup";
        this.calActionsHangup.TextAlign = ContentAlignment.MiddleLeft;
        this.calActionsHangup.TextImageRelation = TextImageRelation.ImageBeforeText;
        this.calActionsHangup.UseVisualStyleBackColor = false;
        // 
        // calActionsDigitH
        // 
        this.calActionsDigitH.Font = new Font("Segoe UI", 9f);
        this.calActionsDigitH.Image = global::UCClientUI.Properties.Resources.DigitH;
        this.calActionsDigitH.Location = new Point(78, 123);
        this.calActionsDigitH.Name = "calActionsDigitH";
        this.calActionsDigitH.Size = new Size(34, 24);
        this.calActionsDigitH.TabIndex = 23;
        // 
        // calActionsDigit0
        // 
        this.calActionsDigit0.Font = new Font("Segoe UI", 9f);
        this.calActionsDigit0.Image = global::UCClientUI.Properties.Resources.Digit0;
        this.calActionsDigit0.Location = new Point(42, 123);
        this.calActionsDigit0.Name = "calActionsDigit0";
        this.calActionsDigit0.Size = new Size(34, 24);
        this.calActionsDigit0.TabIndex = 22;
        // 
        // calActionsDigitS
        // 
        this.calActionsDigitS.Font = new Font("Segoe UI", 9f);
        this.calActionsDigitS.Image = global::UCClientUI.Properties.Resources.DigitS;
        this.calActionsDigitS.Location = new Point(7, 123);
        this.calActionsDigitS.Name = "calActionsDigitS";
        this.calActionsDigitS.Size = new Size(34, 24);
        this.calActionsDigitS.TabIndex = 21;
        // 
        // calActionsDigit9
        // 
        this.calActionsDigit9.Font = new Font("Segoe UI", 9f);
        this.calActionsDigit9.Image = global::UCClientUI.Properties.Resources.Digit9;
        this.calActionsDigit9.Location = new Point(78, 97);
        this.calActionsDigit9.Name = "calActionsDigit9";
        this.calActionsDigit9.Size = new Size(34, 24);
        this.calActionsDigit9.TabIndex = 20;
        // 
        // calActionsDigit8
        // 
        this.calActionsDigit8.Font = new Font("Segoe UI", 9f);
        this.calActionsDigit8.Image = global::UCClientUI.Properties.Resources.Digit8;
        this.calActionsDigit8.Location = new Point(42, 97);
        this.calActionsDigit8.Name = "calActionsDigit8";
        this.calActionsDigit8.Size = new Size(34, 24);
        this.calActionsDigit8.TabIndex = 19;
        // 
        // calActionsDigit7
        // 
        this.calActionsDigit7.Font = new Font("Segoe UI", 9f);
        this.calActionsDigit7.Image = global::UCClientUI.Properties.Resources.Digit7;
        this.calActionsDigit7.Location = new Point(7, 97);
        this.calActionsDigit7.Name = "calActionsDigit7";
        this.calActionsDigit7.Size = new Size(34, 24);
        this.calActionsDigit7.TabIndex = 18;
        // 
        // calActionsDigit6
        // 
        this.calActionsDigit6.Font = new Font("Segoe UI", 9f);
        this.calActionsDigit6.Image = global::UCClientUI.Properties.Resources.Digit6;
        this.calActionsDigit6.Location = new Point(79, 71);
        this.calActionsDigit6.Name = "calActionsDigit6";
        this.calActionsDigit6.Size = new Size(34, 24);
        this.calActionsDigit6.TabIndex = 17;
        // 
        // calActionsDigit5
        // 
        this.calActionsDigit5.Font = new Font("Segoe UI", 9f);
        this.calActionsDigit5.Image = global::UCClientUI.Properties.Resources.Digit5;
        this.calActionsDigit5.Location = new Point(43, 71);
        this.calActionsDigit5.Name = "calActionsDigit5";
        this.calActionsDigit5.Size = new Size(34, 24);
        this.calActionsDigit5.TabIndex = 16;
        // 
        // calActionsDigit4
        // 
        this.calActionsDigit4.Font = new Font("Segoe UI", 9f);
        this.calActionsDigit4.Image = global::UCClientUI.Properties.Resources.Digit4;
        this.calActionsDigit4.Location = new Point(8, 71);
        this.calActionsDigit4.Name = "calActionsDigit4";
        this.calActionsDigit4.Size = new Size(34, 24);
        this.calActionsDigit4.TabIndex = 15;
        // 
        // calActionsDigit3
        // 
        this.calActionsDigit3.Font = new Font("Segoe UI", 9f);
        this.calActionsDigit3.Image = global::UCClientUI.Properties.Resources.Digit3;
        this.calActionsDigit3.Location = new Point(79, 45);
        this.calActionsDigit3.Name = "calActionsDigit3";
        this.calActionsDigit3.Size = new Size(34, 24);
        this.calActionsDigit3.TabIndex = 14;
        // 
        // calActionsDigit2
        // 
        this.calActionsDigit2.Font = new Font("Segoe UI", 9f);
        this.calActionsDigit2.Image = global::UCClientUI.Properties.Resources.Digit2;
        this.calActionsDigit2.Location = new Point(43, 45);
        this.calActionsDigit2.Name = "calActionsDigit2";
        this.calActionsDigit2.Size = new Size(34, 24);
        this.calActionsDigit2.TabIndex = 13;
        // 
        // calActionsDigit1
        // 
        this.calActionsDigit1.Font = new Font("Segoe UI", 9f);
        this.calActionsDigit1.Image = global::UCClientUI.Properties.Resources.Digit1;
        this.calActionsDigit1.Location = new Point(8, 45);
        this.calActionsDigit1.Name = "calActionsDigit1";
        this.calActionsDigit1.Size = new Size(34, 24);
        this.calActionsDigit1.TabIndex = 12;
        // 
        // calActionActions
        // 
        this.calActionActions.BackColor = Color.White;
        this.calActionActions.Cursor = Cursors.Hand;
        this.calActionActions.FlatAppearance.BorderColor = Color.FromArgb(10, 0, 0, 0);
        this.calActionActions.FlatAppearance.BorderSize = 0;
        this.calActionActions.FlatAppearance.MouseDownBackColor = Color.White;
        this.calActionActions.FlatAppearance.MouseOverBackColor = Color.White;
        this.calActionActions.FlatStyle = FlatStyle.Flat;
        this.calActionActions.Font = new Font("Segoe UI", 9f);
        this.calActionActions.ForeColor = Color.Black;
        this.calActionActions.Image = global::UCClientUI.Properties.Resources.Back16;
        this.calActionActions.ImageAlign = ContentAlignment.MiddleLeft;
        this.calActionActions.Location = new Point(2, 192);
        this.calActionActions.Name = "calActionActions";
        this.calActionActions.Size = new Size(115, 27);
        this.calActionActions.TabIndex = 11;
        this.calActionActions.Text = "Actions";
        this.calActionActions.TextAlign = ContentAlignment.MiddleLeft;
        this.calActionActions.TextImageRelation = TextImageRelation.ImageBeforeText;
        this.calActionActions.UseVisualStyleBackColor = false;
        // 
        // Label5
        // 
        this.Label5.Font = new Font("Segoe UI", 9f, FontStyle.Bold);
        this.Label5.Location = new Point(20, 9);
        this.Label5.Name = "Label5";
        this.Label5.Size = new Size(80, 15);
        this.Label5.TabIndex = 0;
        this.Label5.Text = "Digits";
        this.Label5.TextAlign = ContentAlignment.TopCenter;
        // 
        // pnlInfo
        // 
        this.pnlInfo.Controls.Add(this.pnlInfo2);
        this.pnlInfo.Controls.Add(this.calNotes);
        this.pnlInfo.Location = new Point(100, 60);
        this.pnlInfo.Name = "pnlInfo";
        this.pnlInfo.Size = new Size(229, 107);
        this.pnlInfo.TabIndex = 15;
        // 
        // pnlInfo2
        // 
        this.pnlInfo2.ColumnCount = 2;
        this.pnlInfo2.ColumnStyles.Add(new ColumnStyle());
        this.pnlInfo2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
        this.pnlInfo2.Controls.Add(this.calType, 1, 4);
        this.pnlInfo2.Controls.Add(this.calTime, 1, 2);
        this.pnlInfo2.Controls.Add(this.calWeb, 1, 3);
        this.pnlInfo2.Controls.Add(this.calLocation, 1, 1);
        this.pnlInfo2.Controls.Add(this.Label1, 0, 1);
        this.pnlInfo2.Controls.Add(this.calTimeLabel, 0, 2);
        this.pnlInfo2.Controls.Add(this.calTypeLabel, 0, 4);
        this.pnlInfo2.Controls.Add(this.calWebLabel, 0, 3);
        this.pnlInfo2.Dock = DockStyle.Top;
        this.pnlInfo2.Location = new Point(0, 0);
        this.pnlInfo2.Name = "pnlInfo2";
        this.pnlInfo2.RowCount = 5;
        this.pnlInfo2.RowStyles.Add(new RowStyle(SizeType.Absolute, 4f));
        this.pnlInfo2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
        this.pnlInfo2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
        this.pnlInfo2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
        this.pnlInfo2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
        this.pnlInfo2.Size = new Size(229, 82);
        this.pnlInfo2.TabIndex = 13;
        // 
        // calType
        // 
        this.calType.AutoEllipsis = true;
        this.calType.Dock = DockStyle.Fill;
        this.calType.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.calType.ForeColor = SystemColors.ControlText;
        this.calType.Location = new Point(74, 64);
        this.calType.Name = "calType";
        this.calType.Size = new Size(152, 20);
        this.calType.TabIndex = 12;
        // 
        // calTime
        // 
        this.calTime.Dock = DockStyle.Fill;
        this.calTime.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.calTime.Location = new Point(74, 24);
        this.calTime.Name = "calTime";
        this.calTime.Size = new Size(152, 20);
        this.calTime.TabIndex = 7;
        // 
        // calWeb
        // 
        this.calWeb.AutoEllipsis = true;
        this.calWeb.Dock = DockStyle.Fill;
        this.calWeb.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.calWeb.ForeColor = SystemColors.ControlText;
        this.calWeb.Location = new Point(74, 44);
        this.calWeb.Name = "calWeb";
        this.calWeb.Size = new Size(152, 20);
        this.calWeb.TabIndex = 10;
        // 
        // calLocation
        // 
        this.calLocation.AutoEllipsis = true;
        this.calLocation.AutoSize = true;
        this.calLocation.Dock = DockStyle.Fill;
        this.calLocation.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.calLocation.ForeColor = SystemColors.ControlText;
        this.calLocation.Location = new Point(71, 4);
        this.calLocation.Margin = new Padding(0);
        this.calLocation.Name = "calLocation";
        this.calLocation.Size = new Size(158, 20);
        this.calLocation.TabIndex = 5;
        this.calLocation.Text = "(Unknown)";
        // 
        // Label1
        // 
        this.Label1.AutoSize = true;
        this.Label1.Dock = DockStyle.Fill;
        this.Label1.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.Label1.Location = new Point(3, 4);
        this.Label1.Name = "Label1";
        this.Label1.Size = new Size(65, 20);
        this.Label1.TabIndex = 2;
        this.Label1.Text = "Location:";
        // 
        // calTimeLabel
        // 
        this.calTimeLabel.AutoSize = true;
        this.calTimeLabel.Dock = DockStyle.Fill;
        this.calTimeLabel.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.calTimeLabel.Location = new Point(3, 24);
        this.calTimeLabel.Name = "calTimeLabel";
        this.calTimeLabel.Size = new Size(65, 20);
        this.calTimeLabel.TabIndex = 6;
        this.calTimeLabel.Text = "Local time:";
        // 
        // calTypeLabel
        // 
        this.calTypeLabel.AutoSize = true;
        this.calTypeLabel.Dock = DockStyle.Fill;
        this.calTypeLabel.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.calTypeLabel.Location = new Point(3, 64);
        this.calTypeLabel.Name = "calTypeLabel";
        this.calTypeLabel.Size = new Size(65, 20);
        this.calTypeLabel.TabIndex = 11;
        this.calTypeLabel.Text = "Type:";
        // 
        // calWebLabel
        // 
        this.calWebLabel.AutoSize = true;
        this.calWebLabel.Dock = DockStyle.Fill;
        this.calWebLabel.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.calWebLabel.Location = new Point(3, 44);
        this.calWebLabel.Name = "calWebLabel";
        this.calWebLabel.Size = new Size(65, 20);
        this.calWebLabel.TabIndex = 9;
        this.calWebLabel.Text = "Web site:";
        // 
        // calNotes
        // 
        this.calNotes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.calNotes.AutoEllipsis = true;
        this.calNotes.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.calNotes.Location = new Point(3, 83);
        this.calNotes.Name = "calNotes";
        this.calNotes.Size = new Size(220, 31);
        this.calNotes.TabIndex = 8;
        this.calNotes.UseMnemonic = false;
        // 
        // makTel
        // 
        this.makTel.Font = new Font("Segoe UI", 11.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.makTel.Location = new Point(83, 26);
        this.makTel.Name = "makTel";
        this.makTel.Size = new Size(231, 27);
        this.makTel.TabIndex = 12;
        // 
        // Label14
        // 
        this.Label14.Font = new Font("Segoe UI", 9f);
        this.Label14.Location = new Point(83, 60);
        this.Label14.Name = "Label14";
        this.Label14.Size = new Size(231, 76);
        this.Label14.TabIndex = 11;
        this.Label14.Text = "Enter the number to dial. This may include numbers (0-9), or extra symbols. (*, #)";
        // 
        // Label7
        // 
        this.Label7.AutoSize = true;
        this.Label7.Font = new Font("Segoe UI", 11.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.Label7.Location = new Point(7, 29);
        this.Label7.Name = "Label7";
        this.Label7.Size = new Size(66, 20);
        this.Label7.TabIndex = 10;
        this.Label7.Text = "&Number:";
        // 
        // pnlDial
        // 
        this.pnlDial.BackColor = Color.GhostWhite;
        this.pnlDial.Controls.Add(this.makTel);
        this.pnlDial.Controls.Add(this.Label7);
        this.pnlDial.Controls.Add(this.Label14);
        this.pnlDial.Location = new Point(0, 0);
        this.pnlDial.Name = "pnlDial";
        this.pnlDial.Size = new Size(328, 220);
        this.pnlDial.TabIndex = 15;
        // 
        // pnlMain
        // 
        this.pnlMain.Controls.Add(this.pnlCall);
        this.pnlMain.Controls.Add(this.pnlDial);
        this.pnlMain.Controls.Add(this.pnlTransparent);
        this.pnlMain.Dock = DockStyle.Fill;
        this.pnlMain.Location = new Point(0, 0);
        this.pnlMain.Name = "pnlMain";
        this.pnlMain.Size = new Size(450, 220);
        this.pnlMain.TabIndex = 28;
        // 
        // pnlTransparent
        // 
        this.pnlTransparent.BackColor = Color.FromArgb(238, 238, 238);
        this.pnlTransparent.Font = new Font("Segoe UI", 9f);
        this.pnlTransparent.ForeColor = Color.Black;
        this.pnlTransparent.Location = new Point(0, 185);
        this.pnlTransparent.Name = "pnlTransparent";
        this.pnlTransparent.ShowLine = true;
        this.pnlTransparent.Size = new Size(450, 35);
        this.pnlTransparent.TabIndex = 16;
        this.pnlTransparent.Visible = false;
        // 
        // CallPage
        // 
        this.AutoScaleDimensions = new SizeF(7f, 15f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.FromArgb(223, 223, 223);
        this.Controls.Add(this.pnlMain);
        this.Font = new Font("Segoe UI", 9f);
        this.Name = "CallPage";
        this.Size = new Size(450, 220);
        this.pnlCall.ResumeLayout(false);
        this.pnlLocal.ResumeLayout(false);
        this.pnlLocal.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)this.calRecordPic).EndInit();
        this.pnlPicture.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)this.calPicture).EndInit();
        this.callContact.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)this.calContactPic).EndInit();
        this.calActionsPanel.ResumeLayout(false);
        this.calDigitsPanel.ResumeLayout(false);
        this.pnlInfo.ResumeLayout(false);
        this.pnlInfo2.ResumeLayout(false);
        this.pnlInfo2.PerformLayout();
        this.pnlDial.ResumeLayout(false);
        this.pnlDial.PerformLayout();
        this.pnlMain.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    internal Panel pnlCall;
    internal Panel calActionsPanel;
    internal Button calActionDigits;
    internal Button calAction8;
    internal Button calAction7;
    internal Button calAction6;
    internal Button calAction5;
    internal Button calAction4;
    internal Button calAction3;
    internal Button calAction2;
    internal Button calAction1;
    internal Label Label4;
    internal Panel calDigitsPanel;
    internal Button calActionsHangup;
    internal Label calActionsDigitH;
    internal Label calActionsDigit0;
    internal Label calActionsDigitS;
    internal Label calActionsDigit9;
    internal Label calActionsDigit8;
    internal Label calActionsDigit7;
    internal Label calActionsDigit6;
    internal Label calActionsDigit5;
    internal Label calActionsDigit4;
    internal Label calActionsDigit3;
    internal Label calActionsDigit2;
    internal Label calActionsDigit1;
    internal Button calActionActions;
    internal Label Label5;
    internal Panel callContact;
    internal PictureBox calContactPic;
    internal Label calContactTel;
    internal Label calContactName;
    internal Panel pnlInfo;
    internal Label calLocation;
    internal Label Label1;
    internal Panel pnlPicture;
    internal PictureBox calPicture;
    internal Label calLocal;
    internal Label calLocalLabel;
    internal TextBox makTel;
    internal Label Label14;
    internal Label Label7;
    internal Panel pnlDial;
    internal ctlTransparent pnlTransparent;
    internal Panel pnlLocal;
    internal Label VLine;
    internal Label HLine1;
    internal Label HLine2;
    internal Button btnCallLeft;
    internal Button btnCallRight;
    internal Label calDirection;
    internal Label Label8;
    internal Label calDuration;
    internal Label conState;
    internal Label calTime;
    internal Label calTimeLabel;
    internal Label calNotes;
    internal PictureBox calRecordPic;
    internal Label calWeb;
    internal Label calWebLabel;
    internal Label calType;
    internal Label calTypeLabel;
    internal Panel pnlMain;
    internal TableLayoutPanel pnlInfo2;
    internal Button calAction9;
}
}
