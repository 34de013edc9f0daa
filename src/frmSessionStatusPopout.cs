/*
 * Shows a borderless pop-out in which the user views and changes a telephony device's presence
 * settings: availability profile, absence text, an end date and time, call forwarding and
 * do-not-disturb. The constructor adjusts the layout and icons for first-party, CommPilot or
 * first-party-only use, fills the date and time combos, then calls Redraw. Redraw reads the
 * device's "Data" packet into the controls; it runs again each time the form becomes visible and
 * on ACCOUNTUPDATE device events. Edits go back through the device's SetProperty and Feature
 * calls, and profile icons raise actions through UCClientUi.RaiseAction. Losing activation hides
 * the form rather than closing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using UCClient;
using UCClientUI.Properties;

namespace UCClientUI
{
    /// <summary>
    /// The form must be given a device before Redraw runs, because Redraw and the setters call into
    /// m_Device without a null check.
    /// </summary>
    public class frmSessionStatusPopout : Form
    {
#region Ctor & Dctor

        /// <summary>
        /// When true, the message and until rows are hidden, the form is shortened, and the paint
        /// handler skips the lower separator line.
        /// </summary>
        bool m_FirstParty;
        /// <summary>
        /// Local copy of the device's DND state; Redraw reloads it from "DndState" and pbDND_Click
        /// flips it before sending the new value.
        /// </summary>
        bool DND;
        /// <summary>
        /// Not reassigned anywhere in this class, so profile clicks, DND toggles and forward edits
        /// all hide the form.
        /// </summary>
        bool CloseOnFeature = true;
        /// <summary>
        /// Replaced on every Redraw by the device's "Data" packet, or by an empty packet when the
        /// device returns null, so later lookups fall back to their defaults.
        /// </summary>
        UCClient.dbPacket m_Settings = new UCClient.dbPacket();

        private UCClient.Interfaces.IDeviceTelephony m_DeviceInstance;

        /// <summary>
        /// The setter moves the DeviceEvent subscription: it unhooks the old device before storing
        /// the new one, so only one device ever calls m_Device_DeviceEvent, and setting null
        /// detaches the form.
        /// </summary>
        private UCClient.Interfaces.IDeviceTelephony m_Device
        {
            get
            {
                return m_DeviceInstance;
            }
            set
            {
                if (m_DeviceInstance != null)
                {
                    ((UCClient.Interfaces.IDevice)m_DeviceInstance).DeviceEvent -= m_Device_DeviceEvent;
                }
                m_DeviceInstance = value;
                if (m_DeviceInstance != null)
                {
                    ((UCClient.Interfaces.IDevice)m_DeviceInstance).DeviceEvent += m_Device_DeviceEvent;
                }
            }
        }

        /// <summary>
        /// Win32 SendMessage with a wide-string lParam, used once in the constructor on the forward
        /// text box.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, [MarshalAs(UnmanagedType.LPWStr)] string lParam);

        public frmSessionStatusPopout(UCClient.Interfaces.IDeviceTelephony Device, bool FirstParty)
        {
            // Must run first: every later line reads or moves controls it creates.
            InitializeComponent();

            m_Device = Device;
            m_FirstParty = FirstParty;
            ShowInTaskbar = false;

            // Translation runs after InitializeComponent and before the tooltips below, which are
            // translated separately through QT.
            UCClientUi.Translate(this);

            // first party changes
            //
            if (m_FirstParty == true)
            {
                // hide message element
                //
                textBoxMessage.Visible = false;
                cbDate.Visible = false;
                cbTime.Visible = false;
                lblText.Visible = false;
                lblUntil.Visible = false;

                // move forward element
                //
                lblForward.Top = lblText.Top;
                // The forward row moves up into the freed text row; the -3 keeps the designer's
                // offset between label and box (158 and 155), so with lblText at Y=68 the box
                // lands at 65.
                textBoxForward.Top = lblForward.Top - 3;

                // move dnd element
                //
                lblDND.Top = lblUntil.Top;
                // Same idea for the DND row: the designer places lblDND at 199 and pbDND at 194, a
                // 5-pixel offset, so with lblUntil at 112 the picture lands at 107.
                pbDND.Top = lblDND.Top - 5;

                // The form is cut just below the DND picture: at Top 107 with height 27 its Bottom
                // is 134, giving a height of 149.
                this.Height = pbDND.Bottom + 15;
            }

            // CommPilot mode offers five profiles with branded images and hides the others; Redraw
            // can still show Idle, NotWorktime, Travelling or Webinar while that is the device's
            // current state.
            if (UserControlCommon.CommPilotEnabled)
            {
                pbBreak.Visible = false;
                pbNotWorktime.Visible = false;
                pbHoliday.Visible = false;
                pbWebinar.Visible = false;
                pbTravelling.Visible = false;

                // Each icon's Tag holds the action packet that pbAvailable_Click reads back with
                // get_Value("Action").
                pbAvailable.Tag = new UCClient.dbPacket("Item", "Action=SetProfile(Available)");
                pbAvailable.Visible = true;
                pbAvailable.Image = libBranding.GetBrandingImage("CommPilot_Available32");
                toolTip1.SetToolTip(pbAvailable, UCClientUi.QT("Available:") + " " + UCClientUi.QT("In Office", true));

                pbAway.Tag = new UCClient.dbPacket("Item", "Action=SetProfile(Away)");
                pbAway.Visible = true;
                pbAway.Image = libBranding.GetBrandingImage("CommPilot_OutOfOffice32");
                toolTip1.SetToolTip(pbAway, UCClientUi.QT("Available:") + " " + UCClientUi.QT("Out of office", true));

                pbBusy.Tag = new UCClient.dbPacket("Item", "Action=SetProfile(Busy)");
                pbBusy.Visible = true;
                pbBusy.Image = libBranding.GetBrandingImage("CommPilot_Busy32");
                toolTip1.SetToolTip(pbBusy, UCClientUi.QT("Busy"));

                pbUnavailable.Tag = new UCClient.dbPacket("Item", "Action=SetProfile(Unavailable)");
                pbUnavailable.Visible = true;
                pbUnavailable.Image = libBranding.GetBrandingImage("CommPilot_Unavailable32");
                toolTip1.SetToolTip(pbUnavailable, UCClientUi.QT("Unavailable", true));

                pbNone.Tag = new UCClient.dbPacket("Item", "Action=SetProfile(None)");
                pbNone.Visible = true;
                pbNone.Image = libBranding.GetBrandingImage("CommPilot_None32");
                toolTip1.SetToolTip(pbNone, UCClientUi.QT("None", true));
            }
            else if (UserControlCommon.FirstPartyOnly == false)
            {
                // Tooltips take branded text first and fall back to the database text for that
                // availability key; only icons whose Click is wired in InitializeComponent act on
                // these tags.
                pbAvailable.Tag = new UCClient.dbPacket("Item", "Action=SetProfile(Available)");
                toolTip1.SetToolTip(pbAvailable, UCClientUi.QT(libBranding.GetBrandingText("Availability-Available", UCClient.UCDatabase.GetText("Availability", "AVAILABLE"))));
                pbBreak.Tag = new UCClient.dbPacket("Item", "Action=SetProfile(Break)");
                toolTip1.SetToolTip(pbBreak, UCClientUi.QT(libBranding.GetBrandingText("Availability-Break", UCClient.UCDatabase.GetText("Availability", "BREAK"))));
                pbNotWorktime.Tag = new UCClient.dbPacket("Item", "Action=SetProfile(NotWorkTime)");
                toolTip1.SetToolTip(pbNotWorktime, UCClientUi.QT(libBranding.GetBrandingText("Availability-NotWorktime", UCClient.UCDatabase.GetText("Availability", "NOTWORKTIME"))));
                pbUnavailable.Tag = new UCClient.dbPacket("Item", "Action=SetProfile(Unavailable)");
                toolTip1.SetToolTip(pbUnavailable, UCClientUi.QT(libBranding.GetBrandingText("Availability-Unavailable", UCClient.UCDatabase.GetText("Availability", "UNAVAILABLE"))));
                pbHoliday.Tag = new UCClient.dbPacket("Item", "Action=SetProfile(Holiday)");
                toolTip1.SetToolTip(pbHoliday, UCClientUi.QT(libBranding.GetBrandingText("Availability-Holiday", UCClient.UCDatabase.GetText("Availability", "HOLIDAY"))));
                pbWebinar.Tag = new UCClient.dbPacket("Item", "Action=SetProfile(Webinar)");
                toolTip1.SetToolTip(pbWebinar, UCClientUi.QT(libBranding.GetBrandingText("Availability-Webinar", UCClient.UCDatabase.GetText("Availability", "WEBINAR"))));
                pbIdle.Tag = new UCClient.dbPacket("Item", "Action=SetProfile(Idle)");
                toolTip1.SetToolTip(pbIdle, UCClientUi.QT(libBranding.GetBrandingText("Availability-Idle", UCClient.UCDatabase.GetText("Availability", "IDLE"))));
                pbTravelling.Tag = new UCClient.dbPacket("Item", "Action=SetProfile(Travelling)");
                toolTip1.SetToolTip(pbTravelling, UCClientUi.QT(libBranding.GetBrandingText("Availability-Traveling", UCClient.UCDatabase.GetText("Availability", "TRAVELING"))));
                pbAway.Tag = new UCClient.dbPacket("Item", "Action=SetProfile(Away)");
                toolTip1.SetToolTip(pbAway, UCClientUi.QT(libBranding.GetBrandingText("Availability-Away", UCClient.UCDatabase.GetText("Availability", "AWAY"))));
                pbBusy.Tag = new UCClient.dbPacket("Item", "Action=SetProfile(Busy)");
                toolTip1.SetToolTip(pbBusy, UCClientUi.QT(libBranding.GetBrandingText("Availability-Busy", UCClient.UCDatabase.GetText("Availability", "BUSY"))));
                pbNone.Tag = new UCClient.dbPacket("Item", "Action=SetProfile(None)");
            }
            else
            {
                // First-party-only mode hides every profile icon except pbNone, which starts
                // hidden in the designer; Redraw can still show the icon matching the current
                // state.
                pbAvailable.Visible = false;
                pbBreak.Visible = false;
                pbNotWorktime.Visible = false;
                pbUnavailable.Visible = false;
                pbHoliday.Visible = false;
                pbWebinar.Visible = false;
                pbIdle.Visible = false;
                pbTravelling.Visible = false;
                pbAway.Visible = false;
                pbBusy.Visible = false;
            }
            // hide this window when it is no longer active. Focus can still be put into the
            // message window even though the form is not active
            //
            this.Deactivate += frmSessionStatusPopout_Deactivate;

            // Reading Handle creates the text box's window if it does not yet exist, so the
            // message reaches a live control.
            SendMessage(textBoxForward.Handle, 0x1501, 0, "(None)");
            // Filled before Redraw and before the form is shown; the combo handlers are detached
            // while their first selection is set.
            PopulateCombos();

            // Needs m_Device set, because Redraw calls GetProperty on it.
            Redraw();
        }

        /// <summary>
        /// Hiding instead of closing keeps the form and its device subscription alive; showing it
        /// again fires VisibleChanged, which redraws.
        /// </summary>
        void frmSessionStatusPopout_Deactivate(object sender, EventArgs e)
        {
            Visible = false;
        }

        public delegate void Delegate_Redraw();

        /// <summary>
        /// Rebuilds all controls from the device's current "Data" packet. Device events may arrive
        /// on another thread, so the call is re-posted to the UI thread with BeginInvoke and the
        /// current call returns; nothing happens while the form is disposing.
        /// </summary>
        private void Redraw()
        {
            if (Disposing == true) return;
            if (this.InvokeRequired == true)
            {
                this.BeginInvoke(new Delegate_Redraw(Redraw));
                return;
            }

            pbAvailable.Active = false;
            pbBreak.Active = false;
            pbHoliday.Active = false;
            pbUnavailable.Active = false;
            pbAway.Active = false;
            pbBusy.Active = false;
            pbNone.Active = false;

            // These four icons are hidden on every redraw so each appears only while it is the
            // current state.
            pbIdle.Active = false;
            pbIdle.Visible = false;
            pbNotWorktime.Active = false;
            pbNotWorktime.Visible = false;
            pbTravelling.Active = false;
            pbTravelling.Visible = false;
            pbWebinar.Active = false;
            pbWebinar.Visible = false;

            m_Settings = (UCClient.dbPacket)m_Device.GetProperty("Data");
            if (m_Settings == null) m_Settings = new UCClient.dbPacket();
            // A missing Availability value is read as "AVAILABLE"; a value matching no case leaves
            // every icon inactive.
            switch (Convert.ToString(m_Settings.get_Value("Availability", "AVAILABLE")))
            {
                case "AVAILABLE":
                    pbAvailable.Active = true;
                    break;
                case "BREAK":
                    pbBreak.Active = true;
                    break;
                case "HOLIDAY":
                    pbHoliday.Active = true;
                    break;
                case "UNAVAILABLE":
                    pbUnavailable.Active = true;
                    break;
                case "BUSY":
                    pbBusy.Active = true;
                    break;
                case "AWAY":
                    pbAway.Active = true;
                    break;
                case "IDLE":
                    pbIdle.Visible = true;
                    pbIdle.Active = true;
                    break;
                case "NOTWORKTIME":
                    pbNotWorktime.Visible = true;
                    pbNotWorktime.Active = true;
                    break;
                case "TRAVELING":
                    pbTravelling.Visible = true;
                    pbTravelling.Active = true;
                    break;
                case "WEBINAR":
                    pbWebinar.Visible = true;
                    pbWebinar.Active = true;
                    break;
                case "NONE":
                    // Redraw never hides pbNone, so once the state is NONE it stays visible after
                    // the state changes.
                    pbNone.Visible = true;
                    pbNone.Active = true;
                    break;

            }

            textBoxMessage.Text = Convert.ToString(m_Settings.get_Value("AbsenceText", null));
            var TempForward = Convert.ToString(m_Settings.get_Value("ForwardState", null));
            // The device reports "OFF" for no forward; the box is then left empty, and SetForward
            // maps empty text back to "OFF".
            if (TempForward != "OFF")
            {
                textBoxForward.Text = TempForward;
            }
            else
            {
                textBoxForward.Text = "";
            }
            // textBoxForward_Leave compares against this baseline, which only the next Redraw
            // refreshes.
            textBoxForward.Tag = textBoxForward.Text;  // Used to see if changes were made to this field

            UCClient.dbPacket Capabilities = (UCClient.dbPacket)m_Device.GetProperty("Capabilities");

            // DND
            this.DND = Common.IsTrue(Convert.ToString(m_Settings.get_Value("DndState", null)));
            // Common.IsTrue decides how the DndState text maps to on or off; the image follows it.
            if (DND == true)
            {
                pbDND.Image = Properties.Resources.SessionStatus_DND_On;
            }
            else
            {
                pbDND.Image = Properties.Resources.SessionStatus_DND_Off;
            }
        }

        /// <summary>
        /// Only ACCOUNTUPDATE causes a redraw; every other event, including STATEUPDATE, is
        /// ignored. The event name is upper-cased, so case does not matter.
        /// </summary>
        void m_Device_DeviceEvent(UCClient.dbPacket Packet)
        {
            var Event = Convert.ToString(Packet.get_Value("Event", null)).ToUpper();
            switch (Event)
            {
                case "STATEUPDATE":
                    break;
                case "ACCOUNTUPDATE":
                    Redraw();
                    break;

                case "DIALDEVICE":
                    return;

                case "UPDATE":
                    return;
            }
        }

        /// <summary>
        /// Setting m_Device to null runs the property setter, which unhooks DeviceEvent before the
        /// form's controls are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Device = null;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

#endregion

#region Comboboxes

        /// <summary>
        /// Date list: "Today", "Tomorrow", then days 2 to 15 shown as short dates, 16 items in all,
        /// each holding a DateTime taken from the current time.
        /// </summary>
        private void PopulateCombos()
        {
            {
                ComboboxDateItem CBDI = new ComboboxDateItem();
                CBDI.Text = UCClientUi.QT("Today");
                CBDI.Date = DateTime.Now;
                this.cbDate.Items.Add(CBDI);
                CBDI = new ComboboxDateItem();
                CBDI.Text = UCClientUi.QT("Tomorrow");
                CBDI.Date = DateTime.Now.AddDays(1);
                this.cbDate.Items.Add(CBDI);

                // i runs from 2 to 15, adding 14 items after the first two.
                for (int i = 2; i < 16; ++i)
                {
                    CBDI = new ComboboxDateItem();
                    CBDI.Date = DateTime.Now.AddDays(i);
                    CBDI.Text = CBDI.Date.ToShortDateString();
                    this.cbDate.Items.Add(CBDI);
                }
                // The handlers are off while the first choices are set, so opening the pop-out
                // does not push AvailabilityUntil to the device over its current end time.
                cbDate.SelectedIndexChanged -= cbDate_SelectedIndexChanged;
                cbTime.SelectedIndexChanged -= cbTime_SelectedIndexChanged;
                // Selecting Today while the handlers are off leaves the time list to start after
                // now without sending anything.
                cbDate.SelectedIndex = 0;
                PopulateTimeCombo(true);
                cbDate.SelectedIndexChanged += cbDate_SelectedIndexChanged;
                cbTime.SelectedIndexChanged += cbTime_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// ToString returns Text, so the combo shows the label while SetAvailabilityUntil reads
        /// Date from the selected item.
        /// </summary>
        public class ComboboxDateItem
        {
            public string Text { get; set; }
            public DateTime Date { get; set; }
            public override string ToString()
            {
                return this.Text;
            }
        }

        /// <summary>
        /// Fills 15-minute slots up to 23:45. For other days the list runs from 00:00, 96 items;
        /// for today it starts at the next quarter hour after now.
        /// </summary>
        private void PopulateTimeCombo(bool Today)
        {
            var FirstTimeAfterNow = false;
            cbTime.Items.Clear();

            int initHour = 0;
            int initMinutes = 0;
            if (Today == true)
            {
                // Calculate when to start items in the switch-over hour
                //
                initHour = DateTime.Now.Hour;
                // Rounds up to the next quarter: at 10:07 this is 15 - 7 + 7 = 15, so 10:15; at
                // exactly 10:15 it is 15 - 0 + 15 = 30, so 10:30; at 10:50 it is 60, handled
                // below.
                initMinutes = 15 - (DateTime.Now.Minute % 15) + DateTime.Now.Minute;
                // At 10:50 the result 60 becomes 11:00. After 23:45 the hour becomes 24, the loop
                // does not run and the list stays empty.
                if (initMinutes == 60)
                {
                    initMinutes = 0;
                    initHour++;
                }
            }
            for (int Hour = initHour; Hour < 24; ++Hour)
            {
                for (int Minutes = initMinutes; Minutes < 60; Minutes += 15)
                {
                    var Index = cbTime.Items.Add(String.Format("{0:00}:{1:00}", Hour, Minutes));
                    if (FirstTimeAfterNow == false)
                    {
                        // The preselected slot is the first one in a later hour than now: at 10:07
                        // today the list begins 10:15, 10:30, 10:45, 11:00 and 11:00 is selected.
                        // During hour 23 nothing is selected.
                        if (Hour > DateTime.Now.Hour)
                        {
                            FirstTimeAfterNow = true;
                            // With the handlers attached, this selection fires
                            // cbTime_SelectedIndexChanged and so sends AvailabilityUntil.
                            cbTime.SelectedIndex = Index;
                        }
                    }
                }
                initMinutes = 0;    // Nth hour begins at :00
            }
        }
#endregion

#region Appearance

        /// <summary>
        /// Draws the form's own border, since it has none, plus a separator under the icon row at
        /// Y=44.
        /// </summary>
        private void frmSessionStatusPopout_Paint(object sender, PaintEventArgs e)
        {
            using (var borderPen = new Pen(StyleProvider.BorderColorUnfocused, 1.0f))
            {
                e.Graphics.DrawRectangle(borderPen, new Rectangle(0, 0, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1));
                e.Graphics.DrawLine(borderPen, 0, 44, e.ClipRectangle.Width - 1, 44);
                if (m_FirstParty == false)
                {
                    // Measured from the bottom: with the designer height of 239 the line sits at
                    // Y=186, between the forward box and the DND row. First-party forms skip it.
                    e.Graphics.DrawLine(borderPen, 0, Height - 53, e.ClipRectangle.Width - 1, Height - 53);
                }
            }
        }
#endregion

#region Control Element Handlers

        /// <summary>
        /// Shared Click handler for the profile icons. It clears Active on nine icons (not Idle or
        /// None), hides the form, marks the clicked icon, then raises the action stored in its Tag.
        /// </summary>
        private void pbAvailable_Click(object sender, EventArgs e)
        {
            pbAvailable.Active = false;
            pbBreak.Active = false;
            pbNotWorktime.Active = false;
            pbUnavailable.Active = false;
            pbHoliday.Active = false;
            pbWebinar.Active = false;
            pbBusy.Active = false;
            pbAway.Active = false;
            pbTravelling.Active = false;

            if (CloseOnFeature == true)
            {
                this.Visible = false;
            }

            // highlight the icon that was clicked on
            //
            (sender as ctlSessionStatusAvailabilityPicture).Active = true;

            // The Tag was set in the constructor; the packet is passed on whole with its Action
            // text.
            var Packet = (UCClient.dbPacket)((Control)sender).Tag;
            UCClientUi.RaiseAction(Convert.ToString(Packet.get_Value("Action", null)), Packet);
        }

        /// <summary>
        /// Sends the text as the device's AbsenceText property; returns without doing anything when
        /// no device is set.
        /// </summary>
        private void SetAbsenceText(string txt)
        {
            if (m_Device == null) return;
            if (m_FirstParty == true)
            {
                m_Device.SetProperty("AbsenceText", txt);
            }
            else
            {
                m_Device.SetProperty("AbsenceText", txt);
            }
        }

        /// <summary>
        /// Empty text turns forwarding off with "OFF"; any other text is sent as the forward
        /// target.
        /// </summary>
        private void SetForward(string txt)
        {
            if (txt.Length == 0)
            {
                m_Device.Feature("Forward", "OFF");
            }
            else
            {
                m_Device.Feature("Forward", txt);
            }
        }

        /// <summary>
        /// Flips the local state and sends DND ON or OFF; the image changes at once, and the next
        /// Redraw resyncs it from DndState.
        /// </summary>
        private void pbDND_Click(object sender, EventArgs e)
        {
            DND = !DND;
            if (DND == true)
            {
                this.m_Device.Feature("DND", "ON");
                pbDND.Image = Properties.Resources.SessionStatus_DND_On;
            }
            else
            {
                this.m_Device.Feature("DND", "OFF");
                pbDND.Image = Properties.Resources.SessionStatus_DND_Off;
            }

            if (CloseOnFeature == true)
            {
                this.Visible = false;
            }
        }

        /// <summary>
        /// Moving focus raises textBoxMessage_Leave, which is what sends the absence text. The key
        /// is not marked handled.
        /// </summary>
        private void textBoxMessage_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Jump to next field when ENTER is pressed
            if (e.KeyChar == '\t' || e.KeyChar == '\x000D' || e.KeyChar == '\x0009')
            {
                cbDate.Focus();
            }
        }

        /// <summary>
        /// Each show reloads the device state, so a form that was hidden earlier does not show
        /// stale values.
        /// </summary>
        private void frmSessionStatusPopout_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                Redraw();
            }
        }

        /// <summary>
        /// Sends the absence text on every exit from the box, whether or not it changed.
        /// </summary>
        private void textBoxMessage_Leave(object sender, EventArgs e)
        {
            this.SetAbsenceText(textBoxMessage.Text);
        }

        /// <summary>
        /// Leaving sends the forward only when the text differs from the value Redraw loaded into
        /// Tag.
        /// </summary>
        private void textBoxForward_Leave(object sender, EventArgs e)
        {
            // No change?
            if ((string)textBoxForward.Tag == textBoxForward.Text) return;

            this.SetForward(textBoxForward.Text);
            if (CloseOnFeature == true)
            {
                this.Visible = false;
            }
        }

        /// <summary>
        /// Enter or Tab sends the forward at once, even if it is unchanged.
        /// </summary>
        private void textBoxForward_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\t' || e.KeyChar == '\x000D' || e.KeyChar == '\x0009')
            {
                this.SetForward(textBoxForward.Text);
                if (CloseOnFeature == true)
                {
                    this.Visible = false;
                }
            }
        }

#region AvailableUntil

        /// <summary>
        /// Builds a local date and time from both combos, converts it to UTC and sends it as
        /// AvailabilityUntil. Choosing Tomorrow with "14:30" sends tomorrow at 14:30 local time in
        /// UTC. Any exception is swallowed.
        /// </summary>
        private void SetAvailabilityUntil()
        {
            try
            {
                DateTime Date;
                ComboboxDateItem CBDI = (ComboboxDateItem)cbDate.SelectedItem;
                if (CBDI != null)
                {
                    Date = CBDI.Date;
                }
                else
                {
                    // Typed dates are parsed with the current culture; text that fails to parse
                    // sends nothing.
                    if (DateTime.TryParse(cbDate.Text, out Date) == false)
                    {
                        return;
                    }
                }

                DateTime Time;
                // Only the hour and minute of the parsed time are used; seconds are set to zero.
                if (DateTime.TryParse(cbTime.Text, out Time) == true)
                {
                    var Datetime = new DateTime(Date.Year, Date.Month, Date.Day, Time.Hour, Time.Minute, 0);
                    m_Device.SetProperty("AvailabilityUntil", Datetime.ToUniversalTime());
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only date text equal to "Today" limits the times to slots after now; any other date
        /// lists the whole day. Refilling the time list can itself send once through cbTime's
        /// handler before the send below.
        /// </summary>
        private void cbDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbDate.Text == "Today")
            {
                PopulateTimeCombo(true);
            }
            else
            {
                PopulateTimeCombo(false);
            }

            this.SetAvailabilityUntil();
        }

        private void cbTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetAvailabilityUntil();
        }

        /// <summary>
        /// A choice from the list was sent when it was made, so leaving sends only typed text.
        /// </summary>
        private void cbDate_Leave(object sender, EventArgs e)
        {
            if (cbDate.SelectedIndex == -1) this.SetAvailabilityUntil();
        }

        private void cbTime_Leave(object sender, EventArgs e)
        {
            // As for the date: a time chosen from the list was already sent, so leaving sends only
            // typed text.
            if (cbTime.SelectedIndex == -1) this.SetAvailabilityUntil();
        }

        /// <summary>
        /// Sets the date text and sends the current time as the end time, which is already reached
        /// when the device gets it.
        /// </summary>
        private void lbTimeClear_Click(object sender, EventArgs e)
        {
            cbDate.Text = UCClientUi.QT("Today");
            m_Device.SetProperty("AvailabilityUntil", DateTime.Now.ToUniversalTime());
        }
#endregion
#endregion

#region Windows Form Designer generated code

        /// <summary>
        /// Container for designer components such as toolTip1; Dispose frees it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Label lblUntil;
        private System.Windows.Forms.Label lblForward;
        private System.Windows.Forms.Label lblDND;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.PictureBox pbDND;
        private ctlComboWithBorder cbDate;
        private ctlComboWithBorder cbTime;
        private ctlSessionStatusAvailabilityPicture pbAvailable;
        private ctlSessionStatusAvailabilityPicture pbBreak;
        private ctlSessionStatusAvailabilityPicture pbNotWorktime;
        private ctlSessionStatusAvailabilityPicture pbUnavailable;
        private ctlSessionStatusAvailabilityPicture pbHoliday;
        private ctlSessionStatusAvailabilityPicture pbWebinar;
        private System.Windows.Forms.ToolTip toolTip1;
        private ctlTextBoxFocusBorder textBoxMessage;
        private ctlTextBoxFocusBorder textBoxForward;
        private ctlSessionStatusAvailabilityPicture pbTravelling;
        private ctlSessionStatusAvailabilityPicture pbIdle;
        private ctlSessionStatusAvailabilityPicture pbAway;
        private ctlSessionStatusAvailabilityPicture pbBusy;
        private ctlSessionStatusAvailabilityPicture pbNone;
        private System.Windows.Forms.Label lbTimeClear;

        /// <summary>
        /// Designer layout. Click is wired for Available, Away, Break, Busy, Unavailable, Holiday
        /// and None; Webinar, Travelling, NotWorktime, Idle and None start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSessionStatusPopout));
            this.lblText = new System.Windows.Forms.Label();
            this.lblUntil = new System.Windows.Forms.Label();
            this.lblForward = new System.Windows.Forms.Label();
            this.lblDND = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.pbAvailable = new ctlSessionStatusAvailabilityPicture();
            this.pbAway = new ctlSessionStatusAvailabilityPicture();
            this.pbBreak = new ctlSessionStatusAvailabilityPicture();
            this.pbBusy = new ctlSessionStatusAvailabilityPicture();
            this.pbUnavailable = new ctlSessionStatusAvailabilityPicture();
            this.pbHoliday = new ctlSessionStatusAvailabilityPicture();
            this.pbWebinar = new ctlSessionStatusAvailabilityPicture();
            this.pbTravelling = new ctlSessionStatusAvailabilityPicture();
            this.pbNotWorktime = new ctlSessionStatusAvailabilityPicture();
            this.pbIdle = new ctlSessionStatusAvailabilityPicture();
            this.pbNone = new ctlSessionStatusAvailabilityPicture();
            this.pbDND = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cbTime = new ctlComboWithBorder();
            this.cbDate = new ctlComboWithBorder();
            this.textBoxForward = new ctlTextBoxFocusBorder();
            this.textBoxMessage = new ctlTextBoxFocusBorder();
            this.lbTimeClear = new System.Windows.Forms.Label();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAway)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBreak)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBusy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUnavailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHoliday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWebinar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTravelling)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNotWorktime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIdle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDND)).BeginInit();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblText.Location = new System.Drawing.Point(10, 68);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(34, 17);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "Text:";
            // 
            // lblUntil
            // 
            this.lblUntil.AutoSize = true;
            this.lblUntil.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUntil.Location = new System.Drawing.Point(10, 112);
            this.lblUntil.Name = "lblUntil";
            this.lblUntil.Size = new System.Drawing.Size(37, 17);
            this.lblUntil.TabIndex = 1;
            this.lblUntil.Text = "Until:";
            // 
            // lblForward
            // 
            this.lblForward.AutoSize = true;
            this.lblForward.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblForward.Location = new System.Drawing.Point(10, 158);
            this.lblForward.Name = "lblForward";
            this.lblForward.Size = new System.Drawing.Size(59, 17);
            this.lblForward.TabIndex = 4;
            this.lblForward.Text = "Forward:";
            // 
            // lblDND
            // 
            this.lblDND.AutoSize = true;
            this.lblDND.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDND.Location = new System.Drawing.Point(10, 199);
            this.lblDND.Name = "lblDND";
            this.lblDND.Size = new System.Drawing.Size(39, 17);
            this.lblDND.TabIndex = 6;
            this.lblDND.Text = "DND:";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.pbAvailable);
            this.flowLayoutPanel1.Controls.Add(this.pbAway);
            this.flowLayoutPanel1.Controls.Add(this.pbBreak);
            this.flowLayoutPanel1.Controls.Add(this.pbBusy);
            this.flowLayoutPanel1.Controls.Add(this.pbUnavailable);
            this.flowLayoutPanel1.Controls.Add(this.pbHoliday);
            this.flowLayoutPanel1.Controls.Add(this.pbWebinar);
            this.flowLayoutPanel1.Controls.Add(this.pbTravelling);
            this.flowLayoutPanel1.Controls.Add(this.pbNotWorktime);
            this.flowLayoutPanel1.Controls.Add(this.pbIdle);
            this.flowLayoutPanel1.Controls.Add(this.pbNone);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(272, 41);
            this.flowLayoutPanel1.TabIndex = 8;
            // 
            // pbAvailable
            // 
            this.pbAvailable.Active = false;
            this.pbAvailable.Image = global::UCClientUI.Properties.Resources.Availability_Available32;
            this.pbAvailable.Location = new System.Drawing.Point(3, 3);
            this.pbAvailable.Name = "pbAvailable";
            this.pbAvailable.Size = new System.Drawing.Size(32, 38);
            this.pbAvailable.TabIndex = 0;
            this.pbAvailable.TabStop = false;
            this.pbAvailable.Click += new System.EventHandler(this.pbAvailable_Click);
            // 
            // pbAway
            // 
            this.pbAway.Active = false;
            this.pbAway.Image = global::UCClientUI.Properties.Resources.Availability_Away32;
            this.pbAway.Location = new System.Drawing.Point(41, 3);
            this.pbAway.Name = "pbAway";
            this.pbAway.Size = new System.Drawing.Size(32, 38);
            this.pbAway.TabIndex = 9;
            this.pbAway.TabStop = false;
            this.pbAway.Click += new System.EventHandler(this.pbAvailable_Click);
            // 
            // pbBreak
            // 
            this.pbBreak.Active = false;
            this.pbBreak.Image = global::UCClientUI.Properties.Resources.Availability_Break32;
            this.pbBreak.Location = new System.Drawing.Point(79, 3);
            this.pbBreak.Name = "pbBreak";
            this.pbBreak.Size = new System.Drawing.Size(32, 38);
            this.pbBreak.TabIndex = 1;
            this.pbBreak.TabStop = false;
            this.pbBreak.Click += new System.EventHandler(this.pbAvailable_Click);
            // 
            // pbBusy
            // 
            this.pbBusy.Active = false;
            this.pbBusy.Image = global::UCClientUI.Properties.Resources.Availability_Busy32;
            this.pbBusy.Location = new System.Drawing.Point(117, 3);
            this.pbBusy.Name = "pbBusy";
            this.pbBusy.Size = new System.Drawing.Size(32, 38);
            this.pbBusy.TabIndex = 10;
            this.pbBusy.TabStop = false;
            this.pbBusy.Click += new System.EventHandler(this.pbAvailable_Click);
            // 
            // pbUnavailable
            // 
            this.pbUnavailable.Active = false;
            this.pbUnavailable.Image = global::UCClientUI.Properties.Resources.Availability_Unavailable32;
            this.pbUnavailable.Location = new System.Drawing.Point(155, 3);
            this.pbUnavailable.Name = "pbUnavailable";
            this.pbUnavailable.Size = new System.Drawing.Size(32, 38);
            this.pbUnavailable.TabIndex = 4;
            this.pbUnavailable.TabStop = false;
            this.pbUnavailable.Click += new System.EventHandler(this.pbAvailable_Click);
            // 
            // pbHoliday
            // 
            this.pbHoliday.Active = false;
            this.pbHoliday.Image = global::UCClientUI.Properties.Resources.Availability_Holiday32;
            this.pbHoliday.Location = new System.Drawing.Point(193, 3);
            this.pbHoliday.Name = "pbHoliday";
            this.pbHoliday.Size = new System.Drawing.Size(32, 38);
            this.pbHoliday.TabIndex = 5;
            this.pbHoliday.TabStop = false;
            this.pbHoliday.Click += new System.EventHandler(this.pbAvailable_Click);
            // 
            // pbWebinar
            // 
            this.pbWebinar.Active = false;
            this.pbWebinar.Image = global::UCClientUI.Properties.Resources.Availability_Webinar32;
            this.pbWebinar.Location = new System.Drawing.Point(231, 3);
            this.pbWebinar.Name = "pbWebinar";
            this.pbWebinar.Size = new System.Drawing.Size(32, 38);
            this.pbWebinar.TabIndex = 6;
            this.pbWebinar.TabStop = false;
            this.pbWebinar.Visible = false;
            // 
            // pbTravelling
            // 
            this.pbTravelling.Active = false;
            this.pbTravelling.Image = global::UCClientUI.Properties.Resources.Availability_Traveling32;
            this.pbTravelling.Location = new System.Drawing.Point(3, 47);
            this.pbTravelling.Name = "pbTravelling";
            this.pbTravelling.Size = new System.Drawing.Size(32, 38);
            this.pbTravelling.TabIndex = 7;
            this.pbTravelling.TabStop = false;
            this.pbTravelling.Visible = false;
            // 
            // pbNotWorktime
            // 
            this.pbNotWorktime.Active = false;
            this.pbNotWorktime.Image = global::UCClientUI.Properties.Resources.Availability_NotWorktime32;
            this.pbNotWorktime.Location = new System.Drawing.Point(41, 47);
            this.pbNotWorktime.Name = "pbNotWorktime";
            this.pbNotWorktime.Size = new System.Drawing.Size(32, 38);
            this.pbNotWorktime.TabIndex = 2;
            this.pbNotWorktime.TabStop = false;
            this.pbNotWorktime.Visible = false;
            // 
            // pbIdle
            // 
            this.pbIdle.Active = false;
            this.pbIdle.Image = global::UCClientUI.Properties.Resources.Availability_Idle32;
            this.pbIdle.Location = new System.Drawing.Point(79, 47);
            this.pbIdle.Name = "pbIdle";
            this.pbIdle.Size = new System.Drawing.Size(32, 38);
            this.pbIdle.TabIndex = 8;
            this.pbIdle.TabStop = false;
            this.pbIdle.Visible = false;
            // 
            // pbNone
            // 
            this.pbNone.Active = false;
            this.pbNone.Image = global::UCClientUI.Properties.Resources.CommPilot_None32;
            this.pbNone.Location = new System.Drawing.Point(117, 47);
            this.pbNone.Name = "pbNone";
            this.pbNone.Size = new System.Drawing.Size(32, 38);
            this.pbNone.TabIndex = 11;
            this.pbNone.TabStop = false;
            this.pbNone.Visible = false;
            this.pbNone.Click += new System.EventHandler(this.pbAvailable_Click);
            // 
            // pbDND
            // 
            this.pbDND.Image = ((System.Drawing.Image)(resources.GetObject("pbDND.Image")));
            this.pbDND.Location = new System.Drawing.Point(101, 194);
            this.pbDND.Name = "pbDND";
            this.pbDND.Size = new System.Drawing.Size(61, 27);
            this.pbDND.TabIndex = 9;
            this.pbDND.TabStop = false;
            this.pbDND.Click += new System.EventHandler(this.pbDND_Click);
            // 
            // cbTime
            // 
            this.cbTime.BorderColor = System.Drawing.Color.Black;
            this.cbTime.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.cbTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbTime.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.cbTime.FormattingEnabled = true;
            this.cbTime.Location = new System.Drawing.Point(194, 109);
            this.cbTime.Name = "cbTime";
            this.cbTime.Size = new System.Drawing.Size(55, 25);
            this.cbTime.TabIndex = 2;
            this.cbTime.SelectedIndexChanged += new System.EventHandler(this.cbTime_SelectedIndexChanged);
            this.cbTime.Leave += new System.EventHandler(this.cbTime_Leave);
            // 
            // cbDate
            // 
            this.cbDate.BorderColor = System.Drawing.Color.Black;
            this.cbDate.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.cbDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbDate.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.cbDate.FormattingEnabled = true;
            this.cbDate.Location = new System.Drawing.Point(101, 109);
            this.cbDate.Name = "cbDate";
            this.cbDate.Size = new System.Drawing.Size(89, 25);
            this.cbDate.TabIndex = 1;
            this.cbDate.SelectedIndexChanged += new System.EventHandler(this.cbDate_SelectedIndexChanged);
            this.cbDate.Leave += new System.EventHandler(this.cbDate_Leave);
            // 
            // textBoxForward
            // 
            this.textBoxForward.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxForward.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxForward.Location = new System.Drawing.Point(101, 155);
            this.textBoxForward.Name = "textBoxForward";
            this.textBoxForward.Size = new System.Drawing.Size(165, 25);
            this.textBoxForward.TabIndex = 3;
            this.textBoxForward.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxForward_KeyPress);
            this.textBoxForward.Leave += new System.EventHandler(this.textBoxForward_Leave);
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxMessage.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxMessage.Location = new System.Drawing.Point(101, 65);
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.Size = new System.Drawing.Size(165, 25);
            this.textBoxMessage.TabIndex = 0;
            this.textBoxMessage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMessage_KeyPress);
            this.textBoxMessage.Leave += new System.EventHandler(this.textBoxMessage_Leave);
            // 
            // lbTimeClear
            // 
            this.lbTimeClear.AutoSize = true;
            this.lbTimeClear.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTimeClear.Location = new System.Drawing.Point(254, 112);
            this.lbTimeClear.Name = "lbTimeClear";
            this.lbTimeClear.Size = new System.Drawing.Size(14, 17);
            this.lbTimeClear.TabIndex = 10;
            this.lbTimeClear.Text = "x";
            this.lbTimeClear.Click += new System.EventHandler(this.lbTimeClear_Click);
            // 
            // frmSessionStatusPopout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(278, 239);
            this.Controls.Add(this.lbTimeClear);
            this.Controls.Add(this.cbTime);
            this.Controls.Add(this.cbDate);
            this.Controls.Add(this.pbDND);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.lblDND);
            this.Controls.Add(this.textBoxForward);
            this.Controls.Add(this.lblForward);
            this.Controls.Add(this.textBoxMessage);
            this.Controls.Add(this.lblUntil);
            this.Controls.Add(this.lblText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmSessionStatusPopout";
            this.Text = "SessionStatusPopout";
            this.VisibleChanged += new System.EventHandler(this.frmSessionStatusPopout_VisibleChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmSessionStatusPopout_Paint);
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAway)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBreak)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBusy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUnavailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHoliday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWebinar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTravelling)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNotWorktime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIdle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDND)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

#endregion
    }
}
