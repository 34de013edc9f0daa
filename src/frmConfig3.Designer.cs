using System;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using UCClient;
using UCClient.Interfaces;

namespace UCClientUI
{
    public partial class frmConfig3 : Form
    {
        private void btnNotice_Click(object sender, EventArgs e)
        {
            Process.Start(My.Application.Info.DirectoryPath + "\\Notice.txt");
        }

        public virtual void ItemClick(string sPage, ctlItem3 itm)
        {
            if (CurrentSelectedItem != null)
            {
                CurrentSelectedItem.Deselect();
            }

            CurrentSelectedItem = itm;
            Panel panel = null;
            string pageId = Strings.UCase(Strings.Mid(sPage, Strings.InStr(sPage + ":", ":") + 1));
            sPage = Strings.UCase(Strings.Left(sPage, Strings.InStr(sPage + ":", ":") - 1));
            if (Operators.CompareString(sPage, "AVAILABILITY", false) == 0 & setUserMode3.Checked)
            {
                Interaction.MsgBox(UCClientUi.QT("'Availability' cannot be used unless the user is logged in."), MsgBoxStyle.Exclamation,
                    Common.gAppDisplayName);
                return;
            }

            pnlCRM.Visible = false;
            pnlDialing.Visible = false;
            pnlInterface.Visible = false;
            pnlLog.Visible = false;
            pnlTelephony.Visible = false;
            pnlVersions.Visible = false;
            pnlRecording.Visible = false;
            btnDelete.Visible = false;
            pnlEvents.Visible = false;
            pnlMobility.Visible = false;
            pnlAudio.Visible = false;
            pnlAvailability.Visible = false;
            if (Operators.CompareString(m_CurrPanel, "CRM", false) == 0 | Operators.CompareString(m_CurrPanel, "BETACRM", false) == 0)
            {
                SetCrmConfig();
            }

            m_CurrPanel = sPage;
            HelpCrmId = "";
            lblHelp.Visible = libBranding.GetBrandingText("HelpUrl").Length > 0;
            string pageName = Strings.UCase(sPage);
            if (Operators.CompareString(pageName, "TELEPHONY", false) == 0)
            {
                panel = pnlTelephony;
                HelpId = 1013;
            }
            else if (Operators.CompareString(pageName, "LICENSING", false) == 0)
            {
                panel = pnlTelephony;
                HelpId = 1013;
            }
            else if (Operators.CompareString(pageName, "AUDIO", false) == 0)
            {
                panel = pnlAudio;
                HelpId = 1123;
            }
            else if (Operators.CompareString(pageName, "MOBILITY", false) == 0)
            {
                panel = pnlMobility;
                HelpId = 1110;
            }
            else if (Operators.CompareString(pageName, "INTERFACE", false) == 0)
            {
                panel = pnlInterface;
                HelpId = 1014;
            }
            else if (Operators.CompareString(pageName, "DIALING OPTIONS", false) == 0)
            {
                panel = pnlDialing;
                HelpId = 1015;
            }
            else if (Operators.CompareString(pageName, "SOCIAL NETWORKING", false) == 0)
            {
                panel = null;
            }
            else if (Operators.CompareString(pageName, "RECORDING INTEGRATION", false) == 0)
            {
                panel = pnlRecording;
                HelpId = 1017;
            }
            else if (Operators.CompareString(pageName, "ACTIVITIES", false) == 0)
            {
                panel = pnlTriggers;
                HelpId = 1111;
            }
            else if (Operators.CompareString(pageName, "AVAILABILITY", false) == 0)
            {
                panel = pnlAvailability;
                HelpId = 1112;
            }
            else if (Operators.CompareString(pageName, "CALL EVENTS", false) == 0)
            {
                panel = pnlEvents;
                HelpId = 1016;
            }
            else if (Operators.CompareString(pageName, "CRM", false) == 0 | Operators.CompareString(pageName, "BETACRM", false) == 0 | Operators.CompareString(pageName, "LOCKED", false) == 0)
            {
                lblHelp.Visible = libBranding.GetBrandingText("CrmHelpUrl").Length > 0;
                panel = pnlCRM;
                HelpId = 1019;
                if (Operators.CompareString(pageName, "BETACRM", false) == 0)
                {
                    m_Beta = true;
                    RenderSettingsCrm(null);
                }

                setAppEnable.Enabled = false;
                LoadCrmConfig(Conversions.ToString(pageId));
                if (Operators.CompareString(pageName, "LOCKED", false) == 0)
                {
                    btnDelete.Visible = false;
                }

                pnlCRMOptions.Enabled = !(Operators.CompareString(pageName, "LOCKED", false) == 0);
                setAppName.Enabled = pnlCRMOptions.Enabled;
            }
            else if (Operators.CompareString(pageName, "VERSIONS", false) == 0)
            {
                panel = pnlVersions;
                HelpId = 1020;
                string copyright = null;
                string versionUrl = libBranding.GetBrandingText("VersionUrl");
                if (Strings.Len(versionUrl) > 0)
                {
                    ThreadPool.QueueUserWorkItem(VersionCheck, versionUrl);
                }

                lProduct.Text = Common.gAppDisplayName;
                if (Strings.Len(Common.gAppDisplayName) > 20)
                {
                    lProduct.Font = new Font(lProduct.Font.FontFamily, 15f, FontStyle.Bold);
                }

                UCClientUi.FileVersionInfo(Process.GetCurrentProcess().MainModule.FileName);
                string brandingVersion = libBranding.GetBrandingText("BrandingVersion");
                lVersion.Text = "3.2." + 0 + " (" + UCClientUi.QT("Build:") + " " + 18469 + ((brandingVersion.Length > 0) ? "-" : "") + Conversions.ToString(brandingVersion) + ")";
                verUrl.Text = libBranding.GetBrandingText("ProductUrl");
                copyright = libBranding.GetBrandingText("Copyright");
                lCopyright.Text = UCClientUi.QT("Copyright") + " © 2019" + ((Strings.Len(copyright) > 0) ? " - " : "") + copyright;
                ThreadPool.QueueUserWorkItem(FileCheck, versionUrl);
            }
            else if (Operators.CompareString(pageName, "LOG", false) == 0)
            {
                panel = pnlLog;
                HelpId = 1021;
                Image icon = null;
                dbPacket logPacket;
                logSIP.Visible = Strings.Len(((IComponent)UCClientUi.gDevice).GetProperty("SipLog")) > 0;
                logDevices.Rows.Clear();
                logGrid.Rows.Clear();
                if (UCClientUi.gAccounts != null)
                {
                    logPacket = null;
                    logPacket = (dbPacket)((IComponent)UCClientUi.gDevice).GetProperty("Log");
                    try
                    {
                        if (logPacket != null)
                        {
                            foreach (dbPacket entry in logPacket.SubPackets)
                            {
                                logGrid.Rows.Add(libBranding.GetBrandingImage("Log16"), entry.get_Value("Time"), entry.get_Value("Device"),
                                    entry.get_Value("Data"));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                    }

                    foreach (IDevice device in UCClientUi.gAccounts)
                    {
                        if (device != null)
                        {
                            if (Conversions.ToString(((IComponent)device).GetProperty("ShortName")) == "NONE")
                            {
                                Label29.Text = UCClientUi.QT("Integration");
                            }
                            else
                            {
                                icon = null;
                                icon = ((IComponent)device).GetPicture("Icon16");
                                if (icon == null)
                                {
                                    icon = libBranding.GetBrandingImage("Telephony16");
                                }

                                logDevices.Rows.Add(icon, ((IComponent)device).GetProperty("Name"), ((IComponent)device).GetProperty("ShortName"), device.State);
                            }
                        }
                    }
                }
            }
            else
            {
                return;
            }

            if (itm != null)
            {
                lblheader.Text = itm.Text;
            }

            if (panel != null)
            {
                panel.BringToFront();
                panel.Visible = true;
            }
        }

        public virtual bool SetCrmConfig()
        {
            string title = Common.gAppDisplayName;
            if (cmbMode.SelectedItem == null)
            {
                cmbMode.SelectedIndex = 0;
            }

            string crmId = Conversions.ToString(pnlCRM.Tag);
            string mode = ((dbPacket)cmbMode.SelectedItem).Id;
            dbPacket crmConfig = GetCrmConfig();
            string crmShortName = null;
            string license = "CRM";
            if (Strings.Len(crmId) == 0 | crmConfig == null)
            {
                return false;
            }

            crmShortName = Strings.Mid(Conversions.ToString(crmConfig.get_Value("ShortName")),
                Strings.InStr(Conversions.ToString(crmConfig.get_Value("ShortName")) + ".", ".") + 1);
            title = Conversions.ToString(crmConfig.get_Value("Name", crmShortName));
            if (Operators.CompareString(Strings.UCase(Conversions.ToString(crmConfig.get_Value("ShortName"))), "DEVOUTLOOK.DEVICE", false) == 0 && Strings.InStr(libBranding.GetBrandingText("CLIENTLICENSES"), "OUTLOOK", CompareMethod.Text) > 0)
            {
                license = "OUTLOOK";
                title = "Microsoft Outlook";
            }

            string[] clientLicenses = libBranding.GetBrandingText("CLIENTLICENSES").Split(',');
            foreach (string clientLicense in clientLicenses)
            {
                if (Strings.InStr("," + libBranding.GetBrandingText(clientLicense + "-CRM") + ",", "," + crmShortName + ",", CompareMethod.Text) > 0)
                {
                    license = clientLicense;
                    break;
                }
            }

            if (Operators.CompareString(mode, "OPERATOR", false) == 0)
            {
                mode = "CRM";
            }

            if (Operators.CompareString(license, "CRM", false) == 0 & Operators.CompareString(mode, "CRM", false) != 0)
            {
                Interaction.MsgBox(UCClientUi.QT("The '<1>' license is required for this integration.", false, libBranding.GetBrandingText("License-CRM", "CRM")),
                    MsgBoxStyle.Exclamation, title);
                if (!cmbMode.Enabled)
                {
                    return false;
                }

                Common.SetComboId(cmbMode, "CRM");
                if (Operators.CompareString(mode, "CLIENT", false) == 0 && Strings.InStr(libBranding.GetBrandingText("ClientLicenses", "CLIENT,CRM"), "CRM") > 0 && cmbMode.SelectedIndex == -1)
                {
                    dbPacket item = new dbPacket("Item");
                    item.set_Value("Id", null, "CRM");
                    item.ToStringName = "Name";
                    item.set_Value("Name", null, libBranding.GetBrandingText("License-CRM", "CRM"));
                    cmbMode.Items.Add(item);
                    Common.SetComboId(cmbMode, "CRM");
                }
            }
            else if (Strings.InStr(mode, license, CompareMethod.Text) == 0 & (Operators.CompareString(mode, "CRM", false) != 0 | Operators.CompareString(license, "EMIS", false) == 0 | Operators.CompareString(license, "BULLH", false) == 0) & Strings.InStr(libBranding.GetBrandingText(mode + "-CRM"), license, CompareMethod.Text) == 0)
            {
                Interaction.MsgBox(UCClientUi.QT("The '<1>' license is required for this integration.", false, libBranding.GetBrandingText("License-" + license, license)), MsgBoxStyle.Exclamation,
                    title);
                if (!cmbMode.Enabled)
                {
                    return false;
                }

                Common.SetComboId(cmbMode, license);
            }

            crmConfig.set_Value("Id", null, crmId);
            crmConfig.set_Value("Name", null, setAppName.Text);
            crmConfig.set_Value("Disabled", null, (Operators.CompareString(Conversions.ToString(setAppEnable.Tag), "ENABLE", false) == 0) ? "1" : "0");
            crmConfig.set_Value("Cached", null, setAppCache.Checked ? "1" : "0");
            crmConfig.set_Value("Frequency", null, Conversions.ToString(Conversion.Val(setAppFrequency.Text)));
            crmConfig.set_Value("ActivityCreate", null, setAppActivityCreate.Checked ? "1" : "0");
            crmConfig.set_Value("ActivityShow", null, setAppActivityShow.Checked ? "1" : "0");
            if (cfgCrm.ContainsKey(crmId))
            {
                cfgCrm[crmId] = crmConfig;
                foreach (Control control in m_secCrm.ItemPanel.Controls)
                {
                    if (Operators.CompareString(Conversions.ToString(control.Tag), "CRM:" + crmId, false) == 0)
                    {
                        control.Text = setAppName.Text;
                    }
                }
            }
            else
            {
                cfgCrm.Add(crmId, crmConfig);
                m_secCrm.Add("CRM:" + pnlCRM.Tag, setAppName.Text, true);
            }

            return true;
        }

        public virtual void LoadCrmConfig(string sId)
        {
            dbPacket value = null;
            if (!m_CrmReady)
            {
                m_CrmPendingId = sId;
                if (Strings.Len(m_CrmPendingId) == 0)
                {
                    m_CrmPendingId = "*";
                }

                return;
            }

            if (Operators.CompareString(sId, "*", false) == 0)
            {
                sId = "";
            }

            if (!cfgCrm.TryGetValue(sId, out value))
            {
                value = new dbPacket();
            }

            pnlCRMMode.Visible = false;
            pnlCRMTest.Visible = false;
            pnlCRMMode.Height = 112;
            DisposeCrmControls();
            pnlCRMOptions.Height = 0;
            pnlCRM.Tag = sId;
            if (Strings.Len(sId) == 0)
            {
                setAppEnable.Text = UCClientUi.QT("S&et", true);
                setAppEnable.Tag = "SET";
                setAppType.Enabled = true;
                setAppType.Reset();
                setAppType.Text = UCClientUi.QT("(Please select)");
                setAppEnable.Enabled = false;
                pnlCRMInfo.Visible = false;
            }
            else
            {
                if (Common.IsTrue(Conversions.ToString(value.get_Value("Disabled", "0"))))
                {
                    setAppEnable.Text = UCClientUi.QT("&Enable", true);
                    setAppEnable.Tag = "ENABLE";
                    pnlCRMOptions.Enabled = false;
                    pnlCRMTest.Enabled = false;
                }
                else
                {
                    setAppEnable.Text = UCClientUi.QT("Disabl&e", true);
                    setAppEnable.Tag = "DISABLE";
                    pnlCRMOptions.Enabled = true;
                    pnlCRMTest.Enabled = true;
                }

                setAppType.Enabled = false;
                btnDelete.Visible = true;
                Common.SetComboId(setAppType, Conversions.ToString(value.get_Value("ShortName")));
                if (setAppType.SelectedIndex == -1)
                {
                    dbPacket newItem = new dbPacket();
                    newItem.set_Value("Id", null, value.get_Value("ShortName"));
                    newItem.set_Value("Name", null, value.get_Value("ShortName"));
                    newItem.set_Value("Filename", null, value.get_Value("Filename"));
                    newItem.set_Value("Description", null, value.get_Value("Name"));
                    newItem.ToStringName = "Description";
                    setAppType.AddItem(newItem, false);
                    Common.SetComboId(setAppType, Conversions.ToString(value.get_Value("ShortName")));
                    pnlCRMInfo.Visible = false;
                }

                setAppEnable.Enabled = true;
            }

            setAppName.Text = Conversions.ToString(value.get_Value("Name"));
            setAppCache.Checked = Common.IsTrue(Conversions.ToString(value.get_Value("Cached")));
            setAppCache_CheckedChanged(null, null);
            setAppFrequency.Text = Conversions.ToString(value.get_Value("Frequency"));
            if (Conversion.Val(setAppFrequency.Text) == 0.0)
            {
                setAppFrequency.Text = Conversions.ToString(60);
            }

            setAppActivityCreate.Checked = Common.IsTrue(Conversions.ToString(value.get_Value("ActivityCreate", "0")));
            setAppActivityShow.Checked = Common.IsTrue(Conversions.ToString(value.get_Value("ActivityShow", "1")));
            if (!m_CrmPlus)
            {
                setAppActivityCreate.Checked = false;
                setAppActivityCreate.Visible = false;
                setAppActivityShow.Checked = false;
                setAppActivityShow.Visible = false;
            }

            SetApp((dbPacket)setAppType.SelectedItem, Conversions.ToString(pnlCRM.Tag));
            setAppTestTel.Text = "";
            setAppTestResult.Text = "";
        }

        private void setServerDetect_Click(object sender, EventArgs e)
        {
            udp = new UdpClient();
            byte[] bytes = Encoding.Unicode.GetBytes("<packet><command>FindServer</command></packet>");
            udp.Send(bytes, bytes.Length, "255.255.255.255", 21059);
            ThreadPool.QueueUserWorkItem(Udp_Async);
        }

        public virtual void Udp_Async(object state)
        {
            IPEndPoint remoteEndPoint = null;
            byte[] bytes = udp.Receive(ref remoteEndPoint);
            Encoding.Unicode.GetString(bytes);
            BeginInvoke(new Udp_Set_Delegate(Udp_Set), remoteEndPoint.Address.ToString());
        }

        public virtual void Udp_Set(string sAddress)
        {
            setServer.Text = sAddress;
        }

        private void setUserMode_CheckedChanged(object sender, EventArgs e)
        {
            setUserName.Enabled = setUserMode2.Checked;
            setUserPassword.Enabled = setUserName.Enabled;
        }

        private void verCopy_Click(object sender, EventArgs e)
        {
            StringBuilder stringBuilder = new StringBuilder();

            foreach (DataGridViewRow row in (System.Collections.IEnumerable)verGrid.Rows)
            {
                stringBuilder.AppendLine(row.Cells[1].Value + "\t" + row.Cells[2].Value + "\t" + row.Cells[3].Value);
            }

            Clipboard.SetText(stringBuilder.ToString());
        }

        private void logCopy_Click(object sender, EventArgs e)
        {
            StringBuilder stringBuilder = new StringBuilder();

            foreach (DataGridViewRow row in (System.Collections.IEnumerable)logGrid.Rows)
            {
                stringBuilder.AppendLine(row.Cells[1].Value + "\t" + row.Cells[2].Value + "\t" + row.Cells[3].Value);
            }

            Clipboard.SetText(stringBuilder.ToString());
        }

        private void btnLoadPlay_Click(object sender, EventArgs e)
        {
            TextBox textBox = null;
            string error = "";
            string soundKind = Strings.UCase(Strings.Mid(((Control)sender).Name, 4, 4));
            if (Operators.CompareString(soundKind, "RING", false) == 0)
            {
                textBox = setRingingSound;
            }
            else if (Operators.CompareString(soundKind, "WAIT", false) == 0)
            {
                textBox = setWaitingSound;
            }
            else if (Operators.CompareString(soundKind, "MESS", false) == 0)
            {
                textBox = setMessageSound;
            }
            else
            {
                return;
            }

            if (Operators.CompareString(Strings.UCase(Strings.Right(((Control)sender).Name, 4)), "PLAY", false) == 0)
            {
                UCClientUi.PlaySound(UCClientUi.SoundType.Message, textBox.Text, ref error);
                if (Strings.Len(error) > 0)
                {
                    Interaction.MsgBox(error, MsgBoxStyle.Exclamation, Common.gAppDisplayName);
                }
            }
            else
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.CheckFileExists = true;
                openFileDialog.DefaultExt = "wav";
                openFileDialog.DereferenceLinks = true;
                openFileDialog.FileName = textBox.Text;
                openFileDialog.Filter = UCClientUi.QT("Sound files") + " (*.wav;*.mid)|*.wav;*.mid|" + UCClientUi.QT("All files") + " (*.*)|*.*";
                openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" +
                                                  Common.gAppName + "Sounds";
                openFileDialog.Multiselect = false;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    textBox.Text = openFileDialog.FileName;
                }
            }
        }

        private void setDialApp_CheckedChanged(object sender, EventArgs e)
        {
            grdDialing.Enabled = setDialApp.Checked;
        }

        private void setDialApp_Click(object sender, EventArgs e)
        {
            dbResult result = null;
            dbPacket dialPacket = null;
            dbPacket settings = null;
            int rowIndex = 0;
            string buttonName = Strings.UCase(((Control)sender).Name);
            if (Operators.CompareString(buttonName, "SETDIALAPPADD", false) == 0)
            {
                frmDialDetect frmDialDetect = new frmDialDetect();
                frmDialDetect.Owner = this;
                result = frmDialDetect.AttemptConfigure("", new dbPacket());
                if (result.Success)
                {
                    dialPacket = result.Packet;
                    setDialApp.Checked = Common.IsTrue(Conversions.ToString(dialPacket.get_Value("Modify\\ApplicationOn", setDialApp.Checked)));
                    setDialClipboard.Checked = Common.IsTrue(Conversions.ToString(dialPacket.get_Value("Modify\\ClipboardOn", setDialClipboard.Checked)));
                    setDialWebLink.Checked = Common.IsTrue(Conversions.ToString(dialPacket.get_Value("Modify\\InternetOn", dialPacket.get_Value("Modify\\InternetLinkOn", setDialWebLink.Checked))));
                    foreach (dbPacket addedRule in dialPacket.get_SubPacket("Add").SubPackets)
                    {
                        rowIndex = grdDialing.Rows.Add(Resources.resBlank);
                        SetDialRow(rowIndex, addedRule);
                    }
                }
            }
            else if (Operators.CompareString(buttonName, "SETDIALAPPEDIT", false) == 0)
            {
                frmDialRec frmDialRec = new frmDialRec();
                frmDialRec.Owner = this;
                dialPacket = (dbPacket)grdDialing.SelectedRows[0].Tag;
                result = frmDialRec.AttemptConfigureDial(UCClientUi.QT("Edit"), dialPacket);
                if (result.Success)
                {
                    result.Packet.set_Value("Result", null, "");
                    SetDialRow(grdDialing.SelectedRows[0].Index, result.Packet);
                }
            }
            else if (Operators.CompareString(buttonName, "SETDIALAPPDELETE", false) == 0)
            {
                grdDialing.Rows.Remove(grdDialing.SelectedRows[0]);
                grdDialing_SelectionChanged(null, null);
            }
            else if (Operators.CompareString(buttonName, "SETDIALAPPIMPORT", false) == 0)
            {
                dlgImport.FileName = "dial.settings";
                dlgImport.Filter = UCClientUi.QT("Settings file") + "|*.settings";
                dlgImport.Title = UCClientUi.QT("Import settings");
                if (dlgImport.ShowDialog() == DialogResult.OK)
                {
                    settings = UCDatabase.StringToPacket(My.Computer.FileSystem.ReadAllText(dlgImport.FileName));
                    if (settings == null || !settings.Valid())
                    {
                        return;
                    }

                    foreach (dbPacket importedRule in settings.SubPackets)
                    {
                        rowIndex = grdDialing.Rows.Add(Resources.resBlank);
                        SetDialRow(rowIndex, importedRule);
                    }
                }
            }
            else if (Operators.CompareString(buttonName, "SETDIALAPPEXPORT", false) == 0)
            {
                dlgExport.FileName = "dial.settings";
                dlgExport.Filter = UCClientUi.QT("Settings file") + "|*.settings";
                dlgExport.Title = UCClientUi.QT("Export settings");
                if (dlgExport.ShowDialog() == DialogResult.OK)
                {
                    settings = new dbPacket("Settings");
                    foreach (DataGridViewRow row in (System.Collections.IEnumerable)grdDialing.Rows)
                    {
                        settings.Append((dbPacket)row.Tag);
                    }

                    My.Computer.FileSystem.WriteAllText(dlgExport.FileName, settings.OuterXml, false);
                }
            }
            else
            {
                if (Operators.CompareString(buttonName, "SETDIALADVANCED", false) != 0)
                {
                    return;
                }

                frmEdit frmEdit = new frmEdit();
                frmEdit.Owner = this;
                settings = (dbPacket)setDialAdvanced.Tag;
                settings = frmEdit.ShowDialingRules(settings);
                setDialAdvanced.Tag = settings;
            }
        }

        private string RegisteredAddins
        {
            get
            {
                return Conversions.ToString(Microsoft.Win32.Registry.GetValue("HKEY_CURRENT_USER\\software\\UC", "RegisteredAddins", ""));
            }
        }

        private void GetAddinsFromWeb(object state)
        {
            try
            {
                using (WebClient webClient = new WebClient())
                {
                    AddinsFromWeb = new dbPacket(XmlHelper.StringToElement(webClient.DownloadString(PathToAddinInfoXml)));
                }
            }
            catch
            {
            }

            GotAddinsFromWeb.Set();
        }

        public static bool HasMethod(object objectCheck, string method)
        {
            return objectCheck.GetType().GetMethod(method) != null;
        }
    }
}
