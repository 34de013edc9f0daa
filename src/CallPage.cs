/*
 * Drives a call panel for one telephony device. It listens to device connection events, picks
 * which connection to show, and fills caller, location, duration and picture fields from that
 * connection's packet. It also lays the packet's action list onto up to nine buttons. Clicks on
 * those buttons, the digit pad, the dial box and hot keys all funnel into ConnectionCommand, which
 * parses a command string and calls the matching device method. Initialize must run after
 * construction to attach the device; Redraw, ShowConn and ShowNone then keep m_CurrConnId,
 * m_CurrConn, m_CurrContact and m_Page in step. ShowConn, ShowNone and the pending-event handler
 * re-post themselves with BeginInvoke when called off the UI thread.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using UCClient;
using UCClientUI;

namespace UCClientUI
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class CallPage : global::System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Wires every button, digit label and link handler, then fills calActions slots 1 to 9 so
        /// that action numbers map straight to array indexes. Slot 0 is never used. The one-second
        /// timer is hooked here but stays disabled until ShowConn enables it.
        /// </summary>
        public CallPage()
        {
            InitializeComponent();

            //Control events need to be setup here as they rely on the above initialize to be called first
            calAction9.Click += calAction_Click;
            calAction8.Click += calAction_Click;
            calAction7.Click += calAction_Click;
            calAction6.Click += calAction_Click;
            calAction5.Click += calAction_Click;
            calAction4.Click += calAction_Click;
            calAction3.Click += calAction_Click;
            calAction2.Click += calAction_Click;
            calAction1.Click += calAction_Click;
            calActionsHangup.Click += calActionsHangup_Click;
            calActionsDigitH.Click += calActionsDigit_Click;
            calActionsDigit0.Click += calActionsDigit_Click;
            calActionsDigitS.Click += calActionsDigit_Click;
            calActionsDigit9.Click += calActionsDigit_Click;
            calActionsDigit8.Click += calActionsDigit_Click;
            calActionsDigit7.Click += calActionsDigit_Click;
            calActionsDigit6.Click += calActionsDigit_Click;
            calActionsDigit5.Click += calActionsDigit_Click;
            calActionsDigit4.Click += calActionsDigit_Click;
            calActionsDigit3.Click += calActionsDigit_Click;
            calActionsDigit2.Click += calActionsDigit_Click;
            calActionsDigit1.Click += calActionsDigit_Click;
            // calActionActions shares its handler with calActionDigits. That handler tells the two
            // apart by control name, and for this button it switches from the digit pad back to
            // the action list.
            calActionActions.Click += calActionDigits_Click;
            calContactTel.Click += calContact_Click;
            calContactName.Click += calContact_Click;
            calLocation.Click += calLocation_Click;

            calLocation.MouseEnter += calLocation_MouseEnter;
            calLocation.MouseLeave += calLocation_MouseLeave;

            makTel.KeyUp += makTel_KeyUp;
            btnCallLeft.Click += btnCallLeftRight_Click;
            btnCallRight.Click += btnCallLeftRight_Click;
            calWeb.MouseEnter += calWeb_MouseEnter;
            calWeb.MouseLeave += calWeb_MouseLeave;
            calWeb.Click += calWeb_Click;
            calActionDigits.Click += calActionDigits_Click;

            UCClientUi.Translate(this);

            // Index 1 holds calAction1 so RedrawCallActions can count actions from 1 and stop once
            // the count passes UBound, which is 9.
            calActions[1] = calAction1;
            calActions[2] = calAction2;
            calActions[3] = calAction3;
            calActions[4] = calAction4;
            calActions[5] = calAction5;
            calActions[6] = calAction6;
            calActions[7] = calAction7;
            calActions[8] = calAction8;
            calActions[9] = calAction9;

            m_Timer.Tick += m_Timer_Tick;
        }

        /// <summary>
        /// Backing field for m_Device. Assign it only through the property setter so the event
        /// subscriptions follow the device.
        /// </summary>
        private UCClient.Interfaces.IDeviceTelephony withEvents_m_Device;

        private UCClient.Interfaces.IDeviceTelephony m_Device
        {
            get
            {
                return withEvents_m_Device;
            }

            set
            {
                // Unsubscribes from the previous device before storing the new one. Replacing the
                // device therefore never leaves the control reacting to both, and assigning the
                // same device twice does not double the handlers.
                if (withEvents_m_Device != null)
                {
                    ((UCClient.Interfaces.IDevice)withEvents_m_Device).DeviceEvent -= new UCClient.Interfaces.IDevice.DeviceEventEventHandler(m_Device_DeviceEvent);
                    ((UCClient.Interfaces.IDevice)withEvents_m_Device).PendingEvent -= new UCClient.Interfaces.IDevice.PendingEventEventHandler(m_Device_PendingEvent);
                }

                withEvents_m_Device = value;
                if (withEvents_m_Device != null)
                {
                    ((UCClient.Interfaces.IDevice)withEvents_m_Device).DeviceEvent += new UCClient.Interfaces.IDevice.DeviceEventEventHandler(m_Device_DeviceEvent);
                    ((UCClient.Interfaces.IDevice)withEvents_m_Device).PendingEvent += new UCClient.Interfaces.IDevice.PendingEventEventHandler(m_Device_PendingEvent);
                }
            }
        }

        /// <summary>
        /// Optional host-supplied widgets. LCDPanel mirrors state and duration. The three rollover
        /// buttons are enabled from the action tags found in RedrawCallActions. LCDPanel must be
        /// set before Initialize for calDuration to be hidden.
        /// </summary>
        public ctlLCDPanel LCDPanel;
        public ctlRollover AnswerButton;
        public ctlRollover HangupButton;
        public ctlRollover HoldButton;

        /// <summary>
        /// Compared with RINGING and HELD in RingTimer_Tick to choose a blink pattern for the
        /// caller picture.
        /// </summary>
        private string m_CurrState = "";
        /// <summary>
        /// Id of the connection on screen. When empty, Redraw falls back to m_ActiveConnId and then
        /// to the state priority order.
        /// </summary>
        private string m_CurrConnId = "";
        private string m_ActiveConnId = "";

        /// <summary>
        /// Last connection packet fetched from the device. ShowNone clears it, and m_Timer_Tick
        /// blanks the duration while it is null.
        /// </summary>
        private dbPacket m_CurrConn;
        /// <summary>
        /// Remote party of the shown call. ConnectionCommand passes it to contact and device
        /// actions, and m_Timer_Tick reads its time zone from it.
        /// </summary>
        private dbPacket m_CurrContact;
        /// <summary>
        /// Which right-hand page is showing: "ACTIONS", "DIGITS", "DIAL", or empty after ShowNone.
        /// KeyPressed routes keys by this value.
        /// </summary>
        private string m_Page = "";
        /// <summary>
        /// Starts as an empty packet, so lookups such as Pickup and Dtmf fall back to their
        /// defaults before Initialize has run.
        /// </summary>
        private dbPacket m_Caps = new dbPacket();

        /// <summary>
        /// Ten slots, but only indexes 1 to 9 hold buttons.
        /// </summary>
        private Button[] calActions = new Button[10];

        private Timer m_Timer = new Timer();

        /// <summary>
        /// While false, KeyPressed ignores every key. ShowConn and ShowNone set it to true.
        /// </summary>
        private bool m_AcceptHotKeys;

        /// <summary>
        /// Lock object so device events arriving on different threads update m_CurrConnId and call
        /// Redraw one at a time.
        /// </summary>
        private object mrEvent = new object();

        /// <summary>
        /// Attaches the device through the m_Device setter, which subscribes to its events. It then
        /// loads the device's Capabilities packet, replacing a null result with an empty packet so
        /// later get_Value calls always have a target.
        /// </summary>
        public void Initialize(UCClient.Interfaces.IDeviceTelephony Device)
        {
            m_Device = Device;
            m_Caps = (UCClient.dbPacket)m_Device.GetProperty("Capabilities");
            if (m_Caps == null)
                m_Caps = new dbPacket();

            // Subscribes RingTimer_Tick to the shared ring timer so a ringing or held call can
            // blink its picture.
            UCClientUi.RingTimer.AttachEvent(RingTimer_Tick);

            m_Timer.Interval = 1000;
            m_Timer.Enabled = false;

            // With an LCD panel present, m_Timer_Tick sends the duration there, so the in-panel
            // duration label is hidden.
            calDuration.Visible = LCDPanel == null;

            // The first draw shows whatever connection the device already has, or the empty state.
            Redraw();
        }

        /// <summary>
        /// Decides which connection to show. The current id is tried first. If the device gives no
        /// valid packet for it, the id is replaced by the first connection found in the priority
        /// order RINGING, DIALBACK, CONNECTED, HELD, then the wildcard query. For example, with one
        /// held and one ringing call and no current id, the ringing call is shown. With no
        /// connection at all, ShowNone resets the panel.
        /// </summary>
        public void Redraw()
        {
            if (Strings.Len(m_CurrConnId) == 0)
                m_CurrConnId = m_ActiveConnId;

            if (Strings.Len(m_CurrConnId) > 0)
            {
                m_CurrConn = ((Device)m_Device).GetConnection(m_CurrConnId);
                if (m_CurrConn != null && m_CurrConn.Valid())
                {
                    // Returning here skips the priority search below, so a chosen connection stays
                    // on screen even while another call rings.
                    ShowConn(m_CurrConn.Clone(""));
                    return;
                }
            }

            // Pick a connection with the highest priority state.
            m_CurrConnId = m_Device.GetConnectionId("RINGING");
            if (Strings.Len(m_CurrConnId) == 0)
                m_CurrConnId = m_Device.GetConnectionId("DIALBACK");
            if (Strings.Len(m_CurrConnId) == 0)
                m_CurrConnId = m_Device.GetConnectionId("CONNECTED");
            if (Strings.Len(m_CurrConnId) == 0)
                m_CurrConnId = m_Device.GetConnectionId("HELD");
            if (Strings.Len(m_CurrConnId) == 0)
                m_CurrConnId = m_Device.GetConnectionId("*");

            if (Strings.Len(m_CurrConnId) > 0)
            {
                m_CurrConn = ((Device)m_Device).GetConnection(m_CurrConnId);
                if (m_CurrConn != null && m_CurrConn.Valid())
                {
                    ShowConn(m_CurrConn.Clone(""));
                    return;
                }
            }

            ShowNone();
        }

        /// <summary>
        /// Selects a connection by id and lets Redraw check it. An id the device does not know ends
        /// in the priority fallback rather than an error.
        /// </summary>
        public void ShowConn(string sId)
        {
            m_CurrConnId = sId;
            Redraw();
        }

        /// <summary>
        /// Delegate used to re-post ShowConn(dbPacket) to the UI thread.
        /// </summary>
        public delegate void Delegate_ShowConn(UCClient.dbPacket xConn);

        /// <summary>
        /// Fills the call page from one connection packet. xCaller ends up as the remote party and
        /// xCalled as the local one, whichever way the call runs. The rest of the method reads
        /// name, number, location, photo, time or codec, web site, type and notes from them.
        /// Finally it rebuilds the action buttons and brings pnlCall to the front.
        /// </summary>
        public void ShowConn(dbPacket xConn)
        {
            // BeginInvoke queues the call and returns at once, so a device thread inside Redraw
            // does not wait for the drawing to finish.
            if (InvokeRequired)
            {
                this.BeginInvoke(new Delegate_ShowConn(ShowConn), new object[] { xConn });
                return;
            }

            dbPacket xCaller = null;
            dbPacket xCalled = null;
            string sTel = null;
            string sName = null;

            if (xConn == null)
            {
                ShowNone();
                return;
            }
            
            m_AcceptHotKeys = true;

            // Starts the once-a-second duration refresh. ShowNone and ShowDial stop it.
            m_Timer.Enabled = true;
            
            if (UCClientUi.gPopDdi)
            {
                xCaller = xConn.get_SubPacket("Call\\CalledContact", false);
                xCalled = xConn.get_SubPacket("Call\\CallerContact", false);

                calLocalLabel.Text = UCClientUi.QT("Caller:");
            }

            // Inbound call: the caller is the remote party, so the local label names the called
            // side.
            if (Conversions.ToString(xConn.get_Value("Direction", null)) == "I")
            {
                xCaller = xConn.get_SubPacket("Call\\CallerContact", false);
                xCalled = xConn.get_SubPacket("Call\\CalledContact", false);

                calLocalLabel.Text = UCClientUi.QT("Called:");
            }
            
            else if (Conversions.ToString(xConn.get_Value("Direction", null)) == "O")
            {
                // Outbound call: the called contact is the remote party, so its packet goes into
                // xCaller.
                xCaller = xConn.get_SubPacket("Call\\CalledContact", false);
                xCalled = xConn.get_SubPacket("Call\\CallerContact", false);

                calLocalLabel.Text = UCClientUi.QT("Caller:");
            }

            else
            {
                // Some integrations make it difficult to determine which side of the call is Called.

                int len1 = Strings.Len(xConn.get_Value("Call\\CallerContact\\Tel", null));
                int len2 = Strings.Len(xConn.get_Value("Call\\CalledContact\\Tel", null));
                
                if (len1 == 0 | len1 > len2)
                {
                    xConn.set_Value("Direction", null, "I");
                    xCaller = xConn.get_SubPacket("Call\\CallerContact", false);
                    xCalled = xConn.get_SubPacket("Call\\CalledContact", false);

                    calLocalLabel.Text = UCClientUi.QT("Called:");
                }
                else
                {
                    xConn.set_Value("Direction", null, "O");
                    xCaller = xConn.get_SubPacket("Call\\CalledContact", false);
                    xCalled = xConn.get_SubPacket("Call\\CallerContact", false);

                    calLocalLabel.Text = UCClientUi.QT("Caller:");
                }
            }

            // Any call not flagged External is labelled Internal, whatever its direction.
            if (!Common.IsTrue(System.Convert.ToString(xConn.get_Value("Call\\External", null))))
                calDirection.Text = UCClientUi.QT("Internal");
            else if (Conversions.ToString(xConn.get_Value("Direction", null)) == "O")
                calDirection.Text = UCClientUi.QT("Outbound");
            else
                calDirection.Text = UCClientUi.QT("Inbound");

            // Cleared first so the dial-tone case leaves no stale contact packet behind the name
            // label.
            calContactName.Tag = null;

            // The record icon needs both a recording filename on the call and the user's Recording
            // UI setting.
            if (Strings.Len(xConn.get_Value("Call\\Filename", null)) > 0 && Common.IsTrue(System.Convert.ToString(Common.xCombinedSettings.get_Value("User\\Recording\\UI", null))))
            {
                calRecordPic.Visible = true;
            }
            else
            {
                calRecordPic.Visible = false;
            }

            // Missing sides become empty packets, so the many get_Value calls below need no null
            // checks.
            if (xCaller == null)
                xCaller = new dbPacket();
            if (xCalled == null)
                xCalled = new dbPacket();
            
            // The raw state string is passed through Common.Proper and then translated for the
            // status label.
            conState.Text = UCClientUi.QT(Common.Proper(Conversions.ToString(xConn.get_Value("State", null)), false));

            // During DIALTONE there is no remote party yet, so a dial prompt replaces the name and
            // number.
            if (Conversions.ToString(xConn.get_Value("State", null)) == "DIALTONE")
            {
                calContactName.Text = UCClientUi.QT("Please dial") + " ...";
                calContactTel.Text = "";
            }

            else
            {
                // The number falls back from DisplayTel to Tel. The name falls back from
                // DisplayName to Name, then to a translated Unknown.
                sTel = System.Convert.ToString(xCaller.get_Value("DisplayTel", xCaller.get_Value("DisplayTel", xCaller.get_Value("Tel", ""))));
                sName = System.Convert.ToString(xCaller.get_Value("DisplayName", xCaller.get_Value("Name", UCClientUi.QT("Unknown"))));

                // With the ShowTrunk branding flag set and a non-empty Call\Trunk, the trunk is
                // appended in brackets. For example, number 2001 on trunk 7 shows as "2001 [7]".
                if (Common.IsTrue(System.Convert.ToString(libBranding.GetBrandingInteger("ShowTrunk", 0))) && Conversion.Val(Strings.Len(xConn.get_Value("Call\\Trunk", null))) != 0)
                {
                    sTel += " [" + Conversions.ToString(xConn.get_Value("Call\\Trunk", null)) + "]";
                }

                calContactTel.Text = sTel;
                calContactName.Text = sName;

                // A contact without ClassType gets the icon for "CK".
                calContactPic.Image = UCClientUi.EntityPicture("Contact", System.Convert.ToString(xCaller.get_Value("ClassType", "CK")));

                calContactName.Tag = xCaller;
            }

            // CI, CU and CA contacts get an Internal call location with zero coordinates, which
            // setCallLocation treats as having no map link.
            if (Strings.UCase(Conversions.ToString(xCaller.get_Value("ClassType", null))) == "CI" | Strings.UCase(Conversions.ToString(xCaller.get_Value("ClassType", null))) == "CU" | Strings.UCase(Conversions.ToString(xCaller.get_Value("ClassType", null))) == "CA")
            {
                setCallLocation(UCClientUi.QT("Internal call"), 0, 0);
            }

            else
            {
                // Coordinates are parsed with the invariant culture so a decimal point is read the
                // same in every locale. Missing values become 0.
                setCallLocation(Conversions.ToString(xCaller.get_Value("Location\\DisplayName", UCClientUi.QT("(Unknown)"))), Convert.ToDouble(xCaller.get_Value("Location\\Area\\Latitude", 0), System.Globalization.CultureInfo.InvariantCulture), Convert.ToDouble(xCaller.get_Value("Location\\Area\\Longitude", 0), System.Globalization.CultureInfo.InvariantCulture));
            }

            // Joins the local number and name with two spaces. Trim removes the gap when either
            // part is empty.
            calLocal.Text = Strings.Trim(Conversions.ToString(xCalled.get_Value("DisplayTel", xCalled.get_Value("Tel", null))) + "  " + Conversions.ToString(xCalled.get_Value("DisplayName", xCalled.get_Value("Name", UCClientUi.QT("Unknown")))));

            // With a Photo value, the device is asked for the image first. A thumbnail generated
            // from sName at 80 pixels is used when that call returns null.
            if (xCaller.HasValue("Photo"))
            {
                if (System.Convert.ToBoolean(UCClientUi.gTranslate.RightToLeft))
                {
                    pnlPicture.Location = new System.Drawing.Point(9, 68);
                    pnlInfo.Location = new System.Drawing.Point(102, 60);
                }
                else
                {
                    pnlPicture.Location = new System.Drawing.Point(9, 68);
                    pnlInfo.Location = new System.Drawing.Point(102, 60);
                }
                
                pnlPicture.BorderStyle = BorderStyle.FixedSingle;
                pnlPicture.BackColor = Color.White;
                calPicture.Size = new System.Drawing.Size(80, 80);
                
                calPicture.Image = m_Device.GetPicture("Photo", Conversions.ToString(xCaller.get_Value("Photo", null)));
                
                if (calPicture.Image == null)
                { 
                    calPicture.Image = (Bitmap)UCClient.Pictures.GetBasicThumbnail(sName, 80);
                }
            }
            else
            {
                if (System.Convert.ToBoolean(UCClientUi.gTranslate.RightToLeft))
                {
                    pnlPicture.Location = new System.Drawing.Point(9, 68);
                    pnlInfo.Location = new System.Drawing.Point(102, 60);
                }
                else
                {
                    pnlPicture.Location = new System.Drawing.Point(9, 68);
                    pnlInfo.Location = new System.Drawing.Point(102, 60);
                }

                pnlPicture.BorderStyle = BorderStyle.FixedSingle;
                pnlPicture.BackColor = Color.White;
                calPicture.Size = new System.Drawing.Size(80, 80);
                // Without a Photo value, the thumbnail built from the display name is always used.
                calPicture.Image = (Bitmap)UCClient.Pictures.GetBasicThumbnail(sName, 80);
            }
            
            // When the remote party has no time zone difference, this row shows the call's codec
            // instead, if there is one. Setting calTime.Tag to "CODEC" tells m_Timer_Tick not to
            // overwrite it.
            if (xCaller == null || Common.ConvertToInt32(xCaller.get_Value("Location\\TimeZone\\Difference", 0)) == 0)
            {
                if (Strings.Len(xConn.get_Value("Codec", null)) > 0)
                {
                    calTimeLabel.Text = UCClientUi.QT("Codec:");
                    calTime.Text = System.Convert.ToString(xConn.get_Value("Codec", null));
                    calTime.Tag = "CODEC";
                    calTime.Visible = true;
                    calTimeLabel.Visible = true;
                }
                else
                {
                    calTime.Visible = false;
                    calTimeLabel.Visible = false;
                }
            }
            else
            {
                calTime.Visible = true;
                calTimeLabel.Visible = true;
                calTimeLabel.Text = UCClientUi.QT("Local time:");
                // An empty tag lets m_Timer_Tick write the remote party's local time every second.
                calTime.Tag = "";
            }

            // The web site and contact type rows appear only when the remote packet carries those
            // values.
            if (xCaller == null || Strings.Len(xCaller.get_Value("Web", null)) == 0)
            {
                calWeb.Visible = false;
                calWebLabel.Visible = false;
            }
            else
            {
                calWeb.Visible = true;
                calWebLabel.Visible = true;
                calWeb.Text = System.Convert.ToString(xCaller.get_Value("Web", null));
            }

            if (xCaller == null || Strings.Len(xCaller.get_Value("ContactType", null)) == 0)
            {
                calType.Visible = false;
                calTypeLabel.Visible = false;
            }
            else
            {
                calType.Visible = true;
                calTypeLabel.Visible = true;
                calType.Text = System.Convert.ToString(xCaller.get_Value("ContactType", null));
            }
            
            // The contact's own Notes win. Otherwise the loop takes the first non-empty Notes
            // found among its Data subpackets.
            string sNotes = System.Convert.ToString(xCaller.get_Value("Notes", null));
            
            // Pickup extra fields from the data packet, just in case the default ones are not defined.
            
            foreach (dbPacket xEvent in xCaller.get_SubPacket("Data", false).SubPackets)
            {
                if (Strings.Len(sNotes) == 0)
                    sNotes = System.Convert.ToString(xEvent.get_Value("Notes", null));
            }

            calNotes.Text = System.Convert.ToString(Strings.Len(sNotes) > 0 ? UCClientUi.QT("Notes:") + " " + sNotes : "");

            // Calls the tick handler directly so duration and local time appear without waiting a
            // second.
            m_Timer_Tick(null, null);

            pnlPicture.Visible = true;

            if (System.Convert.ToBoolean(UCClientUi.gTranslate.RightToLeft))
            {
                // In left-to-right layout, the info panel stretches up to the action column less 2
                // pixels. For example, Left 102 against calActionsPanel.Left 330 gives a width of
                // 226. In right-to-left layout it runs to the control's right edge instead.
                pnlInfo.Size = new System.Drawing.Size(this.Width - pnlInfo.Left - 2, 100);
            }
            else
            {
                pnlInfo.Size = new System.Drawing.Size(calActionsPanel.Left - pnlInfo.Left - 2, 100);
            }

            pnlInfo.BringToFront();

            // Stored before RedrawCallActions, which reads m_CurrContact to add the contact's
            // event actions.
            m_CurrContact = xCaller;

            try
            {
                // Any exception while building the buttons is dropped, so the call panel below
                // still becomes visible.
                RedrawCallActions(xConn.get_SubPacket("Actions", true));
            }
            catch (Exception ex)
            {
            }

            pnlCall.Visible = true;
            pnlCall.BringToFront();
        }

        public delegate void Delegate_ShowNone();
        /// <summary>
        /// Puts every field into its no-call state, clears m_CurrConn and m_CurrContact, hides the
        /// dial panel and resets the LCD. Passing an empty action packet while no contact is set
        /// leads RedrawCallActions to its Make call and Pickup buttons, provided the session has
        /// Control policy.
        /// </summary>
        public void ShowNone()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Delegate_ShowNone(ShowNone));
                return;
            }

            m_AcceptHotKeys = true;

            // Stops the duration refresh, since no connection is counted.
            m_Timer.Enabled = false;

            calContactName.Text = UCClientUi.QT("(No call)");
            calContactTel.Text = "";

            if (System.Convert.ToBoolean(UCClientUi.gTranslate.RightToLeft))
            {
                // Without a picture, the info panel moves to the left edge and takes the freed
                // width. In right-to-left layout it starts just right of the action column
                // instead.
                pnlInfo.Location = new System.Drawing.Point(calActionsPanel.Right + 1, 60);
                pnlInfo.Size = new System.Drawing.Size(this.Width - pnlInfo.Left - 2, 100);
            }
            else 
            {
                pnlInfo.Location = new System.Drawing.Point(3, 60);
                pnlInfo.Size = new System.Drawing.Size(calActionsPanel.Left - pnlInfo.Left - 2, 100);
            }

            pnlInfo.BringToFront();

            calRecordPic.Visible = false;

            calLocal.Text = "";
            calLocalLabel.Text = "";
            
            calDuration.Text = "";
            calDirection.Text = UCClientUi.QT("(None)");

            setCallLocation(UCClientUi.QT("None"), 0, 0);

            conState.Text = "";

            calNotes.Text = "";
            
            calPicture.Image = Resources.resBlank;
            calContactPic.Image = Resources.resBlank;

            calTime.Visible = false;
            calTimeLabel.Visible = false;

            calWeb.Visible = false;
            calWebLabel.Visible = false;
            calType.Visible = false;
            calTypeLabel.Visible = false;

            m_CurrConn = null;
            m_CurrContact = null;

            pnlPicture.Visible = false;
            pnlDial.Visible = false;

            // Cleared here; RedrawCallActions below sets it to ACTIONS.
            m_Page = "";
            if (LCDPanel != null)
                LCDPanel.SetState("", 0);

            // Reset call actions panel to only include Make Call and Pickup.
            RedrawCallActions(new dbPacket());
            
            // Raises the menu(MainMenu) action once no call is on screen.
            UCClientUi.RaiseAction("menu(MainMenu)");
        }

        /// <summary>
        /// Lays an action list onto calActions slots 1 to 9 in order. The packet is first extended
        /// with the remote contact's event actions, or a New contact stub when there are none. Each
        /// subpackage whose name contains "Action" then fills the next slot unless policy forbids
        /// it. SendDigits goes to the digit button instead of a slot, and Answer, Hangup, Hold and
        /// Unhold tags are copied to the host buttons. Settings applications fill any free slots,
        /// and unused slots are hidden.
        /// </summary>
        public void RedrawCallActions(dbPacket xActions)
        {
            // Next free slot. It starts at 1 because slot 0 is never a button.
            int nAction = 1;
            // Stays true only when the contact supplied no event actions.
            bool bEmpty = true;
            dbPacket xAction = null;

            if (xActions == null)
                return;

            // Host button tags are cleared so each button ends up disabled unless this list
            // supplies a matching action.
            if (AnswerButton != null)
                AnswerButton.Tag = "";
            if (HangupButton != null)
                HangupButton.Tag = "";
            if (HoldButton != null)
                HoldButton.Tag = "";

            // Create custom actions based on the entity event dispatch packet.

            if (m_CurrContact != null)
            {
                try
                {
                    // For each Data event of the contact, its Actions are appended to xActions. An
                    // action without its own picture takes the event's Icon, or MultiContact16
                    // when the event has none.
                    foreach (dbPacket xEvent in m_CurrContact.get_SubPacket("Data", false).SubPackets)
                    {
                        foreach (dbPacket xEvAction in xEvent.get_SubPacket("Actions", false).SubPackets)
                        {
                            xAction = xEvAction;
                            if (Strings.Len(xAction.get_Value("Picture", null)) == 0)
                                xAction.set_Value("Picture", null, xEvent.get_Value("Icon", "MultiContact16"));

                            xActions.Append(xAction);
                            bEmpty = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                }

                // If there are no event actions, offer the option of creating a stub contact.

                if (bEmpty && libBranding.GetBrandingInteger("HideInternalAb", 0) == 0 & libBranding.GetBrandingInteger("ReadOnlyAb", 0) == 0)
                {
                    // Never create contacts of type CI or CU, these are Internal Users extensions.
                    string sClassType = Conversions.ToString(m_CurrContact.get_Value("ClassType", "")).ToUpper();
                    // ClassType defaults to empty, so a contact without one still gets the stub.
                    if (sClassType != "CI" && sClassType != "CU")
                    {
                        // The stub runs through the DEVICEACTION branch of ConnectionCommand with
                        // Action=CreateContact.
                        xAction = new dbPacket("ShowAction", "Text=New contact,Picture=ContactAdd16");
                        xAction.set_Value("Action", null, "DeviceAction(Action=CreateContact)");
                        xActions.Append(xAction);
                    }
                }
            }
            
            // Cleared each time so the digit button only shows when this list carries a SendDigits
            // action.
            calActionDigits.Tag = "";

            // Assign actions as buttons.

            foreach (dbPacket xItem in xActions.SubPackets)
            {
                // InStr with CompareMethod.Text ignores case and returns 0 when there is no match,
                // so names such as ShowAction or ACTION both qualify.
                if (Strings.InStr(xItem.Name, "Action", CompareMethod.Text) != 0)
                {
                    // The slot is filled before the policy check. When the action is then skipped,
                    // nAction does not advance, so the next action overwrites the slot, or the
                    // hide loop at the end hides it.
                    Button o = calActions[nAction];
                    o.Text = UCClientUi.QT(System.Convert.ToString(xItem.get_Value("Text", null)));
                    
                    string pic = System.Convert.ToString(xItem.get_Value("Picture", null));
                    // A Contact16 picture is swapped for MultiContact16 when the action's Multi
                    // flag is true.
                    bool multi = Common.IsTrue(xItem.get_Value("Multi", "0"));
                    
                    if (pic == "Contact16")
                    {
                        if (multi)
                        {
                            o.Image = (Bitmap)Resources.GetPicture("MultiContact16");
                        }
                        else
                        {
                            o.Image = (Bitmap)Resources.GetPicture("Contact16");
                        }
                    }
                    else
                    {
                        o.Image = (Bitmap)Resources.GetPicture(System.Convert.ToString(xItem.get_Value("Picture", null)));
                    }
                    
                    o.Tag = xItem.get_Value("Action", null);

                    // Deflect-style make calls need Pickup policy. Every other action whose tag
                    // does not start with DEVICE needs Control policy, so device actions pass
                    // without it.
                    if (Strings.UCase(Strings.Left(System.Convert.ToString(o.Tag), 16)) == "MAKECALL(DEFLECT" && UCClientUi.gSession.HasPolicy("Pickup") == false)
                    {
                        // Only enable Pickup if the session has Pickup policy permissions.
                    }
                    else if (Strings.UCase(Strings.Left(System.Convert.ToString(o.Tag), 6)) != "DEVICE" && UCClientUi.gSession.HasPolicy("Control") == false)
                    {
                        // Only enable call control actions if the session has Control policy permissions.
                    }
                    else
                    {
                        // SendDigits arms the digit button and takes no slot, so later actions
                        // keep their numbering.
                        if (Strings.UCase(Strings.Left(System.Convert.ToString(o.Tag), 11)) == "SENDDIGITS(")
                            calActionDigits.Tag = o.Tag;
                        else
                        {
                            // Host buttons receive tags by prefix. Hold and Unhold both write
                            // HoldButton, so whichever comes later in the list wins.
                            if (Strings.UCase(Strings.Left(System.Convert.ToString(o.Tag), 7)) == "ANSWER(")
                                if (AnswerButton != null) AnswerButton.Tag = o.Tag;
                            if (Strings.UCase(Strings.Left(System.Convert.ToString(o.Tag), 7)) == "HANGUP(")
                            {
                                calActionsHangup.Tag = o.Tag;
                                if (HangupButton != null) HangupButton.Tag = o.Tag;
                            }
                            if (Strings.UCase(Strings.Left(System.Convert.ToString(o.Tag), 5)) == "HOLD(")
                                if (HoldButton != null) HoldButton.Tag = o.Tag;
                            if (Strings.UCase(Strings.Left(System.Convert.ToString(o.Tag), 7)) == "UNHOLD(")
                                if (HoldButton != null) HoldButton.Tag = o.Tag;

                            o.Visible = true;
                            nAction++;

                            // Stops after the ninth visible action; any further actions are
                            // ignored.
                            if (nAction > Information.UBound(calActions, 1))
                                break;
                        }
                    }
                }
            }

            // Add any custom actions.

            if (xActions.Valid() && nAction <= Information.UBound(calActions, 1))
            {
                // Settings applications with Id BUTTON become Custom(name,ConnectionId=current)
                // tags. ConnectionCommand resolves these back to the same settings entry.
                foreach (dbPacket xApp in Common.xCombinedSettings.get_SubPacket(@"User\Events\Applications", false).SubPackets)
                {
                    if (Strings.UCase(Conversions.ToString(xApp.get_Value("Id", null))) == "BUTTON")
                    {
                        Button o = calActions[nAction];
                        o.Text = Conversions.ToString(xApp.get_Value("Text", null));
                        o.Image = (Bitmap)Resources.GetPicture("CustomEvent16");
                        o.Tag = "Custom(" + xApp.Name + ",ConnectionId=" + m_CurrConnId + ")";
                        o.Visible = true;
                        nAction++;
                        if (nAction > Information.UBound(calActions, 1))
                            break;
                    }
                }
            }

            // Each host button is enabled only when the list supplied its tag.
            if (AnswerButton != null) AnswerButton.Enabled = Strings.Len(AnswerButton.Tag) > 0;
            if (HangupButton != null) HangupButton.Enabled = Strings.Len(HangupButton.Tag) > 0;
            if (HoldButton != null) HoldButton.Enabled = Strings.Len(HoldButton.Tag) > 0;

            // If there aren't any actions supplied, boot strap just make call and pickup

            if (nAction == 1 && UCClientUi.gSession.HasPolicy("Control"))
            {
                // Fallback when no action took a slot: slot 1 becomes Make call and slot 2 Pickup,
                // with Pickup hidden when the Pickup capability is off. Setting nAction to 3 lets
                // the loop below hide slots 3 to 9.
                Button o1 = calActions[1];
                o1.Text = UCClientUi.QT("Make call");
                o1.Image = (Bitmap)Resources.GetPicture("MakeCall16");
                o1.Tag = "MakeCall";
                o1.Visible = true;

                Button o = calActions[2];
                o.Text = UCClientUi.QT("Pickup");
                o.Image = (Bitmap)Resources.GetPicture("Pickup16");
                o.Tag = "Pickup";
                o.Visible = Common.IsTrue(System.Convert.ToString(m_Caps.get_Value("Pickup", "1")));

                nAction = 3;
            }

            // Hides every slot from the first unused one. For example, after three actions nAction
            // is 4, so slots 4 to 9 are hidden.
            for (int i = nAction; i <= 9; i++)
                calActions[i].Visible = false;

            calActionsPanel.Visible = true;
            calDigitsPanel.Visible = false;

            m_Page = "ACTIONS";

            // The digit button needs a SendDigits tag and the Dtmf capability, which defaults to
            // on.
            calActionDigits.Visible = Strings.Len(calActionDigits.Tag) > 0 & Common.IsTrue(System.Convert.ToString(m_Caps.get_Value("Dtmf", "1")));

            // The arrows for stepping between connections appear only when the device has more
            // than one connection.
            if (((Device)m_Device).ConnectionsCount > 1)
            {
                btnCallRight.Visible = true;
                btnCallLeft.Visible = true;
                btnCallRight.BringToFront();
                btnCallLeft.BringToFront();
            }
            else
            {
                btnCallRight.Visible = false;
                btnCallLeft.Visible = false;
            }
        }

        /// <summary>
        /// Handles connection update, remove and complete events; any other event returns at once.
        /// A call that is dialing, ringing back, dialing back or connected takes over the panel. A
        /// call in any other state only takes it when nothing is selected. Redraw then checks the
        /// id and falls back to the priority order if needed.
        /// </summary>
        private void m_Device_DeviceEvent(UCClient.dbPacket Packet)
        {
            string sState = null;

            // The whole selection-and-redraw step runs under mrEvent, so two device threads cannot
            // interleave changes to m_CurrConnId.
            lock (mrEvent)
            {
                switch (Strings.UCase(Conversions.ToString(Packet.get_Value("Event", null))))
                {
                    case "CONNECTIONUPDATE":
                    case "CONNECTIONREMOVE":
                    case "CONNECTIONCOMPLETE":
                        break;
                    default:
                        return;
                }

                sState = Conversions.ToString(Packet.get_Value("State", null));

                switch (sState)
                {
                    case "DIALING":
                    case "RINGBACK":
                    case "DIALBACK":
                        // Always switch to a dialing call
                        m_CurrConnId = Packet.Id;
                        break;
                    case "CONNECTED":
                        {
                            // Switch to a connected call
                            m_CurrConnId = Packet.Id;
                            break;
                        }
                }

                // If the active call is cleared, display any other existing call

                if (Strings.Len(m_CurrConnId) == 0)
                    m_CurrConnId = Packet.Id;

                Redraw();
            }
        }


        /// <summary>
        /// Blinks the caller picture by Quarter. While RINGING, quarter 0 shows the state picture
        /// and quarter 2 the UNKNOWN one, giving two changes per cycle. While HELD, the picture
        /// alternates every quarter. Quarter values not listed leave the picture unchanged.
        /// </summary>
        public void RingTimer_Tick(int Quarter)
        {
            if (m_CurrState == "RINGING")
            {
                switch(Quarter)
                {
                    case 0:
                        calPicture.Image = UCClientUi.EntityPicture("DEVICE", m_CurrState, 0);
                        break;
                    case 2:
                        calPicture.Image = UCClientUi.EntityPicture("DEVICE", "UNKNOWN", 0);
                        break;
                }
            }
            else if (m_CurrState == "HELD")
            {
                switch(Quarter)
                {
                    case 0:
                    case 2:
                        calPicture.Image = UCClientUi.EntityPicture("DEVICE", m_CurrState, 0);
                        break;
                    case 1:
                    case 3:
                        calPicture.Image = UCClientUi.EntityPicture("DEVICE", "UNKNOWN", 0);
                        break;
                }
            }
        }

        /// <summary>
        /// All nine action buttons share this handler. The button's Tag holds the command string
        /// set by RedrawCallActions or ShowDial.
        /// </summary>
        private void calAction_Click(object sender, EventArgs e)
        {
            ConnectionCommand(System.Convert.ToString(((Control)sender).Tag));
        }

        /// <summary>
        /// Parses a command of the form Name(arg,Key=Value,...) and dispatches by name.
        /// ConnectionId and HeldConnectionId are read as parameters. sSplit is the first argument
        /// after the opening parenthesis, and sCommand2 is the name before it. Commands that need a
        /// number but have none open the dial panel, and its Confirm later calls back here with the
        /// number filled in.
        /// </summary>
        public void ConnectionCommand(string sCommand)
        {
            string sConnectionId = "";
            string sSplit = "";
            int iPos = 0;
            string sCommand2 = null;
            string sHeldConnectionId = null;

            if (Strings.Len(sCommand) == 0)
                return;

            // Get the connection id from the XML interface

            if (m_Device == null)
                return;

            sCommand2 = sCommand;

            sConnectionId = UCClientUi.GetParam(sCommand, "ConnectionId");
            // Appending "," guarantees a match. A ConnectionId with nothing after it is kept
            // whole, and one followed by more text is cut at the first comma.
            iPos = Strings.InStr(sConnectionId + ",", ",", CompareMethod.Binary);
            if (iPos > 0)
                sConnectionId = Strings.Left(sConnectionId, Strings.InStr(sConnectionId + ",", ",", CompareMethod.Binary) - 1);

            // MakeCall variants for consult, conference, transfer and deflect are renamed to bare
            // names with no parenthesis, so sSplit comes out empty and each opens the dial panel.
            // For example, "MakeCall(Transfer...)" becomes "Transfer" and calls
            // ShowDial("Transfer", id). The conference form is renamed to Consult as well.
            if (Strings.UCase(Strings.Left(sCommand2, 16)) == "MAKECALL(CONSULT")
            {
                sCommand2 = "Consult";
            }
            if (Strings.UCase(Strings.Left(sCommand2, 19)) == "MAKECALL(CONFERENCE")
            {
                sCommand2 = "Consult";
            }
            if (Strings.UCase(Strings.Left(sCommand2, 17)) == "MAKECALL(TRANSFER")
            {
                sCommand2 = "Transfer";
            }
            if (Strings.UCase(Strings.Left(sCommand2, 16)) == "MAKECALL(DEFLECT")
            {
                sCommand2 = "Deflect";
            }

            // For example, "Transfer(2001,ConnectionId=5)" gives sSplit "2001" and sCommand2
            // "Transfer". A bare "MakeCall" gives an empty sSplit and sCommand2 "MakeCall",
            // because the appended "(" is found just past the end.
            sSplit = Strings.Mid(sCommand2, Strings.InStr(sCommand2 + "(", "(", CompareMethod.Binary) + 1);
            sSplit = Strings.Left(sSplit, Strings.InStr(sSplit + ",", ",", CompareMethod.Binary) - 1);

            sCommand2 = Strings.Left(sCommand2, Strings.InStr(sCommand2 + "(", "(", CompareMethod.Binary) - 1);

            sHeldConnectionId = UCClientUi.GetParam(sCommand, "HeldConnectionId");

            switch (Strings.UCase(sCommand2))
            {
                case "CUSTOM":
                    {
                        // Removes the closing parenthesis left in sSplit when the application name
                        // is the only argument, so "Custom(App)" looks up App.
                        dbPacket xApp = Common.xCombinedSettings.get_SubPacket((@"User\Events\Applications\" + Strings.Replace(sSplit, ")", "", 1, -1, CompareMethod.Binary)), false);

                        // An application entry that no longer exists in the settings is ignored.
                        if (xApp == null || xApp.Valid() == false)
                            break;

                        UCClientUi.DoAppAction(Conversions.ToString(xApp.get_Value("Text", null)), xApp, ((Device)m_Device).GetConnection(sConnectionId));
                        break;
                    }

                case "DEVICEACTION":
                    {
                        // The DeviceId parameter chooses the device. The global device is used
                        // when that lookup returns null.
                        UCClient.Interfaces.IDevice xDevice = AccountManagementGlobal.GetDevice(UCClientUi.GetParam(sCommand, "DeviceId"));
                        if (xDevice == null)
                        {
                            xDevice = UCClientUi.gDevice;
                        }

                        ((UCClient.Interfaces.IDeviceContacts)xDevice).DoAction(UCClientUi.GetParam(sCommand, "Action"), UCClientUi.GetParam(sCommand, "ContactId"), m_CurrContact);
                        break;
                    }

                case "MULTIACTION":
                    {
                        // Multi actions are passed whole to the tray menu together with an empty
                        // packet.
                        UCClientUi.gTrayMenu3.RaiseAction(sCommand, new dbPacket());
                        break;
                    }

                // The caller's name or number: the host shows the caller's card.
                case "CONTACT":
                    {
                        // Does nothing when no call is shown.
                        if (m_CurrContact != null)
                            UCClientUi.gTrayMenu3.RaiseAction("ShowContact", m_CurrContact);
                        break;
                    }

                case "MAKECALL":
                    {
                        // MakeCall without a number opens the dial page; with a number it dials
                        // that number directly.
                        if (Strings.Len(sSplit) == 0)
                            ShowDial("Make call");
                        else
                            m_Device.MakeCall(sSplit);
                        break;
                    }

                case "FEATURE":
                    {
                        // Passes the argument to the device's Feature method under MakeCall.
                        m_Device.Feature("MakeCall", sSplit);
                        break;
                    }

                case "CONSULT":
                    {
                        // With a number, Consult starts a transfer setup from the given
                        // connection; without one, it opens the dial page bound to that
                        // connection.
                        if (Strings.Len(sSplit) == 0)
                            ShowDial("Consult", sConnectionId);
                        else
                            m_Device.SetupTransfer(sConnectionId, sSplit);
                        break;
                    }

                case "DEFLECT":
                    {
                        if (Strings.Len(sSplit) == 0)
                            ShowDial("Deflect", sConnectionId);
                        else
                            m_Device.Deflect(sConnectionId, sSplit);
                        break;
                    }

                case "TRANSFER":
                    {
                        if (Strings.Len(sSplit) == 0)
                            ShowDial("Transfer", sConnectionId);
                        else
                            m_Device.TransferBlind(sConnectionId, sSplit);
                        break;
                    }

                case "PICKUP":
                    {
                        if (Strings.Len(sSplit) == 0)
                            ShowDial("Pickup");
                        else
                            m_Device.Pickup(sSplit);
                        break;
                    }

                case "ANSWER":
                    {
                        // Answer, Hangup, Hold and Unhold use only the ConnectionId parameter,
                        // which is empty when the command has none.
                        m_Device.Answer(sConnectionId);
                        break;
                    }

                case "HANGUP":
                    {
                        m_Device.Hangup(sConnectionId);
                        break;
                    }

                case "HOLD":
                    {
                        m_Device.Hold(sConnectionId);
                        break;
                    }

                case "UNHOLD":
                    {
                        m_Device.Unhold(sConnectionId);
                        break;
                    }

                case "COMPLETE":
                    {
                        // Complete, Cancel and Conference take the held call from HeldConnectionId
                        // and the consultation call from ConnectionId.
                        m_Device.TransferComplete(sHeldConnectionId, sConnectionId);
                        break;
                    }

                case "CANCEL":
                    {
                        m_Device.TransferCancel(sHeldConnectionId, sConnectionId);
                        break;
                    }

                case "CONFERENCE":
                    {
                        m_Device.ConferenceComplete(sHeldConnectionId, sConnectionId);
                        break;
                    }

                case "CONFIRM":
                    {
                        // pnlDial.Tag holds a template such as "Makecall($Tel$,ConnectionId=)".
                        // Commas are removed from the typed number so it stays a single argument.
                        // Typing 2001 thus gives "Makecall(2001,ConnectionId=)", which dials 2001.
                        pnlDial.Visible = false;

                        // Perform the command with the numeric value substituted.

                        ConnectionCommand(Strings.Replace(Conversions.ToString(pnlDial.Tag), "$Tel$", Strings.Replace(makTel.Text, ",", "", 1, -1, CompareMethod.Binary), 1, -1, CompareMethod.Binary));
                        makTel.Text = "";
                        break;
                    }

                case "BACK":
                    {
                        // Back discards the typed number and redraws the current call.
                        makTel.Text = "";
                        pnlDial.Visible = false;
                        Redraw();
                        break;
                    }
                case "SENDDIGITS":
                {
                    // Opens the digit pad by passing the digits button as the sender.
                    calActionDigits_Click(calActionDigits, null);
                    break;
                    }
            }
        }

        /// <summary>
        /// Opens the number entry page for a command. pnlDial.Tag becomes a command template with
        /// spaces removed from the name and $Tel$ where the number goes; for example,
        /// ShowDial("Make call") stores "Makecall($Tel$,ConnectionId=)". Slot 1 becomes Confirm()
        /// and slot 2 Back(). Slots 3 to 9 are hidden and the duration timer stops.
        /// </summary>
        public void ShowDial(string sCommand, string sConnId = "")
        {
            pnlDial.Tag = Strings.Replace(sCommand, " ", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary) + "($Tel$,ConnectionId=" + sConnId + ")";

            m_Timer.Enabled = false;

            if (Strings.UCase(sCommand) == "PICKUP")
            {
                // By default, should display a pickup number to dial, before the actual Pickup command is performed.
                Label14.Text = UCClientUi.QT("Enter the number to pickup from.");
            }
            else
            {
                Label14.Text = UCClientUi.QT("Enter the number to dial. This may include numbers (0-9), or extra symbols. (*, #)");
            }

            Button o = calActions[1];
            o.Text = UCClientUi.QT(sCommand);
            // The branding image name is the command without spaces plus "16". MakeCall16 is used
            // when branding has no such image.
            o.Image = libBranding.GetBrandingImage(System.Convert.ToString(Strings.Replace(sCommand, " ", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary) + "16"));
            
            if (o.Image == null)
            {
                o.Image = (Bitmap)Resources.GetPicture("MakeCall16");
            }
            
            o.Tag = "Confirm()";
            o.Visible = true;

            o = calActions[2];
            o.Text = UCClientUi.QT("Back");
            o.Image = (Bitmap)Resources.GetPicture("Back16");
            o.Tag = "Back()";
            o.Visible = true;

            for (uint i = 3; i <= 9; i++)
                calActions[i].Visible = false;

            calActionsPanel.Visible = true;
            calDigitsPanel.Visible = false;
            calRecordPic.Visible = false;

            // Activates the hosting form so the number box can receive keyboard focus.
            this.ParentForm.Activate();
            this.ParentForm.BringToFront();
            this.Parent.Focus();

            pnlDial.Visible = true;
            pnlDial.BringToFront();
            // Focus is only requested when the panel is really visible, which also needs its
            // parents to be shown.
            if (pnlDial.Visible)
                makTel.Focus();

            m_Page = "DIAL";
        }

        /// <summary>
        /// Takes the digit from the last character of the label's name: calActionsDigit7 sends "7",
        /// DigitH sends "#" and DigitS sends "*". Sent digits accumulate in the connection's
        /// DtmfDigits value, so pressing 1 then 2 makes the overlay read "Digits: 12".
        /// </summary>
        private void calActionsDigit_Click(object sender, EventArgs e)
        {
            string sDigit = Strings.UCase(Strings.Right(Conversions.ToString(((Control)sender).Name), 1));

            if (sDigit == "H")
                sDigit = "#";
            if (sDigit == "S")
                sDigit = "*";

            m_Device.SendDTMF(m_CurrConnId, sDigit);

            sDigit = ((Device)m_Device).GetConnectionValue(m_CurrConnId, "DtmfDigits") + sDigit;
            ((Device)m_Device).SetConnectionValue(m_CurrConnId, "DtmfDigits", sDigit);

            pnlTransparent.Init("Digits: " + sDigit);
        }

        /// <summary>
        /// Hot-key entry point called with a key press. Only 0 to 9, *, # and + pass, and only when
        /// the session has Control policy. On the digit page the key is sent as DTMF. On the dial
        /// page it is left to the text box. Otherwise the key opens the dial page, as Consult when
        /// a call is shown or Make call when not, with the key as the first character.
        /// </summary>
        public void KeyPressed(KeyPressEventArgs e)
        {
            string sDigit = Conversions.ToString(e.KeyChar);

            // Is hot keys disabled?
            if (!m_AcceptHotKeys)
                return;
            
            if (UCClientUi.gSession.HasPolicy("Control") == false)
                return;

            if (Strings.InStr("01234567890*#+", sDigit, CompareMethod.Binary) == 0)
                return;

            if (m_Page == "DIGITS")
            {
                // "+" is accepted as a hot key but removed before sending DTMF.
                sDigit = Strings.Replace(sDigit, "+", "", 1, -1, CompareMethod.Binary);

                m_Device.SendDTMF(m_CurrConnId, sDigit);

                sDigit = ((Device)m_Device).GetConnectionValue(m_CurrConnId, "DtmfDigits") + sDigit;
                ((Device)m_Device).SetConnectionValue(m_CurrConnId, "DtmfDigits", sDigit);

                pnlTransparent.Init("Digits: " + sDigit);
                e.Handled = true;

                return;
            }
            
            if (m_Page == "DIAL")
                return;

            if (Strings.Len(m_CurrConnId) == 0)
                ShowDial("Make call");
            else
                ShowDial("Consult", m_CurrConnId);

            makTel.Text = sDigit;
            // Moves the caret after the typed character so further typing appends.
            makTel.SelectionStart = 999;
            makTel.SelectionLength = 0;
            makTel.Focus();

            // Marks the key as handled so it is not processed again by the receiving control.
            e.Handled = true;
        }

        /// <summary>
        /// Enter behaves like Confirm and Escape like Back. Escape also rebuilds the action buttons
        /// from the shown connection's Actions.
        /// </summary>
        private void makTel_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                pnlDial.Visible = false;

                ConnectionCommand(Strings.Replace(Conversions.ToString(pnlDial.Tag), "$Tel$", Strings.Replace(makTel.Text, ",", "", 1, -1, CompareMethod.Binary), 1, -1, CompareMethod.Binary));
                makTel.Text = "";
            }
            else if (e.KeyCode == Keys.Escape)
            {
                pnlDial.Visible = false;
                makTel.Text = "";
                Redraw();
                if (m_CurrConn != null)
                {
                    RedrawCallActions(m_CurrConn.get_SubPacket("Actions", true).Clone(""));
                }
            }
        }

        /// <summary>
        /// Shared by the digits button and the Actions button on the digit pad, told apart by
        /// control name. Each switches to the other panel and records the page for KeyPressed.
        /// </summary>
        private void calActionDigits_Click(object sender, EventArgs e)
        {
            if (Strings.UCase(Conversions.ToString(((Control)sender).Name)) == "CALACTIONDIGITS")
            {
                calActionsPanel.Visible = false;
                calDigitsPanel.Visible = true;

                calDigitsPanel.BringToFront();

                m_Page = "DIGITS";
            }
            else
            {
                calActionsPanel.Visible = true;
                calDigitsPanel.Visible = false;

                calActionsPanel.BringToFront();

                m_Page = "ACTIONS";
            }
        }

        private delegate void Delegate_PendingEvent(dbResult Result);

        /// <summary>
        /// Marshals to the UI thread first. Successful or still-pending results show nothing, and
        /// neither does a failure without error text; any other failure shows its error text in the
        /// overlay.
        /// </summary>
        private void m_Device_PendingEvent(dbResult Result)
        {
            // Pending event, delegated...

            if (InvokeRequired)
            {
                this.BeginInvoke(new Delegate_PendingEvent(m_Device_PendingEvent), new object[] { Result });
            }
            else
            {
                if (Result.Success || Result.Pending)
                    return;

                string sException = Result.ErrorText;
                if (Strings.Len(sException) == 0)
                    return;

                pnlTransparent.Init(sException);
            }
        }

        /// <summary>
        /// Hangs up the shown connection id rather than the tag copied onto this button.
        /// </summary>
        private void calActionsHangup_Click(object sender, EventArgs e)
        {
            m_Device.Hangup(m_CurrConnId);
        }

        /// <summary>
        /// Steps through the device's connections by a 1-based index that wraps around. With 3
        /// connections, left from index 1 gives 0, which wraps to 3; right from index 3 gives 4,
        /// which wraps to 1.
        /// </summary>
        private void btnCallLeftRight_Click(object sender, EventArgs e)
        {
            Device xDevice = ((Device)m_Device);
            int idx = xDevice.get_ConnectionIndex(m_CurrConnId);
            
            idx += System.Convert.ToInt32(Strings.UCase(Conversions.ToString(((Control)sender).Name)) == "BTNCALLLEFT" ? -1 : 1);

            if (idx <= 0)
                idx = xDevice.ConnectionsCount;
            if (idx > xDevice.ConnectionsCount)
                idx = 1;

            // GetConnection takes the index by reference. The returned packet's Id becomes the
            // current id before Redraw.
            m_CurrConn = xDevice.GetConnection(ref idx);
            m_CurrConnId = m_CurrConn.Id;
            Redraw();
        }

        /// <summary>
        /// The duration is the seconds since _Time plus Call\DurationTotal. _Time defaults to now,
        /// so a missing value gives 0; _Time 90 seconds ago with a DurationTotal of 30 shows 120
        /// seconds, formatted by TranslateDuration. The local time adds the contact's Difference as
        /// hours, so a Difference of 3 shows now plus 3 hours followed by the zone code. Exceptions
        /// are swallowed.
        /// </summary>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            if (m_CurrConn == null)
            {
                calDuration.Text = "";
                return;
            }

            try
            {
                int nSeconds = Common.ConvertToInt32(DateAndTime.DateDiff(DateInterval.Second, Conversions.ToDate(m_CurrConn.get_Value("_Time", DateAndTime.Now)), DateAndTime.Now));
                
                nSeconds += Common.ConvertToInt32(m_CurrConn.get_Value("Call\\DurationTotal", 0));
                calDuration.Text = UCClientUi.gTranslate.TranslateDuration(nSeconds, 2, true);

                if (m_CurrContact == null)
                {
                    calTime.Visible = false;
                    calTimeLabel.Visible = false;
                    return;
                }

                nSeconds = Common.ConvertToInt32(m_CurrContact.get_Value("Location\\TimeZone\\Difference", 0));
                // Skipped when the row is showing a codec, so the codec text set by ShowConn
                // stays.
                if (Conversions.ToString(calTime.Tag) != "CODEC")
                {
                    calTime.Text = DateAndTime.DateAdd(DateInterval.Hour, nSeconds, DateAndTime.Now).ToLongTimeString() + " " + m_CurrContact.get_Value("Location\\TimeZone\\Code", null);
                }

                // The LCD receives the same state and duration text as the panel.
                if (LCDPanel != null)
                    LCDPanel.SetState(conState.Text, calDuration.Text);
            }

            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Clicking the name or number runs the CONTACT command, which shows the current contact.
        /// </summary>
        private void calContact_Click(object sender, EventArgs e)
        {
            ConnectionCommand("Contact");
        }

        /// <summary>
        /// A sender named conActionCall redraws the current call, or the empty state when there is
        /// none. Any other sender runs its Tag as a command.
        /// </summary>
        private void conAction_Click(object sender, EventArgs e)
        {
            if (Strings.UCase(Conversions.ToString(((Control)sender).Name)) == "CONACTIONCALL")
            {
                if (m_CurrConn == null)
                    ShowNone();
                else
                    ShowConn(m_CurrConn);
            }
            else
            {
                ConnectionCommand(Conversions.ToString(((Control)sender).Tag));
            }
        }

        public void Translate()
        {
            UCClientUi.Translate(this);
        }

        /// <summary>
        /// Opens a map search for the stored coordinates through the system's default URL handler.
        /// A Tag shorter than four characters, such as the empty tag set for zero coordinates, does
        /// nothing.
        /// </summary>
        private void calLocation_Click(object sender, EventArgs e)
        {
            if (Strings.Len(calLocation.Tag) > 3)
            {
                System.Diagnostics.Process.Start("http://maps.google.com?q=" + Conversions.ToString(calLocation.Tag));
            }
        }

        /// <summary>
        /// When both coordinates are zero there is no location, so the text is plain black and the
        /// Tag empty. Otherwise the text is dark blue and the Tag holds "lat,lon" in the invariant
        /// culture; for example, 51.5 and -0.12 give "51.5,-0.12".
        /// </summary>
        private void setCallLocation(string sText, double nLatitude, double nLongitude)
        {
            calLocation.Text = sText;

            // Both values must be zero; a single zero coordinate still counts as a location.
            if (nLongitude == 0 & nLatitude == 0)
            {
                calLocation.ForeColor = System.Drawing.Color.Black;
                calLocation.Font = new Font(calLocation.Font, FontStyle.Regular);
                calLocation.Tag = "";
            }
            else
            {
                calLocation.ForeColor = Color.FromArgb(0, 0, 50);
                calLocation.Tag = nLatitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + nLongitude.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Underlines only when a location is stored, matching when a click does anything.
        /// </summary>
        private void calLocation_MouseEnter(object sender, EventArgs e)
        {
            if (Strings.Len(calLocation.Tag) > 3)
                calLocation.Font = new Font(calLocation.Font, FontStyle.Underline);
        }

        private void calWeb_MouseEnter(object sender, EventArgs e)
        {
            calWeb.Font = new Font(calWeb.Font, FontStyle.Underline);
        }

        private void calLocation_MouseLeave(object sender, EventArgs e)
        {
            calLocation.Font = new Font(calLocation.Font, FontStyle.Regular);
        }

        private void calWeb_MouseLeave(object sender, EventArgs e)
        {
            calWeb.Font = new Font(calWeb.Font, FontStyle.Regular);

        }
        /// <summary>
        /// Adds an http scheme when the text has neither http nor https. Only an absolute URI with
        /// an http or https scheme is opened; anything else is ignored.
        /// </summary>
        private void calWeb_Click(object sender, EventArgs e)
        {
            if (Strings.Len(calWeb.Text) > 0)
            {
                string website = calWeb.Text.Trim();
                if (!website.StartsWith("http://", System.StringComparison.InvariantCultureIgnoreCase) && !website.StartsWith("https://", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    website = "http://" + website;
                }

                Uri webUri;
                if (Uri.TryCreate(website, UriKind.Absolute, out webUri) && (webUri.Scheme == Uri.UriSchemeHttp || webUri.Scheme == Uri.UriSchemeHttps))
                {
                    System.Diagnostics.Process.Start(webUri.AbsoluteUri);
                }
            }
        }
    }
}
