/*
 * LoadConfig fills the settings form's controls from several sources. It reads the m_Config
 * settings tree: device and audio keys sit under the m_DevMode prefix, and the rest under "User\\"
 * or "Machine\\". It also reads the branding settings, the gADUser record and the session user,
 * and where these overlap the later source usually replaces what an earlier one put in a control.
 * m_Config is written to directly only when no codec is enabled, when old button entries are
 * rewritten into the event format, and when old Outlook entries are renamed. It also fills the
 * dialing, recording, events and availability grids (through SetDialRow, SetRecRow and
 * SetEventRow) and the m_secCrm, m_secNet and cfgCrm lists, so the form's combo items and grid
 * rows must exist before it is called.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
using UCClient;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.FileIO;
using Microsoft.VisualBasic.ApplicationServices;
using System.ComponentModel;
using System.Windows.Forms;

namespace UCClientUI
{
    public partial class frmConfig3 : Form
    {
        /// <summary>
        /// Reads every stored value into its control without saving anything back, apart from the
        /// codec defaults and the in-place rewrites of button and Outlook packets made below.
        /// </summary>
        public void LoadConfig()
        {
            // A is reused for two things: as the codec loop index, and as the row index returned
            // by Rows.Add when the grids are filled, cast to short.
            short A;
            setServer.Text = System.Convert.ToString(m_Config.get_Value("Machine\\Server", null));
            // In demo mode the stored server is replaced by localhost and both server controls are
            // locked, so the user cannot point a demo install elsewhere.
            if (Common.IsTrue(System.Convert.ToString(Common.xCombinedSettings.get_Value("Demo", null))) == true)
            {
                setServer.Text = "localhost";
                setServer.Enabled = false;
                setServerDetect.Enabled = false;
            }

            setDeviceAddress.Text = System.Convert.ToString(m_Config.get_Value(m_DevMode + "\\Devices\\MainDevice\\Device", null));
            // Passwords are kept encoded in the configuration and only decoded for display; the
            // same applies to the second device and user passwords below.
            setDevicePassword.Text = Common.DecodeText(System.Convert.ToString(m_Config.get_Value(m_DevMode + "\\Devices\\MainDevice\\Password", null)));
            // A device counts as the softphone when its ShortName equals DEVSIP.DEVICE, compared
            // after ToUpper, so "devsip.device" also matches.
            setSoftphone.Checked = Conversions.ToString(m_Config.get_Value(m_DevMode + "\\Devices\\MainDevice\\ShortName", null)).ToUpper() == "DEVSIP.DEVICE";
            mobSoftphone.Checked = Conversions.ToString(m_Config.get_Value(m_DevMode + "\\Devices\\Second\\ShortName", null)).ToUpper() == "DEVSIP.DEVICE";

            // Disable options if we've not got beta mode enabled
            if (Common.IsFalse(libBranding.GetBrandingText("Softphone", "0")) == true)
            {
                // When branding does not allow the softphone, a stored softphone choice survives
                // only in beta mode; with m_Beta false, a DEVSIP.DEVICE entry still loads
                // unchecked.
                setSoftphone.Checked = setSoftphone.Checked && m_Beta;
                mobSoftphone.Checked = mobSoftphone.Checked && m_Beta;
                setSoftphone.Checked = setSoftphone.Checked;
                mobSoftphone.Checked = mobSoftphone.Checked;
            }

            mobDevice.Text = System.Convert.ToString(m_Config.get_Value(m_DevMode + "\\Devices\\Second\\Device", null));
            mobPassword.Text = Common.DecodeText(System.Convert.ToString(m_Config.get_Value(m_DevMode + "\\Devices\\Second\\Password", null)));
            mobDevice2.Text = System.Convert.ToString(m_Config.get_Value(m_DevMode + "\\Devices\\Third\\Device", null));
            // Disabled defaults to "1", so when the key is missing the second and third devices
            // load as not enabled.
            mobEnable.Checked = Common.IsFalse(System.Convert.ToString(m_Config.get_Value(m_DevMode + "\\Devices\\Second\\Disabled", "1")));
            mobEnable2.Checked = Common.IsFalse(System.Convert.ToString(m_Config.get_Value(m_DevMode + "\\Devices\\Third\\Disabled", "1")));
            // Session overrides apply only when a session user exists and the command line does
            // not contain "-noad"; InStr returns 0 when the text is absent, and CompareMethod.Text
            // makes the match case-insensitive.
            if (UCClientUi.gSession is object && UCClientUi.gSession.User is object && Strings.InStr(Environment.CommandLine, "-noad", CompareMethod.Text) == 0)
            {
                // A session DeskDevice locks all three device boxes and takes the second and third
                // devices from SecondDevice and MobileDevice, even when those are empty.
                if (Strings.Len(UCClientUi.gSession.User.get_Value("DeskDevice", null)) > 0)
                {
                    setDeviceAddress.Text = System.Convert.ToString(UCClientUi.gSession.User.get_Value("DeskDevice", null));
                    setDeviceAddress.Enabled = false;
                    mobDevice.Enabled = false;
                    mobDevice2.Enabled = false;
                    mobDevice.Text = System.Convert.ToString(UCClientUi.gSession.User.get_Value("SecondDevice", null));
                    mobDevice2.Text = System.Convert.ToString(UCClientUi.gSession.User.get_Value("MobileDevice", null));
                }

                // The blocks run in order, so later ones win: with SecondDevice "201" and
                // SoftDevice "301", mobDevice ends as "301", with mobSoftphone checked and
                // setSoftphone unchecked.
                if (Strings.Len(UCClientUi.gSession.User.get_Value("SecondDevice", null)) > 0)
                {
                    mobDevice.Text = System.Convert.ToString(UCClientUi.gSession.User.get_Value("SecondDevice", null));
                    mobSoftphone.Checked = false;
                    mobDevice.Enabled = false;
                }

                if (Strings.Len(UCClientUi.gSession.User.get_Value("SoftDevice", null)) > 0)
                {
                    mobDevice.Text = System.Convert.ToString(UCClientUi.gSession.User.get_Value("SoftDevice", null));
                    // The session soft password replaces the stored one only when it is non-empty;
                    // otherwise the configured second device password stays.
                    if (Strings.Len(UCClientUi.gSession.User.get_Value("SoftPassword", null)) > 0)
                    {
                        mobPassword.Text = Common.DecodeText(System.Convert.ToString(UCClientUi.gSession.User.get_Value("SoftPassword", null)));
                    }

                    setSoftphone.Checked = false;
                    mobSoftphone.Checked = true;
                    mobDevice.Enabled = false;
                }

                if (Strings.Len(UCClientUi.gSession.User.get_Value("MobileDevice", null)) > 0)
                {
                    mobDevice2.Text = System.Convert.ToString(UCClientUi.gSession.User.get_Value("MobileDevice", null));
                    mobDevice2.Enabled = false;
                }
            }

            setRingingExts.Text = System.Convert.ToString(m_Config.get_Value(m_DevMode + "\\Devices\\MainDevice\\RingingDevices", null));
            // "*" is the default passed to SetComboId for keyboard and many later combo settings
            // when no value is stored.
            Common.SetComboId(setKbActive, System.Convert.ToString(m_Config.get_Value("User\\Interface\\KeyboardActive", "*")));
            Common.SetComboId(setKbLayout, System.Convert.ToString(m_Config.get_Value("User\\Interface\\KeyboardLayout", "*")));
            // Forename falls back to the AD ShortName in proper case when the AD record has no
            // Forename.
            setForename.Text = System.Convert.ToString(UCClientUi.gADUser.get_Value("Forename", Common.Proper(System.Convert.ToString(UCClientUi.gADUser.get_Value("ShortName", null)), false)));
            setSurname.Text = System.Convert.ToString(UCClientUi.gADUser.get_Value("Surname", ""));
            setEmail.Text = System.Convert.ToString(UCClientUi.gADUser.get_Value("Email", null));
            setDdi.Text = System.Convert.ToString(UCClientUi.gADUser.get_Value("DDI", null));
            // Session user values replace all four AD-derived fields whenever a session user
            // exists, including fields the session leaves empty.
            if (UCClientUi.gSession is object && UCClientUi.gSession.User is object)
            {
                setForename.Text = System.Convert.ToString(UCClientUi.gSession.User.get_Value("Forename", null));
                setSurname.Text = System.Convert.ToString(UCClientUi.gSession.User.get_Value("Surname", null));
                setEmail.Text = System.Convert.ToString(UCClientUi.gSession.User.get_Value("Email", null));
                setDdi.Text = System.Convert.ToString(UCClientUi.gSession.User.get_Value("Ddi", null));
            }

            setUserName.Text = System.Convert.ToString(m_Config.get_Value("User\\Username", null));
            setUserPassword.Text = Common.DecodeText(System.Convert.ToString(m_Config.get_Value("User\\Password", null)));
            // AutoStart defaults to "1", so a fresh configuration loads with start-up enabled.
            setSysStartup.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\AutoStart", "1")));
            Common.SetComboId(cmbLanguage, System.Convert.ToString(m_Config.get_Value("User\\Language", null)));
            // The mode combo is set only when it is enabled and filled, and its default is the Id
            // of the first item, which is cast to dbPacket.
            if (cmbMode.Enabled == true && cmbMode.Items.Count > 0)
            {
                Common.SetComboId(cmbMode, System.Convert.ToString(m_Config.get_Value(m_DevMode + "\\Mode", ((dbPacket)cmbMode.Items[0]).Id)));
            }

            // "NONE" selects the third user mode option and "SIMPLE" the second; any other value,
            // including an empty one, selects the first.
            switch (m_Config.get_Value("Machine\\UserMode", null).ToString())
            {
                case "NONE":
                    {
                        setUserMode3.Checked = true;
                        break;
                    }

                case "SIMPLE":
                    {
                        setUserMode2.Checked = true;
                        break;
                    }

                default:
                    {
                        setUserMode1.Checked = true;
                        break;
                    }
            }

            // User mode
            if (Strings.InStr(Environment.CommandLine, "-DeviceMachine", CompareMethod.Text) > 0)
            {
                // This switch changes m_DevMode only after the device fields above were read with
                // the previous prefix; the audio, codec, CRM and network keys below use "MACHINE".
                m_DevMode = "MACHINE";
            }

            // A null m_DevMode is treated as an empty string and falls to the default, the first
            // device mode option.
            switch (m_DevMode ?? "")
            {
                case "USER":
                    {
                        setDeviceMode2.Checked = true;
                        break;
                    }

                default:
                    {
                        setDeviceMode1.Checked = true;
                        break;
                    }
            }

            // User mode
            if (Common.IsTrue(System.Convert.ToString(libBranding.GetBrandingInteger("DeviceUser", 0))))
            {
                // The branding DeviceUser flag forces the second device mode option no matter
                // which option the switch above selected.
                setDeviceMode2.Checked = true;
            }

            // Audio
            setMicrophone.Text = System.Convert.ToString(m_Config.get_Value(m_DevMode + "\\Audio\\Microphone", ""));
            setSpeaker.Text = System.Convert.ToString(m_Config.get_Value(m_DevMode + "\\Audio\\Speaker", ""));
            setRinger.Text = System.Convert.ToString(m_Config.get_Value(m_DevMode + "\\Audio\\Ringer", ""));
            setCamera.Text = System.Convert.ToString(m_Config.get_Value(m_DevMode + "\\Audio\\Camera", ""));
            // Echo, AGC and noise reduction default to "250", "30" and "1" when not stored.
            Common.SetComboId(cmbEcho, System.Convert.ToString(m_Config.get_Value(m_DevMode + "\\Audio\\Echo", "250")));
            Common.SetComboId(cmbAGC, System.Convert.ToString(m_Config.get_Value(m_DevMode + "\\Audio\\AGC", "30")));
            Common.SetComboId(cmbNR, System.Convert.ToString(m_Config.get_Value(m_DevMode + "\\Audio\\NR", "1")));
            string CardId = System.Convert.ToString(m_Config.get_Value(m_DevMode + "\\Audio\\NetworkCard", ""));
            Common.SetComboId(setNetwork, CardId);
            // When the stored card id matches no listed card, a dbPacket is added with both Id and
            // Name set to that id, with ToStringName set to "Name", and then selected, so a saved
            // card that is no longer present still shows.
            if (setNetwork.SelectedItem is null)
            {
                dbPacket newCard = new dbPacket();
                newCard.set_Value("Id", null, CardId);
                newCard.ToStringName = "Name";
                newCard.set_Value("Name", null, CardId);
                setNetwork.Items.Add(newCard);
                Common.SetComboId(setNetwork, CardId);
            }

            // if audio settings not preset, set some defaults
            bool NewCodec = false;
            // The loop runs at most twice. The first pass checks each codec whose "Codec" + item
            // text key is true. If none is, PCMA and PCMU are written as "1" and NewCodec is set
            // before the second pass, so the second pass always breaks. For an empty
            // configuration, pass one checks nothing, and pass two checks the list items whose
            // text is PCMA or PCMU.
            while (true)
            {
                A = 0;
                var loopTo1 = LstCodecs.Items.Count - 1;
                for (A = 0; A <= loopTo1; A++)
                {
                    if (Common.IsTrue(m_Config.get_Value(m_DevMode + "\\Audio\\Codec" + LstCodecs.Items[A].ToString(), null)) == true)
                    {
                        LstCodecs.SetItemChecked(A, true);
                        NewCodec = true;
                    }
                }

                if (NewCodec == true)
                {
                    break;
                }

                NewCodec = true;
                m_Config.set_Value(m_DevMode + "\\Audio\\CodecPCMA", null, "1");
                m_Config.set_Value(m_DevMode + "\\Audio\\CodecPCMU", null, "1");
            }

            // Interface
            Common.SetComboId(setRingingAction, System.Convert.ToString(m_Config.get_Value("User\\Interface\\RingingAction", "*")));
            Common.SetComboId(setAnswerAction, System.Convert.ToString(m_Config.get_Value("User\\Interface\\AnswerAction", "*")));
            Common.SetComboId(setOutboundAction, System.Convert.ToString(m_Config.get_Value("User\\Interface\\OutboundAction", "*")));
            // Call and message previews default to on, and the preview hide delay defaults to
            // "10".
            setPreviewCall.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\Interface\\Preview", "1")));
            setPreviewMsg.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\Interface\\PreviewMessage", "1")));
            Common.SetComboId(setPreviewHideDelay, System.Convert.ToString(m_Config.get_Value("User\\Interface\\PreviewHideDelay", "10")));
            setPresenceTopmost.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\Interface\\PresenceTopmost", "0")));
            setToolbarStartup.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\Interface\\ToolbarStartup", "0")));
            setToolbarTopmost.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\Interface\\ToolbarTopmost", "1")));
            setPopDdi.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\Interface\\PopDdi", "0")));
            setShortDdi.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\Interface\\ShortDdi", "0")));
            setFullTel.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\Interface\\FullTel", "0")));
            // Unlike the other interface flags, AcdTel takes its default from the ACDTELDefault
            // branding text when the user has no stored value.
            setAcdTel.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\Interface\\AcdTel", libBranding.GetBrandingText("ACDTELDefault", "0"))));

            // Home & personal
            setHomePageAppointments.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\HomePage\\Appointments", "1")));
            setHomePageTasks.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\HomePage\\Tasks", "0")));
            setHomePagePhotos.Text = System.Convert.ToString(m_Config.get_Value("User\\HomePage\\Directory", ""));
            setLync.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\Interface\\Lync", "0")));
            SetLyncExperimental.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\Interface\\LyncExperimental", "0")));
            setRingingSound.Text = System.Convert.ToString(m_Config.get_Value("User\\Interface\\RingingSound", null));
            setWaitingSound.Text = System.Convert.ToString(m_Config.get_Value("User\\Interface\\WaitingSound", null));
            setMessageSound.Text = System.Convert.ToString(m_Config.get_Value("User\\Interface\\MessageSound", null));
            setSoundMute.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\Interface\\SoundMute", null)));

            // Availability
            setMeetingDetect.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\Availability\\MeetingDetect", "0")));
            setOfficePresence.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\Availability\\OfficePresence", "0")));
            setPbxAvailability.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\Availability\\PbxAvailability", "1")));
            Common.SetComboId(setMeetingState, System.Convert.ToString(m_Config.get_Value("User\\Availability\\MeetingState", "")));
            Common.SetComboId(setInactivityTime, System.Convert.ToString(m_Config.get_Value("User\\Availability\\InactivityTime", "10")));
            Common.SetComboId(setLockedState, System.Convert.ToString(m_Config.get_Value("User\\Availability\\LockedState", "")));
            // The busy light status shows "Connected" when either modBusyLight flag is set; both
            // parts of the text pass through QT.
            lBusyLight.Text = UCClientUi.QT("Status:") + " " + UCClientUi.QT(modBusyLight.bBusyLight || modBusyLight.bBlyncLight ? "Connected" : "Not connected");
            // For calendar availability a stored user value wins over branding, which only
            // supplies the default.
            setCalendarAvailability.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\Availability\\CalendarAvailability", libBranding.GetBrandingText("CalendarAvailability", "0"))));
            // For calendar subject the order is reversed: branding wins, and the stored user value
            // is used only when branding has no CalendarSubject text.
            setCalendarSubject.Checked = Common.IsTrue(libBranding.GetBrandingText("CalendarSubject", System.Convert.ToString(m_Config.get_Value("User\\Availability\\CalendarSubject", "0"))));
            // The calendar panel is shown unless branding sets CalendarAvailability to a false
            // value, since its default here is "1".
            pnlCalendar.Visible = Common.IsTrue(libBranding.GetBrandingText("CalendarAvailability", "1"));

            // HotKeys
            Common.SetComboId(setHotKeyDial, System.Convert.ToString(m_Config.get_Value("User\\HotKey\\Dial", "*")));
            Common.SetComboId(setHotKeyAnswer, System.Convert.ToString(m_Config.get_Value("User\\HotKey\\Answer", "*")));
            Common.SetComboId(setHotKeyHangup, System.Convert.ToString(m_Config.get_Value("User\\HotKey\\Hangup", "*")));
            Common.SetComboId(setHotKeyHold, System.Convert.ToString(m_Config.get_Value("User\\HotKey\\Hold", "*")));

            // Dialing
            setDialClipboard.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\Dialing\\ClipboardOn", null)));
            setDialWebLink.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\Dialing\\InternetOn", null)));
            setDialApp.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\Dialing\\ApplicationOn", null)));
            setDialFocus.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\Dialing\\FocusOn", null)));
            // Each grid is cleared before it is filled, so calling LoadConfig again does not add
            // duplicate rows.
            grdDialing.Rows.Clear();
            foreach (dbPacket cfg in m_Config.get_SubPacket("User\\Dialing\\ApplicationTextboxes", false).SubPackets)
            {
                // Rows.Add returns the index of the new blank row, which SetDialRow then fills
                // from the stored textbox packet.
                A = (short)grdDialing.Rows.Add(Resources.resBlank);
                SetDialRow(A, cfg);
            }

            // The dialing rules are kept as the Clone of the Rules sub-packet in the Tag of
            // setDialAdvanced.
            setDialAdvanced.Tag = m_Config.get_SubPacket("User\\Dialing\\Rules", true).Clone("");
            setDialValidMin.Text = System.Convert.ToString(m_Config.get_Value("User\\Dialing\\ValidMin", null));
            setDialValidMax.Text = System.Convert.ToString(m_Config.get_Value("User\\Dialing\\ValidMax", null));
            setDialValidStart.Text = System.Convert.ToString(m_Config.get_Value("User\\Dialing\\ValidStart", null));

            // Recording
            setRecEnable.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\Recording\\UI", null)));
            setRecMute.Checked = Common.IsTrue(System.Convert.ToString(m_Config.get_Value("User\\Recording\\Mute", null)));
            setRecResumeDelay.Text = System.Convert.ToString(m_Config.get_Value("User\\Recording\\ResumeDelay", null));
            grdRecording.Rows.Clear();
            foreach (dbPacket cfg in m_Config.get_SubPacket("User\\Recording\\Applications", false).SubPackets)
            {
                A = (short)grdRecording.Rows.Add(Resources.resBlank);
                SetRecRow(A, cfg);
            }

            // Events
            grdEvents.Rows.Clear();
            // grdEvents holds both the stored event applications and the converted buttons below,
            // and it is cleared only once before both loops.
            foreach (dbPacket cfg in m_Config.get_SubPacket("User\\Events\\Applications", false).SubPackets)
            {
                A = (short)grdEvents.Rows.Add(Resources.resBlank);
                SetEventRow(A, cfg);
            }

            foreach (dbPacket cfg in m_Config.get_SubPacket("User\\Buttons", false).SubPackets)
            {
                // Buttons whose Type is "(NONE)" are skipped and get no event row.
                if (Conversions.ToString(cfg.get_Value("Type", null)).ToUpper() == "(NONE)")
                {
                    // Skip deleted
                }
                else
                {
                    // Update old format
                    cfg.set_Value("Id", null, "Button");
                    cfg.set_Value("Category", null, "Custom");
                    cfg.set_Value("Text", null, cfg.get_Value("Label", null));
                    // Actions beginning "RUN " (checked on the upper-cased first four characters)
                    // become the application. For example, "Run application(notepad.exe)" loses
                    // the prefix, matched case-insensitively, and every ")" to give "notepad.exe".
                    if (Strings.Mid(Conversions.ToString(cfg.get_Value("Action", null)).ToUpper(), 1, 4) == "RUN ")
                    {
                        cfg.set_Value("Application", null, Strings.Replace(Strings.Replace(System.Convert.ToString(cfg.get_Value("Action", null)), "Run application(", "", 1, -1, CompareMethod.Text), ")", "", 1, -1, CompareMethod.Binary));
                    }
                    else
                    {
                        // Any other action runs PhoneHelper.exe with the action as parameters
                        // after removing every ")", so "Dial(123)" becomes "Dial(123".
                        cfg.set_Value("Application", null, "PhoneHelper.exe");
                        cfg.set_Value("Parameters", null, Strings.Replace(System.Convert.ToString(cfg.get_Value("Action", null)), ")", "", 1, -1, CompareMethod.Binary));
                    }

                    A = (short)grdEvents.Rows.Add(Resources.resBlank);
                    SetEventRow(A, cfg);
                }
            }

            // Events - map presence events
            if (UCClientUi.gSession is object && UCClientUi.gSession.User is object)
            {
                // The user's availability events come from the AvailabilityEvents table filtered
                // on the session user's Id, and the first entity returned is kept in
                // m_AvailabilityEvents.
                dbResult rs = UCClientUi.gSession.dbGet("AvailabilityEvents", new dbFilter("EntityId=" + UCClientUi.gSession.User.Id));
                dbPacket SubConfig = null;
                m_AvailabilityEvents = rs.FirstEntity;
                foreach (DataGridViewRow pRow in grdAvailability.Rows)
                {
                    // Each availability row's Tag is combined with "Enter" and "Exit" to find its
                    // event sub-packets, and the Events license is checked for "Availability" when
                    // either one has entries.
                    if (m_AvailabilityEvents.get_SubPacket(System.Convert.ToString(pRow.Tag) + "Enter", false).Count > 0 | m_AvailabilityEvents.get_SubPacket(System.Convert.ToString(pRow.Tag) + "Exit", false).Count > 0)
                    {
                        CheckLicense(m_EventsLicense, "Availability", false);
                    }

                    SubConfig = m_AvailabilityEvents.get_SubPacket(System.Convert.ToString(pRow.Tag) + "Enter", false);
                    // Cell 2 shows the Enter event description and cell 4 the Exit event
                    // description.
                    pRow.Cells[2].Value = SubConfig.get_Value("Description", null);
                    SubConfig = m_AvailabilityEvents.get_SubPacket(System.Convert.ToString(pRow.Tag) + "Exit", false);
                    pRow.Cells[4].Value = SubConfig.get_Value("Description", null);
                }
            }

            // CRM - populate list
            if (m_secCrm is object)
            {
                // Devices whose Name starts with CRM, OUTLOOK or LOCKED, compared upper-cased, go
                // into the CRM section list and into cfgCrm, with cfgCrm keyed by the upper-cased
                // Id.
                cfgCrm.Clear();
                foreach (dbPacket pkt in m_Config.get_SubPacket(m_DevMode + "\\Devices", false).SubPackets)
                {
                    if (Strings.UCase(Strings.Left(pkt.Name, 3)) == "CRM")
                    {
                        // The CRM section key is "CRM:" plus the upper-cased Id, and the display
                        // text is the packet's Name, falling back to its Id.
                        m_secCrm.Add("CRM:" + Strings.UCase(pkt.Id), System.Convert.ToString(pkt.get_Value("Name", pkt.Id)), false, false);
                        cfgCrm.Add(Strings.UCase(pkt.Id), pkt);
                    }
                    else if (Strings.UCase(Strings.Left(pkt.Name, 7)) == "OUTLOOK")
                    {
                        // Patch up old Outook config
                        pkt.set_Value("Name", null, "Outlook");
                        // Entries whose name starts OUTLOOK have their Name rewritten to "Outlook"
                        // in place and are listed under a "CRM:" key.
                        m_secCrm.Add("CRM:" + Strings.UCase(pkt.Id), "Outlook", false, false);
                        cfgCrm.Add(Strings.UCase(pkt.Id), pkt);
                    }
                    else if (Strings.UCase(Strings.Left(pkt.Name, 6)) == "LOCKED")
                    {
                        // Locked entries use a "LOCKED:" key prefix in place of "CRM:", but are
                        // stored in cfgCrm the same way.
                        m_secCrm.Add("LOCKED:" + Strings.UCase(pkt.Id), System.Convert.ToString(pkt.get_Value("Name", pkt.Id)), false, false);
                        cfgCrm.Add(Strings.UCase(pkt.Id), pkt);
                    }
                }

                // The "(Add new)" entry has the bare key "CRM:" and is added after all existing
                // entries, so it is always last in the list.
                m_secCrm.Add("CRM:", UCClientUi.QT("(Add new)"), false, false);
            }

            // Network - populate list
            if (m_secNet is object)
            {
                foreach (dbPacket pkt in m_Config.get_SubPacket(m_DevMode + "\\Devices", false).SubPackets)
                {
                    if (Strings.UCase(Strings.Left(pkt.Name, 7)) == "NETWORK")
                    {
                        // Network devices get a "NETWORK:" key in m_secNet but are stored in the
                        // same cfgCrm collection as the CRM entries, keyed by upper-cased Id.
                        m_secNet.Add("NETWORK:" + Strings.UCase(pkt.Id), System.Convert.ToString(pkt.get_Value("Name", pkt.Id)), false, false);
                        cfgCrm.Add(Strings.UCase(pkt.Id), pkt);
                    }
                }

                // As with CRM, a "(Add new)" entry with the bare key "NETWORK:" closes the network
                // list.
                m_secNet.Add("NETWORK:", UCClientUi.QT("(Add new)"), false, false);
            }
        }
    }
}
