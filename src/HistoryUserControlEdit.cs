/*
 * A single row of a call-history grid: it shows a contact's name, number, time, duration and
 * images, and on hover slides an action panel in from the right edge. Assigning RowIndex is the
 * entry point. It reads the row's dbPacket from UCGridRef.Rows[index].Tag, subscribes to device
 * events, builds the contact and action buttons, resets the panel and sets the row colour.
 * Telephony calls use the device in UCGridRef.Tag, or UCClientUi.gDevice when that is null.
 * Hovering starts a 400 ms timer, then a background thread moves the panel in steps on the UI
 * thread until HideRollover cancels it; UCGridRef must be set before RowIndex.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using UCClient;
using UCClient.Interfaces;

namespace UCClientUI
{
    public partial class HistoryUserControlEdit
    {
        /// <summary>
        /// After InitializeComponent, the designer fonts are replaced by StyleProvider fonts, and
        /// every direct child gets the row's mouse handlers.
        /// </summary>
        public HistoryUserControlEdit()
        {

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            DoubleBuffered = true;

            // Add any initialization after the InitializeComponent() call
            lblName.Font = StyleProvider.HistoryContactFont;
            lblNumber.Font = StyleProvider.HistoryPhoneNumberFont;
            lblDateTime.Font = StyleProvider.HistoryContactFont;
            lblDuration.Font = StyleProvider.HistoryPhoneNumberFontSmall;

            try
            {
                // Only direct children are visited. The buttons inside rollOverFlowLayout are
                // nested in panelRollOver, so they do not get these handlers, but panelRollOver
                // itself does.
                foreach (Control AControl in Controls)
                {
                    // A press or hover on a label or picture then behaves like one on the row,
                    // which selects it and can start the rollover.
                    AControl.MouseDown += new MouseEventHandler(HistoryUserControlEdit_MouseDown);
                                        AControl.MouseEnter += new EventHandler(HistoryUserControlEdit_MouseEnter);
                    // Only the children get the double-click handler; the row's own surface does
                    // not. Double-clicking dials the number shown in lblNumber.
                    AControl.MouseDoubleClick += AControl_MouseDoubleClick;
                }
            }
            catch (Exception ex) { Common.DealError(ex.Message + "  @  HistoryUserControlEdit.HistoryUserControlEdit"); }

            toolTip.SetToolTip(pbCall, UCClientUi.QT("Make call", false, "", ""));
            // For each row, SetRolloverOptions replaces this tooltip with "Add contact" or "Show
            // contact" whenever it shows the button.
            toolTip.SetToolTip(pbAddContact, UCClientUi.QT("Add contact", false, "", ""));
            toolTip.SetToolTip(pbShowCall, UCClientUi.QT("Show call", false, "", ""));
            toolTip.SetToolTip(pbConsult, UCClientUi.QT("Consult", false, "", ""));
            toolTip.SetToolTip(pbTransfer, UCClientUi.QT("Transfer", false, "", ""));
            
        }

        private void AControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            MakeCall();
        }

        /// <summary>
        /// The backing field for m_Device_Peers. The setter unhooks the old source before hooking
        /// the new one, so assigning the same object on every RowIndex change still leaves exactly
        /// one subscription of each handler.
        /// </summary>
        private IDevicePeers withEvents_m_Device_Peers;
        private IDevicePeers m_Device_Peers
        {
            get { return withEvents_m_Device_Peers; }
            set
            {
                if (withEvents_m_Device_Peers != null)
                {
                    withEvents_m_Device_Peers.DeviceEvent -= m_Device_Peers_DeviceEvent;
                    withEvents_m_Device_Peers.PendingEvent -= m_Device_Peers_PendingEvent;
                }
                withEvents_m_Device_Peers = value;
                if (withEvents_m_Device_Peers != null)
                {
                    withEvents_m_Device_Peers.DeviceEvent += m_Device_Peers_DeviceEvent;
                    withEvents_m_Device_Peers.PendingEvent += m_Device_Peers_PendingEvent;
                }
            }
        }

        /// <summary>
        /// Device events may arrive on another thread, so they are posted back through BeginInvoke.
        /// Only STATEUPDATE packets are used, and their State value switches which call buttons the
        /// rollover offers.
        /// </summary>
        private void m_Device_Peers_DeviceEvent(dbPacket Packet)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Delegate_DeviceEvent(m_Device_Peers_DeviceEvent), new object[] { Packet });
                return;
            }
            
            if (Conversions.ToString(Packet.get_Value("Event", null)) == "STATEUPDATE")
            {
                SetRolloverState(Conversions.ToString(Packet.get_Value("State", null)));
            }
        }

        /// <summary>
        /// After marshalling to the UI thread, this handler takes no further action.
        /// </summary>
        private void m_Device_Peers_PendingEvent(dbResult Result)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Delegate_PendingEvent(m_Device_Peers_PendingEvent), new object[] { Result });
                return;
            }
        }

        /// <summary>
        /// The telephony device is read from the grid's Tag. A Tag of another type throws on the
        /// cast, which is reported through Common.DealError and yields null. Callers treat null as
        /// "use UCClientUi.gDevice".
        /// </summary>
        private IDeviceTelephony m_Device
        {
            get
            {
                try
                {
                    if ((UCGridRef != null))
                        return (IDeviceTelephony)UCGridRef.Tag;
                    else
                        return null;
                }
                catch (Exception ex) { Common.DealError(ex.Message + "  @  HistoryUserControlEdit.m_Device");
                    return null;
                }
                
            }
        }



        /// <summary>
        /// A value of -1 means no grid row is bound. SetRolloverOptions, ValidRow and
        /// SetBackGroundColour check for it before indexing the grid.
        /// </summary>
        private int _RowIndex;
       

        public string ContactName
        {
            get
            {
                return lblName.Text;
            }

            set
            {
                lblName.Text = value;
            }
        }
        /// <summary>
        /// The order matters. The index is stored first because every later step reads it. Buttons
        /// are rebuilt before HideRollover, so a panel left open for the previous row is closed.
        /// The call buttons are then set from the current device state.
        /// </summary>
        public int RowIndex
        {
            set
            {

               
                _RowIndex = value;
                m_Device_Peers = UCClientUi.devCommon;
                
       
                this.SetRolloverOptions();
                
                HideRollover();

                SetBackGroundColour();
                SetRolloverState(GetDeviceState());





                // A row with no history id and no caller contact hides the number and moves the
                // name down to Top 9 to centre it in the 40-pixel row.
                if (ValidRow())
                {
                    lblName.Top = 0;
                    lblNumber.Visible = true;
                }
                else
                {
                    lblName.Top = 9;
                    lblNumber.Visible = false;
                }



            }
        }
        

        /// <summary>
        /// Uses the grid's device state when there is one, otherwise the global device's state, and
        /// "UNKNOWN" when neither exists.
        /// </summary>
        private string GetDeviceState()
        {
            if (m_Device == null)
            {
                if (UCClientUi.gDevice != null)
                {
                    return UCClientUi.gDevice.State;
                }
                else
                {
                    return "UNKNOWN";
                }
            }
            else if (m_Device != null)
            {
                return m_Device.State;
            }
            else
            {
                return "UNKNOWN";
            }

        }

        /// <summary>
        /// OFFHOOK or HELD shows consult and transfer and hides make-call. Any other string,
        /// including "UNKNOWN", shows only make-call.
        /// </summary>
        private void SetRolloverState(string State)
        {

            if (State == "OFFHOOK" | State == "HELD")
            {
                pbTransfer.Visible = true;
                pbConsult.Visible = true;
                pbCall.Visible = false;
            }
            else
            {
                pbTransfer.Visible = false;
                pbConsult.Visible = false;
                pbCall.Visible = true;
            }

        }

        /// <summary>
        /// Rebuilds the show-call, add/show-contact and pbCRM buttons for the bound row. i is the
        /// number of the next free pbCRM slot, counting from 1.
        /// </summary>
        private void SetRolloverOptions()
        {
            bool showCallDetails = true;
            bool bShowAdd = false;
            int i = 1;

            // With no row bound, only the final visibility step runs, using the defaults:
            // show-call allowed, contact button hidden.
            if ((_RowIndex != -1) )
            {
                var Row = (dbPacket)UCGridRef.Rows[_RowIndex].Tag;

                if (Row != null)
                {
                    // Show-call needs the row's NoShow value (default "0") to pass Common.IsFalse
                    // and also a non-empty CallHistoryId.
                    showCallDetails = Common.IsFalse(Convert.ToString(Row.get_Value("NoShow", "0")));
                    if (Conversions.ToString(Row.get_Value("CallHistoryId", "")) == "")
                        showCallDetails = false;


                    // All five slots are cleared before refilling, so buttons from a previously
                    // bound row with more actions do not remain visible.
                    rollOverFlowLayout.Controls["pbCRM1"].Visible = false;
                    rollOverFlowLayout.Controls["pbCRM2"].Visible = false;
                    rollOverFlowLayout.Controls["pbCRM3"].Visible = false;
                    rollOverFlowLayout.Controls["pbCRM4"].Visible = false;
                    rollOverFlowLayout.Controls["pbCRM5"].Visible = false;



                    var ContactsPacket = Row.get_SubPacket("Data", true);
                    var ActionsPacket = ContactsPacket.get_SubPacket(@"\#1\Actions\#1", false);
                    string contactId = Conversions.ToString(Row.get_Value("!Contact\\ForeignId", null));

                    // The single add/show-contact button is used only when the first contact has
                    // no valid first action and the three branding flags are all 0. When actions
                    // exist, they supply the contact buttons instead.
                    if (ActionsPacket == null || !ActionsPacket.Valid())
                    {
                        var SingleContact = Row.get_SubPacket("!Contact", false);
                        if (libBranding.GetBrandingInteger("HideHistoryContact") == 0 && libBranding.GetBrandingInteger("HideInternalAb") == 0 && libBranding.GetBrandingInteger("ReadOnlyAb") == 0)
                        {
 

                            // An empty contact ForeignId means there is no stored contact, so the
                            // button offers to add one. Otherwise it offers to show the existing
                            // one.
                            if (Strings.Len(contactId) == 0)
                            {
                                pbAddContact.Image = Resources.resAddContact;
                                pbAddContact.RolloverImage = Resources.resAddContactHover;
                                toolTip.SetToolTip(this.pbAddContact, UCClientUi.QT("Add contact", false, "", ""));
                            }
                            else
                            {
                                pbAddContact.Image = Resources.resShowContact;
                                pbAddContact.RolloverImage = Resources.resShowContactHover;
                                toolTip.SetToolTip(this.pbAddContact, UCClientUi.QT("Show contact", false, "", ""));
                            }
                            bShowAdd = true;
                        }
                       
                    }

                    // Every action of every contact takes the next pbCRM slot. Once i passes 5,
                    // Find returns an empty array and further actions are dropped without
                    // advancing i. For example, contacts with 3 and 4 actions fill slots 1 to 5
                    // and skip the last two.
                    foreach (dbPacket ContactBit in Row.get_SubPacket("Data", false).SubPackets)
                    {
                        //to cope with mutliple contacts generating a subaction, loop through the nested Actions
                        foreach (dbPacket ContactActions in ContactBit.get_SubPacket("Actions", false).SubPackets)
                        {
                            Control[] AButton = rollOverFlowLayout.Controls.Find("pbCRM" + i.ToString(), false);
                            if (AButton.Length != 0)
                            {

                                PictureBoxRollover AButton1 = (PictureBoxRollover)AButton[0];
                                bool multi = (Common.IsTrue(ContactActions.get_Value("Multi", "0")));

                                Bitmap ButtonIcon;
                                Bitmap ButtonHover;

                                // The action's Picture value picks the icon pair. Email16,
                                // Calendar16 and Contact16 map to fixed images, and Contact16 has
                                // a separate multi-contact variant.
                                switch (Convert.ToString(ContactActions.get_Value("Picture", null)))
                                {
                                    
                                   case "Email16":
                                        ButtonIcon = Resources.GetPicture("DeviceAction_Email");
                                        ButtonHover = Resources.GetPicture("DeviceAction_Email_Hover");
                                        break;

                                    case "Calendar16":
                                        ButtonIcon = Resources.GetPicture("DeviceAction_Calendar");
                                        ButtonHover = Resources.GetPicture("DeviceAction_Calendar_Hover");
                                        break;

                                    case "Contact16":
                                        if (multi)
                                        {
                                            ButtonIcon = Resources.GetPicture("CallHistory_MultiContact");
                                            ButtonHover = Resources.GetPicture("CallHistory_MultiContact_Hover");

                                        }
                                        else
                                        {
                                            ButtonIcon = Resources.GetPicture("CallHistory_ShowContact");
                                            ButtonHover = Resources.GetPicture("CallHistory_ShowContact_Hover");

                                        }
                                        break;

                                    default:
                                        // For any other picture, the backing icon comes from the
                                        // account whose DeviceId is parsed from the Action string.
                                        // It is combined by GetCRMIcon with the SubPicture image,
                                        // in both normal and hover forms, together with the Multi
                                        // flag.
                                        Bitmap Backing = Resources.GetPicture(Conversions.ToString(string.Format(@"\Accounts\{0}\Icon16", UCClientUi.GetParam(Convert.ToString(ContactActions.get_Value("Action", null)), "DeviceId"))));
                                        ButtonIcon = Resources.GetPicture("TelephonyAction_Crm" + Convert.ToString(ContactActions.get_Value("SubPicture", null)));
                                        ButtonHover = Resources.GetPicture("TelephonyAction_Crm" + Convert.ToString(ContactActions.get_Value("SubPicture", null)) + "_Hover");
                                        ButtonIcon = UserControlCommon.GetCRMIcon(ButtonIcon, Backing, multi);
                                        ButtonHover = UserControlCommon.GetCRMIcon(ButtonHover, Backing, multi);
                                        break;
                                }

                                AButton1.Image = ButtonIcon;
                                AButton1.RolloverImage = ButtonHover;
                                toolTip.SetToolTip(AButton1, UCClientUi.QT(Convert.ToString(ContactActions.get_Value("Text", null)), false, "", ""));
                                // The raw action string is kept in Tag, and AButton_Click sends it
                                // unchanged.
                                AButton1.Tag = Convert.ToString(ContactActions.get_Value("Action", null));
                                AButton1.Size = new Size(24, 24);
                                AButton1.Visible = true;

                                i += 1;
                            }

                        }

                    }
                }
                else
                {
                    showCallDetails = false;
                    bShowAdd = false;
                }
            }



            // When the branding value PbxCallHistory is 1, show-call is hidden whatever the row
            // allows.
            if (libBranding.GetBrandingInteger("PbxCallHistory") == 1)
                pbShowCall.Visible = false;
            else
                pbShowCall.Visible = showCallDetails;

            pbAddContact.Visible = bShowAdd;
        }

        /// <summary>
        /// Shared by all five pbCRM slots; the sender's Tag holds the action string set in
        /// SetRolloverOptions.
        /// </summary>
        private void AButton_Click(object sender, EventArgs e)
        {
            UCClientUi.DeviceAction(Convert.ToString(((Control)sender).Tag));

        }

        /// <summary>
        /// Resets every part of the hover state. It hides the panel, clears the flag so the next
        /// MouseEnter can start again, stops a pending delay and signals any running animation
        /// thread to exit. It also parks the panel at the right edge so the next slide starts
        /// off-screen.
        /// </summary>
        private void HideRollover()
        {
            panelRollOver.Visible = false;
            rollOverVisible = false;
            timerAnimDelay.Enabled = false;
            AnimationCancelled = true;
            panelRollOver.Left = Width;
        }

        /// <summary>
        /// Cell 8 holding "1" marks the selected row and wins. Otherwise a Color stored in cell 0's
        /// Tag is used. If neither applies, BackColor keeps its previous value.
        /// </summary>
        private void SetBackGroundColour()
        {
            if (((UCGridRef != null) & (_RowIndex != -1)))
            {
                if ((UCGridRef.Rows.Count > _RowIndex))
                {
                    if (UCGridRef.Rows[_RowIndex].Cells[0] != null)
                    {
                        if (((UCGridRef.Rows[_RowIndex].Cells[8].Value != null) && (UCGridRef.Rows[_RowIndex].Cells[8].Value.ToString() == "1")))
                        {
                            BackColor = StyleProvider.RowSelectedColour;
                        }
                        else if (UCGridRef.Rows[_RowIndex].Cells[0].Tag != null)
                        {
                            var theColor = (Color)UCGridRef.Rows[_RowIndex].Cells[0].Tag;
                            BackColor = theColor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When durations are switched off in UserControlCommon, the label is emptied and hidden,
        /// whatever value is passed.
        /// </summary>
        public string Duration
        {
            set
            {
                if (UserControlCommon.CallHistory_ShowDuration)
                {
                    lblDuration.Text = value;
                    lblDuration.Visible = true;
                }
                else
                {
                    lblDuration.Text = "";
                    lblDuration.Visible = false;
                }
            }
        }
        public string DateTime
        {
            set
            {
                lblDateTime.Text = value;
            }
        }
        public string ContactNumber
        {
            get
            {
                return lblNumber.Text;
            }
            set
            {
                lblNumber.Text = value;
            }
        }
        public Image ContactImage
        {
            set
            {
                pictureBoxContact.Image = value;
            }
        }
        public Image DirectionImage
        {
            set
            {
                pictureBoxDirection.Image = value;
            }
        }

        /// <summary>
        /// Only a left-button click dials the shown number.
        /// </summary>
        private void lblNumber_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Dial(lblNumber.Text);
            }
        }

        /// <summary>
        /// Only a left-button click opens or creates the contact, through ShowContact.
        /// </summary>
        private void lblName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.ShowContact();
            }
        }
        /// <summary>
        /// Picks the grid device or falls back to the global one. If that device is OFFHOOK, the
        /// number goes to SetupTransfer with "*"; otherwise MakeCall is used. The tray menu view is
        /// reset afterwards in both cases.
        /// </summary>
        private void Dial(string sParams)
        {
            if (!(m_Device is object))
            {
                if (UCClientUi.gDevice.State == "OFFHOOK")
                {
                    ((IDeviceTelephony)UCClientUi.gDevice).SetupTransfer("*", sParams);
                }
                else
                {
                    ((IDeviceTelephony)UCClientUi.gDevice).MakeCall(sParams, "");
                }
            }
            else if (m_Device.State == "OFFHOOK")
            {
                m_Device.SetupTransfer("*", sParams);
            }
            else
            {
                m_Device.MakeCall(sParams, "");
            }
            UCClientUi.gTrayMenu3.ResetView();
        }

        /// <summary>
        /// A row counts as valid when its CallHistoryId, which defaults to the packet's Id when
        /// missing, is non-empty, or when it has a CallerContact sub-packet. For example, a packet
        /// with no CallHistoryId value and Id "42" is valid.
        /// </summary>
        private bool ValidRow()
        {
            if ((_RowIndex != -1))
            {
                var Row = (dbPacket)UCGridRef.Rows[_RowIndex].Tag;
                if ((Row != null))
                {
                    if ((Convert.ToString(Row.get_Value("CallHistoryId", Row.Id)) != "")
                       || Row.get_SubPacket("CallerContact", false) != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Frames the contact image with a light-gray outer line and a white inner line at alpha
        /// 191. Sizes come from the clip rectangle, so a full repaint of the 32x32 box draws the
        /// outer line at 0,0 with width and height 31.
        /// </summary>
        private void pictureBoxContact_Paint(object sender, PaintEventArgs e)
        {
            if (((ValidRow() == true) & (pictureBoxContact.Image != null)))
            {
                var lineBounds1 = new Rectangle(0, 0, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
                var lineBounds2 = new Rectangle(1, 1, e.ClipRectangle.Width - 3, e.ClipRectangle.Height - 3);
                e.Graphics.DrawRectangle(new Pen(Brushes.LightGray, 1f), lineBounds1);
                e.Graphics.DrawRectangle(new Pen(Color.FromArgb(191, Color.White), 1f), lineBounds2);
            }
        }
        /// <summary>
        /// Set as soon as a hover is scheduled, so repeated MouseEnter events from child controls
        /// do not restart the timer until HideRollover clears it.
        /// </summary>
        bool rollOverVisible;
        /// <summary>
        /// The rollover starts only when the parent form is active and the row is valid. It then
        /// waits one 400 ms timer tick.
        /// </summary>
        private void HistoryUserControlEdit_MouseEnter(object sender, EventArgs e)
        {
            if ((rollOverVisible == false))
            {
                if (UserControlCommon.ParentFormActive(this) == true)
                {
                    if (ValidRow())
                    {
                        rollOverVisible = true;
                        timerAnimDelay.Enabled = true;
                    }
                }

            }
        }

        /// <summary>
        /// The panel spans the row height minus one pixel, leaving the bottom border line visible.
        /// Its width is measured from the flow layout's buttons, and it starts at Left = Width,
        /// just outside the right edge.
        /// </summary>
        private void AnimateRollOver()
        {

            rollOverVisible = true;
            panelRollOver.Top = 0;
            panelRollOver.Height = Height - 1;
            panelRollOver.Visible = true;

            // calculate width
            int width = UserControlCommon.GetRolloverWidth(this.rollOverFlowLayout);

            panelRollOver.Width = width;
            panelRollOver.Left = Width;
            AnimationCancelled = false;
            // Replacing AnimationThread makes an earlier thread's loop condition false, so only
            // the newest thread keeps stepping.
            AnimationThread = new Thread(AnimatePanelThread);
            AnimationThread.Start();
        }

        volatile bool AnimationCancelled;
        volatile Thread AnimationThread;
        /// <summary>
        /// Runs on a worker thread, posting one step about every 3 ms until the slide finishes,
        /// HideRollover cancels it, or a newer thread replaces it.
        /// </summary>
        private void AnimatePanelThread()
        {
            while (AnimationCancelled == false && AnimationThread == Thread.CurrentThread)
            {
                Thread.Sleep(3);
                AnimatePanel();
            }
        }

        private delegate void Delegate_AnimatePanel();
        private void AnimatePanel()
        {
            // Layout changes must happen on the UI thread. If BeginInvoke throws
            // InvalidOperationException, the animation is cancelled so the loop ends.
            if (this.InvokeRequired)
            {
                try
                {
                    this.BeginInvoke(new Delegate_AnimatePanel(AnimatePanel));
                }
                catch (InvalidOperationException)
                {
                    AnimationCancelled = true;
                }
                return;
            }
            // Each step moves the panel 4 pixels left until it reaches Width minus its own width,
            // then snaps it there and stops. For example, with Width 322 and a 100-pixel panel,
            // the target is 222, reached after 25 steps; any queued step after that just snaps
            // again.
            int iFinalLeft = Width - panelRollOver.Width;
            if (panelRollOver.Left > iFinalLeft)
            {
                panelRollOver.Left = panelRollOver.Left - 4;
            }
            else
            {
                panelRollOver.Left = iFinalLeft;
                AnimationCancelled = true;
            }
        }

        private void timerAnimDelay_Tick(object sender, EventArgs e)
        {
            // Disabled first so the delay fires once for each scheduled hover.
            timerAnimDelay.Enabled = false;
            AnimateRollOver();
        }

        private void pbCall_Click(object sender, EventArgs e)
        {
            MakeCall();
        }
        private void MakeCall()
        {
            // Dials whatever text the number label holds; Dial decides between MakeCall and
            // SetupTransfer.
            string phoneNumber = lblNumber.Text;
            Dial(phoneNumber);
        }
        /// <summary>
        /// Hands the shown number to TransferBlind with "*", on the grid device or else the global
        /// device.
        /// </summary>
        private void BlindTransfer()
        {
            if (m_Device is null)
            {
                ((IDeviceTelephony)UCClientUi.gDevice).TransferBlind("*", lblNumber.Text);
            }
            else
            {
                m_Device.TransferBlind("*", lblNumber.Text);
            }
        }

        private void pbShowCall_Click(object sender, EventArgs e)
        {
            // Reads CallHistoryId from the bound row's packet and opens that call only when it is
            // non-empty.
            string CallHistoryId = ((Conversions.ToString(((dbPacket)UCGridRef.Rows[_RowIndex].Tag).get_Value("CallHistoryId", null)))).ToString();
            if (CallHistoryId != "")
            {
                UCClientUi.ShowCall(CallHistoryId, this.ParentForm);
            }
        }

        /// <summary>
        /// Tries, in order: the first contact's first action; a presence window for CI or CU
        /// contacts with a ForeignId; a ShowContact action for other contacts with a ForeignId;
        /// and, unless branding forbids it, a CreateContact action from DialTel and DialName.
        /// </summary>
        private void ShowContact()
        {
            
            var Row = (dbPacket)UCGridRef.Rows[_RowIndex].Tag;


            if ((Row != null))
            {
                //Got to be easier to look inside the actions to see if we can send an action
                var ContactsPacket = Row.get_SubPacket("Data", false);
                if (ContactsPacket != null)
                {

                    if (ContactsPacket.Count > 0)
                    {
                        var ActionsPacket = ContactsPacket.get_SubPacket(@"\#1\Actions\#1", false);
                        if ((ActionsPacket != null) && (ActionsPacket.Valid()))
                        {
                            UCClientUi.DeviceAction(Convert.ToString(ActionsPacket.get_Value("Action", null)));
                            return;
                        }
                    }
                }



                dbPacket AContact = Row.get_SubPacket("!Contact", false);
                if ((AContact != null))
                {
                    string pString = "";
                    if ((Strings.Len(AContact.get_Value("ForeignId", null)) > 0) && (((string)AContact.get_Value("ClassType", null) == "CI") | ((string)AContact.get_Value("ClassType", null) == "CU")))
                    {
                        var frm = new frmPresenceItem();

                        // CU opens the window with class USER, and CI opens it with class DEVICE.
                        if ((string)AContact.get_Value("ClassType", "") == "CU")
                        {
                            frm.Class = "USER";

                        }
                        else
                        {
                            frm.Class = "DEVICE";

                        }
                        frm.Id = Convert.ToString(AContact.get_Value("FOREIGNID", null));
                        frm.Show();
                    }
                    else if (AContact != null && Strings.Len(AContact.get_Value("ForeignId", null)) > 0)
                    {
                        // For example, AccountId 7 and ForeignId abc give
                        // "DeviceAction(Action=ShowContact,DeviceId=7,ContactId=abc)".
                        pString = "DeviceAction(Action=ShowContact,DeviceId=" + Row.get_Value("AccountId", null) + ",ContactId=" + AContact.get_Value("ForeignId", null) + ")";
                    }
                    else
                    {
                        // When the internal address book is hidden or read-only, no contact is
                        // created and nothing is sent.
                        if (libBranding.GetBrandingInteger("HideInternalAb") != 0 | libBranding.GetBrandingInteger("ReadOnlyAb") != 0)
                        {
                            return;
                        }
                        pString = "DeviceAction(Action=CreateContact,Tel=" + Row.get_Value("DialTel", null) + ",Town=" + Row.get_Value("DialName", null) + ")";

                    }
                    UCClientUi.DeviceAction(pString);
                }
            }
        }

        private void pbAddContact_Click(object sender, EventArgs e)
        {
            ShowContact(); //This is the same
        }

        /// <summary>
        /// Unselected rows get top and bottom border lines; the selected colour is drawn without
        /// them.
        /// </summary>
        private void HistoryUserControlEdit_Paint(object sender, PaintEventArgs e)
        {
            if (BackColor != StyleProvider.RowSelectedColour)
            {
                e.Graphics.DrawLine(new Pen(StyleProvider.RowBottomBorderColor), new Point(0, ClientRectangle.Height - 1), new Point(ClientRectangle.Width, ClientRectangle.Height - 1));
                e.Graphics.DrawLine(new Pen(StyleProvider.RowTopBorderColor), new Point(0, 0), new Point(ClientRectangle.Width, 0));
            }
        }

        private void HistoryUserControlEdit_MouseLeave(object sender, EventArgs e)
        {
            // MouseLeave also fires when the cursor moves onto a child control, so the panel is
            // hidden only once the cursor is really outside the row.
            if (ClientRectangle.Contains(PointToClient(Control.MousePosition)) == false)
            {
                HideRollover();
            }
        }

        /// <summary>
        /// In grids other than grdRecentCalls, this row becomes the only one with cell 8 set to
        /// "1". Other rows that had the flag are reset to "0" and invalidated so they repaint
        /// unselected. Errors, such as a null grid, are reported through Common.DealError.
        /// </summary>
        private void HistoryUserControlEdit_MouseDown(object sender, MouseEventArgs e)
        {
            // multirow history
            try
            {
            

            if (UCGridRef.Name != "grdRecentCalls")
            {
                this.BackColor = StyleProvider.RowSelectedColour;
                for (int i = 0; i <= UCGridRef.Rows.Count - 1; i++)
                {
                    if ((i != _RowIndex))
                    {
                        if (((UCGridRef.Rows[i].Cells[8].Value != null) && (UCGridRef.Rows[i].Cells[8].Value.ToString() == "1")))
                        {
                            UCGridRef.Rows[i].Cells[8].Value = "0";
                            UCGridRef.InvalidateRow(i);
                        }
                    }
                }
                UCGridRef.Rows[_RowIndex].Cells[8].Value = "1";
                        }
            }
            catch (Exception ex) { Common.DealError(ex.Message + "  @  HistoryUserControlEdit.HistoryUserControlEdit_MouseDown"); }
        }

        private void pbConsult_Click(object sender, EventArgs e)
        {
            // The consult button is shown only in OFFHOOK or HELD. It goes through MakeCall and
            // Dial, so OFFHOOK leads to SetupTransfer and HELD leads to MakeCall.
            MakeCall();
        }

        private void pbTransfer_Click(object sender, EventArgs e)
        {
            // Transfers straight to the row's number through BlindTransfer.
            BlindTransfer();
        }

        private void panelRollOver_Paint(object sender, PaintEventArgs e)
        {
            // Draws a vertical line at the left of the repainted area. It runs from the clip top
            // down to the row's bottom, which is taken from the row's ClientRectangle, not the
            // panel's.
            e.Graphics.DrawLine(new Pen(StyleProvider.RowBottomBorderColor), new Point(e.ClipRectangle.Left, e.ClipRectangle.Top), new Point(e.ClipRectangle.Left, ClientRectangle.Bottom));
        }
    }
}
