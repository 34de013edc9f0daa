/*
 * Backs the option pages of the configuration form. It covers the grid of recording rules (add,
 * edit, delete, import and export), switches that depend on a license, choosing audio devices,
 * warnings on the profile fields, and a panel that describes the selected CRM add-in. Many
 * handlers go through CheckLicense, which reads and may change the selected mode in cmbMode, and
 * m_Loading keeps license prompts quiet while settings load. The update flow is a chain of calls.
 * VersionCheck puts the update URL in lUpdate.Tag. A first click on btnVerUpdate downloads that
 * URL on the thread pool, and DownloadNewVersionComplete stores the saved file path in
 * btnVerUpdate.Tag. A second click then runs that file and asks the tray menu to quit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using System.Xml;
using System.Security.Principal;
using System.IO;
using System.Reflection;
using Microsoft.VisualBasic;
using UCClient;
using UCClient.Interfaces;
using File = System.IO.File;

namespace UCClientUI
{
    public partial class frmConfig3 : Form
    {
        /// <summary>
        /// Shared click handler for the recording buttons, chosen by the upper-cased control name,
        /// so "setRecAdd" and "SETRECADD" both match. Each grid row keeps its rule packet in
        /// Row.Tag. Export reads the packets back from there, and SetRecRow replaces them, so Tag
        /// must always hold a dbPacket.
        /// </summary>
        private void setRec_Click(object sender, EventArgs e)
        {
            dbResult xResult = null;
            dbPacket xPacket = null;
            dbPacket xSettings = null;
            int iRow = 0;

            // A control name that matches no case returns without doing anything.
            switch (Strings.UCase(((Control) sender).Name))
            {
                case "SETRECADD":
                    
                    frmRecDetect xDetect;
                    xDetect = new frmRecDetect();
                    xDetect.Owner = this;
                    // The detection dialog starts from an empty id and an empty packet. A failed
                    // or cancelled result leaves the grid as it was.
                    xResult = xDetect.AttemptConfigure("", new UCClient.dbPacket());
                    if (!xResult.Success) break;
                    
                    xPacket = xResult.Packet;
                    // If the returned packet has no Modify\MuteOn value, the current checkbox
                    // state is passed as the default, so the box keeps its state.
                    setRecMute.Checked = Common.IsTrue(Convert.ToString(xPacket.get_Value("Modify\\MuteOn", setRecMute.Checked)));
                    foreach (dbPacket xItem in xPacket.get_SubPacket("Add", false).SubPackets)
                    {
                        // The icon depends only on whether Type is "WINDOWS", in any case. Every
                        // other type, including an empty one, gets the browser icon. The columns
                        // are: icon, translated type, application, form and title.
                        iRow = grdRecording.Rows.Add(new object[] { (Microsoft.VisualBasic.Strings.UCase(xItem.get_Value("Type", null).ToString()) == "WINDOWS" ? libBranding.GetBrandingImage("Application16") : libBranding.GetBrandingImage("IE16")), UCClientUi.QT(Convert.ToString(xItem.get_Value("Type", null)), false), xItem.get_Value("Application", null), xItem.get_Value("Form", null), xItem.get_Value("Title", null) });
                        grdRecording.Rows[iRow].Tag = xItem;
                    }
                    break;
                case "SETRECEDIT":
                    frmDialRec xDialRec = new frmDialRec();
                    xDialRec.Owner = this;
                    // Needs a selected row; with no selection, SelectedRows[0] throws.
                    xPacket = (dbPacket) grdRecording.SelectedRows[0].Tag;
                    xResult = xDialRec.AttemptConfigureRecording(UCClientUi.QT("Edit"), xPacket);
                    if (!xResult.Success) break;
 
                    // The dialog's "Result" value is blanked before the packet is written back, so
                    // it is not kept in the row's Tag or exported later.
                    xResult.Packet.set_Value("Result", null, "");
                    SetRecRow(grdRecording.SelectedRows[0].Index, xResult.Packet);
                    break;
                case "SETRECDELETE":

                    // Needs a selected row. The selection handler is then called directly with
                    // null arguments so that it runs for whatever row is selected now.
                    grdRecording.Rows.Remove(grdRecording.SelectedRows[0]);
                    grdRecording_SelectionChanged(null, null);
                    break;
                case "SETRECIMPORT":
                    dlgImport.FileName = "recording.settings";
                    dlgImport.Filter = UCClientUi.QT("Settings file") + "|*.settings";
                    dlgImport.Title = UCClientUi.QT("Import settings");
                    if (dlgImport.ShowDialog() != DialogResult.OK) break;
                        
                    // The whole file is read as text and parsed into a packet. A file that does
                    // not parse into a valid packet is ignored without a message.
                    xSettings = UCDatabase.StringToPacket(UCClientUI.My.Computer.FileSystem.ReadAllText(dlgImport.FileName));
                    if (xSettings is null || !xSettings.Valid()) break;
             
                    // Imported rules are added after the existing rows, not in place of them.
                    // Importing the same file twice therefore gives duplicate rows.
                    foreach (dbPacket xItem in xSettings.SubPackets)
                    {
                        iRow = grdRecording.Rows.Add(new object[] { (Microsoft.VisualBasic.Strings.UCase(xItem.get_Value("Type", null).ToString()) == "WINDOWS" ? libBranding.GetBrandingImage("Application16") : libBranding.GetBrandingImage("IE16")), UCClientUi.QT(Convert.ToString(xItem.get_Value("Type", null)), false), xItem.get_Value("Application", null), xItem.get_Value("Form", null), xItem.get_Value("Title", null) });
                        grdRecording.Rows[iRow].Tag = xItem;
                    }
                    break;
                case "SETRECEXPORT":
                    dlgExport.FileName = "recording.settings";
                    dlgExport.Filter = UCClientUi.QT("Settings file") + "|*.settings";
                    dlgExport.Title = UCClientUi.QT("Export settings");
                    if (dlgExport.ShowDialog() == DialogResult.OK)
                    {
                        // Every row's Tag packet is added under one "Settings" root, in grid
                        // order. The file is overwritten, not appended to, so the output is the
                        // format that the import case reads back.
                        xSettings = new UCClient.dbPacket("Settings");
                        foreach (DataGridViewRow xRow in grdRecording.Rows)
                            xSettings.Append((UCClient.dbPacket) xRow.Tag);
                        UCClientUI.My.Computer.FileSystem.WriteAllText(dlgExport.FileName, xSettings.OuterXml, false);
                    }
                    break;
                default:
                    return;
            }
        }

        private void setRecMute_CheckedChanged(object sender, EventArgs e)
        {

            // Only ticking the box is checked. If CheckLicense reports that the current mode lacks
            // the recording license, the box is unticked again.
            if (setRecMute.Checked)
            {
                
                CheckLicense(m_RecordingLicense, "Voice Recording Integration", false);
                setRecMute.Checked = CheckLicense(m_RecordingLicense, "Voice Recording Integration", false);
            }

        }
        /// <summary>
        /// Disposes the controls one level inside each group on pnlCRMOptions and then empties the
        /// panel. The group containers are only removed from the panel; they are not disposed here.
        /// </summary>
        public void DisposeCrmControls()
        {
            foreach (Control xControlGroup in pnlCRMOptions.Controls)
            {
                foreach (Control xControl in xControlGroup.Controls)
                {
                    xControl.Dispose();
                }
            }
            pnlCRMOptions.Controls.Clear();
        }

        /// <summary>
        /// One handler serves both device boxes. Each enable box is ticked exactly when its device
        /// text is not empty, so clearing the text unticks it.
        /// </summary>
        private void mobDevice_TextChanged(object sender, EventArgs e)
        {
            if(sender == mobDevice2)
                mobEnable2.Checked = Strings.Len(mobDevice2.Text) > 0;
            if(sender == mobDevice)
                mobEnable.Checked  =  Strings.Len(mobDevice.Text ) > 0;
        }

        private void setSoftphone_CheckStateChanged(object sender, EventArgs e)
        {
            // The license checks run only when the user ticks the box, not while settings load. A
            // license name equal to "SOFTPHONE" always gets the license message. Any other name
            // goes through CheckLicense, and a failure shows the message about the SIP account.
            if (((CheckBox) sender).Checked & !m_Loading)
            {
                if (m_SoftphoneLicense == "SOFTPHONE")
                {
                    Interaction.MsgBox(UCClientUi.QT("The '<1>' license is required for this feature.", false, libBranding.GetBrandingText("License-" + m_SoftphoneLicense, m_SoftphoneLicense)), MsgBoxStyle.Exclamation, Common.gAppDisplayName + ": " + UCClientUi.QT("Softphone"));
                }
                else if (!CheckLicense(m_SoftphoneLicense, "Softphone"))
                {
                    Interaction.MsgBox(UCClientUi.QT("A SIP extension account is required on the telephone system to use this feature."), MsgBoxStyle.Exclamation, Common.gAppDisplayName);
                }
            }

            // Desk softphone and mobile softphone exclude each other. Turning on the desk one
            // disables and unticks the mobile one, and the audio section stays visible while
            // either of them is on.
            mobSoftphone.Enabled = !setSoftphone.Checked;
            if (!mobSoftphone.Enabled)
            {
                mobSoftphone.Checked = false;
            }
            ShowAudio(setSoftphone.Checked || mobSoftphone.Checked);
        }

        public void ShowAudio(bool bShow)
        {
            // Shows or hides the item named "Audio" in the general section.
            m_GeneralSection.ShowItem("Audio", bShow);
        }

        public void ShowActivities(bool bShow)
        {
            m_EventsSection.ShowItem("Activities", bShow);
        }

        private void mobEnable_CheckedChanged(object sender, EventArgs e)
        {
            // Skipped while loading, so restoring a saved "enabled" state does not show a license
            // prompt.
            if (m_Loading)
                return;

            if (((CheckBox) sender).Checked) 
                CheckLicense(m_MobilityLicense, "Mobility");
        }

        private void setDeviceMode2_CheckedChanged(object sender, EventArgs e)
        {
            // Checks the license only when this mode is turned on and the mode combo can still be
            // changed. The caption is empty, so any message title ends in an empty translated
            // caption.
            if (!setDeviceMode2.Checked) return;
            if (!cmbMode.Enabled) return;
            CheckLicense(m_CitrixLicense, "");
        }

        private void setDeviceMode1_CheckedChanged(object sender, EventArgs e)
        {
            // Created is false while the form is being built, so setting the radio button during
            // setup shows no warning.
            if (setDeviceMode1.Created == false)
                return;
            if (setDeviceMode1.Checked)
            {
                Interaction.MsgBox(UCClientUi.QT("Switching to this mode makes settings the same for all users on this computer.") + " " + UCClientUi.QT("Are you sure you want to continue?", false, libBranding.GetBrandingText("License-" + m_CitrixLicense, m_CitrixLicense)), MsgBoxStyle.Exclamation, Common.gAppDisplayName);
            }
        }

        /// <summary>
        /// Fetches an XML description of the available release from the URL passed in state. It
        /// then posts that to VersionCheckComplete on the UI thread. A failed download or parse is
        /// only logged, and the empty document is passed on instead.
        /// </summary>
        public void VersionCheck(object state)
        {
            string xApp = Process.GetCurrentProcess().MainModule.ModuleName.ToString();
            // The product name is the module name up to its first dot. A dot is appended before
            // searching so that a name without one is still taken whole. For example, "Client.exe"
            // gives InStr 7, and Left(6) gives "Client".
            string xUrl = state.ToString() + "?product=" + Strings.Left(xApp, Strings.InStr(xApp + ".", ".") - 1)
                        + "&major=3.2&minor=" + 0 + "&revision=" + 18469 + "&brandnumber=" + m_Brandnumber;
            XmlDocument vDocument = new XmlDocument();
            try
            {
                XmlReaderSettings xReaderSettings = new XmlReaderSettings();
                // DTDs in the response are ignored rather than processed.
                xReaderSettings.DtdProcessing = DtdProcessing.Ignore;
                using (XmlReader xReader = XmlReader.Create(xUrl, xReaderSettings))
                {
                    vDocument.Load(xReader);
                }
            }
            catch (Exception xe)
            {
                Console.WriteLine(xe.ToString());
            }

            // BeginInvoke on a form that has been closed would throw, so a form that closed during
            // the download gets no result.
            if (IsDisposed)
                return;                                             // EXIT SUB
            dbPacket xAvailability = new dbPacket(XmlHelper.StringToElement(vDocument.OuterXml));
            if (xAvailability == null)
                xAvailability = new dbPacket();

            BeginInvoke(new Delegate_VersionCheckComplete(VersionCheckComplete), xAvailability);
        }

        /// <summary>
        /// Runs on the UI thread. It compares the reported release with the values this build sends
        /// in VersionCheck (major "3.2", revision 18469, and m_Brandnumber) and sets the update
        /// label and button. The UpdateUrl value is kept in lUpdate.Tag for the download step.
        /// </summary>
        public void VersionCheckComplete(dbPacket xVersion)
        {
            string xMajor;
            float xMinor;
            float xRevision;
            float xBrand;
            xMajor = Convert.ToString(xVersion.get_Value("Major", ""));
            xMinor = Convert.ToSingle(xVersion.get_Value("Minor", 0));
            xRevision = Convert.ToSingle(xVersion.get_Value("Revision", 0));
            // An empty BrandNumber counts as 0, which leaves the brand suffix out of the version
            // text.
            xBrand = string.IsNullOrWhiteSpace(xVersion.get_Value("BrandNumber", 0).ToString()) ? 0 : Convert.ToSingle(xVersion.get_Value("BrandNumber", 0));
            lUpdate.Tag = xVersion.get_Value("UpdateUrl", null);
            // A revision of 0 means the response had no usable release, for example after a failed
            // download. A major version other than "3.2" is also treated as not applicable, and
            // the label is cleared in both cases.
            if (xRevision == 0)
            {
                lUpdate.Text = "";
            }
            else if(xMajor != "3.2")
            {
                lUpdate.Text = "";
            }
            else if (xRevision > 18469 || (xRevision == 18469 && xBrand > m_Brandnumber))
            {
                lUpdate.Text = UCClientUi.QT("A new version (<1>) is available for download.", false, xMajor + "." + xMinor + "." + xRevision + (xBrand > 0 ? "." + xBrand : null));
                btnVerUpdate.Visible = Strings.Len(lUpdate.Tag) > 0;
            }
            else
            {
                // When no update is offered, the button appears only if the command line contains
                // -ForceUpdate, in any case.
                btnVerUpdate.Visible = Microsoft.VisualBasic.Strings.InStr(Environment.CommandLine, "-ForceUpdate", CompareMethod.Text) > 0;
                if (xRevision == 18469)
                {
                    lUpdate.Text = UCClientUi.QT("This version is up to date.");
                }
                else if (0 > xMinor | 18469 > xRevision)
                {
                    lUpdate.Text = UCClientUi.QT("This version is newer than the official released version.") + " (" + xMajor + "." + xMinor + "." + xRevision + (xBrand > 0 ? "." + xBrand : null) + ")";
                    if (Common.IsTrue(Convert.ToString(xVersion.get_Value("ForceDowngrade", null))))
                    {
                        btnVerUpdate.Visible = Strings.Len(lUpdate.Tag) > 0;
                    }
                }
            }
        }

        /// <summary>
        /// Gathers version details for each .dll and .exe in the folder of the running assembly,
        /// without searching subfolders. It then posts the list to FileCheckComplete on the UI
        /// thread. A file whose details throw or come back as null is skipped.
        /// </summary>
        public void FileCheck(object state)
        {  
            string xDir =  Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            dbPacket xFiles = new dbPacket();
            dbPacket xDetail = null;

            // Removes a leading "file:\" from the folder path, in any case, before the folder is
            // searched.
            xDir = Microsoft.VisualBasic.Strings.Replace(xDir, "file:\\", "", 1, -1, CompareMethod.Text);
            foreach (string xFile in UCClientUI.My.Computer.FileSystem.GetFiles(xDir, Microsoft.VisualBasic.FileIO.SearchOption.SearchTopLevelOnly, new string[] { "*.dll", "*.exe" }))
            {
                try
                {
                    xDetail = UCClientUi.FileVersionInfo(xFile);
                    if (xDetail is object) {
                        xFiles.Append(xDetail);
                    }
                }
                catch (Exception xe)
                {
                    Console.WriteLine(xe.ToString());
                }
            }

            try
            {
                if (this != null)
                {
                    // FileCheckComplete is invoked through the delegate type used by the version
                    // check because both take one dbPacket. Any exception from posting, for
                    // example after the form has closed, is swallowed.
                    BeginInvoke(new Delegate_VersionCheckComplete(FileCheckComplete), xFiles);
                }
            }
            catch (Exception)
            {

            }
            
        }

        public void FileCheckComplete(dbPacket xFiles)
        {
            // Adds one row per file packet to verGrid. A missing DateModified shows as empty text.
            foreach (dbPacket xFile in xFiles.SubPackets)
            {
                verGrid.Rows.Add(new object[] { libBranding.GetBrandingImage("Versions16"), xFile.get_Value("Name", null), xFile.get_Value("Version", null), xFile.get_Value("DateModified", "") });
            }
        }


        /// <summary>
        /// This button has two stages. An empty Tag means nothing has been downloaded yet, so the
        /// update URL from lUpdate.Tag is downloaded on the thread pool. Once
        /// DownloadNewVersionComplete has put the file path in Tag, a click launches that file.
        /// </summary>
        private void btnVerUpdate_Click(object sender, EventArgs e)
        {
            if (Strings.Len(btnVerUpdate.Tag) > 0)
            {
                ProcessStartInfo xInfo = default;
                xInfo = new ProcessStartInfo();
                xInfo.FileName = Convert.ToString(btnVerUpdate.Tag);
                xInfo.UseShellExecute = true;
                // The "runas" verb with shell execute asks Windows to start the file with elevated
                // rights. If the user declines, Process.Start throws Win32Exception, which is
                // logged here.
                xInfo.Verb = "runas";
                Process xProcess = null;
                try
                {
                    xProcess = Process.Start(xInfo);
                }
                catch (Win32Exception xe)
                {
                    Console.WriteLine(xe.ToString());
                }
                // Whether the start threw or returned no process, the user sees the message and
                // the application keeps running.
                if (xProcess == null)
                {
                    Interaction.MsgBox(UCClientUi.QT("Could not upgrade. Please speak to your administrator."), MsgBoxStyle.Exclamation, Common.gAppDisplayName);
                    return;
                }

                // The application is asked to quit only after the downloaded file has started.
                UCClientUi.gTrayMenu3.RaiseAction("Quit", null);
            }
            else
            {
                // The button is disabled while the download runs, so it cannot be started twice.
                // DownloadNewVersion enables it again when it succeeds or fails.
                btnVerUpdate.Enabled = false;
                btnVerUpdate.Text = UCClientUi.QT("Downloading");
                ThreadPool.QueueUserWorkItem(DownloadNewVersion, lUpdate.Tag);
            }
        }

        /// <summary>
        /// Runs on the thread pool. It downloads the update URL to an .exe in the Internet cache
        /// folder, then hands the path to DownloadNewVersionComplete on the UI thread.
        /// </summary>
        public void DownloadNewVersion(object state)
        {
            string xUrl;
            string xTemp;
            xUrl = Convert.ToString(state);
            System.Net.WebClient webc = new System.Net.WebClient();
            // The file name is the application name, a dash and the first 8 characters of a new
            // GUID, for example "<app>-1a2b3c4d.exe". Each attempt therefore writes a new file.
            xTemp = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache) + "\\" + Common.gAppName + "-" + Strings.Left(Common.GetGuid(true), 8) + ".exe";
            try
            {
                webc.DownloadFile(xUrl, xTemp);
            }
            catch (Exception xe)
            {
                Console.WriteLine(xe.ToString());
                // On failure the button is reset to "&Download" and enabled again on the UI
                // thread, unless the form has already been closed.
                if (!IsDisposed)
                    BeginInvoke(new MethodInvoker(() => { btnVerUpdate.Text = UCClientUi.QT("&Download"); btnVerUpdate.Enabled = true; }));
                return;
            }

            if (IsDisposed)
                return;

            BeginInvoke(new Delegate_DownloadNewVersionComplete(DownloadNewVersionComplete), xTemp);
        }
        /// <summary>
        /// Putting the file path in btnVerUpdate.Tag switches the next click to the launch stage of
        /// btnVerUpdate_Click.
        /// </summary>
        public void DownloadNewVersionComplete(string sfile)
        {
            WindowsPrincipal xPrincipal = new WindowsPrincipal(WindowsIdentity.GetCurrent());

            btnVerUpdate.Text = UCClientUi.QT("Upd&ate");
            btnVerUpdate.Tag = sfile;
            btnVerUpdate.Enabled = true;

            // Only users who are not in the Administrators role get the restyled button and the
            // window message. Administrators see the plain button.
            if (!xPrincipal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                btnVerUpdate.FlatStyle = FlatStyle.System;    // Required if replacing image
                Win32.SendMessage(Common.ConvertToInt32(btnVerUpdate.Handle), 5644, 0, -1);
            }
        }

        private void btnEula_Click(object sender, EventArgs e)
        {
            // Opens Eula.pdf from the application folder with its default handler.
            System.Diagnostics.Process.Start(UCClientUI.My.Application.Info.DirectoryPath + "\\Eula.pdf");
        }

        private void setAppCache_CheckedChanged(object sender, EventArgs e)
        {
            setAppFrequency.Enabled = setAppCache.Checked;
        }

        private void setSoftphone_CheckedChanged(object sender, EventArgs e)
        {
            pnlPassword.Visible = setSoftphone.Checked;
        }

        private void mobSoftphone_CheckedChanged(object sender, EventArgs e)
        {
            pnlPassword2.Visible = mobSoftphone.Checked;
        }

        private void btnAudio_Click(object sender, EventArgs e)
        {
            // Loads the SIP device from devSip.dll only to show its device picker. If the device
            // cannot be created, nothing changes.
            IDevice xDevice = UCClient.AccountManagementGlobal.CreateDevice("devSip.dll", "devSip.Device");
            if (xDevice is null)
                return;
            string xId = null;
            // Takes the currently selected device id from the text box that matches the button.
            switch (((Control) sender).Name)
            {
                case "btnMicrophone":
                    xId = setMicrophone.Text;
                    break;
                case "btnSpeaker":
                    xId = setSpeaker.Text;
                    break;
                case "btnRinger":
                    xId = setRinger.Text;
                    break;
                case "btnCamera":
                    xId = setCamera.Text;
                    break;
                default:
                    return;
            }

            xDevice.SetProperty("Translation", UCClientUi.gTranslate);
            // The property key is "DeviceSelect:", then the button name from its fourth character,
            // then ":" and the current id. For example, btnMicrophone gives
            // "DeviceSelect:Microphone:<id>". The translation is set first, so the picker can show
            // translated text.
            xId = Convert.ToString(xDevice.GetProperty("DeviceSelect:" + Strings.Mid(((Control) sender).Name, 4) + ":" + xId));
            // An empty answer, such as a cancelled picker, leaves the box as it was.
            if (string.IsNullOrEmpty(xId))
                return;
            switch (((Control) sender).Name)
            {
                case "btnMicrophone":
                    setMicrophone.Text = xId;
                    break;
                case "btnSpeaker":
                    setSpeaker.Text = xId;
                    break;
                case "btnRinger":
                    setRinger.Text = xId;
                    break;
                case "btnCamera":
                    setCamera.Text = xId;
                    break;
            }
        }

        /// <summary>
        /// Shared handler that recalculates all four warnings on any change. Each Tag holds the
        /// warning flag, and Visible follows it.
        /// </summary>
        private void setNameEmailDdi_TextChanged(object sender, EventArgs e)
        {
            setForenameWarn.Tag = Strings.Len(setForename.Text) < 2;
            setForenameWarn.Visible = Common.IsTrue(Convert.ToString(setForenameWarn.Tag));

            setSurnameWarn.Tag = Strings.Len(setSurname.Text) < 2;
            setSurnameWarn.Visible = Common.IsTrue(Convert.ToString(setSurnameWarn.Tag));

            setEmailWarn.Tag = Strings.Len(setEmail.Text) == 0 | Strings.InStr(setEmail.Text, "@") == 0 | Strings.InStr(setEmail.Text, ".") == 0 | Strings.InStr(setEmail.Text, ".") > Strings.Len(setEmail.Text) - 2;
            setEmailWarn.Visible = Common.IsTrue(Convert.ToString(setEmailWarn.Tag));

            // Only digits count, so "+44 (1) 23" has 5 digits and still warns.
            setDdiWarn.Tag = Strings.Len(Common.DigitsOnly(setDdi.Text, false)) < 6;
            setDdiWarn.Visible = Common.IsTrue(Convert.ToString(setDdiWarn.Tag));
        }

        /// <summary>
        /// Each availability row keeps its uid in Tag. Column 3 edits the entry event and column 5
        /// the exit event. The description is written to the cell on the left, and the event is
        /// stored in m_AvailabilityEvents under uid + "Enter" or uid + "Exit". Clicks on other
        /// columns do nothing.
        /// </summary>
        private void grdAvailability_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            frmEdit xEdit = new frmEdit();
            dbPacket xEvent = null;
            string xUid = Convert.ToString(grdAvailability.Rows[e.RowIndex].Tag);

            switch (e.ColumnIndex)
            {
                case 3:
                    xEvent = xEdit.ShowEnterExitAvailability(xUid, true, m_AvailabilityEvents.get_SubPacket(xUid + "Enter", false));
                    if (xEvent != null)
                    {
                        grdAvailability.Rows[e.RowIndex].Cells[e.ColumnIndex - 1].Value = xEvent.get_Value("Description", null);
                        m_AvailabilityEvents.set_SubPacket(xUid + "Enter", true, xEvent);
                        // The license is checked only after an event has actually been saved.
                        CheckLicense(m_EventsLicense, "Availability");
                    }

                    break;
                case 5:
                    xEvent = xEdit.ShowEnterExitAvailability(xUid, false, m_AvailabilityEvents.get_SubPacket(xUid + "Exit", false));
                    if (xEvent != null)
                    {
                        grdAvailability.Rows[e.RowIndex].Cells[e.ColumnIndex - 1].Value = xEvent.get_Value("Description", null);
                        m_AvailabilityEvents.set_SubPacket(xUid + "Exit", true, xEvent);
                        CheckLicense(m_EventsLicense, "Availability");
                    }
                    break;
            }
        }
        /// <summary>
        /// Checks the license against the mode selected in cmbMode, and may switch the combo to the
        /// required mode. With no modes loaded everything is allowed, and a missing selection
        /// becomes the first item. "OPERATOR" counts as "CRM", and both CRM and a required "CLIENT"
        /// always skip the failure branch.
        /// </summary>
        public bool CheckLicense(string sRequired, string sCaption, bool bSupress = false)
        {
            if (cmbMode.Items.Count == 0) return true;
            if (cmbMode.SelectedItem == null) cmbMode.SelectedIndex = 0;
            string xType = ((dbPacket) cmbMode.SelectedItem).Id;

            if (xType == "OPERATOR")
                xType = "CRM";
            // On failure the message is shown unless the command line contains -silent or bSupress
            // is set. Either way the combo is switched to the required mode and false is returned.
            if ((xType != sRequired) & (xType != "CRM")  & sRequired != "CLIENT")
            {
                if (Strings.InStr(Environment.CommandLine, "-silent", CompareMethod.Text) == 0 & !bSupress)
                {

                    Interaction.MsgBox(UCClientUi.QT("The '<1>' license is required for this feature.", false, libBranding.GetBrandingText("License-" + sRequired, sRequired)), MsgBoxStyle.Exclamation, Common.gAppDisplayName + ": " + UCClientUi.QT(sCaption));
                    xType = ((dbPacket) cmbMode.SelectedItem).Id;
                }
                
                Common.SetComboId(cmbMode, sRequired);
                return false;
            }
            else
            {
                // Otherwise the combo is moved to the required mode. If that would move it to an
                // earlier item, the earlier selection is restored and false is returned. For
                // example, from index 3 with the required mode at 1, the combo goes back to 3.
                int xSelectedIndex = cmbMode.SelectedIndex;
                Common.SetComboId(cmbMode, sRequired);
                if (cmbMode.SelectedIndex < xSelectedIndex)
                {
                    cmbMode.SelectedIndex = xSelectedIndex;
                    return false;
                }
                return true;
            }
        }

        private void btnHomePagePhotos_Click(object sender, EventArgs e)
        {
            OpenFileDialog xDialog = new OpenFileDialog();
            // A path that does not exist is accepted. Only the folder of the chosen path is kept.
            xDialog.CheckFileExists = false;
            xDialog.DefaultExt = "";
            xDialog.DereferenceLinks = true;
            xDialog.FileName = "";
            xDialog.Filter = UCClientUi.QT("Picture files") + " (*.png;*.jpg)|*.png;*.jpg|" + UCClientUi.QT("All files") + " (*.*)|*.*";
            xDialog.InitialDirectory = setHomePagePhotos.Text;
            xDialog.Multiselect = false;
            if (xDialog.ShowDialog() == DialogResult.OK)
            {
                setHomePagePhotos.Text = Path.GetDirectoryName(xDialog.FileName);
            }
        }

        private void btnDialHelper_Click(object sender, EventArgs e)
        {
            frmEdit xEdit = new frmEdit();
            xEdit.Owner = this;
            dbPacket xPagePacket = new dbPacket();
            // The dialog gets and returns InternetOn as "1" or "0". The checkbox then takes
            // whatever the dialog returned.
            xPagePacket.set_Value("InternetOn", null, setDialWebLink.Checked ? "1" : "0");
            xPagePacket = xEdit.ShowDialingHelpers(xPagePacket);
            setDialWebLink.Checked = Common.IsTrue(Convert.ToString(xPagePacket.get_Value("InternetOn", null)));
        }

        private void logSIP_Click(object sender, EventArgs e)
        {
            // Overwrites sip.txt in the temp folder with the current SIP log of the active device,
            // then opens the file.
            string xFile = UCClientUI.My.Computer.FileSystem.SpecialDirectories.Temp + "\\sip.txt";
            string xLog = Convert.ToString(UCClientUi.gDevice.GetProperty("SipLog"));
            UCClientUI.My.Computer.FileSystem.WriteAllText(xFile, xLog, false);
            Process.Start(xFile);
        }

        private void NavPanel_Resize(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        private void SplitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // After the splitter is dragged, the navigation panel becomes the active control
            // again, when the container can take focus.
            if (SplitContainer1.CanFocus == true)
                SplitContainer1.ActiveControl = NavPanel;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
        }

        /// <summary>
        /// Removes the form from WindowManager before hiding it. This hides Form.Hide only for
        /// calls made through this class.
        /// </summary>
        private void Hide()
        {
            WindowManager.RemoveWindow(this);
            base.Hide();
        }

        /// <summary>
        /// Fills the add-in info panel from the first add-in whose Description matches the combo
        /// text, ignoring case. If none matches, it falls back to the "Special" value of the
        /// selected item to decide which panels to show.
        /// </summary>
        private void setAppType_TextChanged(object sender, EventArgs e)
        {
            if (UCClientUi.gxAddins == null)
                return;

            foreach (dbPacket xAddIn in UCClientUi.gxAddins.SubPackets)
            {
                if (xAddIn.get_Value("Description", null).ToString().Equals(setAppType.Text, StringComparison.OrdinalIgnoreCase))
                {
                    labelCRMInfoClass.Visible = false;
                    label46.Visible = false;

                    labelCRMInfoApp.Text = xAddIn.get_Value("Description", null).ToString();

                    // A missing Status counts as "Standard". That value, any other unlisted value,
                    // and an empty value all hide the status icon.
                    string stringer = xAddIn.get_Value("Status", "Standard").ToString();
                    labelCRMInfoClass.Text = UCClientUi.QT(stringer, false, "");

                    labelCRMInfoMfg.Text = UCClientUi.QT(xAddIn.get_Value("Manufacturer", "").ToString(), false, "");
                    labelCRMInfoMarket.Text = UCClientUi.QT(xAddIn.get_Value("Market", "").ToString(), false, "");

                    labelCRMInfoMfg1.Visible = labelCRMInfoMfg.Text.Length > 0;
                    labelCRMInfoMarket1.Visible = labelCRMInfoMarket.Text.Length > 0;

                    picCRMInfoStatus.Visible = true;
                    switch (stringer.ToUpperInvariant())
                    {
                        case "BETA":
                            picCRMInfoStatus.Image = Properties.Resources.fa_question_28;
                            toolTip1.SetToolTip(picCRMInfoStatus, UCClientUi.QT("This addin is currently in testing"));
                            break;
                        case "PARTNER":
                            picCRMInfoStatus.Image = Properties.Resources.fa_certificate_28;
                            toolTip1.SetToolTip(picCRMInfoStatus, UCClientUi.QT("Partner Integration"));
                            break;
                        case "NONE":
                        case "UNSUPPORTED":
                            picCRMInfoStatus.Image = Properties.Resources.fa_no_entry_28;
                            toolTip1.SetToolTip(picCRMInfoStatus, UCClientUi.QT("This addin is not supported on this software release"));
                            break;
                        case "STANDARD":
                        case "":
                        case "OTHER":
                        default:
                            picCRMInfoStatus.Visible = false;
                            break;
                    }

 
                    // Live, Cache and Dial default to "1", so a capability that is not listed
                    // shows as supported. Activity support defaults to "0" and is shown only when
                    // m_CrmPlus is set.
                    if (Common.IsTrue(xAddIn.get_Value("Capabilities\\Live", "1").ToString()))
                    {
                        picCRMInfoLive.Image = Properties.Resources.Ok16;
                    }
                    else
                    {
                        picCRMInfoLive.Image = Properties.Resources.Configuration_Remove;
                    }

                    if (Common.IsTrue(xAddIn.get_Value("Capabilities\\Cache", "1").ToString()))
                    {
                        picCRMInfoCache.Image = Properties.Resources.Ok16;
                    }
                    else
                    {
                        picCRMInfoCache.Image = Properties.Resources.Configuration_Remove;
                    }


                    if (Common.IsTrue(xAddIn.get_Value("Capabilities\\Dial", "1").ToString()))
                    {
                        picCRMInfoDial.Image = Properties.Resources.Ok16;
                    }
                    else
                    {
                        picCRMInfoDial.Image = Properties.Resources.Configuration_Remove;
                    }
                    picCRMInfoActivity.Visible = m_CrmPlus;
                    label28.Visible = m_CrmPlus;
                    if (Common.IsTrue(xAddIn.get_Value("Capabilities\\ActivityCreate", "0").ToString()) ||
                        Common.IsTrue(xAddIn.get_Value("Capabilities\\ActivityShow", "0").ToString()))
                    {
                        picCRMInfoActivity.Image = Properties.Resources.Ok16;
                    }
                    else
                    {
                        picCRMInfoActivity.Image = Properties.Resources.Configuration_Remove;
                    }

                    // The info panel shows only while the combo can be changed. When it is locked,
                    // the app-name label and box are shown instead.
                    pnlCRMInfo.Visible = setAppType.Enabled;
                    LabelAppName.Visible = setAppName.Visible = !setAppType.Enabled;
                    panelCrmUnlock.Visible = false;
                    return;
                }
            }

            pnlCRMInfo.Visible = false;

            dbPacket xAdd = setAppType.SelectedItem as dbPacket;
            // A selection with no packet, or one marked SELECT, hides all CRM panels. One marked
            // OTHER shows only the unlock panel. Any other selection shows the info panel without
            // the app name.
            if (xAdd == null || xAdd.get_Value("Special", null).ToString().Equals("SELECT", StringComparison.OrdinalIgnoreCase))
            {
                LabelAppName.Visible = setAppName.Visible = pnlCRMInfo.Visible = false;
                panelCrmUnlock.Visible = false;
                return;
            }
            else if (xAdd.get_Value("Special", null).ToString().Equals("OTHER", StringComparison.OrdinalIgnoreCase))
            {
                panelCrmUnlock.Visible = true;
                LabelAppName.Visible = setAppName.Visible = pnlCRMInfo.Visible = false;
                return;
            }

            pnlCRMInfo.Visible = true;
            LabelAppName.Visible = setAppName.Visible = false;
        }
    }
}
