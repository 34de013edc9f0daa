/*
 * Event handlers and helpers for a multi-page configuration form. The constructor loads button
 * images, applies the translator's right-to-left setting and wires controls to handlers, several
 * of which are shared and branch on the sender's Name. GetCrmConfig gathers the CRM option groups
 * and app fields into one "Configuration" packet. The test search uses that packet to create,
 * initialise and load an IDeviceContacts instance in devTest, and keeps reusing it while the app
 * name and packet dump stay the same. The row helpers draw dbPacket items into the event, dialing
 * and recording grids and keep each packet in the row's Tag, which the edit and export handlers
 * read back.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using UCClient;
using UCClient.Interfaces;

namespace UCClientUI
{
    public partial class frmConfig3 : Form
    {
        private dbResult m_Result = new dbResult("FAILURE", "ABORTED");
        private dbPacket m_Config = new dbPacket();
        private string m_DevType = "devUC";
        private string m_DevMode = "MACHINE";
        private string m_CurrPanel = "";
        private string m_Mode = "";
        private string m_Caption = "";
        private string m_CrmPendingId = "";

        private string m_RecordingLicense = "";
        private string m_SocialLicense = "";
        private string m_CitrixLicense = "";
        private string m_EventsLicense = "";
        private string m_SoftphoneLicense = "";
        private string m_MobilityLicense = "";
        private dbPacket m_AvailabilityEvents = new dbPacket();

        public string HelpCrmId = "";
        /// <summary>
        /// Per-CRM configuration packets keyed by CRM id; btnDelete_Click removes the entry for the
        /// id in pnlCRM.Tag together with the item-panel group tagged "CRM:" plus that id.
        /// </summary>
        private Dictionary<string, dbPacket> cfgCrm = new Dictionary<string, dbPacket>();

        /// <summary>
        /// Returns null when no app type is selected. Otherwise each group in pnlCRMOptions
        /// contributes the GetValues packets of its first non-Label child, and the app definition
        /// and widget fields are added last. Checkboxes become "1" or "0", and Frequency goes
        /// through Val, so "15 min" is stored as "15" and "abc" as "0".
        /// </summary>
        public dbPacket GetCrmConfig()
        {
            var ret = new dbPacket("Configuration");
            Control ctl;

            if (setAppType.SelectedItem is null)
                return null;

            // retrieve from widget
            foreach (Control grp in pnlCRMOptions.Controls) // Each ControlGroup
            {
                // Reset per group, so a group holding only labels is skipped instead of reusing
                // the previous group's control.
                ctl = null;
                foreach (Control item in grp.Controls) // {Label[]control[]}
                {
                    if (!(item is Label))
                    {
                        ctl = item;
                        break;
                    }
                }
                if (ctl is object)
                {
                    // Late-bound call: the chosen control must expose a parameterless GetValues
                    // returning a dbPacket, or this throws at run time.
                    foreach (dbPacket pkt in ((dbPacket)NewLateBinding.LateGet(ctl, null, "GetValues", new object[0], null, null, null))
                        .SubPackets)
                    {
                        // ADDINCONFIG packets, matched in any case, are not appended whole; their
                        // children are merged into the "addinconfig" subpacket of the result,
                        // fetched by name each time, so add-in settings from several groups end up
                        // together.
                        if (Strings.UCase(pkt.Name) == "ADDINCONFIG")
                        {
                            dbPacket pkt2 = ret.get_SubPacket("addinconfig", true);
                            foreach (dbPacket pkt3 in pkt.SubPackets)
                                pkt2.Append(pkt3);
                        }
                        else
                        {
                            ret.Append(pkt);
                        }
                    }
                }
            }

            // app defn
            ret.set_Value("ShortName", null, Conversions.ToString(((dbPacket)setAppType.SelectedItem).get_Value("Name", null)));
            ret.set_Value("Filename", null, Conversions.ToString(((dbPacket)setAppType.SelectedItem).get_Value("Filename", null)));

            ret.set_Value("Name", null, setAppName.Text);
            ret.set_Value("Cached", null, setAppCache.Checked ? "1" : "0");
            ret.set_Value("Frequency", null, Strings.Trim(Conversion.Val(setAppFrequency.Text).ToString()));
            ret.set_Value("ActivityCreate", null, setAppActivityCreate.Checked ? "1" : "0");
            ret.set_Value("ActivityShow", null, setAppActivityShow.Checked ? "1" : "0");
            return ret;
        }

        /// <summary>
        /// Disposes the device control if one was made, reports a FAILURE result with an empty
        /// reason through ConfigCallback, then closes the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (m_DevControl is object)
                m_DevControl.Dispose();
            var rslt = new dbResult("FAILURE", "");
            ConfigCallback.Invoke(rslt);
            Close();
        }

        /// <summary>
        /// Search is only possible once a telephone number has been typed.
        /// </summary>
        private void setAppTestTel_TextChanged(object sender, EventArgs e)
        {
            setAppTestSearch.Enabled = Strings.Len(setAppTestTel.Text) > 0;
        }

        /// <summary>
        /// Runs a test contact search against the selected CRM. rslt starts as SUCCESS, so when an
        /// existing devTest is reused the search runs straight away.
        /// </summary>
        private void setAppTestSearch_Click(object sender, EventArgs e)
        {
            dbPacket pktCrm;
            dbPacket packet;
            dbResult rslt = new dbResult("SUCCESS");

            // get crm selection
            pktCrm = (dbPacket)setAppType.SelectedItem;

            // get crm config
            packet = GetCrmConfig();
            // Set before the comparison key is built, so it is part of the packet dump that sTest
            // is compared with.
            packet.set_Value("Blocking", null, "1");

            // see if crm connection needs to be refreshed (app type or config changed)
            if (devTest is object && sTest != Conversions.ToString(pktCrm.get_Value("Name", null)) + ":" + packet.DebugOutput(""))
            {
                devTest.Unload();
                devTest = null;
            }

            // connect to crm
            if (devTest is null)
            {
                sTest = Conversions.ToString(pktCrm.get_Value("Name", null)) + ":" + packet.DebugOutput(""); // store for later comparison
                devTest = (IDeviceContacts)Common.CreateNetObjectFrom(My.MyProject.Application.Info.DirectoryPath + @"\" + Conversions.ToString(pktCrm.get_Value("Filename", null)), Conversions.ToString(pktCrm.get_Value("Name", null)));
                // Disabled while connecting. If creation returns null the method leaves here, and
                // the button stays disabled until the telephone text changes again.
                setAppTestSearch.Enabled = false;
                if (devTest is null)
                    return;
                // Translation and branding are handed over before Initialize and Load.
                devTest.SetProperty("Translation", UCClientUi.gTranslate);
                devTest.SetProperty("Branding", libBranding.Branding);
                devTest.SetProperty("Branding2", libBranding.Branding2);
                rslt = devTest.Initialize(packet);
                setAppTestResult.Text = UCClientUi.QT("Loading") + "...";
                rslt = devTest.Load();
            }

            // search crm contact
            if (rslt.Success)
            {
                var searchParms = new dbPacket();
                searchParms.set_Value("Telephone", null, Strings.Trim(setAppTestTel.Text));
                var regionInfo = (dbPacket)UCClientUi.gDevice.GetProperty("Location");
                searchParms.set_Value("CountryCallingCode", null, regionInfo.get_Value(@"Country\Code", null));
                searchParms.set_Value("CountryCode", null, regionInfo.get_Value(@"Country\CountryCode", null));
                searchParms.set_Value("LanguageCode", null, regionInfo.get_Value(@"Country\LanguageCode", null));
                // Only two rows are asked for, and only FirstEntity is shown.
                searchParms.set_Value("MaxRows", null, 2);
                rslt = devTest.Search("CONTACT", searchParms);
            }
            else
                devTest = null;
            setAppTestShow.Enabled = rslt.Success;
            if (rslt.Success)
            {
                // The text shows a readable dump; the Tag keeps the entity XML so
                // setAppTestShow_Click can read its Id.
                setAppTestResult.Text = rslt.FirstEntity.DebugOutput("");
                setAppTestResult.Tag = rslt.FirstEntity.OuterXml;
            }
            else
            {
                setAppTestResult.Text = rslt.ErrorText;
                setAppTestResult.Tag = "";
            }
            setAppTestSearch.Enabled = true;
        }

        /// <summary>
        /// Parses the XML stored by the last successful search and asks the current connection to
        /// show that contact by its Id. With no connection the button is simply disabled.
        /// </summary>
        private void setAppTestShow_Click(object sender, EventArgs e)
        {
            var pktMsg = UCDatabase.StringToPacket(Conversions.ToString(setAppTestResult.Tag));
            if (devTest is null)
            {
                setAppTestShow.Enabled = false;
                return;
            }

            devTest.DoAction("ShowContact", Conversions.ToString(pktMsg.get_Value("Id", null)));
        }

        /// <summary>
        /// Double-clicking a cell acts as pressing Edit: the shared handler branches on the
        /// sender's Name, so the edit button itself is passed.
        /// </summary>
        private void grdDialing_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            setDialApp_Click(setDialAppEdit, null);
        }

        /// <summary>
        /// Delete, Edit and Export are enabled only while a row is selected, which is what lets the
        /// handlers read SelectedRows[0].
        /// </summary>
        private void grdDialing_SelectionChanged(object sender, EventArgs e)
        {
            setDialAppDelete.Enabled = grdDialing.SelectedRows.Count > 0;
            setDialAppEdit.Enabled = setDialAppDelete.Enabled;
            setDialAppExport.Enabled = setDialAppDelete.Enabled;
        }

        /// <summary>
        /// Goes through the Edit button's enabled state, so a double-click with no selected row
        /// does nothing.
        /// </summary>
        private void grdEvents_DoubleClick(object sender, EventArgs e)
        {
            if (setEventEdit.Enabled)
                setEvent_Click(setEventEdit, null);
        }

        /// <summary>
        /// Keeps the event buttons enabled only with a selection; setEvent_Click relies on this
        /// when it reads SelectedRows[0].
        /// </summary>
        private void grdEvents_SelectionChanged(object sender, EventArgs e)
        {
            setEventDelete.Enabled = grdEvents.SelectedRows.Count > 0;
            setEventEdit.Enabled = setEventDelete.Enabled;
            setEventExport.Enabled = setEventDelete.Enabled;
        }

        /// <summary>
        /// Same selection rule for the recording grid's buttons.
        /// </summary>
        private void grdRecording_SelectionChanged(object sender, EventArgs e)
        {
            setRecDelete.Enabled = grdRecording.SelectedRows.Count > 0;
            setRecEdit.Enabled = setRecDelete.Enabled;
            setRecExport.Enabled = setRecDelete.Enabled;
        }

        /// <summary>
        /// Deletes the CRM whose id is in pnlCRM.Tag, and returns at once when that tag is empty.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            string strCrmId;
            strCrmId = Conversions.ToString(pnlCRM.Tag);
            if (Strings.Len(strCrmId) == 0)
                return;
            if (cfgCrm.ContainsKey(strCrmId))
            {
                cfgCrm.Remove(strCrmId);
                foreach (Control grp in m_secCrm.ItemPanel.Controls)
                {
                    if (Conversions.ToString(grp.Tag) == "CRM:" + strCrmId)
                        m_secCrm.ItemPanel.Controls.Remove(grp);
                }
            }
            // Once the groups are removed, the section is resized, the current panel name is
            // cleared and ItemClick is called with the first item of ctlItem3 and its Tag.
            m_secCrm.RedrawSize();
            m_CurrPanel = "";
            ItemClick(Conversions.ToString(ctlItem3.FirstItem.Tag), ctlItem3.FirstItem);
        }
        

        /// <summary>
        /// The sound pickers are enabled only when mute is not Checked. An Indeterminate state maps
        /// to 1 and so counts as not muted.
        /// </summary>
        private void setSoundMute_CheckedChanged(object sender, EventArgs e)
        {
            setRingingSound.Enabled = Conversions.ToBoolean((setSoundMute.CheckState == CheckState.Checked ? 0 : 1));
            setWaitingSound.Enabled = setRingingSound.Enabled;
        }

        /// <summary>
        /// The three clear buttons share this handler. The OK/Cancel question defaults to Cancel,
        /// and the action is chosen from the sender's Name in upper case.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(UCClientUi.QT("Are you sure you want to continue?"), Common.gAppDisplayName, MessageBoxButtons.OKCancel,
                          MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.OK)
                return;

            switch (Strings.UCase(((Control)sender).Name))
            {
                case "BTNCLEARHISTORY":
                    UCClientUi.ContactCacheClear(Conversions.ToDate("01/01/01"));
                    // Each image folder under common application data is emptied on its own; an
                    // error in one folder is swallowed, so the others are still cleared.
                    var dirs = "Img32,Img48,Img80,Img128".Split(Conversions.ToChar(","));
                    foreach (var dir in dirs)
                    {
                        try
                        {
                            foreach (var fname in System.IO.Directory.EnumerateFiles(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + dir, "*.*"))
                                System.IO.File.Delete(fname);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    break;
                case "BTNCLEARHINTS":
                    // The hint is removed from the in-memory User config and also saved as an
                    // empty setting.
                    var xCfig = m_Config.get_SubPacket("User", false);
                    xCfig.Remove("Hint");
                    Common.SaveSetting(@"User\Hint", "");
                    break;
                case "BTNCLEARRECENT":
                    UCClientUi.gTrayMenu3.ClearRecent();
                    break;
            }
        }

        /// <summary>
        /// Stacks the CRM page vertically. Each option group is widened to the panel, and the
        /// panel's height becomes the lowest group bottom: groups ending at 40 and 95 give a height
        /// of 95. The mode panel is then placed under it and the test panel under the mode panel.
        /// </summary>
        private void pnlCRMOptions_Resize(object sender, EventArgs e)
        {
            int y = 0;
            foreach (Control grp in pnlCRMOptions.Controls) // Each ControlGroup
            {
                y = Math.Max(y, grp.Bottom);
                grp.Width = pnlCRMOptions.Width;
            }
            pnlCRMOptions.Height = y;
            pnlCRMMode.Width = pnlCRMOptions.Width;
            pnlCRMMode.Top = pnlCRMOptions.Bottom;
            pnlCRMTest.Top = pnlCRMMode.Bottom;
        }

        /// <summary>
        /// The version label's text, given a scheme prefix, is opened through the shell.
        /// </summary>
        private void verUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(@"http://" + verUrl.Text);
        }

        /// <summary>
        /// The privacy target comes from the link's Tag, not from its displayed text.
        /// </summary>
        private void privacyUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(Conversions.ToString(PrivacyUrl.Tag));
        }

        /// <summary>
        /// Load and FormClosed are subscribed before InitializeComponent. Many controls share one
        /// handler that branches on control Name, so renaming a designer control silently breaks
        /// its branch.
        /// </summary>
        public frmConfig3()
        {
            Load += frmConfig_Load;
            FormClosed += frmConfig_FormClosed;
            InitializeComponent();

            // button images
            setDialAppAdd.Image = (Image)Resources.GetPicture("Configuration_Add");
            setDialAppEdit.Image = (Image)Resources.GetPicture("Configuration_Edit");
            setDialAppDelete.Image = (Image)Resources.GetPicture("Configuration_Remove");
            setDialAppImport.Image = (Image)Resources.GetPicture("Configuration_Import");
            setDialAppExport.Image = (Image)Resources.GetPicture("Configuration_Export");
            setDialAdvanced.Image = (Image)Resources.GetPicture("Rule16");
            btnDialHelper.Image = (Image)Resources.GetPicture("Configuration_Dialing");
            btnEula.Image = (Image)Resources.GetPicture("Configuration_Eula");
            setEventAdd.Image = (Image)Resources.GetPicture("Configuration_Add");
            setEventEdit.Image = (Image)Resources.GetPicture("Configuration_Edit");
            setEventDelete.Image = (Image)Resources.GetPicture("Configuration_Remove");
            setEventImport.Image = (Image)Resources.GetPicture("Configuration_Import");
            setEventExport.Image = (Image)Resources.GetPicture("Configuration_Export");
            setRecAdd.Image = (Image)Resources.GetPicture("Configuration_Add");
            setRecEdit.Image = (Image)Resources.GetPicture("Configuration_Edit");
            setRecDelete.Image = (Image)Resources.GetPicture("Configuration_Remove");
            setRecImport.Image = (Image)Resources.GetPicture("Configuration_Import");
            setRecExport.Image = (Image)Resources.GetPicture("Configuration_Export");

            // layout direction
            this.RightToLeft = UCClientUi.gTranslate.RightToLeft;
            // The form layout is mirrored to match the translator's right-to-left setting.
            RightToLeftLayout = Convert.ToBoolean((object)UCClientUi.gTranslate.RightToLeft);

            // event handlers
            setDialAppDelete.Click += setDialApp_Click;
            setDialAppAdd.Click += setDialApp_Click;
            setDialAppEdit.Click += setDialApp_Click;
            setDialAppImport.Click += setDialApp_Click;
            setDeviceMode2.CheckedChanged += setDeviceMode2_CheckedChanged;
            setDeviceMode1.CheckedChanged += setDeviceMode1_CheckedChanged;
            btnWaitingPlay.Click += btnLoadPlay_Click;
            btnRingingPlay.Click += btnLoadPlay_Click;
            setSoundMute.CheckedChanged += setSoundMute_CheckedChanged;
            btnWaitingLoad.Click += btnLoadPlay_Click;
            btnRingingLoad.Click += btnLoadPlay_Click;
            setDialApp.CheckedChanged += setDialApp_CheckedChanged;
            setServerDetect.Click += setServerDetect_Click;
            setUserMode3.CheckedChanged += setUserMode_CheckedChanged;
            setUserMode2.CheckedChanged += setUserMode_CheckedChanged;
            setUserMode1.CheckedChanged += setUserMode_CheckedChanged;
            // setAppType_SelectedIndexChanged is attached to three events, so it can run more than
            // once for a single user selection.
            setAppType.SelectionChangeCommitted += setAppType_SelectedIndexChanged;
            setAppType.SelectedIndexChanged += setAppType_SelectedIndexChanged;
            setAppType.Click += setAppType_SelectedIndexChanged;
            setAppTestShow.Click += setAppTestShow_Click;
            setAppTestSearch.Click += setAppTestSearch_Click;
            setAppTestTel.TextChanged += setAppTestTel_TextChanged;
            grdDialing.CellDoubleClick += grdDialing_CellDoubleClick;
            grdDialing.SelectionChanged += grdDialing_SelectionChanged;
            verCopy.Click += verCopy_Click;
            logCopy.Click += logCopy_Click;
            btnCancel.Click += btnCancel_Click;
            btnSave.Click += btnSave_Click;
            btnDelete.Click += btnDelete_Click;
            setDialAppExport.Click += setDialApp_Click;
            btnClearHistory.Click += btnClear_Click;
            btnClearHints.Click += btnClear_Click;
            btnClearRecent.Click += btnClear_Click;
            verUrl.LinkClicked += verUrl_LinkClicked;
            setRecExport.Click += setRec_Click;
            grdRecording.SelectionChanged += grdRecording_SelectionChanged;
            setRecImport.Click += setRec_Click;
            setRecEdit.Click += setRec_Click;
            setRecDelete.Click += setRec_Click;
            setRecAdd.Click += setRec_Click;
            setRecMute.CheckedChanged += setRecMute_CheckedChanged;
            setEventExport.Click += setEvent_Click;
            grdEvents.DoubleClick += grdEvents_DoubleClick;
            grdEvents.SelectionChanged += grdEvents_SelectionChanged;
            setEventImport.Click += setEvent_Click;
            setEventEdit.Click += setEvent_Click;
            setEventDelete.Click += setEvent_Click;
            setEventAdd.Click += setEvent_Click;
            btnMessagePlay.Click += btnLoadPlay_Click;
            btnMessageLoad.Click += btnLoadPlay_Click;
            mobDevice.TextChanged += mobDevice_TextChanged;
            mobEnable.CheckedChanged += mobEnable_CheckedChanged;
            mobEnable2.CheckedChanged += mobEnable_CheckedChanged;
            mobDevice2.TextChanged += mobDevice_TextChanged;
            setSoftphone.CheckStateChanged += setSoftphone_CheckStateChanged;
            setSoftphone.CheckedChanged += setSoftphone_CheckedChanged;
            // mobSoftphone runs both the setSoftphone state handler and its own handler on every
            // change.
            mobSoftphone.CheckedChanged += setSoftphone_CheckStateChanged;
            mobSoftphone.CheckedChanged += mobSoftphone_CheckedChanged;
            setDialAdvanced.Click += setDialApp_Click;
            btnVerUpdate.Click += btnVerUpdate_Click;
            btnEula.Click += btnEula_Click;
            setAppCache.CheckedChanged += setAppCache_CheckedChanged;
            btnRinger.Click += btnAudio_Click;
            btnSpeaker.Click += btnAudio_Click;
            btnMicrophone.Click += btnAudio_Click;
            btnCamera.Click += btnAudio_Click;
            setEmail.TextChanged += setNameEmailDdi_TextChanged;
            setDdi.TextChanged += setNameEmailDdi_TextChanged;
            grdAvailability.CellContentClick += grdAvailability_CellContentClick;
            btnHomePagePhotos.Click += btnHomePagePhotos_Click;
            btnDialHelper.Click += btnDialHelper_Click;
            logSIP.Click += logSIP_Click;
            setForename.TextChanged += setNameEmailDdi_TextChanged;
            setSurname.TextChanged += setNameEmailDdi_TextChanged;
            PrivacyUrl.LinkClicked += privacyUrl_LinkClicked;
            SplitContainer1.Paint += CustomPaint.PaintSplitterWithHandle;
        }

        /// <summary>
        /// Releasing mouse capture and then sending the window message lets a drag on the caption
        /// panel move the form.
        /// </summary>
        private void CaptionPanel_MouseDown(object sender, MouseEventArgs e)
        {
            // move the windows
            Win32.ReleaseCapture();
            Win32.SendMessage((int)Handle, 161, 2, 0);
        }

        /// <summary>
        /// Add, Edit, Delete, Import and Export for the event grid, chosen by the sender's
        /// upper-case Name. Each row's Tag holds its config packet, and export writes those packets
        /// back out.
        /// </summary>
        private void setEvent_Click(object sender, EventArgs e)
        {
            dbResult rslt = null;
            dbPacket xConfig = null;
            dbPacket xConfigList;
            int iRow = 0;

            switch (Strings.UCase(((Control)sender).Name))
            {
                case "SETEVENTADD":
                    var frmAdd = new frmEvent();
                    frmAdd.Owner = this;
                    // Opens the event dialog on an empty packet; if the dialog does not succeed,
                    // nothing is added.
                    rslt = frmAdd.AttemptConfigure("", new dbPacket());
                    if (!rslt.Success)
                        return;

                    xConfig = rslt.Packet;
                    // The row is created with a blank image and four empty cells, and SetEventRow
                    // then fills them in.
                    iRow = grdEvents.Rows.Add(Resources.resBlank, "", "", "", "");
                    SetEventRow(iRow, xConfig);
                    break;
                case "SETEVENTEDIT":
                    var frmEdit = new frmEvent();
                    frmEdit.Owner = this;
                    // Reads the selected row's packet; the Edit button is enabled only while a row
                    // is selected.
                    xConfig = (dbPacket)grdEvents.SelectedRows[0].Tag;
                    rslt = frmEdit.AttemptConfigure("", xConfig);
                    if (!rslt.Success)
                        return;

                    rslt.Packet.set_Value("Result", null, "");
                    SetEventRow(grdEvents.SelectedRows[0].Index, rslt.Packet);
                    break;
                case "SETEVENTDELETE":
                    grdEvents.Rows.Remove(grdEvents.SelectedRows[0]);
                    // Called by hand because the buttons must be refreshed after the row is
                    // removed.
                    grdEvents_SelectionChanged(null, null);
                    break;
                case "SETEVENTIMPORT":
                    dlgImport.FileName = "event.settings";
                    dlgImport.Filter = UCClientUi.QT("Settings file") + "|*.settings";
                    dlgImport.Title = UCClientUi.QT("Import settings");
                    if (dlgImport.ShowDialog() != DialogResult.OK)
                        return;
                    xConfigList = UCDatabase.StringToPacket(My.MyProject.Computer.FileSystem.ReadAllText(dlgImport.FileName));
                    // An unreadable or invalid file is ignored without a message. Otherwise each
                    // subpacket becomes a new row.
                    if (xConfigList is null || !xConfigList.Valid())
                        return;

                    foreach (dbPacket xcfg in xConfigList.SubPackets)
                    {
                        iRow = grdEvents.Rows.Add(Resources.resBlank);
                        SetEventRow(iRow, xcfg);
                    }

                    break;
                case "SETEVENTEXPORT":
                    dlgExport.FileName = "event.settings";
                    dlgExport.Filter = UCClientUi.QT("Settings file") + "|*.settings";
                    dlgExport.Title = UCClientUi.QT("Export settings");
                    if (dlgExport.ShowDialog() == DialogResult.OK)
                    {
                        // Every row's packet is gathered under a "Settings" packet and written as
                        // XML, replacing any existing file because append is false.
                        xConfigList = new dbPacket("Settings");
                        foreach (DataGridViewRow row in grdEvents.Rows)
                            xConfigList.Append((dbPacket)row.Tag);
                        My.MyProject.Computer.FileSystem.WriteAllText(dlgExport.FileName, xConfigList.OuterXml, false);
                    }

                    break;
            }
        }

        /// <summary>
        /// Fills one event row from its packet and keeps the packet in the row's Tag. The icon
        /// comes from the Application path, with a branding image used when none can be extracted.
        /// The Result value is cleared, and the description cell is the translated Category and Id
        /// joined by ": ".
        /// </summary>
        public void SetEventRow(int iRow, dbPacket xConfig)
        {
            Bitmap bmp = null;

            // application icon
            var app = Conversions.ToString(xConfig.get_Value("Application", null));
            // Asks for icon index 0 of the application file; a non-zero handle is turned into a
            // bitmap.
            var hIcon = Win32.ExtractIcon(Marshal.GetHINSTANCE(Assembly.GetExecutingAssembly().GetModules()[0]), app, 0);
            if (hIcon != (IntPtr)0)
                bmp = Bitmap.FromHicon(hIcon);
            if (bmp is null)
                grdEvents.Rows[iRow].Cells[0].Value = libBranding.GetBrandingImage("Application16");
            else
                grdEvents.Rows[iRow].Cells[0].Value = bmp;

            // rest of row
            xConfig.set_Value("Result", null, "");
            grdEvents.Rows[iRow].Cells[1].Value = UCClientUi.QT(Conversions.ToString(xConfig.get_Value("Category", null))) + @": " + UCClientUi.QT(Conversions.ToString(xConfig.get_Value("Id", null)));
            grdEvents.Rows[iRow].Cells[2].Value = xConfig.get_Value("Condition", null);
            grdEvents.Rows[iRow].Cells[3].Value = app;
            grdEvents.Rows[iRow].Cells[4].Value = xConfig.get_Value("Parameters", null);
            grdEvents.Rows[iRow].Tag = xConfig;

            // destroy icon after use
            if (hIcon != (IntPtr)0)
                Win32.DestroyIcon(hIcon);
        }

        /// <summary>
        /// Fills one dialing row and stores the packet in its Tag. The image depends on Type,
        /// compared without case, and on Exclude. For example, Type "windows" with Exclude true
        /// gives ApplicationX16, while any other Type with Exclude false gives IE16.
        /// </summary>
        public void SetDialRow(int iRow, dbPacket xItem)
        {
            xItem.set_Value("Result", null, "");
            if (Common.IsTrue(Conversions.ToString(xItem.get_Value("Exclude", null))))
                grdDialing.Rows[iRow].Cells[0].Value = Strings.UCase(Conversions.ToString(xItem.get_Value("Type", null))) == "WINDOWS" ? libBranding.GetBrandingImage("ApplicationX16") : libBranding.GetBrandingImage("ieX16");
            else
                grdDialing.Rows[iRow].Cells[0].Value = Strings.UCase(Conversions.ToString(xItem.get_Value("Type", null))) == "WINDOWS" ? libBranding.GetBrandingImage("Application16") : libBranding.GetBrandingImage("IE16");
            grdDialing.Rows[iRow].Cells[1].Value = UCClientUi.QT(Conversions.ToString(xItem.get_Value("Type", null)));
            grdDialing.Rows[iRow].Cells[2].Value = xItem.get_Value("Application", null);
            grdDialing.Rows[iRow].Cells[3].Value = xItem.get_Value("Form", null);
            grdDialing.Rows[iRow].Cells[4].Value = xItem.get_Value("Textbox", null);
            grdDialing.Rows[iRow].Tag = xItem;
        }

        /// <summary>
        /// Same as SetDialRow for the recording grid, without the Exclude variants, and with Title
        /// in the last column instead of Textbox.
        /// </summary>
        public void SetRecRow(int iRow, dbPacket xItem)
        {
            xItem.set_Value("Result", null, "");
            grdRecording.Rows[iRow].Cells[0].Value = Strings.UCase(Conversions.ToString(xItem.get_Value("Type", null))) == "WINDOWS" ? libBranding.GetBrandingImage("Application16") : libBranding.GetBrandingImage("IE16");
            grdRecording.Rows[iRow].Cells[1].Value = UCClientUi.QT(Conversions.ToString(xItem.get_Value("Type", null)));
            grdRecording.Rows[iRow].Cells[2].Value = xItem.get_Value("Application", null);
            grdRecording.Rows[iRow].Cells[3].Value = xItem.get_Value("Form", null);
            grdRecording.Rows[iRow].Cells[4].Value = xItem.get_Value("Title", null);
            grdRecording.Rows[iRow].Tag = xItem;
        }
    }
}
