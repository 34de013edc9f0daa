using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace UCClientUI
{
    [DesignerGenerated()]
    internal class frmCallFilter : BaseForm
    {
        internal System.Windows.Forms.Button OK;
        internal System.Windows.Forms.Button Cancel;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.ComboBox cmbDirection;
        internal System.Windows.Forms.Label lText;
        internal System.Windows.Forms.TextBox txtTime1;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.ComboBox cmbDay;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.TextBox txtTime2;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.Label Label8;
        internal System.Windows.Forms.Label Label9;
        internal System.Windows.Forms.TextBox txtDur2;
        internal System.Windows.Forms.Label Label10;
        internal System.Windows.Forms.TextBox txtDur1;
        internal System.Windows.Forms.ComboBox cmbAnswered;
        internal System.Windows.Forms.ComboBox cmbExternal;
        internal System.Windows.Forms.Label Label11;
        internal System.Windows.Forms.Button Reset;

        private UCClient.dbResult m_Result = new UCClient.dbResult("FAILURE", "ABORTED");

        public UCClient.dbResult ConfigureFilter(string sCaption, UCClient.dbPacket xFilter)
        {
            DateTime dt;

            UCClientUi.Translate(this);

            if (xFilter is null)
            {
                // Clean slate
                xFilter = new UCClient.dbPacket("Filter");
            }

            this.Init();

            if (Strings.Len(sCaption) == 0)
            {
                sCaption = UCClientUi.QT("Filter", false, "", "");
            }

            this.Text = sCaption;

            // Set controls
            Common.SetComboId(this.cmbDay, Convert.ToString(xFilter.get_Value("Day", null)));
            Common.SetComboId(this.cmbDirection, Convert.ToString(xFilter.get_Value("CallHistory.Direction", null)));
            Common.SetComboId(this.cmbAnswered, Convert.ToString(xFilter.get_Value("CallHistory.Missed", null)));
            Common.SetComboId(this.cmbExternal, Convert.ToString(xFilter.get_Value("CallHistory.External", null)));
            if (Strings.Len(xFilter.get_Value("!Time1", null)) > 0)
            {
                dt = new DateTime(DateAndTime.Now.Year, DateAndTime.Now.Month, DateAndTime.Now.Day, Common.ConvertToInt32(xFilter.get_Value("!Time1", null)), 0, 0);
                var localTime = dt.ToLocalTime();
                this.txtTime1.Text = Convert.ToString(localTime.Hour);
            }
            if (Strings.Len(xFilter.get_Value("!Time2", null)) > 0)
            {
                dt = new DateTime(DateAndTime.Now.Year, DateAndTime.Now.Month, DateAndTime.Now.Day, Common.ConvertToInt32(xFilter.get_Value("!Time2", null)), 0, 0);
                var localTime = dt.ToLocalTime();
                this.txtTime2.Text = Convert.ToString(localTime.Hour);
            }
            this.txtDur1.Text = Convert.ToString(xFilter.get_Value("!Duration1", null));
            this.txtDur2.Text = Convert.ToString(xFilter.get_Value("!Duration2", null));
            if (this.cmbDay.SelectedIndex == -1)
                this.cmbDay.SelectedIndex = 0;
            if (this.cmbDirection.SelectedIndex == -1)
                this.cmbDirection.SelectedIndex = 0;
            if (this.cmbAnswered.SelectedIndex == -1)
                this.cmbAnswered.SelectedIndex = 0;
            if (this.cmbExternal.SelectedIndex == -1)
                this.cmbExternal.SelectedIndex = 0;

            if (UCClientUi.gTranslate != null)
                this.RightToLeft = UCClientUi.gTranslate.RightToLeft;
            if (UCClientUi.gTranslate != null)
                this.RightToLeftLayout = Convert.ToBoolean(UCClientUi.gTranslate.RightToLeft);
            this.Label8.Text = Strings.Right(UCClientUi.QT("hms", false, "", ""), 1);
            this.Label9.Text = this.Label8.Text;

            this.ShowDialog();

            return m_Result;
        }

        private void OK_Click(object sender, EventArgs e)
        {
            UCClient.dbPacket x = new UCClient.dbPacket("Result");
            UCClient.dbPacket filter = new UCClient.dbPacket("Filter");
            UCClient.dbPacket ff = null;
            DateTime dt;
            string sDesc = "";

            // -- Day
            if (this.cmbDay.SelectedIndex > 0)
            {
                sDesc = sDesc + ", " + this.cmbDay.Text;
            }
            filter.set_Value("Day", null, ((UCClient.dbPacket)this.cmbDay.SelectedItem).Id);

            // -- Direction
            if (this.cmbDirection.SelectedIndex == -1)
                this.cmbDirection.SelectedIndex = 0;
            if (this.cmbDirection.SelectedIndex > 0)
            {
                sDesc = sDesc + ", " + this.cmbDirection.Text;
            }
            filter.set_Value("CallHistory.Direction", null, ((UCClient.dbPacket)this.cmbDirection.SelectedItem).Id);

            // -- Answered
            if (this.cmbAnswered.SelectedIndex > 0)
            {
                sDesc = sDesc + ", " + this.cmbAnswered.Text;
            }
            filter.set_Value("CallHistory.Missed", null, ((UCClient.dbPacket)this.cmbAnswered.SelectedItem).Id);

            // -- External calls
            if (this.cmbExternal.SelectedIndex > 0)
            {
                sDesc = sDesc + ", " + this.cmbExternal.Text;
            }
            filter.set_Value("CallHistory.External", null, ((UCClient.dbPacket)this.cmbExternal.SelectedItem).Id);
            // Note: Some records may be null because of a process timeout - only filter on external/internal if populated
            if (Strings.Len(((UCClient.dbPacket)this.cmbExternal.SelectedItem).Id) > 0)
            {
                filter.get_SubPacket("CallHistory.External", false).set_Attribute("Expression", null, "isnull(CallHistory.External,0)");
            }

            // -- Time1
            if (Strings.Len(this.txtTime1.Text) > 0)
            {
                sDesc = sDesc + ", >=" + this.txtTime1.Text + ":00";
                ff = new UCClient.dbPacket("Time");
                ff.set_Attribute("Expression", null, "DatePart(hh, CallHistory.Start)");
                ff.set_Attribute("Operator", null, "GE");
                int iHour1 = Common.ConvertToInt32(this.txtTime1.Text);
                if (iHour1 < 0 || iHour1 > 23)
                {
                    this.txtTime1.Focus();
                    return;
                }
                dt = new DateTime(DateAndTime.Now.Year, DateAndTime.Now.Month, DateAndTime.Now.Day, iHour1, 0, 0);
                var utcTime = dt.ToUniversalTime();
                ff.InnerText = Convert.ToString(utcTime.Hour);
                ff.set_Attribute("id", null, "Time1");
                filter.Append(ff);
            }

            // -- Time2
            if (Strings.Len(this.txtTime2.Text) > 0)
            {
                sDesc = sDesc + ", <=" + this.txtTime2.Text + ":59";
                ff = new UCClient.dbPacket("Time");
                ff.set_Attribute("Expression", null, "DatePart(hh, CallHistory.Start)");
                ff.set_Attribute("Operator", null, "LE");
                int iHour2 = Common.ConvertToInt32(this.txtTime2.Text);
                if (iHour2 < 0 || iHour2 > 23)
                {
                    this.txtTime2.Focus();
                    return;
                }
                dt = new DateTime(DateAndTime.Now.Year, DateAndTime.Now.Month, DateAndTime.Now.Day, iHour2, 0, 0);
                var utcTime = dt.ToUniversalTime();
                ff.InnerText = Convert.ToString(utcTime.Hour);
                ff.set_Attribute("id", null, "Time2");
                filter.Append(ff);
            }

            // -- Duration1
            if (Strings.Len(this.txtDur1.Text) > 0)
            {
                sDesc = sDesc + ", >=" + this.txtDur1.Text + this.Label9.Text;
                ff = new UCClient.dbPacket("Duration");
                ff.set_Attribute("Expression", null, "CallHistory.DurationTotal");
                ff.set_Attribute("Operator", null, "GE");
                ff.InnerText = Strings.Trim(this.txtDur1.Text);
                ff.set_Attribute("id", null, "Duration1");
                filter.Append(ff);
            }

            // -- Duration2
            if (Strings.Len(this.txtDur2.Text) > 0)
            {
                sDesc = sDesc + ", <=" + this.txtDur2.Text + this.Label9.Text;
                ff = new UCClient.dbPacket("Duration");
                ff.set_Attribute("Expression", null, "CallHistory.DurationTotal");
                ff.set_Attribute("Operator", null, "LE");
                ff.InnerText = Strings.Trim(this.txtDur2.Text);
                ff.set_Attribute("id", null, "Duration2");
                filter.Append(ff);
            }

            // Return the fitler
            x.set_SubPacket("Filter", false, filter);
            if (Strings.Len(sDesc) > 0)
            {
                x.set_Value("FilterText", null, Strings.Mid(sDesc, 3));
            }
            else
            {
                x.set_Value("FilterText", null, UCClientUi.QT("(None)", false, "", ""));
            }
            m_Result = new UCClient.dbResult("SUCCESS", x);
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void Init()
        {
            string[] z;
            UCClient.dbPacket ff = null;

            // Day of week filter
            this.cmbDay.Items.Clear();
            foreach (string s in Strings.Split(",No filter;0,Sunday;1,Monday;2,Tuesday;3,Wednesday;4,Thursday;5,Friday;6,Saturday;7,Weekdays;8,Weekends", ";"))
            {
                z = Strings.Split(s, ",");
                ff = new UCClient.dbPacket("Item");
                ff.set_Value("Id", null, z[0]);
                ff.set_Value("Text", null, UCClientUi.QT(z[1], false, "", ""));
                ff.ToStringName = "Text";
                this.cmbDay.Items.Add(ff);
            }

            // Direction filter
            this.cmbDirection.Items.Clear();
            foreach (string s in Strings.Split(",No filter;I,Inbound;O,Outbound", ";"))
            {
                z = Strings.Split(s, ",");
                ff = new UCClient.dbPacket("Item");
                ff.set_Value("Id", null, z[0]);
                ff.set_Value("Text", null, UCClientUi.QT(z[1], false, "", ""));
                ff.ToStringName = "Text";
                this.cmbDirection.Items.Add(ff);
            }

            // Answered filter
            this.cmbAnswered.Items.Clear();
            foreach (string s in Strings.Split(",No filter;0,Answered;1,Not answered", ";"))
            {
                z = Strings.Split(s, ",");
                ff = new UCClient.dbPacket("Item");
                ff.set_Value("Id", null, z[0]);
                ff.set_Value("Text", null, UCClientUi.QT(z[1], false, "", ""));
                ff.ToStringName = "Text";
                this.cmbAnswered.Items.Add(ff);
            }

            // External calls
            this.cmbExternal.Items.Clear();
            foreach (string s in Strings.Split(",No filter;1,External calls;0,Internal calls", ";"))
            {
                z = Strings.Split(s, ",");
                ff = new UCClient.dbPacket("Item");
                ff.set_Value("Id", null, z[0]);
                ff.set_Value("Text", null, UCClientUi.QT(z[1], false, "", ""));
                ff.ToStringName = "Text";
                this.cmbExternal.Items.Add(ff);
            }
        }

        private void frmCallFilter_Load(object sender, EventArgs e)
        {
        }

        public frmCallFilter()
        {
            Load += frmCallFilter_Load;
            InitializeComponent();

            OK.Click += OK_Click;
            Cancel.Click += Cancel_Click;
        }

        private void Reset_Click(object sender, EventArgs e)
        {
            // Reset filter settings

            this.cmbDirection.SelectedIndex = 0;
            this.cmbAnswered.SelectedIndex = 0;
            this.cmbExternal.SelectedIndex = 0;
            this.cmbDay.SelectedIndex = 0;
            this.txtTime1.Text = "";
            this.txtTime2.Text = "";
            this.txtDur1.Text = "";
            this.txtDur2.Text = "";
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCallFilter));
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.cmbDirection = new System.Windows.Forms.ComboBox();
            this.lText = new System.Windows.Forms.Label();
            this.txtTime1 = new System.Windows.Forms.TextBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.cmbDay = new System.Windows.Forms.ComboBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.txtTime2 = new System.Windows.Forms.TextBox();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label7 = new System.Windows.Forms.Label();
            this.Label8 = new System.Windows.Forms.Label();
            this.Label9 = new System.Windows.Forms.Label();
            this.txtDur2 = new System.Windows.Forms.TextBox();
            this.Label10 = new System.Windows.Forms.Label();
            this.txtDur1 = new System.Windows.Forms.TextBox();
            this.cmbAnswered = new System.Windows.Forms.ComboBox();
            this.cmbExternal = new System.Windows.Forms.ComboBox();
            this.Label11 = new System.Windows.Forms.Label();
            this.Reset = new System.Windows.Forms.Button();
            this.bfClient.SuspendLayout();
            this.SuspendLayout();
            //
            // bfClient
            //
            this.bfClient.Controls.Add(this.Reset);
            this.bfClient.Controls.Add(this.Label1);
            this.bfClient.Controls.Add(this.cmbExternal);
            this.bfClient.Controls.Add(this.cmbDay);
            this.bfClient.Controls.Add(this.Label11);
            this.bfClient.Controls.Add(this.OK);
            this.bfClient.Controls.Add(this.cmbAnswered);
            this.bfClient.Controls.Add(this.Cancel);
            this.bfClient.Controls.Add(this.Label8);
            this.bfClient.Controls.Add(this.Label3);
            this.bfClient.Controls.Add(this.Label9);
            this.bfClient.Controls.Add(this.cmbDirection);
            this.bfClient.Controls.Add(this.txtDur2);
            this.bfClient.Controls.Add(this.Label2);
            this.bfClient.Controls.Add(this.Label10);
            this.bfClient.Controls.Add(this.lText);
            this.bfClient.Controls.Add(this.txtDur1);
            this.bfClient.Controls.Add(this.Label5);
            this.bfClient.Controls.Add(this.Label7);
            this.bfClient.Controls.Add(this.txtTime1);
            this.bfClient.Controls.Add(this.Label6);
            this.bfClient.Controls.Add(this.Label4);
            this.bfClient.Controls.Add(this.txtTime2);
            this.bfClient.Size = new System.Drawing.Size(431, 276);
            this.bfClient.Controls.SetChildIndex(this.txtTime2, 0);
            this.bfClient.Controls.SetChildIndex(this.Label4, 0);
            this.bfClient.Controls.SetChildIndex(this.Label6, 0);
            this.bfClient.Controls.SetChildIndex(this.txtTime1, 0);
            this.bfClient.Controls.SetChildIndex(this.Label7, 0);
            this.bfClient.Controls.SetChildIndex(this.Label5, 0);
            this.bfClient.Controls.SetChildIndex(this.txtDur1, 0);
            this.bfClient.Controls.SetChildIndex(this.lText, 0);
            this.bfClient.Controls.SetChildIndex(this.Label10, 0);
            this.bfClient.Controls.SetChildIndex(this.Label2, 0);
            this.bfClient.Controls.SetChildIndex(this.txtDur2, 0);
            this.bfClient.Controls.SetChildIndex(this.cmbDirection, 0);
            this.bfClient.Controls.SetChildIndex(this.Label9, 0);
            this.bfClient.Controls.SetChildIndex(this.Label3, 0);
            this.bfClient.Controls.SetChildIndex(this.Label8, 0);
            this.bfClient.Controls.SetChildIndex(this.Cancel, 0);
            this.bfClient.Controls.SetChildIndex(this.cmbAnswered, 0);
            this.bfClient.Controls.SetChildIndex(this.OK, 0);
            this.bfClient.Controls.SetChildIndex(this.Label11, 0);
            this.bfClient.Controls.SetChildIndex(this.cmbDay, 0);
            this.bfClient.Controls.SetChildIndex(this.cmbExternal, 0);
            this.bfClient.Controls.SetChildIndex(this.Label1, 0);
            this.bfClient.Controls.SetChildIndex(this.Reset, 0);
            //
            // OK
            //
            this.OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.OK.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.OK.Location = new System.Drawing.Point(205, 232);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(101, 29);
            this.OK.TabIndex = 90;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            //
            // Cancel
            //
            this.Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.Cancel.Location = new System.Drawing.Point(312, 232);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(101, 29);
            this.Cancel.TabIndex = 91;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            //
            // Label1
            //
            this.Label1.AutoSize = true;
            this.Label1.BackColor = System.Drawing.Color.Transparent;
            this.Label1.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.Label1.Location = new System.Drawing.Point(12, 29);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(58, 15);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "&Direction:";
            //
            // Label2
            //
            this.Label2.AutoSize = true;
            this.Label2.BackColor = System.Drawing.Color.Transparent;
            this.Label2.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.Label2.Location = new System.Drawing.Point(12, 185);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(30, 15);
            this.Label2.TabIndex = 20;
            this.Label2.Text = "Da&y:";
            this.Label2.Visible = false;
            //
            // Label3
            //
            this.Label3.AutoSize = true;
            this.Label3.BackColor = System.Drawing.Color.Transparent;
            this.Label3.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.Label3.Location = new System.Drawing.Point(12, 59);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(62, 15);
            this.Label3.TabIndex = 2;
            this.Label3.Text = "&Answered:";
            //
            // cmbDirection
            //
            this.cmbDirection.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDirection.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.cmbDirection.FormattingEnabled = true;
            this.cmbDirection.Location = new System.Drawing.Point(120, 25);
            this.cmbDirection.Name = "cmbDirection";
            this.cmbDirection.Size = new System.Drawing.Size(292, 23);
            this.cmbDirection.TabIndex = 1;
            //
            // lText
            //
            this.lText.AutoSize = true;
            this.lText.BackColor = System.Drawing.Color.Transparent;
            this.lText.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.lText.Location = new System.Drawing.Point(12, 152);
            this.lText.Name = "lText";
            this.lText.Size = new System.Drawing.Size(56, 15);
            this.lText.TabIndex = 10;
            this.lText.Text = "D&uration:";
            //
            // txtTime1
            //
            this.txtTime1.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.txtTime1.Location = new System.Drawing.Point(120, 117);
            this.txtTime1.Name = "txtTime1";
            this.txtTime1.Size = new System.Drawing.Size(83, 23);
            this.txtTime1.TabIndex = 7;
            //
            // Label5
            //
            this.Label5.AutoSize = true;
            this.Label5.BackColor = System.Drawing.Color.Transparent;
            this.Label5.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.Label5.Location = new System.Drawing.Point(12, 121);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(37, 15);
            this.Label5.TabIndex = 6;
            this.Label5.Text = "&Time:";
            //
            // cmbDay
            //
            this.cmbDay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDay.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.cmbDay.FormattingEnabled = true;
            this.cmbDay.Location = new System.Drawing.Point(120, 182);
            this.cmbDay.Name = "cmbDay";
            this.cmbDay.Size = new System.Drawing.Size(292, 23);
            this.cmbDay.TabIndex = 21;
            this.cmbDay.Visible = false;
            //
            // Label4
            //
            this.Label4.BackColor = System.Drawing.Color.Transparent;
            this.Label4.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.Label4.Location = new System.Drawing.Point(235, 121);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(65, 15);
            this.Label4.TabIndex = 8;
            this.Label4.Text = "until";
            this.Label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // txtTime2
            //
            this.txtTime2.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.txtTime2.Location = new System.Drawing.Point(305, 117);
            this.txtTime2.Name = "txtTime2";
            this.txtTime2.Size = new System.Drawing.Size(83, 23);
            this.txtTime2.TabIndex = 9;
            //
            // Label6
            //
            this.Label6.AutoSize = true;
            this.Label6.BackColor = System.Drawing.Color.Transparent;
            this.Label6.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.Label6.Location = new System.Drawing.Point(207, 121);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(22, 15);
            this.Label6.TabIndex = 72;
            this.Label6.Text = ":00";
            //
            // Label7
            //
            this.Label7.AutoSize = true;
            this.Label7.BackColor = System.Drawing.Color.Transparent;
            this.Label7.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.Label7.Location = new System.Drawing.Point(390, 121);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(22, 15);
            this.Label7.TabIndex = 73;
            this.Label7.Text = ":59";
            //
            // Label8
            //
            this.Label8.AutoSize = true;
            this.Label8.BackColor = System.Drawing.Color.Transparent;
            this.Label8.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.Label8.Location = new System.Drawing.Point(390, 152);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(12, 15);
            this.Label8.TabIndex = 78;
            this.Label8.Text = "s";
            //
            // Label9
            //
            this.Label9.AutoSize = true;
            this.Label9.BackColor = System.Drawing.Color.Transparent;
            this.Label9.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.Label9.Location = new System.Drawing.Point(207, 152);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(12, 15);
            this.Label9.TabIndex = 77;
            this.Label9.Text = "s";
            //
            // txtDur2
            //
            this.txtDur2.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.txtDur2.Location = new System.Drawing.Point(305, 148);
            this.txtDur2.Name = "txtDur2";
            this.txtDur2.Size = new System.Drawing.Size(83, 23);
            this.txtDur2.TabIndex = 13;
            //
            // Label10
            //
            this.Label10.BackColor = System.Drawing.Color.Transparent;
            this.Label10.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.Label10.Location = new System.Drawing.Point(235, 152);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(65, 15);
            this.Label10.TabIndex = 12;
            this.Label10.Text = "until";
            this.Label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // txtDur1
            //
            this.txtDur1.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.txtDur1.Location = new System.Drawing.Point(120, 148);
            this.txtDur1.Name = "txtDur1";
            this.txtDur1.Size = new System.Drawing.Size(83, 23);
            this.txtDur1.TabIndex = 11;
            //
            // cmbAnswered
            //
            this.cmbAnswered.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbAnswered.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAnswered.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.cmbAnswered.FormattingEnabled = true;
            this.cmbAnswered.Location = new System.Drawing.Point(120, 56);
            this.cmbAnswered.Name = "cmbAnswered";
            this.cmbAnswered.Size = new System.Drawing.Size(292, 23);
            this.cmbAnswered.TabIndex = 3;
            //
            // cmbExternal
            //
            this.cmbExternal.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbExternal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExternal.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.cmbExternal.FormattingEnabled = true;
            this.cmbExternal.Location = new System.Drawing.Point(120, 87);
            this.cmbExternal.Name = "cmbExternal";
            this.cmbExternal.Size = new System.Drawing.Size(292, 23);
            this.cmbExternal.TabIndex = 5;
            //
            // Label11
            //
            this.Label11.AutoSize = true;
            this.Label11.BackColor = System.Drawing.Color.Transparent;
            this.Label11.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.Label11.Location = new System.Drawing.Point(12, 91);
            this.Label11.Name = "Label11";
            this.Label11.Size = new System.Drawing.Size(77, 15);
            this.Label11.TabIndex = 4;
            this.Label11.Text = "&External calls:";
            //
            // Reset
            //
            this.Reset.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.Reset.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.Reset.Location = new System.Drawing.Point(98, 232);
            this.Reset.Name = "Reset";
            this.Reset.Size = new System.Drawing.Size(101, 29);
            this.Reset.TabIndex = 92;
            this.Reset.Text = "&Reset";
            this.Reset.UseVisualStyleBackColor = true;
            this.Reset.Click += new System.EventHandler(this.Reset_Click);
            //
            // frmCallFilter
            //
            this.AcceptButton = this.OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(431, 276);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCallFilter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Filter";
            this.TopMost = true;
            this.bfClient.ResumeLayout(false);
            this.bfClient.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
