using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using UCClient;

namespace UCClientUI
{
    /// <summary>
    /// One call row of CallPanel and CallDual: state picture, the other party's number and name,
    /// the duration, the hold-selection label and, with ShowActions, the connection's actions.
    /// </summary>
    public partial class CallItem : UserControl
    {
        public delegate void ConnectionClickEventHandler(string sConnectionId, dbPacket xConnection);
        public event ConnectionClickEventHandler ConnectionClick;

        /// <summary>
        /// Set before the first Redraw (CallPanel copies its own flag).
        /// </summary>
        public bool ShowActions = false;

        private dbPacket m_Connection = new dbPacket();
        private dbPacket m_Contact = new dbPacket();
        private dbPacket m_Local = new dbPacket();
        private dbPacket m_Packet = new dbPacket();
        private DateTime m_Start;

        public CallItem()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // A click anywhere on the row, except on an action button, selects the connection.
            Click += Item_Click;
            picState.Click += Item_Click;
            lblTel.Click += Item_Click;
            lblName.Click += Item_Click;
            lblDuration.Click += Item_Click;
            lblLabel.Click += Item_Click;
            DurationTimer.Tick += DurationTimer_Tick;
        }

        /// <summary>
        /// The connection packet given to the last Redraw (the live list entry).
        /// </summary>
        public dbPacket Connection
        {
            get { return m_Connection; }
        }

        /// <summary>
        /// The other party: the caller of an inbound call, otherwise the called party.
        /// </summary>
        public dbPacket Contact
        {
            get { return m_Contact; }
        }

        /// <summary>
        /// The own party of the call.
        /// </summary>
        public dbPacket Local
        {
            get { return m_Local; }
        }

        /// <summary>
        /// The call the connection belongs to (its Call sub-packet; a CALL entity is its own call).
        /// </summary>
        public dbPacket Packet
        {
            get { return m_Packet; }
        }

        public string Id
        {
            get { return m_Connection.Id; }
        }

        public string CallId
        {
            get { return Conversions.ToString(m_Connection.get_Value("CallId")); }
        }

        public string State
        {
            get { return Strings.UCase(Conversions.ToString(m_Connection.get_Value("State"))); }
        }

        public void Redraw(dbPacket conn)
        {
            if (conn == null)
                return;

            m_Connection = conn;
            // CONNECTION entities carry the parties under Call\, CALL entities at the top.
            string sPrefix = conn.HasSubPacket("Call") ? "Call\\" : "";
            m_Packet = sPrefix.Length > 0 ? conn.get_SubPacket("Call", false) : conn;

            // Only "I" is inbound; in gPopDdi mode the contact is always the called party, as in
            // the call preview.
            if (Strings.UCase(Strings.Left(Conversions.ToString(conn.get_Value("Direction")), 1)) == "I" && !UCClientUi.gPopDdi)
            {
                m_Contact = conn.get_SubPacket(sPrefix + "CallerContact", false);
                m_Local = conn.get_SubPacket(sPrefix + "CalledContact", false);
            }
            else
            {
                m_Contact = conn.get_SubPacket(sPrefix + "CalledContact", false);
                m_Local = conn.get_SubPacket(sPrefix + "CallerContact", false);
            }

            picState.Image = UCClientUi.EntityPicture("Connection", State);
            ToolTip1.SetToolTip(picState, UCClientUi.QT(Common.Proper(State, false)));
            lblTel.Text = Conversions.ToString(m_Contact.get_Value("DisplayTel", m_Contact.get_Value("Tel")));
            lblName.Text = Conversions.ToString(m_Contact.get_Value("DisplayName", m_Contact.get_Value("Name")));

            // The duration counts from Start; a call without one shows none.
            if (Strings.Len(conn.get_Value("Start")) > 0)
            {
                m_Start = Conversions.ToDate(conn.get_Value("Start")).ToLocalTime();
                DurationTimer.Enabled = true;
            }
            else
            {
                DurationTimer.Enabled = false;
                m_Start = DateTime.MinValue;
            }
            DurationTimer_Tick(null, null);

            if (ShowActions)
                DrawActions();
        }

        /// <summary>
        /// Numbers the row for the hold selection; bShow marks the selected row. An empty label
        /// hides it.
        /// </summary>
        public void ShowLabel(string sLabel, bool bShow)
        {
            lblLabel.Text = sLabel;
            lblLabel.Visible = Strings.Len(sLabel) > 0;
            lblLabel.BackColor = bShow ? Color.Orange : Color.LightBlue;
        }

        /// <summary>
        /// One button per Action entry of the connection (Text, Action, Picture). Without the
        /// Control policy the server's actions are dropped, as in the call preview.
        /// </summary>
        private void DrawActions()
        {
            Button oButton;

            pnlActions.SuspendLayout();
            foreach (Control oControl in pnlActions.Controls)
                oControl.Click -= Action_Click;
            pnlActions.Controls.Clear();
            if (UCClientUi.gSession == null || UCClientUi.gSession.HasPolicy("Control"))
            {
                foreach (dbPacket xAction in m_Connection.get_SubPacket("Actions", false).SubPackets)
                {
                    if (Strings.InStr(xAction.Name, "Action", CompareMethod.Text) == 0)
                        continue;
                    oButton = new Button();
                    oButton.AutoSize = true;
                    oButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                    oButton.FlatStyle = FlatStyle.Flat;
                    oButton.FlatAppearance.BorderSize = 0;
                    oButton.Image = Resources.GetPicture(Conversions.ToString(xAction.get_Value("Picture")));
                    oButton.TextImageRelation = TextImageRelation.ImageBeforeText;
                    oButton.Text = UCClientUi.QT(Conversions.ToString(xAction.get_Value("Text")));
                    oButton.Tag = Conversions.ToString(xAction.get_Value("Action"));
                    oButton.Click += Action_Click;
                    pnlActions.Controls.Add(oButton);
                }
            }
            pnlActions.ResumeLayout(true);
            pnlActions.Visible = pnlActions.Controls.Count > 0;
            Height = pnlActions.Visible ? pnlActions.Bottom + 2 : pnlActions.Top;
        }

        private void Action_Click(object sender, EventArgs e)
        {
            UCClientUi.gTrayMenu3.RaiseAction(Conversions.ToString(((Control)sender).Tag), m_Contact);
        }

        private void Item_Click(object sender, EventArgs e)
        {
            if (ConnectionClick != null)
                ConnectionClick(Id, m_Connection);
        }

        private void DurationTimer_Tick(object sender, EventArgs e)
        {
            if (m_Start == DateTime.MinValue)
            {
                lblDuration.Text = "";
                return;
            }
            lblDuration.Text = UCClientUi.gTranslate.TranslateDuration(Common.ConvertToInt32(DateAndTime.DateDiff(DateInterval.Second, m_Start, DateAndTime.Now)), 2, true);
        }
    }
}
