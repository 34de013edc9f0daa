/*
 * A modal dialog edits a configuration packet in one of two modes, dial or recording. The caller
 * calls AttemptConfigureDial or AttemptConfigureRecording, which records the mode in m_Type, fills
 * the controls from the packet, shows the form and returns m_Result once it closes. OK_Click reads
 * m_Type to decide which keys to write into a new packet, and stores it in a success result.
 * Closing any other way leaves the initial failure result.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using UCClient;

namespace UCClientUI
{
    [DesignerGenerated()]
    public class frmDialRec : Form
    {

        /// <summary>
        /// Returned unchanged when the dialog closes without OK, whether by Cancel, Escape (Cancel
        /// is the CancelButton) or the window frame.
        /// </summary>
        private dbResult m_Result = new dbResult("FAILURE", "ABORTED");
        /// <summary>
        /// Holds "DIAL" or "REC", set before ShowDialog; OK_Click uses it to choose between writing
        /// Textbox and Exclude, or Title.
        /// </summary>
        private string m_Type;
        private int iHelpId;

        internal Button OK;
        internal Button Cancel;
        internal TextBox TextBox4;
        internal Label Label4;
        internal TextBox TextBox3;
        internal Label Label3;
        internal TextBox TextBox2;
        internal Label Label2;
        internal TextBox TextBox1;
        internal Label Label1;
        internal CheckBox chkExclude;

        public dbResult AttemptConfigureDial(string sCaption, dbPacket xConfig)
        {
            UCClientUi.Translate(this);
            m_Type = "DIAL";
            Text = sCaption;
            // The raw Type value is kept in Tag so OK_Click can write back exactly what came in,
            // while the read-only box shows the QT-processed text.
            TextBox1.Tag = xConfig.get_Value("Type", null);
            TextBox1.Text = UCClientUi.QT(Convert.ToString(TextBox1.Tag), false, "", "");
            // The upper-case compare makes "internet" and "Internet" match too; a missing Type
            // becomes "" and falls to the Application/Form labels.
            if ((Strings.UCase(Convert.ToString(TextBox1.Tag)) ?? "") == "INTERNET")
            {
                Label2.Text = UCClientUi.QT("&Domain:", true, "", "");
                Label3.Text = UCClientUi.QT("&Page:", true, "", "");
                Label4.Text = UCClientUi.QT("&Textbox:", true, "", "");
            }
            else
            {
                Label2.Text = UCClientUi.QT("&Application:", true, "", "");
                Label3.Text = UCClientUi.QT("&Form:", true, "", "");
                Label4.Text = UCClientUi.QT("&Textbox:", true, "", "");
            }
            // Only the labels change with Type; the values are always read from and saved under
            // the keys Application and Form.
            TextBox2.Text = Conversions.ToString(xConfig.get_Value("Application", null));
            TextBox3.Text = Conversions.ToString(xConfig.get_Value("Form", null));
            TextBox4.Text = Conversions.ToString(xConfig.get_Value("Textbox", null));
            chkExclude.Checked = Common.IsTrue(Convert.ToString(xConfig.get_Value("Exclude", null)));
            // InStr returns a 1-based position or 0, so the box shows when "-beta" appears
            // anywhere in the command line, in any case, e.g. "app.exe -BETA".
            chkExclude.Visible = (Strings.InStr(Environment.CommandLine, "-beta", Microsoft.VisualBasic.CompareMethod.Text) > 0);
            if (UCClientUi.gTranslate is not null)
            {
                RightToLeft = UCClientUi.gTranslate.RightToLeft;
            }

            if (UCClientUi.gTranslate is not null)
            {
                // Conversions.ToBoolean treats any nonzero enum as true: No (0) gives false, while
                // Yes (1) and Inherit (2) both give true.
                RightToLeftLayout = Conversions.ToBoolean(UCClientUi.gTranslate.RightToLeft);
            }

            // Blocks until the form closes; m_Result then holds the OK_Click result or the initial
            // failure.
            ShowDialog();
            return m_Result;
        }

        public dbResult AttemptConfigureRecording(string sCaption, dbPacket xConfig)
        {
            UCClientUi.Translate(this);
            m_Type = "REC";
            Text = sCaption;
            TextBox1.Tag = xConfig.get_Value("Type", null);
            TextBox1.Text = UCClientUi.QT(Convert.ToString(TextBox1.Tag), false, "", "");
            if ((Strings.UCase(Convert.ToString(TextBox1.Tag)) ?? "") == "INTERNET")
            {
                Label2.Text = UCClientUi.QT("&Domain:", true, "", "");
                Label3.Text = UCClientUi.QT("&Page:", true, "", "");
                Label4.Text = UCClientUi.QT("&Title:", true, "", "");
            }
            else
            {
                Label2.Text = UCClientUi.QT("&Application:", true, "", "");
                Label3.Text = UCClientUi.QT("&Form:", true, "", "");
                Label4.Text = UCClientUi.QT("&Title:", true, "", "");
            }
            TextBox1.Tag = xConfig.get_Value("Type", null);
            TextBox1.Text = UCClientUi.QT(Convert.ToString(TextBox1.Tag), false, "", "");
            TextBox2.Text = Conversions.ToString(xConfig.get_Value("Application", null));
            TextBox3.Text = Conversions.ToString(xConfig.get_Value("Form", null));
            TextBox4.Text = Conversions.ToString(xConfig.get_Value("Title", null));
            // Exclude stays hidden in recording mode, and the REC branch of OK_Click never writes
            // it.
            chkExclude.Visible = false;
            if (UCClientUi.gTranslate is not null)
            {
                RightToLeft = UCClientUi.gTranslate.RightToLeft;
            }

            if (UCClientUi.gTranslate is not null)
            {
                RightToLeftLayout = Conversions.ToBoolean(UCClientUi.gTranslate.RightToLeft);
            }

            ShowDialog();
            return m_Result;
        }

        private void OK_Click(object sender, EventArgs e)
        {
            // A fresh packet is built, so keys from the caller's xConfig that are not written
            // below are left out of the result.
            dbPacket xConfig = new dbPacket("Configuration");
            if (m_Type == "DIAL")
            {
                xConfig.set_Value("Type", null, TextBox1.Tag);
                xConfig.set_Value("Application", null, TextBox2.Text);
                xConfig.set_Value("Form", null, TextBox3.Text);
                xConfig.set_Value("Textbox", null, TextBox4.Text);
                // Saved as "1" or "0" and read back through Common.IsTrue when the dialog next
                // opens.
                xConfig.set_Value("Exclude", null, chkExclude.Checked ? "1" : "0");
            }
            else
            {
                xConfig.set_Value("Type", null, TextBox1.Tag);
                xConfig.set_Value("Application", null, TextBox2.Text);
                xConfig.set_Value("Form", null, TextBox3.Text);
                xConfig.set_Value("Title", null, TextBox4.Text);
            }

            m_Result = new dbResult("SUCCESS", xConfig);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// m_Result is left alone, so the caller gets the FAILURE/ABORTED result.
        /// </summary>
        private void Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void frmDialRec_Load(object sender, EventArgs e)
        {
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDialRec));
            this.OK = new Button();
            this.Cancel = new Button();
            this.TextBox4 = new TextBox();
            this.Label4 = new Label();
            this.TextBox3 = new TextBox();
            this.Label3 = new Label();
            this.TextBox2 = new TextBox();
            this.Label2 = new Label();
            this.TextBox1 = new TextBox();
            this.Label1 = new Label();
            this.chkExclude = new CheckBox();
            this.SuspendLayout();
            // 
            // OK
            // 
            this.OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.OK.Location = new Point(261, 177);
            this.OK.Name = "OK";
            this.OK.Size = new Size(101, 29);
            this.OK.TabIndex = 20;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            // 
            // Cancel
            // 
            this.Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Cancel.DialogResult = DialogResult.Cancel;
            this.Cancel.Location = new Point(373, 177);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(101, 29);
            this.Cancel.TabIndex = 21;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // TextBox4
            // 
            this.TextBox4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.TextBox4.Location = new Point(115, 105);
            this.TextBox4.Name = "TextBox4";
            this.TextBox4.Size = new Size(359, 23);
            this.TextBox4.TabIndex = 8;
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.BackColor = Color.Transparent;
            this.Label4.Location = new Point(19, 108);
            this.Label4.Name = "Label4";
            this.Label4.Size = new Size(69, 15);
            this.Label4.TabIndex = 7;
            this.Label4.Text = "Para&meters:";
            // 
            // TextBox3
            // 
            this.TextBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.TextBox3.Location = new Point(115, 75);
            this.TextBox3.Name = "TextBox3";
            this.TextBox3.Size = new Size(359, 23);
            this.TextBox3.TabIndex = 5;
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.BackColor = Color.Transparent;
            this.Label3.Location = new Point(19, 78);
            this.Label3.Name = "Label3";
            this.Label3.Size = new Size(56, 15);
            this.Label3.TabIndex = 4;
            this.Label3.Text = "&Program:";
            // 
            // TextBox2
            // 
            this.TextBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.TextBox2.Location = new Point(115, 45);
            this.TextBox2.Name = "TextBox2";
            this.TextBox2.Size = new Size(359, 23);
            this.TextBox2.TabIndex = 3;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.BackColor = Color.Transparent;
            this.Label2.Location = new Point(19, 48);
            this.Label2.Name = "Label2";
            this.Label2.Size = new Size(0, 15);
            this.Label2.TabIndex = 2;
            // 
            // TextBox1
            // 
            this.TextBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.TextBox1.Location = new Point(115, 15);
            this.TextBox1.Name = "TextBox1";
            this.TextBox1.ReadOnly = true;
            this.TextBox1.Size = new Size(359, 23);
            this.TextBox1.TabIndex = 23;
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.BackColor = Color.Transparent;
            this.Label1.Location = new Point(19, 18);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(36, 15);
            this.Label1.TabIndex = 22;
            this.Label1.Text = "&Type:";
            // 
            // chkExclude
            // 
            this.chkExclude.AutoSize = true;
            this.chkExclude.Location = new Point(115, 137);
            this.chkExclude.Name = "chkExclude";
            this.chkExclude.Size = new Size(66, 19);
            this.chkExclude.TabIndex = 24;
            this.chkExclude.Text = "E&xclude";
            this.chkExclude.UseVisualStyleBackColor = true;
            // 
            // frmDialRec
            // 
            this.AcceptButton = this.OK;
            this.AutoScaleDimensions = new SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.Cancel;
            this.ClientSize = new Size(498, 220);
            this.Controls.Add(this.chkExclude);
            this.Controls.Add(this.TextBox1);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.TextBox2);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.TextBox4);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.TextBox3);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.Font = new Font("Segoe UI", 9f);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDialRec";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Edit";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The button Click handlers are attached after InitializeComponent because OK and Cancel
        /// are only created there.
        /// </summary>
        public frmDialRec()
        {
            this.Load += new System.EventHandler(this.frmDialRec_Load);
            InitializeComponent();
            this.OK.Click += new System.EventHandler(this.OK_Click);
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
        }
    }
}
