/*
 * Shows one telephony connection from a device, with two action buttons whose meaning depends on
 * bPrime: Hangup and Hold on the prime control, Cancel and Complete of a transfer on the other.
 * Initialize attaches the device. Its DeviceEvent handler rewrites three connection ids under a
 * lock and calls ShowConn, which reads the current connection from the device, redraws CallItem1
 * and sets up the buttons, or falls back to ShowNone. Both display methods move themselves onto
 * the UI thread and raise Activate and ContactChange only when a value changes. Button clicks and
 * drops send commands back to a device.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using UCClient;
using UCClient.Interfaces;

namespace UCClientUI
{
    public partial class CallDual : UserControl
    {
        public event ConnectionClickEventHandler ConnectionClick;
        public delegate void ConnectionClickEventHandler(string sConnectionId, dbPacket xConnection);
        public event ActivateEventHandler Activate;
        public delegate void ActivateEventHandler(bool bActivate);
        public event ContactChangeEventHandler ContactChange;
        public delegate void ContactChangeEventHandler(dbPacket xContact);

        /// <summary>
        /// The setter moves the DeviceEvent subscription from the old device to the new one, so
        /// assigning the same or another device never leaves two handlers attached, and assigning
        /// null just detaches.
        /// </summary>
        private IDeviceTelephony m_Device
        {
            get => withEvents_m_Device;
            set
            {
                if (withEvents_m_Device != null)
                {
                    withEvents_m_Device.DeviceEvent -= m_Device_DeviceEvent;
                }
                withEvents_m_Device = value;
                if (withEvents_m_Device != null)
                {
                    withEvents_m_Device.DeviceEvent += m_Device_DeviceEvent;
                }
            }
        }

        private IDeviceTelephony withEvents_m_Device = null;
        private string m_CurrState = "";
        private bool m_Activated = false;
        private bool m_Prime = true;
        /// <summary>
        /// m_Device_DeviceEvent rewrites these three ids. Prime is the first connection seen.
        /// Current is what ShowConn displays, and empty means ShowNone. Transfer is the held leg
        /// that the secondary control's Cancel and Complete pass to the device; those buttons do
        /// nothing while it is empty.
        /// </summary>
        private string m_PrimeConnId = "";
        private string m_CurrConnId = "";
        private string m_XferConnId = "";
        private string m_ActiveConnId = "";
        /// <summary>
        /// Holds the previous argument of RaiseContact, so ContactChange fires only when the
        /// contact differs.
        /// </summary>
        private dbPacket m_LastContact = null;

        // Translate
        private string trAnswer = "";
        /// <summary>
        /// Initialize caches these translated captions for ShowConn and ShowNone to swap onto
        /// calAction2; they stay empty until Initialize runs.
        /// </summary>
        private string trComplete = "";
        private string trHold = "";

        public CallDual()
        {
            // Subscribed before InitializeComponent, so a size change made there already runs
            // CallDual_Resize, with m_Prime still at its default of true.
            Resize += CallDual_Resize;
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Add any initialization after the InitializeComponent() call.
            CallPanel1.DragDrop += CallPanel1_DragDrop;
            CallPanel1.DragOver += CallPanel1_DragOver;
            calAction1.Click += calAction1_Click;
            // Back_Paint is hooked to CallPanel1 only, so the border it draws goes around the call
            // panel.
            CallPanel1.Paint += Back_Paint;
            calAction1.MouseEnter += Back_MouseEnter;
            calAction1.MouseLeave += Back_MouseLeave;
            calAction2.Click += calAction2_Click;
            calAction2.MouseEnter += Back_MouseEnter;
            calAction2.MouseLeave += Back_MouseLeave;
            CallItem1.ConnectionClick += CallItem1_ConnectionClick;
            UCClientUi.Translate(this);
        }

        /// <summary>
        /// Nothing reacts to device events until this attaches the device. It also fixes the prime
        /// or secondary role, loads captions and images, then lays out and shows m_CurrConnId; on a
        /// fresh control that id is empty, so the result is ShowNone.
        /// </summary>
        public void Initialize(IDeviceTelephony Device, bool bPrime)
        {
            m_Device = Device;
            m_Prime = bPrime;

            // Initial state
            trHold = UCClientUi.QT("Hold");
            trAnswer = UCClientUi.QT("Answer");
            trComplete = UCClientUi.QT("Complete");

            Back.BackColor = libBranding.GetBrandingColor("OperatorHeaderColor", Back.BackColor);
            lblShadow.Image = libBranding.GetBrandingImage("PanelShadow");

            // The calAction1 caption set here never changes afterwards, while ShowConn rewrites
            // the calAction2 caption according to the connection state.
            if (bPrime)
            {
                Pic.Image = Properties.Resources.DualLeft;
                calAction1.Text = UCClientUi.QT("Hangup");
                calAction1.Image = Properties.Resources.Hangup16;
                calAction2.Text = trHold;
                calAction2.Image = Properties.Resources.Hold16;
            }
            else
            {
                Pic.Image = Properties.Resources.DualRight;
                calAction1.Text = UCClientUi.QT("Cancel");
                calAction1.Image = Properties.Resources.Cancel16;
                calAction2.Text = trComplete;
                calAction2.Image = Properties.Resources.Complete16;
            }
            // Layout runs again now that m_Prime is known, because m_Prime decides which side of
            // Caption the Pic sits on.
            CallDual_Resize(null, null);
            ShowConn();
        }

        public void ShowConn()
        {
            // Off the UI thread, BeginInvoke queues the call and returns at once, so the id fields
            // are read when the queued call runs, which can be after the event handler has
            // released its lock.
            if (InvokeRequired)
            {
                BeginInvoke(new Delegate_ShowConn(ShowConn));
                return;
            }

            if (Strings.Len(m_CurrConnId) == 0)
            {
                ShowNone(); ; return;
            }

            // The cast reaches the concrete Device's GetConnection. If the device no longer
            // returns the connection, the current, state and prime ids are cleared, but
            // m_XferConnId is left as it is.
            var xConn = ((Device)m_Device).GetConnection(m_CurrConnId);
            if (xConn == null)
            {
                m_CurrConnId = ""; m_CurrState = ""; m_PrimeConnId = "";
                ShowNone(); return;
            }

            m_CurrState = Convert.ToString(xConn.get_Value("State"));
            CallItem1.Redraw(xConn);
            CallItem1.Visible = true;
            CallItem1.BringToFront();
            calAction1.Enabled = true;

            // DIALBACK turns calAction2 into Answer for both roles. Otherwise the prime control
            // shows Hold, enabled only while the state is CONNECTED or CONFERENCED, and the
            // secondary shows Complete, always enabled, though its click still needs a transfer
            // id.
            if (m_CurrState == "DIALBACK")
            {
                calAction2.Enabled = true;
                calAction2.Image = Properties.Resources.Answer16;
                // calAction2_Click reads only the ANSWER tag; there, HOLD and COMPLETE are told
                // apart by m_Prime, not by the tag.
                calAction2.Tag = "ANSWER";
                calAction2.Text = trAnswer;
            }
            else if (m_Prime)
            {
                calAction2.Enabled = m_CurrState == "CONNECTED" | m_CurrState == "CONFERENCED";
                calAction2.Image = Properties.Resources.Hold16;
                calAction2.Tag = "HOLD";
                calAction2.Text = trHold;
            }
            else
            {
                calAction2.Enabled = true;
                calAction2.Image = Properties.Resources.Complete16;
                calAction2.Tag = "COMPLETE";
                calAction2.Text = trComplete;
            }

            // Called on every successful redraw; both raisers compare against the last value, so
            // repeated redraws raise nothing new.
            RaiseActivate(true);
            RaiseContact(CallItem1.Contact);
        }

        public void ShowNone()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Delegate_ShowNone(ShowNone));
                return;
            }

            CallItem1.Visible = false;
            calAction1.Enabled = false;
            calAction2.Enabled = false;
            // Only the prime control restores its Hold caption; the secondary keeps the last
            // caption ShowConn set, such as Answer after a DIALBACK.
            if (m_Prime)
            {
                calAction2.Text = trHold;
            }
            RaiseActivate(false);
            RaiseContact(null);
        }

        /// <summary>
        /// Only m_Device_DeviceEvent uses this lock, so overlapping device events update the three
        /// ids one at a time.
        /// </summary>
        private object mrEvent = new object();

        public delegate void Delegate_ShowConn();

        public delegate void Delegate_ShowNone();

        /// <summary>
        /// A null packet is ignored. CONNECTIONREMOVE clears every id equal to the packet id and
        /// redraws, CONNECTIONUPDATE continues below, and any other event is ignored.
        /// </summary>
        private void m_Device_DeviceEvent(dbPacket Packet)
        {
            if (Packet == null)
                return;

            var sState = Convert.ToString(Packet.get_Value("State"));
            var sConnId = Packet.Id;

            lock (mrEvent)
            {
                switch (Strings.UCase(Convert.ToString(Packet.get_Value("Event"))))
                {
                    case "CONNECTIONREMOVE":
                        if (m_XferConnId == sConnId)
                        {
                            m_XferConnId = "";
                        }
                        if (m_CurrConnId == sConnId)
                        {
                            m_CurrConnId = "";
                        }
                        if (m_PrimeConnId == sConnId)
                        {
                            m_PrimeConnId = "";
                        }
                        ShowConn();
                        return;
                    case "CONNECTIONUPDATE":
                        break;
                    default:
                        return;
                }

                // A held or ringing connection is dropped from this control just as on removal, so
                // it is not kept as prime, current or transfer.
                if (sState == "HELD" | sState == "RINGING")
                {
                    if (m_XferConnId == sConnId)
                    {
                        m_XferConnId = "";
                    }
                    if (m_CurrConnId == sConnId)
                    {
                        m_CurrConnId = "";
                    }
                    if (m_PrimeConnId == sConnId)
                    {
                        m_PrimeConnId = "";
                    }
                    ShowConn();
                    return;
                }
                else if (sState == "HELDXFER")
                {
                    // This will happen when we are transferring and teh call has started to give ringing
                    m_XferConnId = Packet.Id;
                }
                else if (m_XferConnId == sConnId)
                {
                    // Any other state for the connection marked by HELDXFER ends that mark.
                    m_XferConnId = "";
                }

                // Unless a DISCONNECTED update arrives while a prime exists, the ids are
                // reassigned. A different connection arriving while a prime exists makes the prime
                // the transfer leg. Otherwise the updated connection becomes prime, unless a
                // transfer id is recorded, and the prime control also shows it as current.
                if (!(sState == "DISCONNECTED" & Strings.Len(m_PrimeConnId) > 0))
                {
                    if (Strings.Len(m_PrimeConnId) > 0 && m_PrimeConnId != sConnId)
                    {
                        m_XferConnId = m_PrimeConnId;
                    }
                    else
                    {
                        m_PrimeConnId = Convert.ToString(Strings.Len(m_XferConnId) > 0 ? m_PrimeConnId : sConnId);
                        if (m_Prime)
                        {
                            m_CurrConnId = m_PrimeConnId;
                        }
                    }
                }

                if (!m_Prime)
                {
                    // The secondary control shows a connection other than the prime. Example: A
                    // CONNECTED gives prime=A; a following B CONNECTED gives xfer=A and current=B,
                    // so Complete sends TransferComplete(A, B), while the prime control keeps
                    // showing A.
                    m_CurrConnId = Convert.ToString(Strings.Len(m_PrimeConnId) > 0 & m_PrimeConnId != sConnId ? sConnId : m_CurrConnId);
                }

                ShowConn();
            }
        }

        private void calAction_Click(Control sender, EventArgs e)
        {
            ConnectionCommand(Convert.ToString(sender.Tag));
        }

        /// <summary>
        /// A null or empty command, or a missing device, does nothing. The action is the text
        /// before the first '(' compared case-insensitively, so "Hold(...)" gives HOLD and calls
        /// m_Device.Hold; names outside the switch do nothing.
        /// </summary>
        public void ConnectionCommand(string sCommand)
        {
            if (string.IsNullOrEmpty(sCommand))
                return;

            if (m_Device == null)
                return;

            string sFunc = sCommand;
            string sConnId = UCClientUi.GetParam(sCommand, "ConnectionId");
            // Keeps only the part before the first comma: "c1,c2" becomes "c1", and a value with
            // no comma stays whole because a comma is appended before the search.
            sConnId = Strings.Left(sConnId, Strings.InStr(sConnId + ",", ",") - 1);

            if (Strings.UCase(Strings.Left(sFunc, 16)) == "MAKECALL(CONSULT")
                sFunc = "Consult";
            if (Strings.UCase(Strings.Left(sFunc, 17)) == "MAKECALL(TRANSFER")
                sFunc = "Transfer";
            if (Strings.UCase(Strings.Left(sFunc, 16)) == "MAKECALL(DEFLECT")
                sFunc = "Deflect";

            string sSuffix = Strings.Mid(sFunc, Strings.InStr(sFunc + "(", "(") + 1);
            string sNumber = Strings.Left(sSuffix, Strings.InStr(sSuffix + ",", ",") - 1);
            sFunc = Strings.Left(sFunc, Strings.InStr(sFunc + "(", "(") - 1);

            // Used as the first argument of COMPLETE, CANCEL and CONFERENCE, with the connection
            // id second.
            string sHeldConnId = UCClientUi.GetParam(sCommand, "HeldConnectionId");

            switch (Strings.UCase(sFunc))
            {
                case "ANSWER":
                    m_Device.Answer(sConnId);
                    break;

                case "HANGUP":
                    m_Device.Hangup(sConnId);
                    break;

                case "HOLD":
                    m_Device.Hold(sConnId);
                    break;

                case "UNHOLD":
                    m_Device.Unhold(sConnId);
                    break;

                case "COMPLETE":
                    m_Device.TransferComplete(sHeldConnId, sConnId);
                    break;

                case "CANCEL":
                    m_Device.TransferCancel(sHeldConnId, sConnId);
                    break;

                case "CONFERENCE":
                    m_Device.ConferenceComplete(sHeldConnId, sConnId);
                    break;
            }
        }

        private void calContact_Click(object sender, EventArgs e)
        {
            ConnectionCommand("Contact");
        }

        private void conAction_Click(object sender, EventArgs e)
        {
            if (Strings.UCase(((Control)sender).Name) == "CONACTIONCALL")  // "conActionCall.Name"
            {
                ShowConn();
            }
            else
            {
                ConnectionCommand(Convert.ToString(((Control)sender).Tag));
            }
        }

        public void Translate()
        {
            UCClientUi.Translate(this);
        }

        /// <summary>
        /// Splits the footer between two equal buttons and centres the caption. Example at width
        /// 245: integer division gives 245/2-1 = 121, so calBack2 sits at 124. Caption, 27 wide,
        /// sits at 122-13 = 109, and Pic, 21 wide, sits at 88 on the prime control or at 136 on the
        /// secondary.
        /// </summary>
        private void CallDual_Resize(object sender, EventArgs e)
        {
            calBack1.Width = Common.ConvertToInt32(Width / 2 - 1);
            calBack2.Width = calBack1.Width;
            calBack2.Left = Width - calBack2.Width;
            Caption.Left = Common.ConvertToInt32(Back.Width / 2 - Caption.Width / 2);
            Pic.Left = Common.ConvertToInt32(m_Prime ? Caption.Left - Pic.Width : Caption.Right);
            Back.Invalidate();
            CallPanel1.Invalidate();
        }

        /// <summary>
        /// Buttons send to the global UCClientUi.gDevice, not the device given to Initialize. The
        /// prime control hangs up the current connection; the secondary cancels the transfer, held
        /// leg first, only when one is recorded.
        /// </summary>
        private void calAction1_Click(object sender, EventArgs e)
        {
            if (Strings.Len(m_CurrConnId) == 0)
                return;

            if (m_Prime)
            {
                ((IDeviceTelephony)UCClientUi.gDevice).Hangup(m_CurrConnId);
            }
            else
            {
                if (Strings.Len(m_XferConnId) > 0)
                {
                    ((IDeviceTelephony)UCClientUi.gDevice).TransferCancel(m_XferConnId, m_CurrConnId);
                }
            }
        }

        private void calAction2_Click(object sender, EventArgs e)
        {
            if (Strings.Len(m_CurrConnId) == 0)
            {
                return;
            }

            // An ANSWER tag wins. Otherwise the prime control holds the current connection, and
            // the secondary completes the transfer, held leg first, only when one is recorded.
            if (Convert.ToString(calAction2.Tag) == "ANSWER")
            {
                ((IDeviceTelephony)UCClientUi.gDevice).Answer(m_CurrConnId);
            }
            else if (m_Prime)
            {
                ((IDeviceTelephony)UCClientUi.gDevice).Hold(m_CurrConnId);
            }
            else
            {
                if (Strings.Len(m_XferConnId) > 0)
                {
                    ((IDeviceTelephony)UCClientUi.gDevice).TransferComplete(m_XferConnId, m_CurrConnId);
                }
            }
        }

        private void CallItem1_ConnectionClick(string sConnectionId, dbPacket xConnection)
        {
            if (ConnectionClick is object) ConnectionClick(sConnectionId, xConnection);
        }

        /// <summary>
        /// Fires Activate only when the value changes; for example, two ShowConn calls in a row
        /// raise it once.
        /// </summary>
        public void RaiseActivate(bool bActive)
        {
            if (m_Activated == bActive) return;
            m_Activated = (bool)bActive;
            if (Activate is object) Activate(m_Activated);
        }

        /// <summary>
        /// ContactChange fires when the contact goes from null to a value or back, or when both are
        /// set and their OuterXml differs, so a new packet with the same XML is not reported. The
        /// last value is stored in every case.
        /// </summary>
        public void RaiseContact(dbPacket xContact)
        {
            if (m_LastContact == null & xContact != null)
            {
                if (ContactChange is object) ContactChange(xContact);
            }
            else if (m_LastContact != null & xContact == null)
            {
                if (ContactChange is object) ContactChange(xContact);
            }
            else if (m_LastContact == null)
            {
                // do nothing
            }
            else if (xContact.OuterXml != m_LastContact.OuterXml)
            {
                if (ContactChange is object) ContactChange(xContact);
            }

            m_LastContact = xContact;
        }

        public bool Activated
        {
            get { return m_Activated; }
        }

        /// <summary>
        /// These properties read straight from CallItem1, so they reflect whatever it holds;
        /// ShowNone only hides it.
        /// </summary>
        public dbPacket CurrentConnection
        {
            get { return CallItem1.Connection; }
        }

        public dbPacket CurrentContact
        {
            get { return CallItem1.Contact; }
        }

        public dbPacket CurrentLocal
        {
            get { return CallItem1.Local; }
        }

        public string CallId
        {
            get
            {
                return CallItem1.CallId;
            }
        }

        public dbPacket Packet
        {
            get
            {
                return CallItem1.Packet;
            }
        }

        private void Back_Paint(object sender, PaintEventArgs e)
        {
            // Subtracting one from the width and height keeps the right and bottom edges of the
            // border inside the control.
            e.Graphics.DrawRectangle(Pens.LightBlue, new Rectangle(0, 0, ((Control)sender).Width - 1, ((Control)sender).Height - 1));
        }

        private void Back_MouseEnter(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = Color.LightBlue;
        }

        private void Back_MouseLeave(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = Color.White;
        }

        /// <summary>
        /// A dropped dbPacket is answered when RINGING or unheld when HELD through m_Device, so
        /// Initialize must have run; other states are ignored.
        /// </summary>
        private void CallPanel1_DragDrop(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(typeof(dbPacket)))
                return;

            var xConn = ((dbPacket)e.Data.GetData(typeof(dbPacket)));
            switch (Strings.UCase(Convert.ToString(xConn.get_Value("State"))))
            {
                case "RINGING":
                    m_Device.Answer(xConn.Id);
                    break;

                case "HELD":
                    m_Device.Unhold(xConn.Id);
                    break;
            }
        }

        /// <summary>
        /// Data without a dbPacket leaves Effect untouched. A dbPacket that reads back null gets
        /// None, and any other gets Move, which lets CallPanel1_DragDrop run.
        /// </summary>
        private void CallPanel1_DragOver(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(typeof(dbPacket)))
                return;

            e.Effect = DragDropEffects.None;
            if (((dbPacket)e.Data.GetData(typeof(dbPacket))) is null)
                return;

            e.Effect = DragDropEffects.Move;
        }
    }
}
