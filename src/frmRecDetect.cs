/*
 * Runs a modal wizard that builds a RecordDetect packet telling how recording should be handled
 * for a browser page or a Windows window, and returns it as a dbResult from AttemptConfigure. The
 * current page is the string m_Page. btnNext_Click and btnBack_Click move it along fixed
 * transitions and then call DrawPage, which hides every panel and shows and labels the one for
 * that page. The browser branch walks the open browser documents on a separate STA thread and
 * posts each one to the list box through BeginInvoke. The Windows branch finds the top-level
 * window under a target icon that the user drags. m_Result starts as FAILURE/ABORTED and is
 * replaced only by code that finishes the wizard, just before Close ends ShowDialog.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace UCClientUI
{
    /// <summary>
    /// The wizard form. Its pages share one client area and are told apart only by which panel
    /// DrawPage makes visible.
    /// </summary>
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class frmRecDetect : Form
    {
        /// <summary>
        /// Load is hooked before InitializeComponent, but it only fires when the form is shown, so
        /// the controls exist by then. The other handlers need the controls, so they are attached
        /// after InitializeComponent has created them.
        /// </summary>
        public frmRecDetect()
        {
            base.Load += new EventHandler(this.frmRecDetect_Load);
            this.InitializeComponent();
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            this.setRecAppDrag.MouseDown += new MouseEventHandler(this.setRecAppDrag_MouseDown);
            this.setRecAppDrag.MouseMove += new MouseEventHandler(this.setRecAppDrag_MouseMove);
            this.setRecAppDrag.MouseUp += new MouseEventHandler(this.setRecAppDrag_MouseUp);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.List.SelectedIndexChanged += new EventHandler(this.List_SelectedIndexChanged);
        }

        /// <summary>
        /// pnlInit, pnlDetect1, pnlDetect2 and pnlDetect3 sit at the same location with nearly the
        /// same size, and pnlInfo sits two pixels lower. They overlap, so at most one should be
        /// visible at a time. pnlDetect is nested inside pnlDetect3 and covers it when shown.
        /// </summary>
        internal Panel pnlInit;
        internal Button btnNext;
        internal Label iniLabel;
        internal RadioButton iniRadio1;
        internal RadioButton iniRadio4;
        internal RadioButton iniRadio3;
        internal RadioButton iniRadio2;
        internal Label Label3;
        internal Label lblHead;
        internal Button btnBack;
        internal Panel pnlDetect2;
        internal TextBox txtDomain;
        internal Label resApp;
        internal Label Label6;
        internal TextBox txtPage;
        internal Label resForm;
        internal Label resLabel;
        internal Label resStatus;
        internal Panel pnlDetect3;
        internal Label detLabel2;
        internal Label detDrag;
        private PictureBox setRecAppDrag;
        internal Label Label56;
        internal TextBox txtApp;
        internal Label Label4;
        internal TextBox txtForm;
        internal Label Label7;
        internal Button btnCancel;
        internal TextBox txtCaption;
        internal Label Label5;
        internal TextBox txtTitle;
        internal Label resTitle;
        internal Panel pnlDetect;
        internal Label detLabel;
        internal Label infLabel;
        internal RadioButton infRadio1;
        internal RadioButton infRadio2;
        internal Panel pnlInfo;
        internal Panel pnlDetect1;
        internal Label Label11;
        internal ListBox List;

        /// <summary>
        /// Designer-built layout. btnCancel is the form's CancelButton and has DialogResult.Cancel,
        /// so Escape closes the dialog and m_Result keeps its default failure value.
        /// </summary>
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmRecDetect));
            this.pnlInit = new Panel();
            this.iniRadio4 = new RadioButton();
            this.iniRadio3 = new RadioButton();
            this.iniRadio2 = new RadioButton();
            this.iniRadio1 = new RadioButton();
            this.iniLabel = new Label();
            this.Label3 = new Label();
            this.lblHead = new Label();
            this.btnNext = new Button();
            this.btnBack = new Button();
            this.pnlDetect2 = new Panel();
            this.resStatus = new Label();
            this.txtDomain = new TextBox();
            this.resApp = new Label();
            this.Label6 = new Label();
            this.txtTitle = new TextBox();
            this.resTitle = new Label();
            this.txtPage = new TextBox();
            this.resForm = new Label();
            this.resLabel = new Label();
            this.pnlDetect3 = new Panel();
            this.txtApp = new TextBox();
            this.Label4 = new Label();
            this.txtCaption = new TextBox();
            this.Label5 = new Label();
            this.txtForm = new TextBox();
            this.Label7 = new Label();
            this.detDrag = new Label();
            this.setRecAppDrag = new PictureBox();
            this.Label56 = new Label();
            this.detLabel2 = new Label();
            this.pnlDetect = new Panel();
            this.detLabel = new Label();
            this.btnCancel = new Button();
            this.infLabel = new Label();
            this.infRadio1 = new RadioButton();
            this.infRadio2 = new RadioButton();
            this.pnlInfo = new Panel();
            this.pnlDetect1 = new Panel();
            this.List = new ListBox();
            this.Label11 = new Label();
            this.pnlInit.SuspendLayout();
            this.pnlDetect2.SuspendLayout();
            this.pnlDetect3.SuspendLayout();
            ((ISupportInitialize)this.setRecAppDrag).BeginInit();
            this.pnlDetect.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.pnlDetect1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInit
            // 
            this.pnlInit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlInit.Controls.Add(this.iniRadio4);
            this.pnlInit.Controls.Add(this.iniRadio3);
            this.pnlInit.Controls.Add(this.iniRadio2);
            this.pnlInit.Controls.Add(this.iniRadio1);
            this.pnlInit.Controls.Add(this.iniLabel);
            this.pnlInit.Location = new Point(0, 42);
            this.pnlInit.Name = "pnlInit";
            this.pnlInit.Size = new Size(502, 278);
            this.pnlInit.TabIndex = 48;
            // 
            // iniRadio4
            // 
            this.iniRadio4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.iniRadio4.Font = new Font("Segoe UI", 9f);
            this.iniRadio4.Location = new Point(63, 175);
            this.iniRadio4.Name = "iniRadio4";
            this.iniRadio4.Size = new Size(408, 39);
            this.iniRadio4.TabIndex = 58;
            this.iniRadio4.TabStop = true;
            this.iniRadio4.UseVisualStyleBackColor = true;
            // 
            // iniRadio3
            // 
            this.iniRadio3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.iniRadio3.Font = new Font("Segoe UI", 9f);
            this.iniRadio3.Location = new Point(63, 136);
            this.iniRadio3.Name = "iniRadio3";
            this.iniRadio3.Size = new Size(408, 39);
            this.iniRadio3.TabIndex = 57;
            this.iniRadio3.TabStop = true;
            this.iniRadio3.UseVisualStyleBackColor = true;
            // 
            // iniRadio2
            // 
            this.iniRadio2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.iniRadio2.Font = new Font("Segoe UI", 9f);
            this.iniRadio2.Location = new Point(63, 97);
            this.iniRadio2.Name = "iniRadio2";
            this.iniRadio2.Size = new Size(408, 39);
            this.iniRadio2.TabIndex = 56;
            this.iniRadio2.TabStop = true;
            this.iniRadio2.UseVisualStyleBackColor = true;
            // 
            // iniRadio1
            // 
            this.iniRadio1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.iniRadio1.Font = new Font("Segoe UI", 9f);
            this.iniRadio1.Location = new Point(63, 58);
            this.iniRadio1.Name = "iniRadio1";
            this.iniRadio1.Size = new Size(408, 39);
            this.iniRadio1.TabIndex = 55;
            this.iniRadio1.TabStop = true;
            this.iniRadio1.UseVisualStyleBackColor = true;
            // 
            // iniLabel
            // 
            this.iniLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.iniLabel.Font = new Font("Segoe UI", 9f);
            this.iniLabel.Location = new Point(20, 21);
            this.iniLabel.Name = "iniLabel";
            this.iniLabel.Size = new Size(455, 40);
            this.iniLabel.TabIndex = 53;
            // 
            // Label3
            // 
            this.Label3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.Label3.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Label3.Image = UCClientUI.Properties.Resources.CreditCards16;
            this.Label3.Location = new Point(446, 2);
            this.Label3.Name = "Label3";
            this.Label3.Size = new Size(54, 40);
            this.Label3.TabIndex = 61;
            // 
            // lblHead
            // 
            this.lblHead.Font = new Font("Segoe UI", 11f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblHead.Location = new Point(20, 10);
            this.lblHead.Name = "lblHead";
            this.lblHead.Size = new Size(437, 27);
            this.lblHead.TabIndex = 60;
            this.lblHead.Text = "Set up recording integration";
            // 
            // btnNext
            // 
            this.btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnNext.Font = new Font("Segoe UI", 9f);
            this.btnNext.Location = new Point(397, 331);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(84, 28);
            this.btnNext.TabIndex = 54;
            this.btnNext.Text = "&Next";
            this.btnNext.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnNext.UseVisualStyleBackColor = true;
            // 
            // btnBack
            // 
            this.btnBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnBack.Enabled = false;
            this.btnBack.Font = new Font("Segoe UI", 9f);
            this.btnBack.Location = new Point(306, 331);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(84, 28);
            this.btnBack.TabIndex = 62;
            this.btnBack.Text = "&Back";
            this.btnBack.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnBack.UseVisualStyleBackColor = true;
            // 
            // pnlDetect2
            // 
            this.pnlDetect2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlDetect2.Controls.Add(this.resStatus);
            this.pnlDetect2.Controls.Add(this.txtDomain);
            this.pnlDetect2.Controls.Add(this.resApp);
            this.pnlDetect2.Controls.Add(this.Label6);
            this.pnlDetect2.Controls.Add(this.txtTitle);
            this.pnlDetect2.Controls.Add(this.resTitle);
            this.pnlDetect2.Controls.Add(this.txtPage);
            this.pnlDetect2.Controls.Add(this.resForm);
            this.pnlDetect2.Controls.Add(this.resLabel);
            this.pnlDetect2.Location = new Point(0, 42);
            this.pnlDetect2.Name = "pnlDetect2";
            this.pnlDetect2.Size = new Size(502, 275);
            this.pnlDetect2.TabIndex = 64;
            // 
            // resStatus
            // 
            this.resStatus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.resStatus.Font = new Font("Segoe UI", 9f);
            this.resStatus.Location = new Point(20, 77);
            this.resStatus.Name = "resStatus";
            this.resStatus.Size = new Size(461, 55);
            this.resStatus.TabIndex = 61;
            // 
            // txtDomain
            // 
            this.txtDomain.Font = new Font("Segoe UI", 9f);
            this.txtDomain.Location = new Point(125, 167);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new Size(355, 23);
            this.txtDomain.TabIndex = 55;
            // 
            // resApp
            // 
            this.resApp.AutoSize = true;
            this.resApp.Font = new Font("Segoe UI", 9f);
            this.resApp.Location = new Point(20, 172);
            this.resApp.Name = "resApp";
            this.resApp.Size = new Size(52, 15);
            this.resApp.TabIndex = 54;
            this.resApp.Text = "&Domain:";
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Font = new Font("Segoe UI", 9f);
            this.Label6.Location = new Point(20, 141);
            this.Label6.Name = "Label6";
            this.Label6.Size = new Size(39, 15);
            this.Label6.TabIndex = 60;
            this.Label6.Text = "Result";
            // 
            // txtTitle
            // 
            this.txtTitle.Font = new Font("Segoe UI", 9f);
            this.txtTitle.Location = new Point(125, 227);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new Size(355, 23);
            this.txtTitle.TabIndex = 59;
            // 
            // resTitle
            // 
            this.resTitle.AutoSize = true;
            this.resTitle.Font = new Font("Segoe UI", 9f);
            this.resTitle.Location = new Point(20, 232);
            this.resTitle.Name = "resTitle";
            this.resTitle.Size = new Size(33, 15);
            this.resTitle.TabIndex = 58;
            this.resTitle.Text = "&Title:";
            // 
            // txtPage
            // 
            this.txtPage.Font = new Font("Segoe UI", 9f);
            this.txtPage.Location = new Point(125, 197);
            this.txtPage.Name = "txtPage";
            this.txtPage.Size = new Size(355, 23);
            this.txtPage.TabIndex = 57;
            // 
            // resForm
            // 
            this.resForm.AutoSize = true;
            this.resForm.Font = new Font("Segoe UI", 9f);
            this.resForm.Location = new Point(20, 201);
            this.resForm.Name = "resForm";
            this.resForm.Size = new Size(36, 15);
            this.resForm.TabIndex = 56;
            this.resForm.Text = "&Page:";
            // 
            // resLabel
            // 
            this.resLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.resLabel.Font = new Font("Segoe UI", 9f);
            this.resLabel.Location = new Point(20, 13);
            this.resLabel.Name = "resLabel";
            this.resLabel.Size = new Size(455, 67);
            this.resLabel.TabIndex = 53;
            // 
            // pnlDetect3
            // 
            this.pnlDetect3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlDetect3.Controls.Add(this.txtApp);
            this.pnlDetect3.Controls.Add(this.Label4);
            this.pnlDetect3.Controls.Add(this.txtCaption);
            this.pnlDetect3.Controls.Add(this.Label5);
            this.pnlDetect3.Controls.Add(this.txtForm);
            this.pnlDetect3.Controls.Add(this.Label7);
            this.pnlDetect3.Controls.Add(this.detDrag);
            this.pnlDetect3.Controls.Add(this.setRecAppDrag);
            this.pnlDetect3.Controls.Add(this.Label56);
            this.pnlDetect3.Controls.Add(this.detLabel2);
            this.pnlDetect3.Controls.Add(this.pnlDetect);
            this.pnlDetect3.Location = new Point(0, 42);
            this.pnlDetect3.Name = "pnlDetect3";
            this.pnlDetect3.Size = new Size(502, 278);
            this.pnlDetect3.TabIndex = 65;
            // 
            // txtApp
            // 
            this.txtApp.Font = new Font("Segoe UI", 9f);
            this.txtApp.Location = new Point(125, 180);
            this.txtApp.Name = "txtApp";
            this.txtApp.Size = new Size(355, 23);
            this.txtApp.TabIndex = 61;
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Font = new Font("Segoe UI", 9f);
            this.Label4.Location = new Point(20, 185);
            this.Label4.Name = "Label4";
            this.Label4.Size = new Size(71, 15);
            this.Label4.TabIndex = 60;
            this.Label4.Text = "&Application:";
            // 
            // txtCaption
            // 
            this.txtCaption.Font = new Font("Segoe UI", 9f);
            this.txtCaption.Location = new Point(125, 240);
            this.txtCaption.Name = "txtCaption";
            this.txtCaption.Size = new Size(355, 23);
            this.txtCaption.TabIndex = 65;
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Font = new Font("Segoe UI", 9f);
            this.Label5.Location = new Point(20, 245);
            this.Label5.Name = "Label5";
            this.Label5.Size = new Size(33, 15);
            this.Label5.TabIndex = 64;
            this.Label5.Text = "&Title:";
            // 
            // txtForm
            // 
            this.txtForm.Font = new Font("Segoe UI", 9f);
            this.txtForm.Location = new Point(125, 210);
            this.txtForm.Name = "txtForm";
            this.txtForm.Size = new Size(355, 23);
            this.txtForm.TabIndex = 63;
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Font = new Font("Segoe UI", 9f);
            this.Label7.Location = new Point(20, 213);
            this.Label7.Name = "Label7";
            this.Label7.Size = new Size(38, 15);
            this.Label7.TabIndex = 62;
            this.Label7.Text = "&Form:";
            // 
            // detDrag
            // 
            this.detDrag.Font = new Font("Segoe UI", 9f);
            this.detDrag.Location = new Point(167, 130);
            this.detDrag.Name = "detDrag";
            this.detDrag.Size = new Size(266, 40);
            this.detDrag.TabIndex = 58;
            this.detDrag.Text = "(Drag the target icon to the window to detect)";
            this.detDrag.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // setRecAppDrag
            // 
            this.setRecAppDrag.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.setRecAppDrag.Image = UCClientUI.Properties.Resources.Target16;
            this.setRecAppDrag.Location = new Point(125, 141);
            this.setRecAppDrag.Name = "setRecAppDrag";
            this.setRecAppDrag.Size = new Size(16, 16);
            this.setRecAppDrag.SizeMode = PictureBoxSizeMode.AutoSize;
            this.setRecAppDrag.TabIndex = 57;
            this.setRecAppDrag.TabStop = false;
            // 
            // Label56
            // 
            this.Label56.AutoSize = true;
            this.Label56.Font = new Font("Segoe UI", 9f);
            this.Label56.Location = new Point(20, 141);
            this.Label56.Name = "Label56";
            this.Label56.Size = new Size(44, 15);
            this.Label56.TabIndex = 56;
            this.Label56.Text = "&Detect:";
            // 
            // detLabel2
            // 
            this.detLabel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.detLabel2.Font = new Font("Segoe UI", 9f);
            this.detLabel2.Location = new Point(20, 13);
            this.detLabel2.Name = "detLabel2";
            this.detLabel2.Size = new Size(455, 118);
            this.detLabel2.TabIndex = 53;
            // 
            // pnlDetect
            // 
            this.pnlDetect.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlDetect.Controls.Add(this.detLabel);
            this.pnlDetect.Location = new Point(0, 0);
            this.pnlDetect.Name = "pnlDetect";
            this.pnlDetect.Size = new Size(502, 271);
            this.pnlDetect.TabIndex = 63;
            // 
            // detLabel
            // 
            this.detLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.detLabel.Font = new Font("Segoe UI", 9f);
            this.detLabel.Location = new Point(19, 7);
            this.detLabel.Name = "detLabel";
            this.detLabel.Size = new Size(455, 153);
            this.detLabel.TabIndex = 53;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Font = new Font("Segoe UI", 9f);
            this.btnCancel.Location = new Point(397, 411);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(84, 28);
            this.btnCancel.TabIndex = 66;
            this.btnCancel.Text = "&Back";
            this.btnCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // infLabel
            // 
            this.infLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.infLabel.Font = new Font("Segoe UI", 9f);
            this.infLabel.Location = new Point(20, 13);
            this.infLabel.Name = "infLabel";
            this.infLabel.Size = new Size(455, 250);
            this.infLabel.TabIndex = 53;
            // 
            // infRadio1
            // 
            this.infRadio1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.infRadio1.Font = new Font("Segoe UI", 9f);
            this.infRadio1.Location = new Point(62, 145);
            this.infRadio1.Name = "infRadio1";
            this.infRadio1.Size = new Size(412, 42);
            this.infRadio1.TabIndex = 58;
            this.infRadio1.TabStop = true;
            this.infRadio1.UseVisualStyleBackColor = true;
            // 
            // infRadio2
            // 
            this.infRadio2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.infRadio2.Font = new Font("Segoe UI", 9f);
            this.infRadio2.Location = new Point(62, 195);
            this.infRadio2.Name = "infRadio2";
            this.infRadio2.Size = new Size(412, 42);
            this.infRadio2.TabIndex = 59;
            this.infRadio2.TabStop = true;
            this.infRadio2.UseVisualStyleBackColor = true;
            // 
            // pnlInfo
            // 
            this.pnlInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlInfo.Controls.Add(this.infRadio2);
            this.pnlInfo.Controls.Add(this.infRadio1);
            this.pnlInfo.Controls.Add(this.infLabel);
            this.pnlInfo.Location = new Point(0, 44);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new Size(502, 278);
            this.pnlInfo.TabIndex = 62;
            // 
            // pnlDetect1
            // 
            this.pnlDetect1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlDetect1.Controls.Add(this.List);
            this.pnlDetect1.Controls.Add(this.Label11);
            this.pnlDetect1.Location = new Point(0, 42);
            this.pnlDetect1.Name = "pnlDetect1";
            this.pnlDetect1.Size = new Size(502, 275);
            this.pnlDetect1.TabIndex = 67;
            // 
            // List
            // 
            this.List.FormattingEnabled = true;
            this.List.ItemHeight = 15;
            this.List.Location = new Point(13, 114);
            this.List.Name = "List";
            this.List.Size = new Size(467, 139);
            this.List.TabIndex = 54;
            // 
            // Label11
            // 
            this.Label11.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.Label11.Font = new Font("Segoe UI", 9f);
            this.Label11.Location = new Point(20, 13);
            this.Label11.Name = "Label11";
            this.Label11.Size = new Size(455, 67);
            this.Label11.TabIndex = 53;
            // 
            // frmRecDetect
            // 
            this.AutoScaleDimensions = new SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(502, 370);
            this.Controls.Add(this.pnlDetect3);
            this.Controls.Add(this.pnlDetect2);
            this.Controls.Add(this.pnlDetect1);
            this.Controls.Add(this.pnlInit);
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.lblHead);
            this.Font = new Font("Segoe UI", 9f);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRecDetect";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Recording integration wizard";
            this.pnlInit.ResumeLayout(false);
            this.pnlDetect2.ResumeLayout(false);
            this.pnlDetect2.PerformLayout();
            this.pnlDetect3.ResumeLayout(false);
            this.pnlDetect3.PerformLayout();
            ((ISupportInitialize)this.setRecAppDrag).EndInit();
            this.pnlDetect.ResumeLayout(false);
            this.pnlInfo.ResumeLayout(false);
            this.pnlDetect1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Key of the page on screen. Both button handlers switch on it and DrawPage renders from
        /// it, so a new page needs a case in all three places.
        /// </summary>
        public string m_Page = "INIT";
        /// <summary>
        /// Default outcome. Cancel, Escape or the window's close box leave it unchanged, so the
        /// caller sees FAILURE with ABORTED.
        /// </summary>
        private UCClient.dbResult m_Result = new UCClient.dbResult("FAILURE", "ABORTED");
        /// <summary>
        /// xConfig is not read here. The caption falls back to a fixed title when it is empty.
        /// Right-to-left settings are copied from the translator when one exists.
        /// </summary>
        public UCClient.dbResult AttemptConfigure(string sCaption, UCClient.dbPacket xConfig)
        {
            if ((Strings.Len(sCaption) == 0))
                sCaption = "Configure recording integration";
            this.Text = sCaption;
            if ((UCClientUi.gTranslate != null))
                this.RightToLeft = UCClientUi.gTranslate.RightToLeft;
            if ((UCClientUi.gTranslate != null))
                this.RightToLeftLayout = Convert.ToBoolean(UCClientUi.gTranslate.RightToLeft);
            // Blocks until a handler calls Close or the dialog is cancelled, so m_Result holds
            // whatever the last finishing step stored.
            this.ShowDialog();
            return m_Result;
        }
        /// <summary>
        /// Advances m_Page from the current page and then redraws. Final pages store a success
        /// result and close instead of advancing.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            var loopTo = m_Page;
            switch (loopTo)
            {
                // Maps the four choices to BESPOKE, INTERNET, STANDARD3 and NONE. The Windows
                // choice goes straight to the drag-detection page. If no radio is checked, the
                // page stays INIT.
                case "INIT":
                    {
                        if (this.iniRadio1.Checked)
                        {
                            m_Page = "BESPOKE";
                        }
                        else if (this.iniRadio2.Checked)
                        {
                            m_Page = "INTERNET";
                        }
                        else if (this.iniRadio3.Checked)
                        {
                            m_Page = "STANDARD3";
                        }
                        else if (this.iniRadio4.Checked)
                        {
                            m_Page = "NONE";
                        }

                        break;
                    }
                case "BESPOKE":
                    {
                        // infRadio1 selects BESPOKEWEB; anything else selects BESPOKEOTHER.
                        m_Page = "BESPOKE" + (this.infRadio1.Checked ? "WEB" : "OTHER");
                        break;
                    }
                case "INTERNET":
                    {
                        m_Page = "INTERNETINPUT1";
                        // The list is cleared before detection starts, so entries from an earlier
                        // Detect press do not mix with the new ones.
                        this.List.Items.Clear();
                        // AsyncDetectWeb takes an object parameter, so this uses the parameterized
                        // thread start, and Start() passes null. The COM shell and HTML objects
                        // are used from this thread. The apartment state must be set before Start,
                        // because it cannot be changed once the thread runs.
                        var T = new Thread(this.AsyncDetectWeb);
                        T.SetApartmentState(ApartmentState.STA);
                        T.Start();
                        break;
                    }
                // Copies Domain, Page and Title from the selected detected packet into the
                // editable fields shown on INTERNETINPUT2.
                case "INTERNETINPUT1":
                    {
                        m_Page = "INTERNETINPUT2";
                        // Without a selection the handler leaves with Next disabled and does not
                        // call DrawPage. List_SelectedIndexChanged enables Next again once an item
                        // is picked.
                        if (this.List.SelectedItem == null)
                        {
                            this.btnNext.Enabled = false;
                            return;
                        }

                        this.txtDomain.Text = Conversions.ToString(((UCClient.dbPacket)this.List.SelectedItem).get_Value("Domain", null));
                        this.txtPage.Text = Conversions.ToString(((UCClient.dbPacket)this.List.SelectedItem).get_Value("Page", null));
                        this.txtTitle.Text = Conversions.ToString(((UCClient.dbPacket)this.List.SelectedItem).get_Value("Title", null));
                        break;
                    }
                case "INTERNETINPUT2":
                    {
                        m_Page = "INTERNETINPUT3";
                        break;
                    }
                case "STANDARD":
                    {
                        m_Page = "STANDARD2";
                        break;
                    }
                case "STANDARD2":
                    {
                        m_Page = "STANDARD3";
                        break;
                    }
                case "STANDARD3":
                    {
                        m_Page = "STANDARD4";
                        break;
                    }
                case "NONE":
                    {
                        m_Result = new UCClient.dbResult("SUCCESS", new UCClient.dbPacket("RecordDetect"));
                        this.Close();
                        break;
                    }
                // Builds the browser rule. The domain goes under Application, the page path under
                // Form and the title under Title, each beneath Add\Internet, and MuteOn is set to
                // "1".
                case "INTERNETINPUT3":
                    {
                        var xPacket0 = new UCClient.dbPacket("RecordDetect");
                        xPacket0.set_Value("Add\\Internet\\Type", null, "Internet");
                        xPacket0.set_Value("Add\\Internet\\Application", null, this.txtDomain.Text);
                        xPacket0.set_Value("Add\\Internet\\Form", null, this.txtPage.Text);
                        xPacket0.set_Value("Add\\Internet\\Title", null, this.txtTitle.Text);
                        xPacket0.set_Value("Modify\\MuteOn", null, "1");
                        m_Result = new UCClient.dbResult("SUCCESS", xPacket0);
                        this.Close();
                        break;
                    }
                // Builds the Windows rule from the drag results. Application takes the executable
                // name, Form the window class and Title the caption. MuteOn is set to "1" as in
                // the browser rule.
                case "STANDARD4":
                    {
                        var xPacket = new UCClient.dbPacket("RecordDetect");
                        xPacket.set_Value("Add\\Windows\\Type", null, "Windows");
                        xPacket.set_Value("Add\\Windows\\Application", null, this.txtApp.Text);
                        xPacket.set_Value("Add\\Windows\\Form", null, this.txtForm.Text);
                        xPacket.set_Value("Add\\Windows\\Title", null, this.txtCaption.Text);
                        xPacket.set_Value("Modify\\MuteOn", null, "1");
                        m_Result = new UCClient.dbResult("SUCCESS", xPacket);
                        this.Close();
                        break;
                    }
                // The custom-application pages only show instructions, so they close with success
                // and an empty RecordDetect packet.
                case "BESPOKEWEB":
                case "BESPOKEOTHER":
                    {
                        m_Result = new UCClient.dbResult("SUCCESS", new UCClient.dbPacket("RecordDetect"));
                        this.Close();
                        break;
                    }
            }
            // Runs after every branch, including the ones that have just called Close.
            DrawPage();
        }

        /// <summary>
        /// Moves m_Page to the previous page. INIT has nowhere to go and stays INIT.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            var loopTo = m_Page;
            switch (loopTo)
            {
                case "INIT":
                case "BESPOKE":
                case "INTERNET":
                case "STANDARD":
                case "NONE":
                    {
                        m_Page = "INIT";
                        break;
                    }
                case "NONE2":
                    {
                        m_Page = "NONE";
                        break;
                    }
                case "STANDARD4":
                    {
                        m_Page = "STANDARD3";
                        break;
                    }
                // Next from INIT jumps directly to STANDARD3, so Back from here returns to INIT
                // rather than STANDARD2.
                case "STANDARD3":
                    {
                        m_Page = "INIT";
                        break;
                    }
                case "STANDARD2":
                    {
                        m_Page = "STANDARD";
                        break;
                    }
                case "INTERNETINPUT1":
                    {
                        m_Page = "INTERNET";
                        break;
                    }
                case "INTERNETINPUT2":
                    {
                        m_Page = "INTERNETINPUT1";
                        break;
                    }
                case "INTERNETINPUT3":
                    {
                        m_Page = "INTERNETINPUT2";
                        break;
                    }
                case "INTERNET2":
                    {
                        m_Page = "INTERNET1";
                        break;
                    }
                case "INTERNET3":
                    {
                        m_Page = "INTERNET2";
                        break;
                    }
                case "BESPOKEWEB":
                case "BESPOKEOTHER":
                    {
                        m_Page = "BESPOKE";
                        break;
                    }
            }
            DrawPage();
        }

        /// <summary>
        /// Translation runs first so the texts DrawPage sets afterwards are not overwritten. The
        /// radio defaults make INIT and BESPOKE open with their first option selected.
        /// </summary>
        private void frmRecDetect_Load(object sender, EventArgs e)
        {
            UCClientUi.Translate(this);
            this.iniRadio1.Checked = true;
            this.infRadio1.Checked = true;
            DrawPage();
        }

        /// <summary>
        /// Resets shared state on every call: all panels hidden, both buttons enabled, the infRadio
        /// texts cleared and Next labelled Next. Each case then turns on only what its page needs.
        /// </summary>
        private void DrawPage()
        {
            this.pnlDetect.Visible = false;
            this.pnlDetect1.Visible = false;
            this.pnlDetect2.Visible = false;
            this.pnlDetect3.Visible = false;
            this.pnlInfo.Visible = false;
            this.pnlInit.Visible = false;
            this.btnBack.Enabled = true;
            this.btnNext.Enabled = true;
            this.infRadio1.Text = "";
            this.infRadio2.Text = "";
            this.btnNext.Text = UCClientUi.QT("&Next", true, "", "");
            var loopTo = m_Page;
            switch (loopTo)
            {
                // Back is disabled on the first page. infRadio1 is rechecked, so going back to
                // INIT resets the BESPOKE sub-choice.
                case "INIT":
                    {
                        this.pnlInit.Visible = true;
                        this.lblHead.Text = UCClientUi.QT("Set up recording integration", false, "", "");
                        this.btnBack.Enabled = false;
                        this.infRadio1.Checked = true;
                        this.iniLabel.Text = UCClientUi.QT("Select the type of application that you want to integrate with:", false, "", "");
                        this.iniRadio1.Text = UCClientUi.QT("I have written the application myself or someone can &customize it as required", true, "", "");
                        this.iniRadio2.Text = UCClientUi.QT("The application runs inside a web &browser", true, "", "");
                        this.iniRadio3.Text = UCClientUi.QT("Any other type of standard &Windows application", true, "", "");
                        this.iniRadio4.Text = UCClientUi.QT("N&one of the above choices work", true, "", "");
                        break;
                    }
                case "BESPOKE":
                    {
                        this.pnlInfo.Visible = true;
                        this.lblHead.Text = UCClientUi.QT("Recording", false, "", "") + ": " + UCClientUi.QT("Custom application", false, "", "");
                        this.infLabel.Text = UCClientUi.QT("There are a number of ways that you can build recording integration directly into your application. The best way depends on the type of application that you have built.", false, "", "") + "\r\n\r\n" + UCClientUi.QT("Please select one of the options below for further instructions:", false, "", "");
                        this.infRadio1.Text = UCClientUi.QT("The application runs inside a web &browser", true, "", "");
                        this.infRadio2.Text = UCClientUi.QT("Any other type of standard &Windows application", true, "", "");
                        break;
                    }
                case "BESPOKEWEB":
                    {
                        this.pnlInfo.Visible = true;
                        this.lblHead.Text = UCClientUi.QT("Recording", false, "", "") + ": " + UCClientUi.QT("Custom application", false, "", "") + ": " + UCClientUi.QT("Internet application", false, "", "");
                        // '<1>' in the QT text is a placeholder, filled here with the translated
                        // name of the browser option from INIT.
                        this.infLabel.Text = UCClientUi.QT("To suspend and resume recording manually you will need to communicate with the PhoneHelper.session object. The following JavaScript example shows how to do this:", false, "", "") + "\r\n\r\n" + "        var oHelper = new ActiveXObject('PhoneHelper.Session');\r\n        oHelper.doAction('RecordSuspend');\r\n\r\nOR\r\n        oHelper.doAction('RecordResume');\r\n\r\n" + UCClientUi.QT("If your users will be using Internet Explorer then you may prefer using the '<1>' option.", false, UCClientUi.QT("The application runs inside a web browser", false, "", ""), "");
                        this.btnNext.Text = UCClientUi.QT("&Close", true, "", "");
                        break;
                    }
                case "BESPOKEOTHER":
                    {
                        this.pnlInfo.Visible = true;
                        this.lblHead.Text = UCClientUi.QT("Recording", false, "", "") + ": " + UCClientUi.QT("Custom application", false, "", "") + ": " + UCClientUi.QT("Standard Windows application", false, "", "");
                        this.infLabel.Text = UCClientUi.QT("The best way to integrate recording from standard applications is to have your program run (or shell) the PhoneHelper program with the command line syntax from the following Visual Basic example:", false, "", "") + "\r\n\r\n" + "    shell(\"PhoneHelper.exe RecordResume\")\r\n    shell(\"PhoneHelper.exe RecordSuspend\")\r\n\r\n\r\n" + UCClientUi.QT("The exact syntax will vary from language to language but the principle remains the same. Call the PhoneHelper.exe program with a command line of RecordResume or RecordSuspend.", false, "", "");
                        this.btnNext.Text = UCClientUi.QT("&Close", true, "", "");
                        break;
                    }
                case "INTERNET":
                    {
                        this.pnlInfo.Visible = true;
                        this.lblHead.Text = UCClientUi.QT("Recording", false, "", "") + ": " + UCClientUi.QT("Internet application", false, "", "");
                        // The button itself is relabelled Detect. The next press starts the
                        // background browser scan.
                        this.infLabel.Text = UCClientUi.QT("You can configure recording integration to detect when your web browser visits a certain page.", false, "", "") + " " + UCClientUi.QT("For instance, when your load the web page to process credit card payments, recording could be automatically suspended.", false, "", "") + "\r\n\r\n" + UCClientUi.QT("A detection process is used to learn the application.", false, "", "") + " " + UCClientUi.QT("Please load the web page to the appropriate point for detection and press '<1>'.", true, UCClientUi.QT("&Detect", false, "", ""), "") + "\r\n\r\n" + UCClientUi.QT("Please note, only Internet Explorer is supported at present.", false, "", "");
                        this.btnNext.Text = UCClientUi.QT("&Detect", true, "", "");
                        break;
                    }
                case "INTERNET2":
                    {
                        this.pnlDetect.Visible = true;
                        this.lblHead.Text = UCClientUi.QT("Recording", false, "", "") + ": " + UCClientUi.QT("Internet application", false, "", "") + ": " + UCClientUi.QT("Detection", false, "", "");
                        this.detLabel.Text = UCClientUi.QT("", false, "", "");
                        break;
                    }
                case "INTERNETINPUT1":
                    {
                        this.pnlDetect1.Visible = true;
                        this.Label11.Text = UCClientUi.QT("Please wait while the open pages are detected. If you see the window you are looking for, select it and press '<1>'.", false, UCClientUi.QT("Next", false, "", ""), "");
                        // When the page is first drawn, the list has just been cleared and nothing
                        // is selected, so Next starts disabled.
                        this.btnNext.Enabled = this.List.SelectedItem != null;
                        break;
                    }
                case "INTERNETINPUT2":
                    {
                        this.pnlDetect2.Visible = true;
                        break;
                    }
                case "INTERNETINPUT3":
                    {
                        this.pnlInfo.Visible = true;
                        this.infLabel.Text = UCClientUi.QT("You have completed the detection wizard.  Press '<1>' to save your settings.", false, UCClientUi.QT("Close", false, "", ""), "");
                        this.btnNext.Text = UCClientUi.QT("&Close", true, "", "");
                        break;
                    }
                case "STANDARD2":
                    {
                        this.pnlDetect2.Visible = true;
                        this.lblHead.Text = UCClientUi.QT("Recording", false, "", "") + ": " + UCClientUi.QT("Standard application", false, "", "") + ": " + UCClientUi.QT("Detection", false, "", "");
                        this.resApp.Text = UCClientUi.QT("&Application:", true, "", "");
                        this.resForm.Text = UCClientUi.QT("&Form:", true, "", "");
                        break;
                    }
                case "STANDARD3":
                    {
                        this.pnlDetect3.Visible = true;
                        this.lblHead.Text = UCClientUi.QT("Recording", false, "", "") + ": " + UCClientUi.QT("Standard application", false, "", "") + ": " + UCClientUi.QT("Detection", false, "", "");
                        this.detLabel2.Text = UCClientUi.QT("A detection process is used to learn the application.", false, "", "") + "\r\n\r\n" + UCClientUi.QT("1)", false, "", "") + " " + UCClientUi.QT("Click on the target icon below ", false, "", "") + "\r\n\r\n" + UCClientUi.QT("2)", false, "", "") + " " + UCClientUi.QT("Drag the target icon to the window that allows the entry of credit card details", false, "", "") + "\r\n\r\n" + UCClientUi.QT("3)", false, "", "") + " " + UCClientUi.QT("Release the mouse button when the target is above the window", false, "", "");
                        this.detDrag.Text = UCClientUi.QT("(Drag the target icon to the window to detect)", false, "", "");
                        this.setRecAppDrag.Image = UCClientUI.Properties.Resources.Target16;
                        break;
                    }
                case "STANDARD4":
                    {
                        this.pnlInfo.Visible = true;
                        this.lblHead.Text = UCClientUi.QT("Recording", false, "", "") + ": " + UCClientUi.QT("Standard application", false, "", "") + ": " + UCClientUi.QT("Detection", false, "", "");
                        // Trims and joins all three detected values. Only when the result is
                        // empty, for example "  " plus "" plus "", does the page warn that nothing
                        // was found.
                        if ((Strings.Len(Strings.Trim(this.txtApp.Text) + Strings.Trim(this.txtForm.Text) + Strings.Trim(this.txtCaption.Text)) == 0))
                        {
                            this.infLabel.Text = UCClientUi.QT("No text box was detected. This application may not be supported.", false, "", "");
                        }
                        else
                        {
                            this.infLabel.Text = UCClientUi.QT("Press 'Close' to save these settings.", false, "", "") + "\r\n\r\n" + UCClientUi.QT("It may be necessary to tweak these values. If you have problems then you could try removing or editing one of the values and trying again.", false, "", "") + "\r\n\r\n" + UCClientUi.QT("It is normally necessary to close and then re-open the application first.", false, "", "");
                        }

                        this.btnNext.Text = UCClientUi.QT("&Close", true, "", "");
                        break;
                    }
                case "NONE":
                    {
                        this.pnlInfo.Visible = true;
                        this.lblHead.Text = UCClientUi.QT("Recording", false, "", "") + ": " + UCClientUi.QT("Alternative methods", false, "", "");
                        this.infLabel.Text = UCClientUi.QT("None of the other methods were successful", false, "", "") + "\r\n\r\n" + UCClientUi.QT("Recording integration can be complex. Please contact the support team for further guidance.", false, "", "");
                        this.btnNext.Text = UCClientUi.QT("&Close", true, "", "");
                        break;
                    }
            }

            // An infRadio is shown only when its text is non-empty. Only the BESPOKE page sets
            // those texts, so the two radios appear on that page alone.
            this.infRadio1.Visible = Strings.Len(this.infRadio1.Text) > 0;
            this.infRadio2.Visible = Strings.Len(this.infRadio2.Text) > 0;
        }

        /// <summary>
        /// Delegate_UpdateList matches UpdateList so the background scan can marshal each new item
        /// onto the list box's thread.
        /// </summary>
        public delegate void Delegate_UpdateList(ListBox cList, UCClient.dbPacket xItem);

        /// <summary>
        /// Runs on the UI thread through BeginInvoke. It adds the packet object itself, so later
        /// code can cast SelectedItem back to dbPacket.
        /// </summary>
        public void UpdateList(ListBox cList, UCClient.dbPacket xItem)
        {
            cList.Items.Add(xItem);
        }

        /// <summary>
        /// Delegate_UpdateResult matches UpdateResult, for a marshalled call onto the form's
        /// thread.
        /// </summary>
        public delegate void Delegate_UpdateResult(UCClient.dbPacket xPacket);

        /// <summary>
        /// If modDialing.GetInternetKnown returns a packet for this input, that packet becomes the
        /// success result and the dialog closes. Otherwise the detected domain, page and "Input"
        /// value fill the editable fields and the status reads Completed.
        /// </summary>
        public void UpdateResult(UCClient.dbPacket xPacket)
        {
            UCClient.dbPacket xKnown = null;
            xKnown = modDialing.GetInternetKnown(xPacket);
            if ((xKnown != null))
            {
                m_Result = new UCClient.dbResult("SUCCESS", xKnown);
                this.Close();
                return;
            }

            this.txtDomain.Text = Conversions.ToString(xPacket.get_Value("Domain", null));
            this.txtPage.Text = Conversions.ToString(xPacket.get_Value("Page", null));
            this.txtTitle.Text = Conversions.ToString(xPacket.get_Value("Input", null));
            this.resStatus.Text = UCClientUi.QT("Completed", false, "", "");
        }

        /// <summary>
        /// Enumerates the shell's browser windows on the worker thread. Any exception, including
        /// failure to create the COM object, is passed to Common.DealError, and the scan ends.
        /// </summary>
        public void AsyncDetectWeb(object state)
        {
            try
            {
                // CLSID named by the constant. The object created from it is enumerated as
                // SHDocVw.ShellWindows.
                const string CLSID_ShellWindows = "9BA05972-F6A8-11CF-A442-00A0C90A8F39";
                Type T = Marshal.GetTypeFromCLSID(new Guid(CLSID_ShellWindows));
                object shellWindows = Activator.CreateInstance(T);
                foreach (SHDocVw.InternetExplorer IE in (SHDocVw.ShellWindows)shellWindows)
                {
                    // Busy windows are skipped, as are items whose document is not an HTML
                    // document.
                    if (!IE.Busy)
                    {
                        mshtml.HTMLDocument HTML = null;
                        HTML = IE.Document as mshtml.HTMLDocument;
                        // Documents whose URL begins with "OUTLOOK:", compared in upper case over
                        // the first 8 characters, are left out of the scan.
                        if (((HTML != null) && !(Strings.UCase(Strings.Left(HTML.url, 8)) == "OUTLOOK:")))
                        {
                            GetInternetChildren(HTML, 0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.DealError(ex.Message + " @ AsyncDetectWeb");
            }
        }

        /// <summary>
        /// Lists one document and then recurses into its frames. iDepth counts the nesting level,
        /// starting at 0 for the top page.
        /// </summary>
        public void GetInternetChildren(mshtml.HTMLDocument doc, int iDepth)
        {
            try
            {
                // There is a limit to the number of frames and nested frames
                string sTitle = "";
                // ToStringName is set to "Name", the key that holds the URL and title text built
                // below.
                UCClient.dbPacket xItem = new UCClient.dbPacket("Item");
                xItem.ToStringName = "Name";

                if ((doc == null))
                {
                    return;
                }

                sTitle = doc.title;
                // The name is the URL, followed by the title in brackets when there is one. An
                // empty title leaves just the URL.
                xItem.set_Value("Name", null, doc.url + (Strings.Len(sTitle) > 0 ? " (" + sTitle + ")" : ""));
                xItem.set_Value("Domain", null, doc.location.hostname);
                xItem.set_Value("Page", null, doc.location.pathname);
                xItem.set_Value("Title", null, doc.title.ToString());
                // BeginInvoke queues the add on the list box's thread and returns without waiting,
                // so items appear while the scan is still running.
                this.List.BeginInvoke(new Delegate_UpdateList(this.UpdateList), new object[] { this.List, xItem });
                // The document is listed before this check, so documents down to depth 11 appear
                // in the list. Frames are walked only from documents at depth 10 or less.
                if ((iDepth > 10))
                    return;
                if ((doc.body == null))
                    return;
                mshtml.IHTMLFramesCollection2 colFrames = null;
                mshtml.HTMLWindow2 window = null;
                mshtml.IHTMLDocument2 DOC = null;
                colFrames = doc.frames;
                if (colFrames != null)
                {
                    // Each frame has its own try. If one frame's window or document cannot be read
                    // or cast, only that frame is skipped and the loop goes on.
                    for (int I = 0, loopTo = colFrames.length - 1; I <= loopTo; I++)
                    {
                        try
                        {
                            window = null;
                            object var_2 = I;
                            // The index is passed by reference as a boxed object because the item
                            // accessor takes an object argument.
                            window = (mshtml.HTMLWindow2)colFrames.item(ref var_2);
                            if ((window == null))
                            {
                                continue;
                            }

                            DOC = null;
                            DOC = window.document;
                            GetInternetChildren((mshtml.HTMLDocument)DOC, iDepth + 1);
                        }
                        catch (Exception ex)
                        {
                            Common.DealError(ex.Message + " @ GetInternetChildren Iterating Frames");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.DealError(ex.Message + " @ GetInternetChildren");
            }
        }

        /// <summary>
        /// m_Dragging is true only between MouseDown and MouseUp on the target icon. m_hWndCurrent
        /// keeps the last window resolved during the drag.
        /// </summary>
        private bool m_Dragging;
        private IntPtr m_hWndCurrent = IntPtr.Zero;

        /// <summary>
        /// Starts a drag. The icon is blanked, the cursor becomes a cross, and the owner window is
        /// hidden so it does not cover the window being targeted. WinForms captures the mouse on
        /// button-down, so MouseMove keeps firing outside the form.
        /// </summary>
        private void setRecAppDrag_MouseDown(object sender, MouseEventArgs e)
        {
            m_Dragging = true;
            this.setRecAppDrag.Cursor = Cursors.Cross;
            this.setRecAppDrag.Image = null;
            if ((this.Owner != null))
                this.Owner.Visible = false;
        }

        /// <summary>
        /// While dragging, resolves the window under the cursor and fills the application, class
        /// and caption fields from it.
        /// </summary>
        private void setRecAppDrag_MouseMove(object sender, MouseEventArgs e)
        {
            IntPtr hWnd;
            IntPtr hWndParent;
            var I = 0;
            string sClass = null;
            string Value = null;
            if ((m_Dragging == true))
            {
                // When the cursor is still over the icon itself, the handle is set to zero.
                // GetParent of zero gives zero, so the climb stops at once and no fields change.
                hWnd = Win32.WindowFromPoint(Control.MousePosition);
                if ((hWnd == this.setRecAppDrag.Handle))
                    hWnd = IntPtr.Zero;
                var loopTo = 50;
                // Climbs at most 50 parent links to reach the top-level window. A child control
                // under the cursor therefore reports its outermost window.
                for (I = 1; I <= loopTo; I++)
                {
                    hWndParent = Win32.GetParent(hWnd);
                    if ((IntPtr.Zero == hWndParent))
                        break;
                    hWnd = hWndParent;
                }

                Console.WriteLine("Original: " + Win32.WindowFromPoint(Control.MousePosition) + ", New: " + hWnd.ToString());
                if ((hWnd != m_hWndCurrent))
                    m_hWndCurrent = hWnd;
                sClass = Win32.GetClassName(hWnd);
                if ((hWnd != IntPtr.Zero))
                {
                    txtApp.Text = Common.FileEnd(Win32.GetApplication(hWnd));

                    txtForm.Text = "";
                    txtForm.Text = sClass;

                    // The caption is cut to its first 100 characters.
                    Value = Strings.Left(Win32.GetWindowText(hWnd), 100);

                    txtCaption.Text = Value;
                    // Val reads the leading number of the caption. A caption such as "42 items"
                    // gives 42 and shows the tick icon, while "Payment" gives 0 and shows the
                    // unknown icon.
                    this.setRecAppDrag.Image = Conversion.Val(Value) > 0d ? UCClientUI.Properties.Resources.Tick16 : UCClientUI.Properties.Resources.Unknown16;
                    return;
                }
            }
        }

        /// <summary>
        /// The owner is made visible again on every mouse-up, whether or not a drag was under way.
        /// Ending a drag restores the cursor, the target icon and the hint text.
        /// </summary>
        private void setRecAppDrag_MouseUp(object sender, MouseEventArgs e)
        {
            if ((this.Owner != null))
                this.Owner.Visible = true;
            if ((m_Dragging == true))
            {
                m_Dragging = false;
                this.setRecAppDrag.Cursor = Cursors.Default;
                this.setRecAppDrag.Image = UCClientUI.Properties.Resources.Target16;
                this.detDrag.Text = UCClientUi.QT("(Drag the target icon to the window to detect)", false, "", "");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Keeps Next enabled exactly while the detection list has a selected item.
        /// </summary>
        private void List_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btnNext.Enabled = this.List.SelectedItem != null;
        }
    }
}
