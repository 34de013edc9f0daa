/*
 * Gathers every setting on the configuration form into the m_Config packet tree when the save
 * button is clicked, then pushes parts of it to the session database. Unless m_Apply is set, it
 * also hands the result to ConfigCallback and closes the form. btnSave_Click first takes an XML
 * snapshot of the User subtree and, in one branding mode, checks the name, email and DDI warnings.
 * It then picks USER or MACHINE as the device mode and writes device, audio, interface,
 * availability, hotkey, dialing and recording values under paths rooted at that mode or at User.
 * GetDialingBoxes, GetRecordingBoxes and GetEventBoxes turn the packets kept in grid row tags into
 * numbered subpackets, which the handler stores whole. Entries from cfgCrm are appended as
 * numbered CRM devices and checked against licence lists from branding text, and a missing licence
 * can end the save early.
 */
#pragma warning disable 436
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using UCClient;
using UCClientUI.My;

namespace UCClientUI
{
    public partial class frmConfig3 : System.Windows.Forms.Form
    {

        /// <summary>
        /// Writes happen in a fixed order, so a later step reads what an earlier one stored; for
        /// example sMode is read back from the Mode key after cmbMode's selection is written. The
        /// validation returns happen before anything is written. The licence returns further down
        /// happen after most values are already in m_Config, but before m_Result is set and before
        /// the form closes.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            int 
            n = 0;
            bool
            Found = false;
            // Set once the device mode is known to the Devices subpacket of that mode, then used
            // both to strip legacy entries and to append the CRM entries.
            dbPacket xValues = null;
            dbPacket xSubs = null;
            // Captured before any change so the final comparison can tell whether the User
            // subtree's XML differs and a profile upload is needed.
            string OldUser = m_Config.get_SubPacket("User", false).OuterXml;
            string OldMachine = m_Config.get_SubPacket("Machine", false).OuterXml;
            // The warning controls' Tag holds a truthy flag set elsewhere. The checks run as an
            // else-if chain, so only the first failing field is reported, and the handler returns
            // before any value is written.
            if (Common.IsTrue(libBranding.GetBrandingText("Old4ComConfig", "")))
            {

                if (Common.IsTrue(Conversions.ToString(setForenameWarn.Tag)))
                {
                    {
                        Interaction.MsgBox("A valid forename must be entered to continue.", MsgBoxStyle.Critical, Common.gAppDisplayName);
                        return;
                    }
                }
                else if (Common.IsTrue(Conversions.ToString(setSurnameWarn.Tag)))
                {
                    {
                        Interaction.MsgBox("A valid surname must be entered to continue.", MsgBoxStyle.Critical, Common.gAppDisplayName);
                        return;
                    }
                }
                else if (Common.IsTrue(Conversions.ToString(setEmailWarn.Tag)))
                {
                    {
                        Interaction.MsgBox("A valid email address must be entered to continue.", MsgBoxStyle.Critical, Common.gAppDisplayName);
                        return;
                    }
                }
                else if (Common.IsTrue(Conversions.ToString(setDdiWarn.Tag)))
                {
                    {
                        Interaction.MsgBox("A valid DDI number must be entered to continue.", MsgBoxStyle.Critical, Common.gAppDisplayName);
                        return;
                    }
                }

            }

            // Checked is compared late-bound through ConditionalCompareObjectEqual. Removing the
            // Devices subtree of the mode not chosen leaves the config carrying device entries for
            // the chosen mode only.
            if (Operators.ConditionalCompareObjectEqual(setDeviceMode2.Checked, true, false))
            {
                m_DevMode = "USER";
                m_Config.get_SubPacket("Machine\\Devices", false).RemoveFromParent();
            }
            else
            {
                m_DevMode = "MACHINE";
                m_Config.get_SubPacket("User\\Devices", false).RemoveFromParent();
            }
            m_Config.set_Value("Machine\\DeviceMode", null, m_DevMode);
            // Unlike the lookups above, this fetch passes true. Every later removal or append
            // through xValues targets this same Devices packet.
            xValues = m_Config.get_SubPacket(m_DevMode + "\\Devices", true);

            // Non-short-circuit | evaluates both comparisons; SetCrmConfig runs only when the
            // current panel is CRM or BETACRM.
            if (Operators.CompareString(m_CurrPanel, "CRM", false) == 0 | Operators.CompareString(m_CurrPanel, "BETACRM", false) == 0)
                SetCrmConfig();

            //===========================================================================
            m_Config.set_Value("Machine\\Server", null, setServer.Text);

            // For the DEVUC device type or the HostedDevice branding, device and user fields are
            // written directly from the form's own controls. Otherwise the values come from the
            // device control's GetValues.
            if (Operators.CompareString(Strings.UCase(m_DevType), "DEVUC", false) == 0 || Common.IsTrue(libBranding.GetBrandingText("HostedDevice", "")))    // Branded devices can't be configurable...for now
            {
                // The softphone box overrides the device type: with m_DevType "devUC", an unticked
                // box gives "devUC.Device" and a ticked one gives "devSIP.Device".
                m_Config.set_Value(m_DevMode + "\\Devices\\MainDevice\\ShortName", null, setSoftphone.Checked ? "devSIP.Device" : m_DevType + ".Device");
                m_Config.set_Value(m_DevMode + "\\Devices\\MainDevice\\Device", null, setDeviceAddress.Text);
                m_Config.set_Value(m_DevMode + "\\Devices\\MainDevice\\Password", null, Common.EncodeText(setDevicePassword.Text));
                // Whether the session is currently connected is passed to SaveUserEmailDdi as its
                // last argument.
                bool IsV2 = UCClientUi.gSession.Connected;
                UCClientUi.SaveUserEmailDdi(setForename.Text, setSurname.Text, setEmail.Text, setDdi.Text, IsV2);
                m_Config.set_Value("User\\Username", null, setUserName.Text);
                m_Config.set_Value("User\\Password", null, Common.EncodeText(setUserPassword.Text));

                // The checks run in order, so setUserMode3 wins over setUserMode2, and NT is
                // stored when neither is checked.
                if (Operators.ConditionalCompareObjectEqual(setUserMode3.Checked, true, false))
                    m_Config.set_Value("Machine\\UserMode", null, "NONE");
                else if (Operators.ConditionalCompareObjectEqual(setUserMode2.Checked, true, false))
                    m_Config.set_Value("Machine\\UserMode", null, "SIMPLE");
                else
                    m_Config.set_Value("Machine\\UserMode", null, "NT");

                // Mobility keeps up to two extra devices, Second and Third. An empty address first
                // forces its enable box off, so the following condition reduces to "address not
                // empty". Traced: an empty text unticks the box and the condition is false, so the
                // subpacket is removed; any text makes it true, and the device is written as
                // disabled or enabled by the box.
                if (m_Mobility)
                {
                    if (Strings.Len(mobDevice.Text) == 0)
                    {
                        mobEnable.Checked = false;
                    }
                    if (Strings.Len(mobDevice2.Text) == 0)
                    {
                        mobEnable2.Checked = false;
                    }
                    if (Conversions.ToBoolean(mobEnable2.Checked | Strings.Len(mobDevice2.Text) > 0))
                    {
                        m_Config.set_Value(m_DevMode + "\\Devices\\Third\\ShortName", null, "devUC.Device");
                        m_Config.set_Value(m_DevMode + "\\Devices\\Third\\Device", null, mobDevice2.Text);
                        m_Config.set_Value(m_DevMode + "\\Devices\\Third\\Mobex", null, "1");

                        // Disabled is stored inverted from the box, "0" when enabled. The Id is
                        // generated only when missing, so an existing device keeps the same
                        // identity across saves.
                        m_Config.set_Value(m_DevMode + "\\Devices\\Third\\Sort", null, "3");
                        m_Config.set_Value(m_DevMode + "\\Devices\\Third\\Disabled", null, mobEnable2.Checked ? "0" : "1");
                        if (Strings.Len(m_Config.get_Value(m_DevMode + "\\Devices\\Third\\Id", null)) == 0)
                            m_Config.set_Value(m_DevMode + "\\Devices\\Third\\Id", null, Common.GetGuid(false));
                    }
                    else
                        m_Config.get_SubPacket(m_DevMode + "\\Devices", false).Remove("Third");

                    if (Conversions.ToBoolean(mobEnable.Checked | Strings.Len(mobDevice.Text) > 0))
                    {
                        // Same pattern as Third, except the short name follows mobSoftphone and a
                        // password is stored through Common.EncodeText.
                        m_Config.set_Value(m_DevMode + "\\Devices\\Second\\ShortName", null, mobSoftphone.Checked ? "devSIP.Device" : "devUC.Device");
                        m_Config.set_Value(m_DevMode + "\\Devices\\Second\\Password", null, Common.EncodeText(mobPassword.Text));
                        m_Config.set_Value(m_DevMode + "\\Devices\\Second\\Device", null, mobDevice.Text);
                        m_Config.set_Value(m_DevMode + "\\Devices\\Second\\Sort", null, "2x");
                        m_Config.set_Value(m_DevMode + "\\Devices\\Second\\Disabled", null, mobEnable.Checked ? "0" : "1");
                        if (Strings.Len(m_Config.get_Value(m_DevMode + "\\Devices\\Second\\Id", null)) == 0)
                            m_Config.set_Value(m_DevMode + "\\Devices\\Second\\Id", null, Common.GetGuid(false));
                    }
                    else
                        m_Config.get_SubPacket(m_DevMode + "\\Devices", false).Remove("Second");

                }


            }
            // Not branded             Set the user and machine device options stored on the device controls
            else
            {
                // The empty packet stands in when there is no device control, so the ShortName
                // default below still produces a usable MainDevice.
                dbPacket xCtlValues = new dbPacket();
                if (m_DevControl is not null)
                {
                    // GetValues is looked up by name at run time: public, instance,
                    // case-insensitive. The result is cast to dbPacket.
                    xCtlValues = (dbPacket)m_DevControl.GetType().InvokeMember("GetValues", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase, null, m_DevControl, null);
                }
                // With m_DevType "devX" and no ShortName from the control, the stored name becomes
                // "devX.Device".
                if (Strings.Len(xCtlValues.get_Value("ShortName", null)) == 0)
                    xCtlValues.set_Value("ShortName", null, m_DevType + ".Device");
                m_Config.set_SubPacket(m_DevMode + "\\Devices\\MainDevice", true, xCtlValues.Clone(""));
                // A PairedDevice value makes a second device entry derived from the main one. With
                // main Id "abc", MainDevice gets PairedDeviceId "abc-b", and the new entry gets
                // PairedDeviceId "abc" and Id "abc-b", so each points at the other.
                if (xCtlValues.HasValue("PairedDevice"))
                {
                    m_Config.set_Value(m_DevMode + "\\Devices\\MainDevice\\PairedDeviceId", null, xCtlValues.Id + "-b");
                    xCtlValues = xCtlValues.Clone(""); // This saves some work!
                    // Set before Id is rewritten on the next line, so it reads the main device's
                    // Id rather than the "-b" one.
                    xCtlValues.set_Value("PairedDeviceId", null, xCtlValues.Id);
                    xCtlValues.set_Value("Id", null, xCtlValues.Id + "-b");
                    // The paired entry takes its ShortName from PairedDevice and its Disabled flag
                    // from PairedEnabled's truthiness. The pairing-only keys are then blanked so
                    // the entry does not describe a further pair.
                    xCtlValues.set_Value("ShortName", null, xCtlValues.get_Value("PairedDevice", null));
                    xCtlValues.set_Value("Disabled", null, Common.IsTrue(Conversions.ToString(xCtlValues.get_Value("PairedEnabled", null))) ? "0" : "1");
                    xCtlValues.set_Value("PairedDevice", null, "");
                    xCtlValues.set_Value("PairedEnabled", null, "");
                    xCtlValues.set_Value("Equipment", null, "");     // We have to send the equipment on creation. We can't rename devices!
                    m_Config.set_SubPacket(m_DevMode + "\\Devices\\PairedDevice", true, xCtlValues);
                }
            }

            // If there is no id for the main device, set one
            if (Strings.Len(m_Config.get_Value(m_DevMode + "\\Devices\\MainDevice\\Id", null)) == 0)
                m_Config.set_Value(m_DevMode + "\\Devices\\MainDevice\\Id", null, Common.GetGuid(false));
            // Applied after both branches, so MainDevice always carries the ringing extensions and
            // Sort "1" whichever way it was built.
            m_Config.set_Value(m_DevMode + "\\Devices\\MainDevice\\RingingDevices", null, setRingingExts.Text);
            m_Config.set_Value(m_DevMode + "\\Devices\\MainDevice\\Sort", null, "1");

            m_Config.set_Value("User\\Interface\\KeyboardActive", null, Common.GetComboId(setKbActive));
            m_Config.set_Value("User\\Interface\\KeyboardLayout", null, Common.GetComboId(setKbLayout));
            // Index 0 or no selection (-1) stores an empty language. Any later item stores the Id
            // of its dbPacket.
            if (cmbLanguage.SelectedIndex <= 0)
                m_Config.set_Value("User\\Language", true, "");
            else
                m_Config.set_Value("User\\Language", true, ((dbPacket)cmbLanguage.SelectedItem).Id);

            // Each enabled feature triggers CheckLicense with its licence field and a display
            // name.
            if (setRecMute.Checked == true)
                CheckLicense(m_RecordingLicense, "Voice Recording Integration", true);

            if (setSoftphone.Checked == true)
                CheckLicense(m_SoftphoneLicense, "Softphone", true);

            if (mobEnable.Checked == true)
                CheckLicense(m_MobilityLicense, "Mobility", true);

            // Non-short-circuit & evaluates both sides. This check runs only for the USER device
            // mode while cmbMode is enabled, and passes an empty display name.
            if (Operators.ConditionalCompareObjectEqual(setDeviceMode2.Checked, true, false) & cmbMode.Enabled)
                CheckLicense(m_CitrixLicense, "", true);

            // The Mode key is written only when the combo has items. With items but no selection,
            // the first item is chosen so its Id can be stored.
            if (cmbMode.Items.Count > 0)
            {
                // In case the Mode combo couldn't be loaded ...but separate devices have been set up            
                if (cmbMode.SelectedItem is null)
                    cmbMode.SelectedIndex = 0;
                m_Config.set_Value(m_DevMode + "\\Mode", null, ((dbPacket)cmbMode.SelectedItem).Id);
            }

            // Audio settings live under the device-mode root. Combo values are stored as the Id of
            // the selected dbPacket rather than the displayed text.
            m_Config.set_Value(m_DevMode + "\\Audio\\Microphone", true, setMicrophone.Text);
            m_Config.set_Value(m_DevMode + "\\Audio\\Speaker", true, setSpeaker.Text);
            m_Config.set_Value(m_DevMode + "\\Audio\\Ringer", true, setRinger.Text);
            m_Config.set_Value(m_DevMode + "\\Audio\\Camera", true, setCamera.Text);         
            m_Config.set_Value(m_DevMode + "\\Audio\\Echo", true, ((dbPacket)cmbEcho.SelectedItem).Id);
            m_Config.set_Value(m_DevMode + "\\Audio\\AGC", true, ((dbPacket)cmbAGC.SelectedItem).Id);
            m_Config.set_Value(m_DevMode + "\\Audio\\NR", true, ((dbPacket)cmbNR.SelectedItem).Id);
            m_Config.set_Value(m_DevMode + "\\Audio\\NetworkCard", true, ((dbPacket)setNetwork.SelectedItem).Id);
            {
                // One key per codec list entry, named "Codec" plus the item text: an item "ABC"
                // that is ticked stores "1" under Audio\CodecABC.
                n = 0;
                while (n <= LstCodecs.Items.Count - 1)
                {
                    m_Config.set_Value(m_DevMode + "\\Audio\\Codec" + LstCodecs.Items[n].ToString(), true, LstCodecs.GetItemChecked(n) ? "1" : "0");
                    n += 1;
                }
            }

            // Checkbox settings are stored as "1" or "0" strings throughout.
            m_Config.set_Value("User\\AutoStart", null, setSysStartup.Checked ? "1" : "0");
            m_Config.set_Value("User\\Interface\\RingingAction", null, Common.GetComboId(setRingingAction));
            m_Config.set_Value("User\\Interface\\AnswerAction", null, Common.GetComboId(setAnswerAction));
            m_Config.set_Value("User\\Interface\\OutboundAction", null, Common.GetComboId(setOutboundAction));
            m_Config.set_Value("User\\Interface\\Preview", null, setPreviewCall.Checked ? "1" : "0");
            m_Config.set_Value("User\\Interface\\PreviewMessage", null, setPreviewMsg.Checked ? "1" : "0");
            m_Config.set_Value("User\\Interface\\PresenceTopmost", null, setPresenceTopmost.Checked ? "1" : "0");
            // Read back later with a default of "10" and converted to an integer for the tray menu
            // when the form closes.
            m_Config.set_Value("User\\Interface\\PreviewHideDelay", true, ((dbPacket)setPreviewHideDelay.SelectedItem).Id);
            m_Config.set_Value("User\\Interface\\ToolbarStartup", null, setToolbarStartup.Checked ? "1" : "0");
            m_Config.set_Value("User\\Interface\\ToolbarTopmost", null, setToolbarTopmost.Checked ? "1" : "0");

            m_Config.set_Value("User\\Interface\\PopDdi", null, setPopDdi.Checked ? "1" : "0");
            m_Config.set_Value("User\\Interface\\ShortDdi", null, setShortDdi.Checked ? "1" : "0");
            m_Config.set_Value("User\\Interface\\FullTel", null, setFullTel.Checked ? "1" : "0");
            m_Config.set_Value("User\\Interface\\AcdTel", null, setAcdTel.Checked ? "1" : "0");

            m_Config.set_Value("User\\HomePage\\Appointments", null, setHomePageAppointments.Checked ? "1" : "0");
            m_Config.set_Value("User\\HomePage\\Tasks", null, setHomePageTasks.Checked ? "1" : "0");
            m_Config.set_Value("User\\HomePage\\Directory", null, Strings.Trim(setHomePagePhotos.Text));

            m_Config.set_Value("User\\Interface\\Lync", null, setLync.Checked ? "1" : "0");
            m_Config.set_Value("User\\Interface\\LyncExperimental", null, SetLyncExperimental.Checked ? "1" : "0");
            m_Config.set_Value("User\\Interface\\RingingSound", null, setRingingSound.Text);
            m_Config.set_Value("User\\Interface\\WaitingSound", null, setWaitingSound.Text);
            m_Config.set_Value("User\\Interface\\MessageSound", null, setMessageSound.Text);
            m_Config.set_Value("User\\Interface\\SoundMute", null, setSoundMute.Checked ? "1" : "0");

            // m_FirstParty is combined with the branding Equipment text containing the given word,
            // compared case-insensitively. In that case meeting detection is on whenever the combo
            // is not on its first item, and the state comes from the combo. Otherwise a checkbox
            // drives detection and the state is fixed.
            if (m_FirstParty & Strings.InStr(libBranding.GetBrandingText("Equipment", ""), "Broadsoft", Microsoft.VisualBasic.CompareMethod.Text) > 0)
            {
                m_Config.set_Value("User\\Availability\\MeetingDetect", null, setMeetingState.SelectedIndex != 0 ? "1" : "0");
                if (setMeetingState.SelectedItem is null)
                    setMeetingState.SelectedIndex = 0; // In the licensing options don't show
                m_Config.set_Value("User\\Availability\\MeetingState", null, ((dbPacket)setMeetingState.SelectedItem).Id);
            }

            else
            {
                m_Config.set_Value("User\\Availability\\MeetingDetect", null, setMeetingDetect.Checked ? "1" : "0");
                m_Config.set_Value("User\\Availability\\MeetingState", null, "WEBINAR");
            }

            // LockedState falls back to the first item when nothing is selected, so the Id read
            // below has an item to come from.
            m_Config.set_Value("User\\Availability\\InactivityTime", null, ((dbPacket)setInactivityTime.SelectedItem).Id);
            if (setLockedState.SelectedItem is null)
                setLockedState.SelectedIndex = 0; // In the licensing options don't show
            m_Config.set_Value("User\\Availability\\LockedState", null, ((dbPacket)setLockedState.SelectedItem).Id);
            m_Config.set_Value("User\\Availability\\CalendarAvailability", null, setCalendarAvailability.Checked ? "1" : "0");
            m_Config.set_Value("User\\Availability\\CalendarSubject", null, setCalendarSubject.Checked ? "1" : "0");
            m_Config.set_Value("User\\Availability\\OfficePresence", null, setOfficePresence.Checked ? "1" : "0");
            m_Config.set_Value("User\\Availability\\PbxAvailability", null, setPbxAvailability.Checked ? "1" : "0");

            // Each hotkey is stored as the Id of the selected combo item.
            m_Config.set_Value("User\\HotKey\\Dial", true, ((dbPacket)setHotKeyDial.SelectedItem).Id);
            m_Config.set_Value("User\\HotKey\\Answer", true, ((dbPacket)setHotKeyAnswer.SelectedItem).Id);
            m_Config.set_Value("User\\HotKey\\Hangup", true, ((dbPacket)setHotKeyHangup.SelectedItem).Id);
            m_Config.set_Value("User\\HotKey\\Hold", true, ((dbPacket)setHotKeyHold.SelectedItem).Id);

            m_Config.set_Value("User\\Dialing\\ClipboardOn", null, setDialClipboard.Checked ? "1" : "0");
            // InternetOn and InternetLinkOn both take setDialWebLink's value.
            m_Config.set_Value("User\\Dialing\\InternetOn", null, setDialWebLink.Checked ? "1" : "0");
            m_Config.set_Value("User\\Dialing\\InternetLinkOn", null, setDialWebLink.Checked ? "1" : "0");
            m_Config.set_Value("User\\Dialing\\ApplicationOn", null, setDialApp.Checked ? "1" : "0");
            m_Config.set_Value("User\\Dialing\\FocusOn", null, setDialFocus.Checked ? "1" : "0");
            // The grids' row-tag packets replace the stored subtrees whole. The advanced dialing
            // rules come from the packet kept in setDialAdvanced.Tag.
            m_Config.set_SubPacket("User\\Dialing\\ApplicationTextboxes", true, GetDialingBoxes());
            m_Config.set_SubPacket("User\\Dialing\\Rules", true, (dbPacket)setDialAdvanced.Tag);

            m_Config.set_SubPacket("User\\Events\\Applications", true, GetEventBoxes());
            // Any Buttons subtree is dropped from the User settings on every save.
            m_Config.get_SubPacket("User", false).Remove("Buttons");
            m_Config.set_Value("User\\Dialing\\ValidMin", null, setDialValidMin.Text);
            m_Config.set_Value("User\\Dialing\\ValidMax", null, setDialValidMax.Text);
            m_Config.set_Value("User\\Dialing\\ValidStart", null, setDialValidStart.Text);
            // The three dialing limits are also mirrored to a per-user registry key.
            // Registry.SetValue creates the key when it does not exist.
            My.MyProject.Computer.Registry.SetValue("HKEY_CURRENT_USER\\Software\\AppDataLow\\Software\\UCClient\\Dialing", "ValidMin", setDialValidMin.Text);
            My.MyProject.Computer.Registry.SetValue("HKEY_CURRENT_USER\\Software\\AppDataLow\\Software\\UCClient\\Dialing", "ValidMax", setDialValidMax.Text);
            My.MyProject.Computer.Registry.SetValue("HKEY_CURRENT_USER\\Software\\AppDataLow\\Software\\UCClient\\Dialing", "ValidStart", setDialValidStart.Text);

            m_Config.set_Value("User\\Recording\\UI", null, setRecEnable.Checked ? "1" : "0");
            m_Config.set_Value("User\\Recording\\Mute", null, setRecMute.Checked ? "1" : "0");
            m_Config.set_Value("User\\Recording\\ResumeDelay", null, setRecResumeDelay.Text);
            m_Config.set_SubPacket("User\\Recording\\Applications", true, GetRecordingBoxes());

            // Clear out any APPLICATIONS (i.e. legacy entries from personal configuration prior to v3.1.118 #581)
            {
                // Each pass removes at most one entry whose name starts, case-insensitively, with
                // CRM, OUTLOOK, SOCIAL or LOCKED, then breaks out and rescans. Removal therefore
                // never happens while the foreach is still walking SubPackets. The loop stops when
                // a pass finds nothing or after 50 passes. It runs before the CRM entries are
                // appended below, so the fresh CRMn devices are not stripped.
                n = 1;
                while (n <= 50)
                {
                    Found = false;
                    foreach (dbPacket xPacket in m_Config.get_SubPacket(m_DevMode + "\\Devices", false).SubPackets)
                    {
                        xSubs = xPacket;
                        if (Operators.CompareString(Strings.UCase(Strings.Left(xSubs.Name, 3)), "CRM", false) == 0)
                        {
                            xValues.Remove(xSubs.Name);
                            Found = true;
                            break;
                        }
                        if (Operators.CompareString(Strings.UCase(Strings.Left(xSubs.Name, 7)), "OUTLOOK", false) == 0)
                        {
                            xValues.Remove(xSubs.Name);
                            Found = true;
                            break;
                        }
                        if (Operators.CompareString(Strings.UCase(Strings.Left(xSubs.Name, 6)), "SOCIAL", false) == 0)
                        {
                            xValues.Remove(xSubs.Name);
                            Found = true;
                            break;
                        }
                        if (Operators.CompareString(Strings.UCase(Strings.Left(xSubs.Name, 6)), "LOCKED", false) == 0)
                        {
                            xValues.Remove(xSubs.Name);
                            Found = true;
                            break;
                        }
                    }
                    if (!Found)
                        break;
                    n += 1;
                }
            }

            // Go through and save the application left panel records as separate devices
            string sType = null;
            string sApp = null;
            // Read after the Mode key was written from cmbMode, so it reflects the current
            // selection. It is not refreshed when the licence checks below overwrite Mode.
            string sMode = Conversions.ToString(m_Config.get_Value(m_DevMode + "\\Mode", null));
            {
                n = 0;
                // First we have to work out what licenses are required
                string sLics = "";
                // The licence list is a comma-separated branding value: OperatorLicenses (default
                // "OPERATOR") when the Operator flag is truthy, otherwise ClientLicenses (default
                // "CLIENT,CRM").
                if (Common.IsTrue(m_Config.get_Value("Operator", null)))
                {

                    sLics = libBranding.GetBrandingText("OperatorLicenses", "OPERATOR");
                }

                else
                    sLics = libBranding.GetBrandingText("ClientLicenses", "CLIENT,CRM");

                Strings.Left(sLics, Strings.InStr(sLics + ",", ",", Microsoft.VisualBasic.CompareMethod.Binary) - 1);
                // Every cfgCrm entry whose name does not start with LOCKED is renamed CRM1, CRM2
                // and so on, then appended to the Devices packet. n was reset to 0 just above, and
                // skipped LOCKED entries do not consume a number, so the numbering stays
                // contiguous.
                foreach (dbPacket xTemp in cfgCrm.Values)
                {
                    xSubs = xTemp;
                    if (Operators.CompareString(Strings.UCase(Strings.Mid(xSubs.Name, 1, 6)), "LOCKED", false) != 0)
                    {
                        n += 1;
                        xSubs.Rename("CRM" + n.ToString());
                        xValues.Append(xSubs);

                        // Now look for missing licenses
                        if (cmbMode.Items.Count > 0)
                        {
                            sType = "CRM";
                            // sApp is the text after the first dot of ShortName. "devFoo.Device"
                            // gives "Device". A name with no dot matches the appended dot at
                            // Len+1, so Mid starts past the end and returns "", which becomes
                            // "XXX".
                            sApp = Strings.Mid(Conversions.ToString(xSubs.get_Value("ShortName", null)), Strings.InStr(Conversions.ToString(xSubs.get_Value("ShortName", null)) + ".", ".", Microsoft.VisualBasic.CompareMethod.Binary) + 1);
                            if (Strings.Len(sApp) == 0)
                                sApp = "XXX";
                            // OUTLOOK is chosen only when ShortName is exactly DEVOUTLOOK.DEVICE
                            // and the CLIENTLICENSES branding text mentions OUTLOOK. The loop
                            // below can still override it.
                            if (Operators.CompareString(Strings.UCase(Conversions.ToString(xSubs.get_Value("ShortName", null))), "DEVOUTLOOK.DEVICE", false) == 0 && Strings.InStr(libBranding.GetBrandingText("CLIENTLICENSES", ""), "OUTLOOK", Microsoft.VisualBasic.CompareMethod.Text) > 0)
                                sType = "OUTLOOK";
                            // Check to see if app is in the list
                            foreach (string sLic1 in sLics.Split(Conversions.ToChar(",")))
                            {
                                // The first licence whose "<licence>-CRM" branding text contains
                                // sApp, compared case-insensitively, becomes the type.
                                if (Strings.InStr(libBranding.GetBrandingText(sLic1 + "-CRM", ""), sApp, Microsoft.VisualBasic.CompareMethod.Text) > 0)
                                {
                                    sType = sLic1;
                                    break;
                                }
                            }

                            // The CRM missing product is in a separate "if since it can't be selected from the pop down  
                            if (Operators.CompareString(Strings.UCase(m_DevType), "DEVNFON", false) != 0)
                            {
                                // A plain CRM integration is accepted only in CRM or OPERATOR
                                // mode. Otherwise the user is warned. A disabled mode combo ends
                                // the save here, leaving the form open with m_Result unset. An
                                // enabled combo leads to a 5000 ms tray balloon and Mode is
                                // switched to CRM in the config.
                                if (Operators.CompareString(sType, "CRM", false) == 0 & Operators.CompareString(sMode, "CRM", false) != 0 & Operators.CompareString(sMode, "OPERATOR", false) != 0)
                                {
                                    Interaction.MsgBox(UCClientUi.QT("The '<1>' license is required for this integration.", false, libBranding.GetBrandingText("License-CRM", "CRM"), ""), MsgBoxStyle.Exclamation, Common.gAppDisplayName);
                                    if (!cmbMode.Enabled)
                                    {
                                        return;
                                    }        // Don't show another balloon if the form is locked

                                    UCClientUi.gTrayMenu3.TrayIcon.ShowBalloonTip(5000, Common.gAppDisplayName, UCClientUi.QT("The '<1>' license is required for this integration.", false, libBranding.GetBrandingText("License-CRM", "CRM"), ""), ToolTipIcon.Warning);
                                    m_Config.set_Value(m_DevMode + "\\Mode", null, "CRM");

                                    // This bit is different coz 3rd party integrations can't be chosen from the pull down list and message comes up elsewhere
                                }
                                else if (Operators.CompareString(sType, sMode, false) != 0 & Operators.CompareString(sMode, "CRM", false) != 0 & Operators.CompareString(sMode, "OPERATOR", false) != 0 & Strings.InStr(libBranding.GetBrandingText(sMode + "-CRM", ""), sType, Microsoft.VisualBasic.CompareMethod.Text) == 0)
                                {
                                    Interaction.MsgBox(UCClientUi.QT("The '<1>' license is required for this integration.", false, libBranding.GetBrandingText("License-" + sType, sType), ""), MsgBoxStyle.Exclamation, Common.gAppDisplayName);
                                    if (!cmbMode.Enabled)
                                    {
                                        return;
                                    }        // Don't show another balloon if the form is locked

                                    UCClientUi.gTrayMenu3.TrayIcon.ShowBalloonTip(5000, Common.gAppDisplayName, UCClientUi.QT("The '<1>' license is required for this integration.", false, libBranding.GetBrandingText("License-" + sType, sType), ""), ToolTipIcon.Warning);
                                    m_Config.set_Value(m_DevMode + "\\Mode", null, sType);
                                }
                            }
                        }
                    }
                }
            }

            // Only with a signed-in user: desk, second, soft and mobile addresses are recorded.
            // mobSoftphone decides whether mobDevice counts as SoftDevice or SecondDevice. The
            // packet's XML is copied into a dbValues named "Values" of type AVAILABILITYEVENTS and
            // stored for the user's EntityId with CanCreate.
            if (UCClientUi.gSession.User is not null)
            {
                m_AvailabilityEvents.set_Value("DeskDevice", null, setDeviceAddress.Text);
                m_AvailabilityEvents.set_Value("SecondDevice", null, mobSoftphone.Checked ? "" : mobDevice.Text);
                m_AvailabilityEvents.set_Value("SoftDevice", null, mobSoftphone.Checked ? mobDevice.Text : "");
                m_AvailabilityEvents.set_Value("MobileDevice", null, mobDevice2.Text);
                var xDbValues = new dbValues();
                xDbValues.set_XmlElement("", m_AvailabilityEvents.get_XmlElement(""));
                xDbValues.Rename("Values");
                xDbValues.set_Value("Type", null, "AVAILABILITYEVENTS");
                UCClientUi.gSession.dbSet("AvailabilityEvents", new dbFilter("EntityId=" + UCClientUi.gSession.User.Id), xDbValues, new dbOptions("CanCreate"));
            }

            // Non-short-circuit & evaluates both sides. The profile is sent only when the User XML
            // differs from the snapshot taken at entry. Its name uses the user's Name, with
            // ShortName passed as get_Value's second argument, and a clone of the User subtree is
            // attached as "Settings".
            if (Operators.CompareString(OldUser, m_Config.get_SubPacket("User", false).OuterXml, false) != 0 & UCClientUi.gSession.User is not null)
            {
                dbValues xDbValues = new dbValues();
                xDbValues.set_Value("Name", null, "User profile: " + Conversions.ToString(UCClientUi.gSession.User.get_Value("Name", Conversions.ToString(UCClientUi.gSession.User.get_Value("ShortName", null)))));
                xDbValues.Append(m_Config.get_SubPacket("User", false).Clone("Settings"));
                UCClientUi.gSession.dbSet("USERPROFILE", new dbFilter("UserId=" + UCClientUi.gSession.User.Id), xDbValues, new dbOptions("CanCreate"), "IGNORE");
            }

            // In apply mode only m_Result is set and the form stays open. Otherwise, for
            // non-operator configs, the tray menu's preview settings are refreshed from the saved
            // values, then the callback runs, the tray menu reinitialises and the form closes.
            m_Result = new dbResult("SUCCESS", m_Config);
            if (!m_Apply)
            {
                if (Common.IsFalse(Conversions.ToString(m_Config.get_Value("Operator", "0"))))
                {
                    UCClientUi.gTrayMenu3.PreviewCalls = Common.IsTrue(m_Config.get_Value("User\\Interface\\Preview", null));
                    UCClientUi.gTrayMenu3.PreviewHideDelay = Common.ConvertToInt32(m_Config.get_Value("User\\Interface\\PreviewHideDelay", "10"));
                    UCClientUi.gTrayMenu3.PreviewMessages = Common.IsTrue(m_Config.get_Value("User\\Interface\\PreviewMessage", null));
                }
                ConfigCallback?.Invoke(m_Result);
                UCClientUi.gTrayMenu3.frmTrayMenu3.Reinitialize();
                Close();

            }
        }

        /// <summary>
        /// Each dialing grid row's Tag packet becomes Textbox1, Textbox2 and so on in row order.
        /// For WINDOWS-type rows, compared case-insensitively, an Application value without a dot
        /// is cleared: "notepad" becomes "" while "notepad.exe" is kept. The cast does not copy, so
        /// this also changes the packet held in the row's Tag.
        /// </summary>
        public dbPacket GetDialingBoxes()
        {
            var xPackets = new dbPacket("ApplicationTextboxes");
            dbPacket xResult = null;
            int n = 1;

            foreach (DataGridViewRow xRow in grdDialing.Rows)
            {
                xResult = null;
                xResult = (dbPacket)xRow.Tag;
                if (Operators.CompareString(Strings.UCase(Conversions.ToString(xResult.get_Value("Type", null))), "WINDOWS", false) == 0 & Strings.InStr(Conversions.ToString(xResult.get_Value("Application", null)), ".", Microsoft.VisualBasic.CompareMethod.Binary) == 0)
                    xResult.set_Value("Application", null, "");
                xPackets.set_SubPacket("Textbox" + n, false, xResult);
                n += 1;
            }
            return xPackets;
        }

        /// <summary>
        /// Each recording grid row's Tag packet becomes Application1, Application2 and so on in row
        /// order, with no filtering.
        /// </summary>
        public dbPacket GetRecordingBoxes()
        {
            var xPackets = new dbPacket("Applications");
            dbPacket xResult = null;
            int n = 1;

            foreach (DataGridViewRow xRow in grdRecording.Rows)
            {
                xResult = null;
                xResult = (dbPacket)xRow.Tag;
                xPackets.set_SubPacket("Application" + n, false, xResult);
                n += 1;
            }
            return xPackets;
        }
        /// <summary>
        /// Each events grid row's Tag packet becomes Event1, Event2 and so on in row order, inside
        /// a packet named "Applications".
        /// </summary>
        public dbPacket GetEventBoxes()
        {
            var xPackets = new dbPacket("Applications");
            dbPacket xResult = null;
            int n = 1;
            foreach (DataGridViewRow xRow in grdEvents.Rows)
            {
                xResult = null;
                xResult = (dbPacket)xRow.Tag;
                xPackets.set_SubPacket("Event" + n, false, xResult);
                n += 1;
            }
            return xPackets;
        }
    }
}
