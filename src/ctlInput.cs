/*
 * Labelled input whose field acts as a text box, read-only label, clickable link, drop-down list
 * or multi-line box, chosen by the type string given to Initialize. Focus and mouse events on the
 * text box switch a grey highlight behind the field; text or selection changes raise Changed, and
 * Value reads back the text or the selected item's Id. Clicking the link opens the Tag value,
 * letting OpenUrl listeners handle http addresses first.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using UCClient;

namespace UCClientUI
{
    [DesignerGenerated]
    public class ctlInput : UserControl
    {
        public delegate void ChangedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Listeners set bDone to true to stop the default Process.Start.
        /// </summary>
        public delegate void OpenUrlEventHandler(string sWeb, ref bool bDone);

        private bool m_HasFocus;

        private bool m_HasMouse;

        internal TextBox txtValue;

        internal Label Label1;

        internal Label BackLabel1;

        internal Label BackLabel2;

        internal ComboBox cmbValue;

        internal Label lnkValue;

        private string m_Name = "";

        /// <summary>
        /// Upper-case type chosen in Initialize; it also decides the height on resize and whether
        /// the highlight is shown.
        /// </summary>
        private string m_Type = "TEXTBOX";

        public event OpenUrlEventHandler OpenUrl;

        public string LabelText
        {
            get
            {
                return Label1.Text;
            }
            set
            {
                Label1.Text = value;
            }
        }

        public event ChangedEventHandler Changed;

        public ctlInput()
        {
            MouseLeave += txtName_MouseLeave;
            LostFocus += txtName_LostFocus;
            Resize += ctlInput_Resize;
            InitializeComponent();
            txtValue.GotFocus += txtName_GotFocus;
            txtValue.LostFocus += txtName_LostFocus;
            txtValue.MouseEnter += txtName_MouseEnter;
            txtValue.MouseLeave += txtName_MouseLeave;
            txtValue.TextChanged += txtValue_TextChanged;
            cmbValue.SelectedIndexChanged += txtValue_TextChanged;
            lnkValue.Click += lnkValue_Click;
            lnkValue.MouseEnter += lnkValue_MouseEnter;
            lnkValue.MouseLeave += lnkValue_MouseLeave;
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            txtValue = new TextBox();
            Label1 = new Label();
            BackLabel1 = new Label();
            BackLabel2 = new Label();
            cmbValue = new ComboBox();
            lnkValue = new Label();
            SuspendLayout();
            txtValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtValue.BorderStyle = BorderStyle.None;
            txtValue.Location = new Point(97, 2);
            txtValue.Name = "txtValue";
            txtValue.Size = new Size(322, 16);
            txtValue.TabIndex = 6;
            Label1.AutoSize = true;
            Label1.Location = new Point(0, 2);
            Label1.Name = "Label1";
            Label1.Size = new Size(38, 15);
            Label1.TabIndex = 5;
            Label1.Text = "Label:";
            BackLabel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            BackLabel1.BackColor = Color.White;
            BackLabel1.Location = new Point(95, 0);
            BackLabel1.Name = "BackLabel1";
            BackLabel1.Size = new Size(326, 20);
            BackLabel1.TabIndex = 7;
            BackLabel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            BackLabel2.BackColor = Color.White;
            BackLabel2.Location = new Point(96, 1);
            BackLabel2.Name = "BackLabel2";
            BackLabel2.Size = new Size(324, 18);
            BackLabel2.TabIndex = 8;
            cmbValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbValue.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbValue.FormattingEnabled = true;
            cmbValue.Location = new Point(95, 0);
            cmbValue.Name = "cmbValue";
            cmbValue.Size = new Size(326, 23);
            cmbValue.TabIndex = 9;
            cmbValue.Visible = false;
            lnkValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lnkValue.AutoEllipsis = true;
            lnkValue.BackColor = Color.White;
            lnkValue.Cursor = Cursors.Hand;
            lnkValue.FlatStyle = FlatStyle.System;
            lnkValue.ForeColor = Color.Navy;
            lnkValue.Location = new Point(97, 2);
            lnkValue.Name = "lnkValue";
            lnkValue.Size = new Size(322, 16);
            lnkValue.TabIndex = 10;
            lnkValue.Visible = false;
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(lnkValue);
            Controls.Add(txtValue);
            Controls.Add(cmbValue);
            Controls.Add(BackLabel2);
            Controls.Add(Label1);
            Controls.Add(BackLabel1);
            Font = new Font("Segoe UI", 9f);
            Name = "ctlInput";
            Size = new Size(422, 28);
            ResumeLayout(false);
            PerformLayout();
        }

        private void ctlInput_Resize(object sender, EventArgs e)
        {
            // Height is fixed per type, 100 for multi-line and 24 otherwise, so any resize snaps
            // back to it.
            Height = ((m_Type == "MULTILINE") ? 100 : 24);
        }

        private void txtName_GotFocus(object sender, EventArgs e)
        {
            m_HasFocus = true;
            ShowBorder();
        }

        private void txtName_LostFocus(object sender, EventArgs e)
        {
            m_HasFocus = false;
            ShowBorder();
        }

        private void txtName_MouseEnter(object sender, EventArgs e)
        {
            m_HasMouse = true;
            ShowBorder();
        }

        private void txtName_MouseLeave(object sender, EventArgs e)
        {
            m_HasMouse = false;
            ShowBorder();
        }

        private void ShowBorder()
        {
            // Label and link types never highlight.
            if (m_Type == "LABEL" | m_Type == "LINKLABEL")
            {
                BackLabel1.BackColor = Color.White;
            }
            else if (m_HasFocus)
            {
                BackLabel1.BackColor = Color.Gainsboro;
            }
            else if (m_HasMouse)
            {
                BackLabel1.BackColor = Color.Gainsboro;
            }
            else
            {
                BackLabel1.BackColor = Color.White;
            }
        }

        public void Initialize(string sLabel, string sType, string sValue)
        {
            // Splits "COMBO:Yes,No" into type "COMBO" and tag "Yes,No"; appending ":" lets InStr
            // find a split point even without a colon, so "textbox" gives type "TEXTBOX" and an
            // empty tag.
            string sTag = Strings.Mid(sType, Strings.InStr(sType + ":", ":") + 1);
            sType = Strings.UCase(Strings.Left(sType, Strings.InStr(sType + ":", ":") - 1));
            // The label without spaces and ampersands, upper-cased: "&First name" becomes
            // "FIRSTNAME".
            m_Name = Strings.UCase(Strings.Replace(Strings.Replace(sLabel, " ", "", 1, -1), "&", "", 1, -1));
            // A colon is appended only for a non-empty label.
            LabelText = UCClientUi.QT(sLabel, bAccelerator: true) + ((Strings.Len(sLabel) > 0) ? ":" : "");
            m_Type = sType;
            switch (sType)
            {
                // Unknown types keep their m_Type but change no field, so the text box stays shown
                // and empty.
                default:
                    return;
                case "TEXTBOX":
                    txtValue.Text = sValue;
                    return;
                case "LABEL":
                    txtValue.Text = sValue;
                    txtValue.ReadOnly = true;
                    txtValue.BackColor = Color.White;
                    return;
                case "LINKLABEL":
                    lnkValue.Text = sValue;
                    txtValue.Visible = false;
                    lnkValue.Visible = true;
                    return;
                case "COMBO":
                    {
                        txtValue.Visible = false;
                        cmbValue.Visible = true;
                        cmbValue.Items.Clear();
                        string[] asItems = sTag.Split(',');
                        foreach (string sItem in asItems)
                        {
                            // Each item's Id is its untranslated text while the shown text is
                            // translated, so Value returns the untranslated item.
                            dbPacket xItem = new dbPacket("Item", "Id=" + sItem)
                            {
                                ToStringName = "Text"
                            };
                            xItem.set_Value("Text", null, UCClientUi.QT(sItem));
                            cmbValue.Items.Add(xItem);
                        }
                        // The initial selection is made by handing sValue to Common.SetComboId.
                        Common.SetComboId(cmbValue, sValue);
                        return;
                    }
                case "MULTILINE":
                    txtValue.Text = sValue;
                    txtValue.Multiline = true;
                    txtValue.AcceptsReturn = true;
                    BackLabel1.Height = 100;
                    BackLabel2.Height = 98;
                    txtValue.Height = 96;
                    // Called again now that m_Type is "MULTILINE" so the height becomes 100.
                    ctlInput_Resize(null, null);
                    break;
            }
        }

        private void txtValue_TextChanged(object sender, EventArgs e)
        {
            if (Changed != null)
            {
                Changed(this, e);
            }
        }

        /// <summary>
        /// For the combo type it returns the selected item's Id, or "" when nothing is selected;
        /// every other type returns the text box text.
        /// </summary>
        public string Value => m_Type switch
        {
            "COMBO" => (cmbValue.SelectedIndex == -1) ? "" : ((dbPacket)cmbValue.SelectedItem).Id,
            _ => txtValue.Text,
        };

        private void lnkValue_Click(object sender, EventArgs e)
        {
            // Tag holds the link target; with an empty Tag a click does nothing.
            if (Strings.Len(Tag) > 0)
            {
                bool bDone = false;
                // Only targets whose first four letters are "http" in any case, including "https",
                // are offered to OpenUrl listeners.
                if ("HTTP" == Strings.UCase(Strings.Left(Convert.ToString(Tag), 4)) && OpenUrl != null)
                {
                    OpenUrl(Convert.ToString(Tag), ref bDone);
                }
                if (!bDone)
                {
                    Process.Start(Convert.ToString(Tag));
                }
            }
        }

        private void lnkValue_MouseEnter(object sender, EventArgs e)
        {
            // Underlining only happens when there is a target to open.
            if (Strings.Len(Tag) > 0)
            {
                lnkValue.Font = new Font(lnkValue.Font, FontStyle.Underline);
            }
        }

        private void lnkValue_MouseLeave(object sender, EventArgs e)
        {
            lnkValue.Font = new Font(lnkValue.Font, FontStyle.Regular);
        }
    }
}
