using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace UCClientUI
{
    public partial class frmEdit : Form
    {
        internal System.Windows.Forms.TableLayoutPanel TableLayoutPanel1;
        internal System.Windows.Forms.Button OK_Button;
        internal System.Windows.Forms.Button Cancel_Button;
        internal Panel pnlPVPage;
        internal TextBox txtTitle;
        internal Label Label3;
        internal Label Label5;
        internal TextBox txtDDI;
        internal Label Label1;
        internal Label Label4;
        internal TextBox txtColSize;
        internal Label Label2;
        internal Panel pnlRssPage;
        internal Label Label6;
        internal TextBox txtRssUrl;
        internal Label Label7;
        internal TextBox txtRssTitle;
        internal Label Label10;
        internal Panel pnlExtensionPage;
        internal TextBox txtEName;
        internal Label Label9;
        internal TextBox txtEDDI;
        internal Label Label12;
        internal TextBox txtEShortname;
        internal Label Label13;
        internal TextBox txtEDepartment;
        internal Label Label8;
        internal Panel pnlDialingRule;
        internal RadioButton chkManual;
        internal RadioButton chkAuto;
        internal DataGridView grdDialing;
        internal DataGridViewTextBoxColumn Column2;
        internal DataGridViewTextBoxColumn Column8;
        internal DataGridViewCheckBoxColumn Column1;
        internal Label Label11;
        internal TextBox txtTest;
        internal Label Label14;
        internal Button btnDial;
        internal ComboBox cmbEAvailability;
        internal TextBox txtENotes;
        internal Label Label17;
        internal Label Label16;
        internal TextBox txtEMessage;
        internal Label Label15;
        internal Panel pnlAvailabilityEnter;
        internal TextBox txtAState;
        internal Label Label20;
        internal Label Label18;
        internal DataGridView grdAvailability;
        internal Button btnAvailEdit;
        internal Button btnAvailRemove;
        internal Button btnAvailAdd;
        internal Button btnAvailDown;
        internal Button btnAvailUp;
        internal DataGridViewImageColumn DataGridViewImageColumn8;
        internal DataGridViewTextBoxColumn DataGridViewTextBoxColumn19;
        internal DataGridViewTextBoxColumn DataGridViewTextBoxColumn21;
        internal Panel pnlAvailabilityAction;
        internal Label AAExplain;
        internal TextBox AATextbox;
        internal Label AALabel;
        internal Label Label24;
        internal ComboBox cmbAvailAction;
        internal TextBox AATextbox2;
        internal ComboBox AACombo;
        internal Label AALabel2;
        internal ComboBox cmbDevice;
        internal Panel pnlUserPage;
        internal ComboBox cmbUAvailability;
        internal TextBox txtUNotes;
        internal Label Label19;
        internal Label Label21;
        internal TextBox txtUMessage;
        internal Label Label22;
        internal TextBox txtUDepartment;
        internal Label Label23;
        internal TextBox txtUName;
        internal Label Label25;
        internal TextBox txtUDeskphone;
        internal Label Label26;
        internal TextBox txtUShortName;
        internal Label Label27;
        internal TextBox txtUEmail;
        internal Label Label30;
        internal TextBox txtUMobile;
        internal Label Label29;
        internal TextBox txtUDeskphone2;
        internal Label Label28;
        internal ComboBox cmbUCurrentTel;
        internal Label Label31;
        internal Panel pnlDialingHelpers;
        internal Label Label34;
        internal TableLayoutPanel TableLayoutPanel2;
        internal Button btnIENative;
        internal Button btnLync;
        internal Button btnCallTo;
        internal Button btnTapiRequest;
        internal Button btnTapiDriver;
        internal Button btnOpera;
        internal Button btnFirefox;
        internal Button btnChrome;
        internal Button btnEdge;
        internal Label lLync;
        internal Label Label47;
        internal Label Label45;
        internal Label Label43;
        internal Label Label39;
        internal Label Label37;
        internal Label Label35;
        internal Label Label32;
        internal Label Pic1;
        internal Label Label38;
        internal Label Label36;
        internal Label Label33;
        internal Label Label44;
        internal Label Label40;
        internal Label Label50;
        internal Label Label48;
        internal Label lPicLync;
        internal Label label42;
        internal Label label41;
        internal Button btnCertificate;
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.OK_Button = new System.Windows.Forms.Button();
            this.Cancel_Button = new System.Windows.Forms.Button();
            this.pnlPVPage = new System.Windows.Forms.Panel();
            this.Label4 = new System.Windows.Forms.Label();
            this.txtColSize = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.txtDDI = new System.Windows.Forms.TextBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.pnlAvailabilityAction = new System.Windows.Forms.Panel();
            this.AALabel2 = new System.Windows.Forms.Label();
            this.AACombo = new System.Windows.Forms.ComboBox();
            this.cmbAvailAction = new System.Windows.Forms.ComboBox();
            this.AATextbox = new System.Windows.Forms.TextBox();
            this.AALabel = new System.Windows.Forms.Label();
            this.Label24 = new System.Windows.Forms.Label();
            this.AAExplain = new System.Windows.Forms.Label();
            this.AATextbox2 = new System.Windows.Forms.TextBox();
            this.cmbDevice = new System.Windows.Forms.ComboBox();
            this.pnlRssPage = new System.Windows.Forms.Panel();
            this.Label6 = new System.Windows.Forms.Label();
            this.txtRssUrl = new System.Windows.Forms.TextBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.txtRssTitle = new System.Windows.Forms.TextBox();
            this.Label10 = new System.Windows.Forms.Label();
            this.pnlExtensionPage = new System.Windows.Forms.Panel();
            this.cmbEAvailability = new System.Windows.Forms.ComboBox();
            this.txtENotes = new System.Windows.Forms.TextBox();
            this.Label17 = new System.Windows.Forms.Label();
            this.Label16 = new System.Windows.Forms.Label();
            this.txtEMessage = new System.Windows.Forms.TextBox();
            this.Label15 = new System.Windows.Forms.Label();
            this.txtEDepartment = new System.Windows.Forms.TextBox();
            this.Label8 = new System.Windows.Forms.Label();
            this.txtEName = new System.Windows.Forms.TextBox();
            this.Label9 = new System.Windows.Forms.Label();
            this.txtEDDI = new System.Windows.Forms.TextBox();
            this.Label12 = new System.Windows.Forms.Label();
            this.txtEShortname = new System.Windows.Forms.TextBox();
            this.Label13 = new System.Windows.Forms.Label();
            this.pnlDialingRule = new System.Windows.Forms.Panel();
            this.btnDial = new System.Windows.Forms.Button();
            this.Label11 = new System.Windows.Forms.Label();
            this.Label14 = new System.Windows.Forms.Label();
            this.grdDialing = new System.Windows.Forms.DataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.chkManual = new System.Windows.Forms.RadioButton();
            this.chkAuto = new System.Windows.Forms.RadioButton();
            this.txtTest = new System.Windows.Forms.TextBox();
            this.pnlAvailabilityEnter = new System.Windows.Forms.Panel();
            this.btnAvailDown = new System.Windows.Forms.Button();
            this.btnAvailUp = new System.Windows.Forms.Button();
            this.Label18 = new System.Windows.Forms.Label();
            this.grdAvailability = new System.Windows.Forms.DataGridView();
            this.DataGridViewImageColumn8 = new System.Windows.Forms.DataGridViewImageColumn();
            this.DataGridViewTextBoxColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAvailEdit = new System.Windows.Forms.Button();
            this.btnAvailRemove = new System.Windows.Forms.Button();
            this.btnAvailAdd = new System.Windows.Forms.Button();
            this.txtAState = new System.Windows.Forms.TextBox();
            this.Label20 = new System.Windows.Forms.Label();
            this.pnlUserPage = new System.Windows.Forms.Panel();
            this.cmbUCurrentTel = new System.Windows.Forms.ComboBox();
            this.Label31 = new System.Windows.Forms.Label();
            this.txtUEmail = new System.Windows.Forms.TextBox();
            this.Label30 = new System.Windows.Forms.Label();
            this.txtUMobile = new System.Windows.Forms.TextBox();
            this.Label29 = new System.Windows.Forms.Label();
            this.txtUDeskphone2 = new System.Windows.Forms.TextBox();
            this.Label28 = new System.Windows.Forms.Label();
            this.cmbUAvailability = new System.Windows.Forms.ComboBox();
            this.txtUNotes = new System.Windows.Forms.TextBox();
            this.Label19 = new System.Windows.Forms.Label();
            this.Label21 = new System.Windows.Forms.Label();
            this.txtUMessage = new System.Windows.Forms.TextBox();
            this.Label22 = new System.Windows.Forms.Label();
            this.txtUDepartment = new System.Windows.Forms.TextBox();
            this.Label23 = new System.Windows.Forms.Label();
            this.txtUName = new System.Windows.Forms.TextBox();
            this.Label25 = new System.Windows.Forms.Label();
            this.txtUDeskphone = new System.Windows.Forms.TextBox();
            this.Label26 = new System.Windows.Forms.Label();
            this.txtUShortName = new System.Windows.Forms.TextBox();
            this.Label27 = new System.Windows.Forms.Label();
            this.pnlDialingHelpers = new System.Windows.Forms.Panel();
            this.TableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.btnCertificate = new System.Windows.Forms.Button();
            this.Label50 = new System.Windows.Forms.Label();
            this.Label48 = new System.Windows.Forms.Label();
            this.lPicLync = new System.Windows.Forms.Label();
            this.Label44 = new System.Windows.Forms.Label();
            this.Label40 = new System.Windows.Forms.Label();
            this.Label38 = new System.Windows.Forms.Label();
            this.Label36 = new System.Windows.Forms.Label();
            this.Label33 = new System.Windows.Forms.Label();
            this.Pic1 = new System.Windows.Forms.Label();
            this.btnLync = new System.Windows.Forms.Button();
            this.btnCallTo = new System.Windows.Forms.Button();
            this.btnTapiRequest = new System.Windows.Forms.Button();
            this.btnTapiDriver = new System.Windows.Forms.Button();
            this.btnOpera = new System.Windows.Forms.Button();
            this.btnFirefox = new System.Windows.Forms.Button();
            this.btnChrome = new System.Windows.Forms.Button();
            this.btnEdge = new System.Windows.Forms.Button();
            this.lLync = new System.Windows.Forms.Label();
            this.Label47 = new System.Windows.Forms.Label();
            this.Label45 = new System.Windows.Forms.Label();
            this.Label43 = new System.Windows.Forms.Label();
            this.Label39 = new System.Windows.Forms.Label();
            this.Label37 = new System.Windows.Forms.Label();
            this.Label35 = new System.Windows.Forms.Label();
            this.Label32 = new System.Windows.Forms.Label();
            this.Label34 = new System.Windows.Forms.Label();
            this.btnIENative = new System.Windows.Forms.Button();
            this.TableLayoutPanel1.SuspendLayout();
            this.pnlPVPage.SuspendLayout();
            this.pnlAvailabilityAction.SuspendLayout();
            this.pnlRssPage.SuspendLayout();
            this.pnlExtensionPage.SuspendLayout();
            this.pnlDialingRule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.grdDialing).BeginInit();
            this.pnlAvailabilityEnter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.grdAvailability).BeginInit();
            this.pnlUserPage.SuspendLayout();
            this.pnlDialingHelpers.SuspendLayout();
            this.TableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            //TableLayoutPanel1
            // 
            this.TableLayoutPanel1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.TableLayoutPanel1.ColumnCount = 2;
            this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            this.TableLayoutPanel1.Controls.Add(this.OK_Button, 0, 0);
            this.TableLayoutPanel1.Controls.Add(this.Cancel_Button, 1, 0);
            this.TableLayoutPanel1.Location = new System.Drawing.Point(170, 360);
            this.TableLayoutPanel1.Name = "TableLayoutPanel1";
            this.TableLayoutPanel1.RowCount = 1;
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            this.TableLayoutPanel1.Size = new System.Drawing.Size(219, 33);
            this.TableLayoutPanel1.TabIndex = 0;
            // 
            //OK_Button
            // 
            this.OK_Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OK_Button.Location = new System.Drawing.Point(3, 3);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Size = new System.Drawing.Size(103, 27);
            this.OK_Button.TabIndex = 6;
            this.OK_Button.Text = "OK";
            // 
            //Cancel_Button
            // 
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel_Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Cancel_Button.Location = new System.Drawing.Point(112, 3);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new System.Drawing.Size(104, 27);
            this.Cancel_Button.TabIndex = 7;
            this.Cancel_Button.Text = "Cancel";
            // 
            //pnlPVPage
            // 
            this.pnlPVPage.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.pnlPVPage.Controls.Add(this.Label4);
            this.pnlPVPage.Controls.Add(this.txtColSize);
            this.pnlPVPage.Controls.Add(this.Label2);
            this.pnlPVPage.Controls.Add(this.Label5);
            this.pnlPVPage.Controls.Add(this.txtDDI);
            this.pnlPVPage.Controls.Add(this.Label1);
            this.pnlPVPage.Controls.Add(this.txtTitle);
            this.pnlPVPage.Controls.Add(this.Label3);
            this.pnlPVPage.Location = new System.Drawing.Point(-1, -1);
            this.pnlPVPage.Name = "pnlPVPage";
            this.pnlPVPage.Size = new System.Drawing.Size(400, 220);
            this.pnlPVPage.TabIndex = 2;
            this.pnlPVPage.Visible = false;
            // 
            //Label4
            // 
            this.Label4.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.Label4.BackColor = System.Drawing.Color.Transparent;
            this.Label4.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label4.Location = new System.Drawing.Point(113, 81);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(273, 42);
            this.Label4.TabIndex = 72;
            this.Label4.Text = "Enter the number of columns to display (or leave blank for automatic sizing)";
            this.Label4.UseMnemonic = false;
            // 
            //txtColSize
            // 
            this.txtColSize.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtColSize.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.txtColSize.Location = new System.Drawing.Point(117, 50);
            this.txtColSize.Name = "txtColSize";
            this.txtColSize.Size = new System.Drawing.Size(264, 23);
            this.txtColSize.TabIndex = 3;
            // 
            //Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.BackColor = System.Drawing.Color.Transparent;
            this.Label2.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label2.Location = new System.Drawing.Point(8, 53);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(58, 15);
            this.Label2.TabIndex = 2;
            this.Label2.Text = "&Columns:";
            // 
            //Label5
            // 
            this.Label5.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.Label5.BackColor = System.Drawing.Color.Transparent;
            this.Label5.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label5.Location = new System.Drawing.Point(113, 158);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(268, 36);
            this.Label5.TabIndex = 4;
            this.Label5.Text = "Enter a DDI number to automatically switch to this page";
            // 
            //txtDDI
            // 
            this.txtDDI.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtDDI.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.txtDDI.Location = new System.Drawing.Point(117, 128);
            this.txtDDI.Name = "txtDDI";
            this.txtDDI.Size = new System.Drawing.Size(264, 23);
            this.txtDDI.TabIndex = 5;
            // 
            //Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.BackColor = System.Drawing.Color.Transparent;
            this.Label1.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label1.Location = new System.Drawing.Point(8, 132);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(74, 15);
            this.Label1.TabIndex = 4;
            this.Label1.Text = "&DDI number:";
            // 
            //txtTitle
            // 
            this.txtTitle.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtTitle.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.txtTitle.Location = new System.Drawing.Point(117, 16);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(264, 23);
            this.txtTitle.TabIndex = 1;
            // 
            //Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.BackColor = System.Drawing.Color.Transparent;
            this.Label3.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label3.Location = new System.Drawing.Point(8, 20);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(33, 15);
            this.Label3.TabIndex = 0;
            this.Label3.Text = "&Title:";
            // 
            //pnlAvailabilityAction
            // 
            this.pnlAvailabilityAction.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.pnlAvailabilityAction.Controls.Add(this.AALabel2);
            this.pnlAvailabilityAction.Controls.Add(this.AACombo);
            this.pnlAvailabilityAction.Controls.Add(this.cmbAvailAction);
            this.pnlAvailabilityAction.Controls.Add(this.AATextbox);
            this.pnlAvailabilityAction.Controls.Add(this.AALabel);
            this.pnlAvailabilityAction.Controls.Add(this.Label24);
            this.pnlAvailabilityAction.Controls.Add(this.AAExplain);
            this.pnlAvailabilityAction.Controls.Add(this.AATextbox2);
            this.pnlAvailabilityAction.Controls.Add(this.cmbDevice);
            this.pnlAvailabilityAction.Location = new System.Drawing.Point(0, 0);
            this.pnlAvailabilityAction.Name = "pnlAvailabilityAction";
            this.pnlAvailabilityAction.Size = new System.Drawing.Size(400, 181);
            this.pnlAvailabilityAction.TabIndex = 73;
            this.pnlAvailabilityAction.Visible = false;
            // 
            //AALabel2
            // 
            this.AALabel2.AutoSize = true;
            this.AALabel2.BackColor = System.Drawing.Color.Transparent;
            this.AALabel2.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.AALabel2.Location = new System.Drawing.Point(8, 86);
            this.AALabel2.Name = "AALabel2";
            this.AALabel2.Size = new System.Drawing.Size(0, 15);
            this.AALabel2.TabIndex = 75;
            // 
            //AACombo
            // 
            this.AACombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AACombo.FormattingEnabled = true;
            this.AACombo.Location = new System.Drawing.Point(117, 83);
            this.AACombo.Name = "AACombo";
            this.AACombo.Size = new System.Drawing.Size(124, 23);
            this.AACombo.TabIndex = 74;
            // 
            //cmbAvailAction
            // 
            this.cmbAvailAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAvailAction.FormattingEnabled = true;
            this.cmbAvailAction.Location = new System.Drawing.Point(117, 16);
            this.cmbAvailAction.Name = "cmbAvailAction";
            this.cmbAvailAction.Size = new System.Drawing.Size(264, 23);
            this.cmbAvailAction.TabIndex = 1;
            // 
            //AATextbox
            // 
            this.AATextbox.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.AATextbox.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.AATextbox.Location = new System.Drawing.Point(117, 83);
            this.AATextbox.Name = "AATextbox";
            this.AATextbox.Size = new System.Drawing.Size(264, 23);
            this.AATextbox.TabIndex = 3;
            // 
            //AALabel
            // 
            this.AALabel.AutoSize = true;
            this.AALabel.BackColor = System.Drawing.Color.Transparent;
            this.AALabel.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.AALabel.Location = new System.Drawing.Point(8, 53);
            this.AALabel.Name = "AALabel";
            this.AALabel.Size = new System.Drawing.Size(0, 15);
            this.AALabel.TabIndex = 2;
            // 
            //Label24
            // 
            this.Label24.AutoSize = true;
            this.Label24.BackColor = System.Drawing.Color.Transparent;
            this.Label24.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label24.Location = new System.Drawing.Point(8, 20);
            this.Label24.Name = "Label24";
            this.Label24.Size = new System.Drawing.Size(45, 15);
            this.Label24.TabIndex = 0;
            this.Label24.Text = "&Action:";
            // 
            //AAExplain
            // 
            this.AAExplain.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.AAExplain.BackColor = System.Drawing.Color.Transparent;
            this.AAExplain.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.AAExplain.Location = new System.Drawing.Point(114, 134);
            this.AAExplain.Name = "AAExplain";
            this.AAExplain.Size = new System.Drawing.Size(267, 46);
            this.AAExplain.TabIndex = 72;
            this.AAExplain.Text = "Enter the number of columns to display (or leave blank for automatic sizing)";
            this.AAExplain.UseMnemonic = false;
            // 
            //AATextbox2
            // 
            this.AATextbox2.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.AATextbox2.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.AATextbox2.Location = new System.Drawing.Point(117, 83);
            this.AATextbox2.Multiline = true;
            this.AATextbox2.Name = "AATextbox2";
            this.AATextbox2.Size = new System.Drawing.Size(264, 45);
            this.AATextbox2.TabIndex = 73;
            // 
            //cmbDevice
            // 
            this.cmbDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDevice.FormattingEnabled = true;
            this.cmbDevice.Location = new System.Drawing.Point(117, 50);
            this.cmbDevice.Name = "cmbDevice";
            this.cmbDevice.Size = new System.Drawing.Size(264, 23);
            this.cmbDevice.TabIndex = 76;
            // 
            //pnlRssPage
            // 
            this.pnlRssPage.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.pnlRssPage.Controls.Add(this.Label6);
            this.pnlRssPage.Controls.Add(this.txtRssUrl);
            this.pnlRssPage.Controls.Add(this.Label7);
            this.pnlRssPage.Controls.Add(this.txtRssTitle);
            this.pnlRssPage.Controls.Add(this.Label10);
            this.pnlRssPage.Location = new System.Drawing.Point(0, 0);
            this.pnlRssPage.Name = "pnlRssPage";
            this.pnlRssPage.Size = new System.Drawing.Size(400, 128);
            this.pnlRssPage.TabIndex = 3;
            this.pnlRssPage.Visible = false;
            // 
            //Label6
            // 
            this.Label6.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.Label6.BackColor = System.Drawing.Color.Transparent;
            this.Label6.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label6.Location = new System.Drawing.Point(113, 81);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(273, 42);
            this.Label6.TabIndex = 72;
            this.Label6.Text = "Enter the URL of the RSS feed to show.";
            this.Label6.UseMnemonic = false;
            // 
            //txtRssUrl
            // 
            this.txtRssUrl.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtRssUrl.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.txtRssUrl.Location = new System.Drawing.Point(117, 50);
            this.txtRssUrl.Name = "txtRssUrl";
            this.txtRssUrl.Size = new System.Drawing.Size(264, 23);
            this.txtRssUrl.TabIndex = 3;
            // 
            //Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.BackColor = System.Drawing.Color.Transparent;
            this.Label7.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label7.Location = new System.Drawing.Point(8, 53);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(31, 15);
            this.Label7.TabIndex = 2;
            this.Label7.Text = "&URL:";
            // 
            //txtRssTitle
            // 
            this.txtRssTitle.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtRssTitle.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.txtRssTitle.Location = new System.Drawing.Point(117, 16);
            this.txtRssTitle.Name = "txtRssTitle";
            this.txtRssTitle.Size = new System.Drawing.Size(264, 23);
            this.txtRssTitle.TabIndex = 1;
            // 
            //Label10
            // 
            this.Label10.AutoSize = true;
            this.Label10.BackColor = System.Drawing.Color.Transparent;
            this.Label10.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label10.Location = new System.Drawing.Point(8, 20);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(33, 15);
            this.Label10.TabIndex = 0;
            this.Label10.Text = "&Title:";
            // 
            //pnlExtensionPage
            // 
            this.pnlExtensionPage.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.pnlExtensionPage.Controls.Add(this.cmbEAvailability);
            this.pnlExtensionPage.Controls.Add(this.txtENotes);
            this.pnlExtensionPage.Controls.Add(this.Label17);
            this.pnlExtensionPage.Controls.Add(this.Label16);
            this.pnlExtensionPage.Controls.Add(this.txtEMessage);
            this.pnlExtensionPage.Controls.Add(this.Label15);
            this.pnlExtensionPage.Controls.Add(this.txtEDepartment);
            this.pnlExtensionPage.Controls.Add(this.Label8);
            this.pnlExtensionPage.Controls.Add(this.txtEName);
            this.pnlExtensionPage.Controls.Add(this.Label9);
            this.pnlExtensionPage.Controls.Add(this.txtEDDI);
            this.pnlExtensionPage.Controls.Add(this.Label12);
            this.pnlExtensionPage.Controls.Add(this.txtEShortname);
            this.pnlExtensionPage.Controls.Add(this.Label13);
            this.pnlExtensionPage.Location = new System.Drawing.Point(0, 0);
            this.pnlExtensionPage.Name = "pnlExtensionPage";
            this.pnlExtensionPage.Size = new System.Drawing.Size(400, 258);
            this.pnlExtensionPage.TabIndex = 73;
            this.pnlExtensionPage.Visible = false;
            // 
            //cmbEAvailability
            // 
            this.cmbEAvailability.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEAvailability.FormattingEnabled = true;
            this.cmbEAvailability.Location = new System.Drawing.Point(117, 131);
            this.cmbEAvailability.Name = "cmbEAvailability";
            this.cmbEAvailability.Size = new System.Drawing.Size(269, 23);
            this.cmbEAvailability.TabIndex = 8;
            // 
            //txtENotes
            // 
            this.txtENotes.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtENotes.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.txtENotes.Location = new System.Drawing.Point(117, 185);
            this.txtENotes.Multiline = true;
            this.txtENotes.Name = "txtENotes";
            this.txtENotes.Size = new System.Drawing.Size(269, 60);
            this.txtENotes.TabIndex = 12;
            // 
            //Label17
            // 
            this.Label17.AutoSize = true;
            this.Label17.BackColor = System.Drawing.Color.Transparent;
            this.Label17.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label17.Location = new System.Drawing.Point(8, 189);
            this.Label17.Name = "Label17";
            this.Label17.Size = new System.Drawing.Size(41, 15);
            this.Label17.TabIndex = 11;
            this.Label17.Text = "N&otes:";
            // 
            //Label16
            // 
            this.Label16.AutoSize = true;
            this.Label16.BackColor = System.Drawing.Color.Transparent;
            this.Label16.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label16.Location = new System.Drawing.Point(8, 162);
            this.Label16.Name = "Label16";
            this.Label16.Size = new System.Drawing.Size(77, 15);
            this.Label16.TabIndex = 9;
            this.Label16.Text = "&Absence text:";
            // 
            //txtEMessage
            // 
            this.txtEMessage.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtEMessage.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.txtEMessage.Location = new System.Drawing.Point(117, 158);
            this.txtEMessage.Name = "txtEMessage";
            this.txtEMessage.Size = new System.Drawing.Size(269, 23);
            this.txtEMessage.TabIndex = 10;
            // 
            //Label15
            // 
            this.Label15.AutoSize = true;
            this.Label15.BackColor = System.Drawing.Color.Transparent;
            this.Label15.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label15.Location = new System.Drawing.Point(8, 135);
            this.Label15.Name = "Label15";
            this.Label15.Size = new System.Drawing.Size(68, 15);
            this.Label15.TabIndex = 7;
            this.Label15.Text = "&Availability:";
            // 
            //txtEDepartment
            // 
            this.txtEDepartment.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtEDepartment.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.txtEDepartment.Location = new System.Drawing.Point(117, 75);
            this.txtEDepartment.Name = "txtEDepartment";
            this.txtEDepartment.Size = new System.Drawing.Size(269, 23);
            this.txtEDepartment.TabIndex = 4;
            // 
            //Label8
            // 
            this.Label8.AutoSize = true;
            this.Label8.BackColor = System.Drawing.Color.Transparent;
            this.Label8.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label8.Location = new System.Drawing.Point(8, 78);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(73, 15);
            this.Label8.TabIndex = 3;
            this.Label8.Text = "&Department:";
            // 
            //txtEName
            // 
            this.txtEName.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtEName.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.txtEName.Location = new System.Drawing.Point(117, 46);
            this.txtEName.Name = "txtEName";
            this.txtEName.Size = new System.Drawing.Size(269, 23);
            this.txtEName.TabIndex = 3;
            // 
            //Label9
            // 
            this.Label9.AutoSize = true;
            this.Label9.BackColor = System.Drawing.Color.Transparent;
            this.Label9.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label9.Location = new System.Drawing.Point(8, 49);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(42, 15);
            this.Label9.TabIndex = 2;
            this.Label9.Text = "&Name:";
            // 
            //txtEDDI
            // 
            this.txtEDDI.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtEDDI.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.txtEDDI.Location = new System.Drawing.Point(117, 103);
            this.txtEDDI.Name = "txtEDDI";
            this.txtEDDI.Size = new System.Drawing.Size(269, 23);
            this.txtEDDI.TabIndex = 6;
            // 
            //Label12
            // 
            this.Label12.AutoSize = true;
            this.Label12.BackColor = System.Drawing.Color.Transparent;
            this.Label12.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label12.Location = new System.Drawing.Point(8, 107);
            this.Label12.Name = "Label12";
            this.Label12.Size = new System.Drawing.Size(74, 15);
            this.Label12.TabIndex = 5;
            this.Label12.Text = "&DDI number:";
            // 
            //txtEShortname
            // 
            this.txtEShortname.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtEShortname.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.txtEShortname.Location = new System.Drawing.Point(117, 16);
            this.txtEShortname.Name = "txtEShortname";
            this.txtEShortname.ReadOnly = true;
            this.txtEShortname.Size = new System.Drawing.Size(123, 23);
            this.txtEShortname.TabIndex = 1;
            // 
            //Label13
            // 
            this.Label13.AutoSize = true;
            this.Label13.BackColor = System.Drawing.Color.Transparent;
            this.Label13.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label13.Location = new System.Drawing.Point(8, 20);
            this.Label13.Name = "Label13";
            this.Label13.Size = new System.Drawing.Size(54, 15);
            this.Label13.TabIndex = 0;
            this.Label13.Text = "N&umber:";
            // 
            //pnlDialingRule
            // 
            this.pnlDialingRule.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.pnlDialingRule.Controls.Add(this.btnDial);
            this.pnlDialingRule.Controls.Add(this.Label11);
            this.pnlDialingRule.Controls.Add(this.Label14);
            this.pnlDialingRule.Controls.Add(this.grdDialing);
            this.pnlDialingRule.Controls.Add(this.chkManual);
            this.pnlDialingRule.Controls.Add(this.chkAuto);
            this.pnlDialingRule.Controls.Add(this.txtTest);
            this.pnlDialingRule.Location = new System.Drawing.Point(0, 0);
            this.pnlDialingRule.Name = "pnlDialingRule";
            this.pnlDialingRule.Size = new System.Drawing.Size(400, 284);
            this.pnlDialingRule.TabIndex = 73;
            this.pnlDialingRule.Visible = false;
            // 
            //btnDial
            // 
            this.btnDial.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btnDial.Enabled = false;
            this.btnDial.Image = global::UCClientUI.Properties.Resources.Hide16;
            this.btnDial.Location = new System.Drawing.Point(364, 252);
            this.btnDial.Name = "btnDial";
            this.btnDial.Size = new System.Drawing.Size(21, 21);
            this.btnDial.TabIndex = 70;
            this.btnDial.UseVisualStyleBackColor = true;
            // 
            //Label11
            // 
            this.Label11.BackColor = System.Drawing.Color.Transparent;
            this.Label11.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label11.Location = new System.Drawing.Point(11, 10);
            this.Label11.Name = "Label11";
            this.Label11.Size = new System.Drawing.Size(370, 54);
            this.Label11.TabIndex = 69;
            this.Label11.Text = "Use the grid below to enter \'Regular Expressions\' to either detect or exclude tel" + "ephone numbers from being recognized.";
            this.Label11.UseMnemonic = false;
            // 
            //Label14
            // 
            this.Label14.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.Label14.AutoSize = true;
            this.Label14.BackColor = System.Drawing.Color.Transparent;
            this.Label14.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label14.Location = new System.Drawing.Point(11, 254);
            this.Label14.Name = "Label14";
            this.Label14.Size = new System.Drawing.Size(31, 15);
            this.Label14.TabIndex = 67;
            this.Label14.Text = "&Test:";
            // 
            //grdDialing
            // 
            this.grdDialing.AllowUserToResizeRows = false;
            DataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.grdDialing.AlternatingRowsDefaultCellStyle = DataGridViewCellStyle3;
            this.grdDialing.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.grdDialing.BackgroundColor = System.Drawing.Color.White;
            this.grdDialing.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.grdDialing.ColumnHeadersHeight = 25;
            this.grdDialing.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdDialing.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.Column2, this.Column8, this.Column1 });
            this.grdDialing.Location = new System.Drawing.Point(14, 116);
            this.grdDialing.MultiSelect = false;
            this.grdDialing.Name = "grdDialing";
            this.grdDialing.RowHeadersWidth = 24;
            this.grdDialing.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdDialing.Size = new System.Drawing.Size(372, 128);
            this.grdDialing.TabIndex = 56;
            // 
            //Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.HeaderText = "Name";
            this.Column2.Name = "Column2";
            // 
            //Column8
            // 
            this.Column8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column8.HeaderText = "Expression";
            this.Column8.Name = "Column8";
            // 
            //Column1
            // 
            this.Column1.FalseValue = "0";
            this.Column1.HeaderText = "Exclude";
            this.Column1.Name = "Column1";
            this.Column1.TrueValue = "1";
            // 
            //chkManual
            // 
            this.chkManual.AutoSize = true;
            this.chkManual.Location = new System.Drawing.Point(14, 90);
            this.chkManual.Name = "chkManual";
            this.chkManual.Size = new System.Drawing.Size(129, 19);
            this.chkManual.TabIndex = 1;
            this.chkManual.Text = "Use only these rules";
            this.chkManual.UseVisualStyleBackColor = true;
            // 
            //chkAuto
            // 
            this.chkAuto.AutoSize = true;
            this.chkAuto.Checked = true;
            this.chkAuto.Location = new System.Drawing.Point(14, 68);
            this.chkAuto.Name = "chkAuto";
            this.chkAuto.Size = new System.Drawing.Size(229, 19);
            this.chkAuto.TabIndex = 0;
            this.chkAuto.TabStop = true;
            this.chkAuto.Text = "Use &automatic settings plus these rules";
            this.chkAuto.UseVisualStyleBackColor = true;
            // 
            //txtTest
            // 
            this.txtTest.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtTest.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.txtTest.Location = new System.Drawing.Point(79, 251);
            this.txtTest.Name = "txtTest";
            this.txtTest.Size = new System.Drawing.Size(307, 23);
            this.txtTest.TabIndex = 68;
            // 
            //pnlAvailabilityEnter
            // 
            this.pnlAvailabilityEnter.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.pnlAvailabilityEnter.Controls.Add(this.btnAvailDown);
            this.pnlAvailabilityEnter.Controls.Add(this.btnAvailUp);
            this.pnlAvailabilityEnter.Controls.Add(this.Label18);
            this.pnlAvailabilityEnter.Controls.Add(this.grdAvailability);
            this.pnlAvailabilityEnter.Controls.Add(this.btnAvailEdit);
            this.pnlAvailabilityEnter.Controls.Add(this.btnAvailRemove);
            this.pnlAvailabilityEnter.Controls.Add(this.btnAvailAdd);
            this.pnlAvailabilityEnter.Controls.Add(this.txtAState);
            this.pnlAvailabilityEnter.Controls.Add(this.Label20);
            this.pnlAvailabilityEnter.Location = new System.Drawing.Point(0, 0);
            this.pnlAvailabilityEnter.Name = "pnlAvailabilityEnter";
            this.pnlAvailabilityEnter.Size = new System.Drawing.Size(400, 244);
            this.pnlAvailabilityEnter.TabIndex = 74;
            this.pnlAvailabilityEnter.Visible = false;
            // 
            //btnAvailDown
            // 
            this.btnAvailDown.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btnAvailDown.Enabled = false;
            this.btnAvailDown.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.btnAvailDown.Image = global::UCClientUI.Properties.Resources.ArrowDown;
            this.btnAvailDown.Location = new System.Drawing.Point(362, 207);
            this.btnAvailDown.Name = "btnAvailDown";
            this.btnAvailDown.Size = new System.Drawing.Size(24, 24);
            this.btnAvailDown.TabIndex = 5;
            this.btnAvailDown.UseVisualStyleBackColor = true;
            // 
            //btnAvailUp
            // 
            this.btnAvailUp.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btnAvailUp.Enabled = false;
            this.btnAvailUp.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.btnAvailUp.Image = global::UCClientUI.Properties.Resources.ArrowUp;
            this.btnAvailUp.Location = new System.Drawing.Point(337, 207);
            this.btnAvailUp.Name = "btnAvailUp";
            this.btnAvailUp.Size = new System.Drawing.Size(24, 24);
            this.btnAvailUp.TabIndex = 4;
            this.btnAvailUp.UseVisualStyleBackColor = true;
            // 
            //Label18
            // 
            this.Label18.BackColor = System.Drawing.Color.Transparent;
            this.Label18.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label18.Location = new System.Drawing.Point(8, 50);
            this.Label18.Name = "Label18";
            this.Label18.Size = new System.Drawing.Size(378, 30);
            this.Label18.TabIndex = 57;
            this.Label18.Text = "Select the actions to occur when the availability state changes.";
            // 
            //grdAvailability
            // 
            this.grdAvailability.AllowUserToAddRows = false;
            this.grdAvailability.AllowUserToDeleteRows = false;
            this.grdAvailability.AllowUserToResizeRows = false;
            DataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.grdAvailability.AlternatingRowsDefaultCellStyle = DataGridViewCellStyle5;
            this.grdAvailability.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.grdAvailability.BackgroundColor = System.Drawing.Color.White;
            this.grdAvailability.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.grdAvailability.ColumnHeadersHeight = 25;
            this.grdAvailability.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdAvailability.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.DataGridViewImageColumn8, this.DataGridViewTextBoxColumn19, this.DataGridViewTextBoxColumn21 });
            this.grdAvailability.Location = new System.Drawing.Point(11, 81);
            this.grdAvailability.MultiSelect = false;
            this.grdAvailability.Name = "grdAvailability";
            this.grdAvailability.ReadOnly = true;
            this.grdAvailability.RowHeadersVisible = false;
            this.grdAvailability.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdAvailability.Size = new System.Drawing.Size(375, 115);
            this.grdAvailability.TabIndex = 0;
            // 
            //DataGridViewImageColumn8
            // 
            this.DataGridViewImageColumn8.HeaderText = "";
            this.DataGridViewImageColumn8.Name = "DataGridViewImageColumn8";
            this.DataGridViewImageColumn8.ReadOnly = true;
            this.DataGridViewImageColumn8.Width = 24;
            // 
            //DataGridViewTextBoxColumn19
            // 
            this.DataGridViewTextBoxColumn19.HeaderText = "Action";
            this.DataGridViewTextBoxColumn19.Name = "DataGridViewTextBoxColumn19";
            this.DataGridViewTextBoxColumn19.ReadOnly = true;
            this.DataGridViewTextBoxColumn19.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DataGridViewTextBoxColumn19.Width = 120;
            // 
            //DataGridViewTextBoxColumn21
            // 
            this.DataGridViewTextBoxColumn21.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DataGridViewTextBoxColumn21.HeaderText = "Details";
            this.DataGridViewTextBoxColumn21.Name = "DataGridViewTextBoxColumn21";
            this.DataGridViewTextBoxColumn21.ReadOnly = true;
            this.DataGridViewTextBoxColumn21.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            //btnAvailEdit
            // 
            this.btnAvailEdit.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btnAvailEdit.Enabled = false;
            this.btnAvailEdit.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.btnAvailEdit.Image = global::UCClientUI.Properties.Resources.Edit16;
            this.btnAvailEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAvailEdit.Location = new System.Drawing.Point(117, 207);
            this.btnAvailEdit.Name = "btnAvailEdit";
            this.btnAvailEdit.Size = new System.Drawing.Size(106, 24);
            this.btnAvailEdit.TabIndex = 2;
            this.btnAvailEdit.Text = "&Edit";
            this.btnAvailEdit.UseVisualStyleBackColor = true;
            // 
            //btnAvailRemove
            // 
            this.btnAvailRemove.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btnAvailRemove.Enabled = false;
            this.btnAvailRemove.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.btnAvailRemove.Image = global::UCClientUI.Properties.Resources.Configuration_Remove;
            this.btnAvailRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAvailRemove.Location = new System.Drawing.Point(224, 207);
            this.btnAvailRemove.Name = "btnAvailRemove";
            this.btnAvailRemove.Size = new System.Drawing.Size(106, 24);
            this.btnAvailRemove.TabIndex = 3;
            this.btnAvailRemove.Text = "&Remove";
            this.btnAvailRemove.UseVisualStyleBackColor = true;
            // 
            //btnAvailAdd
            // 
            this.btnAvailAdd.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btnAvailAdd.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.btnAvailAdd.Image = global::UCClientUI.Properties.Resources.Configuration_Add;
            this.btnAvailAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAvailAdd.Location = new System.Drawing.Point(10, 207);
            this.btnAvailAdd.Name = "btnAvailAdd";
            this.btnAvailAdd.Size = new System.Drawing.Size(106, 24);
            this.btnAvailAdd.TabIndex = 1;
            this.btnAvailAdd.Text = "&Add";
            this.btnAvailAdd.UseVisualStyleBackColor = true;
            // 
            //txtAState
            // 
            this.txtAState.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtAState.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.txtAState.Location = new System.Drawing.Point(117, 16);
            this.txtAState.Name = "txtAState";
            this.txtAState.ReadOnly = true;
            this.txtAState.Size = new System.Drawing.Size(269, 23);
            this.txtAState.TabIndex = 101;
            // 
            //Label20
            // 
            this.Label20.AutoSize = true;
            this.Label20.BackColor = System.Drawing.Color.Transparent;
            this.Label20.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label20.Location = new System.Drawing.Point(8, 20);
            this.Label20.Name = "Label20";
            this.Label20.Size = new System.Drawing.Size(68, 15);
            this.Label20.TabIndex = 100;
            this.Label20.Text = "&Availability:";
            // 
            //pnlUserPage
            // 
            this.pnlUserPage.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.pnlUserPage.Controls.Add(this.cmbUCurrentTel);
            this.pnlUserPage.Controls.Add(this.Label31);
            this.pnlUserPage.Controls.Add(this.txtUEmail);
            this.pnlUserPage.Controls.Add(this.Label30);
            this.pnlUserPage.Controls.Add(this.txtUMobile);
            this.pnlUserPage.Controls.Add(this.Label29);
            this.pnlUserPage.Controls.Add(this.txtUDeskphone2);
            this.pnlUserPage.Controls.Add(this.Label28);
            this.pnlUserPage.Controls.Add(this.cmbUAvailability);
            this.pnlUserPage.Controls.Add(this.txtUNotes);
            this.pnlUserPage.Controls.Add(this.Label19);
            this.pnlUserPage.Controls.Add(this.Label21);
            this.pnlUserPage.Controls.Add(this.txtUMessage);
            this.pnlUserPage.Controls.Add(this.Label22);
            this.pnlUserPage.Controls.Add(this.txtUDepartment);
            this.pnlUserPage.Controls.Add(this.Label23);
            this.pnlUserPage.Controls.Add(this.txtUName);
            this.pnlUserPage.Controls.Add(this.Label25);
            this.pnlUserPage.Controls.Add(this.txtUDeskphone);
            this.pnlUserPage.Controls.Add(this.Label26);
            this.pnlUserPage.Controls.Add(this.txtUShortName);
            this.pnlUserPage.Controls.Add(this.Label27);
            this.pnlUserPage.Location = new System.Drawing.Point(0, 0);
            this.pnlUserPage.Name = "pnlUserPage";
            this.pnlUserPage.Size = new System.Drawing.Size(400, 357);
            this.pnlUserPage.TabIndex = 75;
            this.pnlUserPage.Visible = false;
            // 
            //cmbUCurrentTel
            // 
            this.cmbUCurrentTel.FormattingEnabled = true;
            this.cmbUCurrentTel.Location = new System.Drawing.Point(117, 100);
            this.cmbUCurrentTel.Name = "cmbUCurrentTel";
            this.cmbUCurrentTel.Size = new System.Drawing.Size(269, 23);
            this.cmbUCurrentTel.TabIndex = 7;
            // 
            //Label31
            // 
            this.Label31.AutoSize = true;
            this.Label31.BackColor = System.Drawing.Color.Transparent;
            this.Label31.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label31.Location = new System.Drawing.Point(8, 104);
            this.Label31.Name = "Label31";
            this.Label31.Size = new System.Drawing.Size(66, 15);
            this.Label31.TabIndex = 6;
            this.Label31.Text = "&Current tel:";
            // 
            //txtUEmail
            // 
            this.txtUEmail.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtUEmail.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.txtUEmail.Location = new System.Drawing.Point(117, 209);
            this.txtUEmail.Name = "txtUEmail";
            this.txtUEmail.Size = new System.Drawing.Size(269, 23);
            this.txtUEmail.TabIndex = 15;
            // 
            //Label30
            // 
            this.Label30.AutoSize = true;
            this.Label30.BackColor = System.Drawing.Color.Transparent;
            this.Label30.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label30.Location = new System.Drawing.Point(8, 213);
            this.Label30.Name = "Label30";
            this.Label30.Size = new System.Drawing.Size(82, 15);
            this.Label30.TabIndex = 14;
            this.Label30.Text = "&Email address:";
            // 
            //txtUMobile
            // 
            this.txtUMobile.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtUMobile.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.txtUMobile.Location = new System.Drawing.Point(117, 182);
            this.txtUMobile.Name = "txtUMobile";
            this.txtUMobile.Size = new System.Drawing.Size(269, 23);
            this.txtUMobile.TabIndex = 13;
            // 
            //Label29
            // 
            this.Label29.AutoSize = true;
            this.Label29.BackColor = System.Drawing.Color.Transparent;
            this.Label29.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label29.Location = new System.Drawing.Point(8, 186);
            this.Label29.Name = "Label29";
            this.Label29.Size = new System.Drawing.Size(100, 15);
            this.Label29.TabIndex = 12;
            this.Label29.Text = "&Mobile extension:";
            // 
            //txtUDeskphone2
            // 
            this.txtUDeskphone2.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtUDeskphone2.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.txtUDeskphone2.Location = new System.Drawing.Point(117, 155);
            this.txtUDeskphone2.Name = "txtUDeskphone2";
            this.txtUDeskphone2.Size = new System.Drawing.Size(269, 23);
            this.txtUDeskphone2.TabIndex = 11;
            // 
            //Label28
            // 
            this.Label28.AutoSize = true;
            this.Label28.BackColor = System.Drawing.Color.Transparent;
            this.Label28.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label28.Location = new System.Drawing.Point(8, 159);
            this.Label28.Name = "Label28";
            this.Label28.Size = new System.Drawing.Size(78, 15);
            this.Label28.TabIndex = 10;
            this.Label28.Text = "Deskphone &2:";
            // 
            //cmbUAvailability
            // 
            this.cmbUAvailability.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUAvailability.FormattingEnabled = true;
            this.cmbUAvailability.Location = new System.Drawing.Point(117, 236);
            this.cmbUAvailability.Name = "cmbUAvailability";
            this.cmbUAvailability.Size = new System.Drawing.Size(269, 23);
            this.cmbUAvailability.TabIndex = 17;
            // 
            //txtUNotes
            // 
            this.txtUNotes.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtUNotes.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.txtUNotes.Location = new System.Drawing.Point(117, 290);
            this.txtUNotes.Multiline = true;
            this.txtUNotes.Name = "txtUNotes";
            this.txtUNotes.Size = new System.Drawing.Size(269, 60);
            this.txtUNotes.TabIndex = 21;
            // 
            //Label19
            // 
            this.Label19.AutoSize = true;
            this.Label19.BackColor = System.Drawing.Color.Transparent;
            this.Label19.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label19.Location = new System.Drawing.Point(8, 293);
            this.Label19.Name = "Label19";
            this.Label19.Size = new System.Drawing.Size(41, 15);
            this.Label19.TabIndex = 20;
            this.Label19.Text = "N&otes:";
            // 
            //Label21
            // 
            this.Label21.AutoSize = true;
            this.Label21.BackColor = System.Drawing.Color.Transparent;
            this.Label21.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label21.Location = new System.Drawing.Point(8, 267);
            this.Label21.Name = "Label21";
            this.Label21.Size = new System.Drawing.Size(77, 15);
            this.Label21.TabIndex = 18;
            this.Label21.Text = "&Absence text:";
            // 
            //txtUMessage
            // 
            this.txtUMessage.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtUMessage.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.txtUMessage.Location = new System.Drawing.Point(117, 263);
            this.txtUMessage.Name = "txtUMessage";
            this.txtUMessage.Size = new System.Drawing.Size(269, 23);
            this.txtUMessage.TabIndex = 19;
            // 
            //Label22
            // 
            this.Label22.AutoSize = true;
            this.Label22.BackColor = System.Drawing.Color.Transparent;
            this.Label22.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label22.Location = new System.Drawing.Point(8, 240);
            this.Label22.Name = "Label22";
            this.Label22.Size = new System.Drawing.Size(68, 15);
            this.Label22.TabIndex = 16;
            this.Label22.Text = "A&vailability:";
            // 
            //txtUDepartment
            // 
            this.txtUDepartment.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtUDepartment.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.txtUDepartment.Location = new System.Drawing.Point(117, 73);
            this.txtUDepartment.Name = "txtUDepartment";
            this.txtUDepartment.Size = new System.Drawing.Size(269, 23);
            this.txtUDepartment.TabIndex = 5;
            // 
            //Label23
            // 
            this.Label23.AutoSize = true;
            this.Label23.BackColor = System.Drawing.Color.Transparent;
            this.Label23.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label23.Location = new System.Drawing.Point(8, 76);
            this.Label23.Name = "Label23";
            this.Label23.Size = new System.Drawing.Size(73, 15);
            this.Label23.TabIndex = 4;
            this.Label23.Text = "&Department:";
            // 
            //txtUName
            // 
            this.txtUName.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtUName.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.txtUName.Location = new System.Drawing.Point(117, 45);
            this.txtUName.Name = "txtUName";
            this.txtUName.Size = new System.Drawing.Size(269, 23);
            this.txtUName.TabIndex = 3;
            // 
            //Label25
            // 
            this.Label25.AutoSize = true;
            this.Label25.BackColor = System.Drawing.Color.Transparent;
            this.Label25.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label25.Location = new System.Drawing.Point(8, 48);
            this.Label25.Name = "Label25";
            this.Label25.Size = new System.Drawing.Size(42, 15);
            this.Label25.TabIndex = 2;
            this.Label25.Text = "&Name:";
            // 
            //txtUDeskphone
            // 
            this.txtUDeskphone.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtUDeskphone.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.txtUDeskphone.Location = new System.Drawing.Point(117, 127);
            this.txtUDeskphone.Name = "txtUDeskphone";
            this.txtUDeskphone.Size = new System.Drawing.Size(269, 23);
            this.txtUDeskphone.TabIndex = 9;
            // 
            //Label26
            // 
            this.Label26.AutoSize = true;
            this.Label26.BackColor = System.Drawing.Color.Transparent;
            this.Label26.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label26.Location = new System.Drawing.Point(8, 131);
            this.Label26.Name = "Label26";
            this.Label26.Size = new System.Drawing.Size(69, 15);
            this.Label26.TabIndex = 8;
            this.Label26.Text = "&Deskphone:";
            // 
            //txtUShortName
            // 
            this.txtUShortName.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtUShortName.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.txtUShortName.Location = new System.Drawing.Point(117, 16);
            this.txtUShortName.Name = "txtUShortName";
            this.txtUShortName.ReadOnly = true;
            this.txtUShortName.Size = new System.Drawing.Size(123, 23);
            this.txtUShortName.TabIndex = 1;
            // 
            //Label27
            // 
            this.Label27.AutoSize = true;
            this.Label27.BackColor = System.Drawing.Color.Transparent;
            this.Label27.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label27.Location = new System.Drawing.Point(8, 20);
            this.Label27.Name = "Label27";
            this.Label27.Size = new System.Drawing.Size(71, 15);
            this.Label27.TabIndex = 0;
            this.Label27.Text = "&Short name:";
            // 
            //pnlDialingHelpers
            // 
            this.pnlDialingHelpers.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.pnlDialingHelpers.Controls.Add(this.TableLayoutPanel2);
            this.pnlDialingHelpers.Location = new System.Drawing.Point(0, 0);
            this.pnlDialingHelpers.Name = "pnlDialingHelpers";
            this.pnlDialingHelpers.Size = new System.Drawing.Size(400, 317);
            this.pnlDialingHelpers.TabIndex = 73;
            this.pnlDialingHelpers.Visible = false;
            // 
            //TableLayoutPanel2
            // 
            this.TableLayoutPanel2.ColumnCount = 3;
            this.TableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22.0F));
            this.TableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.TableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120.0F));
            this.TableLayoutPanel2.Controls.Add(this.label42, 0, 9);
            this.TableLayoutPanel2.Controls.Add(this.label41, 0, 9);
            this.TableLayoutPanel2.Controls.Add(this.btnCertificate, 0, 9);
            this.TableLayoutPanel2.Controls.Add(this.Label50, 0, 6);
            this.TableLayoutPanel2.Controls.Add(this.Label48, 0, 7);
            this.TableLayoutPanel2.Controls.Add(this.lPicLync, 0, 8);
            this.TableLayoutPanel2.Controls.Add(this.Label44, 0, 4);
            this.TableLayoutPanel2.Controls.Add(this.Label40, 0, 5);
            this.TableLayoutPanel2.Controls.Add(this.Label38, 0, 1);
            this.TableLayoutPanel2.Controls.Add(this.Label36, 0, 2);
            this.TableLayoutPanel2.Controls.Add(this.Label33, 0, 3);
            this.TableLayoutPanel2.Controls.Add(this.Pic1, 0, 0);
            this.TableLayoutPanel2.Controls.Add(this.btnLync, 2, 8);
            this.TableLayoutPanel2.Controls.Add(this.btnCallTo, 2, 7);
            this.TableLayoutPanel2.Controls.Add(this.btnTapiRequest, 2, 6);
            this.TableLayoutPanel2.Controls.Add(this.btnTapiDriver, 2, 5);
            this.TableLayoutPanel2.Controls.Add(this.btnOpera, 2, 4);
            this.TableLayoutPanel2.Controls.Add(this.btnFirefox, 2, 3);
            this.TableLayoutPanel2.Controls.Add(this.btnChrome, 2, 2);
            this.TableLayoutPanel2.Controls.Add(this.btnEdge, 2, 1);
            this.TableLayoutPanel2.Controls.Add(this.lLync, 1, 8);
            this.TableLayoutPanel2.Controls.Add(this.Label47, 1, 7);
            this.TableLayoutPanel2.Controls.Add(this.Label45, 1, 6);
            this.TableLayoutPanel2.Controls.Add(this.Label43, 1, 5);
            this.TableLayoutPanel2.Controls.Add(this.Label39, 1, 4);
            this.TableLayoutPanel2.Controls.Add(this.Label37, 1, 3);
            this.TableLayoutPanel2.Controls.Add(this.Label35, 1, 2);
            this.TableLayoutPanel2.Controls.Add(this.Label32, 1, 1);
            this.TableLayoutPanel2.Controls.Add(this.Label34, 1, 0);
            this.TableLayoutPanel2.Controls.Add(this.btnIENative, 2, 0);
            this.TableLayoutPanel2.Location = new System.Drawing.Point(11, 15);
            this.TableLayoutPanel2.Name = "TableLayoutPanel2";
            this.TableLayoutPanel2.RowCount = 11;
            this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.0F));
            this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.0F));
            this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.0F));
            this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.0F));
            this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.0F));
            this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.0F));
            this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.0F));
            this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.0F));
            this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.0F));
            this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.0F));
            this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1.0F));
            this.TableLayoutPanel2.Size = new System.Drawing.Size(379, 293);
            this.TableLayoutPanel2.TabIndex = 0;
            // 
            //label42
            // 
            this.label42.BackColor = System.Drawing.Color.Transparent;
            this.label42.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label42.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.label42.Image = global::UCClientUI.Properties.Resources.Certificate;
            this.label42.Location = new System.Drawing.Point(3, 261);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(16, 29);
            this.label42.TabIndex = 41;
            this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label42.Visible = false;
            // 
            //label41
            // 
            this.label41.BackColor = System.Drawing.Color.Transparent;
            this.label41.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label41.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.label41.Location = new System.Drawing.Point(25, 261);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(231, 29);
            this.label41.TabIndex = 40;
            this.label41.Text = "Local certificate (websocket support)";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label41.Visible = false;
            // 
            //btnCertificate
            // 
            this.btnCertificate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCertificate.Location = new System.Drawing.Point(262, 264);
            this.btnCertificate.Name = "btnCertificate";
            this.btnCertificate.Size = new System.Drawing.Size(114, 23);
            this.btnCertificate.TabIndex = 42;
            this.btnCertificate.Text = "Install";
            this.btnCertificate.UseVisualStyleBackColor = true;
            this.btnCertificate.Visible = false;
            // 
            //Label50
            // 
            this.Label50.BackColor = System.Drawing.Color.Transparent;
            this.Label50.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Label50.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label50.Image = global::UCClientUI.Properties.Resources.TapiHandler;
            this.Label50.Location = new System.Drawing.Point(3, 174);
            this.Label50.Name = "Label50";
            this.Label50.Size = new System.Drawing.Size(16, 29);
            this.Label50.TabIndex = 39;
            this.Label50.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            //Label48
            // 
            this.Label48.BackColor = System.Drawing.Color.Transparent;
            this.Label48.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Label48.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label48.Image = global::UCClientUI.Properties.Resources.CallToHandler;
            this.Label48.Location = new System.Drawing.Point(3, 203);
            this.Label48.Name = "Label48";
            this.Label48.Size = new System.Drawing.Size(16, 29);
            this.Label48.TabIndex = 38;
            this.Label48.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            //lPicLync
            // 
            this.lPicLync.BackColor = System.Drawing.Color.Transparent;
            this.lPicLync.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lPicLync.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.lPicLync.Image = global::UCClientUI.Properties.Resources.SkypeForBusiness;
            this.lPicLync.Location = new System.Drawing.Point(3, 232);
            this.lPicLync.Name = "lPicLync";
            this.lPicLync.Size = new System.Drawing.Size(16, 29);
            this.lPicLync.TabIndex = 37;
            this.lPicLync.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            //Label44
            // 
            this.Label44.BackColor = System.Drawing.Color.Transparent;
            this.Label44.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Label44.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label44.Image = global::UCClientUI.Properties.Resources.BrowserOpera;
            this.Label44.Location = new System.Drawing.Point(3, 116);
            this.Label44.Name = "Label44";
            this.Label44.Size = new System.Drawing.Size(16, 29);
            this.Label44.TabIndex = 36;
            this.Label44.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            //Label40
            // 
            this.Label40.BackColor = System.Drawing.Color.Transparent;
            this.Label40.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Label40.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label40.Image = global::UCClientUI.Properties.Resources.TapiDriver;
            this.Label40.Location = new System.Drawing.Point(3, 145);
            this.Label40.Name = "Label40";
            this.Label40.Size = new System.Drawing.Size(16, 29);
            this.Label40.TabIndex = 34;
            this.Label40.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            //Label38
            // 
            this.Label38.BackColor = System.Drawing.Color.Transparent;
            this.Label38.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Label38.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label38.Image = global::UCClientUI.Properties.Resources.BrowserEdge;
            this.Label38.Location = new System.Drawing.Point(3, 29);
            this.Label38.Name = "Label38";
            this.Label38.Size = new System.Drawing.Size(16, 29);
            this.Label38.TabIndex = 33;
            this.Label38.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            //Label36
            // 
            this.Label36.BackColor = System.Drawing.Color.Transparent;
            this.Label36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Label36.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label36.Image = global::UCClientUI.Properties.Resources.BrowserChrome;
            this.Label36.Location = new System.Drawing.Point(3, 58);
            this.Label36.Name = "Label36";
            this.Label36.Size = new System.Drawing.Size(16, 29);
            this.Label36.TabIndex = 32;
            this.Label36.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            //Label33
            // 
            this.Label33.BackColor = System.Drawing.Color.Transparent;
            this.Label33.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Label33.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label33.Image = global::UCClientUI.Properties.Resources.BrowserFirefox;
            this.Label33.Location = new System.Drawing.Point(3, 87);
            this.Label33.Name = "Label33";
            this.Label33.Size = new System.Drawing.Size(16, 29);
            this.Label33.TabIndex = 31;
            this.Label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            //Pic1
            // 
            this.Pic1.BackColor = System.Drawing.Color.Transparent;
            this.Pic1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Pic1.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Pic1.Image = global::UCClientUI.Properties.Resources.BrowserIE;
            this.Pic1.Location = new System.Drawing.Point(3, 0);
            this.Pic1.Name = "Pic1";
            this.Pic1.Size = new System.Drawing.Size(16, 29);
            this.Pic1.TabIndex = 30;
            this.Pic1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            //btnLync
            // 
            this.btnLync.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnLync.Location = new System.Drawing.Point(262, 235);
            this.btnLync.Name = "btnLync";
            this.btnLync.Size = new System.Drawing.Size(114, 23);
            this.btnLync.TabIndex = 29;
            this.btnLync.Text = "Install";
            this.btnLync.UseVisualStyleBackColor = true;
            // 
            //btnCallTo
            // 
            this.btnCallTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCallTo.Location = new System.Drawing.Point(262, 206);
            this.btnCallTo.Name = "btnCallTo";
            this.btnCallTo.Size = new System.Drawing.Size(114, 23);
            this.btnCallTo.TabIndex = 28;
            this.btnCallTo.Text = "Install";
            this.btnCallTo.UseVisualStyleBackColor = true;
            // 
            //btnTapiRequest
            // 
            this.btnTapiRequest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTapiRequest.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTapiRequest.Location = new System.Drawing.Point(262, 177);
            this.btnTapiRequest.Name = "btnTapiRequest";
            this.btnTapiRequest.Size = new System.Drawing.Size(114, 23);
            this.btnTapiRequest.TabIndex = 27;
            this.btnTapiRequest.Text = "Install";
            this.btnTapiRequest.UseVisualStyleBackColor = true;
            // 
            //btnTapiDriver
            // 
            this.btnTapiDriver.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTapiDriver.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTapiDriver.Location = new System.Drawing.Point(262, 148);
            this.btnTapiDriver.Name = "btnTapiDriver";
            this.btnTapiDriver.Size = new System.Drawing.Size(114, 23);
            this.btnTapiDriver.TabIndex = 26;
            this.btnTapiDriver.Text = "Install";
            this.btnTapiDriver.UseVisualStyleBackColor = true;
            // 
            //btnOpera
            // 
            this.btnOpera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOpera.Location = new System.Drawing.Point(262, 119);
            this.btnOpera.Name = "btnOpera";
            this.btnOpera.Size = new System.Drawing.Size(114, 23);
            this.btnOpera.TabIndex = 24;
            this.btnOpera.Text = "Download";
            this.btnOpera.UseVisualStyleBackColor = true;
            // 
            //btnFirefox
            // 
            this.btnFirefox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFirefox.Location = new System.Drawing.Point(262, 90);
            this.btnFirefox.Name = "btnFirefox";
            this.btnFirefox.Size = new System.Drawing.Size(114, 23);
            this.btnFirefox.TabIndex = 23;
            this.btnFirefox.Text = "Download";
            this.btnFirefox.UseVisualStyleBackColor = true;
            // 
            //btnChrome
            // 
            this.btnChrome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnChrome.Location = new System.Drawing.Point(262, 61);
            this.btnChrome.Name = "btnChrome";
            this.btnChrome.Size = new System.Drawing.Size(114, 23);
            this.btnChrome.TabIndex = 22;
            this.btnChrome.Text = "Download";
            this.btnChrome.UseVisualStyleBackColor = true;
            // 
            //btnEdge
            // 
            this.btnEdge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnEdge.Location = new System.Drawing.Point(262, 32);
            this.btnEdge.Name = "btnEdge";
            this.btnEdge.Size = new System.Drawing.Size(114, 23);
            this.btnEdge.TabIndex = 21;
            this.btnEdge.Text = "Download";
            this.btnEdge.UseVisualStyleBackColor = true;
            // 
            //lLync
            // 
            this.lLync.BackColor = System.Drawing.Color.Transparent;
            this.lLync.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lLync.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.lLync.Location = new System.Drawing.Point(25, 232);
            this.lLync.Name = "lLync";
            this.lLync.Size = new System.Drawing.Size(231, 29);
            this.lLync.TabIndex = 20;
            this.lLync.Text = "Call from Skype for Business";
            this.lLync.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            //Label47
            // 
            this.Label47.BackColor = System.Drawing.Color.Transparent;
            this.Label47.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Label47.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label47.Location = new System.Drawing.Point(25, 203);
            this.Label47.Name = "Label47";
            this.Label47.Size = new System.Drawing.Size(231, 29);
            this.Label47.TabIndex = 18;
            this.Label47.Text = "CallTo protocol handler";
            this.Label47.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            //Label45
            // 
            this.Label45.BackColor = System.Drawing.Color.Transparent;
            this.Label45.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Label45.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label45.Location = new System.Drawing.Point(25, 174);
            this.Label45.Name = "Label45";
            this.Label45.Size = new System.Drawing.Size(231, 29);
            this.Label45.TabIndex = 16;
            this.Label45.Text = "TAPI request handler";
            this.Label45.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            //Label43
            // 
            this.Label43.BackColor = System.Drawing.Color.Transparent;
            this.Label43.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Label43.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label43.Location = new System.Drawing.Point(25, 145);
            this.Label43.Name = "Label43";
            this.Label43.Size = new System.Drawing.Size(231, 29);
            this.Label43.TabIndex = 14;
            this.Label43.Text = "TAPI driver (dial only)";
            this.Label43.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            //Label39
            // 
            this.Label39.BackColor = System.Drawing.Color.Transparent;
            this.Label39.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Label39.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label39.Location = new System.Drawing.Point(25, 116);
            this.Label39.Name = "Label39";
            this.Label39.Size = new System.Drawing.Size(231, 29);
            this.Label39.TabIndex = 10;
            this.Label39.Text = "Opera browser (extension)";
            this.Label39.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            //Label37
            // 
            this.Label37.BackColor = System.Drawing.Color.Transparent;
            this.Label37.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Label37.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label37.Location = new System.Drawing.Point(25, 87);
            this.Label37.Name = "Label37";
            this.Label37.Size = new System.Drawing.Size(231, 29);
            this.Label37.TabIndex = 8;
            this.Label37.Text = "Mozilla Firefox (add-on)";
            this.Label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            //Label35
            // 
            this.Label35.BackColor = System.Drawing.Color.Transparent;
            this.Label35.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Label35.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label35.Location = new System.Drawing.Point(25, 58);
            this.Label35.Name = "Label35";
            this.Label35.Size = new System.Drawing.Size(231, 29);
            this.Label35.TabIndex = 6;
            this.Label35.Text = "Google Chrome (extension)";
            this.Label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            //Label32
            // 
            this.Label32.BackColor = System.Drawing.Color.Transparent;
            this.Label32.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Label32.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label32.Location = new System.Drawing.Point(25, 29);
            this.Label32.Name = "Label32";
            this.Label32.Size = new System.Drawing.Size(231, 29);
            this.Label32.TabIndex = 4;
            this.Label32.Text = "Microsoft Edge Legacy (add-on)";
            this.Label32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            //Label34
            // 
            this.Label34.BackColor = System.Drawing.Color.Transparent;
            this.Label34.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Label34.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.Label34.Location = new System.Drawing.Point(25, 0);
            this.Label34.Name = "Label34";
            this.Label34.Size = new System.Drawing.Size(231, 29);
            this.Label34.TabIndex = 0;
            this.Label34.Text = "Internet Explorer (native)";
            this.Label34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            //btnIENative
            // 
            this.btnIENative.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnIENative.Location = new System.Drawing.Point(262, 3);
            this.btnIENative.Name = "btnIENative";
            this.btnIENative.Size = new System.Drawing.Size(114, 23);
            this.btnIENative.TabIndex = 3;
            this.btnIENative.Text = "Enable";
            this.btnIENative.UseVisualStyleBackColor = true;
            // 
            //frmEdit
            // 
            this.AcceptButton = this.OK_Button;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7.0F, 15.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.Cancel_Button;
            this.ClientSize = new System.Drawing.Size(400, 403);
            this.Controls.Add(this.pnlDialingHelpers);
            this.Controls.Add(this.pnlAvailabilityEnter);
            this.Controls.Add(this.pnlAvailabilityAction);
            this.Controls.Add(this.pnlExtensionPage);
            this.Controls.Add(this.pnlUserPage);
            this.Controls.Add(this.pnlRssPage);
            this.Controls.Add(this.pnlPVPage);
            this.Controls.Add(this.pnlDialingRule);
            this.Controls.Add(this.TableLayoutPanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.0F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEdit";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TableLayoutPanel1.ResumeLayout(false);
            this.pnlPVPage.ResumeLayout(false);
            this.pnlPVPage.PerformLayout();
            this.pnlAvailabilityAction.ResumeLayout(false);
            this.pnlAvailabilityAction.PerformLayout();
            this.pnlRssPage.ResumeLayout(false);
            this.pnlRssPage.PerformLayout();
            this.pnlExtensionPage.ResumeLayout(false);
            this.pnlExtensionPage.PerformLayout();
            this.pnlDialingRule.ResumeLayout(false);
            this.pnlDialingRule.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.grdDialing).EndInit();
            this.pnlAvailabilityEnter.ResumeLayout(false);
            this.pnlAvailabilityEnter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.grdAvailability).EndInit();
            this.pnlUserPage.ResumeLayout(false);
            this.pnlUserPage.PerformLayout();
            this.pnlDialingHelpers.ResumeLayout(false);
            this.TableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
