/*
 * A UserControl that runs the system tray side of the client: it shows the device's state in a
 * tray icon, turns tray clicks, balloon clicks and device events into actions, keeps a persisted
 * list of recent calls, and drives a preview window for calls and chats. The three-argument
 * Initialize attaches the device, whose DeviceEvent and PendingEvent handlers move onto the UI
 * thread and then update the icon, mute the system sound, record recents and add or remove
 * previews. Tray input becomes command strings that RaiseAction sends to RaiseAction2, which runs
 * device calls or raises DoAction. ShowTrayIcon writes m_State, and RingTimer_Tick reads it to
 * blink the icon.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using UCClient;
using UCClientUI.My;
using UCClientUI.Properties;

namespace UCClientUI
{
    /// <summary>
    /// The constructor stores this instance in UCClientUi.gTrayMenu3, so other code reaches the
    /// tray through that global, and a later instance replaces it there.
    /// </summary>
    public class TrayMenu3 : UserControl
    {
        /// <summary>
        /// When set, Initialize and ShowTrayIcon show this icon instead of a state picture, and
        /// RingTimer_Tick stops blinking.
        /// </summary>
        public Icon MasterIcon;
        /// <summary>
        /// When non-null, ShowTrayIcon passes the state to this form and leaves the tray icon
        /// untouched.
        /// </summary>
        private frmTray m_TrayForm;
        public frmTrayMenu3 frmTrayMenu3;
        public frmPreview3 PreviewWindow;
        /// <summary>
        /// Backing field for m_Device; read it only through the property so event wiring stays
        /// matched.
        /// </summary>
        private UCClient.Interfaces.IDevice withEvents_m_Device;
        /// <summary>
        /// The setter moves the DeviceEvent and PendingEvent handlers from the old device to the
        /// new one, so only the current device's events reach this control; assigning null just
        /// unsubscribes.
        /// </summary>
        private UCClient.Interfaces.IDevice m_Device
        {
            get => withEvents_m_Device;
            set
            {
                if (withEvents_m_Device is not null)
                {
                    withEvents_m_Device.DeviceEvent -= m_Device_DeviceEvent;
                    withEvents_m_Device.PendingEvent -= m_Device_PendingEvent;
                }

                withEvents_m_Device = value;
                if (withEvents_m_Device is not null)
                {
                    withEvents_m_Device.DeviceEvent += m_Device_DeviceEvent;
                    withEvents_m_Device.PendingEvent += m_Device_PendingEvent;
                }
            }
        }

        /// <summary>
        /// Set by the first three-argument Initialize and never cleared; it keeps RingTimer_Tick
        /// from being attached twice and lets STATEUPDATE and ACCOUNTUPDATE redraw the tray icon.
        /// </summary>
        private bool m_TrayActive;
        /// <summary>
        /// Recent peers with the newest first, one subpacket each, mirrored to RecentFile.
        /// </summary>
        public UCClient.dbPacket xRecentCalls;

        public bool SupportPackages;
        public bool SupportDtmf;
        public bool PreviewCalls;
        public bool PreviewMessages;

        /// <summary>
        /// Last mute value MuteSound applied; a repeated request with the same value does nothing.
        /// </summary>
        private bool static_MuteSound_sMute;
        private System.ComponentModel.IContainer components;
        public NotifyIcon TrayIcon;
        private NotifyIcon MessageIcon;

        private string m_Caption = "";
        private string m_IconShape = "Device";
        /// <summary>
        /// Upper-case state last drawn by ShowTrayIcon; RingTimer_Tick blinks only for RINGING and
        /// HELD.
        /// </summary>
        private string m_State = "UNKNOWN";
        private string m_Availability = "UNKNOWN";
        /// <summary>
        /// Upper bound on the entries RecentCheck keeps, counting the new one.
        /// </summary>
        private int m_MaxRecents = 10;
        public string RecentFile = "";
        public int PreviewHideDelay = 10;

        public delegate void DoActionEventHandler(string sAction, UCClient.dbPacket xValues);

        /// <summary>
        /// Raised for commands this control does not run on the device itself, and for every
        /// command when no device is attached.
        /// </summary>
        public event DoActionEventHandler DoAction;
        /// <summary>
        /// Availability saved when the session locks so unlock can restore it; empty means nothing
        /// to restore.
        /// </summary>
        private string sLastState = "";
        /// <summary>
        /// Volume saved before muting; -2 means none was saved yet, and unmuting then leaves the
        /// volume as it is.
        /// </summary>
        private int static_MuteSound_iPrevious = -2;
        private string static_RecentCheck_sLastTel = "";
        /// <summary>
        /// Time of the last MouseMove that was passed on; it starts at the earliest date so the
        /// first move always goes through.
        /// </summary>
        private DateTime static_TrayIcon_MouseMove_dLast = new DateTime(1, 1, 1);

        /// <summary>
        /// SystemEvents events are static, so Dispose must remove these handlers again or the
        /// static events keep this control reachable.
        /// </summary>
        public TrayMenu3()
        {
            InitializeComponent();
            // PowerModeChanged, DisplaySettingsChanging and SessionSwitch all share one handler,
            // which tells them apart by the type of the event args.
            Microsoft.Win32.SystemEvents.PowerModeChanged += DisplaySessionOrPowerChanged;
            Microsoft.Win32.SystemEvents.DisplaySettingsChanging += DisplaySessionOrPowerChanged;
            Microsoft.Win32.SystemEvents.SessionSwitch += DisplaySessionOrPowerChanged;
            UCClientUi.gTrayMenu3 = this;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    Microsoft.Win32.SystemEvents.PowerModeChanged -= DisplaySessionOrPowerChanged;
                    Microsoft.Win32.SystemEvents.DisplaySettingsChanging -= DisplaySessionOrPowerChanged;
                    Microsoft.Win32.SystemEvents.SessionSwitch -= DisplaySessionOrPowerChanged;
                }

                if (disposing && components is not null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Every event refreshes the preview window, and only a session switch goes on to change
        /// availability.
        /// </summary>
        public void DisplaySessionOrPowerChanged(object sender, EventArgs e)
        {
            // PreviewWindow is created in the three-argument Initialize. Any power, display or
            // session event that arrives before that call skips the refresh.
            PreviewWindow?.Refresh();
            // Power and display events stop here.
            if (e is Microsoft.Win32.SessionSwitchEventArgs)
            {
                string sNewState = "";
                string sPower = "ON";
                // Availability is read from the global UCClientUi.gDevice, not from m_Device, and
                // an empty value counts as AVAILABLE.
                string current = Conversions.ToString(UCClientUi.gDevice.GetProperty("Availability"));
                if (Strings.Len(current) == 0)
                    current = "AVAILABLE";
                // On lock, a state is saved only when the user is AVAILABLE and the LockedState
                // setting is not empty. Example: LockedState "away" with current AVAILABLE gives
                // sNewState "AWAY" and sLastState "AVAILABLE", so SetAvailability("AWAY") runs.
                // With an empty setting both stay empty and nothing changes.
                if (((Microsoft.Win32.SessionSwitchEventArgs)e).Reason == Microsoft.Win32.SessionSwitchReason.SessionLock)
                {
                    sLastState = "";
                    if (current == "AVAILABLE")
                    {
                        sNewState = Strings.UCase(Conversions.ToString(Common.xUserSettings.get_Value("Availability\\LockedState")));
                        sLastState = Conversions.ToString(Strings.Len(sNewState) > 0 ? current : "");
                        // When DND is already on before the lock, the saved state is cleared so
                        // that unlock does not switch off a DND the user set.
                        if (sNewState == "DND" && Common.IsTrue(Conversions.ToString(UCClientUi.gDevice.GetProperty("DndState"))))
                            sLastState = "";
                    }
                }
                else if (((Microsoft.Win32.SessionSwitchEventArgs)e).Reason == Microsoft.Win32.SessionSwitchReason.SessionUnlock)
                {
                    // On unlock, the previous state comes back only if the current availability
                    // still equals the configured LockedState. If the user changed it while
                    // locked, sNewState is cleared and nothing is reset. DND is handled apart, by
                    // switching the Dnd feature off when the lock turned it on.
                    sNewState = Strings.UCase(Conversions.ToString(Common.xUserSettings.get_Value("Availability\\LockedState")));
                    if (sNewState != "DND")
                    {
                        if (current == sNewState)
                            sNewState = sLastState;
                        else
                            sNewState = "";
                    }
                    else if (Strings.Len(sLastState) == 0)
                    {
                        // With DND as LockedState and nothing saved at lock, unlock leaves DND
                        // alone.
                        sNewState = "";
                    }

                    // OFF is used only by the DND branch below; the lock path keeps ON.
                    sPower = "OFF";
                }

                // DND goes through the device's Dnd feature with ON at lock and OFF at unlock,
                // while any other non-empty state goes to SetAvailability. Other switch reasons
                // leave sNewState empty and change nothing.
                if (Strings.UCase(sNewState) == "DND")
                {
                    ((UCClient.Interfaces.IDeviceTelephony)UCClientUi.gDevice).Feature("Dnd", sPower);
                }
                else if (Strings.Len(sNewState) > 0)
                {
                    UCClientUi.SetAvailability(sNewState);
                }

                if (UCClientUi.DebugMode)
                    Common.DiagnosticsOutput("SessionSwitch: " + ((Microsoft.Win32.SessionSwitchEventArgs)e).Reason.ToString() + ", Was: " + current + ", Now: " + sNewState, "", "", "");
            }
            
        }

        public UCClient.dbPacket GetRecent()
        {
            return xRecentCalls;
        }

        /// <summary>
        /// Replaces the list with an empty one and overwrites the file at once; unlike SaveRecent,
        /// a write error reaches the caller here.
        /// </summary>
        public void ClearRecent()
        {
            xRecentCalls = new UCClient.dbPacket("Recent");
            My.Computer.FileSystem.WriteAllText(RecentFile, xRecentCalls.OuterXml, false);
        }

        /// <summary>
        /// Returns five images in a fixed order: in office, out of office, busy, unavailable, none.
        /// Each image carries its translated label in Tag.
        /// </summary>
        public List<Bitmap> GetAvailabilityOptions()
        {
            List<Bitmap> oResult = new List<Bitmap>();
            Bitmap oImage;
            oImage = Properties.Resources.Availability_AvailableW16;
            oImage.Tag = UCClientUi.QT("Available:") + " " + UCClientUi.QT("In Office");
            oResult.Add(oImage);
            oImage = Properties.Resources.Availability_AwayW16;
            oImage.Tag = UCClientUi.QT("Available:") + " " + UCClientUi.QT("Out Of Office");
            oResult.Add(oImage);
            oImage = Properties.Resources.Availability_BusyW16;
            oImage.Tag = UCClientUi.QT("Busy");
            oResult.Add(oImage);
            oImage = Properties.Resources.Availability_UnavailableW16;
            oImage.Tag = UCClientUi.QT("Unavailable");
            oResult.Add(oImage);
            oImage = Properties.Resources.Blank1;
            oImage.Tag = UCClientUi.QT("None");
            oResult.Add(oImage);
            return oResult;
        }

        /// <summary>
        /// Sets the icon shape to "User" and stores the caption. Unless the command line contains
        /// -NoTray, it shows the tray icon, using MasterIcon or the OFFLINE picture, and hides the
        /// message icon. LoadRecent at the end is what sets RecentFile.
        /// </summary>
        public void Initialize(string sCaption, UCClient.dbPacket xMenu)
        {
            m_IconShape = "User";
            m_Caption = sCaption;
            // InStr returns 0 when -NoTray is missing, which converts to false; any position above
            // 0 converts to true and skips the tray setup.
            if (!Conversions.ToBoolean(Strings.InStr(Environment.CommandLine, "-NoTray", CompareMethod.Text)))
            {
                TrayIcon.Text = m_Caption;
                if (MasterIcon is not null)
                {
                    TrayIcon.Icon = MasterIcon;
                }
                else
                {
                    TrayIcon.Icon = Resources.GetIcon(UCClientUi.PeerPicture(m_IconShape, "OFFLINE", "", "TRAY"));
                }

                TrayIcon.Visible = true;
                MessageIcon.Icon = Resources.GetIcon("MailOn");
                MessageIcon.Visible = false;
            }

            ResetHelp();
            LoadRecent();
        }

        /// <summary>
        /// Attaches the device before the two-argument Initialize, then builds the tray menu form
        /// and the preview window. PreviewWindow stays null until this overload runs, and the
        /// preview and device-event code depends on it.
        /// </summary>
        public void Initialize(string sCaption, UCClient.dbPacket xMenu, UCClient.Interfaces.IDevice Device)
        {
            // Keeps repeated calls from attaching RingTimer_Tick to the shared ring timer more
            // than once.
            if (!m_TrayActive)
            {
                m_TrayActive = true;
                UCClientUi.RingTimer.AttachEvent(RingTimer_Tick);
            }

            // Assigning the property here subscribes to the device's events.
            m_Device = Device;
            Initialize(sCaption, xMenu);
            frmTrayMenu3 = new frmTrayMenu3();
            int iX = Screen.PrimaryScreen.WorkingArea.Right;
            int iW = frmTrayMenu3.Width;
            int iY = Screen.PrimaryScreen.WorkingArea.Bottom;
            int iH = frmTrayMenu3.Height;
            // The menu form is created hidden and far off-screen; TrayIcon_MouseClick moves it
            // into place when it is shown.
            frmTrayMenu3.Location = new Point(-1000, -1000);
            frmTrayMenu3.Visible = false;
            frmTrayMenu3.PreviewCalls = true;
            frmTrayMenu3.Initialize(sCaption, xMenu, Device);
            // Show followed by Hide creates the preview window off-screen; UpdatePreviewMulti
            // positions it the first time it has something to show while hidden.
            PreviewWindow = new frmPreview3();
            PreviewWindow.Location = new Point(-10000, -10000);
            PreviewWindow.Show();
            PreviewWindow.Hide();
        }

        private delegate void Delegate_Async_Configure(UCClient.dbPacket xConfig);

        /// <summary>
        /// Called with a quarter of the ring period. RINGING swaps between the ringing picture at
        /// quarter 0 and the missing picture at quarter 2, with no change at 1 and 3. HELD swaps on
        /// every quarter: held at 0 and 2, missing at 1 and 3. Any other state, or a set
        /// MasterIcon, leaves the icon alone.
        /// </summary>
        private void RingTimer_Tick(int Quarter)
        {
            string sState = null;
            if (MasterIcon is object)
                return;
            if (m_State == "RINGING")
            {
                if (Quarter == 0)
                    sState = "RINGING";
                else if (Quarter == 2)
                    sState = "MISSING";
                else
                    return;
                m_State = "RINGING";
            }
            else if (m_State == "HELD")
            {
                switch (Quarter)
                {
                    case 0:
                    case 2:
                        {
                            sState = "HELD";
                            break;
                        }

                    case 1:
                    case 3:
                        {
                            sState = "MISSING";
                            break;
                        }

                    default:
                        {
                            return;
                        }
                }
            }
            else
            {
                return;
            }

            // The previous icon's native handle is destroyed before the new icon replaces it.
            if (TrayIcon.Icon is object)
            {
                Win32.DestroyIcon(TrayIcon.Icon.Handle);
            }

            // The picture also reflects the device's availability, forwarding and DND, so m_Device
            // must be attached, which the three-argument Initialize does before it attaches this
            // handler.
            TrayIcon.Icon = Resources.GetIcon(UCClientUi.PeerPicture(m_IconShape, sState, Conversions.ToString(m_Device.GetProperty("Availability")), "TRAY", Conversions.ToString(m_Device.GetProperty("ForwardState")), Conversions.ToString(m_Device.GetProperty("DndState"))));
        }

        public void HideTrayIcon()
        {
            TrayIcon.Visible = false;
            MessageIcon.Visible = false;
        }

        public void ResetView()
        {
            if (frmTrayMenu3 is not null && frmTrayMenu3.Visible)
            {
                frmTrayMenu3.ResetView();
            }
        }

        /// <summary>
        /// -1 means the default ID is chosen from the process name, with or without the .vshost
        /// suffix. A name not listed keeps -1, and the TrayHelpId branding value then overrides
        /// whichever default was chosen.
        /// </summary>
        public void ResetHelp(int iItemId = -1)
        {
            if (iItemId == -1)
            {
                switch (Strings.UCase(Process.GetCurrentProcess().ProcessName))
                {
                    case "CONNECT":
                    case "CONNECT.VSHOST":
                        {
                            iItemId = 2002;
                            break;
                        }

                    case "COMMUNICATOR":
                    case "COMMUNICATOR.VSHOST":
                        {
                            iItemId = 2002;
                            break;
                        }

                    case "PHONE":
                    case "PHONE.VSHOST":
                        {
                            iItemId = 2002;
                            break;
                        }

                    case "OPERATOR":
                    case "OPERATOR.VSHOST":
                        {
                            iItemId = 2006;
                            break;
                        }
                }

                iItemId = libBranding.GetBrandingInteger("TrayHelpId", iItemId);
            }
        }

        /// <summary>
        /// Events from another thread are re-posted to the UI thread with BeginInvoke, and this
        /// call returns at once.
        /// </summary>
        private void m_Device_DeviceEvent(UCClient.dbPacket Packet)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UCClient.Delegate_DeviceEvent(m_Device_DeviceEvent), new object[] { Packet });
                return;
            }

            string sEvent = Strings.UCase(Conversions.ToString(Packet.get_Value("Event")));
            switch (sEvent ?? "")
            {
                // After the icon is redrawn, the device state decides muting: OFFHOOK and RINGING
                // mute, ONHOOK restores, and any other state leaves the volume as it is. sEvent is
                // reused to hold that state.
                case "STATEUPDATE":
                case "DIALDEVICE":
                    {
                        if (m_TrayActive)
                            ShowTrayIcon();
                        sEvent = m_Device.State;
                        if (sEvent == "OFFHOOK" || sEvent == "RINGING")
                            MuteSound(true);
                        else if (sEvent == "ONHOOK")
                            MuteSound(false);
                        break;
                    }

                case "ACCOUNTUPDATE":
                    {
                        if (m_TrayActive)
                            ShowTrayIcon();
                        break;
                    }

                case "READY":
                    {
                        // A missing Capabilities packet becomes an empty one, so DTMF is supported
                        // unless the device reports Dtmf as false.
                        var oCaps = (dbPacket)m_Device.GetProperty("Capabilities") ?? new dbPacket();
                        SupportDtmf = Common.IsTrue(Conversions.ToString(oCaps.get_Value("Dtmf", "1")));
                        // For equipment whose branding matches this marker, the availability
                        // feature needs both the HasAvailability branding (default 1) and the
                        // device's Availability capability (default true). The picture it toggles
                        // sits on frmTrayMenu3, which exists only after the three-argument
                        // Initialize.
                        if (libBranding.GetBrandingText("Equipment", "").Contains("equBroadsoft"))
                        {
                            UserControlCommon.CommPilotEnabled = Common.IsTrue(Conversions.ToString(libBranding.GetBrandingInteger("HasAvailability", 1)))
                                && Common.IsTrue(Conversions.ToString(oCaps.get_Value("Availability", true)));
                            frmTrayMenu3.pbAvailability.Visible = UserControlCommon.CommPilotEnabled;
                        }

                        break;
                    }

                case "CONNECTIONUPDATE":
                    {
                        // Nothing is previewed when call previews are off or suppressed globally.
                        if (!PreviewCalls || UCClientUi.gSuppressPreview)
                            return;
                        UpdatePreviewMulti(Packet.Id, "CONNECTION", Packet);
                        break;
                    }

                case "CONNECTIONREMOVE":
                    {
                        // The call is recorded in recents and the contact cache is refreshed from
                        // both parties before its preview is removed.
                        RecentCheck(Packet);
                        if (Packet is object)
                        {
                            UCClientUi.ContactCacheUpdate(Packet.get_SubPacket(@"Call\CallerContact", false));
                            UCClientUi.ContactCacheUpdate(Packet.get_SubPacket(@"Call\CalledContact", false));
                        }

                        RemovePreviewMulti(Packet.Id, "CONNECTION");
                        break;
                    }

                case "CHATUPDATE":
                    {
                        // m_ActiveThreads is a comma-wrapped list, and the ID is searched with
                        // commas around it, so ID 12 does not match an entry of 123. Threads in
                        // that list get no preview.
                        if (Strings.InStr(UCClientUi.m_ActiveThreads, "," + Conversions.ToString(Packet.get_Value(@"ThreadChat\ID")) + ",", CompareMethod.Text) > 0)
                            return;
                        if (PreviewMessages)
                            UpdatePreviewMulti(Conversions.ToString(Packet.get_Value(@"ThreadChat\ID")), "CHATUPDATE", Packet);
                        break;
                    }

                case "CHATNEW":
                    {
                        Strings.InStr(UCClientUi.m_ActiveThreads, "," + Conversions.ToString(Packet.get_Value(@"ThreadChat\ID")) + ",", CompareMethod.Text);
                        break;
                    }
            }
        }

        private delegate void Delegate_ExpandPreviewItem(Control aControl);

        /// <summary>
        /// Like the device event handler, it re-posts to the UI thread first.
        /// </summary>
        private void m_Device_PendingEvent(UCClient.dbResult Result)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UCClient.Delegate_PendingEvent(m_Device_PendingEvent), new object[] { Result });
                return;
            }

            // Only failed results that are no longer pending are reported.
            if (Result is null || Result.Success || Result.Pending)
                return;
            // A WRONGSTATE error with text shows that text. A failed RECORDSUSPEND command shows a
            // fixed message, and other failures show nothing. An empty hint name makes ShowHint
            // show the text every time.
            if (Result.ErrorCode == "WRONGSTATE" && Strings.Len(Result.ErrorText) > 0)
            {
                ShowHint("", Result.ErrorText);
            }
            else if (Strings.UCase(Result.Packet.get_Attribute("Command")) == "RECORDSUSPEND")
            {
                ShowHint("", UCClientUi.QT("Could not mute recording"));
            }
        }

        /// <summary>
        /// The feature is off only when the SoundMute setting reads as false. It acts only when the
        /// mute state changes, so a second mute cannot overwrite the saved volume with 0.
        /// </summary>
        internal void MuteSound(bool bMute)
        {
            int iPrevious = 0;
            if (Common.IsFalse(Conversions.ToString(Common.xCombinedSettings.get_Value(@"User\Interface\SoundMute"))))
                return;
            if (static_MuteSound_sMute == bMute)
                return;
            static_MuteSound_sMute = bMute;
            if (bMute)
            {
                Win32.waveOutGetVolume(0, ref iPrevious);
                // A volume of 0 is not saved, so the last non-zero volume is the one restored.
                if (iPrevious != 0)
                    static_MuteSound_iPrevious = iPrevious;
                // SendMute is called both when muting and when a saved volume is restored.
                UCClientUi.gfrmDial.SendMute();
                int iMute = 0;
                Win32.waveOutSetVolume(0, ref iMute);
                // The hint is named, so after the user clicks or closes it once, the saved
                // User\Hint\MuteSound setting suppresses it.
                ShowHint("MuteSound", UCClientUi.QT("The sound has been muted while the phone is in use. It will be restored when the phone is idle."));
            }
            else
            {
                Win32.waveOutGetVolume(0, ref iPrevious);
                // Restores only when a volume was captured during an earlier mute.
                if (static_MuteSound_iPrevious != -2)
                {
                    Win32.waveOutSetVolume(0, ref static_MuteSound_iPrevious);
                    UCClientUi.gfrmDial.SendMute();
                }
            }
        }

        /// <summary>
        /// Records the other party of a finished call. The first letter of Direction picks the
        /// party: "I" takes the caller and "O" the called contact. Any other direction, or an
        /// invalid packet or contact, records nothing.
        /// </summary>
        private void RecentCheck(UCClient.dbPacket xConnPacket)
        {
            UCClient.dbPacket xPeer = null;
            UCClient.dbPacket xRecent = new UCClient.dbPacket("Recent");
            string sTel = null;
            int iCount = 0;
            if (xConnPacket is null || !xConnPacket.Valid())
                return;
            switch (Strings.Left(Conversions.ToString(xConnPacket.get_Value("Direction")), 1) ?? "")
            {
                case "I":
                    {
                        xPeer = xConnPacket.get_SubPacket(@"Call\CallerContact", false);
                        break;
                    }

                case "O":
                    {
                        xPeer = xConnPacket.get_SubPacket(@"Call\CalledContact", false);
                        break;
                    }

                default:
                    {
                        return;
                    }
            }

            if (xPeer is null || !xPeer.Valid())
                return;
            // sTel is taken before any trunk decoration, and the duplicate check below compares
            // stored Tel values with it.
            sTel = Conversions.ToString(xPeer.get_Value("Tel"));
            // With ShowTrunk branding and a non-empty trunk, the trunk is put in front of the dial
            // number and shown in brackets after the number. Example: Tel "123" and trunk "9" give
            // DialTel "9123" and Tel "123 [9]".
            if (Common.IsTrue(Conversions.ToString(libBranding.GetBrandingInteger("ShowTrunk", 0))) && Conversions.ToBoolean(Strings.Len(xConnPacket.get_Value(@"Call\Trunk"))))
            {
                xPeer.set_Value("DialTel", null, Conversions.ToString(xConnPacket.get_Value(@"Call\Trunk")) + sTel);
                xPeer.set_Value("Tel", null, sTel + " [" + Conversions.ToString(xConnPacket.get_Value(@"Call\Trunk")) + "]");
            }

            // Recording needs RecentFile, which LoadRecent sets during Initialize.
            if (Strings.Len(RecentFile) > 0)
            {
                xPeer.set_Value("Direction", null, Strings.Left(Conversions.ToString(xConnPacket.get_Value("Direction")), 1));
                xPeer.set_Value("Start", null, DateAndTime.Now);
                // The new entry goes first, then older entries with a different Tel, until the
                // count reaches m_MaxRecents. Example with 10: the new entry plus the first 9
                // older entries that do not repeat the number, so an earlier call to the same
                // number moves to the top.
                xRecent.Append(xPeer.Clone(""));
                iCount += 1;
                if (xRecentCalls is not null)
                {
                    foreach (UCClient.dbPacket xPacket in xRecentCalls.SubPackets)
                    {
                        if (Conversions.ToString(xPacket.get_Value("Tel")) != sTel)
                        {
                            xRecent.Append(xPacket);
                            iCount += 1;
                        }

                        if (iCount >= m_MaxRecents)
                            break;
                    }
                }

                // The in-memory list is replaced even if the file write below fails, because that
                // error is swallowed.
                xRecentCalls = xRecent;
                try
                {
                    My.Computer.FileSystem.WriteAllText(RecentFile, xRecentCalls.OuterXml, false);
                }
                catch (Exception)
                {
                }

                // The open tray menu reloads its recent list from this control.
                if (frmTrayMenu3 is object)
                {
                    frmTrayMenu3.PopulateRecent();
                }
            }
        }

        /// <summary>
        /// Write errors are ignored, so the file can lag behind xRecentCalls.
        /// </summary>
        public void SaveRecent()
        {
            try
            {
                My.Computer.FileSystem.WriteAllText(RecentFile, xRecentCalls.OuterXml, false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The file lives at &lt;ApplicationData&gt;\&lt;gAppName&gt;\Recent.xml. A missing file,
        /// or a packet that is null or has no entries, leaves an empty "Recent" list.
        /// </summary>
        private void LoadRecent()
        {
            string sXml = null;
            RecentFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + Common.gAppName + @"\Recent.xml";
            if (File.Exists(RecentFile))
            {
                sXml = My.Computer.FileSystem.ReadAllText(RecentFile);
                xRecentCalls = UCDatabase.StringToPacket(sXml);
            }

            if (xRecentCalls is null || xRecentCalls.Count == 0)
            {
                xRecentCalls = new UCClient.dbPacket("Recent");
            }
        }

        /// <summary>
        /// Moves to the UI thread, then hands the control to the preview window.
        /// </summary>
        public void ExpandPreviewItem(Control aControl)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Delegate_ExpandPreviewItem(ExpandPreviewItem), aControl);
                return;
            }

            PreviewWindow.ExpandPreviewItem(aControl);
        }

        private delegate void Delegate_UpdatePreview(string sId, string sEntityType, UCClient.dbPacket Packet);

        /// <summary>
        /// An empty ID gets a fresh GUID before marshalling, so each ID-less item, such as a
        /// message, becomes its own preview entry and the re-posted call carries the same ID.
        /// </summary>
        public void UpdatePreviewMulti(string sId, string sEntityType, UCClient.dbPacket Packet)
        {
            if (sId == "") // OK Preview is also used for messages
            {
                sId = Guid.NewGuid().ToString();
            }

            if (InvokeRequired)
            {
                BeginInvoke(new Delegate_UpdatePreview(UpdatePreviewMulti), new object[] { sId, sEntityType, Packet });
                return;
            }

            // The position is worked out only while the preview is hidden; a preview already
            // showing keeps its place.
            if (!PreviewWindow.Visible)
            {
                int iX = 0;
                int iY = 0;
                // PreviewLoc packs a monitor and a corner as monitor * 4 + corner. Example: 6
                // gives monitor 1 and corner 2.
                int iLoc = (int)UCClientUI.My.Settings.Item("PreviewLoc");
                int iMon = 0;
                try
                {
                    if (iLoc != 0 & (iLoc / 4) > 0)
                    {
                        iMon = (int)Math.Floor(iLoc / 4d);
                        iLoc -= iMon * 4;
                    }
                }
                catch
                {
                }

                // Corner 0 is top left, 1 bottom left, 2 top right and 3 bottom right, measured in
                // the primary screen's working area with 30 px margins, or 60 px from the bottom.
                if (iLoc < 2)
                    iX = Screen.PrimaryScreen.WorkingArea.Left + 30;
                else
                    iX = Screen.PrimaryScreen.WorkingArea.Right - PreviewWindow.Width - 30;
                if (iLoc % 2 == 1)
                    iY = Screen.PrimaryScreen.WorkingArea.Bottom - PreviewWindow.Height - 60;
                else
                    iY = Screen.PrimaryScreen.WorkingArea.Top + 30;
                try
                {
                    // For monitor n, X moves right by the widths of the first n screens in
                    // AllScreens order. A monitor number beyond the screen count leaves the
                    // primary-screen position.
                    if (Screen.AllScreens.Length > iMon)
                    {
                        for (int iS = 0, loopTo = iMon - 1; iS <= loopTo; iS += 1)
                            iX += Screen.AllScreens[iS].WorkingArea.Width;
                    }
                }
                catch
                {
                }

                // The back-reference has to be in place before Initialize, along with the device,
                // so the preview can call back into this control.
                PreviewWindow.oTrayMenu = this;
                PreviewWindow.Initialize(new Point(iX, iY), m_Device);
            }

            string sHash = Conversions.ToString(Packet.get_Value("Hash"));
            PreviewWindow.UpdatePreview(sId, sEntityType, Packet, SupportDtmf);
            // After the update, the packet is flagged Preview=1.
            Packet.set_Value("Preview", null, "1");
        }

        private delegate void Delegate_RemovePreview(string sId, string sEntityType);

        public void RemovePreviewMulti(string sId, string sEntityType)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Delegate_RemovePreview(RemovePreviewMulti), new object[] { sId, sEntityType });
                return;
            }

            // An empty ID removes nothing.
            if (Strings.Len(sId) == 0)
                return;
            PreviewWindow.RemovePreview(sId, sEntityType);
        }

        public delegate void Delegate_RaiseAction(string sCommand, UCClient.dbPacket xValues);

        /// <summary>
        /// The command name is the text before the first "(", upper-cased. Example: "Hangup(...)"
        /// gives HANGUP. Call-control commands run RaiseAction2 on a thread-pool thread. The rest
        /// run on the parent form's UI thread, directly when there is no parent form or when the
        /// caller is already on that thread.
        /// </summary>
        public void RaiseAction(string sCommand, UCClient.dbPacket xValues = null)
        {
            switch (Strings.UCase(Strings.Left(sCommand, Strings.InStr(sCommand + "(", "(") - 1)) ?? "")
            {
                case "ANSWER":
                case "HANGUP":
                case "HOLD":
                case "UNHOLD":
                case "COMPLETE":
                case "CANCEL":
                case "CONFERENCE":
                    {
                        ThreadPool.QueueUserWorkItem(RaiseActionAsync, new object[] { sCommand, xValues });
                        break;
                    }

                default:
                    {
                        if (ParentForm is null || !ParentForm.InvokeRequired)
                        {
                            RaiseAction2(sCommand, xValues);
                        }
                        else
                        {
                            ParentForm.BeginInvoke(new Delegate_RaiseAction(RaiseAction2), new object[] { sCommand, xValues });
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Unpacks the command and values that RaiseAction queued as a two-element array.
        /// </summary>
        public void RaiseActionAsync(object state)
        {
            object[] oState = (object[])state;
            RaiseAction2((string)oState[0], (UCClient.dbPacket)oState[1]);
        }

        /// <summary>
        /// Without a device, every command goes to DoAction with ";" replaced by "~~". With a
        /// device, the command name selects a device call, a settings action or a DoAction.
        /// </summary>
        public void RaiseAction2(string sCommand, UCClient.dbPacket xValues)
        {
            string sHeldConnectionId;
            string sCallerId;
            string sCall;
            if (Strings.Len(sCommand) == 0)
                return;
            if (m_Device is null)
            {
                if (DoAction is not null)
                    DoAction.Invoke(Strings.Replace(sCommand, ";", "~~", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary), xValues);
            }
            else
            {
                string sCmd = sCommand;
                string sConnectionId = UCClientUi.GetParam(sCommand, "ConnectionId");
                // Only the part of ConnectionId before the first comma is used.
                sConnectionId = Strings.Left(sConnectionId, Strings.InStr(sConnectionId + ",", ",") - 1);
                // sCallerId is the text after the first "(" up to the first comma, and the
                // branches that use it strip ")". Example: "SetProfile(AWAY)" gives sCall
                // "SetProfile" and sCallerId "AWAY)", which becomes "AWAY".
                sCallerId = Strings.Mid(sCmd, Strings.InStr(sCmd + "(", "(", Microsoft.VisualBasic.CompareMethod.Binary) + 1);
                sCallerId = Strings.Left(sCallerId, Strings.InStr(sCallerId + ",", ",") - 1);
                sCall = Strings.Left(sCmd, Strings.InStr(sCmd + "(", "(", Microsoft.VisualBasic.CompareMethod.Binary) - 1);
                sHeldConnectionId = UCClientUi.GetParam(sCommand, "HeldConnectionId");

                switch (Strings.UCase(sCall) ?? "")
                {
                    case "CUSTOM":
                        {
                            // Looks up the named application under User\Events\Applications in the
                            // combined settings; an unknown name does nothing.
                            var xAction = Common.xCombinedSettings.get_SubPacket("User\\Events\\Applications\\" + Strings.Replace(sCallerId, ")", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary), false);
                            if (xAction is null || !xAction.Valid())
                            {
                                return;
                            }

                            UCClientUi.DoAppAction(Conversions.ToString(xAction.get_Value("Text")), xAction, ((UCClient.Device)m_Device).GetConnection(sConnectionId));
                            break;
                        }

                    case "DEVICEACTION":
                        {
                            // Uses the device named by the DeviceId parameter, or the global
                            // device when none matches.
                            var oDevice = UCClient.AccountManagementGlobal.GetDevice(UCClientUi.GetParam(sCommand, "DeviceId"));
                            if (oDevice is null)
                            {
                                oDevice = UCClientUi.gDevice;
                            }

                            // CREATEPHONEACTIVITY builds a subject and description for the current
                            // call from both parties' number and name. When the action succeeds,
                            // it marks PhoneActivity for that device on both contacts of the
                            // connection. sCall is reused here to hold the direction letter.
                            if ("CREATEPHONEACTIVITY" == UCClientUi.GetParam(sCommand, "Action").ToUpper())
                            {
                                var oCall = ((UCClient.Device)m_Device).GetConnection(sConnectionId);
                                if (oCall is object)
                                {
                                    sCall = Strings.Left(Conversions.ToString(oCall.get_Value("Direction")), 1);
                                    if (sCall == "I")
                                        oCall.set_Value("Subject", null, UCClientUi.QT("Incoming call") + ": " + Conversions.ToString(oCall.get_Value(@"Call\CallerContact\DisplayTel")) + " [" + Conversions.ToString(oCall.get_Value(@"Call\CallerContact\DisplayName")) + "] -> " + Conversions.ToString(oCall.get_Value(@"Call\CalledContact\DisplayTel")) + " [" + Conversions.ToString(oCall.get_Value(@"Call\CalledContact\DisplayName")) + "]");
                                    else
                                        oCall.set_Value("Subject", null, UCClientUi.QT("Outgoing call") + ": " + Conversions.ToString(oCall.get_Value(@"Call\CallerContact\DisplayTel")) + " [" + Conversions.ToString(oCall.get_Value(@"Call\CallerContact\DisplayName")) + "] -> " + Conversions.ToString(oCall.get_Value(@"Call\CalledContact\DisplayTel")) + " [" + Conversions.ToString(oCall.get_Value(@"Call\CalledContact\DisplayName")) + "]");
                                    oCall.set_Value("Description", null, oCall.get_Value("Subject"));
                                }

                                if (((UCClient.Interfaces.IDeviceContacts)oDevice).DoAction(UCClientUi.GetParam(sCommand, "Action"), UCClientUi.GetParam(sCommand, "ContactId"), oCall).Success)
                                {
                                    ((UCClient.Device)m_Device).SetConnectionValue(sConnectionId, @"Call\CallerContact\Data\Device" + oDevice.Id + @"\PhoneActivity", "1");
                                    ((UCClient.Device)m_Device).SetConnectionValue(sConnectionId, @"Call\CalledContact\Data\Device" + oDevice.Id + @"\PhoneActivity", "1");
                                }
                            }
                            else
                            {
                                ((UCClient.Interfaces.IDeviceContacts)oDevice).DoAction(UCClientUi.GetParam(sCommand, "Action"), UCClientUi.GetParam(sCommand, "ContactId"), xValues);
                            }

                            break;
                        }

                    case "MULTIACTION":
                        {
                            // MULTIACTION needs a non-null xValues; the DeviceId and Tel
                            // parameters are copied into it before DoAction is raised.
                            xValues.set_Value("DeviceId", null, UCClientUi.GetParam(sCommand, "DeviceId"));
                            xValues.set_Value("Tel", null, UCClientUi.GetParam(sCommand, "Tel"));
                            if (DoAction is object)
                                DoAction.Invoke(sCommand, xValues);
                            break;
                        }

                    case "HELP":
                        {
                            Process.Start(Conversions.ToString(xValues.get_Value("Url")));
                            break;
                        }

                    case "SOFTPHONE":
                        {
                            ((UCClient.Interfaces.IDeviceTelephony)m_Device).Feature("SOFTPHONE", "SHOW");
                            break;
                        }

                    case "DIALDEVICE":
                        {
                            // The closing bracket is stripped from the argument before it is
                            // stored as DialDeviceId.
                            m_Device.SetProperty("DialDeviceId", Strings.Replace(sCallerId, ")", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary));
                            break;
                        }

                    case "VIDEO":
                        {
                            ((UCClient.Interfaces.IDeviceVideo)m_Device).BeginVideo(sConnectionId);
                            break;
                        }

                    case "ANSWER":
                        {
                            ((UCClient.Interfaces.IDeviceTelephony)m_Device).Answer(sConnectionId);
                            break;
                        }

                    case "HANGUP":
                        {
                            ((UCClient.Interfaces.IDeviceTelephony)m_Device).Hangup(sConnectionId);
                            break;
                        }

                    case "HOLD":
                        {
                            ((UCClient.Interfaces.IDeviceTelephony)m_Device).Hold(sConnectionId);
                            break;
                        }

                    case "UNHOLD":
                        {
                            ((UCClient.Interfaces.IDeviceTelephony)m_Device).Unhold(sConnectionId);
                            break;
                        }

                    // Transfer and conference calls take the held connection first and the active
                    // connection second.
                    case "COMPLETE":
                        {
                            ((UCClient.Interfaces.IDeviceTelephony)m_Device).TransferComplete(sHeldConnectionId, sConnectionId);
                            break;
                        }

                    case "CANCEL":
                        {
                            ((UCClient.Interfaces.IDeviceTelephony)m_Device).TransferCancel(sHeldConnectionId, sConnectionId);
                            break;
                        }

                    case "CONFERENCE":
                        {
                            ((UCClient.Interfaces.IDeviceTelephony)m_Device).ConferenceComplete(sHeldConnectionId, sConnectionId);
                            break;
                        }

                    case "SETPROFILE":
                        {
                            UCClientUi.SetAvailability(Strings.Replace(sCallerId, ")", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary));
                            break;
                        }

                    case "MOUSEMOVE":
                        {
                            // Hovering the tray pushes every current connection into the preview,
                            // unless previews are off or suppressed.
                            if (!PreviewCalls || UCClientUi.gSuppressPreview)
                                return;
                            if (m_Device is null)
                                return;
                            foreach (UCClient.dbPacket xConn in ((UCClient.dbPacket)((UCClient.Interfaces.IDeviceTelephony)m_Device).GetProperty("Connections")).SubPackets)
                                UpdatePreviewMulti(xConn.Id, "Connection", xConn);
                            break;
                        }

                    case "QUIT":
                        {
                            DoAction.Invoke(sCommand, xValues);
                            break;
                        }

                    default:
                        {
                            // Any other command goes to DoAction and then resets the tray menu
                            // view; with no subscriber, nothing happens at all, not even the
                            // reset.
                            if (DoAction is not null)
                            {
                                DoAction.Invoke(sCommand, xValues);
                                if (frmTrayMenu3 is not null)
                                {
                                    frmTrayMenu3.ResetView();
                                }
                            }

                            break;
                        }
                }
            }
        }

        private delegate bool Delegate_ShowHint(string sHint, string sText);

        /// <summary>
        /// Calls from another thread use a blocking Invoke so the return value comes back. An empty
        /// hint name always shows the balloon. A named hint shows only while User\Hint\&lt;name&gt;
        /// reads as false, and its "#name" tag lets a click or close save "1" so it is not shown
        /// again. Returns whether the balloon was shown.
        /// </summary>
        public bool ShowHint(string sHint, string sText)
        {
            if (InvokeRequired)
            {
                return Conversions.ToBoolean(Invoke(new Delegate_ShowHint(ShowHint), new object[] { sHint, sText }));
            }

            if (Strings.Len(sHint) == 0 || Common.IsFalse(Conversions.ToString(Common.GetSetting(@"User\Hint\" + sHint, null))))
            {
                TrayIcon.Tag = "#" + sHint;
                TrayIcon.ShowBalloonTip(5000, m_Caption, sText, ToolTipIcon.Info);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// With no state given, everything is read from the device, and the message icon's
        /// visibility and text are updated. A positive count reads "Messages: 3", otherwise
        /// "Message waiting". When a state is passed in, availability stays empty and the message
        /// icon is left as it is.
        /// </summary>
        public void ShowTrayIcon(string sState = "", string sForward = "", string sDnd = "", string sMsgState = "")
        {
            try
            {
                string sAvailability = "";
                if (MasterIcon is object)
                {
                    TrayIcon.Icon = MasterIcon;
                    return;
                }

                if (Strings.Len(sState) == 0)
                {
                    sState = m_Device.State;
                    sForward = Conversions.ToString(m_Device.GetProperty("ForwardState"));
                    sDnd = Conversions.ToString(m_Device.GetProperty("DndState"));
                    sMsgState = Conversions.ToString(m_Device.GetProperty("MessageState"));
                    sAvailability = Conversions.ToString(m_Device.GetProperty("Availability"));
                    TrayIcon.Visible = true;
                    MessageIcon.Visible = Common.IsTrue(sMsgState);
                    MessageIcon.Text = Conversions.ToString(Conversion.Val(sMsgState) > 0d ? Conversions.ToString(UCClientUi.QT("Messages")) + ": " + sMsgState : UCClientUi.QT("Message waiting"));
                }

                // A device that reports no state is drawn as MISSING.
                if (Strings.Len(sState) == 0)
                {
                    sState = "MISSING";
                }

                // The busy light is updated before the tray form check, so it also follows the
                // state when m_TrayForm takes over the display.
                modBusyLight.SetBusyLight(sState, sAvailability, sForward, sDnd, sMsgState);
                if (m_TrayForm is object)
                {
                    m_TrayForm.ShowState(sState);
                    return;
                }

                // With -NoTray on the command line, a MISSING state does not change the icon.
                if ((sState ?? "") == "MISSING" && Strings.InStr(Environment.CommandLine, "-NoTray", CompareMethod.Text) > 0)
                {
                    return;
                }

                if (TrayIcon.Icon is object)
                {
                    Win32.DestroyIcon(TrayIcon.Icon.Handle);
                }

                TrayIcon.Icon = Resources.GetIcon(UCClientUi.PeerPicture(m_IconShape, sState, sAvailability, "TRAY", sForward, sDnd));
                // Stored for RingTimer_Tick, which blinks only for RINGING and HELD.
                m_State = Strings.UCase(sState);
                if (Strings.Len(m_Caption) > 0)
                {
                    // The tooltip is the caption, then ": ", then the translated state; a caption
                    // ending in "+" gets a space before the colon.
                    TrayIcon.Text = m_Caption + (Strings.Right(m_Caption, 1) == "+" ? " " : "") + ": " + UCClientUi.QT(Common.Proper(sState, false));
                }
            }
            catch (Exception ex)
            {
                // Errors are written to the console and passed to DealError instead of being
                // thrown to the caller.
                Console.WriteLine(ex.ToString());
                Common.DealError("ShowTrayIcon");
            }
            
        }

        /// <summary>
        /// The global capabilities are refreshed on every click, even when the click is then
        /// ignored. Hosted-device branding, or NoTray branding without -ShowTray on the command
        /// line, turns clicks off.
        /// </summary>
        private void TrayIcon_MouseClick(object sender, MouseEventArgs e)
        {
            UCClientUi.m_Capabilities = (UCClient.dbPacket)UCClientUi.gDevice.GetProperty("Capabilities");
            if (Common.IsTrue(libBranding.GetBrandingText("HostedDevice", "0")))
                return;
            if ((Common.IsTrue(libBranding.GetBrandingText("NoTray", "0"))) && (Strings.InStr(Environment.CommandLine, "-ShowTray", CompareMethod.Text) <= 0))
                return;
            if (frmTrayMenu3 is object)
            {
                // Only non-left buttons open the menu, which is placed at the bottom of the
                // working area 100 px left of its right edge; the location is set after Show.
                if (e.Button != MouseButtons.Left)
                {
                    int iX = Screen.PrimaryScreen.WorkingArea.Right - frmTrayMenu3.Width - 100;
                    int iY = Screen.PrimaryScreen.WorkingArea.Bottom - frmTrayMenu3.Height;
                    frmTrayMenu3.Show();
                    frmTrayMenu3.Location = new Point(iX, iY);
                    frmTrayMenu3.Focus();
                }
            }
        }

        /// <summary>
        /// Relies on frmTrayMenu3, which exists only after the three-argument Initialize.
        /// </summary>
        private void TrayMenu3_KeyDown(object sender, KeyEventArgs e)
        {
            frmTrayMenu3.FocusSearch();
        }

        private void TrayIcon_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves are dropped until DateDiff reports more than one second since the last move
            // passed on, which limits the MOUSEMOVE preview refresh.
            if (DateAndTime.DateDiff(DateInterval.Second, static_TrayIcon_MouseMove_dLast, DateAndTime.Now) <= 1L)
                return;
            static_TrayIcon_MouseMove_dLast = DateAndTime.Now;
            RaiseAction("MouseMove", null);
        }

        private void TrayIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            RaiseAction("DoubleClick", null);
        }

        private void TrayIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            // Example: tag "DIAL(123)" has length 9, so Mid from 6 for 3 characters dials "123".
            if (Strings.Len(TrayIcon.Tag) > 0)
            {
                // A tag "DIAL(<number>)" dials the number between the brackets. For other
                // tags, underscores become "(" before the tag is raised as an action.
                if (Strings.UCase(Strings.Left(Conversions.ToString(TrayIcon.Tag), 5)) == "DIAL(")
                {
                    ((UCClient.Interfaces.IDeviceTelephony)UCClientUi.gDevice).MakeCall(Strings.Mid(Conversions.ToString(TrayIcon.Tag), 6, Strings.Len(TrayIcon.Tag) - 6), "");
                }
                else
                {
                    // A hint tag ("#name") is saved as seen before it is raised; it then reaches
                    // DoAction as a command starting with "#".
                    if (Strings.UCase(Strings.Left(Conversions.ToString(TrayIcon.Tag), 1)) == "#" && Strings.Len(Conversions.ToString(TrayIcon.Tag)) > 0)
                        Common.SaveSetting(@"User\Hint\" + Strings.Mid(Conversions.ToString(TrayIcon.Tag), 2), "1");
                    RaiseAction(Strings.Replace(Conversions.ToString(TrayIcon.Tag), "_", "(", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary), new UCClient.dbPacket());
                }

            }

            // The tag is cleared so a later balloon does not reuse it.
            TrayIcon.Tag = "";
        }

        private void TrayIcon_BalloonTipClosed(object sender, EventArgs e)
        {
            // Appending a space keeps Left working on an empty tag. Closing a named hint balloon
            // saves it as seen, the same as clicking it.
            if (Strings.Left(Conversions.ToString(TrayIcon.Tag + " "), 1) == "#" && Strings.Len(Conversions.ToString(TrayIcon.Tag)) > 0)
                Common.SaveSetting(@"User\Hint\" + Strings.Mid(Conversions.ToString(TrayIcon.Tag), 2), "1");
        }

        /// <summary>
        /// Both NotifyIcons are created inside the components container, so Dispose also disposes
        /// them and removes them from the tray.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            TrayIcon = new NotifyIcon(components);
            MessageIcon = new NotifyIcon(components);
            SuspendLayout();
            TrayIcon.Visible = true;
            TrayIcon.MouseClick += TrayIcon_MouseClick;
            TrayIcon.MouseDoubleClick += TrayIcon_MouseDoubleClick;
            TrayIcon.MouseMove += TrayIcon_MouseMove;
            TrayIcon.BalloonTipClicked += TrayIcon_BalloonTipClicked;
            TrayIcon.BalloonTipClosed += TrayIcon_BalloonTipClosed;
            MessageIcon.Text = "notifyIcon1";
            MessageIcon.Visible = true;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "TrayMenu3";
            Size = new Size(102, 59);
            KeyDown += TrayMenu3_KeyDown;
            ResumeLayout(false);
        }
    }
}
