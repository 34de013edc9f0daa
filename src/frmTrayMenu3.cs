using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using UCClient;
using UCClient.Interfaces;

namespace UCClientUI
{
    /// <summary>
    /// The tray pop-up of TrayMenu3, opened by a right-click on the tray icon. It shows the own
    /// availability picture (a click opens the availability pop-out), a search box that filters
    /// the recent calls and dials what is typed, the recent calls (a double-click dials one) and
    /// the items of the xMenu packet.
    /// xMenu: one sub-packet per item with Text, Action (the command for TrayMenu3.RaiseAction,
    /// e.g. "SetProfile(Busy)", "Softphone", "Help" or a host command such as "Quit") and
    /// Picture (a resource name, e.g. TrayMenu_Settings); an item without Text is a separator.
    /// The item packet goes with the command as its values (Help reads its Url).
    /// </summary>
    public partial class frmTrayMenu3 : Form
    {
        private string m_Caption = "";
        private dbPacket m_Menu;
        private IDevice m_Device;
        private bool m_PreviewCalls;
        private bool m_PhoneAvailable;
        private bool m_PresenceAvailable;
        private frmSessionStatusPopout m_Popout;

        public frmTrayMenu3()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            Deactivate += frmTrayMenu3_Deactivate;
            VisibleChanged += frmTrayMenu3_VisibleChanged;
            KeyDown += frmTrayMenu3_KeyDown;
            pbAvailability.Click += pbAvailability_Click;
            txtSearch.TextChanged += txtSearch_TextChanged;
            txtSearch.KeyDown += txtSearch_KeyDown;
            grdRecentCalls.CellDoubleClick += grdRecentCalls_CellDoubleClick;
            grdRecentCalls.KeyDown += grdRecentCalls_KeyDown;
        }

        public bool PreviewCalls
        {
            get { return m_PreviewCalls; }
            set { m_PreviewCalls = value; }
        }

        /// <summary>
        /// True when xMenu has an item for the ShowPhonewindow command, the same id as the
        /// "Show Phone window" call action in the configuration.
        /// </summary>
        public bool PhoneAvailable
        {
            get { return m_PhoneAvailable; }
        }

        /// <summary>
        /// True when xMenu has an item for the ShowPresence command.
        /// </summary>
        public bool PresenceAvailable
        {
            get { return m_PresenceAvailable; }
        }

        public void Initialize(string sCaption, dbPacket xMenu, IDevice Device)
        {
            m_Caption = sCaption;
            m_Menu = xMenu;
            m_Device = Device;
            UCClientUi.Translate(this);
            lblCaption.Text = m_Caption;
            DrawMenu();
            PopulateRecent();
        }

        /// <summary>
        /// After the configuration is saved: translation and menu are built again.
        /// </summary>
        public void Reinitialize()
        {
            Initialize(m_Caption, m_Menu, m_Device);
        }

        /// <summary>
        /// Closes the pop-up and clears the search, so it opens in its first state next time.
        /// </summary>
        public void ResetView()
        {
            txtSearch.Text = "";
            Hide();
        }

        public void FocusSearch()
        {
            txtSearch.Focus();
            txtSearch.SelectAll();
        }

        /// <summary>
        /// The recent calls kept by TrayMenu3, newest first, filtered by the search text.
        /// </summary>
        public void PopulateRecent()
        {
            dbPacket xRecent = UCClientUi.gTrayMenu3.GetRecent();
            string sFind = Strings.Trim(txtSearch.Text);
            string sTel;
            string sName;
            Image oDirection;
            int n;

            grdRecentCalls.Rows.Clear();
            if (xRecent == null)
                return;
            foreach (dbPacket xCall in xRecent.SubPackets)
            {
                sTel = Conversions.ToString(xCall.get_Value("DisplayTel"));
                if (Strings.Len(sTel) == 0)
                    sTel = Conversions.ToString(xCall.get_Value("Tel"));
                sName = Conversions.ToString(xCall.get_Value("DisplayName"));
                if (Strings.Len(sName) == 0)
                    sName = Conversions.ToString(xCall.get_Value("Name"));
                if (Strings.Len(sFind) > 0 && Strings.InStr(sTel + " " + sName, sFind, CompareMethod.Text) == 0)
                    continue;
                switch (Strings.UCase(Conversions.ToString(xCall.get_Value("Direction"))))
                {
                    case "I":
                        oDirection = Properties.Resources.CallHistory_DirectionIn;
                        break;
                    case "O":
                        oDirection = Properties.Resources.CallHistory_DirectionOut;
                        break;
                    default:
                        oDirection = Properties.Resources.CallHistory_DirectionInt;
                        break;
                }
                n = grdRecentCalls.Rows.Add(oDirection, sTel, sName, Common.NiceDateTime(xCall.get_Value("Start")));
                grdRecentCalls.Rows[n].Tag = xCall;
            }
        }

        private void DrawMenu()
        {
            ToolStripItem oItem;
            string sAction;

            m_PhoneAvailable = false;
            m_PresenceAvailable = false;
            tsMenu.Items.Clear();
            if (m_Menu == null)
                return;
            foreach (dbPacket xItem in m_Menu.SubPackets)
            {
                if (Strings.Len(xItem.get_Value("Text")) == 0)
                {
                    tsMenu.Items.Add(new ToolStripSeparator());
                    continue;
                }
                sAction = Conversions.ToString(xItem.get_Value("Action"));
                oItem = new ToolStripButton(UCClientUi.QT(Conversions.ToString(xItem.get_Value("Text")), true), Resources.GetPicture(Conversions.ToString(xItem.get_Value("Picture"))), Menu_Click);
                oItem.ImageAlign = ContentAlignment.MiddleLeft;
                oItem.TextAlign = ContentAlignment.MiddleLeft;
                oItem.Tag = xItem;
                tsMenu.Items.Add(oItem);
                switch (Strings.UCase(Strings.Left(sAction, Strings.InStr(sAction + "(", "(") - 1)))
                {
                    case "SHOWPHONEWINDOW":
                        m_PhoneAvailable = true;
                        break;
                    case "SHOWPRESENCE":
                        m_PresenceAvailable = true;
                        break;
                }
            }
            // The menu takes the height its items need; the recent calls get the rest.
            tsMenu.Height = tsMenu.GetPreferredSize(new Size(tsMenu.Width, 0)).Height;
        }

        private void Menu_Click(object sender, EventArgs e)
        {
            dbPacket xItem = (dbPacket)((ToolStripItem)sender).Tag;
            ResetView();
            UCClientUi.gTrayMenu3.RaiseAction(Conversions.ToString(xItem.get_Value("Action")), xItem.Clone(""));
        }

        /// <summary>
        /// While the device is OFFHOOK, dialing sets up a transfer to the number, as from a call
        /// history row.
        /// </summary>
        private void Dial(string sTel)
        {
            sTel = Strings.Trim(sTel);
            if (Strings.Len(sTel) == 0)
                return;
            ResetView();
            if (m_Device.State == "OFFHOOK")
                ((IDeviceTelephony)m_Device).SetupTransfer("*", sTel);
            else
                ((IDeviceTelephony)m_Device).MakeCall(sTel, "");
        }

        private void DialRow(int iRow)
        {
            if (iRow < 0)
                return;
            dbPacket xCall = (dbPacket)grdRecentCalls.Rows[iRow].Tag;
            // DialTel is set when the trunk is shown in brackets after Tel.
            string sTel = Conversions.ToString(xCall.get_Value("DialTel"));
            if (Strings.Len(sTel) == 0)
                sTel = Conversions.ToString(xCall.get_Value("Tel"));
            Dial(sTel);
        }

        private void frmTrayMenu3_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible || m_Device == null)
                return;
            string sAvailability = Strings.UCase(Conversions.ToString(m_Device.GetProperty("Availability")));
            pbAvailability.Image = UserControlCommon.GetPresenceIcon32(sAvailability);
            lblAvailability.Text = UCClientUi.QT(Common.Proper(Conversions.ToString(m_Device.GetProperty("AvailabilityText:" + sAvailability)), false));
            PopulateRecent();
            ActiveControl = txtSearch;
        }

        private void frmTrayMenu3_Deactivate(object sender, EventArgs e)
        {
            Hide();
        }

        private void frmTrayMenu3_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                ResetView();
                e.Handled = true;
            }
        }

        private void pbAvailability_Click(object sender, EventArgs e)
        {
            dbPacket xCaps = (dbPacket)m_Device.GetProperty("Capabilities");
            if (m_Popout == null || m_Popout.IsDisposed)
                m_Popout = new frmSessionStatusPopout((IDeviceTelephony)m_Device, xCaps != null && Common.IsTrue(Conversions.ToString(xCaps.get_Value("FirstParty"))));
            // The pop-out takes the place of this window.
            Point oLocation = Location;
            ResetView();
            m_Popout.Show();
            m_Popout.Location = oLocation;
            m_Popout.BringToFront();
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            PopulateRecent();
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    Dial(txtSearch.Text);
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Down:
                    grdRecentCalls.Focus();
                    e.Handled = true;
                    break;
            }
        }

        private void grdRecentCalls_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DialRow(e.RowIndex);
        }

        private void grdRecentCalls_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && grdRecentCalls.SelectedRows.Count > 0)
            {
                DialRow(grdRecentCalls.SelectedRows[0].Index);
                e.Handled = true;
            }
        }
    }
}
