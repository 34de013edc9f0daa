/*
 * Shows one chat thread as a Windows Forms user control, with a header, day-grouped message
 * bubbles, a message composer and a participant grid. Initialize casts the supplied device to
 * IDeviceChat, fills the header and participant grid, then loads up to 100 stored messages. After
 * that, the device's DeviceEvent delivers CHATUPDATE packets, which are marshalled onto the UI
 * thread and drawn by ShowMessage, with duplicates dropped by hash. m_ThreadId stays null until a
 * thread is loaded or created. m_ChatType decides which message classes are shown and which header
 * controls are visible. The thread id is also kept in the shared UCClientUi.m_ActiveThreads list
 * while the control lives.
 */
#pragma warning disable C0103

using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using UCClient;
using UCClient.Interfaces;
using Strings = Microsoft.VisualBasic.Strings;
using DateAndTime = Microsoft.VisualBasic.DateAndTime;
using CompareMethod = Microsoft.VisualBasic.CompareMethod;
using Interaction = Microsoft.VisualBasic.Interaction;

namespace UCClientUI
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class Chat3 : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Vertical gap in pixels placed above each day label and bubble when it is stacked under
        /// the previous control, and between controls when ResizeAllChats re-stacks them; for
        /// example, a control at Top 100 with Height 40 puts the next one at Top 145.
        /// </summary>
        private const int C_MESSAGE_GAP = 5;

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, [MarshalAs(UnmanagedType.LPWStr)] string lParam);

        /// <summary>
        /// Used by ShowMessage to flash the hosting form when a newer message from another user
        /// arrives.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FlashWindow")]
        private static extern void FlashWindow(IntPtr hWnd, bool bInvert);

        // Event fired when the escape key is pressed in the chat window...
        public event EscapePressedEventHandler EscapePressed;
        public delegate void EscapePressedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised from m_Device_DeviceEvent with the packet's Id and the packet itself, for
        /// CHATUPDATE packets that belong to the thread being viewed.
        /// </summary>
        public event MessageReceivedEventHandler MessageReceived;
        public delegate void MessageReceivedEventHandler(string sId, UCClient.dbPacket xMessage);
        /// <summary>
        /// Set only by the four-argument Initialize for two-party chats: m_Destination is passed to
        /// CreateUserThread3, and m_DestinationName is the title and thumbnail text shown before
        /// the thread exists.
        /// </summary>
        private string m_Destination = "";
        private string m_DestinationName = "";


        /// <summary>
        /// Plain holder of four naming and entity strings, each defaulting to an empty string.
        /// </summary>
        public class MessageDestination
        {
            public string ShortName = "";
            public string Name = "";
            public string EntityId = "";
            public string EntityType = "";
        }
        private MessageDestination[] m_Destinations = new MessageDestination[1];

        private IDeviceChat withEvents_m_Device;
        /// <summary>
        /// The setter moves the DeviceEvent subscription from the old device to the new one, so at
        /// most one device feeds this control; assigning null, as Chat_Disposed does, only
        /// detaches.
        /// </summary>
        private IDeviceChat m_Device
        {
            get
            {
                return withEvents_m_Device;
            }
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


        /// <summary>
        /// Backing field for SendOnCtrlEnter; in this class it is only written and read back
        /// through that property.
        /// </summary>
        private bool m_SendOnCtrlEnter;
        private string m_Hashes = "";           // Store the hashes of all received messages to show only new messages when the chat updates
        /// <summary>
        /// Null until a thread is loaded or created; every comparison with other thread ids uses
        /// only its last 36 characters.
        /// </summary>
        private string m_ThreadId;
        private DateTime dtLastMessageTime = DateTime.MinValue;   // So we can center groups of messages by day
        private bool bDataInMsg = false;
        private DateTime syncLastTime = DateTime.Now;  // The last time a new message was sent for a chat. so we can flash the window.
        /// <summary>
        /// Wheel-forwarding filter, created in the constructor; it is registered while the parent
        /// form is active and removed on deactivation and on dispose.
        /// </summary>
        private MouseDownFilter mf;

        /// <summary>
        /// Defaults to TwoParty; PopulateHeader overwrites it from the thread's ClassType when a
        /// thread exists, otherwise the four-argument Initialize sets it.
        /// </summary>
        private ChatType m_ChatType;
        private enum ChatType
        {
            TwoParty = 0,
            Group = 1
        }


        /// <summary>
        /// Passes an empty string rather than null as the thread id, so the null checks in the
        /// other Initialize and in PopulateHeader take their existing-thread branches and query the
        /// device with "".
        /// </summary>
        public void Initialize(IDeviceTelephony Device)
        {
            Initialize(Device, "");
        }

        /// <summary>
        /// WS_EX_COMPOSITED makes Windows paint the control and its children bottom-up with double
        /// buffering, which limits flicker while many bubbles are added and moved.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle = cp.ExStyle | 0x02000000;  // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }

        /// <summary>
        /// Main loader: resets the message panel and composer, registers the thread as active,
        /// builds the header and participants, draws stored messages with day labels, re-stacks
        /// them, scrolls to the last one and finally marks the thread read.
        /// </summary>
        public void Initialize(IDeviceTelephony Device, string sThreadId)
        {

            dbResult xResult = null;

            // Throws InvalidCastException unless the device also implements IDeviceChat; the
            // m_Device setter rewires DeviceEvent to this control.
            m_Device = (IDeviceChat)Device;

            // Clearing first keeps a repeated Initialize from stacking a second copy of the
            // history under the first.
            pnlMessages.Controls.Clear();
            msgCreate.Text = "";

            m_ThreadId = sThreadId;

            // Removes every ",id," occurrence, then appends "id,", so the id is listed once
            // however often this runs; for example ",a,b," with id a becomes ",b," and then
            // ",b,a,".
            lock (UCClientUi.m_ActiveThreads)
                UCClientUi.m_ActiveThreads = Strings.Replace(UCClientUi.m_ActiveThreads, "," + Strings.Right((string)m_ThreadId, 36) + ",", ",", 1, -1, CompareMethod.Text) + Strings.Right((string)m_ThreadId, 36) + ",";

            // PopulateHeader must run before the message loop because it sets m_ChatType, which
            // the loop below uses to decide which packets to show.
            PopulateHeader();
            PopulateParticipants();

            // Layout is suspended while bubbles are added one by one and resumed after
            // ResizeAllChats has re-stacked them.
            pnlMessages.SuspendLayout();

            if (m_ThreadId != null)
            {
                // Asks for at most 100 messages, with a date argument 100 days after today.
                xResult = m_Device.GetMessages3(m_ThreadId, DateAndTime.Now.AddDays(100d).Date, 100);

                if (xResult.Success == true)
                {

                    var dtLastMessageDate = DateTime.MinValue;
                    // Walks the rows from last to first, so the last returned row becomes the
                    // first control in the panel.
                    for (int iRow = xResult.Entities.Count - 1; iRow >= 0; iRow -= 1)
                    {
                        var xPacket = xResult.Entities[iRow];
                        // Rows with an empty Body are skipped entirely, so they neither produce a
                        // bubble nor start a day label.
                        if (Convert.ToString(xPacket.get_Value("Body")) == "")
                        {
                            continue;
                        }

                        // Missing SyncTime falls back to now; converting to local time makes day
                        // grouping follow the local calendar, and the value is left in
                        // dtLastMessageTime for SendMessage to compare against today.
                        dtLastMessageTime = Convert.ToDateTime(xPacket.get_Value("SyncTime", DateAndTime.Now)).ToLocalTime();
                        // A day label is inserted before the first shown message and whenever the
                        // local date changes, for example between a message at 23:50 and the next
                        // at 00:10.
                        if ((dtLastMessageDate == DateTime.MinValue) || (dtLastMessageTime.Date != dtLastMessageDate.Date))
                        {
                            dtLastMessageDate = dtLastMessageTime;
                            InsertDayGroup(dtLastMessageDate);
                        }

                        // Writes Event=CHATUPDATE and Block=1 into the stored packet before it is
                        // shown.
                        xPacket.set_Value("Event", null, "CHATUPDATE");
                        xPacket.set_Value("Block", null, "1");

                        // Two-party chats leave out packets of ClassType MN, while group chats
                        // show every packet; the same rule is applied to live packets in
                        // m_Device_DeviceEvent.
                        switch (m_ChatType)
                        {
                            case (ChatType)ChatType.TwoParty:     // So only messages are added.
                                {
                                    if (Convert.ToString(xPacket.get_Value("ClassType")) != "MN")
                                    {
                                        ShowMessage(xPacket);
                                    }
                                    break;
                                }

                            case (ChatType)ChatType.Group:
                                {
                                    ShowMessage(xPacket);
                                    break;
                                }
                        }

                    }
                }
            }

            // Re-fits every bubble and re-stacks the controls once the history has been added.
            ResizeAllChats();

            pnlMessages.ResumeLayout();
            // Scrolls to the last control added, which is the last message drawn.
            if (pnlMessages.Controls.Count > 0)
                pnlMessages.ScrollControlIntoView(pnlMessages.Controls[pnlMessages.Controls.Count - 1]);

            // Marks the thread read up to the current UTC time, even when no messages were loaded.
            m_Device.SetRead3(m_ThreadId, DateAndTime.Now.ToUniversalTime());
        }

        /// <summary>
        /// Fills title, picture, creator and participant count from GetThread3 when a thread
        /// exists, or from the session user and destination for a chat not yet created; then shows
        /// the view buttons and labels only for group chats.
        /// </summary>
        private void PopulateHeader()
        {

            // if the thread id is set - add the name to the title
            if (m_ThreadId != null)
            {
                dbResult xResult = m_Device.GetThread3(m_ThreadId);
                if (xResult.Success == true)
                {
                    string sText = null;
                    string sPhoto = null;
                    // ClassType MB marks a two-party thread: the title is the other user's Name,
                    // falling back to ShortName, and participants cannot be added.
                    if (Convert.ToString(xResult.get_Value("ClassType")) == "MB")
                    {
                        m_ChatType = (ChatType)ChatType.TwoParty;
                        sText = Convert.ToString(xResult.get_Value("OtherUser\\Name", xResult.get_Value("OtherUser\\ShortName")));
                        sPhoto = Convert.ToString(xResult.get_Value("OtherUser\\Photo"));
                        pbAddParticipant.Visible = false;

                        lblCreatedBy.Text = "Created by: " + Convert.ToString(xResult.get_Value("User\\Name"));


                        // The picture click handler wired by the designer is removed, and cursor
                        // and tooltip reset, so a two-party picture cannot be changed.
                        lPic.Click -= lPic_Click;
                        lPic.Cursor = Cursors.Arrow;
                        toolTip1.SetToolTip(lPic, "");
                    }
                    else
                    {
                        // Any other ClassType is treated as a group: the title becomes clickable
                        // for renaming, and its text is the thread Body, or "(New group)" when
                        // Body is missing.
                        m_ChatType = (ChatType)ChatType.Group;

                        lTitle.Cursor = Cursors.Hand;
                        toolTip1.SetToolTip(lTitle, UCClientUi.QT("Change subject", false, "", ""));

                        sText = Convert.ToString(xResult.get_Value("Body", UCClientUi.QT("(New group)", false, "", "")));
                        sPhoto = Convert.ToString(xResult.get_Value("Photo"));
                        lblCreatedBy.Text = "Created by: " + Convert.ToString(xResult.get_Value("CreatedBy\\Name"));
                        pbAddParticipant.Visible = true;
                    }

                    // syncLastTime is taken from the thread when present; ShowMessage flashes the
                    // window only for packets whose SyncTime is later than this.
                    if (Convert.ToString(xResult.get_Value("SyncTime")) != "")
                        syncLastTime = Convert.ToDateTime(xResult.get_Value("SyncTime"));
                    Image x = null;
                    // The picture is found in three steps: the device's "Photo.32" picture for
                    // sPhoto, then the image cache keyed by the thread's Photo value, then a
                    // thumbnail generated from the title text.
                    if (Strings.Len(sPhoto) > 0)
                    {
                        x = m_Device.GetPicture("Photo.32", sPhoto);
                    }

                    if (x == null)
                    {
                        // the picture may not be loaded - attempt to get it from the server in the background:
                        string sPhotoUrl = Convert.ToString(xResult.get_Value("Photo"));
                        if (sPhotoUrl != "")
                        {
                            x = ContactImageCache.Instance.GetImage(new Size(32, 32), sPhotoUrl);
                        }
                        else
                        {
                            x = Pictures.GetBasicThumbnail(sText, 32);
                        }
                    }

                    lPic.Image = x;
                    lTitle.Text = sText;

                    // Determine number of participants:
                    int iParticipants = 0;
                    foreach (dbPacket Participant in xResult.Packet.get_SubPacket("Participants", false).SubPackets)
                    {
                        // Count Administrators and Members only.  Do not count the BOT
                        if (((string)Participant.get_Value("ClassType") == (string)"MC") || ((string)Participant.get_Value("ClassType") == (string)"MD"))
                            iParticipants += 1;
                    }

                    // Passes the counted number as the first argument to the translated
                    // participant text.
                    lSubtitle.Text = UCClientUi.QT("<1 participant>", false, Convert.ToString(iParticipants), "");
                }
            }
            else
            {
                // this is a new chat:
                Bitmap xImage = null;
                switch ((ChatType)m_ChatType)
                {
                    case (ChatType)ChatType.Group:
                        {
                            lTitle.Cursor = Cursors.Hand;
                            toolTip1.SetToolTip(lTitle, UCClientUi.QT("Change subject", false, "", ""));
                            lblCreatedBy.Text = "Created by: " + UCClientUi.gSession.User.get_Value("Name");
                            lSubtitle.Text = "";
                            lTitle.Text = UCClientUi.QT("(New group)", false, "", "");
                            xImage = (Bitmap)Pictures.GetBasicThumbnail(lTitle.Text, 32);
                            lPic.Image = xImage;
                            break;
                        }

                    default:
                        {
                            lblCreatedBy.Text = "Created by: " + UCClientUi.gSession.User.get_Value("Name");
                            lSubtitle.Text = "";
                            lTitle.Text = m_DestinationName;
                            xImage = (Bitmap)Pictures.GetBasicThumbnail(m_DestinationName, 32);
                            lPic.Image = xImage;
                            break;
                        }
                }
            }

            // View buttons, creator and subtitle are shown only for group chats; two-party chats
            // hide all four.
            switch ((ChatType)m_ChatType)
            {
                case (ChatType)ChatType.Group:
                    {
                        btnParticipantView.Visible = true;
                        btnChatView.Visible = true;
                        lblCreatedBy.Visible = true;
                        lSubtitle.Visible = true;
                        break;
                    }

                default:
                    {
                        btnParticipantView.Visible = false;
                        btnChatView.Visible = false;
                        lblCreatedBy.Visible = false;
                        lSubtitle.Visible = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// Appends a centred bold label with the day's date to pnlMessages and stacks it under the
        /// previous control in the same way CreateMessageBox stacks bubbles.
        /// </summary>
        private void InsertDayGroup(DateTime DayDate)
        {
            var xLabel = new Label();

            xLabel.Text = Common.NiceDateTime(DayDate, true);
            xLabel.Parent = pnlMessages;
            xLabel.Font = new Font("Segoe UI", 10f, FontStyle.Bold);
            xLabel.ForeColor = Color.DarkGray;
            xLabel.TextAlign = ContentAlignment.MiddleCenter;

            pnlMessages.Controls.Add(xLabel);
            xLabel.Left = 0;
            xLabel.Width = pnlMessages.Width - 15;
            xLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // position it
            int iTop = 0;
            // After Add the label is the last control, so Count - 2 is the control before it; for
            // example, previous Top 200 and Height 50 give the label Top 255.
            if (pnlMessages.Controls.Count > 1)
                iTop = pnlMessages.Controls[pnlMessages.Controls.Count - 2].Top + pnlMessages.Controls[pnlMessages.Controls.Count - 2].Height;
            xLabel.Top = iTop + C_MESSAGE_GAP;
            pnlMessages.ScrollControlIntoView(xLabel);
        }


        /// <summary>
        /// Entry point for a chat not yet loaded: an empty destination starts a new group with the
        /// subject editor open, and any other destination creates a two-party thread at once; both
        /// then load through the two-argument Initialize.
        /// </summary>
        public void Initialize(IDeviceTelephony Device, string sThreadId, string sDestination, string DestinationName)
        {
            m_Device = (IDeviceChat)Device;
            if (sDestination == "")
            {
                m_ChatType = (ChatType)ChatType.Group;
                // m_ChatType is set to Group first because lTitle_Click does nothing for other
                // chat types; it swaps the title label for the subject editor.
                lTitle_Click(null, null);
                edChatSubject.Focus();
            }
            else
            {
                m_Destination = sDestination;
                m_DestinationName = DestinationName;
                m_ChatType = (ChatType)ChatType.TwoParty;
                CreateChat();
            }

            // Loads with m_ThreadId as left by the branch above: the id from CreateChat for a
            // two-party chat, or the previous value, null on a fresh control, for a new group.
            Initialize(Device, m_ThreadId);
        }

        // Creates a new thread (1 on 1 or group) if yet to be created
        private void CreateChat()
        {
            // A thread is created only when none exists; on failure m_ThreadId stays null and the
            // registry line below still runs.
            if (m_ThreadId == null)
            {
                switch ((ChatType)m_ChatType)
                {
                    case (ChatType)ChatType.TwoParty:
                        {
                            CreateUserChat(m_Destination, "");
                            break;
                        }

                    case (ChatType)ChatType.Group:
                        {
                            CreateGroupChat();
                            break;
                        }
                }
            }

            // mark this thread as active... if it is not already
            lock (UCClientUi.m_ActiveThreads)
                UCClientUi.m_ActiveThreads = Strings.Replace(UCClientUi.m_ActiveThreads, "," + Strings.Right((string)m_ThreadId, 36) + ",", ",", 1, -1, CompareMethod.Text) + Strings.Right((string)m_ThreadId, 36) + ",";
        }

        /// <summary>
        /// Creates a two-party thread for Destination; sUserId goes by reference, but the value
        /// returned through it is not used here. On failure a message box names the destination and
        /// m_ThreadId is left unchanged.
        /// </summary>
        private void CreateUserChat(string Destination, string sUserId)
        {
            dbResult xResult = m_Device.CreateUserThread3(Destination, ref sUserId);
            if (xResult.Success == false)
            {
                Interaction.MsgBox(UCClientUi.QT("Could not create chat:", false, "", "") + " " + Destination);
                return;
            }

            m_ThreadId = Convert.ToString(xResult.get_Value("ThreadChatId"));
        }

        // Creates a group thread and sets the created thread ID
        private void CreateGroupChat()
        {
            // The subject typed into edChatSubject becomes the new group's name; after success,
            // PopulateHeader reloads the header from the server, which also resets m_ChatType from
            // the thread's ClassType.
            dbResult xResult = m_Device.CreateThread3(edChatSubject.Text, "");
            if (xResult.Success == false)
            {
                Interaction.MsgBox(UCClientUi.QT("Could not create group chat:", false, "", ""));
                return;
            }

            m_ThreadId = Convert.ToString(xResult.get_Value("ThreadChatId"));
            PopulateHeader();
        }

        public void Translate()
        {
            UCClientUI.UCClientUi.Translate(this);
        }

        public bool SendOnCtrlEnter
        {
            get
            {
                return m_SendOnCtrlEnter;
            }
            set
            {
                m_SendOnCtrlEnter = value;
            }
        }

        /// <summary>
        /// Builds one read-only message bubble, appends it to pnlMessages, stacks it under the
        /// previous control and scrolls to it.
        /// </summary>
        private void CreateMessageBox(string ClassType, string MessageText, string ContactName, string TimeStamp, ctlMessage3TM.ChatMessageType MessageType, string Photo)
        {
            var xMessage = new ctlMessage3TM();
            Bitmap xImage = null;
            // Avatar comes from the image cache when a photo reference is given, otherwise from a
            // thumbnail generated from the contact name.
            if (Photo != "")
            {
                xImage = ContactImageCache.Instance.GetImage(new Size(32, 32), Photo);
            }
            else
            {
                xImage = (Bitmap)Pictures.GetBasicThumbnail(ContactName, 32);
            }

            xMessage.ClassType = ClassType;
            xMessage.ContactImage = xImage;
            xMessage.Text = MessageText;

            Color xColor = Color.Black;

            xMessage.rtb.ForeColor = xColor;
            xMessage.MessageType = MessageType;
            xMessage.ContactName = ContactName;
            xMessage.TimeStamp = TimeStamp;

            xMessage.BringToFront();
            xMessage.Visible = true;
            xMessage.AllowExpand = true;
            xMessage.Readonly = true;
            // After these two lines the bubble is the last control in pnlMessages, which the Count
            // - 2 positioning below relies on.
            xMessage.Parent = pnlMessages;
            pnlMessages.Controls.Add(xMessage);
            xMessage.Left = 0;
            xMessage.Width = pnlMessages.Width - 15;
            xMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // The height is fixed by SizeToFit before positioning, so whatever is added next can
            // be stacked from this bubble's Top and Height.
            xMessage.SizeToFit();

            // position it
            int iTop = 0;
            if (pnlMessages.Controls.Count > 1)
                iTop = pnlMessages.Controls[pnlMessages.Controls.Count - 2].Top + pnlMessages.Controls[pnlMessages.Controls.Count - 2].Height;
            xMessage.Top = iTop + C_MESSAGE_GAP;
            pnlMessages.ScrollControlIntoView(xMessage);
            // DoEvents processes queued window messages before returning, so other handlers,
            // including a BeginInvoke'd DeviceEvent, can run in the middle of a caller's loop.
            Application.DoEvents();
        }


        private void msgCreate_CtrlEnterPressed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sends the composer text and does nothing when it is empty. It creates the thread if
        /// needed, or adds a day label when the last shown message is from an earlier date. No
        /// bubble is drawn here; bubbles are added only through ShowMessage.
        /// </summary>
        public void SendMessage()
        {
            if (msgCreate.Text != "")
            {
                // Create thread?
                if (m_ThreadId == null)
                {
                    CreateChat();
                }
                else
                if (dtLastMessageTime.Date != DateTime.Now.Date)
                {
                    InsertDayGroup(DateTime.Now);
                    dtLastMessageTime = DateTime.Now;
                }

                // Limit data in message for Message Control
                string sBody = "";
                // sBody stays empty for texts of 200 characters or fewer; longer texts are cut to
                // 2000 characters, so 250 characters go through whole and 5000 become the first
                // 2000.
                if (msgCreate.Text.Length > 200)
                    sBody = msgCreate.Text.Substring(0, Math.Min(msgCreate.Text.Length, 2000));

                dbResult xResult = m_Device.SendMessage3(m_ThreadId, msgCreate.Text, sBody);
                // On failure the text stays in the composer; it is cleared only after a successful
                // send.
                if (xResult.Success == false)
                {
                    Interaction.MsgBox(UCClientUi.QT("Could not send message", false, "", ""));
                    return;
                }

                msgCreate.Clear();
            }
        }

        private void msgCreate_EnterPressed(object sender, EventArgs e)
        {
            SendMessage();
        }

        public delegate void Delegate_Device_DeviceEvent(dbPacket Packet);

        /// <summary>
        /// Handles every packet from the device: it ignores packets when the control is not on a
        /// form or belongs to another thread, and accepts only CHATUPDATE packets. Calls arriving
        /// off the UI thread are re-posted to it, and the re-entered call repeats the checks before
        /// drawing the packet.
        /// </summary>
        private void m_Device_DeviceEvent(dbPacket Packet)
        {
            if (ParentForm == null)
            {
                return;
            }

            // check if this is the thread we are viewing:
            if (Strings.Right((string)Convert.ToString(Packet.get_Value("THREADCHATID")), 36) != Strings.Right((string)m_ThreadId, 36))
                return;

            // Only CHATUPDATE events go further. MessageReceived is raised only once the method
            // runs on the UI thread.
            switch (Strings.UCase(Packet.get_Value("Event").ToString()))
            {
                case "CHATUPDATE":
                    {
                        if (MessageReceived is object && !ParentForm.InvokeRequired)
                        {
                            MessageReceived(Packet.Id, Packet);
                        }

                        break;
                    }

                default:
                    {
                        return;
                    }
            }

            // BeginInvoke queues this same method on the form's thread and returns without
            // waiting.
            if (ParentForm.InvokeRequired)
            {
                if (Common.IsTrue(Convert.ToString(Packet.get_Value("Block"))))
                {
                    ParentForm.BeginInvoke(new Delegate_Device_DeviceEvent(m_Device_DeviceEvent), Packet);
                    // does not require a reply
                }
                else
                {
                    ParentForm.BeginInvoke(new Delegate_Device_DeviceEvent(m_Device_DeviceEvent), Packet);
                    // does not require
                    // a reply
                }

                return;
            }

            // Two-party chats leave out ClassType MN packets; group chats show all packets.
            switch ((ChatType)m_ChatType)
            {
                case (ChatType)ChatType.Group:
                    {
                        ShowMessage(Packet);
                        break;
                    }

                default:
                    {
                        if (Convert.ToString(Packet.get_Value("ClassType")) != "MN")
                        {
                            ShowMessage(Packet);
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Turns one packet into a bubble. It drops packets whose hash was already seen and handles
        /// membership and resync causes without a bubble. It prefixes file, picture and subject
        /// changes, and for a new photo it updates the header picture. It then picks a side for the
        /// bubble and may flash the window.
        /// </summary>
        private void ShowMessage(dbPacket Packet)
        {
            DateTime MessageTime = Convert.ToDateTime(Packet.get_Value("SyncTime", DateAndTime.Now)).ToLocalTime();
            string sHash = Convert.ToString(Packet.get_Value("Hash"));
            string sCause = Convert.ToString(Packet.get_Value("Cause"));
            // BodyRtf is preferred; plain Body is used only when BodyRtf is empty or missing.
            string sMessage = Convert.ToString(Packet.get_Value("BodyRtf", ""));
            if (sMessage.Length == 0)
                sMessage = Convert.ToString(Packet.get_Value("Body", ""));
            string sPhoto = Convert.ToString(Packet.get_Value("User\\Photo"));

            // Hashes are kept as a comma-terminated list and matched as a substring, so with
            // m_Hashes "abc," a packet hashed "abc" returns here; packets without a hash are never
            // filtered out.
            if (Strings.Len(sHash) > 0)
            {
                if (Strings.InStr(m_Hashes, sHash, CompareMethod.Binary) > 0)
                    return;
                m_Hashes = m_Hashes + sHash + ",";
            }

            // The hash is recorded before this switch, so a packet that ends here without a bubble
            // is still treated as seen if it arrives again.
            switch (sCause ?? "")
            {
                case "NEWUSERTHREAD":
                case "RESYNC":
                    {
                        return;
                    }

                // Membership changes refresh the participant grid instead of adding a bubble.
                case "NEWADMIN":
                case "NEWMEMBER":
                case "PREVIOUSMEMBER":
                    {
                        PopulateParticipants();
                        return;
                    }

                case "NEWFILE":
                    {
                        sMessage = UCClientUi.QT("New file", false, "", "") + ": " + sMessage;
                        break;
                    }

                case "NEWPICTURE":
                    {
                        sMessage = UCClientUi.QT("New picture", false, "", "") + ": " + sMessage;
                        break;
                    }

                case "NEWSUBJECT":
                    {
                        sMessage = UCClientUi.QT("New group subject", false, "", "") + ": " + sMessage;
                        break;
                    }

                // For NEWPHOTO the body holds the photo reference: it becomes the bubble's avatar,
                // and the header picture changes only if the device returns an image for it.
                case "NEWPHOTO":
                    {
                        sPhoto = sMessage;
                        sMessage = UCClientUi.QT("New photo", false, "", "");
                        Image xImage = null;
                        if (Strings.Len(sPhoto) > 0)
                        {
                            xImage = m_Device.GetPicture("Photo.32", sPhoto);
                        }

                        if (xImage is object)
                        {
                            lPic.Image = xImage;
                        }

                        break;
                    }
            }

            // "t" is the short-time pattern of the current culture, so the bubble shows time of
            // day only.
            string sTime = Strings.Format(MessageTime, "t");
            var MessageType = ctlMessage3TM.ChatMessageType.Myself;
            string sClassType = Convert.ToString(Packet.get_Value("ClassType"));
            // A packet counts as the current user's when its User\ShortName equals the session
            // user's ShortName; ClassType MN and MF packets are placed on the user's own side
            // regardless.
            if (Convert.ToString(Packet.get_Value("User\\ShortName")) == Convert.ToString(UCClientUi.gSession.User.get_Value("ShortName")))
            {
                // Mine!
                MessageType = ctlMessage3TM.ChatMessageType.Myself;
            }
            else
            {
                MessageType = ctlMessage3TM.ChatMessageType.Other;
            }

            if (sClassType == "MN" || sClassType == "MF")
            {
                MessageType = ctlMessage3TM.ChatMessageType.Myself;
            }

            CreateMessageBox(sClassType, Convert.ToString(sMessage), Convert.ToString(Packet.get_Value("User\\Name")), sTime, MessageType, sPhoto);

            // Only a packet newer than syncLastTime advances it, and only such a packet from
            // another user flashes the parent form.
            if (Convert.ToDateTime(Packet.get_Value("SyncTime")) > syncLastTime)  // Only flash for new messages
            {
                syncLastTime = Convert.ToDateTime(Packet.get_Value("SyncTime"));
                if (MessageType == ctlMessage3TM.ChatMessageType.Other)
                {
                    // Flash the window that the chat is in...
                    FlashWindow(ParentForm.Handle, true);
                }
            }
        }

        /// <summary>
        /// Removes the thread id from the active-thread list and detaches DeviceEvent through the
        /// m_Device setter, so a disposed control receives no more packets.
        /// </summary>
        private void Chat_Disposed(object sender, EventArgs e)
        {
            // remove this item from the active chats:
            lock (UCClientUi.m_ActiveThreads)
                UCClientUi.m_ActiveThreads = Strings.Replace(UCClientUi.m_ActiveThreads, "," + Strings.Right(m_ThreadId, 36) + ",", ",", 1, -1, CompareMethod.Text);
            m_Device = null;
        }

        /// <summary>
        /// Re-raises the composer's Escape as this control's EscapePressed, passing the composer as
        /// sender.
        /// </summary>
        private void msgCreate_EscapePressed(object sender, EventArgs e)
        {
            if (EscapePressed is object)
            {
                EscapePressed(sender, e);
            }
        }

        /// <summary>
        /// Sets up handlers, the starting chat view and the participant grid's fixed look.
        /// DoubleBuffered is protected on DataGridView, so it is set through reflection. The wheel
        /// filter is only created here; it is registered on ParentForm_Activated.
        /// </summary>
        public Chat3()
        {
            Disposed += Chat_Disposed;
            InitializeComponent();
            msgCreate.CtrlEnterPressed += msgCreate_CtrlEnterPressed;
            msgCreate.EnterPressed += msgCreate_EnterPressed;
            msgCreate.EscapePressed += msgCreate_EscapePressed;
            edChatSubject.LostFocus += EdChatSubject_LostFocus;
            SetView(ChatView.Chat);
            grdChatParticipants.RowHeadersVisible = false;
            grdChatParticipants.ColumnHeadersVisible = false;
            grdChatParticipants.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            grdChatParticipants.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grdChatParticipants.AllowUserToResizeRows = false;
            grdChatParticipants.AllowUserToResizeColumns = false;
            grdChatParticipants.AllowUserToAddRows = false;
            grdChatParticipants.MultiSelect = false;
            grdChatParticipants.BackgroundColor = Color.White;
            grdChatParticipants.ScrollBars = ScrollBars.Vertical;
            grdChatParticipants.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdChatParticipants.RowTemplate.Height = 40;
            grdChatParticipants.CellBorderStyle = DataGridViewCellBorderStyle.None;
            typeof(DataGridView).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.SetProperty, null, grdChatParticipants, new object[] { true });
            toolTip1.SetToolTip(pbSendMessage, UCClientUi.QT("Send message", false, "", ""));
            toolTip1.SetToolTip(pbAddAttachment, UCClientUi.QT("Add attachment", false, "", ""));
            toolTip1.SetToolTip(lPic, UCClientUi.QT("Change picture", false, "", ""));
            toolTip1.SetToolTip(btnChatView, UCClientUi.QT("Messages", false, "", ""));
            toolTip1.SetToolTip(btnParticipantView, UCClientUi.QT("Participants", false, "", ""));
            toolTip1.SetToolTip(btnMediaView, UCClientUi.QT("Attachments", false, "", ""));
            mf = new MouseDownFilter(this);
        }

        /// <summary>
        /// Besides the designer components, unregisters the wheel filter so the application stops
        /// routing messages to a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                Application.RemoveMessageFilter(mf);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Attached by lTitle_Click, so switching away from the form while the subject editor is
        /// open commits the subject.
        /// </summary>
        private void Chat3_Deactivate(object sender, EventArgs e)
        {
            SetNewSubject();
        }

        private void EdChatSubject_LostFocus(object sender, EventArgs e)
        {
            SetNewSubject();
        }

        /// <summary>
        /// Draws a one-pixel line in the focused border colour along the bottom row of the clip
        /// rectangle.
        /// </summary>
        private void pnlTopPanel_Paint(object sender, PaintEventArgs e)
        {
            using (var pen = new Pen(StyleProvider.BorderColorFocused, 1.0f))
            {
                e.Graphics.DrawLine(pen, new Point(0, e.ClipRectangle.Height - 1), new Point(e.ClipRectangle.Width, e.ClipRectangle.Height - 1));
            }
        }

        // Adds in a row into the participants grid which consists of the group name only:
        private int AddParticipantGroup(string Name)
        {
            var Row = new DataGridViewRow();

            Row.CreateCells(grdChatParticipants);
            Row.Cells[0].Value = Name;
            Row.Cells[3].Value = Properties.Resources.TreeOpen;

            // the group row is in itself a packet, containing extra data so it cannot be mistaken for an actual user:
            var Group = new dbPacket("Row", "Open=Y");
            Group.set_Value("Group", true, Name);
            Row.Cells[5].Value = Name;

            Row.Tag = Group;    // record the group this group belongs to so it can be toggled
            Row.Height = GroupUserControlEdit.ControlHeight;

            return grdChatParticipants.Rows.Add(Row);
        }

        // Adds the current participants into the chat's participant list:
        private void PopulateParticipants()
        {
            dbResult xResult;
            grdChatParticipants.Tag = m_Device;

            xResult = m_Device.GetThread3(m_ThreadId);
            if (xResult.Success == true)
            {
                try
                {
                    dbRows xRows = xResult.get_Rows("Participants");
                    dbPacket User = (dbPacket)m_Device.GetProperty("User");
                    DataGridViewRow xNewRow;
                    grdChatParticipants.Rows.Clear();
                    int iIndexAdminRow = 0;
                    int iIndexMemberRow = 0;   // where administrators stop and  participants begin, so we can insert into the correct position in the list
                    bool bNeedAdmin = false;
                    bool bNeedMember = false;
                    foreach (dbRow Participant in xRows)
                    {
                        var sParticipantName = Convert.ToString(Participant.get_Value("Name"));
                        // An italic search box means the placeholder is showing, so nothing is
                        // filtered; otherwise names must contain the search text ignoring case, so
                        // "jo" matches "John".
                        if (!tbSearch.Font.Italic && !sParticipantName.ToLower().Contains(tbSearch.Text.ToLower()))
                        {
                            continue;
                        }

                        switch (Convert.ToString(Participant.get_Value("ClassType")) ?? "")
                        {
                            case "MC":
                                {
                                    // The current user is an administrator when their ID equals
                                    // that of an MC participant; this loop only ever sets IsAdmin
                                    // to true.
                                    if (Convert.ToString(User.get_Value("ID")) == Convert.ToString(Participant.get_Value("ID")))
                                    {
                                        IsAdmin = true;
                                    }

                                    bNeedAdmin = true;
                                    break;
                                }

                            case "MD":
                                {
                                    bNeedMember = true;
                                    break;
                                }
                        }

                        // The scan stops once both headers are known to be needed and the current
                        // user is known to be an admin.
                        if (bNeedAdmin && bNeedMember && IsAdmin)
                            break;
                    }

                    // Headers are added after the grid is cleared, administrators first: with both
                    // present, Administrators is row 0 and Standard row 1, and with only members,
                    // Standard is row 0.
                    if (bNeedAdmin == true)
                        iIndexAdminRow = AddParticipantGroup("Administrators");
                    if (bNeedMember == true)
                        iIndexMemberRow = AddParticipantGroup("Standard");

                    // Iterate participants with both Admin section and regular participant section
                    // and include all users within the two lists...

                    int iParticipantCount = 0;
                    int iParticipantCount2 = 0;
                    foreach (dbRow Participant in xRows)
                    {
                        string sParticipantName = Convert.ToString(Participant.get_Value("Name"));
                        if (!tbSearch.Font.Italic && !sParticipantName.ToLower().Contains(tbSearch.Text.ToLower()))
                        {
                            continue;
                        }

                        string sParticipantId = Convert.ToString(Participant.get_Value("ID"));
                        string sParticipantTel = Convert.ToString(Participant.get_Value("CURRENTTEL"));
                        string sParticipantShortname = Convert.ToString(Participant.get_Value("SHORTNAME"));
                        string sPhotoUrl = Convert.ToString(Participant.get_Value("PHOTO"));
                        string sParticipantClassType = Convert.ToString(Participant.get_Value("ClassType"));

                        // System - those entity types are used for the Chatbot - we should
                        // not attempt to seek them out
                        if (sParticipantClassType == "ME")
                        {
                            continue;
                        }

                        Bitmap xImage = null;
                        if (sPhotoUrl != "")
                        {
                            xImage = ContactImageCache.Instance.GetImage(new Size(32, 32), sPhotoUrl);
                        }
                        else
                        {
                            xImage = (Bitmap)Pictures.GetBasicThumbnail(sParticipantShortname, 32);
                        }

                        var XFilter = new dbFilter();
                        XFilter.Add("ID", sParticipantId);

                        // Each participant's full user packet is fetched with an ID filter; its
                        // Entities\Entity subpacket becomes the row's Tag, with CanRemove set from
                        // IsAdmin.
                        dbPacket xUserPacket = UCClientUi.gSession.dbGet("USER", XFilter).Packet;
                        xUserPacket = xUserPacket.get_SubPacket("Entities\\Entity", false);
                        xUserPacket.set_Value("CanRemove", null, IsAdmin);

                        xNewRow = new DataGridViewRow();
                        xNewRow.CreateCells(grdChatParticipants);
                        xNewRow.Tag = xUserPacket;
                        xNewRow.Cells[colPhoto.Index].Value = xImage;
                        xNewRow.Cells[colCurrentTel.Index].Value = sParticipantTel;
                        xNewRow.Cells[colName.Index].Value = sParticipantName;
                        xNewRow.Cells[colMessage.Index].Value = Convert.ToString(xUserPacket.get_Value("Message"));
                        xNewRow.Cells[colState.Index].Value = Convert.ToString(xUserPacket.get_Value("State"));
                        xNewRow.Cells[colAvailability.Index].Value = UCDatabase.GetText("Availability", xUserPacket.get_Value("Availability"));
                        xNewRow.Cells[colAvailability.Index].Tag = Convert.ToString(xUserPacket.get_Value("EAvailability"));
                        xNewRow.Cells[UserState.Index].Value = Convert.ToString(xUserPacket.get_Value("UserState"));
                        xNewRow.Cells[AvailUntil.Index].Value = Convert.ToString(xUserPacket.get_Value("AvailabilityUntil"));
                        xNewRow.Cells[colDndState.Index].Value = Convert.ToString(xUserPacket.get_Value("DndState"));
                        xNewRow.Cells[colForwardState.Index].Value = Convert.ToString(xUserPacket.get_Value("ForwardState"));
                        xNewRow.Cells[colState.Index].Tag = Convert.ToString(xUserPacket.get_Value("State"));
                        xNewRow.Cells[Column1.Index].Tag = m_ThreadId;

                        // Make the height to be the same for all peers - encounted strange behaviour with text alignment with custom height supplied with each row.
                        xNewRow.Height = 40;

                        // Participants with other class types get no row, although their user
                        // lookup has already run.
                        switch (sParticipantClassType)
                        {
                            case "MC":
                                {
                                    // Each administrator goes directly under the Administrators
                                    // header, above those already inserted, which also pushes the
                                    // Standard header down one row.
                                    grdChatParticipants.Rows.Insert(iIndexAdminRow + 1, xNewRow);
                                    iParticipantCount += 1;
                                    break;
                                }

                            case "MD":
                                {
                                    // iIndexMemberRow was taken before any administrators were
                                    // inserted, so the administrator count corrects for the shift;
                                    // with headers at 0 and 1 and two administrators inserted,
                                    // Standard sits at row 3 and a member goes to row 4.
                                    grdChatParticipants.Rows.Insert(iIndexMemberRow + 1 + iParticipantCount, xNewRow);
                                    iParticipantCount2 += 1;
                                    break;
                                }

                            default:
                                {
                                    break;
                                }
                        }
                    }

                    // This count covers only the rows inserted, so while a search is active it
                    // shows the number of matches rather than the thread's total.
                    lSubtitle.Text = UCClientUi.QT("<1 participant>", false, Convert.ToString(iParticipantCount + iParticipantCount2), "");

                    // Only administrators may rename the thread by clicking the title or add
                    // participants; the attachment button stays hidden either way.
                    if (!IsAdmin)
                    {
                        lTitle.Click -= lTitle_Click;
                        pbAddAttachment.Visible = false;
                        pbAddParticipant.Visible = false;
                    }
                    else
                    {
                        lTitle.Click += lTitle_Click;
                        pbAddAttachment.Visible = false;
                        pbAddParticipant.Visible = true;
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        private bool FirstPartyOnly;

        private UCClient.Entities withEvents_m_Devices2;
        /// <summary>
        /// Same subscription pattern as m_Device, for the DEVICE entity list; both lists share one
        /// set of handlers.
        /// </summary>
        private UCClient.Entities m_Devices2
        {
            get
            {
                return withEvents_m_Devices2;
            }
            set
            {
                if (withEvents_m_Devices2 != null)
                {
                    withEvents_m_Devices2.Added -= Devices_Added;
                    withEvents_m_Devices2.Removed -= Devices_Removed;
                    withEvents_m_Devices2.Updated -= Devices_Updated;
                }

                withEvents_m_Devices2 = value;
                if (withEvents_m_Devices2 != null)
                {
                    withEvents_m_Devices2.Added += Devices_Added;
                    withEvents_m_Devices2.Removed += Devices_Removed;
                    withEvents_m_Devices2.Updated += Devices_Updated;
                }
            }
        }

        private UCClient.Entities withEvents_m_Devices;
        /// <summary>
        /// Holds the USER entity list; its Updated event keeps the participant rows' state current.
        /// </summary>
        private UCClient.Entities m_Devices
        {
            get
            {
                return withEvents_m_Devices;
            }
            set
            {
                if (withEvents_m_Devices != null)
                {
                    withEvents_m_Devices.Added -= Devices_Added;
                    withEvents_m_Devices.Removed -= Devices_Removed;
                    withEvents_m_Devices.Updated -= Devices_Updated;
                }

                withEvents_m_Devices = value;
                if (withEvents_m_Devices != null)
                {
                    withEvents_m_Devices.Added += Devices_Added;
                    withEvents_m_Devices.Removed += Devices_Removed;
                    withEvents_m_Devices.Updated += Devices_Updated;
                }
            }
        }

        private void Devices_Added(string sEntityId, dbPacket EntityOrPeer)
        {
        }

        private void Devices_Removed(string sEntityId)
        {
        }

        /// <summary>
        /// Called from either entity list, and re-posted to the UI thread when needed. It updates
        /// state and picture on every grid row whose Tag packet has a non-empty Id that equals
        /// sEntityId or occurs anywhere inside it.
        /// </summary>
        private void Devices_Updated(string sEntityId, dbPacket EntityOrPeer, string sChanges)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UCClientUi.Delegate_ListUpdated(this.Devices_Updated), new object[] { sEntityId, EntityOrPeer, sChanges });
                return;
            }

            foreach (DataGridViewRow xRow in grdChatParticipants.Rows)
            {
                if (xRow.Tag is null == false)
                {
                    string id = Convert.ToString(((dbPacket)xRow.Tag).get_Value("Id"));
                    if (!(id is null || Convert.ToString(id) == ""))
                    {
                        if (Convert.ToString(id) == sEntityId || sEntityId.Contains(Convert.ToString(id)) == true)
                        {
                            xRow.Cells[colState.Index].Value = Convert.ToString(EntityOrPeer.get_Value("State"));
                            xRow.Cells[colState.Index].Tag = Convert.ToString(EntityOrPeer.get_Value("State"));
                            Bitmap img = UCClientUi.PeerPicture(Convert.ToString(EntityOrPeer.get_Value("ViewType")), Convert.ToString(EntityOrPeer.get_Value("State")), "", "", Convert.ToString(EntityOrPeer.get_Value("ForwardState")), Convert.ToString(EntityOrPeer.get_Value("DndState")), Convert.ToString(EntityOrPeer.get_Value("OpenUser")));
                            xRow.Cells[colPicture.Index].Value = img;
                            grdChatParticipants.InvalidateRow(xRow.Index);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads entity lists for live state updates when the participant view gets focus: USER
        /// entities into m_Devices, then DEVICE entities into m_Devices2. The second request reuses
        /// the same filter and field list, now also limited to ClassTypes DE, DA, DV and DP.
        /// </summary>
        private void pnlParticipantView_Enter(object sender, EventArgs e)
        {
            string sDeviceType = "DEVICE";

            dbFilter xFilter = new dbFilter("Filter");
            xFilter.set_Value("PeerType", null, "ALL");
            var Fields = new dbFields("Id,ShortName,Name,Department,State,Availability,UserState,AgentState,DirectionState,ContactState,DndState,ForwardState,MessageState,DDI,CurrentTel,Location,AbsenceText,Hide,Privacy,Email");
            string sEntityType = "";
            if (FirstPartyOnly == false)
            {
                Fields.Add("sp_" + sDeviceType + "_Hide", "''");
                sEntityType = "USER";
                // Assigning through the property subscribes Added, Removed and Updated on the new
                // list and drops the old list's handlers.
                m_Devices = UCClientUi.gSession.dbGetEntities(sEntityType, xFilter, Fields, true);
            }

            xFilter.set_Value("ClassType", null, "DE");
            xFilter.Add("ClassType", "DA");
            xFilter.Add("ClassType", "DV");
            xFilter.Add("ClassType", "DP");
            Fields.Add("sp_" + sDeviceType + "_Hide", "''");
            sEntityType = "DEVICE";
            m_Devices2 = UCClientUi.gSession.dbGetEntities(sEntityType, xFilter, Fields, true);

        }

        private void SetView(ChatView aView)
        {
            // The three views share one place, and the view shown takes that of the one shown until
            // now: Mono does not lay out a hidden view, so it keeps the size it had when hidden.
            Panel pnlShown = pnlParticipantView.Visible ? pnlParticipantView : pnlMediaView.Visible ? pnlMediaView : pnlChatView;
            pnlChatView.Bounds = pnlParticipantView.Bounds = pnlMediaView.Bounds = pnlShown.Bounds;
            switch (aView)
            {
                case ChatView.Chat:
                    {
                        pnlChatView.Visible = true;
                        pnlMediaView.Visible = false;
                        pnlParticipantView.Visible = false;
                        break;
                    }

                case ChatView.Participants:
                    {
                        pnlChatView.Visible = false;
                        pnlMediaView.Visible = false;
                        pnlParticipantView.Visible = true;

                        // Two-party chats hide the search and add tools and move the grid up into
                        // their place.
                        if (m_ChatType == ChatType.TwoParty)
                        {
                            pnlParticipantTools.Visible = false;
                            grdChatParticipants.Top = pnlParticipantTools.Top;
                        }
                        else
                        {
                            pnlParticipantTools.Visible = true;
                            grdChatParticipants.Top = pnlParticipantTools.Top + pnlParticipantTools.Height;
                        }

                        // The grid is rebuilt each time the participant view is opened.
                        PopulateParticipants();
                        break;
                    }

                case ChatView.Media:
                    {
                        pnlChatView.Visible = false;
                        pnlMediaView.Visible = true;
                        pnlParticipantView.Visible = false;
                        break;
                    }
            }
        }

        private enum ChatView
        {
            Chat,
            Participants,
            Media
        }

        private void btnChatView_Click(object sender, EventArgs e)
        {
            SetView(ChatView.Chat);
        }

        private void btnParticipantView_Click(object sender, EventArgs e)
        {
            SetView(ChatView.Participants);
        }

        private void btnMediaView_Click(object sender, EventArgs e)
        {
            SetView(ChatView.Media);
        }
        /// <summary>
        /// Add new participants to the conversation
        /// </summary>
        private void tsAdd_Click(object sender, EventArgs e)
        {
            AddParticipant();
        }
        /// <summary>
        /// Lets the user pick peers, creates the thread if needed, and invites each picked entity,
        /// as administrators when the dialog result's Admin value is true.
        /// </summary>
        private void AddParticipant()
        {

            dbResult xResult = null;
            var Dialog = new frmSelectPeers3();
            // Use peers for people to add
            if (m_Device is object)
            {
                // The chat device is also used as the peer source, so it must implement
                // IDevicePeers when it is not null.
                Dialog.Device = (IDevicePeers)m_Device;
            }

            xResult = Dialog.AttemptSelect(UCClientUi.QT("Select new participant", false, "", ""), "DEVICE", null, true, true);

            // Create thread?
            if (m_ThreadId == null)
            {
                CreateChat();
            }

            // Invite participants to the new chat
            bool canAdmin = false;
            if (Convert.ToString(xResult.get_Value("Admin")) != "" && Convert.ToBoolean(xResult.get_Value("Admin")) == true)
            {
                canAdmin = true;
            }

            foreach (dbPacket Packet in xResult.Entities)
            {
                // Only ids with exactly three colon-separated parts are invited, using the third
                // part, so "A:B:42" invites 42 and a bare "42" is skipped.
                string[] aParts = Packet.Id.Split(':');
                if (aParts.Length == 3)
                {
                    string xId = aParts[2];

                    if (m_Device.InviteThread3(m_ThreadId, xId, canAdmin).Success == false)
                    {
                        MessageBox.Show(xResult.Packet.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Set by PopulateParticipants; decides title renaming, the add-participant button and the
        /// CanRemove value in each participant row's packet.
        /// </summary>
        private bool IsAdmin;

        /// <summary>
        /// Application-wide message filter that sends WM_MOUSEWHEEL (0x20A) and WM_MOUSEHWHEEL
        /// (0x20E) to pnlMessages. It returns true for both, so the control under the pointer never
        /// receives the wheel message while the filter is registered.
        /// </summary>
        public class MouseDownFilter : IMessageFilter
        {
            private const int WM_MOUSEWHEEL = 0x20A;
            private const int WM_MOUSEHWHEEL = 0x20E;
            private Chat3 form;

            [DllImport("user32.dll")]
            public static extern bool IsChild(IntPtr hWndParent, IntPtr hWnd);

            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

            public MouseDownFilter(Chat3 f)
            {
                form = f;
            }

            public bool PreFilterMessage(ref Message m)
            {
                switch (m.Msg)
                {
                    case WM_MOUSEWHEEL:
                    case WM_MOUSEHWHEEL:
                        {
                            // The message number is converted to uint to match this class's
                            // SendMessage signature; wParam and lParam are passed on unchanged.
                            uint message = Convert.ToUInt32(m.Msg);
                            if (!form.IsDisposed)
                            {
                                SendMessage(form.pnlMessages.Handle, message, m.WParam, m.LParam);
                            }
                            return true;
                        }

                    default:
                        {
                            return false;
                        }
                }
            }
        }

        /// <summary>
        /// Group chats only: hooks the form's Deactivate, removing it first so it is attached once,
        /// then swaps the title label for the subject editor holding the current title.
        /// </summary>
        private void lTitle_Click(object sender, EventArgs e)
        {
            if (m_ChatType == ChatType.Group)
            {
                if (ParentForm != null)
                {
                    ParentForm.Deactivate -= Chat3_Deactivate;
                    ParentForm.Deactivate += Chat3_Deactivate;
                }

                lTitle.Visible = false;
                edChatSubject.Visible = true;
                edChatSubject.Text = lTitle.Text;
                edChatSubject.BringToFront();
            }
        }

        // Changed the subject by clicking away
        private void edChatSubject_Leave(object sender, EventArgs e)
        {
            SetNewSubject();
        }

        /// <summary>
        /// Commits the subject: unhooks Deactivate, hides the editor, copies its text to the title,
        /// and renames the thread when one exists. Leave, LostFocus, Deactivate and Enter can each
        /// call it, and every call with a thread sends RenameThread3. Before a group thread exists
        /// only the label changes, and CreateGroupChat later reads the same editor text.
        /// </summary>
        private void SetNewSubject()
        {
            if (ParentForm != null)
                ParentForm.Deactivate -= Chat3_Deactivate;
            edChatSubject.SendToBack();
            edChatSubject.Visible = false;
            lTitle.Text = edChatSubject.Text;
            lTitle.Visible = true;

            pnlTopPanel.Invalidate();

            if (m_ThreadId != null)
            {
                dbResult xResult = m_Device.RenameThread3(m_ThreadId, edChatSubject.Text, "", "");
                if (xResult.Success == false)
                {
                    MessageBox.Show(xResult.Packet.ToString());
                    return;
                }
            }
        }

        /// <summary>
        /// Return commits the subject immediately.
        /// </summary>
        private void edChatSubject_KeyDown(object sender, KeyEventArgs e)     // Handles edChatSubject.KeyDown
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
            {
                SetNewSubject();
            }
        }


        /// <summary>
        /// Sends the chosen file path as the fourth RenameThread3 argument with the current title,
        /// then reloads the header whether or not the call succeeded.
        /// </summary>
        private void lPic_Click(object sender, EventArgs e)
        {
            openFileDialog1.FileName = "";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                dbResult xResult = m_Device.RenameThread3(m_ThreadId, lTitle.Text, "", openFileDialog1.FileName);
                if (xResult.Success == false)
                {
                    MessageBox.Show(xResult.Packet.ToString());
                }

                PopulateHeader();
            }
        }


        /// <summary>
        /// Re-fits every bubble and moves the control after it, bubble or day label, to sit
        /// C_MESSAGE_GAP below it; a bubble at Top 10 that grows to Height 60 puts the next control
        /// at Top 75. Day labels are not resized, and the control after a label is not moved.
        /// </summary>
        private void ResizeAllChats()
        {
            for (int iCount = 0, loopTo = pnlMessages.Controls.Count - 1; iCount <= loopTo; iCount++)
            {
                var xControl = pnlMessages.Controls[iCount];
                if (xControl is ctlMessage3TM)
                {
                    ((ctlMessage3TM)xControl).SizeToFit();

                    if (iCount != pnlMessages.Controls.Count - 1)
                    {
                        pnlMessages.Controls[iCount + 1].Top = xControl.Top + xControl.Height + C_MESSAGE_GAP;
                    }
                }
            }
        }

        /// <summary>
        /// A width change rewraps bubble text, so all bubbles are re-fitted and re-stacked; the
        /// header is repainted so its bottom line spans the new width.
        /// </summary>
        private void pnlChatView_Resize(object sender, EventArgs e)
        {
            // this is required when the pane grows etc...
            ResizeAllChats();
            pnlTopPanel.Invalidate();
        }
        private void pbSendMessage_Click(object sender, EventArgs e)
        {
            SendMessage();
        }

        private void edChatSubject_MouseLeave(object sender, EventArgs e)
        {
            edChatSubject.SendToBack();
            edChatSubject.Visible = false;
        }
        private void tsSearch_TextChanged(object sender, EventArgs e)
        {
            PopulateParticipants();
        }

        private void Chat3_Load(object sender, EventArgs e)
        {
            msgCreate.Focus();
        }

        /// <summary>
        /// Adds a light grey outer frame and a half-transparent white inner frame around any
        /// picture other than the blank resource.
        /// </summary>
        private void lPic_Paint(object sender, PaintEventArgs e)
        {
            if (lPic.Image is object && (lPic.Image != Resources.resBlank))
            {
                lPic.BackColor = Color.White;
                var r = new Rectangle(0, 0, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
                var r2 = new Rectangle(1, 1, e.ClipRectangle.Width - 3, e.ClipRectangle.Height - 3);
                e.Graphics.DrawRectangle(new Pen(Brushes.LightGray, 1f), r);
                e.Graphics.DrawRectangle(new Pen(Color.FromArgb(191, Color.White), 1f), r2);
            }
        }

        /// <summary>
        /// Removing before adding keeps each form handler attached once, however often focus enters
        /// this control.
        /// </summary>
        private void Chat3_Enter(object sender, EventArgs e)
        {
            ParentForm.Activated -= ParentForm_Activated;
            ParentForm.Deactivate -= ParentForm_Deactivate;
            ParentForm.Activated += ParentForm_Activated;
            ParentForm.Deactivate += ParentForm_Deactivate;
        }

        /// <summary>
        /// Stops wheel forwarding and hover editing while the form is inactive. It ends any open
        /// grid edit and ignores the call on a disposed control.
        /// </summary>
        private void ParentForm_Deactivate(object sender, EventArgs e)
        {
            try
            {
                if (IsDisposed == true)
                {
                    return;
                }

                Application.RemoveMessageFilter(mf);
                grdChatParticipants.EndEdit();
                grdChatParticipants.CellMouseEnter -= grdChatParticipants_CellMouseEnter;
                grdChatParticipants.CellMouseLeave -= grdChatParticipants_CellMouseLeave;
            }
            catch (ObjectDisposedException)
            {

            }
        }

        /// <summary>
        /// Starts wheel forwarding and hover editing again, and at once enters the grid cell under
        /// the pointer so hover editing resumes without moving the mouse.
        /// </summary>
        private void ParentForm_Activated(object sender, EventArgs e)
        {
            try
            {
                if (IsDisposed == true)
                {
                    return;
                }

                Application.AddMessageFilter(mf);
                grdChatParticipants.CellMouseEnter += grdChatParticipants_CellMouseEnter;
                grdChatParticipants.CellMouseLeave += grdChatParticipants_CellMouseLeave;
                Point mouseLocation = grdChatParticipants.PointToClient(Cursor.Position);
                DataGridView.HitTestInfo hitTest = grdChatParticipants.HitTest(mouseLocation.X, mouseLocation.Y);
                if (hitTest.RowIndex != -1)
                {
                    this.EnterGridItem(hitTest.RowIndex, hitTest.ColumnIndex);
                }
            }
            catch (ObjectDisposedException)
            {

            }
        }

        /// <summary>
        /// The italic font marks the placeholder; the font is switched before the text is cleared,
        /// so the TextChanged refresh filters by "", which matches every name.
        /// </summary>
        private void tbSearch_Enter(object sender, EventArgs e)
        {
            if (tbSearch.Font.Italic == true)
            {
                tbSearch.Font = new Font(tbSearch.Font, FontStyle.Regular);
                tbSearch.ForeColor = Color.Black;
                tbSearch.Text = "";
                tbSearch.BorderStyle = BorderStyle.FixedSingle;
            }
        }

        /// <summary>
        /// The font is set to italic before the placeholder text, so the TextChanged refresh treats
        /// the box as empty instead of searching for the placeholder.
        /// </summary>
        private void tbSearch_Leave(object sender, EventArgs e)
        {
            if (Strings.Len(tbSearch.Text) == 0)
            {
                tbSearch.Font = new Font(tbSearch.Font, FontStyle.Italic);
                tbSearch.ForeColor = Color.LightGray;
                tbSearch.Text = UCClientUi.Translate("(Enter search text)", false, "", "");
                tbSearch.BorderStyle = BorderStyle.None;
            }
        }

        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            PopulateParticipants();
        }

        /// <summary>
        /// Selects the hovered cell and starts editing it, only when the row is fully visible;
        /// exceptions from BeginEdit are ignored.
        /// </summary>
        private void EnterGridItem(int RowIndex, int ColumnIndex)
        {
            try
            {
                if (ColumnIndex > -1 && RowIndex > -1)
                {
                    bool selected = false;
                    if (grdChatParticipants.Rows[RowIndex].Displayed == true && UserControlCommon.RowFullyDisplayed(grdChatParticipants, RowIndex) == true)
                    {
                        selected = true;
                    }

                    if (selected == true)
                    {
                        MonoWinForms.Select(grdChatParticipants.Rows[RowIndex].Cells[ColumnIndex]);
                        try
                        {
                            grdChatParticipants.BeginEdit(true);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (InvalidOperationException)
            {
            }
        }

        private void grdChatParticipants_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            this.EnterGridItem(e.RowIndex, e.ColumnIndex);
        }

        /// <summary>
        /// MonoWinForms.LeftCell decides whether the pointer has really left the cell; only then is
        /// the edit ended and the cell deselected.
        /// </summary>
        private void grdChatParticipants_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!MonoWinForms.LeftCell(grdChatParticipants, e)) return;
            if (e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                grdChatParticipants.EndEdit();
                grdChatParticipants.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = false;
            }
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Composer: its EnterPressed sends the message and its EscapePressed is re-raised as this
        /// control's EscapePressed.
        /// </summary>
        internal ctlMessage4 msgCreate;
        internal System.Windows.Forms.PictureBox lPic;
        internal System.Windows.Forms.Label lSubtitle;
        internal System.Windows.Forms.Label lTitle;
        private System.Windows.Forms.Panel pnlTopPanel;
        private System.Windows.Forms.Button btnMediaView;
        private System.Windows.Forms.Button btnParticipantView;
        private System.Windows.Forms.Button btnChatView;
        private System.Windows.Forms.Panel pnlChatView;
        /// <summary>
        /// Holds day labels and bubbles in insertion order; the stacking code relies on the last
        /// control being the one added last.
        /// </summary>
        internal System.Windows.Forms.Panel pnlMessages;
        private System.Windows.Forms.Panel pnlParticipantView;
        private System.Windows.Forms.Panel pnlMediaView;
        internal System.Windows.Forms.DataGridView grdChatParticipants;
        private PresenceEditColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGroup;
        private System.Windows.Forms.DataGridViewImageColumn colPhoto;
        private System.Windows.Forms.DataGridViewImageColumn colPicture;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCurrentTel;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDepartment;
        private System.Windows.Forms.DataGridViewTextBoxColumn colState;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDirection;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAvailability;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDDI;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEmail;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUserState;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAgentState;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMessageState;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDndState;
        private System.Windows.Forms.DataGridViewTextBoxColumn colForwardState;
        private System.Windows.Forms.DataGridViewTextBoxColumn colContactState;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLocation;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEquipment;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMessage;
        private System.Windows.Forms.DataGridViewTextBoxColumn AvailUntil;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserState;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSelected;
        /// <summary>
        /// Inline subject editor, shown over the title only while a group subject is being edited.
        /// </summary>
        private System.Windows.Forms.TextBox edChatSubject;
        private PictureBoxRollover pbSendMessage;
        private PictureBoxRollover pbAddAttachment;
        internal System.Windows.Forms.Label lblCreatedBy;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel pnlParticipantTools;
        private PictureBoxRollover pbAddParticipant;
        /// <summary>
        /// Search box whose italic font marks placeholder text; PopulateParticipants ignores its
        /// text while the font is italic.
        /// </summary>
        private System.Windows.Forms.TextBox tbSearch;
        private System.Windows.Forms.Panel pnlButtons;

        /// <summary>
        /// Designer layout. The three view panels share Location (0, 52) and Size 526 by 425 below
        /// the 52-pixel header. The grid's column order fixes the cell indexes AddParticipantGroup
        /// writes to.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Chat3));
            this.lPic = new System.Windows.Forms.PictureBox();
            this.lSubtitle = new System.Windows.Forms.Label();
            this.lTitle = new System.Windows.Forms.Label();
            this.pnlTopPanel = new System.Windows.Forms.Panel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnChatView = new System.Windows.Forms.Button();
            this.btnParticipantView = new System.Windows.Forms.Button();
            this.btnMediaView = new System.Windows.Forms.Button();
            this.lblCreatedBy = new System.Windows.Forms.Label();
            this.edChatSubject = new System.Windows.Forms.TextBox();
            this.pnlChatView = new System.Windows.Forms.Panel();
            this.pbAddAttachment = new PictureBoxRollover();
            this.pbSendMessage = new PictureBoxRollover();
            this.pnlMessages = new System.Windows.Forms.Panel();
            this.msgCreate = new ctlMessage4();
            this.pnlParticipantView = new System.Windows.Forms.Panel();
            this.pnlParticipantTools = new System.Windows.Forms.Panel();
            this.pbAddParticipant = new PictureBoxRollover();
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.grdChatParticipants = new System.Windows.Forms.DataGridView();
            this.Column1 = new PresenceEditColumn();
            this.colGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPhoto = new System.Windows.Forms.DataGridViewImageColumn();
            this.colPicture = new System.Windows.Forms.DataGridViewImageColumn();
            this.colCurrentTel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDepartment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDirection = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAvailability = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDDI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUserState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAgentState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMessageState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDndState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colForwardState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colContactState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLocation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEquipment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AvailUntil = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSelected = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlMediaView = new System.Windows.Forms.Panel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)this.lPic).BeginInit();
            this.pnlTopPanel.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.pnlChatView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.pbAddAttachment).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pbSendMessage).BeginInit();
            this.pnlParticipantView.SuspendLayout();
            this.pnlParticipantTools.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.pbAddParticipant).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.grdChatParticipants).BeginInit();
            this.SuspendLayout();
            //
            // lPic
            //
            this.lPic.BackColor = System.Drawing.Color.White;
            this.lPic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lPic.Location = new System.Drawing.Point(9, 10);
            this.lPic.Name = "lPic";
            this.lPic.Size = new System.Drawing.Size(32, 32);
            this.lPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.lPic.TabIndex = 16;
            this.lPic.TabStop = false;
            this.lPic.Click += new System.EventHandler(this.lPic_Click);
            this.lPic.Paint += new System.Windows.Forms.PaintEventHandler(this.lPic_Paint);
            //
            // lSubtitle
            //
            this.lSubtitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lSubtitle.ForeColor = System.Drawing.Color.Gray;
            this.lSubtitle.Location = new System.Drawing.Point(271, 28);
            this.lSubtitle.Name = "lSubtitle";
            this.lSubtitle.Size = new System.Drawing.Size(150, 15);
            this.lSubtitle.TabIndex = 18;
            this.lSubtitle.Text = "Participants";
            this.lSubtitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lSubtitle.Visible = false;
            //
            // lTitle
            //
            this.lTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lTitle.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lTitle.Font = new System.Drawing.Font("Segoe UI", 11f);
            this.lTitle.Location = new System.Drawing.Point(47, 7);
            this.lTitle.Name = "lTitle";
            this.lTitle.Size = new System.Drawing.Size(371, 20);
            this.lTitle.TabIndex = 17;
            this.lTitle.Click += new System.EventHandler(this.lTitle_Click);
            //
            // pnlTopPanel
            //
            this.pnlTopPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlTopPanel.BackColor = System.Drawing.Color.FromArgb(242, 248, 248);
            this.pnlTopPanel.Controls.Add(this.pnlButtons);
            this.pnlTopPanel.Controls.Add(this.lblCreatedBy);
            this.pnlTopPanel.Controls.Add(this.edChatSubject);
            this.pnlTopPanel.Controls.Add(this.lTitle);
            this.pnlTopPanel.Controls.Add(this.lSubtitle);
            this.pnlTopPanel.Controls.Add(this.lPic);
            this.pnlTopPanel.Location = new System.Drawing.Point(0, 0);
            this.pnlTopPanel.Name = "pnlTopPanel";
            this.pnlTopPanel.Size = new System.Drawing.Size(526, 52);
            this.pnlTopPanel.TabIndex = 0;
            this.pnlTopPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTopPanel_Paint);
            //
            // pnlButtons
            //
            this.pnlButtons.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pnlButtons.Controls.Add(this.btnChatView);
            this.pnlButtons.Controls.Add(this.btnParticipantView);
            this.pnlButtons.Controls.Add(this.btnMediaView);
            this.pnlButtons.Location = new System.Drawing.Point(425, 10);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(96, 32);
            this.pnlButtons.TabIndex = 24;
            //
            // btnChatView
            //
            this.btnChatView.BackColor = System.Drawing.Color.Transparent;
            this.btnChatView.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnChatView.FlatAppearance.BorderSize = 0;
            this.btnChatView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChatView.Image = Properties.Resources.Messages32;
            this.btnChatView.Location = new System.Drawing.Point(0, 0);
            this.btnChatView.Name = "btnChatView";
            this.btnChatView.Size = new System.Drawing.Size(32, 32);
            this.btnChatView.TabIndex = 19;
            this.btnChatView.UseVisualStyleBackColor = false;
            this.btnChatView.Click += new System.EventHandler(this.btnChatView_Click);
            //
            // btnParticipantView
            //
            this.btnParticipantView.BackColor = System.Drawing.Color.Transparent;
            this.btnParticipantView.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnParticipantView.FlatAppearance.BorderSize = 0;
            this.btnParticipantView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnParticipantView.Image = Properties.Resources.Participants32;
            this.btnParticipantView.Location = new System.Drawing.Point(32, 0);
            this.btnParticipantView.Name = "btnParticipantView";
            this.btnParticipantView.Size = new System.Drawing.Size(32, 32);
            this.btnParticipantView.TabIndex = 20;
            this.btnParticipantView.UseVisualStyleBackColor = false;
            this.btnParticipantView.Visible = false;
            this.btnParticipantView.Click += new System.EventHandler(this.btnParticipantView_Click);
            //
            // btnMediaView
            //
            this.btnMediaView.BackColor = System.Drawing.Color.Transparent;
            this.btnMediaView.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnMediaView.FlatAppearance.BorderSize = 0;
            this.btnMediaView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMediaView.Image = Properties.Resources.Media32;
            this.btnMediaView.Location = new System.Drawing.Point(64, 0);
            this.btnMediaView.Name = "btnMediaView";
            this.btnMediaView.Size = new System.Drawing.Size(32, 32);
            this.btnMediaView.TabIndex = 21;
            this.btnMediaView.UseVisualStyleBackColor = false;
            this.btnMediaView.Visible = false;
            this.btnMediaView.Click += new System.EventHandler(this.btnMediaView_Click);
            //
            // lblCreatedBy
            //
            this.lblCreatedBy.AutoSize = true;
            this.lblCreatedBy.ForeColor = System.Drawing.Color.Gray;
            this.lblCreatedBy.Location = new System.Drawing.Point(48, 28);
            this.lblCreatedBy.Name = "lblCreatedBy";
            this.lblCreatedBy.Size = new System.Drawing.Size(70, 15);
            this.lblCreatedBy.TabIndex = 23;
            this.lblCreatedBy.Text = "Created By :";
            this.lblCreatedBy.Visible = false;
            //
            // edChatSubject
            //
            this.edChatSubject.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.edChatSubject.BackColor = System.Drawing.Color.White;
            this.edChatSubject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.edChatSubject.Font = new System.Drawing.Font("Segoe UI", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.edChatSubject.Location = new System.Drawing.Point(49, 5);
            this.edChatSubject.Margin = new System.Windows.Forms.Padding(0);
            this.edChatSubject.Name = "edChatSubject";
            this.edChatSubject.Size = new System.Drawing.Size(373, 27);
            this.edChatSubject.TabIndex = 22;
            this.edChatSubject.Visible = false;
            this.edChatSubject.WordWrap = false;
            this.edChatSubject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edChatSubject_KeyDown);
            this.edChatSubject.Leave += new System.EventHandler(this.edChatSubject_Leave);
            //
            // pnlChatView
            //
            this.pnlChatView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlChatView.Controls.Add(this.pbAddAttachment);
            this.pnlChatView.Controls.Add(this.pbSendMessage);
            this.pnlChatView.Controls.Add(this.pnlMessages);
            this.pnlChatView.Controls.Add(this.msgCreate);
            this.pnlChatView.Location = new System.Drawing.Point(0, 52);
            this.pnlChatView.Name = "pnlChatView";
            this.pnlChatView.Size = new System.Drawing.Size(526, 425);
            this.pnlChatView.TabIndex = 0;
            this.pnlChatView.Resize += new System.EventHandler(this.pnlChatView_Resize);
            //
            // pbAddAttachment
            //
            this.pbAddAttachment.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.pbAddAttachment.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbAddAttachment.Image = (System.Drawing.Image)resources.GetObject("pbAddAttachment.Image");
            this.pbAddAttachment.Location = new System.Drawing.Point(488, 365);
            this.pbAddAttachment.Name = "pbAddAttachment";
            this.pbAddAttachment.RolloverImage = (System.Drawing.Image)resources.GetObject("pbAddAttachment.RolloverImage");
            this.pbAddAttachment.Size = new System.Drawing.Size(18, 18);
            this.pbAddAttachment.TabIndex = 16;
            this.pbAddAttachment.TabStop = false;
            this.pbAddAttachment.Visible = false;
            //
            // pbSendMessage
            //
            this.pbSendMessage.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.pbSendMessage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSendMessage.Image = (System.Drawing.Image)resources.GetObject("pbSendMessage.Image");
            this.pbSendMessage.Location = new System.Drawing.Point(488, 329);
            this.pbSendMessage.Name = "pbSendMessage";
            this.pbSendMessage.RolloverImage = (System.Drawing.Image)resources.GetObject("pbSendMessage.RolloverImage");
            this.pbSendMessage.Size = new System.Drawing.Size(18, 18);
            this.pbSendMessage.TabIndex = 15;
            this.pbSendMessage.TabStop = false;
            this.pbSendMessage.Click += new System.EventHandler(this.pbSendMessage_Click);
            //
            // pnlMessages
            //
            this.pnlMessages.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlMessages.AutoScroll = true;
            this.pnlMessages.BackColor = System.Drawing.Color.White;
            this.pnlMessages.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.pnlMessages.Location = new System.Drawing.Point(3, 0);
            this.pnlMessages.Name = "pnlMessages";
            this.pnlMessages.Size = new System.Drawing.Size(523, 289);
            this.pnlMessages.TabIndex = 14;
            //
            // msgCreate
            //
            this.msgCreate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.msgCreate.BackColor = System.Drawing.Color.White;
            this.msgCreate.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.msgCreate.FromText = "From";
            this.msgCreate.Location = new System.Drawing.Point(17, 313);
            this.msgCreate.MessageColor = System.Drawing.SystemColors.Window;
            this.msgCreate.Name = "msgCreate";
            this.msgCreate.Readonly = false;
            this.msgCreate.Rtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang2057{\\fonttbl{\\f0\\fnil\\fcharset0 Segoe UI;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs18\\par\r\n}\r\n";
            this.msgCreate.Size = new System.Drawing.Size(492, 93);
            this.msgCreate.TabIndex = 2;
            //
            // pnlParticipantView
            //
            this.pnlParticipantView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlParticipantView.Controls.Add(this.pnlParticipantTools);
            this.pnlParticipantView.Controls.Add(this.grdChatParticipants);
            this.pnlParticipantView.Location = new System.Drawing.Point(0, 52);
            this.pnlParticipantView.Name = "pnlParticipantView";
            this.pnlParticipantView.Size = new System.Drawing.Size(526, 425);
            this.pnlParticipantView.TabIndex = 22;
            this.pnlParticipantView.Enter += new System.EventHandler(this.pnlParticipantView_Enter);
            //
            // pnlParticipantTools
            //
            this.pnlParticipantTools.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlParticipantTools.Controls.Add(this.pbAddParticipant);
            this.pnlParticipantTools.Controls.Add(this.tbSearch);
            this.pnlParticipantTools.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.pnlParticipantTools.ForeColor = System.Drawing.Color.LightGray;
            this.pnlParticipantTools.Location = new System.Drawing.Point(0, 0);
            this.pnlParticipantTools.Name = "pnlParticipantTools";
            this.pnlParticipantTools.Size = new System.Drawing.Size(526, 31);
            this.pnlParticipantTools.TabIndex = 22;
            //
            // pbAddParticipant
            //
            this.pbAddParticipant.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pbAddParticipant.Image = Properties.Resources.Presence_Add;
            this.pbAddParticipant.Location = new System.Drawing.Point(495, 6);
            this.pbAddParticipant.Name = "pbAddParticipant";
            this.pbAddParticipant.RolloverImage = Properties.Resources.Presence_Add;
            this.pbAddParticipant.Size = new System.Drawing.Size(24, 22);
            this.pbAddParticipant.TabIndex = 1;
            this.pbAddParticipant.TabStop = false;
            this.toolTip1.SetToolTip(this.pbAddParticipant, "Add participant");
            this.pbAddParticipant.Click += new System.EventHandler(this.tsAdd_Click);
            //
            // tbSearch
            //
            this.tbSearch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tbSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbSearch.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Italic);
            this.tbSearch.Location = new System.Drawing.Point(7, 4);
            this.tbSearch.Multiline = true;
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.ShortcutsEnabled = false;
            this.tbSearch.Size = new System.Drawing.Size(459, 24);
            this.tbSearch.TabIndex = 0;
            this.tbSearch.Text = "(Enter search text)";
            this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
            this.tbSearch.Enter += new System.EventHandler(this.tbSearch_Enter);
            this.tbSearch.Leave += new System.EventHandler(this.tbSearch_Leave);
            //
            // grdChatParticipants
            //
            this.grdChatParticipants.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grdChatParticipants.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdChatParticipants.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.Column1, this.colGroup, this.colPhoto, this.colPicture, this.colCurrentTel, this.colName, this.colDepartment, this.colState, this.colDirection, this.colAvailability, this.colDDI, this.colEmail, this.colUserState, this.colAgentState, this.colMessageState, this.colDndState, this.colForwardState, this.colContactState, this.colLocation, this.colEquipment, this.colMessage, this.AvailUntil, this.UserState, this.colSelected });
            this.grdChatParticipants.Location = new System.Drawing.Point(-1, 34);
            this.grdChatParticipants.Name = "grdChatParticipants";
            this.grdChatParticipants.Size = new System.Drawing.Size(528, 395);
            this.grdChatParticipants.TabIndex = 21;
            this.grdChatParticipants.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdChatParticipants_CellMouseEnter);
            this.grdChatParticipants.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdChatParticipants_CellMouseLeave);
            //
            // Column1
            //
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            //
            // colGroup
            //
            this.colGroup.HeaderText = "";
            this.colGroup.Name = "colGroup";
            this.colGroup.Visible = false;
            //
            // colPhoto
            //
            this.colPhoto.DataPropertyName = "Photo";
            this.colPhoto.HeaderText = "";
            this.colPhoto.Name = "colPhoto";
            this.colPhoto.Visible = false;
            this.colPhoto.Width = 40;
            //
            // colPicture
            //
            this.colPicture.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colPicture.DataPropertyName = "Picture";
            this.colPicture.HeaderText = "";
            this.colPicture.Name = "colPicture";
            this.colPicture.Visible = false;
            this.colPicture.Width = 32;
            //
            // colCurrentTel
            //
            this.colCurrentTel.DataPropertyName = "CurrentTel";
            this.colCurrentTel.HeaderText = "Telephone";
            this.colCurrentTel.Name = "colCurrentTel";
            this.colCurrentTel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colCurrentTel.Visible = false;
            this.colCurrentTel.Width = 65;
            //
            // colName
            //
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colName.Visible = false;
            this.colName.Width = 110;
            //
            // colDepartment
            //
            this.colDepartment.DataPropertyName = "Department";
            this.colDepartment.HeaderText = "Department";
            this.colDepartment.Name = "colDepartment";
            this.colDepartment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colDepartment.Visible = false;
            this.colDepartment.Width = 80;
            //
            // colState
            //
            this.colState.DataPropertyName = "State";
            this.colState.HeaderText = "State";
            this.colState.Name = "colState";
            this.colState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colState.Visible = false;
            this.colState.Width = 60;
            //
            // colDirection
            //
            this.colDirection.DataPropertyName = "DirectionState";
            this.colDirection.HeaderText = "Direction";
            this.colDirection.Name = "colDirection";
            this.colDirection.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colDirection.Visible = false;
            this.colDirection.Width = 60;
            //
            // colAvailability
            //
            this.colAvailability.DataPropertyName = "Availability";
            this.colAvailability.HeaderText = "Availability";
            this.colAvailability.Name = "colAvailability";
            this.colAvailability.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colAvailability.Visible = false;
            //
            // colDDI
            //
            this.colDDI.DataPropertyName = "DDI";
            this.colDDI.HeaderText = "DDI";
            this.colDDI.Name = "colDDI";
            this.colDDI.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colDDI.Visible = false;
            //
            // colEmail
            //
            this.colEmail.DataPropertyName = "Email";
            this.colEmail.HeaderText = "Email";
            this.colEmail.Name = "colEmail";
            this.colEmail.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colEmail.Visible = false;
            //
            // colUserState
            //
            this.colUserState.DataPropertyName = "UserState";
            this.colUserState.HeaderText = "User state";
            this.colUserState.Name = "colUserState";
            this.colUserState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colUserState.Visible = false;
            //
            // colAgentState
            //
            this.colAgentState.DataPropertyName = "AgentState";
            this.colAgentState.HeaderText = "Agent state";
            this.colAgentState.Name = "colAgentState";
            this.colAgentState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colAgentState.Visible = false;
            //
            // colMessageState
            //
            this.colMessageState.DataPropertyName = "MessageState";
            this.colMessageState.HeaderText = "Voice mail";
            this.colMessageState.Name = "colMessageState";
            this.colMessageState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colMessageState.Visible = false;
            //
            // colDndState
            //
            this.colDndState.DataPropertyName = "DndState";
            this.colDndState.HeaderText = "DND";
            this.colDndState.Name = "colDndState";
            this.colDndState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colDndState.Visible = false;
            //
            // colForwardState
            //
            this.colForwardState.DataPropertyName = "ForwardState";
            this.colForwardState.HeaderText = "Forward";
            this.colForwardState.Name = "colForwardState";
            this.colForwardState.Visible = false;
            //
            // colContactState
            //
            this.colContactState.DataPropertyName = "ContactState";
            this.colContactState.HeaderText = "Contact";
            this.colContactState.Name = "colContactState";
            this.colContactState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colContactState.Visible = false;
            this.colContactState.Width = 140;
            //
            // colLocation
            //
            this.colLocation.DataPropertyName = "Location";
            this.colLocation.HeaderText = "Location";
            this.colLocation.Name = "colLocation";
            this.colLocation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colLocation.Visible = false;
            this.colLocation.Width = 250;
            //
            // colEquipment
            //
            this.colEquipment.DataPropertyName = "Equipment\\Name";
            this.colEquipment.HeaderText = "Site";
            this.colEquipment.Name = "colEquipment";
            this.colEquipment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colEquipment.Visible = false;
            //
            // colMessage
            //
            this.colMessage.DataPropertyName = "Message";
            this.colMessage.HeaderText = "Message";
            this.colMessage.Name = "colMessage";
            this.colMessage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colMessage.Visible = false;
            this.colMessage.Width = 250;
            //
            // AvailUntil
            //
            this.AvailUntil.DataPropertyName = "AvailUntil";
            this.AvailUntil.HeaderText = "AvailUntil";
            this.AvailUntil.Name = "AvailUntil";
            this.AvailUntil.Visible = false;
            //
            // UserState
            //
            this.UserState.HeaderText = "UserState";
            this.UserState.Name = "UserState";
            this.UserState.Visible = false;
            //
            // colSelected
            //
            this.colSelected.HeaderText = "Selected";
            this.colSelected.Name = "colSelected";
            this.colSelected.Visible = false;
            //
            // pnlMediaView
            //
            this.pnlMediaView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlMediaView.Location = new System.Drawing.Point(0, 52);
            this.pnlMediaView.Name = "pnlMediaView";
            this.pnlMediaView.Size = new System.Drawing.Size(526, 425);
            this.pnlMediaView.TabIndex = 22;
            //
            // Chat3
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlChatView);
            this.Controls.Add(this.pnlParticipantView);
            this.Controls.Add(this.pnlTopPanel);
            this.Controls.Add(this.pnlMediaView);
            this.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.Name = "Chat3";
            this.Size = new System.Drawing.Size(526, 477);
            this.Load += new System.EventHandler(this.Chat3_Load);
            this.Enter += new System.EventHandler(this.Chat3_Enter);
            ((System.ComponentModel.ISupportInitialize)this.lPic).EndInit();
            this.pnlTopPanel.ResumeLayout(false);
            this.pnlTopPanel.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.pnlChatView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.pbAddAttachment).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pbSendMessage).EndInit();
            this.pnlParticipantView.ResumeLayout(false);
            this.pnlParticipantTools.ResumeLayout(false);
            this.pnlParticipantTools.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.pbAddParticipant).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.grdChatParticipants).EndInit();
            this.ResumeLayout(false);
        }

    }
}
