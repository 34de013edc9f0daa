/*
 * Shows one contact as a row inside a DataGridView: the name, the number, an availability icon, a
 * status strip, and a panel of action buttons that slides in from the right edge. UCGridRef and
 * RowIndex tie the control to its grid row. The row's dbPacket Tag supplies the contact data, the
 * grid's Tag supplies the telephony device, and the grid's Name picks the context (search results,
 * peer selection, chat participants). Telephony actions go to the row's device, or to
 * UCClientUi.gDevice when there is none. On hover, a 400 ms timer starts a worker thread that
 * slides the panel in through BeginInvoke. Selection is stored as "1" in cell 23 of the grid rows.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using UCClient;
using Application = System.Windows.Forms.Application;
using System.Threading;
using Microsoft.VisualBasic;
using UCClient.Interfaces;

namespace UCClientUI
{
    public partial class PresenceUserControlEdit : UserControl
    {
        /// <summary>
        /// Host grid. Set it before RowIndex, because the RowIndex setter and the rollover methods
        /// index UCGridRef.Rows directly for any index other than -1.
        /// </summary>
        public DataGridView UCGridRef;
        private string _Shortname;
        private string _SearchTerms;
        private bool _DND;
        private DateTime _AvailabilityUntil;
        /// <summary>
        /// -1 means the control is bound to no row, and most handlers then do nothing.
        /// </summary>
        private int _RowIndex;
        private string _State;
        private string _UserState;
        private const int C_TRAYMENU_INSERT = 0xa;  // TrayMenu_Insert
                                                    // Alerting stuff
        private bool _FlashOn;
        private string _AvailableState;
        private string _AgentState;
        /// <summary>
        /// Set as soon as the hover delay starts, not when the panel appears, so repeated
        /// MouseEnter events from child controls do not restart the timer. Only HideRollover clears
        /// it.
        /// </summary>
        private bool rollOverVisible;
        /// <summary>
        /// Volatile because the UI thread writes it (HideRollover, AnimatePanel) while the worker
        /// loop reads it.
        /// </summary>
        private volatile bool AnimationCancelled;
        /// <summary>
        /// The worker loop runs only while it is still the thread stored here, so starting a new
        /// slide makes any older loop exit.
        /// </summary>
        private volatile Thread AnimationThread;
        /// <summary>
        /// LastOtherState and LastLocalState cache the inputs of the last SetRolloverState call. An
        /// unforced call with the same row state and local phone state returns without changing any
        /// button.
        /// </summary>
        private string LastOtherState;
        private string LastLocalState;
        /// <summary>
        /// Read once for all instances from the branding integer HASPRESENCE, with a default of 1.
        /// When it is false, the status strip stays hidden on every row.
        /// </summary>
        public static bool HasPresence = libBranding.GetBrandingInteger("HASPRESENCE", 1) == 1;
        /// <summary>
        /// Shared by all instances. When true, RowIndex and Resize force the name column to fill
        /// the row and the right column to 20 px.
        /// </summary>
        public static bool WidePresence = false;
        /// <summary>
        /// Signature used to marshal AnimatePanel onto the UI thread.
        /// </summary>
        private delegate void Delegate_AnimatePanel();

        /// <summary>
        /// Device comes from the host grid's Tag and is null when there is no grid. If the cast
        /// fails, the error is reported through Common.DealError and null is returned, so callers
        /// fall back to the global device.
        /// </summary>
        private IDeviceTelephony m_Device
        {
            get
            {
                try
                {
                    if (UCGridRef != null)
                    {
                        return (IDeviceTelephony)UCGridRef.Tag;
                    }

                    return null;
                }
                catch (Exception Fault)
                {
                    Common.DealError(Fault.Message + "  @  PresenceUserControlEdit.m_Device");
                    return null;
                }
            }
        }

        // Flicker free double buffering
        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                // Adds the WS_EX_COMPOSITED extended style so the control and its children paint
                // as one buffered surface.
                cp.ExStyle = cp.ExStyle | 0x02000000; // WS_EX_COMPOSITED

                return cp;
            }
        }

        public bool IsUser = true;
        private string _Forward = "";

        /// <summary>
        /// Builds the designer layout, then replaces the designer fonts with StyleProvider ones. It
        /// then wires the row's click, enter and double-click handlers onto its children.
        /// </summary>
        public PresenceUserControlEdit()
        {
            InitializeComponent();

            this.DoubleBuffered = true;

            // Update fonts
            lblName.Font = StyleProvider.PresenceContactFont;
            lblNumber.Font = StyleProvider.PresencePhoneNumberFontSmall;
            lblMessage.Font = StyleProvider.AvaiabilityFont;
            lblAvailableUntil.Font = StyleProvider.AvaiabilityUntilFont;
            lblAvailableUntil.ForeColor = StyleProvider.AvailabilityUntilColor;


            // Apply mouse click to all controls
            foreach (Control topLevelControl in this.Controls)
            {
                // Walks three levels deep, which reaches every designer control, including the
                // rollover buttons inside panelRollOver and rollOverFlowLayout. A click on any of
                // them therefore also selects the row. Some of these controls already get
                // MouseEnter from the designer, so they end up with the handler attached twice.
                topLevelControl.MouseClick += PresenceUserControlEdit_MouseClick;
                topLevelControl.MouseEnter += PresenceUserControlEdit_MouseEnter;
                topLevelControl.MouseDoubleClick += PresenceUserControlEdit_MouseDoubleClick;

                foreach (Control child_level1 in topLevelControl.Controls)
                {
                    child_level1.MouseClick += PresenceUserControlEdit_MouseClick;
                    child_level1.MouseEnter += PresenceUserControlEdit_MouseEnter;
                    child_level1.MouseDoubleClick += PresenceUserControlEdit_MouseDoubleClick;
                    foreach (Control child_level2 in child_level1.Controls)
                    {
                        child_level2.MouseClick += PresenceUserControlEdit_MouseClick;
                        child_level2.MouseEnter += PresenceUserControlEdit_MouseEnter;
                        child_level2.MouseDoubleClick += PresenceUserControlEdit_MouseDoubleClick;
                    }
                }
            }

            // Tooltips are set again here through UCClientUi.QT, replacing the literal tooltip
            // texts set in the designer.
            toolTip1.SetToolTip(pbMakeCall, UCClientUi.QT("Make call")); toolTip1.SetToolTip(pbCallHistory, UCClientUi.QT("Call history"));
            toolTip1.SetToolTip(pbEmail, UCClientUi.QT("Email")); toolTip1.SetToolTip(pbMessage, UCClientUi.QT("Chat"));
            toolTip1.SetToolTip(pbConsult, UCClientUi.QT("Consult")); toolTip1.SetToolTip(pbTransfer, UCClientUi.QT("Transfer")); toolTip1.SetToolTip(pbPickupCall, UCClientUi.QT("Pickup"));
            toolTip1.SetToolTip(pbDeflect, UCClientUi.QT("Deflect" ));
            toolTip1.SetToolTip(pbChatRemoveParticipant, UCClientUi.QT("Remove Participant"));
            toolTip1.SetToolTip(pbShowDetail, UCClientUi.QT("Show detail"));
        }
        /// <summary>
        /// Redraws the status strip with the given flash phase without storing it in _FlashOn. A
        /// later DND, Forward or State change repaints with the stored value instead.
        /// </summary>
        public void UpdateRingHeld(bool Flash)
        {
            UserControlCommon.SetStatusPanel(_State, pnlStatusColor, Flash, DND, _Forward);
        }
        protected override void WndProc(ref Message m)
        {
            const int modifier = 0x0203;
            // A message numbered 0x0210 whose whole wParam equals 0x0203 makes the row dial. The
            // message is still passed to the base handler afterwards.
            if (m.Msg == 0x0210)
            {
                if (m.WParam.ToInt32() == modifier)
                {
                    Dial();
                }
            }

            base.WndProc(ref m);

        }

        public string ContactName
        {
            get { return lblName.Text; }
            set { lblName.Text = value; }
        }

        public string Shortname
        {
            get { return _Shortname; }
            set
            {
                // Sent as the chat Destination by pbMessage_Click.
                _Shortname = value;
            }
        }

        public string SearchTerms
        {
            get { return _SearchTerms; }
            set { _SearchTerms = value; }
        }

        public string Message
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        public bool DND
        {
            get { return _DND; }
            set
            {
                _DND = value;
                // Each change repaints the status strip from the current state, flash phase and
                // forward value.
                UserControlCommon.SetStatusPanel(_State, pnlStatusColor, _FlashOn, DND, _Forward);
            }
        }

        public string Forward
        {
            get { return _Forward; }
            set
            {
                _Forward = value;
                // Same repaint as DND, so the strip always reflects the latest forward value.
                UserControlCommon.SetStatusPanel(_State, pnlStatusColor, _FlashOn, DND, _Forward);
            }
        }

        /// <summary>
        /// Write-only. A time still in the future shows as "Until" plus the time if it falls today
        /// in local time, or plus the date otherwise; a past time clears the label. The comparison
        /// is against DateTime.UtcNow, so the value is treated as UTC.
        /// </summary>
        public DateTime AvailabilityUntil
        {
            set
            {
                _AvailabilityUntil = value;
                if (_AvailabilityUntil >= DateTime.UtcNow)
                {
                    // Example: 15:30 UTC that is 17:30 local today shows the short local time, and
                    // the same time tomorrow shows tomorrow's short date.
                    if (_AvailabilityUntil.ToLocalTime().Date == DateTime.Today.Date)
                    {
                        lblAvailableUntil.Text = "Until " + _AvailabilityUntil.ToLocalTime().ToShortTimeString();
                    }
                    else
                    {
                        lblAvailableUntil.Text = "Until " + _AvailabilityUntil.ToLocalTime().ToShortDateString();
                    }

                }
                else
                {
                    lblAvailableUntil.Text = "";
                }
            }
        }

        /// <summary>
        /// Main binding step: the host calls it after UCGridRef is set. In order it sets the
        /// selection colour, rebuilds the rollover buttons (except in peer selection), sets the
        /// group +/- sign, and applies the CommPilot and wide layouts. It then insets the row for
        /// search results and decides whether the status strip shows.
        /// </summary>
        public int RowIndex
        {
            get { return _RowIndex; }
            set
            {
                _RowIndex = value;

                SetBackGroundColour();

                if (!InSelectPeers)
                {
                    // Set rollover state for this row
                    SetRolloverOptions();
                    // Forced so the cache does not skip the rebuild when this control is reused
                    // for a row whose state matches the previous row. HideRollover then removes
                    // any panel left over from the previous row.
                    SetRolloverState(true);
                    HideRollover();
                }



                // Set +/- sign
                bool isAB = false;
                if (_RowIndex != -1)
                {
                    dbPacket RowTag = (dbPacket)UCGridRef.Rows[_RowIndex].Tag;

                    if (RowTag != null)
                    {
                        // An empty "OpenUser" value marks a row that is not a group header, so the
                        // +/- sign is hidden. "1" means expanded (minus sign), and any other
                        // non-empty value means collapsed (plus sign).
                        if (Convert.ToString(RowTag.get_Value("OpenUser", null)) != "")
                        {
                            pbOpenGroup.Visible = true;
                            if (Convert.ToString(RowTag.get_Value("OpenUser", null)) == "1")
                            {
                                pbOpenGroup.Image = Resources.GetPicture("Minus6");
                            }
                            else
                            {
                                pbOpenGroup.Image = Resources.GetPicture("Plus6");
                            }

                            // Keeps the icon unchanged on hover.
                            pbOpenGroup.RolloverImage = pbOpenGroup.Image;
                        }
                        else
                        {
                            pbOpenGroup.Visible = false;
                        }

                        // Address-book rows ("AB") never show the status strip.
                        isAB = Convert.ToString(RowTag.get_Value("ViewType", null)) == "AB";
                    }
                }

                // Hide things for communications pilot
                picAvailability.Visible = true;

                // CommPilot rows keep only the availability icon; the message and until-time
                // labels are hidden.
                if (UserControlCommon.CommPilotEnabled)
                {
                    lblMessage.Visible = false;
                    lblAvailableUntil.Visible = false;
                    picAvailability.Visible = true;
                }

                if (WidePresence)
                {
                    // Wide format
                    tableLayoutPanel1.ColumnStyles[0].SizeType = SizeType.Percent;
                    tableLayoutPanel1.ColumnStyles[0].Width = 100f;
                    tableLayoutPanel1.ColumnStyles[1].SizeType = SizeType.Absolute;
                    tableLayoutPanel1.ColumnStyles[1].Width = 20f;
                }

                // Search-result rows are shifted 10 px to the right; every other grid uses the
                // designer positions.
                if (InTrayMenuSearchResults)
                {
                    InsetControls();
                }
                else
                {
                    ResetControls();
                }

                // The strip needs a user row that is not an address-book entry, with presence
                // enabled by branding.
                pnlStatusColor.Visible = IsUser && !isAB && HasPresence;
            }
        }

        /// <summary>
        /// Fully cancels hover: it stops a pending delay, stops any running slide, and parks the
        /// panel at the right edge so the next slide starts from outside the row.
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
        /// A row counts as selected only when its cell 23 holds "1"; a missing grid, row or value
        /// falls back to white. On selected non-user rows the picture background is tinted too,
        /// while user photos keep a white background.
        /// </summary>
        private void SetBackGroundColour()
        {
            if (UCGridRef != null && _RowIndex != -1 && UCGridRef.Rows.Count > _RowIndex && UCGridRef.Rows[_RowIndex].Cells[0] != null &&
                UCGridRef.Rows[_RowIndex].Cells[23].Value != null && UCGridRef.Rows[_RowIndex].Cells[23].Value.ToString() == "1")
            {
                this.BackColor = StyleProvider.RowSelectedColour;

                if (IsUser)
                {
                    pictureBoxContact.BackColor = Color.White;
                }
                else
                {
                    pictureBoxContact.BackColor = StyleProvider.RowSelectedColour;
                }
            }
            else
            {
                this.BackColor = Color.White;
                pictureBoxContact.BackColor = Color.White;
            }
        }

        public string ContactNumber
        {
            get { return lblNumber.Text; }
            set
            {
                if (value != null)
                {
                    // Only the first line of a multi-line value is shown. For example, "201" and
                    // "202" separated by a newline display as "201" and dial 201.
                    var numbers = value.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                    if (numbers.Length > 1) // Check for multiple numbers
                    {
                        lblNumber.Text = numbers[0];
                    }
                    else
                    {
                        lblNumber.Text = value;
                    }
                }


                // A null value leaves the label unchanged but still re-picks the call icon. An
                // empty number shows the disabled make-call images.
                if (string.IsNullOrEmpty(lblNumber.Text))
                {
                    pbMakeCall.Image = Resources.GetPicture("TelephonyAction_MakeCall_Disabled");
                    pbMakeCall.RolloverImage = Resources.GetPicture("TelephonyAction_MakeCall_Disabled_Hover");
                }
                else
                {
                    pbMakeCall.Image = Resources.GetPicture("TelephonyAction_MakeCall");
                    pbMakeCall.RolloverImage = Resources.GetPicture("TelephonyAction_MakeCall_Hover");
                }
            }
        }

        public string State
        {
            get { return _State; }
            set
            {

                // Stores the contact's telephony state and repaints the strip. Outside peer
                // selection it refreshes the buttons, which are rebuilt only if this or the local
                // phone state changed.
                _State = value;

                UserControlCommon.SetStatusPanel(_State, pnlStatusColor, _FlashOn, DND, _Forward);

                if (!InSelectPeers)
                {
                    SetRolloverState();
                }
            }
        }

        public string UserState
        {
            get { return _UserState; }
            set
            {
                _UserState = value;
                SetUserState();
            }
        } // Possible values are ONLINE, IDLE or OFFLINE

        /// <summary>
        /// Offsets are exactly 10 px more than in ResetControls (23/56/9 against 13/46/-1).
        /// </summary>
        private void InsetControls()
        {
            pictureBoxContact.Left = 23;
            tableLayoutPanel1.Left = 56;
            pnlStatusColor.Left = 9;

        }

        private void ResetControls()
        {
            pictureBoxContact.Left = 13;
            tableLayoutPanel1.Left = 46;
            pnlStatusColor.Left = 0 - 1;
        }

        public bool FlashOn
        {
            get { return _FlashOn; }
            // Stores the flash phase only; the strip is not repainted until DND, Forward or State
            // is set.
            set
            {
                _FlashOn = value;
            }
        }

        private void SetUserState()
        {
            switch (_UserState)
            {
                case "ONLINE":
                    lblName.Font = StyleProvider.PresenceContactFontBold;
                    break;
                case "IDLE":
                    // IDLE builds a new italic font on each call; any other value than ONLINE or
                    // IDLE uses the regular font.
                    lblName.Font = new System.Drawing.Font(StyleProvider.PresenceContactFont, System.Drawing.FontStyle.Italic);
                    break;
                default:
                    lblName.Font = StyleProvider.PresenceContactFont;
                    break;
            }
        }

        public Image ContactImage
        {
            set { pictureBoxContact.Image = value; }
        }

        private void lblNumber_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button == MouseButtons.Left) // This prevents a fired LinkClicked when a right-click is carried out
            {
                Dial();
            }
        }

        /// <summary>
        /// Looks up the local phone's state: the row device's state first, then the global
        /// device's, then "UNKNOWN" when neither exists.
        /// </summary>
        private string GetLocalState()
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
        /// Does nothing when no number is shown. If the phone in use is off-hook, the number
        /// becomes a transfer or consult target; otherwise a new call is made. Only the
        /// global-device path reduces the number to digits through Common.DigitsOnly; the row
        /// device gets the text as shown. The tray menu view is reset after either path.
        /// </summary>
        private void Dial()
        {
            if (lblNumber.Text != "")
            {
                if (m_Device == null)
                {
                    if (UCClientUi.gDevice.State == "OFFHOOK")
                    {
                        ((IDeviceTelephony)UCClientUi.gDevice).SetupTransfer("*", lblNumber.Text);
                    }
                    else
                    {
                        ((IDeviceTelephony)UCClientUi.gDevice).MakeCall(Common.DigitsOnly(lblNumber.Text, true), "");
                    }
                }
                else
                {
                    if (m_Device.State == "OFFHOOK")
                    {
                        m_Device.SetupTransfer("*", lblNumber.Text);
                    }
                    else
                    {
                        m_Device.MakeCall(lblNumber.Text, "");
                    }
                }

                UCClientUi.gTrayMenu3.ResetView();
            }
        }

        /// <summary>
        /// Transfers at once to the shown number, using the row device or else the global device.
        /// </summary>
        private void BlindTransfer()
        {
            if (m_Device == null)
            {
                ((IDeviceTelephony)UCClientUi.gDevice).TransferBlind("*", lblNumber.Text);
            }
            else
            {
                m_Device.TransferBlind("*", lblNumber.Text);
            }

        }

        /// <summary>
        /// Sends the ringing call on to the shown number, using the same device choice as
        /// BlindTransfer.
        /// </summary>
        private void Deflect()
        {
            if (m_Device == null)
            {
                ((IDeviceTelephony)UCClientUi.gDevice).Deflect("*", lblNumber.Text);
            }
            else
            {
                m_Device.Deflect("*", lblNumber.Text);
            }

        }

        /// <summary>
        /// Set Availability State
        /// </summary>
        public string AvailableState
        {
            set
            {
                // With CommPilot on, only five values and the empty string change the icon, and
                // any other value leaves the previous image. Without CommPilot, any unlisted value
                // shows a blank icon.
                _AvailableState = value;

                if (UserControlCommon.CommPilotEnabled)
                {
                    switch (Strings.UCase(_AvailableState))
                    {
                        case "AVAILABLE":
                            picAvailability.Image = libBranding.GetBrandingImage("CommPilot_Available16");
                            break;
                        case "BUSY":
                            picAvailability.Image = libBranding.GetBrandingImage("CommPilot_Busy16");
                            break;
                        case "AWAY": // Communication pilot "Out of Office" is passed down here as "AWAY"
                            picAvailability.Image = libBranding.GetBrandingImage("CommPilot_OutOfOffice16");
                            break;
                        case "UNAVAILABLE":
                            picAvailability.Image = libBranding.GetBrandingImage("CommPilot_Unavailable16");
                            break;
                        case "NONE":
                            picAvailability.Image = libBranding.GetBrandingImage("CommPilot_None16");
                            break;
                        case "":
                            picAvailability.Image = Resources.resBlank;
                            break;
                    }
                    return;
                }

                switch (Strings.UCase(_AvailableState))
                {
                    case "AWAY":
                        picAvailability.Image = Properties.Resources.Availability_Away16;
                        break;
                    case "BUSY":
                        picAvailability.Image = Properties.Resources.Availability_Busy16;
                        break;
                    case "BREAK":
                        picAvailability.Image = Properties.Resources.Availability_Break16;
                        break;
                    case "HOLIDAY":
                        picAvailability.Image = Properties.Resources.Availability_Holiday16;
                        break;
                    case "IDLE":
                        picAvailability.Image = Properties.Resources.Availability_Idle16;
                        break;
                    case "NOTWORKTIME":
                        picAvailability.Image = Properties.Resources.Availability_NotWorktime16;
                        break;
                    case "TRAVELING":
                        picAvailability.Image = Properties.Resources.Availability_Traveling16;
                        break;
                    case "UNAVAILABLE":
                        picAvailability.Image = Properties.Resources.Availability_Unavailable16;
                        break;
                    case "WEBINAR":
                        picAvailability.Image = Properties.Resources.Availability_Webinar16;
                        break;
                    case "AVAILABLE":
                        picAvailability.Image = Properties.Resources.Availability_Available16;
                        break;
                    case "NONE":
                        picAvailability.Image = Resources.resBlank;
                        break;
                    default:
                        picAvailability.Image = Resources.resBlank;
                        break;
                }
            }

        }

        /// <summary>
        /// Set Agent State
        /// </summary>
        public string AgentState
        {
            set
            {
                // Writes to the same picAvailability as AvailableState, so the icon shows
                // whichever of the two setters ran last. Unknown agent states show a blank icon.
                _AgentState = value;

                switch (Strings.UCase(_AgentState))
                {
                    case "AVAILABLE":
                        picAvailability.Image = libBranding.GetBrandingImage("Available32");
                        break;
                    case "BREAK":
                        picAvailability.Image = libBranding.GetBrandingImage("Break32");
                        break;
                    case "BUSY":
                        picAvailability.Image = libBranding.GetBrandingImage("Busy32");
                        break;
                    case "LOGGEDOUT":
                        picAvailability.Image = libBranding.GetBrandingImage("LoggedOut32");
                        break;
                    case "WRAPUP":
                        picAvailability.Image = libBranding.GetBrandingImage("Wrapup32");
                        break;
                    default:
                        picAvailability.Image = Resources.resBlank;
                        break;
                }

            }
        }

        private void pictureBoxContact_Paint(object sender, PaintEventArgs e)
        {
            // The border is drawn only for user rows with a real photo, not a blank one.
            // Rectangles come from the clip size: a full 32x32 repaint gives an outer 0,0,31,31
            // and an inner 1,1,29,29, drawn in 75% opaque white.
            if (IsUser && pictureBoxContact.Image != null && pictureBoxContact.Image != Resources.resBlank)
            {
                pictureBoxContact.BackColor = Color.White;
                var outerBorderRect = new Rectangle(0, 0, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
                var innerBorderRect = new Rectangle(1, 1, e.ClipRectangle.Width - 3, e.ClipRectangle.Height - 3);

                // Outer border
                if (_State == "NOMONITOR")
                {
                    // NOMONITOR contacts get a darker outer border than monitored ones.
                    e.Graphics.DrawRectangle(new Pen(Brushes.DarkGray, 1), outerBorderRect);
                }
                else
                {
                    e.Graphics.DrawRectangle(new Pen(Brushes.LightGray, 1), outerBorderRect);
                }

                // Inner border
                e.Graphics.DrawRectangle(new Pen(Color.FromArgb(191, (Color.White)), 1), innerBorderRect);
            }
        }

        /// <summary>
        /// Picks column widths from the context and the row width. For example, a 420 px row
        /// outside search results splits 50/50, while a 280 px row gives the name column everything
        /// except a 20 px right column. Search results fix the name column at 189 px and leave the
        /// right column unchanged.
        /// </summary>
        private void PresenceUserControlEdit_Resize(object sender, EventArgs e)
        {
            // Wide band?
            if (!WidePresence)
            {
                // Reduce sizes
                if (InTrayMenuSearchResults)
                {
                    tableLayoutPanel1.ColumnStyles[0].SizeType = SizeType.Absolute;
                    tableLayoutPanel1.ColumnStyles[0].Width = 189f;
                }
                else if (Width > 300)
                {
                    tableLayoutPanel1.ColumnStyles[0].SizeType = SizeType.Percent;
                    tableLayoutPanel1.ColumnStyles[0].Width = 50f;
                    tableLayoutPanel1.ColumnStyles[1].SizeType = SizeType.Percent;
                    tableLayoutPanel1.ColumnStyles[1].Width = 50f;
                }
                else
                {
                    tableLayoutPanel1.ColumnStyles[0].SizeType = SizeType.Percent;
                    tableLayoutPanel1.ColumnStyles[0].Width = 100f;
                    tableLayoutPanel1.ColumnStyles[1].SizeType = SizeType.Absolute;
                    tableLayoutPanel1.ColumnStyles[1].Width = 20f;
                }
            }
            else
            {
                // Wide format
                tableLayoutPanel1.ColumnStyles[0].SizeType = SizeType.Percent;
                tableLayoutPanel1.ColumnStyles[0].Width = 100f;
                tableLayoutPanel1.ColumnStyles[1].SizeType = SizeType.Absolute;
                tableLayoutPanel1.ColumnStyles[1].Width = 20f;
            }
        }

        private bool InTrayMenuSearchResults
        {
            // Search-result, peer-selection and chat-participant contexts are recognised only by
            // the host grid's Name.
            get { return UCGridRef != null && UCGridRef.Name == "grdSearchResults"; }
        }

        private bool InSelectPeers
        {
            get { return UCGridRef != null && UCGridRef.Name == "grdPeerResults"; }
        }

        private bool InChatParticipants
        {
            get { return UCGridRef != null && UCGridRef.Name == "grdChatParticipants"; }
        }

        private void PresenceUserControlEdit_Paint(object sender, PaintEventArgs e)
        {
            // Search results hide the status column. Other rows draw the top border only when not
            // selected, so a selected row has no line between it and the row above, and always
            // draw the bottom border.
            if (!InTrayMenuSearchResults)
            {
                panelRightColumn.Visible = true;

                if (BackColor != StyleProvider.RowSelectedColour)
                {
                    e.Graphics.DrawLine(new Pen(StyleProvider.RowTopBorderColor), new Point(0, 0), new Point
                                                                (ClientRectangle.Width, 0));
                }

                e.Graphics.DrawLine(new Pen(StyleProvider.RowBottomBorderColor),
                                    new Point(0, ClientRectangle.Height - 1), new Point
                                       (ClientRectangle.Width, ClientRectangle.Height - 1));
            }
            else
            {
                panelRightColumn.Visible = false;
            }
        }

        /// <summary>
        /// The panel width comes from the buttons currently visible in rollOverFlowLayout, so
        /// SetRolloverState must have run first. Each call starts a new thread, which the shared
        /// AnimationCancelled flag or the next call's thread stops.
        /// </summary>
        private void AnimateRollOver()
        {
            // Move panel into position
            panelRollOver.Top = 0;
            panelRollOver.Height = Height;
            rollOverVisible = true;
            panelRollOver.Visible = true;

            // Get width
            int pWidth = UserControlCommon.GetRolloverWidth(rollOverFlowLayout);
            panelRollOver.Width = pWidth;
            // Starts fully outside the right edge, and AnimatePanel slides it left from here.
            panelRollOver.Left = Width;

            // Animate
            AnimationCancelled = false;
            // Replacing the stored thread makes any older loop fail its identity check and stop.
            AnimationThread = new Thread(AnimatePanelThread);
            AnimationThread.Start();
        }

        /// <summary>
        /// Worker loop that calls AnimatePanel about every 3 ms until AnimationCancelled is set,
        /// either by AnimatePanel reaching its end or by HideRollover, or a newer slide starts.
        /// Each call only queues work on the UI thread through BeginInvoke, so several steps may
        /// be pending at once.
        /// </summary>
        private void AnimatePanelThread()
        {
            while (!AnimationCancelled && AnimationThread == Thread.CurrentThread)
            {
                Thread.Sleep(3);
                AnimatePanel();
            }
        }

        /// <summary>
        /// Called from the worker, it only queues itself on the UI thread. An
        /// InvalidOperationException from BeginInvoke stops the slide. On the UI thread, each call
        /// moves the panel 4 px left until it reaches Width minus the panel width.
        /// </summary>
        private void AnimatePanel()
        {
            if (InvokeRequired)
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

            // Calculate end marker - where to stop sliding in
            int end = Width - panelRollOver.Width;
            // Example: a 420 px row with a 120 px panel gives an end of 300. Starting at 420, that
            // takes 30 steps of 4 px, and the last step sets Left exactly to 300 and stops the
            // slide.
            if (panelRollOver.Left > end)
            {
                panelRollOver.Left = panelRollOver.Left - 4;
            }
            else
            {
                panelRollOver.Left = end;
                AnimationCancelled = true;
            }
        }

        private void timerAnimDelay_Tick(object sender, EventArgs e)
        {
            // One-shot: the 400 ms delay fires once per hover.
            timerAnimDelay.Enabled = false;
            AnimateRollOver();
        }

        private void PresenceUserControlEdit_MouseEnter(object sender, EventArgs e)
        {
            // Every child's MouseEnter lands here. The button set is refreshed (cached), and the
            // delay starts only if no slide is pending or shown and the parent form is active.
            if (!InSelectPeers)
            {
                SetRolloverState();

                if (!rollOverVisible && UserControlCommon.ParentFormActive(this))
                {
                    rollOverVisible = true;
                    timerAnimDelay.Enabled = true;
                }
            }
        }

        private void PresenceUserControlEdit_MouseLeave(object sender, EventArgs e)
        {
            // Entering a child control also raises MouseLeave on the row, so the rollover is
            // hidden only when the cursor is really outside the row's client area. Peer selection
            // never hides it.
            if (!ClientRectangle.Contains(PointToClient(MousePosition))
                && !InSelectPeers)
            {
                HideRollover();
            }
        }

        private void panelRollOver_Paint(object sender, PaintEventArgs e)
        {
            // Border
            e.Graphics.DrawLine(new Pen(StyleProvider.RowBottomBorderColor),
                                new Point(e.ClipRectangle.Left, e.ClipRectangle.Top), new Point
                                   (e.ClipRectangle.Left, ClientRectangle.Bottom));

            if (InTrayMenuSearchResults)
            {
                e.Graphics.DrawLine(new Pen(StyleProvider.RowBottomBorderColor),
                                   new Point(0, 0), new Point
                                       (ClientRectangle.Width, 0));
            }

            e.Graphics.DrawLine(new Pen(StyleProvider.RowBottomBorderColor),
                                    new Point(0, ClientRectangle.Height - 1), new Point
                                       (ClientRectangle.Width, ClientRectangle.Height - 1));
        }

        private bool ValidRow()
        {
            // Checks only the index range; UCGridRef must not be null.
            return _RowIndex != -1
                && _RowIndex < UCGridRef.Rows.Count;
        }

        /// <summary>
        /// Rebuilds the call-action buttons from the contact's "State", the local phone state,
        /// capability flags in UserControlCommon.Caps and session policies. Only one of the pickup,
        /// DP-transfer or deflect branches runs. Then consult/transfer or make-call is chosen from
        /// the local state, and call buttons are hidden for users without the "Control" policy. It
        /// finishes with history and chat.
        /// </summary>
        private void SetRolloverState(bool Force = false)
        {
            if (ValidRow())
            {
                string LocalPhoneState = GetLocalState().ToUpper();
                dbPacket xRow = (dbPacket)UCGridRef.Rows[_RowIndex].Tag;

                if (xRow != null)
                {
                    String OtherState = Convert.ToString(xRow.get_Value("State", null));
                    // Skips the rebuild when nothing relevant changed, unless Force is set.
                    if (OtherState == LastOtherState && LocalPhoneState == LastLocalState && !Force) { return; }
                    LastOtherState = OtherState;
                    LastLocalState = LocalPhoneState;

                    // Every call button starts hidden, so a button is shown only when a branch
                    // below turns it on.
                    pbMakeCall.Visible = false;
                    pbPickupCall.Visible = false;
                    pbTransfer.Visible = false;
                    pbConsult.Visible = false;
                    pbDeflect.Visible = false;

                    if (OtherState == "RINGING")
                    {
                        bool isPickupFirst = Common.IsTrue(Convert.ToString(UserControlCommon.Caps.get_Value("PickupFirst", "0")));
                        bool isPickup = Common.IsTrue(Convert.ToString(UserControlCommon.Caps.get_Value("Pickup", "1")));
                        bool userPickup = UCClientUi.gSession.HasPolicy("Pickup");
                        // Pickup needs the user's "Pickup" policy, plus either the Pickup
                        // capability (default "1") or PickupFirst without first-party-only mode.
                        // With default capabilities, only the policy decides.
                        pbPickupCall.Visible = (((!UserControlCommon.FirstPartyOnly & isPickupFirst) | isPickup) && userPickup);
                    }
                    else if (OtherState == "HELD" && Common.IsTrue(Convert.ToString(UserControlCommon.Caps.get_Value("PickupHold", "0"))))
                    {

                        pbPickupCall.Visible = (!UserControlCommon.FirstPartyOnly && Common.IsTrue(Convert.ToString(UserControlCommon.Caps.get_Value("Pickup", "1"))));
                        if (UCClientUi.gSession != null)
                        {
                            // With a session, the policy alone decides, replacing the capability
                            // result above.
                            pbPickupCall.Visible = UCClientUi.gSession.HasPolicy("Pickup");
                        }
                    }
                    //If this is a draggrid call action, I CAN transfer calls!
                    else if (Convert.ToString(xRow.get_Value("ClassType", null)) == "DP")
                    {
                        // For DP rows the transfer button depends only on the local phone being
                        // off-hook; the block below may then override it.
                        pbTransfer.Visible = (LocalPhoneState == "OFFHOOK");
                    }
                    // Deflect while the local phone is ringing
                    else if (LocalPhoneState == "RINGING")
                    {
                        pbDeflect.Visible = true;
                        if (UCClientUi.gSession != null)
                        {
                            // With a session, deflect follows the "Pickup" policy.
                            pbDeflect.Visible = UCClientUi.gSession.HasPolicy("Pickup");
                        }
                    }

                    // A local call in progress offers consult (not on "Contact" rows) and
                    // transfer, each gated by its capability defaulting to "1"; an idle phone
                    // offers make-call instead.
                    if (LocalPhoneState == "HELD" | LocalPhoneState == "OFFHOOK")
                    {
                        bool isShowContClass = false;
                        isShowContClass = xRow.Name == "Contact";

                        pbConsult.Visible = !isShowContClass && Common.IsTrue(Convert.ToString(UserControlCommon.Caps.get_Value("Consult", "1")));
                        // Overrides any earlier transfer decision whenever the local phone is held
                        // or off-hook.
                        pbTransfer.Visible = Common.IsTrue(Convert.ToString(UserControlCommon.Caps.get_Value("Transfer", "1")));
                    }
                    else
                    {
                        // Show make call
                        pbMakeCall.Visible = true;
                    }

                    // Key hardware states to this
                    if (UCClientUi.gSession != null &&
                        !UCClientUi.gSession.HasPolicy("Control")) //user is not an agent
                    {
                        // Deflect is not in this list, so it can stay visible for users without
                        // "Control".
                        pbMakeCall.Visible = false; // Hide everything
                        pbPickupCall.Visible = false; //We don't want to pick up calls!
                        pbTransfer.Visible = false;
                        pbConsult.Visible = false;
                    }

                    // CallHistory (kept for the policy checks below: the button's Visible reads false
                    // while the rollover panel holding it is hidden)
                    bool bHistory = ((!UserControlCommon.Basic) & (Microsoft.VisualBasic.Strings.Len(xRow.get_Value(@"Federation\Domain", null)) == 0));
                    // History is allowed only outside basic mode and for rows with no federation
                    // domain.
                    pbCallHistory.Visible = bHistory;
                    bool isUser = false;
                    // Same Tag object as xRow.
                    dbPacket dataUser = (dbPacket)UCGridRef.Rows[_RowIndex].Tag;
                    if (dataUser != null)
                    {
                        if (Convert.ToString(dataUser.get_Attribute("Type", null)) == "USER")
                            isUser = true;
                    }

                    // Disable Chat for Users
                    bool noUsers = Common.IsTrue(libBranding.GetBrandingText("NoUsers", "0"));
                    // The NoUsers branding flag makes chat available only on DEVICE rows; user
                    // rows get chat through isUser.
                    noUsers = noUsers && (Convert.ToString(dataUser.get_Attribute("Type", null)) == "DEVICE");

                    pbMessage.Visible = (UserControlCommon.Presence_ChatEnabled && (isUser || noUsers));

                    // Policy checks
                    if (UCClientUi.gSession != null)
                    {
                        // History additionally needs the "OtherHistory" policy, extended support,
                        // a signed-in user and a row that is not private.
                        pbCallHistory.Visible = bHistory && UCClientUi.gSession.HasPolicy("OtherHistory") && (UserControlCommon.ExtendedSupport && UCClientUi.gSession.User != null) && Common.IsFalse(Convert.ToString(xRow.get_Value("Privacy", "0")));
                        String classType = Convert.ToString(xRow.get_Value("ClassType", null));
                        // Rows of class DT, DG, DS or DP never get chat or history.
                        if (classType == "DT" || classType == "DG" || classType == "DS" || classType == "DP")
                        {
                            pbMessage.Visible = false;
                            pbCallHistory.Visible = false;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Sets the buttons that depend on the row data rather than the call state. It runs once
        /// per RowIndex change, before SetRolloverState, which can later override history and chat.
        /// </summary>
        private void SetRolloverOptions()
        {
            if (_RowIndex != -1)
            {
                bool isUser = false;
                dbPacket xRow = (dbPacket)UCGridRef.Rows[_RowIndex].Tag;

                if (xRow != null)
                {
                    // Chat and Email
                    bool noUsers = Common.IsTrue(libBranding.GetBrandingText("NoUsers", "0"));
                    bool iContactCapability = false;
                    string strClass = "";
                    pbEmail.Visible = iContactCapability && (Strings.UCase(strClass) != "DEVICE" || noUsers) && Convert.ToString(xRow.get_Value("Email", null)).Length > 0;
                    if (Convert.ToString(xRow.get_Attribute("Type", null)) == "USER")
                        isUser = true;
                }

                // Call history and chat only for users
                pbCallHistory.Visible = UserControlCommon.Presence_HistoryEnabled;
                // Chat here is limited to USER rows.
                pbMessage.Visible = UserControlCommon.Presence_ChatEnabled && isUser;
                if (InChatParticipants)
                {
                    // In the chat-participant list, removal depends on the row's "CanRemove"
                    // value, and the detail button is hidden.
                    pbChatRemoveParticipant.Visible = Common.IsTrue(xRow.get_Value("CanRemove", false));
                    pbShowDetail.Visible = false;
                }
            }
        }

        #region Rollover events

        private void pbCall_Click(object sender, EventArgs e)
        {
            this.Dial();
        }

        /// <summary>
        /// Opens a new chat with this contact through the tray menu's "NewMessage" action, using
        /// the short name as destination and the shown name as its label.
        /// </summary>
        private void pbMessage_Click(object sender, EventArgs e)
        {
            // User clicks message
            UCClient.dbPacket data = new UCClient.dbPacket();
            data.set_Value("Destination", null, this._Shortname);
            data.set_Value("DestinationName", null, this.lblName.Text);
            UCClientUi.gTrayMenu3.RaiseAction("NewMessage", data);
        }

        private void pbEmail_Click(object sender, EventArgs e)
        {
            if (_RowIndex != -1)
            {
                // User clicks email
                dbPacket xRow = (dbPacket)UCGridRef.Rows[_RowIndex].Tag;

                if (xRow != null)
                {
                    // Hands a mailto address built from the row's "Email" value to the shell.
                    Process.Start("mailto:" + Convert.ToString(xRow.get_Value("Email", null)));
                }
            }
        }

        /// <summary>
        /// Opens another contact's call history. The "User:" or "Device:" prefix is removed from
        /// the row's Id, and the remaining id is stored in the row packet under a filter key
        /// matching the row type. Unknown types raise nothing.
        /// </summary>
        private void pbCallHistory_Click(object sender, EventArgs e)
        {
           
            if (_RowIndex != -1)
            {
                dbPacket xRow = (dbPacket)UCGridRef.Rows[_RowIndex].Tag;

                if (xRow != null)
                {
                    string id = Convert.ToString(xRow.get_Value("Id", null));
                    if (Strings.InStr(id, "User:", CompareMethod.Text) > 0)
                        id = Strings.Mid(id, Strings.InStr(id + "User:", "User:", CompareMethod.Text) + 5);
                    if (Strings.InStr(id, "Device:", CompareMethod.Text) > 0)
                        id = Strings.Mid(id, Strings.InStr(id + "Device:", "Device:", CompareMethod.Text) + 7);

                    string Type;
                    Type = Strings.UCase(xRow.get_Attribute("Type", null));
                    if (Type == "DEVICE" || Type == "DEVUC.DEVICE")
                    {
                        xRow.set_Value("Filter\\DeviceId", null, id);
                    }
                    else if (Type == "USER" || Type == "DEVUC.USER")
                        xRow.set_Value("Filter\\UserId", null, id);
                    else
                        return;

                    // The action text has the form "OtherHistory(,Name=<name>)" and carries the
                    // row packet with the filter just added.
                    UCClientUi.gTrayMenu3.RaiseAction("OtherHistory(" + ",Name=" + Convert.ToString(xRow.get_Value("Name", null)) + ")", xRow);

                }
            }
        }

        /// <summary>
        /// Marks this row as the only selected one: other rows holding "1" in cell 23 are reset to
        /// "0" and repainted. This row is recoloured directly, and its own cell is set last.
        /// </summary>
        private void PresenceUserControlEdit_MouseClick(object sender, MouseEventArgs e)
        {
            if (_RowIndex != -1)
            {
                this.BackColor = StyleProvider.RowSelectedColour;
                if (IsUser)
                {
                    pictureBoxContact.BackColor = Color.White;
                }
                else
                {
                    pictureBoxContact.BackColor = StyleProvider.RowSelectedColour;
                }

                // Need to de-select all other rows
                for (int i = 0; i <= UCGridRef.Rows.Count - 1; i++)
                {
                    if (i != _RowIndex)
                    {
                        if (UCGridRef.Rows[i].Cells[23].Value != null && UCGridRef.Rows[i].Cells[23].Value.ToString() == "1")
                        {
                            UCGridRef.Rows[i].Cells[23].Value = "0";
                            UCGridRef.InvalidateRow(i);
                        }
                    }
                }

                UCGridRef.Rows[_RowIndex].Cells[23].Value = "1";



            }
        }

        private void pbTransfer_Click(object sender, EventArgs e)
        {
            this.BlindTransfer();
        }

        private void pbDeflect_Click(object sender, EventArgs e)
        {
            this.Deflect();
        }

        /// <summary>
        /// Consult reuses Dial, which sets up a transfer when the local phone is already off-hook.
        /// </summary>
        private void pbConsult_Click(object sender, EventArgs e)
        {
            this.Dial();
        }
        #endregion


        private void PresenceUserControlEdit_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Dial();
        }

        private void pbPickupCall_Click(object sender, EventArgs e)
        {
            PickupCall();
        }


        /// <summary>
        /// Decides whether the ringing number is this user's own phone. It compares the shown
        /// number with the session user's "CurrentTel", or without a session with the device data's
        /// "ShortName". Any error during the check is ignored, so the call is treated as someone
        /// else's. An own call is answered; otherwise the call is picked up from the shown number.
        /// </summary>
        private void PickupCall()
        {
            bool iCall = false;//Used with Pickup to see if it's my phone that rings
            try
            {
                if (UCClientUi.gSession != null && UCClientUi.gSession.User != null)
                {
                    iCall = Convert.ToString(UCClientUi.gSession.User.get_Value("CurrentTel", null)) == lblNumber.Text;
                }
                else
                {
                    dbPacket data = (dbPacket)((IDeviceTelephony)UCClientUi.gDevice).GetProperty("Data");
                    if (data != null)
                    {
                        iCall = Convert.ToString(data.get_Value("ShortName", null)) == lblNumber.Text;
                    }
                }
            }
            catch (Exception)
            {
            }

            if (!iCall)
            {
                if (m_Device == null)
                {
                    ((IDeviceTelephony)UCClientUi.gDevice).Pickup(lblNumber.Text);
                }
                else
                {
                    m_Device.Pickup(lblNumber.Text);
                }
            }
            else //This is a call to this phone. just pick it up.
            {
                if (m_Device == null)
                {
                    ((IDeviceTelephony)UCClientUi.gDevice).Answer("*");
                }
                else
                {
                    m_Device.Answer("*");
                }
            }
        }


        /// <summary>
        /// Users, devices and peers open a frmPresenceItem with the upper-cased type (default
        /// "Device") and an id taken from a three-part Id. For example, "a:b:c" gives "c", while
        /// "x:y" is kept whole. Other rows go to ShowAction.
        /// </summary>
        private void pbShowDetail_Click(object sender, EventArgs e)
        {
            dbPacket xRow = (dbPacket)UCGridRef.Rows[_RowIndex].Tag;
            if (xRow != null)
            {
                string Type = Strings.UCase(Convert.ToString(xRow.get_Attribute("Type", "")));
                string viewType = Strings.UCase(Convert.ToString(xRow.get_Value("ViewType", null)));

                if (Type == "USER" || Type == "DEVICE" || viewType == "DEVICE" || viewType == "USER" || xRow.Name == "Peer")
                {
                    // Show detail (Class and ID)
                    frmPresenceItem r = new frmPresenceItem();
                    r.Class = Strings.UCase(xRow.get_Attribute("Type", "Device"));


                    string id = Convert.ToString(xRow.get_Value("Id", null));
                    if (id.Contains(":"))
                    {
                        string[] idSplit = id.Split(':');
                        if (idSplit.Length == 3)
                        {
                            id = idSplit[2];
                        }
                    }

                    r.Id = id;
                    r.Show();
                }
                else
                {
                    // Show Contact Database Contact
                    // Show call history details email chat
                    ShowAction(xRow);
                }
            }
        }

        /// <summary>
        /// Asks the contact source device named by "DeviceId" to show the contact, passing the
        /// row's Id as the address. An empty Id returns without a message; a missing DeviceId or
        /// unknown device shows "Could not show contact".
        /// </summary>
        private void ShowAction(dbPacket xRow)
        {
            string deviceId = Convert.ToString(xRow.get_Value("DeviceId", null));
            string emailAddress = Convert.ToString(xRow.get_Value("Id", null));
            if (Strings.Len(emailAddress) == 0) return;

            IDeviceContacts xDevice = null;
            if (Strings.Len(deviceId) == 0)
            {
                Interaction.MsgBox(UCClientUi.QT("Could not show contact"), MsgBoxStyle.OkOnly);
                return;
            }

            xDevice = (IDeviceContacts)AccountManagementGlobal.GetDevice(deviceId);

            if (xDevice == null)
            {
                Interaction.MsgBox(UCClientUi.QT("Could not show contact"), MsgBoxStyle.OkOnly);
                return;
            }

            xDevice.DoAction("ShowContact", emailAddress, xRow);

        }

        /// <summary>
        /// Toggles a group header between "1" (open) and "0" and updates the sign. It also keeps
        /// PresenceList3.OpenUser as a comma-delimited list of open short names before expanding or
        /// collapsing the grid rows.
        /// </summary>
        private void pbOpenGroup_Click(object sender, EventArgs e)
        {
            dbPacket xRow = (dbPacket)UCGridRef.Rows[_RowIndex].Tag;
            bool Value = false;

            if (xRow != null)
            {
                xRow.set_Value("OpenUser", null, Convert.ToString(xRow.get_Value("OpenUser", null)) == "1" ? "0" : "1");

                // Set image
                if (Convert.ToString(xRow.get_Value("OpenUser", null)) == "1")
                {
                    pbOpenGroup.Image = Resources.GetPicture("Minus6");
                }
                else
                {
                    pbOpenGroup.Image = Resources.GetPicture("Plus6");
                }

                pbOpenGroup.RolloverImage = pbOpenGroup.Image;

                Value = Common.IsTrue(Convert.ToString(xRow.get_Value("OpenUser", null)));
                // Removes ",name," by replacing it with ",", then appends "name," when opening.
                // For example, ",a,b," with c opened becomes ",a,b,c,", and closing b then gives
                // ",a,c,".
                PresenceList3.OpenUser = Strings.Replace(PresenceList3.OpenUser, "," + Convert.ToString(xRow.get_Value("ShortName", null)) + ",", ",", 1, -1, CompareMethod.Binary) + (Value ? Convert.ToString(xRow.get_Value("ShortName", null)) + "," : "");
                UCClientUi.GridRowsOpenCloseCombined(UCGridRef, _RowIndex, Value);
            }
        }

        private void pbChatRemoveParticipant_Click(object sender, EventArgs e)
        {
            // Chat removal expects the grid's device to support chat.
            IDeviceChat dvDevice = (IDeviceChat)m_Device;
            if (UCGridRef != null)
            {
                // The conversation id is kept in the Tag of the row's first cell, and the
                // participant id in the row packet's "Id".
                string conversationId = (string)UCGridRef.Rows[_RowIndex].Cells[0].Tag;
                string id = Convert.ToString(((dbPacket)UCGridRef.Rows[_RowIndex].Tag).get_Value("Id", null));

                dbResult dbRes = dvDevice.RemoveThread3(conversationId, id);
                // A failed result or zero affected rows shows an error and keeps the row;
                // otherwise the row is removed from the grid.
                if (!dbRes.Success || ((dbRes.get_Value("RowsAffected", null))).ToString() == "0")
                {
                    MessageBox.Show("Failed to remove participant.");
                }
                else if (_RowIndex != -1)
                {
                    UCGridRef.Rows.RemoveAt(_RowIndex);
                }
            }
        }
    }
}
