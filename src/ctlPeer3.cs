/*
 * A WinForms user control that shows one peer from a dbPacket row in a 396×70 panel. ShowPeer
 * reads the row's fields and fills the labels and icons: phone link, name, department, call
 * direction, contact state, forward or DND state, voicemail flag, absence message with an "until"
 * time, and an optional presence icon. It lays the top row out left to right from each label's
 * right edge. SizeChanged narrows the name and hides the separator when space runs short. Clicking
 * the number places a call, or sets up a transfer, through the shared UCClientUi.gDevice.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using UCClient;
using UCClient.Interfaces;
using UCClientUI.Properties;
using global::UCClientUI;

namespace UCClientUI
{
    /// <summary>
    /// Displays the telephony and availability state of a peer
    /// </summary>
    public class ctlPeer3 : UserControl
    {
        #region "Public Properties"
        /// <summary>
        /// Specifies whether to show the availability status
        /// </summary>
        [Category("Visual")]
        [Description("Specifies whether to show the availability status.")]
        bool _ShowAvailability;
        /// <summary>
        /// ShowPeer reads the backing field to size lblDept and pick the presence icon. Setting
        /// this after ShowPeer toggles the icon but does not resize lblDept, so set it first.
        /// </summary>
        public bool ShowAvailability
        {
            get
            {
                return _ShowAvailability;
            }
            set
            {
                _ShowAvailability = value;
                pbAvailability.Visible = _ShowAvailability;
            }
        }
        #endregion

        #region "Controls"
        private IContainer components;
        private PictureBox pbAvailability;
        internal Label picVM;
        internal Label lblForward;
        internal Label picForward;
        internal Label lblMessage;
        internal Label picDirection;
        internal Label lblDept;
        internal LinkLabel lblCurrentTel;
        internal Label lblContact;
        internal Label lblName;
        private Label lblSeparator;
        #endregion

        #region "Constructor"
        /// <summary>
        /// Initializes a new instance of ctlPeer3 class
        /// </summary>
        public ctlPeer3()
        {
            InitializeComponent();
        }
        #endregion

        #region "Public Methods"
        /// <summary>
        /// Shows a peer
        /// </summary>
        public void ShowPeer(dbPacket xRow)
        {
            string s_1 = null;
            lblCurrentTel.Text = Convert.ToString(xRow.get_Value("CurrentTel", ""));
            // lblCurrentTel and lblName are AutoSize, so each Right edge is read only after its
            // Text is set. The order of these assignments decides where the next label starts.
            lblName.Left = lblCurrentTel.Right;
            lblName.Text = Convert.ToString(xRow.get_Value("Name", ""));
            lblSeparator.Left = lblName.Right;
            lblDept.Left = lblSeparator.Right;
            if (_ShowAvailability)
            {
                // This leaves room for the 32px presence icon plus a 5px margin. With the designer
                // sizes, 396 - (98 + 32 + 5) = 261.
                lblDept.Width = Width - (lblDept.Left + pbAvailability.Width + 5);
            }
            else
            {
                lblDept.Width = Width - (lblDept.Left + 5);
            }
            lblDept.Text = Convert.ToString(xRow.get_Value("Department", ""));
            // The "|" separator shows only when there is a department to separate from the name.
            lblSeparator.Visible = lblDept.Text != "";
            // DirectionState is matched case-insensitively. I, O and N pick a direction icon, and
            // any other value, including empty, shows a blank image.
            switch (Convert.ToString(xRow.get_Value("DirectionState", null)).ToUpper())
            {
                case "I":
                    picDirection.Image = Properties.Resources.CallHistory_DirectionIn;
                    break;
                case "O":
                    picDirection.Image = Properties.Resources.CallHistory_DirectionOut;
                    break;
                case "N":
                    picDirection.Image = Properties.Resources.CallHistory_DirectionInt;
                    break;
                default:
                    picDirection.Image = Resources.resBlank;
                    break;
            }
            var ss = "";
            // Contact state is shown only when Common.IsFalse accepts the HideContactState
            // branding value, which defaults to 0. Otherwise ss stays empty and the lookup below
            // finds no digits.
            if (Common.IsFalse(Convert.ToString(libBranding.GetBrandingInteger("HideContactState", (int)(0)))))
            {
                ss = Convert.ToString(xRow.get_Value("ContactState", null));
            }
            lblContact.Text = ss;
            dbPacket xC = null;
            // This keeps the text before the first double space. Appending "  " makes InStr always
            // find a match, so text without one is kept whole. For example, "1234  Busy" gives
            // InStr 5 and Left 4, which is "1234".
            ss = Strings.Left(ss, Strings.InStr(ss + "  ", "  ", CompareMethod.Binary) - 1);
            string s5 = Common.DigitsOnly(ss, false);
            // When no digits come out, lblContact keeps the full state text set above. When there
            // are digits, it is replaced by the trimmed part, plus the cached display name if one
            // is found.
            if (s5.Length > 0)
            {
                xC = UCClientUi.ContactCacheGet(s5);
                if (xC != null)
                {
                    lblContact.Text = ss + "  " + Convert.ToString(xC.get_Value("DisplayName"));
                }
                else
                {
                    lblContact.Text = ss;
                }
            }
            s_1 = Convert.ToString(xRow.get_Value("ForwardState", "OFF"));
            picVM.Visible = Common.IsTrue(Convert.ToString(xRow.get_Value("MessageState", null)));
            // An active forward state takes precedence over DND. If neither applies, the
            // ForwardNone icon is shown with empty text.
            if ((s_1.Length > 0) & s_1.ToUpper() != "OFF")
            {
                picForward.Image = Properties.Resources.ForwardAll16;
                lblForward.Text = UCClientUi.Translate(Convert.ToString(xRow.get_Value("ForwardState", "OFF")), false);
            }
            else if (Common.IsTrue(Convert.ToString(xRow.get_Value("DndState", "OFF"))))
            {
                picForward.Image = Properties.Resources.Dnd16;
                lblForward.Text = UCClientUi.Translate("DND", false);
            }
            else
            {
                picForward.Image = Properties.Resources.ForwardNone16;
                lblForward.Text = "";
            }
            string sUntil = "";
            DateTime unt;
            // An empty value, or one TryParse rejects, leaves unt at DateTime.MinValue, which
            // never passes the check below.
            string s = Convert.ToString(xRow.get_Value("AvailabilityUntil", null)).Replace("null ", "");
            if (s.Length == 0)
            {
                unt = DateTime.MinValue;
            }
            else
            {
                try
                {
                    unt = DateTime.MinValue;
                    DateTime.TryParse(s, out unt);
                }
                catch
                {
                    unt = DateTime.MinValue;
                }
            }
            // The suffix appears only for times not yet past. A time on today's local date shows
            // just the time, and a later day shows just the date.
            if (unt >= DateTime.UtcNow)
            {
                if (unt.ToLocalTime().Date == DateTime.Today.Date)
                {
                    sUntil = " (" + UCClientUi.QT("Until", false) + " " + unt.ToLocalTime().ToShortTimeString() + ")";
                }
                else
                {
                    sUntil = " (" + UCClientUi.QT("Until", false) + " " + unt.ToLocalTime().ToShortDateString() + ")";
                }
            }
            string sMsg = (string)(xRow.get_Value("AbsenceText", ""));
            // The fallback chain runs only when AbsenceText is empty and FirstPartyOnly is off. It
            // tries the device's AvailabilityText property first, then branding text, with the
            // database availability text as that call's default.
            if (sMsg.Length == 0 && !UserControlCommon.FirstPartyOnly)
            {
                sMsg = Convert.ToString(UCClientUi.gDevice.GetProperty("AvailabilityText:" + Convert.ToString(xRow.get_Value("AVAILABILITY", ""))));
                if (sMsg.Length == 0)
                {
                    sMsg = libBranding.GetBrandingText("Availability-" + Convert.ToString(xRow.get_Value("AVAILABILITY", null)), UCDatabase.GetText("Availability", xRow.get_Value("AVAILABILITY", "Available")));
                }
            }
            lblMessage.Text = UCClientUi.QT(sMsg, false) + sUntil;
            // With no forward text, the message takes the forward label's place. Otherwise it
            // starts 5px after it.
            if (lblForward.Text.Length == 0)
            {
                lblMessage.Left = lblForward.Left;
            }
            else
            {
                lblMessage.Left = lblForward.Right + 5;
            }
            // The presence icon is chosen from the "Availability" field, and only while
            // ShowAvailability is on.
            if (_ShowAvailability)
            {
                string sAvail = Convert.ToString(xRow.get_Value("Availability", null));
                pbAvailability.Image = UserControlCommon.GetPresenceIcon32(sAvail);
            }
            else
            {
                pbAvailability.Image = null;
            }
        }
        #endregion

        #region "Private Methods"
        /// <summary>
        /// 绘图方法,绘制横线条
        /// </summary>
        private void ctlPeer3_Paint(object sender, PaintEventArgs e)
        {
            // Draws a 1px line along the top edge in the focused border colour, separating stacked
            // peer controls.
            e.Graphics.DrawLine(new Pen(StyleProvider.BorderColorFocused, 1f), new Point(0, 0), new Point(ClientRectangle.Width, 0));
        }
        /// <summary>
        /// 响应电话连接按钮点击事件
        /// </summary>
        private void lblCurrentTel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // If the device is off hook, the number is passed to SetupTransfer with "*". Otherwise
            // a new call is made to the number.
            if (UCClientUi.gDevice.State == "OFFHOOK")
            {
                ((IDeviceTelephony)UCClientUi.gDevice).SetupTransfer("*", lblCurrentTel.Text);
            }
            else
            {
                ((IDeviceTelephony)UCClientUi.gDevice).MakeCall(lblCurrentTel.Text, "");
            }

        }
        private void ctlPeer3_SizeChanged(object sender, EventArgs e)
        {
            // This hides the separator and fixes the name's width when the control is too narrow.
            // With designer values the threshold is 82 + 32 + 13 + 10 = 137px. The name is then
            // made to end 5px before the presence icon.
            if (this.Width < lblSeparator.Left + pbAvailability.Width + lblSeparator.Width + 10)
            {
                lblSeparator.Visible = false;
                lblName.AutoSize = false;
                lblName.Width = pbAvailability.Left - 5 - lblName.Left;
            }
            else
            {
                // When the control is wide enough again, separator visibility follows the
                // department text as in ShowPeer, and the name returns to AutoSize.
                lblSeparator.Visible = lblDept.Text != "";
                lblName.AutoSize = true;
            }
        }
        #endregion

        #region "Designer"
        /// <summary>
        /// Disposes the designer component container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for the default 396×70 size. pbAvailability and picVM are anchored
        /// right, and the text labels stretch with the control's width.
        /// </summary>
        private void InitializeComponent()
        {
            pbAvailability = new PictureBox();
            picVM = new Label();
            lblForward = new Label();
            picForward = new Label();
            lblMessage = new Label();
            picDirection = new Label();
            lblDept = new Label();
            lblCurrentTel = new LinkLabel();
            lblContact = new Label();
            lblName = new Label();
            lblSeparator = new Label();
            ((ISupportInitialize)pbAvailability).BeginInit();
            SuspendLayout();
            //
            // pbAvailability
            //
            pbAvailability.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pbAvailability.Image = Properties.Resources.Availability_Available32;
            pbAvailability.Location = new Point(358, 7);
            pbAvailability.Name = "pbAvailability";
            pbAvailability.Size = new Size(32, 32);
            pbAvailability.TabIndex = 31;
            pbAvailability.TabStop = false;
            //
            // picVM
            //
            picVM.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            picVM.AutoEllipsis = true;
            picVM.BackColor = Color.Transparent;
            picVM.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            picVM.Image = Properties.Resources.SessionStatus_VoiceMail;
            picVM.Location = new Point(374, 49);
            picVM.Name = "picVM";
            picVM.Size = new Size(16, 16);
            picVM.TabIndex = 30;
            picVM.Visible = false;
            //
            // lblForward
            //
            lblForward.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblForward.AutoEllipsis = true;
            lblForward.AutoSize = true;
            lblForward.BackColor = Color.Transparent;
            lblForward.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblForward.Location = new Point(28, 51);
            lblForward.Name = "lblForward";
            lblForward.Size = new Size(0, 15);
            lblForward.TabIndex = 29;
            //
            // picForward
            //
            picForward.AutoEllipsis = true;
            picForward.BackColor = Color.Transparent;
            picForward.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            picForward.Location = new Point(8, 51);
            picForward.Name = "picForward";
            picForward.Size = new Size(16, 16);
            picForward.TabIndex = 28;
            //
            // lblMessage
            //
            lblMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblMessage.AutoEllipsis = true;
            lblMessage.BackColor = Color.Transparent;
            lblMessage.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblMessage.Location = new Point(53, 51);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(314, 18);
            lblMessage.TabIndex = 27;
            //
            // picDirection
            //
            picDirection.AutoEllipsis = true;
            picDirection.BackColor = Color.Transparent;
            picDirection.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            picDirection.Location = new Point(8, 29);
            picDirection.Name = "picDirection";
            picDirection.Size = new Size(16, 16);
            picDirection.TabIndex = 26;
            //
            // lblDept
            //
            lblDept.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblDept.AutoEllipsis = true;
            lblDept.BackColor = Color.Transparent;
            lblDept.Font = new Font("Segoe UI", 11f);
            lblDept.Location = new Point(98, 7);
            lblDept.Name = "lblDept";
            lblDept.Size = new Size(254, 20);
            lblDept.TabIndex = 25;
            //
            // lblCurrentTel
            //
            lblCurrentTel.ActiveLinkColor = Color.Black;
            lblCurrentTel.AutoSize = true;
            lblCurrentTel.BackColor = Color.Transparent;
            lblCurrentTel.Font = new Font("Segoe UI", 11f);
            lblCurrentTel.LinkBehavior = LinkBehavior.HoverUnderline;
            lblCurrentTel.LinkColor = Color.Black;
            lblCurrentTel.Location = new Point(4, 7);
            lblCurrentTel.Name = "lblCurrentTel";
            lblCurrentTel.Size = new Size(0, 20);
            lblCurrentTel.TabIndex = 24;
            lblCurrentTel.TabStop = true;
            lblCurrentTel.VisitedLinkColor = Color.Black;
            lblCurrentTel.LinkClicked += new LinkLabelLinkClickedEventHandler(lblCurrentTel_LinkClicked);
            //
            // lblContact
            //
            lblContact.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblContact.AutoEllipsis = true;
            lblContact.BackColor = Color.Transparent;
            lblContact.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblContact.Location = new Point(28, 30);
            lblContact.Name = "lblContact";
            lblContact.Size = new Size(326, 18);
            lblContact.TabIndex = 23;
            //
            // lblName
            //
            lblName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblName.AutoEllipsis = true;
            lblName.AutoSize = true;
            lblName.BackColor = Color.Transparent;
            lblName.Font = new Font("Segoe UI", 11f);
            lblName.Location = new Point(48, 7);
            lblName.Name = "lblName";
            lblName.Size = new Size(0, 20);
            lblName.TabIndex = 22;
            //
            // lblSeparator
            //
            lblSeparator.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblSeparator.AutoSize = true;
            lblSeparator.Font = new Font("Segoe UI", 11f);
            lblSeparator.Location = new Point(82, 7);
            lblSeparator.Name = "lblSeparator";
            lblSeparator.Size = new Size(13, 20);
            lblSeparator.TabIndex = 32;
            lblSeparator.Text = "|";
            lblSeparator.Visible = false;
            //
            // ctlPeer3
            //
            AutoScaleMode = AutoScaleMode.Inherit;
            BackColor = Color.FromArgb(242, 248, 248);
            Controls.Add(lblSeparator);
            Controls.Add(lblName);
            Controls.Add(pbAvailability);
            Controls.Add(picVM);
            Controls.Add(lblForward);
            Controls.Add(picForward);
            Controls.Add(lblMessage);
            Controls.Add(picDirection);
            Controls.Add(lblDept);
            Controls.Add(lblCurrentTel);
            Controls.Add(lblContact);
            Name = "ctlPeer3";
            Size = new Size(396, 70);
            SizeChanged += new EventHandler(ctlPeer3_SizeChanged);
            Paint += new PaintEventHandler(ctlPeer3_Paint);
            ((ISupportInitialize)pbAvailability).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
