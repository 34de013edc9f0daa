using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace UCClientUI
{
    [DesignerGenerated()]
    public partial class frmDialDetect : System.Windows.Forms.Form
    {
        // Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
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
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            lblHead = new Label();
            Label3 = new Label();
            pnlInit = new Panel();
            iniLabel = new Label();
            iniRadio1 = new RadioButton();
            iniRadio2 = new RadioButton();
            iniRadio3 = new RadioButton();
            iniRadio4 = new RadioButton();
            iniRadio5 = new RadioButton();
            pnlInfo = new Panel();
            infLabel = new Label();
            pnlInternet = new Panel();
            intLabel = new Label();
            List = new ListBox();
            resDomain = new Label();
            txtDomain = new TextBox();
            resPage = new Label();
            txtPage = new TextBox();
            resWebBox = new Label();
            txtWebBox = new TextBox();
            pnlStandard = new Panel();
            detLabel = new Label();
            Label56 = new Label();
            setDialAppDrag = new PictureBox();
            detDrag = new Label();
            Label4 = new Label();
            txtApp = new TextBox();
            Label7 = new Label();
            txtForm = new TextBox();
            Label5 = new Label();
            txtTextbox = new TextBox();
            btnCancel = new Button();
            btnBack = new Button();
            btnNext = new Button();
            pnlInit.SuspendLayout();
            pnlInfo.SuspendLayout();
            pnlInternet.SuspendLayout();
            pnlStandard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)setDialAppDrag).BeginInit();
            this.SuspendLayout();
            // 
            // lblHead
            // 
            lblHead.Font = new Font("Segoe UI", 11.0f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblHead.Location = new Point(20, 10);
            lblHead.Name = "lblHead";
            lblHead.Size = new Size(420, 27);
            lblHead.TabIndex = 0;
            lblHead.Text = "Set up dialing";
            // 
            // Label3
            // 
            Label3.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
            Label3.Image = global::UCClientUI.Properties.Resources.Dialing32;
            Label3.Location = new Point(446, 2);
            Label3.Name = "Label3";
            Label3.Size = new Size(54, 40);
            Label3.TabIndex = 1;
            // 
            // pnlInit
            // 
            pnlInit.Controls.Add(iniRadio5);
            pnlInit.Controls.Add(iniRadio4);
            pnlInit.Controls.Add(iniRadio3);
            pnlInit.Controls.Add(iniRadio2);
            pnlInit.Controls.Add(iniRadio1);
            pnlInit.Controls.Add(iniLabel);
            pnlInit.Location = new Point(0, 42);
            pnlInit.Name = "pnlInit";
            pnlInit.Size = new Size(502, 278);
            pnlInit.TabIndex = 2;
            // 
            // iniLabel
            // 
            iniLabel.Location = new Point(20, 13);
            iniLabel.Name = "iniLabel";
            iniLabel.Size = new Size(455, 40);
            iniLabel.TabIndex = 0;
            // 
            // iniRadio1
            // 
            iniRadio1.Location = new Point(63, 53);
            iniRadio1.Name = "iniRadio1";
            iniRadio1.Size = new Size(408, 39);
            iniRadio1.TabIndex = 1;
            iniRadio1.TabStop = true;
            iniRadio1.UseVisualStyleBackColor = true;
            // 
            // iniRadio2
            // 
            iniRadio2.Location = new Point(63, 92);
            iniRadio2.Name = "iniRadio2";
            iniRadio2.Size = new Size(408, 39);
            iniRadio2.TabIndex = 2;
            iniRadio2.TabStop = true;
            iniRadio2.UseVisualStyleBackColor = true;
            // 
            // iniRadio3
            // 
            iniRadio3.Location = new Point(63, 131);
            iniRadio3.Name = "iniRadio3";
            iniRadio3.Size = new Size(408, 39);
            iniRadio3.TabIndex = 3;
            iniRadio3.TabStop = true;
            iniRadio3.UseVisualStyleBackColor = true;
            // 
            // iniRadio4
            // 
            iniRadio4.Location = new Point(63, 170);
            iniRadio4.Name = "iniRadio4";
            iniRadio4.Size = new Size(408, 39);
            iniRadio4.TabIndex = 4;
            iniRadio4.TabStop = true;
            iniRadio4.UseVisualStyleBackColor = true;
            // 
            // iniRadio5
            // 
            iniRadio5.Location = new Point(63, 209);
            iniRadio5.Name = "iniRadio5";
            iniRadio5.Size = new Size(408, 39);
            iniRadio5.TabIndex = 5;
            iniRadio5.TabStop = true;
            iniRadio5.UseVisualStyleBackColor = true;
            // 
            // pnlInfo
            // 
            pnlInfo.Controls.Add(infLabel);
            pnlInfo.Location = new Point(0, 42);
            pnlInfo.Name = "pnlInfo";
            pnlInfo.Size = new Size(502, 278);
            pnlInfo.TabIndex = 3;
            // 
            // infLabel
            // 
            infLabel.Location = new Point(20, 13);
            infLabel.Name = "infLabel";
            infLabel.Size = new Size(455, 250);
            infLabel.TabIndex = 0;
            // 
            // pnlInternet
            // 
            pnlInternet.Controls.Add(txtWebBox);
            pnlInternet.Controls.Add(resWebBox);
            pnlInternet.Controls.Add(txtPage);
            pnlInternet.Controls.Add(resPage);
            pnlInternet.Controls.Add(txtDomain);
            pnlInternet.Controls.Add(resDomain);
            pnlInternet.Controls.Add(List);
            pnlInternet.Controls.Add(intLabel);
            pnlInternet.Location = new Point(0, 42);
            pnlInternet.Name = "pnlInternet";
            pnlInternet.Size = new Size(502, 278);
            pnlInternet.TabIndex = 4;
            // 
            // intLabel
            // 
            intLabel.Location = new Point(20, 13);
            intLabel.Name = "intLabel";
            intLabel.Size = new Size(455, 55);
            intLabel.TabIndex = 0;
            // 
            // List
            // 
            List.FormattingEnabled = true;
            List.IntegralHeight = false;
            List.ItemHeight = 15;
            List.Location = new Point(23, 70);
            List.Name = "List";
            List.Size = new Size(457, 100);
            List.TabIndex = 1;
            // 
            // resDomain
            // 
            resDomain.AutoSize = true;
            resDomain.Location = new Point(20, 182);
            resDomain.Name = "resDomain";
            resDomain.Size = new Size(52, 15);
            resDomain.TabIndex = 2;
            resDomain.Text = "&Domain:";
            // 
            // txtDomain
            // 
            txtDomain.Location = new Point(125, 179);
            txtDomain.Name = "txtDomain";
            txtDomain.Size = new Size(355, 23);
            txtDomain.TabIndex = 3;
            // 
            // resPage
            // 
            resPage.AutoSize = true;
            resPage.Location = new Point(20, 211);
            resPage.Name = "resPage";
            resPage.Size = new Size(36, 15);
            resPage.TabIndex = 4;
            resPage.Text = "&Page:";
            // 
            // txtPage
            // 
            txtPage.Location = new Point(125, 208);
            txtPage.Name = "txtPage";
            txtPage.Size = new Size(355, 23);
            txtPage.TabIndex = 5;
            // 
            // resWebBox
            // 
            resWebBox.AutoSize = true;
            resWebBox.Location = new Point(20, 240);
            resWebBox.Name = "resWebBox";
            resWebBox.Size = new Size(51, 15);
            resWebBox.TabIndex = 6;
            resWebBox.Text = "&Textbox:";
            // 
            // txtWebBox
            // 
            txtWebBox.Location = new Point(125, 237);
            txtWebBox.Name = "txtWebBox";
            txtWebBox.Size = new Size(355, 23);
            txtWebBox.TabIndex = 7;
            // 
            // pnlStandard
            // 
            pnlStandard.Controls.Add(txtTextbox);
            pnlStandard.Controls.Add(Label5);
            pnlStandard.Controls.Add(txtForm);
            pnlStandard.Controls.Add(Label7);
            pnlStandard.Controls.Add(txtApp);
            pnlStandard.Controls.Add(Label4);
            pnlStandard.Controls.Add(detDrag);
            pnlStandard.Controls.Add(setDialAppDrag);
            pnlStandard.Controls.Add(Label56);
            pnlStandard.Controls.Add(detLabel);
            pnlStandard.Location = new Point(0, 42);
            pnlStandard.Name = "pnlStandard";
            pnlStandard.Size = new Size(502, 278);
            pnlStandard.TabIndex = 5;
            // 
            // detLabel
            // 
            detLabel.Location = new Point(20, 13);
            detLabel.Name = "detLabel";
            detLabel.Size = new Size(455, 105);
            detLabel.TabIndex = 0;
            // 
            // Label56
            // 
            Label56.AutoSize = true;
            Label56.Location = new Point(20, 141);
            Label56.Name = "Label56";
            Label56.Size = new Size(44, 15);
            Label56.TabIndex = 1;
            Label56.Text = "&Detect:";
            // 
            // setDialAppDrag
            // 
            setDialAppDrag.Image = global::UCClientUI.Properties.Resources.Target16;
            setDialAppDrag.Location = new Point(125, 141);
            setDialAppDrag.Name = "setDialAppDrag";
            setDialAppDrag.Size = new Size(16, 16);
            setDialAppDrag.SizeMode = PictureBoxSizeMode.AutoSize;
            setDialAppDrag.TabIndex = 2;
            setDialAppDrag.TabStop = false;
            // 
            // detDrag
            // 
            detDrag.Location = new Point(167, 129);
            detDrag.Name = "detDrag";
            detDrag.Size = new Size(300, 40);
            detDrag.TabIndex = 3;
            detDrag.Text = "(Drag the target icon to the text box to detect)";
            detDrag.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // Label4
            // 
            Label4.AutoSize = true;
            Label4.Location = new Point(20, 182);
            Label4.Name = "Label4";
            Label4.Size = new Size(71, 15);
            Label4.TabIndex = 4;
            Label4.Text = "&Application:";
            // 
            // txtApp
            // 
            txtApp.Location = new Point(125, 179);
            txtApp.Name = "txtApp";
            txtApp.Size = new Size(355, 23);
            txtApp.TabIndex = 5;
            // 
            // Label7
            // 
            Label7.AutoSize = true;
            Label7.Location = new Point(20, 211);
            Label7.Name = "Label7";
            Label7.Size = new Size(38, 15);
            Label7.TabIndex = 6;
            Label7.Text = "&Form:";
            // 
            // txtForm
            // 
            txtForm.Location = new Point(125, 208);
            txtForm.Name = "txtForm";
            txtForm.Size = new Size(355, 23);
            txtForm.TabIndex = 7;
            // 
            // Label5
            // 
            Label5.AutoSize = true;
            Label5.Location = new Point(20, 240);
            Label5.Name = "Label5";
            Label5.Size = new Size(51, 15);
            Label5.TabIndex = 8;
            Label5.Text = "&Textbox:";
            // 
            // txtTextbox
            // 
            txtTextbox.Location = new Point(125, 237);
            txtTextbox.Name = "txtTextbox";
            txtTextbox.Size = new Size(355, 23);
            txtTextbox.TabIndex = 9;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(215, 331);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(84, 28);
            btnCancel.TabIndex = 8;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnBack
            // 
            btnBack.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            btnBack.Enabled = false;
            btnBack.Location = new Point(306, 331);
            btnBack.Name = "btnBack";
            btnBack.Size = new Size(84, 28);
            btnBack.TabIndex = 7;
            btnBack.Text = "&Back";
            btnBack.UseVisualStyleBackColor = true;
            // 
            // btnNext
            // 
            btnNext.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            btnNext.Location = new Point(397, 331);
            btnNext.Name = "btnNext";
            btnNext.Size = new Size(84, 28);
            btnNext.TabIndex = 6;
            btnNext.Text = "&Next";
            btnNext.UseVisualStyleBackColor = true;
            // 
            // frmDialDetect
            // 
            this.AutoScaleDimensions = new SizeF(7.0f, 15.0f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(502, 370);
            this.Controls.Add(pnlStandard);
            this.Controls.Add(pnlInternet);
            this.Controls.Add(pnlInfo);
            this.Controls.Add(pnlInit);
            this.Controls.Add(btnCancel);
            this.Controls.Add(btnBack);
            this.Controls.Add(btnNext);
            this.Controls.Add(Label3);
            this.Controls.Add(lblHead);
            this.Font = new Font("Segoe UI", 9.0f);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDialDetect";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Dialing wizard";
            pnlInit.ResumeLayout(false);
            pnlInfo.ResumeLayout(false);
            pnlInternet.ResumeLayout(false);
            pnlInternet.PerformLayout();
            pnlStandard.ResumeLayout(false);
            pnlStandard.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)setDialAppDrag).EndInit();
            this.ResumeLayout(false);
        }

        internal Label lblHead;
        internal Label Label3;
        internal Panel pnlInit;
        internal Label iniLabel;
        internal RadioButton iniRadio1;
        internal RadioButton iniRadio2;
        internal RadioButton iniRadio3;
        internal RadioButton iniRadio4;
        internal RadioButton iniRadio5;
        internal Panel pnlInfo;
        internal Label infLabel;
        internal Panel pnlInternet;
        internal Label intLabel;
        internal ListBox List;
        internal Label resDomain;
        internal TextBox txtDomain;
        internal Label resPage;
        internal TextBox txtPage;
        internal Label resWebBox;
        internal TextBox txtWebBox;
        internal Panel pnlStandard;
        internal Label detLabel;
        internal Label Label56;
        private PictureBox setDialAppDrag;
        internal Label detDrag;
        internal Label Label4;
        internal TextBox txtApp;
        internal Label Label7;
        internal TextBox txtForm;
        internal Label Label5;
        internal TextBox txtTextbox;
        internal Button btnCancel;
        internal Button btnBack;
        internal Button btnNext;
    }
}
