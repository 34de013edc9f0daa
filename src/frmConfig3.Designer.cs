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

        private void lblHelp_Click(object sender, EventArgs e)
        {
            if (HelpCrmId.Length > 0)
                Help.ShowCrmHelp(HelpCrmId);
            else
                Help.ShowHelp(HelpId);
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

    public partial class frmConfig3
    {
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SplitContainer1 = new SplitContainer();
            NavPanel = new Panel();
            lblheader = new Label();
            PagePanel = new Panel();
            pnlTelephony = new Panel();
            pnlUserMode = new Panel();
            Label9 = new Label();
            Panel1 = new Panel();
            setDeviceMode2 = new RadioButton();
            setDeviceMode1 = new RadioButton();
            Label20 = new Label();
            pnlOperator = new Panel();
            setKbLayout = new ComboBox();
            setKbActive = new ComboBox();
            Label74 = new Label();
            Label73 = new Label();
            Label72 = new Label();
            setRingingExts = new TextBox();
            Label66 = new Label();
            Label64 = new Label();
            Label65 = new Label();
            pnlDevUC = new Panel();
            pnlEmailDdi = new Panel();
            setSurnameWarn = new Label();
            Label125 = new Label();
            setSurname = new TextBox();
            setForenameWarn = new Label();
            Label115 = new Label();
            setForename = new TextBox();
            setDdiWarn = new Label();
            Label98 = new Label();
            setDdi = new TextBox();
            setEmailWarn = new Label();
            Label95 = new Label();
            Label96 = new Label();
            setEmail = new TextBox();
            pnlPassword = new Panel();
            setDevicePassword = new TextBox();
            Label86 = new Label();
            setSoftphone = new CheckBox();
            setDeviceAddress = new TextBox();
            Label30 = new Label();
            setServerDetect = new Button();
            setServer = new TextBox();
            Label4 = new Label();
            Label5 = new Label();
            pnlLogin = new Panel();
            Panel2 = new Panel();
            setUserMode3 = new RadioButton();
            setUserMode2 = new RadioButton();
            TableLayoutPanel1 = new TableLayoutPanel();
            Label10 = new Label();
            setUserPassword = new TextBox();
            setUserName = new TextBox();
            Label7 = new Label();
            setUserMode1 = new RadioButton();
            Label8 = new Label();
            Label11 = new Label();
            pnldevOther = new Panel();
            pnlAudio = new Panel();
            GroupBox2 = new GroupBox();
            LstCodecs = new CheckedListBox();
            GroupBox1 = new GroupBox();
            cmbNR = new ComboBox();
            cmbAGC = new ComboBox();
            cmbEcho = new ComboBox();
            Label38 = new Label();
            Label88 = new Label();
            Label89 = new Label();
            Panel13 = new Panel();
            setNetwork = new ComboBox();
            Label114 = new Label();
            btnCamera = new Button();
            setCamera = new TextBox();
            Label94 = new Label();
            btnRinger = new Button();
            btnSpeaker = new Button();
            btnMicrophone = new Button();
            setRinger = new TextBox();
            setSpeaker = new TextBox();
            setMicrophone = new TextBox();
            Label93 = new Label();
            Label91 = new Label();
            Label92 = new Label();
            Label90 = new Label();
            pnlAvailability = new Panel();
            pnlAvailability2 = new Panel();
            Label108 = new Label();
            grdAvailability = new DataGridView();
            DataGridViewImageColumn9 = new DataGridViewImageColumn();
            colAvailableState = new DataGridViewTextBoxColumn();
            colAvailableEnter = new DataGridViewTextBoxColumn();
            colButtonEnter = new DataGridViewButtonColumn();
            colAvailableExit = new DataGridViewTextBoxColumn();
            colButtonExit = new DataGridViewButtonColumn();
            pnlAvailOptions = new Panel();
            pnlHandset = new Panel();
            Label119 = new Label();
            setPbxAvailability = new CheckBox();
            Label120 = new Label();
            Label121 = new Label();
            pnlBusylight = new Panel();
            lBusyLight = new Label();
            Label104 = new Label();
            Label100 = new Label();
            Label101 = new Label();
            pnlLync = new Panel();
            Label102 = new Label();
            SetLyncExperimental = new CheckBox();
            setLync = new CheckBox();
            Label24 = new Label();
            Label63 = new Label();
            pnlTriggers = new Panel();
            pnlTriggers2 = new Panel();
            pnlOfficePresence = new Panel();
            Label122 = new Label();
            setOfficePresence = new CheckBox();
            Label123 = new Label();
            Label124 = new Label();
            pnlCalendar = new Panel();
            setCalendarSubject = new CheckBox();
            picCalendar = new Label();
            setCalendarAvailability = new CheckBox();
            lCalendar = new Label();
            Label129 = new Label();
            Panel16 = new Panel();
            setLockedState = new ComboBox();
            picLocked = new Label();
            lLocked = new Label();
            Label116 = new Label();
            Label118 = new Label();
            Panel15 = new Panel();
            setInactivityTime = new ComboBox();
            Label117 = new Label();
            picInactivity = new Label();
            lInactivity = new Label();
            Label113 = new Label();
            pnlMeeting = new Panel();
            setMeetingState = new ComboBox();
            picMeeting = new Label();
            setMeetingDetect = new CheckBox();
            lMeeting = new Label();
            Label99 = new Label();
            lsetMeetingState = new Label();
            pnlCommPilot = new Panel();
            Panel9 = new Panel();
            Label97 = new Label();
            pnlInterface = new Panel();
            pnlInterfacePhone = new Panel();
            setHomePageTasks = new CheckBox();
            setHomePageAppointments = new CheckBox();
            Label103 = new Label();
            btnHomePagePhotos = new Button();
            setHomePagePhotos = new TextBox();
            Label110 = new Label();
            pnlInterface2 = new Panel();
            TableLayoutPanel3 = new TableLayoutPanel();
            btnClearHistory = new Button();
            btnClearRecent = new Button();
            btnClearHints = new Button();
            Label75 = new Label();
            Label80 = new Label();
            setHotKeyHold = new ComboBox();
            setHotKeyHangup = new ComboBox();
            setHotKeyAnswer = new ComboBox();
            Label78 = new Label();
            setHotKeyDial = new ComboBox();
            Label77 = new Label();
            Label34 = new Label();
            Label35 = new Label();
            lsetHotKeyAnswer = new Label();
            Label81 = new Label();
            cmbMode = new ComboBox();
            lMode = new Label();
            cmbLanguage = new ComboBox();
            setSysStartup = new CheckBox();
            lcmbLanguage = new Label();
            Label13 = new Label();
            pnlPreview = new Panel();
            Label17 = new Label();
            setPreviewMsg = new CheckBox();
            Label37 = new Label();
            setPreviewCall = new CheckBox();
            pnlMobility = new Panel();
            Panel8 = new Panel();
            mobEnable2 = new CheckBox();
            Label67 = new Label();
            mobDevice2 = new TextBox();
            Label68 = new Label();
            Label69 = new Label();
            Panel12 = new Panel();
            pnlPassword2 = new Panel();
            mobPassword = new TextBox();
            Label87 = new Label();
            Label70 = new Label();
            mobSoftphone = new CheckBox();
            mobEnable = new CheckBox();
            mobDevice = new TextBox();
            Label71 = new Label();
            pnlLog = new Panel();
            logSIP = new Button();
            Label29 = new Label();
            logDevices = new DataGridView();
            Column19 = new DataGridViewImageColumn();
            Column20 = new DataGridViewTextBoxColumn();
            Column21 = new DataGridViewTextBoxColumn();
            Column22 = new DataGridViewTextBoxColumn();
            logCopy = new Button();
            logGrid = new DataGridView();
            Column15 = new DataGridViewImageColumn();
            Column16 = new DataGridViewTextBoxColumn();
            Column17 = new DataGridViewTextBoxColumn();
            Column18 = new DataGridViewTextBoxColumn();
            pnlEvents = new Panel();
            Label105 = new Label();
            pnlEventsMessage = new Panel();
            Label36 = new Label();
            btnMessagePlay = new Button();
            btnMessageLoad = new Button();
            setMessageSound = new TextBox();
            Label58 = new Label();
            pnlEventsCall = new Panel();
            Label15 = new Label();
            Label76 = new Label();
            Label40 = new Label();
            setRingingSound = new TextBox();
            btnRingingLoad = new Button();
            Label41 = new Label();
            setWaitingSound = new TextBox();
            btnWaitingLoad = new Button();
            setSoundMute = new CheckBox();
            btnRingingPlay = new Button();
            btnWaitingPlay = new Button();
            pnlEvents2 = new Panel();
            setEventExport = new Button();
            Label48 = new Label();
            Label62 = new Label();
            grdEvents = new DataGridView();
            setEventImport = new Button();
            setEventEdit = new Button();
            setEventDelete = new Button();
            setEventAdd = new Button();
            setRingingAction = new ComboBox();
            setAnswerAction = new ComboBox();
            setOutboundAction = new ComboBox();
            Label6 = new Label();
            Label33 = new Label();
            Label32 = new Label();
            Label14 = new Label();
            pnlRecording = new Panel();
            setRecExport = new Button();
            Label49 = new Label();
            Label50 = new Label();
            setRecResumeDelay = new TextBox();
            Label51 = new Label();
            Label52 = new Label();
            Label53 = new Label();
            Label57 = new Label();
            grdRecording = new DataGridView();
            setRecImport = new Button();
            setRecEdit = new Button();
            setRecDelete = new Button();
            setRecAdd = new Button();
            setRecEnable = new CheckBox();
            setRecMute = new CheckBox();
            dlgExport = new SaveFileDialog();
            dlgImport = new OpenFileDialog();
            pnlVersions = new Panel();
            PrivacyUrl = new LinkLabel();
            btnEula = new Button();
            Panel5 = new Panel();
            lSubversion = new Label();
            lUpdate = new Label();
            btnVerUpdate = new Button();
            verUrl = new LinkLabel();
            lCopyright = new Label();
            AboutLogo_NORTL = new PictureBox();
            lVersion = new Label();
            lProduct = new Label();
            Label42 = new Label();
            Label16 = new Label();
            verCopy = new Button();
            verGrid = new DataGridView();
            DataGridViewTextBoxColumn8 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn9 = new DataGridViewTextBoxColumn();
            DataGridViewImageColumn8 = new DataGridViewImageColumn();
            DataGridViewTextBoxColumn20 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn21 = new DataGridViewTextBoxColumn();
            pnlCRM = new Panel();
            pnlCRMMode = new Panel();
            Label85 = new Label();
            Label84 = new Label();
            setAppFrequency = new TextBox();
            Label83 = new Label();
            setAppCache = new CheckBox();
            Label39 = new Label();
            setAppName = new TextBox();
            LabelAppName = new Label();
            pnlCRMOptions = new Panel();
            pnlCRMTest = new Panel();
            setAppTestResult = new TextBox();
            Label106 = new Label();
            Label25 = new Label();
            setAppTestShow = new Button();
            Label26 = new Label();
            Label109 = new Label();
            setAppTestSearch = new Button();
            setAppTestTel = new TextBox();
            Label112 = new Label();
            Label27 = new Label();
            setAppEnable = new Button();
            Label107 = new Label();
            btnDelete = new Button();
            btnSave = new Button();
            btnCancel = new Button();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn10 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn11 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn12 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn13 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn14 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn15 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn16 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn17 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn18 = new DataGridViewTextBoxColumn();
            btnNotice = new Button();
            pnlCRMInfo = new Panel();
            picCRMInfoStatus = new Label();
            labelCRMInfoClass = new Label();
            label46 = new Label();
            labelCRMInfoMarket = new Label();
            labelCRMInfoApp = new Label();
            labelCRMInfoMfg = new Label();
            labelCRMInfoMarket1 = new Label();
            label43 = new Label();
            labelCRMInfoMfg1 = new Label();
            toolTip1 = new ToolTip(components);
            picCRMInfoDial = new Label();
            picCRMInfoCache = new Label();
            picCRMInfoLive = new Label();
            label45 = new Label();
            label54 = new Label();
            label55 = new Label();
            label56 = new Label();
            Column3 = new DataGridViewImageColumn();
            Column4 = new DataGridViewTextBoxColumn();
            Column5 = new DataGridViewTextBoxColumn();
            Column6 = new DataGridViewTextBoxColumn();
            Column7 = new DataGridViewTextBoxColumn();
            setAppType = new UCClientUI.Controls.ComboBoxEx();
            Column11 = new DataGridViewImageColumn();
            Column12 = new DataGridViewTextBoxColumn();
            Column13 = new DataGridViewTextBoxColumn();
            Column14 = new DataGridViewTextBoxColumn();
            Column23 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn19 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn22 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn23 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn24 = new DataGridViewTextBoxColumn();
            panelCrmUnlock = new Panel();
            labelHighlightCrmUnlockTip = new UCClientUI.Controls.LabelHighlight();
            buttonCrmUnlock = new Button();
            textBoxCrmUnlock = new TextBox();
            label12 = new Label();
            lblHelp = new Label();
            buttonOfflineUnlock = new Button();
            textBoxOfflineUnlock = new TextBox();
            labelOfflineUnlock = new Label();
            pnlDialing = new Panel();
            setDialAdvanced = new Button();
            setDialFocus = new CheckBox();
            setDialAppExport = new Button();
            Label1 = new Label();
            setDialValidStart = new TextBox();
            Label2 = new Label();
            setDialValidMax = new TextBox();
            Label3 = new Label();
            setDialValidMin = new TextBox();
            Label22 = new Label();
            Label23 = new Label();
            Label21 = new Label();
            Label18 = new Label();
            Label19 = new Label();
            setDialWebLink = new CheckBox();
            setDialApp = new CheckBox();
            setDialAppImport = new Button();
            setDialAppEdit = new Button();
            setDialAppDelete = new Button();
            setDialAppAdd = new Button();
            setDialClipboard = new CheckBox();
            btnDialHelper = new Button();
            grdDialing = new DataGridView();
            Column10 = new DataGridViewImageColumn();
            Column2 = new DataGridViewTextBoxColumn();
            Column1 = new DataGridViewTextBoxColumn();
            Column8 = new DataGridViewTextBoxColumn();
            Column9 = new DataGridViewTextBoxColumn();
            baseFormCaptionLabel1 = new BaseFormCaptionLabel();
            label28 = new Label();
            picCRMInfoActivity = new Label();
            setAppActivityCreate = new CheckBox();
            setAppActivityShow = new CheckBox();
            pnlInterfaceToolbar = new Panel();
            setToolbarStartup = new CheckBox();
            label31 = new Label();
            setAcdTel = new CheckBox();
            setShortDdi = new CheckBox();
            setFullTel = new CheckBox();
            setPopDdi = new CheckBox();
            label44 = new Label();
            pnlInterfaceAdvanced = new Panel();
            label47 = new Label();
            dataGridViewTextBoxColumn25 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn26 = new DataGridViewTextBoxColumn();
            VerGridCol0 = new DataGridViewImageColumn();
            VerGridCol1 = new DataGridViewTextBoxColumn();
            VerGridCol2 = new DataGridViewTextBoxColumn();
            VerGridCol3 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn7 = new DataGridViewTextBoxColumn();
            setToolbarTopmost = new CheckBox();
            pnlInterfacePresence = new Panel();
            setPresenceTopmost = new CheckBox();
            label59 = new Label();
            label60 = new Label();
            setPreviewHideDelay = new ComboBox();
            ((System.ComponentModel.ISupportInitialize)(SplitContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grdAvailability)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(logDevices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(logGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grdEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grdRecording)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(AboutLogo_NORTL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(verGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grdDialing)).BeginInit();
            SplitContainer1.Panel1.SuspendLayout();
            SplitContainer1.Panel2.SuspendLayout();
            SplitContainer1.SuspendLayout();
            NavPanel.SuspendLayout();
            PagePanel.SuspendLayout();
            pnlTelephony.SuspendLayout();
            pnlMobility.SuspendLayout();
            pnlAudio.SuspendLayout();
            pnlInterface.SuspendLayout();
            pnlDialing.SuspendLayout();
            pnlTriggers.SuspendLayout();
            pnlAvailability.SuspendLayout();
            pnlEvents.SuspendLayout();
            pnlRecording.SuspendLayout();
            pnlCRM.SuspendLayout();
            pnlVersions.SuspendLayout();
            pnlLog.SuspendLayout();
            pnlDevUC.SuspendLayout();
            pnldevOther.SuspendLayout();
            pnlUserMode.SuspendLayout();
            pnlOperator.SuspendLayout();
            pnlPassword.SuspendLayout();
            pnlEmailDdi.SuspendLayout();
            pnlLogin.SuspendLayout();
            Panel2.SuspendLayout();
            TableLayoutPanel1.SuspendLayout();
            Panel1.SuspendLayout();
            Panel12.SuspendLayout();
            pnlPassword2.SuspendLayout();
            Panel8.SuspendLayout();
            Panel13.SuspendLayout();
            GroupBox1.SuspendLayout();
            GroupBox2.SuspendLayout();
            pnlPreview.SuspendLayout();
            pnlInterfacePhone.SuspendLayout();
            pnlInterfaceToolbar.SuspendLayout();
            pnlInterface2.SuspendLayout();
            TableLayoutPanel3.SuspendLayout();
            pnlInterfacePresence.SuspendLayout();
            pnlInterfaceAdvanced.SuspendLayout();
            pnlTriggers2.SuspendLayout();
            pnlOfficePresence.SuspendLayout();
            pnlCalendar.SuspendLayout();
            Panel16.SuspendLayout();
            Panel15.SuspendLayout();
            pnlMeeting.SuspendLayout();
            pnlCommPilot.SuspendLayout();
            Panel9.SuspendLayout();
            pnlAvailOptions.SuspendLayout();
            pnlHandset.SuspendLayout();
            pnlLync.SuspendLayout();
            pnlBusylight.SuspendLayout();
            pnlAvailability2.SuspendLayout();
            pnlEventsMessage.SuspendLayout();
            pnlEventsCall.SuspendLayout();
            pnlEvents2.SuspendLayout();
            pnlCRMInfo.SuspendLayout();
            panelCrmUnlock.SuspendLayout();
            pnlCRMOptions.SuspendLayout();
            pnlCRMMode.SuspendLayout();
            pnlCRMTest.SuspendLayout();
            Panel5.SuspendLayout();
            SuspendLayout();
            // SplitContainer1
            SplitContainer1.Dock = DockStyle.Fill;
            SplitContainer1.FixedPanel = FixedPanel.Panel1;
            SplitContainer1.Location = new Point(0, 0);
            SplitContainer1.Name = "SplitContainer1";
            SplitContainer1.Panel1.BackColor = Color.FromArgb(38, 38, 38);
            SplitContainer1.Panel1.Controls.Add(NavPanel);
            SplitContainer1.Panel1.Controls.Add(baseFormCaptionLabel1);
            SplitContainer1.Panel2.BackColor = Color.White;
            SplitContainer1.Panel2.Controls.Add(btnCancel);
            SplitContainer1.Panel2.Controls.Add(btnSave);
            SplitContainer1.Panel2.Controls.Add(btnDelete);
            SplitContainer1.Panel2.Controls.Add(lblHelp);
            SplitContainer1.Panel2.Controls.Add(PagePanel);
            SplitContainer1.Panel2.Controls.Add(lblheader);
            SplitContainer1.Size = new Size(884, 641);
            SplitContainer1.SplitterDistance = 200;
            SplitContainer1.TabIndex = 0;
            SplitContainer1.SplitterMoved += new SplitterEventHandler(SplitContainer1_SplitterMoved);
            // NavPanel
            NavPanel.AutoScroll = true;
            NavPanel.Dock = DockStyle.Fill;
            NavPanel.Location = new Point(0, 8);
            NavPanel.Name = "NavPanel";
            NavPanel.Size = new Size(200, 633);
            NavPanel.TabIndex = 0;
            NavPanel.Resize += new System.EventHandler(NavPanel_Resize);
            // baseFormCaptionLabel1
            baseFormCaptionLabel1.Dock = DockStyle.Top;
            baseFormCaptionLabel1.Location = new Point(0, 0);
            baseFormCaptionLabel1.Name = "baseFormCaptionLabel1";
            baseFormCaptionLabel1.Size = new Size(200, 8);
            baseFormCaptionLabel1.TabIndex = 1;
            // lblheader
            lblheader.Dock = DockStyle.Top;
            lblheader.Font = new Font("Segoe UI", 14F);
            lblheader.Location = new Point(0, 0);
            lblheader.Name = "lblheader";
            lblheader.Padding = new Padding(10, 8, 0, 0);
            lblheader.Size = new Size(680, 40);
            lblheader.TabIndex = 0;
            // PagePanel
            PagePanel.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            PagePanel.Controls.Add(pnlTelephony);
            PagePanel.Controls.Add(pnlMobility);
            PagePanel.Controls.Add(pnlAudio);
            PagePanel.Controls.Add(pnlInterface);
            PagePanel.Controls.Add(pnlDialing);
            PagePanel.Controls.Add(pnlTriggers);
            PagePanel.Controls.Add(pnlAvailability);
            PagePanel.Controls.Add(pnlEvents);
            PagePanel.Controls.Add(pnlRecording);
            PagePanel.Controls.Add(pnlCRM);
            PagePanel.Controls.Add(pnlVersions);
            PagePanel.Controls.Add(pnlLog);
            PagePanel.Location = new Point(0, 40);
            PagePanel.Name = "PagePanel";
            PagePanel.Size = new Size(680, 550);
            PagePanel.TabIndex = 1;
            // lblHelp
            lblHelp.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            lblHelp.AutoSize = true;
            lblHelp.Location = new Point(12, 604);
            lblHelp.Name = "lblHelp";
            lblHelp.Size = new Size(40, 15);
            lblHelp.TabIndex = 2;
            lblHelp.Text = "Help";
            lblHelp.Click += lblHelp_Click;
            // btnDelete
            btnDelete.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            btnDelete.Location = new Point(364, 597);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(96, 29);
            btnDelete.TabIndex = 3;
            btnDelete.Text = "&Delete";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Visible = false;
            // btnSave
            btnSave.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            btnSave.ImageAlign = ContentAlignment.MiddleLeft;
            btnSave.Location = new Point(466, 597);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(100, 29);
            btnSave.TabIndex = 4;
            btnSave.Text = "&Save";
            btnSave.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnSave.UseVisualStyleBackColor = true;
            // btnCancel
            btnCancel.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            btnCancel.Location = new Point(572, 597);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 29);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Cancel";
            btnCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnCancel.UseVisualStyleBackColor = true;
            // pnlTelephony
            pnlTelephony.AutoScroll = true;
            pnlTelephony.Controls.Add(pnlOperator);
            pnlTelephony.Controls.Add(pnlUserMode);
            pnlTelephony.Controls.Add(pnldevOther);
            pnlTelephony.Controls.Add(pnlDevUC);
            pnlTelephony.Dock = DockStyle.Fill;
            pnlTelephony.Location = new Point(0, 0);
            pnlTelephony.Name = "pnlTelephony";
            pnlTelephony.Size = new Size(680, 550);
            pnlTelephony.TabIndex = 0;
            // pnlMobility
            pnlMobility.AutoScroll = true;
            pnlMobility.Controls.Add(Panel8);
            pnlMobility.Controls.Add(Panel12);
            pnlMobility.Dock = DockStyle.Fill;
            pnlMobility.Location = new Point(0, 0);
            pnlMobility.Name = "pnlMobility";
            pnlMobility.Size = new Size(680, 550);
            pnlMobility.TabIndex = 1;
            // pnlAudio
            pnlAudio.AutoScroll = true;
            pnlAudio.Controls.Add(GroupBox2);
            pnlAudio.Controls.Add(GroupBox1);
            pnlAudio.Controls.Add(Panel13);
            pnlAudio.Controls.Add(btnCamera);
            pnlAudio.Controls.Add(setCamera);
            pnlAudio.Controls.Add(Label94);
            pnlAudio.Controls.Add(btnRinger);
            pnlAudio.Controls.Add(setRinger);
            pnlAudio.Controls.Add(Label93);
            pnlAudio.Controls.Add(btnSpeaker);
            pnlAudio.Controls.Add(setSpeaker);
            pnlAudio.Controls.Add(Label92);
            pnlAudio.Controls.Add(btnMicrophone);
            pnlAudio.Controls.Add(setMicrophone);
            pnlAudio.Controls.Add(Label91);
            pnlAudio.Controls.Add(Label90);
            pnlAudio.Dock = DockStyle.Fill;
            pnlAudio.Location = new Point(0, 0);
            pnlAudio.Name = "pnlAudio";
            pnlAudio.Size = new Size(680, 550);
            pnlAudio.TabIndex = 2;
            // pnlInterface
            pnlInterface.AutoScroll = true;
            pnlInterface.Controls.Add(pnlInterfaceAdvanced);
            pnlInterface.Controls.Add(pnlInterfacePresence);
            pnlInterface.Controls.Add(pnlInterface2);
            pnlInterface.Controls.Add(pnlInterfaceToolbar);
            pnlInterface.Controls.Add(pnlInterfacePhone);
            pnlInterface.Controls.Add(pnlPreview);
            pnlInterface.Controls.Add(setSysStartup);
            pnlInterface.Controls.Add(cmbMode);
            pnlInterface.Controls.Add(lMode);
            pnlInterface.Controls.Add(cmbLanguage);
            pnlInterface.Controls.Add(lcmbLanguage);
            pnlInterface.Controls.Add(Label13);
            pnlInterface.Dock = DockStyle.Fill;
            pnlInterface.Location = new Point(0, 0);
            pnlInterface.Name = "pnlInterface";
            pnlInterface.Size = new Size(680, 550);
            pnlInterface.TabIndex = 3;
            // pnlDialing
            pnlDialing.AutoScroll = true;
            pnlDialing.Controls.Add(setDialValidStart);
            pnlDialing.Controls.Add(Label1);
            pnlDialing.Controls.Add(Label23);
            pnlDialing.Controls.Add(setDialValidMax);
            pnlDialing.Controls.Add(Label2);
            pnlDialing.Controls.Add(Label22);
            pnlDialing.Controls.Add(setDialValidMin);
            pnlDialing.Controls.Add(Label3);
            pnlDialing.Controls.Add(Label21);
            pnlDialing.Controls.Add(Label19);
            pnlDialing.Controls.Add(setDialAdvanced);
            pnlDialing.Controls.Add(setDialAppExport);
            pnlDialing.Controls.Add(setDialAppImport);
            pnlDialing.Controls.Add(setDialAppDelete);
            pnlDialing.Controls.Add(setDialAppEdit);
            pnlDialing.Controls.Add(setDialAppAdd);
            pnlDialing.Controls.Add(grdDialing);
            pnlDialing.Controls.Add(setDialApp);
            pnlDialing.Controls.Add(setDialFocus);
            pnlDialing.Controls.Add(btnDialHelper);
            pnlDialing.Controls.Add(setDialWebLink);
            pnlDialing.Controls.Add(setDialClipboard);
            pnlDialing.Controls.Add(Label18);
            pnlDialing.Dock = DockStyle.Fill;
            pnlDialing.Location = new Point(0, 0);
            pnlDialing.Name = "pnlDialing";
            pnlDialing.Size = new Size(680, 550);
            pnlDialing.TabIndex = 4;
            // pnlTriggers
            pnlTriggers.AutoScroll = true;
            pnlTriggers.Controls.Add(pnlTriggers2);
            pnlTriggers.Dock = DockStyle.Fill;
            pnlTriggers.Location = new Point(0, 0);
            pnlTriggers.Name = "pnlTriggers";
            pnlTriggers.Size = new Size(680, 550);
            pnlTriggers.TabIndex = 5;
            // pnlAvailability
            pnlAvailability.AutoScroll = true;
            pnlAvailability.Controls.Add(pnlAvailability2);
            pnlAvailability.Controls.Add(pnlAvailOptions);
            pnlAvailability.Dock = DockStyle.Fill;
            pnlAvailability.Location = new Point(0, 0);
            pnlAvailability.Name = "pnlAvailability";
            pnlAvailability.Size = new Size(680, 550);
            pnlAvailability.TabIndex = 6;
            // pnlEvents
            pnlEvents.AutoScroll = true;
            pnlEvents.Controls.Add(pnlEvents2);
            pnlEvents.Controls.Add(pnlEventsCall);
            pnlEvents.Controls.Add(pnlEventsMessage);
            pnlEvents.Controls.Add(Label105);
            pnlEvents.Dock = DockStyle.Fill;
            pnlEvents.Location = new Point(0, 0);
            pnlEvents.Name = "pnlEvents";
            pnlEvents.Size = new Size(680, 550);
            pnlEvents.TabIndex = 7;
            // pnlRecording
            pnlRecording.AutoScroll = true;
            pnlRecording.Controls.Add(Label52);
            pnlRecording.Controls.Add(setRecResumeDelay);
            pnlRecording.Controls.Add(Label51);
            pnlRecording.Controls.Add(Label57);
            pnlRecording.Controls.Add(Label53);
            pnlRecording.Controls.Add(setRecExport);
            pnlRecording.Controls.Add(setRecImport);
            pnlRecording.Controls.Add(setRecDelete);
            pnlRecording.Controls.Add(setRecEdit);
            pnlRecording.Controls.Add(setRecAdd);
            pnlRecording.Controls.Add(grdRecording);
            pnlRecording.Controls.Add(setRecMute);
            pnlRecording.Controls.Add(setRecEnable);
            pnlRecording.Controls.Add(Label50);
            pnlRecording.Controls.Add(Label49);
            pnlRecording.Dock = DockStyle.Fill;
            pnlRecording.Location = new Point(0, 0);
            pnlRecording.Name = "pnlRecording";
            pnlRecording.Size = new Size(680, 550);
            pnlRecording.TabIndex = 8;
            // pnlCRM
            pnlCRM.AutoScroll = true;
            pnlCRM.Controls.Add(pnlCRMTest);
            pnlCRM.Controls.Add(pnlCRMMode);
            pnlCRM.Controls.Add(pnlCRMOptions);
            pnlCRM.Controls.Add(panelCrmUnlock);
            pnlCRM.Controls.Add(pnlCRMInfo);
            pnlCRM.Controls.Add(setAppEnable);
            pnlCRM.Controls.Add(setAppType);
            pnlCRM.Controls.Add(Label107);
            pnlCRM.Dock = DockStyle.Fill;
            pnlCRM.Location = new Point(0, 0);
            pnlCRM.Name = "pnlCRM";
            pnlCRM.Size = new Size(680, 550);
            pnlCRM.TabIndex = 9;
            // pnlVersions
            pnlVersions.AutoScroll = true;
            pnlVersions.Controls.Add(PrivacyUrl);
            pnlVersions.Controls.Add(btnNotice);
            pnlVersions.Controls.Add(btnEula);
            pnlVersions.Controls.Add(verCopy);
            pnlVersions.Controls.Add(verGrid);
            pnlVersions.Controls.Add(Label16);
            pnlVersions.Controls.Add(Label42);
            pnlVersions.Controls.Add(Panel5);
            pnlVersions.Dock = DockStyle.Fill;
            pnlVersions.Location = new Point(0, 0);
            pnlVersions.Name = "pnlVersions";
            pnlVersions.Size = new Size(680, 550);
            pnlVersions.TabIndex = 10;
            // pnlLog
            pnlLog.AutoScroll = true;
            pnlLog.Controls.Add(logSIP);
            pnlLog.Controls.Add(logCopy);
            pnlLog.Controls.Add(logGrid);
            pnlLog.Controls.Add(logDevices);
            pnlLog.Controls.Add(Label29);
            pnlLog.Dock = DockStyle.Fill;
            pnlLog.Location = new Point(0, 0);
            pnlLog.Name = "pnlLog";
            pnlLog.Size = new Size(680, 550);
            pnlLog.TabIndex = 11;
            // pnlDevUC
            pnlDevUC.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            pnlDevUC.Controls.Add(pnlLogin);
            pnlDevUC.Controls.Add(pnlEmailDdi);
            pnlDevUC.Controls.Add(pnlPassword);
            pnlDevUC.Controls.Add(setSoftphone);
            pnlDevUC.Controls.Add(setDeviceAddress);
            pnlDevUC.Controls.Add(Label30);
            pnlDevUC.Controls.Add(setServerDetect);
            pnlDevUC.Controls.Add(setServer);
            pnlDevUC.Controls.Add(Label4);
            pnlDevUC.Controls.Add(Label5);
            pnlDevUC.Location = new Point(0, 0);
            pnlDevUC.Name = "pnlDevUC";
            pnlDevUC.Size = new Size(650, 290);
            pnlDevUC.TabIndex = 0;
            // pnldevOther
            pnldevOther.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            pnldevOther.Location = new Point(0, 0);
            pnldevOther.Name = "pnldevOther";
            pnldevOther.Size = new Size(650, 100);
            pnldevOther.TabIndex = 1;
            pnldevOther.Visible = false;
            // pnlUserMode
            pnlUserMode.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            pnlUserMode.Controls.Add(Panel1);
            pnlUserMode.Controls.Add(Label20);
            pnlUserMode.Controls.Add(Label9);
            pnlUserMode.Location = new Point(0, 295);
            pnlUserMode.Name = "pnlUserMode";
            pnlUserMode.Size = new Size(650, 95);
            pnlUserMode.TabIndex = 2;
            // pnlOperator
            pnlOperator.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            pnlOperator.Controls.Add(Label66);
            pnlOperator.Controls.Add(setRingingExts);
            pnlOperator.Controls.Add(Label65);
            pnlOperator.Controls.Add(setKbLayout);
            pnlOperator.Controls.Add(Label74);
            pnlOperator.Controls.Add(setKbActive);
            pnlOperator.Controls.Add(Label73);
            pnlOperator.Controls.Add(Label64);
            pnlOperator.Controls.Add(Label72);
            pnlOperator.Location = new Point(0, 295);
            pnlOperator.Name = "pnlOperator";
            pnlOperator.Size = new Size(650, 160);
            pnlOperator.TabIndex = 3;
            pnlOperator.Visible = false;
            // Label5
            Label5.AutoSize = true;
            Label5.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label5.Location = new Point(10, 8);
            Label5.Name = "Label5";
            Label5.Size = new Size(120, 17);
            Label5.TabIndex = 0;
            Label5.Text = "Telephone system";
            // Label4
            Label4.AutoSize = true;
            Label4.Location = new Point(20, 40);
            Label4.Name = "Label4";
            Label4.Size = new Size(44, 15);
            Label4.TabIndex = 1;
            Label4.Text = "Server:";
            // setServer
            setServer.Location = new Point(150, 37);
            setServer.Name = "setServer";
            setServer.Size = new Size(250, 23);
            setServer.TabIndex = 2;
            // setServerDetect
            setServerDetect.Location = new Point(410, 36);
            setServerDetect.Name = "setServerDetect";
            setServerDetect.Size = new Size(90, 25);
            setServerDetect.TabIndex = 3;
            setServerDetect.Text = "De&tect";
            setServerDetect.UseVisualStyleBackColor = true;
            // Label30
            Label30.AutoSize = true;
            Label30.Location = new Point(20, 70);
            Label30.Name = "Label30";
            Label30.Size = new Size(60, 15);
            Label30.TabIndex = 4;
            Label30.Text = "Extension:";
            // setDeviceAddress
            setDeviceAddress.Location = new Point(150, 67);
            setDeviceAddress.Name = "setDeviceAddress";
            setDeviceAddress.Size = new Size(250, 23);
            setDeviceAddress.TabIndex = 5;
            // setSoftphone
            setSoftphone.AutoSize = true;
            setSoftphone.Location = new Point(410, 68);
            setSoftphone.Name = "setSoftphone";
            setSoftphone.Size = new Size(80, 19);
            setSoftphone.TabIndex = 6;
            setSoftphone.Text = "Softphone";
            setSoftphone.UseVisualStyleBackColor = true;
            setSoftphone.Visible = false;
            // pnlPassword
            pnlPassword.Controls.Add(setDevicePassword);
            pnlPassword.Controls.Add(Label86);
            pnlPassword.Location = new Point(0, 92);
            pnlPassword.Name = "pnlPassword";
            pnlPassword.Size = new Size(650, 30);
            pnlPassword.TabIndex = 7;
            pnlPassword.Visible = false;
            // Label86
            Label86.AutoSize = true;
            Label86.Location = new Point(20, 6);
            Label86.Name = "Label86";
            Label86.Size = new Size(60, 15);
            Label86.TabIndex = 0;
            Label86.Text = "Password:";
            // setDevicePassword
            setDevicePassword.Location = new Point(150, 3);
            setDevicePassword.Name = "setDevicePassword";
            setDevicePassword.Size = new Size(250, 23);
            setDevicePassword.TabIndex = 1;
            setDevicePassword.UseSystemPasswordChar = true;
            // pnlEmailDdi
            pnlEmailDdi.Controls.Add(setDdiWarn);
            pnlEmailDdi.Controls.Add(setDdi);
            pnlEmailDdi.Controls.Add(Label98);
            pnlEmailDdi.Controls.Add(setEmailWarn);
            pnlEmailDdi.Controls.Add(setEmail);
            pnlEmailDdi.Controls.Add(Label95);
            pnlEmailDdi.Controls.Add(setSurnameWarn);
            pnlEmailDdi.Controls.Add(setSurname);
            pnlEmailDdi.Controls.Add(Label125);
            pnlEmailDdi.Controls.Add(setForenameWarn);
            pnlEmailDdi.Controls.Add(setForename);
            pnlEmailDdi.Controls.Add(Label115);
            pnlEmailDdi.Controls.Add(Label96);
            pnlEmailDdi.Location = new Point(0, 125);
            pnlEmailDdi.Name = "pnlEmailDdi";
            pnlEmailDdi.Size = new Size(650, 145);
            pnlEmailDdi.TabIndex = 8;
            pnlEmailDdi.Visible = false;
            // Label96
            Label96.AutoSize = true;
            Label96.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label96.Location = new Point(10, 5);
            Label96.Name = "Label96";
            Label96.Size = new Size(90, 17);
            Label96.TabIndex = 0;
            Label96.Text = "Your details";
            // Label115
            Label115.AutoSize = true;
            Label115.Location = new Point(20, 32);
            Label115.Name = "Label115";
            Label115.Size = new Size(62, 15);
            Label115.TabIndex = 1;
            Label115.Text = "Forename:";
            // setForename
            setForename.Location = new Point(150, 29);
            setForename.Name = "setForename";
            setForename.Size = new Size(250, 23);
            setForename.TabIndex = 2;
            // setForenameWarn
            setForenameWarn.AutoSize = true;
            setForenameWarn.ForeColor = Color.Red;
            setForenameWarn.Location = new Point(410, 32);
            setForenameWarn.Name = "setForenameWarn";
            setForenameWarn.Size = new Size(60, 15);
            setForenameWarn.TabIndex = 3;
            setForenameWarn.Text = "Required";
            setForenameWarn.Visible = false;
            // Label125
            Label125.AutoSize = true;
            Label125.Location = new Point(20, 60);
            Label125.Name = "Label125";
            Label125.Size = new Size(54, 15);
            Label125.TabIndex = 4;
            Label125.Text = "Surname:";
            // setSurname
            setSurname.Location = new Point(150, 57);
            setSurname.Name = "setSurname";
            setSurname.Size = new Size(250, 23);
            setSurname.TabIndex = 5;
            // setSurnameWarn
            setSurnameWarn.AutoSize = true;
            setSurnameWarn.ForeColor = Color.Red;
            setSurnameWarn.Location = new Point(410, 60);
            setSurnameWarn.Name = "setSurnameWarn";
            setSurnameWarn.Size = new Size(60, 15);
            setSurnameWarn.TabIndex = 6;
            setSurnameWarn.Text = "Required";
            setSurnameWarn.Visible = false;
            // Label95
            Label95.AutoSize = true;
            Label95.Location = new Point(20, 88);
            Label95.Name = "Label95";
            Label95.Size = new Size(44, 15);
            Label95.TabIndex = 7;
            Label95.Text = "E-mail:";
            // setEmail
            setEmail.Location = new Point(150, 85);
            setEmail.Name = "setEmail";
            setEmail.Size = new Size(250, 23);
            setEmail.TabIndex = 8;
            // setEmailWarn
            setEmailWarn.AutoSize = true;
            setEmailWarn.ForeColor = Color.Red;
            setEmailWarn.Location = new Point(410, 88);
            setEmailWarn.Name = "setEmailWarn";
            setEmailWarn.Size = new Size(60, 15);
            setEmailWarn.TabIndex = 9;
            setEmailWarn.Text = "Required";
            setEmailWarn.Visible = false;
            // Label98
            Label98.AutoSize = true;
            Label98.Location = new Point(20, 116);
            Label98.Name = "Label98";
            Label98.Size = new Size(30, 15);
            Label98.TabIndex = 10;
            Label98.Text = "DDI:";
            // setDdi
            setDdi.Location = new Point(150, 113);
            setDdi.Name = "setDdi";
            setDdi.Size = new Size(250, 23);
            setDdi.TabIndex = 11;
            // setDdiWarn
            setDdiWarn.AutoSize = true;
            setDdiWarn.ForeColor = Color.Red;
            setDdiWarn.Location = new Point(410, 116);
            setDdiWarn.Name = "setDdiWarn";
            setDdiWarn.Size = new Size(60, 15);
            setDdiWarn.TabIndex = 12;
            setDdiWarn.Text = "Required";
            setDdiWarn.Visible = false;
            // pnlLogin
            pnlLogin.Controls.Add(Panel2);
            pnlLogin.Controls.Add(Label11);
            pnlLogin.Location = new Point(0, 125);
            pnlLogin.Name = "pnlLogin";
            pnlLogin.Size = new Size(650, 165);
            pnlLogin.TabIndex = 9;
            // Label11
            Label11.AutoSize = true;
            Label11.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label11.Location = new Point(10, 5);
            Label11.Name = "Label11";
            Label11.Size = new Size(40, 17);
            Label11.TabIndex = 0;
            Label11.Text = "Login";
            // Panel2
            Panel2.Controls.Add(Label8);
            Panel2.Controls.Add(setUserMode3);
            Panel2.Controls.Add(TableLayoutPanel1);
            Panel2.Controls.Add(setUserMode2);
            Panel2.Controls.Add(setUserMode1);
            Panel2.Location = new Point(20, 28);
            Panel2.Name = "Panel2";
            Panel2.Size = new Size(620, 135);
            Panel2.TabIndex = 1;
            // setUserMode1
            setUserMode1.Checked = true;
            setUserMode1.AutoSize = true;
            setUserMode1.Location = new Point(0, 0);
            setUserMode1.Name = "setUserMode1";
            setUserMode1.Size = new Size(160, 19);
            setUserMode1.TabIndex = 0;
            setUserMode1.TabStop = true;
            setUserMode1.Text = "&Windows login";
            setUserMode1.UseVisualStyleBackColor = true;
            // setUserMode2
            setUserMode2.AutoSize = true;
            setUserMode2.Location = new Point(0, 24);
            setUserMode2.Name = "setUserMode2";
            setUserMode2.Size = new Size(160, 19);
            setUserMode2.TabIndex = 1;
            setUserMode2.Text = "&User name and password:";
            setUserMode2.UseVisualStyleBackColor = true;
            // TableLayoutPanel1
            TableLayoutPanel1.ColumnCount = 2;
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 270F));
            TableLayoutPanel1.Controls.Add(setUserName, 1, 0);
            TableLayoutPanel1.Controls.Add(setUserPassword, 1, 1);
            TableLayoutPanel1.Controls.Add(Label10, 0, 1);
            TableLayoutPanel1.Controls.Add(Label7, 0, 0);
            TableLayoutPanel1.Location = new Point(20, 48);
            TableLayoutPanel1.Name = "TableLayoutPanel1";
            TableLayoutPanel1.RowCount = 2;
            TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            TableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            TableLayoutPanel1.Size = new Size(380, 58);
            TableLayoutPanel1.TabIndex = 2;
            // Label7
            Label7.Anchor = ((AnchorStyles)(AnchorStyles.Left));
            Label7.AutoSize = true;
            Label7.Location = new Point(3, 7);
            Label7.Name = "Label7";
            Label7.Size = new Size(65, 15);
            Label7.TabIndex = 0;
            Label7.Text = "User name:";
            // setUserName
            setUserName.Dock = DockStyle.Fill;
            setUserName.Location = new Point(113, 3);
            setUserName.Name = "setUserName";
            setUserName.Size = new Size(264, 23);
            setUserName.TabIndex = 1;
            // Label10
            Label10.Anchor = ((AnchorStyles)(AnchorStyles.Left));
            Label10.AutoSize = true;
            Label10.Location = new Point(3, 36);
            Label10.Name = "Label10";
            Label10.Size = new Size(60, 15);
            Label10.TabIndex = 2;
            Label10.Text = "Password:";
            // setUserPassword
            setUserPassword.Dock = DockStyle.Fill;
            setUserPassword.Location = new Point(113, 32);
            setUserPassword.Name = "setUserPassword";
            setUserPassword.Size = new Size(264, 23);
            setUserPassword.TabIndex = 3;
            setUserPassword.UseSystemPasswordChar = true;
            // setUserMode3
            setUserMode3.AutoSize = true;
            setUserMode3.Location = new Point(0, 110);
            setUserMode3.Name = "setUserMode3";
            setUserMode3.Size = new Size(80, 19);
            setUserMode3.TabIndex = 3;
            setUserMode3.Text = "&No login";
            setUserMode3.UseVisualStyleBackColor = true;
            // Label8
            Label8.AutoSize = true;
            Label8.ForeColor = Color.Gray;
            Label8.Location = new Point(150, 112);
            Label8.Name = "Label8";
            Label8.Size = new Size(300, 15);
            Label8.TabIndex = 4;
            Label8.Text = "'Availability' cannot be used unless the user is logged in.";
            // Label9
            Label9.AutoSize = true;
            Label9.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label9.Location = new Point(10, 5);
            Label9.Name = "Label9";
            Label9.Size = new Size(120, 17);
            Label9.TabIndex = 0;
            Label9.Text = "Settings are stored";
            // Label20
            Label20.BackColor = Color.Silver;
            Label20.Location = new Point(10, 25);
            Label20.Name = "Label20";
            Label20.Size = new Size(630, 1);
            Label20.TabIndex = 1;
            // Panel1
            Panel1.Controls.Add(setDeviceMode1);
            Panel1.Controls.Add(setDeviceMode2);
            Panel1.Location = new Point(20, 32);
            Panel1.Name = "Panel1";
            Panel1.Size = new Size(620, 55);
            Panel1.TabIndex = 2;
            // setDeviceMode2
            setDeviceMode2.AutoSize = true;
            setDeviceMode2.Location = new Point(0, 0);
            setDeviceMode2.Name = "setDeviceMode2";
            setDeviceMode2.Size = new Size(200, 19);
            setDeviceMode2.TabIndex = 0;
            setDeviceMode2.Text = "For this &user only";
            setDeviceMode2.UseVisualStyleBackColor = true;
            // setDeviceMode1
            setDeviceMode1.Checked = true;
            setDeviceMode1.AutoSize = true;
            setDeviceMode1.Location = new Point(0, 26);
            setDeviceMode1.Name = "setDeviceMode1";
            setDeviceMode1.Size = new Size(250, 19);
            setDeviceMode1.TabIndex = 1;
            setDeviceMode1.TabStop = true;
            setDeviceMode1.Text = "For all users of this &computer";
            setDeviceMode1.UseVisualStyleBackColor = true;
            // Label72
            Label72.AutoSize = true;
            Label72.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label72.Location = new Point(10, 5);
            Label72.Name = "Label72";
            Label72.Size = new Size(60, 17);
            Label72.TabIndex = 0;
            Label72.Text = "Operator";
            // Label64
            Label64.BackColor = Color.Silver;
            Label64.Location = new Point(10, 25);
            Label64.Name = "Label64";
            Label64.Size = new Size(630, 1);
            Label64.TabIndex = 1;
            // Label73
            Label73.AutoSize = true;
            Label73.Location = new Point(20, 38);
            Label73.Name = "Label73";
            Label73.Size = new Size(100, 15);
            Label73.TabIndex = 2;
            Label73.Text = "Keyboard active:";
            // setKbActive
            setKbActive.DropDownStyle = ComboBoxStyle.DropDownList;
            setKbActive.FormattingEnabled = true;
            setKbActive.Location = new Point(180, 35);
            setKbActive.Name = "setKbActive";
            setKbActive.Size = new Size(200, 23);
            setKbActive.TabIndex = 3;
            // Label74
            Label74.AutoSize = true;
            Label74.Location = new Point(20, 68);
            Label74.Name = "Label74";
            Label74.Size = new Size(100, 15);
            Label74.TabIndex = 4;
            Label74.Text = "Keyboard layout:";
            // setKbLayout
            setKbLayout.DropDownStyle = ComboBoxStyle.DropDownList;
            setKbLayout.FormattingEnabled = true;
            setKbLayout.Location = new Point(180, 65);
            setKbLayout.Name = "setKbLayout";
            setKbLayout.Size = new Size(200, 23);
            setKbLayout.TabIndex = 5;
            // Label65
            Label65.AutoSize = true;
            Label65.Location = new Point(20, 108);
            Label65.Name = "Label65";
            Label65.Size = new Size(120, 15);
            Label65.TabIndex = 6;
            Label65.Text = "Ringing extensions:";
            // setRingingExts
            setRingingExts.Location = new Point(180, 105);
            setRingingExts.Name = "setRingingExts";
            setRingingExts.Size = new Size(200, 23);
            setRingingExts.TabIndex = 7;
            // Label66
            Label66.AutoSize = true;
            Label66.ForeColor = Color.Gray;
            Label66.Location = new Point(390, 108);
            Label66.Name = "Label66";
            Label66.Size = new Size(150, 15);
            Label66.TabIndex = 8;
            Label66.Text = "(separated by commas)";
            // Panel12
            Panel12.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            Panel12.Controls.Add(pnlPassword2);
            Panel12.Controls.Add(mobSoftphone);
            Panel12.Controls.Add(mobEnable);
            Panel12.Controls.Add(mobDevice);
            Panel12.Controls.Add(Label70);
            Panel12.Controls.Add(Label71);
            Panel12.Location = new Point(0, 0);
            Panel12.Name = "Panel12";
            Panel12.Size = new Size(650, 130);
            Panel12.TabIndex = 0;
            // Label71
            Label71.AutoSize = true;
            Label71.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label71.Location = new Point(10, 8);
            Label71.Name = "Label71";
            Label71.Size = new Size(100, 17);
            Label71.TabIndex = 0;
            Label71.Text = "Second device";
            // Label70
            Label70.AutoSize = true;
            Label70.Location = new Point(20, 38);
            Label70.Name = "Label70";
            Label70.Size = new Size(50, 15);
            Label70.TabIndex = 1;
            Label70.Text = "Number:";
            // mobDevice
            mobDevice.Location = new Point(150, 35);
            mobDevice.Name = "mobDevice";
            mobDevice.Size = new Size(250, 23);
            mobDevice.TabIndex = 2;
            // mobEnable
            mobEnable.AutoSize = true;
            mobEnable.Location = new Point(410, 37);
            mobEnable.Name = "mobEnable";
            mobEnable.Size = new Size(70, 19);
            mobEnable.TabIndex = 3;
            mobEnable.Text = "&Enabled";
            mobEnable.UseVisualStyleBackColor = true;
            // mobSoftphone
            mobSoftphone.AutoSize = true;
            mobSoftphone.Location = new Point(490, 37);
            mobSoftphone.Name = "mobSoftphone";
            mobSoftphone.Size = new Size(80, 19);
            mobSoftphone.TabIndex = 4;
            mobSoftphone.Text = "&Softphone";
            mobSoftphone.UseVisualStyleBackColor = true;
            mobSoftphone.Visible = false;
            // pnlPassword2
            pnlPassword2.Controls.Add(mobPassword);
            pnlPassword2.Controls.Add(Label87);
            pnlPassword2.Location = new Point(0, 62);
            pnlPassword2.Name = "pnlPassword2";
            pnlPassword2.Size = new Size(650, 30);
            pnlPassword2.TabIndex = 5;
            pnlPassword2.Visible = false;
            // Label87
            Label87.AutoSize = true;
            Label87.Location = new Point(20, 6);
            Label87.Name = "Label87";
            Label87.Size = new Size(60, 15);
            Label87.TabIndex = 0;
            Label87.Text = "Password:";
            // mobPassword
            mobPassword.Location = new Point(150, 3);
            mobPassword.Name = "mobPassword";
            mobPassword.Size = new Size(250, 23);
            mobPassword.TabIndex = 1;
            mobPassword.UseSystemPasswordChar = true;
            // Panel8
            Panel8.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            Panel8.Controls.Add(mobEnable2);
            Panel8.Controls.Add(mobDevice2);
            Panel8.Controls.Add(Label67);
            Panel8.Controls.Add(Label68);
            Panel8.Controls.Add(Label69);
            Panel8.Location = new Point(0, 135);
            Panel8.Name = "Panel8";
            Panel8.Size = new Size(650, 80);
            Panel8.TabIndex = 1;
            // Label69
            Label69.AutoSize = true;
            Label69.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label69.Location = new Point(10, 8);
            Label69.Name = "Label69";
            Label69.Size = new Size(100, 17);
            Label69.TabIndex = 0;
            Label69.Text = "Mobile";
            // Label68
            Label68.BackColor = Color.Silver;
            Label68.Location = new Point(10, 28);
            Label68.Name = "Label68";
            Label68.Size = new Size(630, 1);
            Label68.TabIndex = 1;
            // Label67
            Label67.AutoSize = true;
            Label67.Location = new Point(20, 38);
            Label67.Name = "Label67";
            Label67.Size = new Size(95, 15);
            Label67.TabIndex = 2;
            Label67.Text = "Mobile number:";
            // mobDevice2
            mobDevice2.Location = new Point(150, 35);
            mobDevice2.Name = "mobDevice2";
            mobDevice2.Size = new Size(250, 23);
            mobDevice2.TabIndex = 3;
            // mobEnable2
            mobEnable2.AutoSize = true;
            mobEnable2.Location = new Point(410, 37);
            mobEnable2.Name = "mobEnable2";
            mobEnable2.Size = new Size(70, 19);
            mobEnable2.TabIndex = 4;
            mobEnable2.Text = "E&nabled";
            mobEnable2.UseVisualStyleBackColor = true;
            // Label90
            Label90.AutoSize = true;
            Label90.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label90.Location = new Point(10, 8);
            Label90.Name = "Label90";
            Label90.Size = new Size(100, 17);
            Label90.TabIndex = 0;
            Label90.Text = "Audio devices";
            // Label91
            Label91.AutoSize = true;
            Label91.Location = new Point(20, 38);
            Label91.Name = "Label91";
            Label91.Size = new Size(70, 15);
            Label91.TabIndex = 1;
            Label91.Text = "Microphone:";
            // setMicrophone
            setMicrophone.Location = new Point(150, 35);
            setMicrophone.Name = "setMicrophone";
            setMicrophone.Size = new Size(300, 23);
            setMicrophone.TabIndex = 2;
            // btnMicrophone
            btnMicrophone.Location = new Point(460, 34);
            btnMicrophone.Name = "btnMicrophone";
            btnMicrophone.Size = new Size(30, 25);
            btnMicrophone.TabIndex = 3;
            btnMicrophone.Text = "...";
            btnMicrophone.UseVisualStyleBackColor = true;
            // Label92
            Label92.AutoSize = true;
            Label92.Location = new Point(20, 68);
            Label92.Name = "Label92";
            Label92.Size = new Size(50, 15);
            Label92.TabIndex = 4;
            Label92.Text = "Speaker:";
            // setSpeaker
            setSpeaker.Location = new Point(150, 65);
            setSpeaker.Name = "setSpeaker";
            setSpeaker.Size = new Size(300, 23);
            setSpeaker.TabIndex = 5;
            // btnSpeaker
            btnSpeaker.Location = new Point(460, 64);
            btnSpeaker.Name = "btnSpeaker";
            btnSpeaker.Size = new Size(30, 25);
            btnSpeaker.TabIndex = 6;
            btnSpeaker.Text = "...";
            btnSpeaker.UseVisualStyleBackColor = true;
            // Label93
            Label93.AutoSize = true;
            Label93.Location = new Point(20, 98);
            Label93.Name = "Label93";
            Label93.Size = new Size(45, 15);
            Label93.TabIndex = 7;
            Label93.Text = "Ringer:";
            // setRinger
            setRinger.Location = new Point(150, 95);
            setRinger.Name = "setRinger";
            setRinger.Size = new Size(300, 23);
            setRinger.TabIndex = 8;
            // btnRinger
            btnRinger.Location = new Point(460, 94);
            btnRinger.Name = "btnRinger";
            btnRinger.Size = new Size(30, 25);
            btnRinger.TabIndex = 9;
            btnRinger.Text = "...";
            btnRinger.UseVisualStyleBackColor = true;
            // Label94
            Label94.AutoSize = true;
            Label94.Location = new Point(20, 128);
            Label94.Name = "Label94";
            Label94.Size = new Size(50, 15);
            Label94.TabIndex = 10;
            Label94.Text = "Camera:";
            // setCamera
            setCamera.Location = new Point(150, 125);
            setCamera.Name = "setCamera";
            setCamera.Size = new Size(300, 23);
            setCamera.TabIndex = 11;
            // btnCamera
            btnCamera.Location = new Point(460, 124);
            btnCamera.Name = "btnCamera";
            btnCamera.Size = new Size(30, 25);
            btnCamera.TabIndex = 12;
            btnCamera.Text = "...";
            btnCamera.UseVisualStyleBackColor = true;
            // Panel13
            Panel13.Controls.Add(setNetwork);
            Panel13.Controls.Add(Label114);
            Panel13.Location = new Point(0, 155);
            Panel13.Name = "Panel13";
            Panel13.Size = new Size(650, 35);
            Panel13.TabIndex = 13;
            // Label114
            Label114.AutoSize = true;
            Label114.Location = new Point(20, 8);
            Label114.Name = "Label114";
            Label114.Size = new Size(55, 15);
            Label114.TabIndex = 0;
            Label114.Text = "Network:";
            // setNetwork
            setNetwork.DropDownStyle = ComboBoxStyle.DropDownList;
            setNetwork.FormattingEnabled = true;
            setNetwork.Location = new Point(150, 5);
            setNetwork.Name = "setNetwork";
            setNetwork.Size = new Size(300, 23);
            setNetwork.TabIndex = 1;
            // GroupBox1
            GroupBox1.Controls.Add(cmbNR);
            GroupBox1.Controls.Add(Label89);
            GroupBox1.Controls.Add(cmbAGC);
            GroupBox1.Controls.Add(Label88);
            GroupBox1.Controls.Add(cmbEcho);
            GroupBox1.Controls.Add(Label38);
            GroupBox1.Location = new Point(20, 200);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new Size(300, 120);
            GroupBox1.TabIndex = 14;
            GroupBox1.Text = "Audio processing";
            // Label38
            Label38.AutoSize = true;
            Label38.Location = new Point(10, 25);
            Label38.Name = "Label38";
            Label38.Size = new Size(110, 15);
            Label38.TabIndex = 0;
            Label38.Text = "Echo cancellation:";
            // cmbEcho
            cmbEcho.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbEcho.FormattingEnabled = true;
            cmbEcho.Location = new Point(140, 22);
            cmbEcho.Name = "cmbEcho";
            cmbEcho.Size = new Size(145, 23);
            cmbEcho.TabIndex = 1;
            // Label88
            Label88.AutoSize = true;
            Label88.Location = new Point(10, 55);
            Label88.Name = "Label88";
            Label88.Size = new Size(80, 15);
            Label88.TabIndex = 2;
            Label88.Text = "Gain control:";
            // cmbAGC
            cmbAGC.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAGC.FormattingEnabled = true;
            cmbAGC.Location = new Point(140, 52);
            cmbAGC.Name = "cmbAGC";
            cmbAGC.Size = new Size(145, 23);
            cmbAGC.TabIndex = 3;
            // Label89
            Label89.AutoSize = true;
            Label89.Location = new Point(10, 85);
            Label89.Name = "Label89";
            Label89.Size = new Size(100, 15);
            Label89.TabIndex = 4;
            Label89.Text = "Noise reduction:";
            // cmbNR
            cmbNR.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbNR.FormattingEnabled = true;
            cmbNR.Location = new Point(140, 82);
            cmbNR.Name = "cmbNR";
            cmbNR.Size = new Size(145, 23);
            cmbNR.TabIndex = 5;
            // GroupBox2
            GroupBox2.Controls.Add(LstCodecs);
            GroupBox2.Location = new Point(340, 200);
            GroupBox2.Name = "GroupBox2";
            GroupBox2.Size = new Size(200, 120);
            GroupBox2.TabIndex = 15;
            GroupBox2.Text = "Codecs";
            // LstCodecs
            LstCodecs.CheckOnClick = true;
            LstCodecs.FormattingEnabled = true;
            LstCodecs.Location = new Point(10, 20);
            LstCodecs.Name = "LstCodecs";
            LstCodecs.Size = new Size(180, 94);
            LstCodecs.TabIndex = 0;
            // Label13
            Label13.AutoSize = true;
            Label13.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label13.Location = new Point(10, 8);
            Label13.Name = "Label13";
            Label13.Size = new Size(60, 17);
            Label13.TabIndex = 0;
            Label13.Text = "General";
            // lcmbLanguage
            lcmbLanguage.AutoSize = true;
            lcmbLanguage.Location = new Point(20, 38);
            lcmbLanguage.Name = "lcmbLanguage";
            lcmbLanguage.Size = new Size(62, 15);
            lcmbLanguage.TabIndex = 1;
            lcmbLanguage.Text = "&Language:";
            // cmbLanguage
            cmbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbLanguage.FormattingEnabled = true;
            cmbLanguage.Location = new Point(150, 35);
            cmbLanguage.Name = "cmbLanguage";
            cmbLanguage.Size = new Size(250, 23);
            cmbLanguage.TabIndex = 2;
            // lMode
            lMode.AutoSize = true;
            lMode.Location = new Point(20, 68);
            lMode.Name = "lMode";
            lMode.Size = new Size(40, 15);
            lMode.TabIndex = 3;
            lMode.Text = "&Mode:";
            // cmbMode
            cmbMode.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbMode.FormattingEnabled = true;
            cmbMode.Location = new Point(150, 65);
            cmbMode.Name = "cmbMode";
            cmbMode.Size = new Size(250, 23);
            cmbMode.TabIndex = 4;
            // setSysStartup
            setSysStartup.AutoSize = true;
            setSysStartup.Location = new Point(20, 95);
            setSysStartup.Name = "setSysStartup";
            setSysStartup.Size = new Size(300, 19);
            setSysStartup.TabIndex = 5;
            setSysStartup.Text = "Start automatically when Windows starts";
            setSysStartup.UseVisualStyleBackColor = true;
            // pnlPreview
            pnlPreview.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            pnlPreview.Controls.Add(setPreviewHideDelay);
            pnlPreview.Controls.Add(label60);
            pnlPreview.Controls.Add(setPreviewMsg);
            pnlPreview.Controls.Add(setPreviewCall);
            pnlPreview.Controls.Add(Label17);
            pnlPreview.Controls.Add(Label37);
            pnlPreview.Location = new Point(0, 120);
            pnlPreview.Name = "pnlPreview";
            pnlPreview.Size = new Size(650, 110);
            pnlPreview.TabIndex = 6;
            // Label37
            Label37.AutoSize = true;
            Label37.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label37.Location = new Point(10, 5);
            Label37.Name = "Label37";
            Label37.Size = new Size(90, 17);
            Label37.TabIndex = 0;
            Label37.Text = "Call preview";
            // Label17
            Label17.BackColor = Color.Silver;
            Label17.Location = new Point(10, 25);
            Label17.Name = "Label17";
            Label17.Size = new Size(630, 1);
            Label17.TabIndex = 1;
            // setPreviewCall
            setPreviewCall.AutoSize = true;
            setPreviewCall.Location = new Point(20, 32);
            setPreviewCall.Name = "setPreviewCall";
            setPreviewCall.Size = new Size(300, 19);
            setPreviewCall.TabIndex = 2;
            setPreviewCall.Text = "Show a preview window for incoming calls";
            setPreviewCall.UseVisualStyleBackColor = true;
            // setPreviewMsg
            setPreviewMsg.AutoSize = true;
            setPreviewMsg.Location = new Point(20, 55);
            setPreviewMsg.Name = "setPreviewMsg";
            setPreviewMsg.Size = new Size(300, 19);
            setPreviewMsg.TabIndex = 3;
            setPreviewMsg.Text = "Show a preview window for new messages";
            setPreviewMsg.UseVisualStyleBackColor = true;
            // label60
            label60.AutoSize = true;
            label60.Location = new Point(20, 83);
            label60.Name = "label60";
            label60.Size = new Size(140, 15);
            label60.TabIndex = 4;
            label60.Text = "Hide the preview after:";
            // setPreviewHideDelay
            setPreviewHideDelay.DropDownStyle = ComboBoxStyle.DropDownList;
            setPreviewHideDelay.FormattingEnabled = true;
            setPreviewHideDelay.Location = new Point(200, 80);
            setPreviewHideDelay.Name = "setPreviewHideDelay";
            setPreviewHideDelay.Size = new Size(150, 23);
            setPreviewHideDelay.TabIndex = 5;
            // pnlInterfacePhone
            pnlInterfacePhone.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            pnlInterfacePhone.Controls.Add(btnHomePagePhotos);
            pnlInterfacePhone.Controls.Add(setHomePagePhotos);
            pnlInterfacePhone.Controls.Add(Label103);
            pnlInterfacePhone.Controls.Add(setHomePageTasks);
            pnlInterfacePhone.Controls.Add(setHomePageAppointments);
            pnlInterfacePhone.Controls.Add(Label110);
            pnlInterfacePhone.Location = new Point(0, 230);
            pnlInterfacePhone.Name = "pnlInterfacePhone";
            pnlInterfacePhone.Size = new Size(650, 110);
            pnlInterfacePhone.TabIndex = 7;
            pnlInterfacePhone.Visible = false;
            // Label110
            Label110.AutoSize = true;
            Label110.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label110.Location = new Point(10, 5);
            Label110.Name = "Label110";
            Label110.Size = new Size(80, 17);
            Label110.TabIndex = 0;
            Label110.Text = "Home page";
            // setHomePageAppointments
            setHomePageAppointments.AutoSize = true;
            setHomePageAppointments.Location = new Point(20, 30);
            setHomePageAppointments.Name = "setHomePageAppointments";
            setHomePageAppointments.Size = new Size(200, 19);
            setHomePageAppointments.TabIndex = 1;
            setHomePageAppointments.Text = "Show appointments";
            setHomePageAppointments.UseVisualStyleBackColor = true;
            // setHomePageTasks
            setHomePageTasks.AutoSize = true;
            setHomePageTasks.Location = new Point(20, 53);
            setHomePageTasks.Name = "setHomePageTasks";
            setHomePageTasks.Size = new Size(200, 19);
            setHomePageTasks.TabIndex = 2;
            setHomePageTasks.Text = "Show tasks";
            setHomePageTasks.UseVisualStyleBackColor = true;
            // Label103
            Label103.AutoSize = true;
            Label103.Location = new Point(20, 83);
            Label103.Name = "Label103";
            Label103.Size = new Size(90, 15);
            Label103.TabIndex = 3;
            Label103.Text = "Photos folder:";
            // setHomePagePhotos
            setHomePagePhotos.Location = new Point(150, 80);
            setHomePagePhotos.Name = "setHomePagePhotos";
            setHomePagePhotos.Size = new Size(300, 23);
            setHomePagePhotos.TabIndex = 4;
            // btnHomePagePhotos
            btnHomePagePhotos.Location = new Point(460, 79);
            btnHomePagePhotos.Name = "btnHomePagePhotos";
            btnHomePagePhotos.Size = new Size(30, 25);
            btnHomePagePhotos.TabIndex = 5;
            btnHomePagePhotos.Text = "...";
            btnHomePagePhotos.UseVisualStyleBackColor = true;
            // pnlInterfaceToolbar
            pnlInterfaceToolbar.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            pnlInterfaceToolbar.Controls.Add(setToolbarTopmost);
            pnlInterfaceToolbar.Controls.Add(setToolbarStartup);
            pnlInterfaceToolbar.Controls.Add(label31);
            pnlInterfaceToolbar.Location = new Point(0, 230);
            pnlInterfaceToolbar.Name = "pnlInterfaceToolbar";
            pnlInterfaceToolbar.Size = new Size(650, 110);
            pnlInterfaceToolbar.TabIndex = 8;
            pnlInterfaceToolbar.Visible = false;
            // label31
            label31.AutoSize = true;
            label31.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            label31.Location = new Point(10, 5);
            label31.Name = "label31";
            label31.Size = new Size(60, 17);
            label31.TabIndex = 0;
            label31.Text = "Toolbar";
            // setToolbarStartup
            setToolbarStartup.AutoSize = true;
            setToolbarStartup.Location = new Point(20, 30);
            setToolbarStartup.Name = "setToolbarStartup";
            setToolbarStartup.Size = new Size(300, 19);
            setToolbarStartup.TabIndex = 1;
            setToolbarStartup.Text = "Show the toolbar at startup";
            setToolbarStartup.UseVisualStyleBackColor = true;
            // setToolbarTopmost
            setToolbarTopmost.AutoSize = true;
            setToolbarTopmost.Location = new Point(20, 53);
            setToolbarTopmost.Name = "setToolbarTopmost";
            setToolbarTopmost.Size = new Size(300, 19);
            setToolbarTopmost.TabIndex = 2;
            setToolbarTopmost.Text = "Keep the toolbar on top of other windows";
            setToolbarTopmost.UseVisualStyleBackColor = true;
            // pnlInterface2
            pnlInterface2.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            pnlInterface2.Controls.Add(TableLayoutPanel3);
            pnlInterface2.Controls.Add(Label75);
            pnlInterface2.Controls.Add(Label34);
            pnlInterface2.Controls.Add(setHotKeyHold);
            pnlInterface2.Controls.Add(Label80);
            pnlInterface2.Controls.Add(setHotKeyHangup);
            pnlInterface2.Controls.Add(Label78);
            pnlInterface2.Controls.Add(setHotKeyAnswer);
            pnlInterface2.Controls.Add(lsetHotKeyAnswer);
            pnlInterface2.Controls.Add(setHotKeyDial);
            pnlInterface2.Controls.Add(Label77);
            pnlInterface2.Controls.Add(Label35);
            pnlInterface2.Controls.Add(Label81);
            pnlInterface2.Location = new Point(0, 340);
            pnlInterface2.Name = "pnlInterface2";
            pnlInterface2.Size = new Size(650, 215);
            pnlInterface2.TabIndex = 9;
            // Label81
            Label81.AutoSize = true;
            Label81.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label81.Location = new Point(10, 5);
            Label81.Name = "Label81";
            Label81.Size = new Size(60, 17);
            Label81.TabIndex = 0;
            Label81.Text = "Hot keys";
            // Label35
            Label35.BackColor = Color.Silver;
            Label35.Location = new Point(10, 25);
            Label35.Name = "Label35";
            Label35.Size = new Size(630, 1);
            Label35.TabIndex = 1;
            // Label77
            Label77.AutoSize = true;
            Label77.Location = new Point(20, 35);
            Label77.Name = "Label77";
            Label77.Size = new Size(30, 15);
            Label77.TabIndex = 2;
            Label77.Text = "Dial:";
            // setHotKeyDial
            setHotKeyDial.DropDownStyle = ComboBoxStyle.DropDownList;
            setHotKeyDial.FormattingEnabled = true;
            setHotKeyDial.Location = new Point(150, 32);
            setHotKeyDial.Name = "setHotKeyDial";
            setHotKeyDial.Size = new Size(150, 23);
            setHotKeyDial.TabIndex = 3;
            // lsetHotKeyAnswer
            lsetHotKeyAnswer.AutoSize = true;
            lsetHotKeyAnswer.Location = new Point(20, 63);
            lsetHotKeyAnswer.Name = "lsetHotKeyAnswer";
            lsetHotKeyAnswer.Size = new Size(50, 15);
            lsetHotKeyAnswer.TabIndex = 4;
            lsetHotKeyAnswer.Text = "Answer:";
            // setHotKeyAnswer
            setHotKeyAnswer.DropDownStyle = ComboBoxStyle.DropDownList;
            setHotKeyAnswer.FormattingEnabled = true;
            setHotKeyAnswer.Location = new Point(150, 60);
            setHotKeyAnswer.Name = "setHotKeyAnswer";
            setHotKeyAnswer.Size = new Size(150, 23);
            setHotKeyAnswer.TabIndex = 5;
            // Label78
            Label78.AutoSize = true;
            Label78.Location = new Point(20, 91);
            Label78.Name = "Label78";
            Label78.Size = new Size(55, 15);
            Label78.TabIndex = 6;
            Label78.Text = "Hang up:";
            // setHotKeyHangup
            setHotKeyHangup.DropDownStyle = ComboBoxStyle.DropDownList;
            setHotKeyHangup.FormattingEnabled = true;
            setHotKeyHangup.Location = new Point(150, 88);
            setHotKeyHangup.Name = "setHotKeyHangup";
            setHotKeyHangup.Size = new Size(150, 23);
            setHotKeyHangup.TabIndex = 7;
            // Label80
            Label80.AutoSize = true;
            Label80.Location = new Point(20, 119);
            Label80.Name = "Label80";
            Label80.Size = new Size(35, 15);
            Label80.TabIndex = 8;
            Label80.Text = "Hold:";
            // setHotKeyHold
            setHotKeyHold.DropDownStyle = ComboBoxStyle.DropDownList;
            setHotKeyHold.FormattingEnabled = true;
            setHotKeyHold.Location = new Point(150, 116);
            setHotKeyHold.Name = "setHotKeyHold";
            setHotKeyHold.Size = new Size(150, 23);
            setHotKeyHold.TabIndex = 9;
            // Label34
            Label34.AutoSize = true;
            Label34.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label34.Location = new Point(10, 148);
            Label34.Name = "Label34";
            Label34.Size = new Size(60, 17);
            Label34.TabIndex = 10;
            Label34.Text = "History";
            // Label75
            Label75.BackColor = Color.Silver;
            Label75.Location = new Point(10, 168);
            Label75.Name = "Label75";
            Label75.Size = new Size(630, 1);
            Label75.TabIndex = 11;
            // TableLayoutPanel3
            TableLayoutPanel3.ColumnCount = 3;
            TableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33F));
            TableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33F));
            TableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.34F));
            TableLayoutPanel3.Controls.Add(btnClearHistory, 0, 0);
            TableLayoutPanel3.Controls.Add(btnClearRecent, 1, 0);
            TableLayoutPanel3.Controls.Add(btnClearHints, 2, 0);
            TableLayoutPanel3.Location = new Point(20, 175);
            TableLayoutPanel3.Name = "TableLayoutPanel3";
            TableLayoutPanel3.RowCount = 1;
            TableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            TableLayoutPanel3.Size = new Size(480, 35);
            TableLayoutPanel3.TabIndex = 12;
            // btnClearHistory
            btnClearHistory.Dock = DockStyle.Fill;
            btnClearHistory.Location = new Point(3, 3);
            btnClearHistory.Name = "btnClearHistory";
            btnClearHistory.Size = new Size(154, 29);
            btnClearHistory.TabIndex = 0;
            btnClearHistory.Text = "Clear call &history";
            btnClearHistory.UseVisualStyleBackColor = true;
            // btnClearRecent
            btnClearRecent.Dock = DockStyle.Fill;
            btnClearRecent.Location = new Point(163, 3);
            btnClearRecent.Name = "btnClearRecent";
            btnClearRecent.Size = new Size(154, 29);
            btnClearRecent.TabIndex = 1;
            btnClearRecent.Text = "Clear &recent";
            btnClearRecent.UseVisualStyleBackColor = true;
            // btnClearHints
            btnClearHints.Dock = DockStyle.Fill;
            btnClearHints.Location = new Point(323, 3);
            btnClearHints.Name = "btnClearHints";
            btnClearHints.Size = new Size(154, 29);
            btnClearHints.TabIndex = 2;
            btnClearHints.Text = "Clear h&ints";
            btnClearHints.UseVisualStyleBackColor = true;
            // pnlInterfacePresence
            pnlInterfacePresence.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            pnlInterfacePresence.Controls.Add(setPresenceTopmost);
            pnlInterfacePresence.Controls.Add(label59);
            pnlInterfacePresence.Location = new Point(0, 555);
            pnlInterfacePresence.Name = "pnlInterfacePresence";
            pnlInterfacePresence.Size = new Size(650, 60);
            pnlInterfacePresence.TabIndex = 10;
            pnlInterfacePresence.Visible = false;
            // label59
            label59.AutoSize = true;
            label59.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            label59.Location = new Point(10, 5);
            label59.Name = "label59";
            label59.Size = new Size(60, 17);
            label59.TabIndex = 0;
            label59.Text = "Presence";
            // setPresenceTopmost
            setPresenceTopmost.AutoSize = true;
            setPresenceTopmost.Location = new Point(20, 30);
            setPresenceTopmost.Name = "setPresenceTopmost";
            setPresenceTopmost.Size = new Size(300, 19);
            setPresenceTopmost.TabIndex = 1;
            setPresenceTopmost.Text = "Keep the presence window on top of other windows";
            setPresenceTopmost.UseVisualStyleBackColor = true;
            // pnlInterfaceAdvanced
            pnlInterfaceAdvanced.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            pnlInterfaceAdvanced.Controls.Add(setAcdTel);
            pnlInterfaceAdvanced.Controls.Add(setFullTel);
            pnlInterfaceAdvanced.Controls.Add(setShortDdi);
            pnlInterfaceAdvanced.Controls.Add(setPopDdi);
            pnlInterfaceAdvanced.Controls.Add(label47);
            pnlInterfaceAdvanced.Controls.Add(label44);
            pnlInterfaceAdvanced.Location = new Point(0, 615);
            pnlInterfaceAdvanced.Name = "pnlInterfaceAdvanced";
            pnlInterfaceAdvanced.Size = new Size(650, 135);
            pnlInterfaceAdvanced.TabIndex = 11;
            pnlInterfaceAdvanced.Visible = false;
            // label44
            label44.AutoSize = true;
            label44.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            label44.Location = new Point(10, 5);
            label44.Name = "label44";
            label44.Size = new Size(60, 17);
            label44.TabIndex = 0;
            label44.Text = "Advanced";
            // label47
            label47.BackColor = Color.Silver;
            label47.Location = new Point(10, 25);
            label47.Name = "label47";
            label47.Size = new Size(630, 1);
            label47.TabIndex = 1;
            // setPopDdi
            setPopDdi.AutoSize = true;
            setPopDdi.Location = new Point(20, 32);
            setPopDdi.Name = "setPopDdi";
            setPopDdi.Size = new Size(350, 19);
            setPopDdi.TabIndex = 2;
            setPopDdi.Text = "Show the dialled number (DDI) of incoming calls";
            setPopDdi.UseVisualStyleBackColor = true;
            // setShortDdi
            setShortDdi.AutoSize = true;
            setShortDdi.Location = new Point(20, 55);
            setShortDdi.Name = "setShortDdi";
            setShortDdi.Size = new Size(350, 19);
            setShortDdi.TabIndex = 3;
            setShortDdi.Text = "Show the short form of the dialled number";
            setShortDdi.UseVisualStyleBackColor = true;
            // setFullTel
            setFullTel.AutoSize = true;
            setFullTel.Location = new Point(20, 78);
            setFullTel.Name = "setFullTel";
            setFullTel.Size = new Size(350, 19);
            setFullTel.TabIndex = 4;
            setFullTel.Text = "Show full telephone numbers";
            setFullTel.UseVisualStyleBackColor = true;
            // setAcdTel
            setAcdTel.AutoSize = true;
            setAcdTel.Location = new Point(20, 101);
            setAcdTel.Name = "setAcdTel";
            setAcdTel.Size = new Size(350, 19);
            setAcdTel.TabIndex = 5;
            setAcdTel.Text = "Show the telephone numbers of ACD groups";
            setAcdTel.UseVisualStyleBackColor = true;
            // Label18
            Label18.AutoSize = true;
            Label18.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label18.Location = new Point(10, 8);
            Label18.Name = "Label18";
            Label18.Size = new Size(60, 17);
            Label18.TabIndex = 0;
            Label18.Text = "Dialing";
            // setDialClipboard
            setDialClipboard.AutoSize = true;
            setDialClipboard.Location = new Point(20, 35);
            setDialClipboard.Name = "setDialClipboard";
            setDialClipboard.Size = new Size(300, 19);
            setDialClipboard.TabIndex = 1;
            setDialClipboard.Text = "Dial numbers copied to the &clipboard";
            setDialClipboard.UseVisualStyleBackColor = true;
            // setDialWebLink
            setDialWebLink.AutoSize = true;
            setDialWebLink.Location = new Point(20, 58);
            setDialWebLink.Name = "setDialWebLink";
            setDialWebLink.Size = new Size(300, 19);
            setDialWebLink.TabIndex = 2;
            setDialWebLink.Text = "Dial numbers on &web pages";
            setDialWebLink.UseVisualStyleBackColor = true;
            // btnDialHelper
            btnDialHelper.ImageAlign = ContentAlignment.MiddleLeft;
            btnDialHelper.Location = new Point(20, 56);
            btnDialHelper.Name = "btnDialHelper";
            btnDialHelper.Size = new Size(180, 27);
            btnDialHelper.TabIndex = 3;
            btnDialHelper.Text = "Dialing handlers...";
            btnDialHelper.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnDialHelper.UseVisualStyleBackColor = true;
            btnDialHelper.Visible = false;
            // setDialFocus
            setDialFocus.AutoSize = true;
            setDialFocus.Location = new Point(20, 88);
            setDialFocus.Name = "setDialFocus";
            setDialFocus.Size = new Size(350, 19);
            setDialFocus.TabIndex = 4;
            setDialFocus.Text = "Dial the number in the text box that has the &focus";
            setDialFocus.UseVisualStyleBackColor = true;
            // setDialApp
            setDialApp.AutoSize = true;
            setDialApp.Location = new Point(20, 113);
            setDialApp.Name = "setDialApp";
            setDialApp.Size = new Size(350, 19);
            setDialApp.TabIndex = 5;
            setDialApp.Text = "Dial numbers in these &applications:";
            setDialApp.UseVisualStyleBackColor = true;
            // grdDialing
            grdDialing.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            grdDialing.AllowUserToAddRows = false;
            grdDialing.AllowUserToDeleteRows = false;
            grdDialing.AllowUserToResizeRows = false;
            grdDialing.BackgroundColor = Color.White;
            grdDialing.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdDialing.Columns.AddRange(new DataGridViewColumn[] {
                        Column10,
                        Column2,
                        Column1,
                        Column8,
                        Column9});
            grdDialing.Location = new Point(20, 138);
            grdDialing.MultiSelect = false;
            grdDialing.Name = "grdDialing";
            grdDialing.ReadOnly = true;
            grdDialing.RowHeadersVisible = false;
            grdDialing.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdDialing.Size = new Size(610, 150);
            grdDialing.TabIndex = 6;
            // setDialAppAdd
            setDialAppAdd.ImageAlign = ContentAlignment.MiddleLeft;
            setDialAppAdd.Location = new Point(20, 294);
            setDialAppAdd.Name = "setDialAppAdd";
            setDialAppAdd.Size = new Size(90, 27);
            setDialAppAdd.TabIndex = 7;
            setDialAppAdd.Text = "&Add";
            setDialAppAdd.TextImageRelation = TextImageRelation.ImageBeforeText;
            setDialAppAdd.UseVisualStyleBackColor = true;
            // setDialAppEdit
            setDialAppEdit.Enabled = false;
            setDialAppEdit.ImageAlign = ContentAlignment.MiddleLeft;
            setDialAppEdit.Location = new Point(115, 294);
            setDialAppEdit.Name = "setDialAppEdit";
            setDialAppEdit.Size = new Size(90, 27);
            setDialAppEdit.TabIndex = 8;
            setDialAppEdit.Text = "&Edit";
            setDialAppEdit.TextImageRelation = TextImageRelation.ImageBeforeText;
            setDialAppEdit.UseVisualStyleBackColor = true;
            // setDialAppDelete
            setDialAppDelete.Enabled = false;
            setDialAppDelete.ImageAlign = ContentAlignment.MiddleLeft;
            setDialAppDelete.Location = new Point(210, 294);
            setDialAppDelete.Name = "setDialAppDelete";
            setDialAppDelete.Size = new Size(90, 27);
            setDialAppDelete.TabIndex = 9;
            setDialAppDelete.Text = "&Delete";
            setDialAppDelete.TextImageRelation = TextImageRelation.ImageBeforeText;
            setDialAppDelete.UseVisualStyleBackColor = true;
            // setDialAppImport
            setDialAppImport.ImageAlign = ContentAlignment.MiddleLeft;
            setDialAppImport.Location = new Point(305, 294);
            setDialAppImport.Name = "setDialAppImport";
            setDialAppImport.Size = new Size(90, 27);
            setDialAppImport.TabIndex = 10;
            setDialAppImport.Text = "&Import";
            setDialAppImport.TextImageRelation = TextImageRelation.ImageBeforeText;
            setDialAppImport.UseVisualStyleBackColor = true;
            // setDialAppExport
            setDialAppExport.Enabled = false;
            setDialAppExport.ImageAlign = ContentAlignment.MiddleLeft;
            setDialAppExport.Location = new Point(400, 294);
            setDialAppExport.Name = "setDialAppExport";
            setDialAppExport.Size = new Size(90, 27);
            setDialAppExport.TabIndex = 11;
            setDialAppExport.Text = "E&xport";
            setDialAppExport.TextImageRelation = TextImageRelation.ImageBeforeText;
            setDialAppExport.UseVisualStyleBackColor = true;
            // setDialAdvanced
            setDialAdvanced.ImageAlign = ContentAlignment.MiddleLeft;
            setDialAdvanced.Location = new Point(520, 294);
            setDialAdvanced.Name = "setDialAdvanced";
            setDialAdvanced.Size = new Size(110, 27);
            setDialAdvanced.TabIndex = 12;
            setDialAdvanced.Text = "&Rules...";
            setDialAdvanced.TextImageRelation = TextImageRelation.ImageBeforeText;
            setDialAdvanced.UseVisualStyleBackColor = true;
            // Label19
            Label19.AutoSize = true;
            Label19.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label19.Location = new Point(10, 335);
            Label19.Name = "Label19";
            Label19.Size = new Size(120, 17);
            Label19.TabIndex = 13;
            Label19.Text = "Valid numbers";
            // Label21
            Label21.BackColor = Color.Silver;
            Label21.Location = new Point(10, 355);
            Label21.Name = "Label21";
            Label21.Size = new Size(620, 1);
            Label21.TabIndex = 14;
            // Label3
            Label3.AutoSize = true;
            Label3.Location = new Point(20, 368);
            Label3.Name = "Label3";
            Label3.Size = new Size(100, 15);
            Label3.TabIndex = 15;
            Label3.Text = "Minimum length:";
            // setDialValidMin
            setDialValidMin.Location = new Point(200, 365);
            setDialValidMin.Name = "setDialValidMin";
            setDialValidMin.Size = new Size(60, 23);
            setDialValidMin.TabIndex = 16;
            // Label22
            Label22.AutoSize = true;
            Label22.Location = new Point(270, 368);
            Label22.Name = "Label22";
            Label22.Size = new Size(40, 15);
            Label22.TabIndex = 17;
            Label22.Text = "digits";
            // Label2
            Label2.AutoSize = true;
            Label2.Location = new Point(20, 398);
            Label2.Name = "Label2";
            Label2.Size = new Size(100, 15);
            Label2.TabIndex = 18;
            Label2.Text = "Maximum length:";
            // setDialValidMax
            setDialValidMax.Location = new Point(200, 395);
            setDialValidMax.Name = "setDialValidMax";
            setDialValidMax.Size = new Size(60, 23);
            setDialValidMax.TabIndex = 19;
            // Label23
            Label23.AutoSize = true;
            Label23.Location = new Point(270, 398);
            Label23.Name = "Label23";
            Label23.Size = new Size(40, 15);
            Label23.TabIndex = 20;
            Label23.Text = "digits";
            // Label1
            Label1.AutoSize = true;
            Label1.Location = new Point(20, 428);
            Label1.Name = "Label1";
            Label1.Size = new Size(100, 15);
            Label1.TabIndex = 21;
            Label1.Text = "Must start with:";
            // setDialValidStart
            setDialValidStart.Location = new Point(200, 425);
            setDialValidStart.Name = "setDialValidStart";
            setDialValidStart.Size = new Size(120, 23);
            setDialValidStart.TabIndex = 22;
            // pnlTriggers2
            pnlTriggers2.Controls.Add(pnlCommPilot);
            pnlTriggers2.Controls.Add(pnlMeeting);
            pnlTriggers2.Controls.Add(Panel15);
            pnlTriggers2.Controls.Add(Panel16);
            pnlTriggers2.Controls.Add(pnlCalendar);
            pnlTriggers2.Controls.Add(pnlOfficePresence);
            pnlTriggers2.Dock = DockStyle.Fill;
            pnlTriggers2.Location = new Point(0, 0);
            pnlTriggers2.Name = "pnlTriggers2";
            pnlTriggers2.Size = new Size(680, 550);
            pnlTriggers2.TabIndex = 0;
            // pnlOfficePresence
            pnlOfficePresence.Controls.Add(Label123);
            pnlOfficePresence.Controls.Add(setOfficePresence);
            pnlOfficePresence.Controls.Add(Label124);
            pnlOfficePresence.Controls.Add(Label122);
            pnlOfficePresence.Dock = DockStyle.Top;
            pnlOfficePresence.Location = new Point(0, 0);
            pnlOfficePresence.Name = "pnlOfficePresence";
            pnlOfficePresence.Size = new Size(680, 85);
            pnlOfficePresence.TabIndex = 0;
            // Label122
            Label122.AutoSize = true;
            Label122.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label122.Location = new Point(40, 8);
            Label122.Name = "Label122";
            Label122.Size = new Size(60, 17);
            Label122.TabIndex = 0;
            Label122.Text = "Office";
            // Label124
            Label124.BackColor = Color.Silver;
            Label124.Location = new Point(10, 32);
            Label124.Name = "Label124";
            Label124.Size = new Size(630, 1);
            Label124.TabIndex = 1;
            // setOfficePresence
            setOfficePresence.AutoSize = true;
            setOfficePresence.Location = new Point(40, 40);
            setOfficePresence.Name = "setOfficePresence";
            setOfficePresence.Size = new Size(350, 19);
            setOfficePresence.TabIndex = 2;
            setOfficePresence.Text = "Show availability in Office applications";
            setOfficePresence.UseVisualStyleBackColor = true;
            // Label123
            Label123.AutoSize = true;
            Label123.ForeColor = Color.Gray;
            Label123.Location = new Point(58, 62);
            Label123.Name = "Label123";
            Label123.Size = new Size(400, 15);
            Label123.TabIndex = 3;
            Label123.Text = "Contact cards show the availability of your colleagues.";
            // pnlCalendar
            pnlCalendar.Controls.Add(setCalendarSubject);
            pnlCalendar.Controls.Add(setCalendarAvailability);
            pnlCalendar.Controls.Add(Label129);
            pnlCalendar.Controls.Add(lCalendar);
            pnlCalendar.Controls.Add(picCalendar);
            pnlCalendar.Dock = DockStyle.Top;
            pnlCalendar.Location = new Point(0, 75);
            pnlCalendar.Name = "pnlCalendar";
            pnlCalendar.Size = new Size(680, 90);
            pnlCalendar.TabIndex = 1;
            // picCalendar
            picCalendar.Location = new Point(10, 4);
            picCalendar.Name = "picCalendar";
            picCalendar.Size = new Size(24, 24);
            picCalendar.TabIndex = 0;
            // lCalendar
            lCalendar.AutoSize = true;
            lCalendar.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            lCalendar.Location = new Point(40, 8);
            lCalendar.Name = "lCalendar";
            lCalendar.Size = new Size(60, 17);
            lCalendar.TabIndex = 1;
            lCalendar.Text = "Calendar";
            // Label129
            Label129.BackColor = Color.Silver;
            Label129.Location = new Point(10, 32);
            Label129.Name = "Label129";
            Label129.Size = new Size(630, 1);
            Label129.TabIndex = 2;
            // setCalendarAvailability
            setCalendarAvailability.AutoSize = true;
            setCalendarAvailability.Location = new Point(40, 40);
            setCalendarAvailability.Name = "setCalendarAvailability";
            setCalendarAvailability.Size = new Size(400, 19);
            setCalendarAvailability.TabIndex = 3;
            setCalendarAvailability.Text = "Set availability from calendar appointments";
            setCalendarAvailability.UseVisualStyleBackColor = true;
            // setCalendarSubject
            setCalendarSubject.AutoSize = true;
            setCalendarSubject.Location = new Point(40, 63);
            setCalendarSubject.Name = "setCalendarSubject";
            setCalendarSubject.Size = new Size(400, 19);
            setCalendarSubject.TabIndex = 4;
            setCalendarSubject.Text = "Show the subject of the appointment";
            setCalendarSubject.UseVisualStyleBackColor = true;
            // Panel16
            Panel16.Controls.Add(setLockedState);
            Panel16.Controls.Add(Label116);
            Panel16.Controls.Add(Label118);
            Panel16.Controls.Add(lLocked);
            Panel16.Controls.Add(picLocked);
            Panel16.Dock = DockStyle.Top;
            Panel16.Location = new Point(0, 165);
            Panel16.Name = "Panel16";
            Panel16.Size = new Size(680, 75);
            Panel16.TabIndex = 2;
            // picLocked
            picLocked.Location = new Point(10, 4);
            picLocked.Name = "picLocked";
            picLocked.Size = new Size(24, 24);
            picLocked.TabIndex = 0;
            // lLocked
            lLocked.AutoSize = true;
            lLocked.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            lLocked.Location = new Point(40, 8);
            lLocked.Name = "lLocked";
            lLocked.Size = new Size(120, 17);
            lLocked.TabIndex = 1;
            lLocked.Text = "Computer locked";
            // Label118
            Label118.BackColor = Color.Silver;
            Label118.Location = new Point(10, 32);
            Label118.Name = "Label118";
            Label118.Size = new Size(630, 1);
            Label118.TabIndex = 2;
            // Label116
            Label116.AutoSize = true;
            Label116.Location = new Point(40, 44);
            Label116.Name = "Label116";
            Label116.Size = new Size(270, 15);
            Label116.TabIndex = 3;
            Label116.Text = "When the computer is locked, set availability to:";
            // setLockedState
            setLockedState.DropDownStyle = ComboBoxStyle.DropDownList;
            setLockedState.FormattingEnabled = true;
            setLockedState.Location = new Point(360, 41);
            setLockedState.Name = "setLockedState";
            setLockedState.Size = new Size(200, 23);
            setLockedState.TabIndex = 4;
            // Panel15
            Panel15.Controls.Add(setInactivityTime);
            Panel15.Controls.Add(Label117);
            Panel15.Controls.Add(Label113);
            Panel15.Controls.Add(lInactivity);
            Panel15.Controls.Add(picInactivity);
            Panel15.Dock = DockStyle.Top;
            Panel15.Location = new Point(0, 240);
            Panel15.Name = "Panel15";
            Panel15.Size = new Size(680, 75);
            Panel15.TabIndex = 3;
            // picInactivity
            picInactivity.Location = new Point(10, 4);
            picInactivity.Name = "picInactivity";
            picInactivity.Size = new Size(24, 24);
            picInactivity.TabIndex = 0;
            // lInactivity
            lInactivity.AutoSize = true;
            lInactivity.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            lInactivity.Location = new Point(40, 8);
            lInactivity.Name = "lInactivity";
            lInactivity.Size = new Size(80, 17);
            lInactivity.TabIndex = 1;
            lInactivity.Text = "Inactivity";
            // Label113
            Label113.BackColor = Color.Silver;
            Label113.Location = new Point(10, 32);
            Label113.Name = "Label113";
            Label113.Size = new Size(630, 1);
            Label113.TabIndex = 2;
            // Label117
            Label117.AutoSize = true;
            Label117.Location = new Point(40, 44);
            Label117.Name = "Label117";
            Label117.Size = new Size(270, 15);
            Label117.TabIndex = 3;
            Label117.Text = "Set availability to away after:";
            // setInactivityTime
            setInactivityTime.DropDownStyle = ComboBoxStyle.DropDownList;
            setInactivityTime.FormattingEnabled = true;
            setInactivityTime.Location = new Point(360, 41);
            setInactivityTime.Name = "setInactivityTime";
            setInactivityTime.Size = new Size(200, 23);
            setInactivityTime.TabIndex = 4;
            // pnlMeeting
            pnlMeeting.Controls.Add(setMeetingState);
            pnlMeeting.Controls.Add(lsetMeetingState);
            pnlMeeting.Controls.Add(setMeetingDetect);
            pnlMeeting.Controls.Add(Label99);
            pnlMeeting.Controls.Add(lMeeting);
            pnlMeeting.Controls.Add(picMeeting);
            pnlMeeting.Dock = DockStyle.Top;
            pnlMeeting.Location = new Point(0, 315);
            pnlMeeting.Name = "pnlMeeting";
            pnlMeeting.Size = new Size(680, 75);
            pnlMeeting.TabIndex = 4;
            // picMeeting
            picMeeting.Location = new Point(10, 4);
            picMeeting.Name = "picMeeting";
            picMeeting.Size = new Size(24, 24);
            picMeeting.TabIndex = 0;
            // lMeeting
            lMeeting.AutoSize = true;
            lMeeting.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            lMeeting.Location = new Point(40, 8);
            lMeeting.Name = "lMeeting";
            lMeeting.Size = new Size(70, 17);
            lMeeting.TabIndex = 1;
            lMeeting.Text = "Meetings";
            // Label99
            Label99.BackColor = Color.Silver;
            Label99.Location = new Point(10, 32);
            Label99.Name = "Label99";
            Label99.Size = new Size(630, 1);
            Label99.TabIndex = 2;
            // setMeetingDetect
            setMeetingDetect.AutoSize = true;
            setMeetingDetect.Location = new Point(40, 42);
            setMeetingDetect.Name = "setMeetingDetect";
            setMeetingDetect.Size = new Size(400, 19);
            setMeetingDetect.TabIndex = 3;
            setMeetingDetect.Text = "Set availability during online meetings";
            setMeetingDetect.UseVisualStyleBackColor = true;
            // lsetMeetingState
            lsetMeetingState.AutoSize = true;
            lsetMeetingState.Location = new Point(40, 44);
            lsetMeetingState.Name = "lsetMeetingState";
            lsetMeetingState.Size = new Size(270, 15);
            lsetMeetingState.TabIndex = 4;
            lsetMeetingState.Text = "During a meeting, set availability to:";
            lsetMeetingState.Visible = false;
            // setMeetingState
            setMeetingState.DropDownStyle = ComboBoxStyle.DropDownList;
            setMeetingState.FormattingEnabled = true;
            setMeetingState.Location = new Point(360, 41);
            setMeetingState.Name = "setMeetingState";
            setMeetingState.Size = new Size(200, 23);
            setMeetingState.TabIndex = 5;
            setMeetingState.Visible = false;
            // pnlCommPilot
            pnlCommPilot.Controls.Add(Panel9);
            pnlCommPilot.Controls.Add(Label97);
            pnlCommPilot.Dock = DockStyle.Top;
            pnlCommPilot.Location = new Point(0, 390);
            pnlCommPilot.Name = "pnlCommPilot";
            pnlCommPilot.Size = new Size(680, 60);
            pnlCommPilot.TabIndex = 5;
            pnlCommPilot.Visible = false;
            // Label97
            Label97.AutoSize = true;
            Label97.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label97.Location = new Point(10, 8);
            Label97.Name = "Label97";
            Label97.Size = new Size(120, 17);
            Label97.TabIndex = 0;
            Label97.Text = "Call manager";
            // Panel9
            Panel9.BackColor = Color.Silver;
            Panel9.Location = new Point(10, 28);
            Panel9.Name = "Panel9";
            Panel9.Size = new Size(630, 1);
            Panel9.TabIndex = 1;
            // pnlAvailOptions
            pnlAvailOptions.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            pnlAvailOptions.Controls.Add(pnlBusylight);
            pnlAvailOptions.Controls.Add(pnlLync);
            pnlAvailOptions.Controls.Add(pnlHandset);
            pnlAvailOptions.Location = new Point(0, 0);
            pnlAvailOptions.Name = "pnlAvailOptions";
            pnlAvailOptions.Size = new Size(650, 230);
            pnlAvailOptions.TabIndex = 0;
            // pnlHandset
            pnlHandset.Controls.Add(Label120);
            pnlHandset.Controls.Add(setPbxAvailability);
            pnlHandset.Controls.Add(Label121);
            pnlHandset.Controls.Add(Label119);
            pnlHandset.Dock = DockStyle.Top;
            pnlHandset.Location = new Point(0, 0);
            pnlHandset.Name = "pnlHandset";
            pnlHandset.Size = new Size(650, 75);
            pnlHandset.TabIndex = 0;
            // Label119
            Label119.AutoSize = true;
            Label119.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label119.Location = new Point(10, 8);
            Label119.Name = "Label119";
            Label119.Size = new Size(70, 17);
            Label119.TabIndex = 0;
            Label119.Text = "Telephone";
            // Label121
            Label121.BackColor = Color.Silver;
            Label121.Location = new Point(10, 28);
            Label121.Name = "Label121";
            Label121.Size = new Size(630, 1);
            Label121.TabIndex = 1;
            // setPbxAvailability
            setPbxAvailability.AutoSize = true;
            setPbxAvailability.Location = new Point(20, 34);
            setPbxAvailability.Name = "setPbxAvailability";
            setPbxAvailability.Size = new Size(400, 19);
            setPbxAvailability.TabIndex = 2;
            setPbxAvailability.Text = "Set availability from the telephone system";
            setPbxAvailability.UseVisualStyleBackColor = true;
            // Label120
            Label120.AutoSize = true;
            Label120.ForeColor = Color.Gray;
            Label120.Location = new Point(38, 55);
            Label120.Name = "Label120";
            Label120.Size = new Size(450, 15);
            Label120.TabIndex = 3;
            Label120.Text = "For example, do not disturb on the handset sets availability to busy.";
            // pnlLync
            pnlLync.Controls.Add(Label102);
            pnlLync.Controls.Add(SetLyncExperimental);
            pnlLync.Controls.Add(setLync);
            pnlLync.Controls.Add(Label63);
            pnlLync.Controls.Add(Label24);
            pnlLync.Dock = DockStyle.Top;
            pnlLync.Location = new Point(0, 75);
            pnlLync.Name = "pnlLync";
            pnlLync.Size = new Size(650, 100);
            pnlLync.TabIndex = 1;
            // Label24
            Label24.AutoSize = true;
            Label24.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label24.Location = new Point(10, 8);
            Label24.Name = "Label24";
            Label24.Size = new Size(160, 17);
            Label24.TabIndex = 0;
            Label24.Text = "Lync / Skype for Business";
            // Label63
            Label63.BackColor = Color.Silver;
            Label63.Location = new Point(10, 28);
            Label63.Name = "Label63";
            Label63.Size = new Size(630, 1);
            Label63.TabIndex = 1;
            // setLync
            setLync.AutoSize = true;
            setLync.Location = new Point(20, 34);
            setLync.Name = "setLync";
            setLync.Size = new Size(400, 19);
            setLync.TabIndex = 2;
            setLync.Text = "Show the telephone state in Lync";
            setLync.UseVisualStyleBackColor = true;
            // SetLyncExperimental
            SetLyncExperimental.AutoSize = true;
            SetLyncExperimental.Location = new Point(20, 76);
            SetLyncExperimental.Name = "SetLyncExperimental";
            SetLyncExperimental.Size = new Size(400, 19);
            SetLyncExperimental.TabIndex = 3;
            SetLyncExperimental.Text = "Show calls as Lync conversations (experimental)";
            SetLyncExperimental.UseVisualStyleBackColor = true;
            SetLyncExperimental.Visible = false;
            // Label102
            Label102.AutoSize = true;
            Label102.ForeColor = Color.Gray;
            Label102.Location = new Point(38, 55);
            Label102.Name = "Label102";
            Label102.Size = new Size(450, 15);
            Label102.TabIndex = 4;
            Label102.Text = "Lync shows that you are in a call while you are on the telephone.";
            // pnlBusylight
            pnlBusylight.Controls.Add(lBusyLight);
            pnlBusylight.Controls.Add(Label104);
            pnlBusylight.Controls.Add(Label101);
            pnlBusylight.Controls.Add(Label100);
            pnlBusylight.Dock = DockStyle.Top;
            pnlBusylight.Location = new Point(0, 175);
            pnlBusylight.Name = "pnlBusylight";
            pnlBusylight.Size = new Size(650, 55);
            pnlBusylight.TabIndex = 2;
            // Label100
            Label100.AutoSize = true;
            Label100.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label100.Location = new Point(10, 8);
            Label100.Name = "Label100";
            Label100.Size = new Size(70, 17);
            Label100.TabIndex = 0;
            Label100.Text = "Busylight";
            // Label101
            Label101.BackColor = Color.Silver;
            Label101.Location = new Point(10, 28);
            Label101.Name = "Label101";
            Label101.Size = new Size(630, 1);
            Label101.TabIndex = 1;
            // Label104
            Label104.AutoSize = true;
            Label104.Location = new Point(20, 34);
            Label104.Name = "Label104";
            Label104.Size = new Size(110, 15);
            Label104.TabIndex = 2;
            Label104.Text = "USB status light:";
            // lBusyLight
            lBusyLight.AutoSize = true;
            lBusyLight.Location = new Point(150, 34);
            lBusyLight.Name = "lBusyLight";
            lBusyLight.Size = new Size(200, 15);
            lBusyLight.TabIndex = 3;
            // pnlAvailability2
            pnlAvailability2.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            pnlAvailability2.Controls.Add(grdAvailability);
            pnlAvailability2.Controls.Add(Label108);
            pnlAvailability2.Location = new Point(0, 250);
            pnlAvailability2.Name = "pnlAvailability2";
            pnlAvailability2.Size = new Size(650, 290);
            pnlAvailability2.TabIndex = 1;
            // Label108
            Label108.Location = new Point(10, 5);
            Label108.Name = "Label108";
            Label108.Size = new Size(620, 35);
            Label108.TabIndex = 0;
            // grdAvailability
            grdAvailability.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            grdAvailability.AllowUserToAddRows = false;
            grdAvailability.AllowUserToDeleteRows = false;
            grdAvailability.AllowUserToResizeRows = false;
            grdAvailability.BackgroundColor = Color.White;
            grdAvailability.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdAvailability.Columns.AddRange(new DataGridViewColumn[] {
                        DataGridViewImageColumn9,
                        colAvailableState,
                        colAvailableEnter,
                        colButtonEnter,
                        colAvailableExit,
                        colButtonExit});
            grdAvailability.Location = new Point(10, 45);
            grdAvailability.MultiSelect = false;
            grdAvailability.Name = "grdAvailability";
            grdAvailability.ReadOnly = true;
            grdAvailability.RowHeadersVisible = false;
            grdAvailability.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdAvailability.Size = new Size(620, 235);
            grdAvailability.TabIndex = 1;
            // Label105
            Label105.AutoSize = true;
            Label105.Location = new Point(10, 8);
            Label105.Name = "Label105";
            Label105.Size = new Size(400, 15);
            Label105.TabIndex = 0;
            Label105.Text = "Sounds and actions for calls and messages.";
            // pnlEventsMessage
            pnlEventsMessage.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            pnlEventsMessage.Controls.Add(btnMessagePlay);
            pnlEventsMessage.Controls.Add(btnMessageLoad);
            pnlEventsMessage.Controls.Add(setMessageSound);
            pnlEventsMessage.Controls.Add(Label36);
            pnlEventsMessage.Controls.Add(Label58);
            pnlEventsMessage.Location = new Point(0, 30);
            pnlEventsMessage.Name = "pnlEventsMessage";
            pnlEventsMessage.Size = new Size(650, 65);
            pnlEventsMessage.TabIndex = 1;
            // Label58
            Label58.AutoSize = true;
            Label58.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label58.Location = new Point(10, 5);
            Label58.Name = "Label58";
            Label58.Size = new Size(70, 17);
            Label58.TabIndex = 0;
            Label58.Text = "Messages";
            // Label36
            Label36.AutoSize = true;
            Label36.Location = new Point(20, 35);
            Label36.Name = "Label36";
            Label36.Size = new Size(120, 15);
            Label36.TabIndex = 1;
            Label36.Text = "New message sound:";
            // setMessageSound
            setMessageSound.Location = new Point(170, 32);
            setMessageSound.Name = "setMessageSound";
            setMessageSound.Size = new Size(300, 23);
            setMessageSound.TabIndex = 2;
            // btnMessageLoad
            btnMessageLoad.Location = new Point(480, 31);
            btnMessageLoad.Name = "btnMessageLoad";
            btnMessageLoad.Size = new Size(30, 25);
            btnMessageLoad.TabIndex = 3;
            btnMessageLoad.Text = "...";
            btnMessageLoad.UseVisualStyleBackColor = true;
            // btnMessagePlay
            btnMessagePlay.Location = new Point(515, 31);
            btnMessagePlay.Name = "btnMessagePlay";
            btnMessagePlay.Size = new Size(60, 25);
            btnMessagePlay.TabIndex = 4;
            btnMessagePlay.Text = "Play";
            btnMessagePlay.UseVisualStyleBackColor = true;
            // pnlEventsCall
            pnlEventsCall.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            pnlEventsCall.Controls.Add(setSoundMute);
            pnlEventsCall.Controls.Add(btnWaitingPlay);
            pnlEventsCall.Controls.Add(btnWaitingLoad);
            pnlEventsCall.Controls.Add(setWaitingSound);
            pnlEventsCall.Controls.Add(Label41);
            pnlEventsCall.Controls.Add(btnRingingPlay);
            pnlEventsCall.Controls.Add(btnRingingLoad);
            pnlEventsCall.Controls.Add(setRingingSound);
            pnlEventsCall.Controls.Add(Label40);
            pnlEventsCall.Controls.Add(Label76);
            pnlEventsCall.Controls.Add(Label15);
            pnlEventsCall.Location = new Point(0, 95);
            pnlEventsCall.Name = "pnlEventsCall";
            pnlEventsCall.Size = new Size(650, 120);
            pnlEventsCall.TabIndex = 2;
            // Label15
            Label15.AutoSize = true;
            Label15.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label15.Location = new Point(10, 5);
            Label15.Name = "Label15";
            Label15.Size = new Size(40, 17);
            Label15.TabIndex = 0;
            Label15.Text = "Calls";
            // Label76
            Label76.BackColor = Color.Silver;
            Label76.Location = new Point(10, 25);
            Label76.Name = "Label76";
            Label76.Size = new Size(630, 1);
            Label76.TabIndex = 1;
            // Label40
            Label40.AutoSize = true;
            Label40.Location = new Point(20, 35);
            Label40.Name = "Label40";
            Label40.Size = new Size(90, 15);
            Label40.TabIndex = 2;
            Label40.Text = "Ringing sound:";
            // setRingingSound
            setRingingSound.Location = new Point(170, 32);
            setRingingSound.Name = "setRingingSound";
            setRingingSound.Size = new Size(300, 23);
            setRingingSound.TabIndex = 3;
            // btnRingingLoad
            btnRingingLoad.Location = new Point(480, 31);
            btnRingingLoad.Name = "btnRingingLoad";
            btnRingingLoad.Size = new Size(30, 25);
            btnRingingLoad.TabIndex = 4;
            btnRingingLoad.Text = "...";
            btnRingingLoad.UseVisualStyleBackColor = true;
            // btnRingingPlay
            btnRingingPlay.Location = new Point(515, 31);
            btnRingingPlay.Name = "btnRingingPlay";
            btnRingingPlay.Size = new Size(60, 25);
            btnRingingPlay.TabIndex = 5;
            btnRingingPlay.Text = "Play";
            btnRingingPlay.UseVisualStyleBackColor = true;
            // Label41
            Label41.AutoSize = true;
            Label41.Location = new Point(20, 65);
            Label41.Name = "Label41";
            Label41.Size = new Size(120, 15);
            Label41.TabIndex = 6;
            Label41.Text = "Call waiting sound:";
            // setWaitingSound
            setWaitingSound.Location = new Point(170, 62);
            setWaitingSound.Name = "setWaitingSound";
            setWaitingSound.Size = new Size(300, 23);
            setWaitingSound.TabIndex = 7;
            // btnWaitingLoad
            btnWaitingLoad.Location = new Point(480, 61);
            btnWaitingLoad.Name = "btnWaitingLoad";
            btnWaitingLoad.Size = new Size(30, 25);
            btnWaitingLoad.TabIndex = 8;
            btnWaitingLoad.Text = "...";
            btnWaitingLoad.UseVisualStyleBackColor = true;
            // btnWaitingPlay
            btnWaitingPlay.Location = new Point(515, 61);
            btnWaitingPlay.Name = "btnWaitingPlay";
            btnWaitingPlay.Size = new Size(60, 25);
            btnWaitingPlay.TabIndex = 9;
            btnWaitingPlay.Text = "Play";
            btnWaitingPlay.UseVisualStyleBackColor = true;
            // setSoundMute
            setSoundMute.AutoSize = true;
            setSoundMute.Location = new Point(20, 92);
            setSoundMute.Name = "setSoundMute";
            setSoundMute.Size = new Size(350, 19);
            setSoundMute.TabIndex = 10;
            setSoundMute.Text = "Mute the computer's sound during calls";
            setSoundMute.UseVisualStyleBackColor = true;
            // pnlEvents2
            pnlEvents2.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            pnlEvents2.Controls.Add(setEventExport);
            pnlEvents2.Controls.Add(setEventImport);
            pnlEvents2.Controls.Add(setEventDelete);
            pnlEvents2.Controls.Add(setEventEdit);
            pnlEvents2.Controls.Add(setEventAdd);
            pnlEvents2.Controls.Add(grdEvents);
            pnlEvents2.Controls.Add(Label48);
            pnlEvents2.Controls.Add(Label62);
            pnlEvents2.Controls.Add(setOutboundAction);
            pnlEvents2.Controls.Add(Label32);
            pnlEvents2.Controls.Add(setAnswerAction);
            pnlEvents2.Controls.Add(Label33);
            pnlEvents2.Controls.Add(setRingingAction);
            pnlEvents2.Controls.Add(Label6);
            pnlEvents2.Controls.Add(Label14);
            pnlEvents2.Location = new Point(0, 215);
            pnlEvents2.Name = "pnlEvents2";
            pnlEvents2.Size = new Size(650, 330);
            pnlEvents2.TabIndex = 3;
            // Label14
            Label14.AutoSize = true;
            Label14.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label14.Location = new Point(10, 5);
            Label14.Name = "Label14";
            Label14.Size = new Size(60, 17);
            Label14.TabIndex = 0;
            Label14.Text = "Actions";
            // Label6
            Label6.AutoSize = true;
            Label6.Location = new Point(20, 35);
            Label6.Name = "Label6";
            Label6.Size = new Size(120, 15);
            Label6.TabIndex = 1;
            Label6.Text = "When a call rings:";
            // setRingingAction
            setRingingAction.DropDownStyle = ComboBoxStyle.DropDownList;
            setRingingAction.FormattingEnabled = true;
            setRingingAction.Location = new Point(220, 32);
            setRingingAction.Name = "setRingingAction";
            setRingingAction.Size = new Size(250, 23);
            setRingingAction.TabIndex = 2;
            // Label33
            Label33.AutoSize = true;
            Label33.Location = new Point(20, 63);
            Label33.Name = "Label33";
            Label33.Size = new Size(150, 15);
            Label33.TabIndex = 3;
            Label33.Text = "When a call is answered:";
            // setAnswerAction
            setAnswerAction.DropDownStyle = ComboBoxStyle.DropDownList;
            setAnswerAction.FormattingEnabled = true;
            setAnswerAction.Location = new Point(220, 60);
            setAnswerAction.Name = "setAnswerAction";
            setAnswerAction.Size = new Size(250, 23);
            setAnswerAction.TabIndex = 4;
            // Label32
            Label32.AutoSize = true;
            Label32.Location = new Point(20, 91);
            Label32.Name = "Label32";
            Label32.Size = new Size(120, 15);
            Label32.TabIndex = 5;
            Label32.Text = "When making a call:";
            // setOutboundAction
            setOutboundAction.DropDownStyle = ComboBoxStyle.DropDownList;
            setOutboundAction.FormattingEnabled = true;
            setOutboundAction.Location = new Point(220, 88);
            setOutboundAction.Name = "setOutboundAction";
            setOutboundAction.Size = new Size(250, 23);
            setOutboundAction.TabIndex = 6;
            // Label62
            Label62.AutoSize = true;
            Label62.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label62.Location = new Point(10, 125);
            Label62.Name = "Label62";
            Label62.Size = new Size(60, 17);
            Label62.TabIndex = 7;
            Label62.Text = "Events";
            // Label48
            Label48.AutoSize = true;
            Label48.ForeColor = Color.Gray;
            Label48.Location = new Point(10, 145);
            Label48.Name = "Label48";
            Label48.Size = new Size(400, 15);
            Label48.TabIndex = 8;
            Label48.Text = "Run a program or open a page when a call event happens.";
            // grdEvents
            grdEvents.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            grdEvents.AllowUserToAddRows = false;
            grdEvents.AllowUserToDeleteRows = false;
            grdEvents.AllowUserToResizeRows = false;
            grdEvents.BackgroundColor = Color.White;
            grdEvents.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdEvents.Columns.AddRange(new DataGridViewColumn[] {
                        Column3,
                        Column4,
                        Column5,
                        Column6,
                        Column7});
            grdEvents.Location = new Point(10, 165);
            grdEvents.MultiSelect = false;
            grdEvents.Name = "grdEvents";
            grdEvents.ReadOnly = true;
            grdEvents.RowHeadersVisible = false;
            grdEvents.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdEvents.Size = new Size(620, 125);
            grdEvents.TabIndex = 9;
            // setEventAdd
            setEventAdd.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            setEventAdd.ImageAlign = ContentAlignment.MiddleLeft;
            setEventAdd.Location = new Point(10, 296);
            setEventAdd.Name = "setEventAdd";
            setEventAdd.Size = new Size(90, 27);
            setEventAdd.TabIndex = 10;
            setEventAdd.Text = "&Add";
            setEventAdd.TextImageRelation = TextImageRelation.ImageBeforeText;
            setEventAdd.UseVisualStyleBackColor = true;
            // setEventEdit
            setEventEdit.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            setEventEdit.Enabled = false;
            setEventEdit.ImageAlign = ContentAlignment.MiddleLeft;
            setEventEdit.Location = new Point(105, 296);
            setEventEdit.Name = "setEventEdit";
            setEventEdit.Size = new Size(90, 27);
            setEventEdit.TabIndex = 11;
            setEventEdit.Text = "&Edit";
            setEventEdit.TextImageRelation = TextImageRelation.ImageBeforeText;
            setEventEdit.UseVisualStyleBackColor = true;
            // setEventDelete
            setEventDelete.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            setEventDelete.Enabled = false;
            setEventDelete.ImageAlign = ContentAlignment.MiddleLeft;
            setEventDelete.Location = new Point(200, 296);
            setEventDelete.Name = "setEventDelete";
            setEventDelete.Size = new Size(90, 27);
            setEventDelete.TabIndex = 12;
            setEventDelete.Text = "&Delete";
            setEventDelete.TextImageRelation = TextImageRelation.ImageBeforeText;
            setEventDelete.UseVisualStyleBackColor = true;
            // setEventImport
            setEventImport.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            setEventImport.ImageAlign = ContentAlignment.MiddleLeft;
            setEventImport.Location = new Point(295, 296);
            setEventImport.Name = "setEventImport";
            setEventImport.Size = new Size(90, 27);
            setEventImport.TabIndex = 13;
            setEventImport.Text = "&Import";
            setEventImport.TextImageRelation = TextImageRelation.ImageBeforeText;
            setEventImport.UseVisualStyleBackColor = true;
            // setEventExport
            setEventExport.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            setEventExport.Enabled = false;
            setEventExport.ImageAlign = ContentAlignment.MiddleLeft;
            setEventExport.Location = new Point(390, 296);
            setEventExport.Name = "setEventExport";
            setEventExport.Size = new Size(90, 27);
            setEventExport.TabIndex = 14;
            setEventExport.Text = "E&xport";
            setEventExport.TextImageRelation = TextImageRelation.ImageBeforeText;
            setEventExport.UseVisualStyleBackColor = true;
            // Label49
            Label49.AutoSize = true;
            Label49.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label49.Location = new Point(10, 8);
            Label49.Name = "Label49";
            Label49.Size = new Size(150, 17);
            Label49.TabIndex = 0;
            Label49.Text = "Recording integration";
            // Label50
            Label50.AutoSize = true;
            Label50.ForeColor = Color.Gray;
            Label50.Location = new Point(20, 32);
            Label50.Name = "Label50";
            Label50.Size = new Size(450, 15);
            Label50.TabIndex = 1;
            Label50.Text = "Pause call recording while sensitive information is on the screen.";
            // setRecEnable
            setRecEnable.AutoSize = true;
            setRecEnable.Location = new Point(20, 55);
            setRecEnable.Name = "setRecEnable";
            setRecEnable.Size = new Size(350, 19);
            setRecEnable.TabIndex = 2;
            setRecEnable.Text = "Show the recording controls";
            setRecEnable.UseVisualStyleBackColor = true;
            // setRecMute
            setRecMute.AutoSize = true;
            setRecMute.Location = new Point(20, 80);
            setRecMute.Name = "setRecMute";
            setRecMute.Size = new Size(400, 19);
            setRecMute.TabIndex = 3;
            setRecMute.Text = "&Pause recording while these applications are shown:";
            setRecMute.UseVisualStyleBackColor = true;
            // grdRecording
            grdRecording.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            grdRecording.AllowUserToAddRows = false;
            grdRecording.AllowUserToDeleteRows = false;
            grdRecording.AllowUserToResizeRows = false;
            grdRecording.BackgroundColor = Color.White;
            grdRecording.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdRecording.Columns.AddRange(new DataGridViewColumn[] {
                        Column11,
                        Column12,
                        Column13,
                        Column14,
                        Column23});
            grdRecording.Location = new Point(20, 105);
            grdRecording.MultiSelect = false;
            grdRecording.Name = "grdRecording";
            grdRecording.ReadOnly = true;
            grdRecording.RowHeadersVisible = false;
            grdRecording.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdRecording.Size = new Size(610, 200);
            grdRecording.TabIndex = 4;
            // setRecAdd
            setRecAdd.ImageAlign = ContentAlignment.MiddleLeft;
            setRecAdd.Location = new Point(20, 311);
            setRecAdd.Name = "setRecAdd";
            setRecAdd.Size = new Size(90, 27);
            setRecAdd.TabIndex = 5;
            setRecAdd.Text = "&Add";
            setRecAdd.TextImageRelation = TextImageRelation.ImageBeforeText;
            setRecAdd.UseVisualStyleBackColor = true;
            // setRecEdit
            setRecEdit.Enabled = false;
            setRecEdit.ImageAlign = ContentAlignment.MiddleLeft;
            setRecEdit.Location = new Point(115, 311);
            setRecEdit.Name = "setRecEdit";
            setRecEdit.Size = new Size(90, 27);
            setRecEdit.TabIndex = 6;
            setRecEdit.Text = "&Edit";
            setRecEdit.TextImageRelation = TextImageRelation.ImageBeforeText;
            setRecEdit.UseVisualStyleBackColor = true;
            // setRecDelete
            setRecDelete.Enabled = false;
            setRecDelete.ImageAlign = ContentAlignment.MiddleLeft;
            setRecDelete.Location = new Point(210, 311);
            setRecDelete.Name = "setRecDelete";
            setRecDelete.Size = new Size(90, 27);
            setRecDelete.TabIndex = 7;
            setRecDelete.Text = "&Delete";
            setRecDelete.TextImageRelation = TextImageRelation.ImageBeforeText;
            setRecDelete.UseVisualStyleBackColor = true;
            // setRecImport
            setRecImport.ImageAlign = ContentAlignment.MiddleLeft;
            setRecImport.Location = new Point(305, 311);
            setRecImport.Name = "setRecImport";
            setRecImport.Size = new Size(90, 27);
            setRecImport.TabIndex = 8;
            setRecImport.Text = "&Import";
            setRecImport.TextImageRelation = TextImageRelation.ImageBeforeText;
            setRecImport.UseVisualStyleBackColor = true;
            // setRecExport
            setRecExport.Enabled = false;
            setRecExport.ImageAlign = ContentAlignment.MiddleLeft;
            setRecExport.Location = new Point(400, 311);
            setRecExport.Name = "setRecExport";
            setRecExport.Size = new Size(90, 27);
            setRecExport.TabIndex = 9;
            setRecExport.Text = "E&xport";
            setRecExport.TextImageRelation = TextImageRelation.ImageBeforeText;
            setRecExport.UseVisualStyleBackColor = true;
            // Label53
            Label53.AutoSize = true;
            Label53.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label53.Location = new Point(10, 350);
            Label53.Name = "Label53";
            Label53.Size = new Size(70, 17);
            Label53.TabIndex = 10;
            Label53.Text = "Resuming";
            // Label57
            Label57.BackColor = Color.Silver;
            Label57.Location = new Point(10, 370);
            Label57.Name = "Label57";
            Label57.Size = new Size(620, 1);
            Label57.TabIndex = 11;
            // Label51
            Label51.AutoSize = true;
            Label51.Location = new Point(20, 383);
            Label51.Name = "Label51";
            Label51.Size = new Size(140, 15);
            Label51.TabIndex = 12;
            Label51.Text = "Resume recording after:";
            // setRecResumeDelay
            setRecResumeDelay.Location = new Point(200, 380);
            setRecResumeDelay.Name = "setRecResumeDelay";
            setRecResumeDelay.Size = new Size(60, 23);
            setRecResumeDelay.TabIndex = 13;
            // Label52
            Label52.AutoSize = true;
            Label52.Location = new Point(270, 383);
            Label52.Name = "Label52";
            Label52.Size = new Size(50, 15);
            Label52.TabIndex = 14;
            Label52.Text = "seconds";
            // Label107
            Label107.AutoSize = true;
            Label107.Location = new Point(10, 12);
            Label107.Name = "Label107";
            Label107.Size = new Size(75, 15);
            Label107.TabIndex = 0;
            Label107.Text = "Application:";
            // setAppType
            setAppType.FormattingEnabled = true;
            setAppType.Location = new Point(120, 9);
            setAppType.Name = "setAppType";
            setAppType.Size = new Size(330, 23);
            setAppType.TabIndex = 1;
            setAppType.TextChanged += new System.EventHandler(setAppType_TextChanged);
            // setAppEnable
            setAppEnable.Enabled = false;
            setAppEnable.Location = new Point(460, 8);
            setAppEnable.Name = "setAppEnable";
            setAppEnable.Size = new Size(96, 25);
            setAppEnable.TabIndex = 2;
            setAppEnable.Text = "S&et";
            setAppEnable.UseVisualStyleBackColor = true;
            // pnlCRMInfo
            pnlCRMInfo.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            pnlCRMInfo.Controls.Add(label28);
            pnlCRMInfo.Controls.Add(picCRMInfoActivity);
            pnlCRMInfo.Controls.Add(label55);
            pnlCRMInfo.Controls.Add(picCRMInfoDial);
            pnlCRMInfo.Controls.Add(label54);
            pnlCRMInfo.Controls.Add(picCRMInfoCache);
            pnlCRMInfo.Controls.Add(label45);
            pnlCRMInfo.Controls.Add(picCRMInfoLive);
            pnlCRMInfo.Controls.Add(label56);
            pnlCRMInfo.Controls.Add(labelCRMInfoMarket);
            pnlCRMInfo.Controls.Add(labelCRMInfoMarket1);
            pnlCRMInfo.Controls.Add(labelCRMInfoMfg);
            pnlCRMInfo.Controls.Add(labelCRMInfoMfg1);
            pnlCRMInfo.Controls.Add(labelCRMInfoClass);
            pnlCRMInfo.Controls.Add(label46);
            pnlCRMInfo.Controls.Add(label43);
            pnlCRMInfo.Controls.Add(picCRMInfoStatus);
            pnlCRMInfo.Controls.Add(labelCRMInfoApp);
            pnlCRMInfo.Location = new Point(0, 40);
            pnlCRMInfo.Name = "pnlCRMInfo";
            pnlCRMInfo.Size = new Size(650, 155);
            pnlCRMInfo.TabIndex = 3;
            pnlCRMInfo.Visible = false;
            // labelCRMInfoApp
            labelCRMInfoApp.AutoSize = true;
            labelCRMInfoApp.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            labelCRMInfoApp.Location = new Point(20, 5);
            labelCRMInfoApp.Name = "labelCRMInfoApp";
            labelCRMInfoApp.Size = new Size(100, 17);
            labelCRMInfoApp.TabIndex = 0;
            // picCRMInfoStatus
            picCRMInfoStatus.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            picCRMInfoStatus.Location = new Point(600, 5);
            picCRMInfoStatus.Name = "picCRMInfoStatus";
            picCRMInfoStatus.Size = new Size(28, 28);
            picCRMInfoStatus.TabIndex = 1;
            // label43
            label43.BackColor = Color.Silver;
            label43.Location = new Point(20, 28);
            label43.Name = "label43";
            label43.Size = new Size(580, 1);
            label43.TabIndex = 2;
            // label46
            label46.AutoSize = true;
            label46.Location = new Point(20, 35);
            label46.Name = "label46";
            label46.Size = new Size(35, 15);
            label46.TabIndex = 3;
            label46.Text = "Type:";
            // labelCRMInfoClass
            labelCRMInfoClass.AutoSize = true;
            labelCRMInfoClass.Location = new Point(140, 35);
            labelCRMInfoClass.Name = "labelCRMInfoClass";
            labelCRMInfoClass.Size = new Size(100, 15);
            labelCRMInfoClass.TabIndex = 4;
            // labelCRMInfoMfg1
            labelCRMInfoMfg1.AutoSize = true;
            labelCRMInfoMfg1.Location = new Point(20, 57);
            labelCRMInfoMfg1.Name = "labelCRMInfoMfg1";
            labelCRMInfoMfg1.Size = new Size(85, 15);
            labelCRMInfoMfg1.TabIndex = 5;
            labelCRMInfoMfg1.Text = "Manufacturer:";
            // labelCRMInfoMfg
            labelCRMInfoMfg.AutoSize = true;
            labelCRMInfoMfg.Location = new Point(140, 57);
            labelCRMInfoMfg.Name = "labelCRMInfoMfg";
            labelCRMInfoMfg.Size = new Size(100, 15);
            labelCRMInfoMfg.TabIndex = 6;
            // labelCRMInfoMarket1
            labelCRMInfoMarket1.AutoSize = true;
            labelCRMInfoMarket1.Location = new Point(20, 79);
            labelCRMInfoMarket1.Name = "labelCRMInfoMarket1";
            labelCRMInfoMarket1.Size = new Size(50, 15);
            labelCRMInfoMarket1.TabIndex = 7;
            labelCRMInfoMarket1.Text = "Market:";
            // labelCRMInfoMarket
            labelCRMInfoMarket.AutoSize = true;
            labelCRMInfoMarket.Location = new Point(140, 79);
            labelCRMInfoMarket.Name = "labelCRMInfoMarket";
            labelCRMInfoMarket.Size = new Size(100, 15);
            labelCRMInfoMarket.TabIndex = 8;
            // label56
            label56.AutoSize = true;
            label56.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            label56.Location = new Point(20, 105);
            label56.Name = "label56";
            label56.Size = new Size(60, 15);
            label56.TabIndex = 9;
            label56.Text = "Features:";
            // picCRMInfoLive
            picCRMInfoLive.Location = new Point(20, 128);
            picCRMInfoLive.Name = "picCRMInfoLive";
            picCRMInfoLive.Size = new Size(16, 16);
            picCRMInfoLive.TabIndex = 10;
            // label45
            label45.AutoSize = true;
            label45.Location = new Point(40, 129);
            label45.Name = "label45";
            label45.Size = new Size(70, 15);
            label45.TabIndex = 11;
            label45.Text = "Live search";
            // picCRMInfoCache
            picCRMInfoCache.Location = new Point(140, 128);
            picCRMInfoCache.Name = "picCRMInfoCache";
            picCRMInfoCache.Size = new Size(16, 16);
            picCRMInfoCache.TabIndex = 12;
            // label54
            label54.AutoSize = true;
            label54.Location = new Point(160, 129);
            label54.Name = "label54";
            label54.Size = new Size(40, 15);
            label54.TabIndex = 13;
            label54.Text = "Cache";
            // picCRMInfoDial
            picCRMInfoDial.Location = new Point(240, 128);
            picCRMInfoDial.Name = "picCRMInfoDial";
            picCRMInfoDial.Size = new Size(16, 16);
            picCRMInfoDial.TabIndex = 14;
            // label55
            label55.AutoSize = true;
            label55.Location = new Point(260, 129);
            label55.Name = "label55";
            label55.Size = new Size(30, 15);
            label55.TabIndex = 15;
            label55.Text = "Dial";
            // picCRMInfoActivity
            picCRMInfoActivity.Location = new Point(340, 128);
            picCRMInfoActivity.Name = "picCRMInfoActivity";
            picCRMInfoActivity.Size = new Size(16, 16);
            picCRMInfoActivity.TabIndex = 16;
            // label28
            label28.AutoSize = true;
            label28.Location = new Point(360, 129);
            label28.Name = "label28";
            label28.Size = new Size(60, 15);
            label28.TabIndex = 17;
            label28.Text = "Activities";
            // panelCrmUnlock
            panelCrmUnlock.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            panelCrmUnlock.Controls.Add(buttonOfflineUnlock);
            panelCrmUnlock.Controls.Add(textBoxOfflineUnlock);
            panelCrmUnlock.Controls.Add(labelOfflineUnlock);
            panelCrmUnlock.Controls.Add(buttonCrmUnlock);
            panelCrmUnlock.Controls.Add(textBoxCrmUnlock);
            panelCrmUnlock.Controls.Add(label12);
            panelCrmUnlock.Controls.Add(labelHighlightCrmUnlockTip);
            panelCrmUnlock.Location = new Point(0, 40);
            panelCrmUnlock.Name = "panelCrmUnlock";
            panelCrmUnlock.Size = new Size(650, 125);
            panelCrmUnlock.TabIndex = 4;
            panelCrmUnlock.Visible = false;
            // labelHighlightCrmUnlockTip
            labelHighlightCrmUnlockTip.Location = new Point(20, 8);
            labelHighlightCrmUnlockTip.Name = "labelHighlightCrmUnlockTip";
            labelHighlightCrmUnlockTip.Size = new Size(610, 36);
            labelHighlightCrmUnlockTip.TabIndex = 0;
            labelHighlightCrmUnlockTip.Text = "Other application|: enter the unlock code for the application.";
            // label12
            label12.AutoSize = true;
            label12.Location = new Point(20, 55);
            label12.Name = "label12";
            label12.Size = new Size(80, 15);
            label12.TabIndex = 1;
            label12.Text = "Unlock code:";
            // textBoxCrmUnlock
            textBoxCrmUnlock.Location = new Point(150, 52);
            textBoxCrmUnlock.Name = "textBoxCrmUnlock";
            textBoxCrmUnlock.Size = new Size(250, 23);
            textBoxCrmUnlock.TabIndex = 2;
            // buttonCrmUnlock
            buttonCrmUnlock.Location = new Point(410, 51);
            buttonCrmUnlock.Name = "buttonCrmUnlock";
            buttonCrmUnlock.Size = new Size(90, 25);
            buttonCrmUnlock.TabIndex = 3;
            buttonCrmUnlock.Text = "&Unlock";
            buttonCrmUnlock.UseVisualStyleBackColor = true;
            // labelOfflineUnlock
            labelOfflineUnlock.AutoSize = true;
            labelOfflineUnlock.Location = new Point(20, 90);
            labelOfflineUnlock.Name = "labelOfflineUnlock";
            labelOfflineUnlock.Size = new Size(80, 15);
            labelOfflineUnlock.TabIndex = 4;
            labelOfflineUnlock.Text = "Offline code:";
            // textBoxOfflineUnlock
            textBoxOfflineUnlock.Location = new Point(150, 87);
            textBoxOfflineUnlock.Name = "textBoxOfflineUnlock";
            textBoxOfflineUnlock.Size = new Size(250, 23);
            textBoxOfflineUnlock.TabIndex = 5;
            // buttonOfflineUnlock
            buttonOfflineUnlock.Location = new Point(410, 86);
            buttonOfflineUnlock.Name = "buttonOfflineUnlock";
            buttonOfflineUnlock.Size = new Size(90, 25);
            buttonOfflineUnlock.TabIndex = 6;
            buttonOfflineUnlock.Text = "Unl&ock";
            buttonOfflineUnlock.UseVisualStyleBackColor = true;
            // pnlCRMOptions
            pnlCRMOptions.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            pnlCRMOptions.Location = new Point(0, 40);
            pnlCRMOptions.Name = "pnlCRMOptions";
            pnlCRMOptions.Size = new Size(650, 0);
            pnlCRMOptions.TabIndex = 5;
            // pnlCRMMode
            pnlCRMMode.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            pnlCRMMode.Controls.Add(Label39);
            pnlCRMMode.Controls.Add(setAppActivityShow);
            pnlCRMMode.Controls.Add(setAppActivityCreate);
            pnlCRMMode.Controls.Add(Label83);
            pnlCRMMode.Controls.Add(setAppFrequency);
            pnlCRMMode.Controls.Add(Label84);
            pnlCRMMode.Controls.Add(setAppCache);
            pnlCRMMode.Controls.Add(setAppName);
            pnlCRMMode.Controls.Add(LabelAppName);
            pnlCRMMode.Controls.Add(Label85);
            pnlCRMMode.Location = new Point(0, 40);
            pnlCRMMode.Name = "pnlCRMMode";
            pnlCRMMode.Size = new Size(650, 112);
            pnlCRMMode.TabIndex = 6;
            pnlCRMMode.Visible = false;
            // Label85
            Label85.BackColor = Color.Silver;
            Label85.Location = new Point(10, 0);
            Label85.Name = "Label85";
            Label85.Size = new Size(630, 1);
            Label85.TabIndex = 0;
            // LabelAppName
            LabelAppName.AutoSize = true;
            LabelAppName.Location = new Point(20, 8);
            LabelAppName.Name = "LabelAppName";
            LabelAppName.Size = new Size(40, 15);
            LabelAppName.TabIndex = 1;
            LabelAppName.Text = "&Name:";
            // setAppName
            setAppName.Location = new Point(150, 5);
            setAppName.Name = "setAppName";
            setAppName.Size = new Size(300, 23);
            setAppName.TabIndex = 2;
            // setAppCache
            setAppCache.AutoSize = true;
            setAppCache.Location = new Point(20, 35);
            setAppCache.Name = "setAppCache";
            setAppCache.Size = new Size(110, 19);
            setAppCache.TabIndex = 3;
            setAppCache.Text = "&Cache contacts";
            setAppCache.UseVisualStyleBackColor = true;
            // Label84
            Label84.AutoSize = true;
            Label84.Location = new Point(150, 36);
            Label84.Name = "Label84";
            Label84.Size = new Size(85, 15);
            Label84.TabIndex = 4;
            Label84.Text = "Refresh every:";
            // setAppFrequency
            setAppFrequency.Location = new Point(240, 33);
            setAppFrequency.Name = "setAppFrequency";
            setAppFrequency.Size = new Size(50, 23);
            setAppFrequency.TabIndex = 5;
            // Label83
            Label83.AutoSize = true;
            Label83.Location = new Point(295, 36);
            Label83.Name = "Label83";
            Label83.Size = new Size(50, 15);
            Label83.TabIndex = 6;
            Label83.Text = "minutes";
            // setAppActivityCreate
            setAppActivityCreate.AutoSize = true;
            setAppActivityCreate.Location = new Point(20, 62);
            setAppActivityCreate.Name = "setAppActivityCreate";
            setAppActivityCreate.Size = new Size(300, 19);
            setAppActivityCreate.TabIndex = 7;
            setAppActivityCreate.Text = "Create an activity for each call";
            setAppActivityCreate.UseVisualStyleBackColor = true;
            // setAppActivityShow
            setAppActivityShow.AutoSize = true;
            setAppActivityShow.Location = new Point(20, 86);
            setAppActivityShow.Name = "setAppActivityShow";
            setAppActivityShow.Size = new Size(300, 19);
            setAppActivityShow.TabIndex = 8;
            setAppActivityShow.Text = "Show activities";
            setAppActivityShow.UseVisualStyleBackColor = true;
            // Label39
            Label39.BackColor = Color.Silver;
            Label39.Location = new Point(10, 110);
            Label39.Name = "Label39";
            Label39.Size = new Size(630, 1);
            Label39.TabIndex = 9;
            // pnlCRMTest
            pnlCRMTest.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            pnlCRMTest.Controls.Add(Label106);
            pnlCRMTest.Controls.Add(setAppTestResult);
            pnlCRMTest.Controls.Add(Label109);
            pnlCRMTest.Controls.Add(setAppTestShow);
            pnlCRMTest.Controls.Add(setAppTestSearch);
            pnlCRMTest.Controls.Add(setAppTestTel);
            pnlCRMTest.Controls.Add(Label112);
            pnlCRMTest.Controls.Add(Label25);
            pnlCRMTest.Controls.Add(Label26);
            pnlCRMTest.Controls.Add(Label27);
            pnlCRMTest.Location = new Point(0, 152);
            pnlCRMTest.Name = "pnlCRMTest";
            pnlCRMTest.Size = new Size(650, 230);
            pnlCRMTest.TabIndex = 7;
            pnlCRMTest.Visible = false;
            // Label27
            Label27.AutoSize = true;
            Label27.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label27.Location = new Point(10, 5);
            Label27.Name = "Label27";
            Label27.Size = new Size(40, 17);
            Label27.TabIndex = 0;
            Label27.Text = "Test";
            // Label26
            Label26.BackColor = Color.Silver;
            Label26.Location = new Point(10, 25);
            Label26.Name = "Label26";
            Label26.Size = new Size(630, 1);
            Label26.TabIndex = 1;
            // Label25
            Label25.AutoSize = true;
            Label25.ForeColor = Color.Gray;
            Label25.Location = new Point(20, 32);
            Label25.Name = "Label25";
            Label25.Size = new Size(450, 15);
            Label25.TabIndex = 2;
            Label25.Text = "Search the application for a telephone number to check the settings.";
            // Label112
            Label112.AutoSize = true;
            Label112.Location = new Point(20, 60);
            Label112.Name = "Label112";
            Label112.Size = new Size(110, 15);
            Label112.TabIndex = 3;
            Label112.Text = "Telephone number:";
            // setAppTestTel
            setAppTestTel.Location = new Point(150, 57);
            setAppTestTel.Name = "setAppTestTel";
            setAppTestTel.Size = new Size(200, 23);
            setAppTestTel.TabIndex = 4;
            // setAppTestSearch
            setAppTestSearch.Enabled = false;
            setAppTestSearch.Location = new Point(360, 56);
            setAppTestSearch.Name = "setAppTestSearch";
            setAppTestSearch.Size = new Size(80, 25);
            setAppTestSearch.TabIndex = 5;
            setAppTestSearch.Text = "&Search";
            setAppTestSearch.UseVisualStyleBackColor = true;
            // setAppTestShow
            setAppTestShow.Enabled = false;
            setAppTestShow.Location = new Point(445, 56);
            setAppTestShow.Name = "setAppTestShow";
            setAppTestShow.Size = new Size(80, 25);
            setAppTestShow.TabIndex = 6;
            setAppTestShow.Text = "Sho&w";
            setAppTestShow.UseVisualStyleBackColor = true;
            // Label109
            Label109.AutoSize = true;
            Label109.Location = new Point(20, 90);
            Label109.Name = "Label109";
            Label109.Size = new Size(40, 15);
            Label109.TabIndex = 7;
            Label109.Text = "Result:";
            // setAppTestResult
            setAppTestResult.Location = new Point(150, 87);
            setAppTestResult.Multiline = true;
            setAppTestResult.Name = "setAppTestResult";
            setAppTestResult.ReadOnly = true;
            setAppTestResult.ScrollBars = ScrollBars.Vertical;
            setAppTestResult.Size = new Size(475, 120);
            setAppTestResult.TabIndex = 8;
            // Label106
            Label106.BackColor = Color.Silver;
            Label106.Location = new Point(10, 215);
            Label106.Name = "Label106";
            Label106.Size = new Size(630, 1);
            Label106.TabIndex = 9;
            // Panel5
            Panel5.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            Panel5.Controls.Add(AboutLogo_NORTL);
            Panel5.Controls.Add(btnVerUpdate);
            Panel5.Controls.Add(lUpdate);
            Panel5.Controls.Add(verUrl);
            Panel5.Controls.Add(lCopyright);
            Panel5.Controls.Add(lSubversion);
            Panel5.Controls.Add(lVersion);
            Panel5.Controls.Add(lProduct);
            Panel5.Location = new Point(0, 0);
            Panel5.Name = "Panel5";
            Panel5.Size = new Size(650, 150);
            Panel5.TabIndex = 0;
            // lProduct
            lProduct.AutoSize = true;
            lProduct.Font = new Font("Segoe UI", 18F, FontStyle.Bold);
            lProduct.Location = new Point(10, 10);
            lProduct.Name = "lProduct";
            lProduct.Size = new Size(100, 32);
            lProduct.TabIndex = 0;
            // lVersion
            lVersion.AutoSize = true;
            lVersion.Location = new Point(12, 47);
            lVersion.Name = "lVersion";
            lVersion.Size = new Size(100, 15);
            lVersion.TabIndex = 1;
            // lSubversion
            lSubversion.AutoSize = true;
            lSubversion.Location = new Point(12, 67);
            lSubversion.Name = "lSubversion";
            lSubversion.Size = new Size(100, 15);
            lSubversion.TabIndex = 2;
            // lCopyright
            lCopyright.AutoSize = true;
            lCopyright.Location = new Point(12, 87);
            lCopyright.Name = "lCopyright";
            lCopyright.Size = new Size(100, 15);
            lCopyright.TabIndex = 3;
            // verUrl
            verUrl.AutoSize = true;
            verUrl.Location = new Point(12, 107);
            verUrl.Name = "verUrl";
            verUrl.Size = new Size(100, 15);
            verUrl.TabIndex = 4;
            // lUpdate
            lUpdate.AutoSize = true;
            lUpdate.Location = new Point(12, 127);
            lUpdate.Name = "lUpdate";
            lUpdate.Size = new Size(100, 15);
            lUpdate.TabIndex = 5;
            // btnVerUpdate
            btnVerUpdate.Location = new Point(420, 121);
            btnVerUpdate.Name = "btnVerUpdate";
            btnVerUpdate.Size = new Size(110, 25);
            btnVerUpdate.TabIndex = 6;
            btnVerUpdate.Text = "&Download";
            btnVerUpdate.UseVisualStyleBackColor = true;
            btnVerUpdate.Visible = false;
            // AboutLogo_NORTL
            AboutLogo_NORTL.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            AboutLogo_NORTL.Location = new Point(510, 10);
            AboutLogo_NORTL.Name = "AboutLogo_NORTL";
            AboutLogo_NORTL.Size = new Size(128, 64);
            AboutLogo_NORTL.SizeMode = PictureBoxSizeMode.Zoom;
            AboutLogo_NORTL.TabIndex = 7;
            AboutLogo_NORTL.TabStop = false;
            // Label42
            Label42.AutoSize = true;
            Label42.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label42.Location = new Point(10, 160);
            Label42.Name = "Label42";
            Label42.Size = new Size(40, 17);
            Label42.TabIndex = 1;
            Label42.Text = "Files";
            // Label16
            Label16.BackColor = Color.Silver;
            Label16.Location = new Point(10, 180);
            Label16.Name = "Label16";
            Label16.Size = new Size(620, 1);
            Label16.TabIndex = 2;
            // verGrid
            verGrid.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            verGrid.AllowUserToAddRows = false;
            verGrid.AllowUserToDeleteRows = false;
            verGrid.AllowUserToResizeRows = false;
            verGrid.BackgroundColor = Color.White;
            verGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            verGrid.Columns.AddRange(new DataGridViewColumn[] {
                        VerGridCol0,
                        VerGridCol1,
                        VerGridCol2,
                        VerGridCol3});
            verGrid.Location = new Point(10, 190);
            verGrid.MultiSelect = false;
            verGrid.Name = "verGrid";
            verGrid.ReadOnly = true;
            verGrid.RowHeadersVisible = false;
            verGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            verGrid.Size = new Size(620, 270);
            verGrid.TabIndex = 3;
            // verCopy
            verCopy.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            verCopy.Location = new Point(10, 468);
            verCopy.Name = "verCopy";
            verCopy.Size = new Size(90, 27);
            verCopy.TabIndex = 4;
            verCopy.Text = "&Copy";
            verCopy.UseVisualStyleBackColor = true;
            // btnEula
            btnEula.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            btnEula.ImageAlign = ContentAlignment.MiddleLeft;
            btnEula.Location = new Point(105, 468);
            btnEula.Name = "btnEula";
            btnEula.Size = new Size(150, 27);
            btnEula.TabIndex = 5;
            btnEula.Text = "&Licence agreement";
            btnEula.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnEula.UseVisualStyleBackColor = true;
            // btnNotice
            btnNotice.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            btnNotice.Location = new Point(260, 468);
            btnNotice.Name = "btnNotice";
            btnNotice.Size = new Size(90, 27);
            btnNotice.TabIndex = 6;
            btnNotice.Text = "&Notices";
            btnNotice.UseVisualStyleBackColor = true;
            btnNotice.Click += new System.EventHandler(btnNotice_Click);
            // PrivacyUrl
            PrivacyUrl.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            PrivacyUrl.AutoSize = true;
            PrivacyUrl.Location = new Point(365, 474);
            PrivacyUrl.Name = "PrivacyUrl";
            PrivacyUrl.Size = new Size(90, 15);
            PrivacyUrl.TabIndex = 7;
            PrivacyUrl.Text = "Privacy policy";
            // Label29
            Label29.AutoSize = true;
            Label29.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            Label29.Location = new Point(10, 8);
            Label29.Name = "Label29";
            Label29.Size = new Size(60, 17);
            Label29.TabIndex = 0;
            Label29.Text = "Devices";
            // logDevices
            logDevices.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            logDevices.AllowUserToAddRows = false;
            logDevices.AllowUserToDeleteRows = false;
            logDevices.AllowUserToResizeRows = false;
            logDevices.BackgroundColor = Color.White;
            logDevices.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            logDevices.Columns.AddRange(new DataGridViewColumn[] {
                        Column19,
                        Column20,
                        Column21,
                        Column22});
            logDevices.Location = new Point(10, 32);
            logDevices.MultiSelect = false;
            logDevices.Name = "logDevices";
            logDevices.ReadOnly = true;
            logDevices.RowHeadersVisible = false;
            logDevices.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            logDevices.Size = new Size(620, 130);
            logDevices.TabIndex = 1;
            // logGrid
            logGrid.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            logGrid.AllowUserToAddRows = false;
            logGrid.AllowUserToDeleteRows = false;
            logGrid.AllowUserToResizeRows = false;
            logGrid.BackgroundColor = Color.White;
            logGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            logGrid.Columns.AddRange(new DataGridViewColumn[] {
                        Column15,
                        Column16,
                        Column17,
                        Column18});
            logGrid.Location = new Point(10, 170);
            logGrid.MultiSelect = false;
            logGrid.Name = "logGrid";
            logGrid.ReadOnly = true;
            logGrid.RowHeadersVisible = false;
            logGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            logGrid.Size = new Size(620, 290);
            logGrid.TabIndex = 2;
            // logCopy
            logCopy.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            logCopy.Location = new Point(10, 468);
            logCopy.Name = "logCopy";
            logCopy.Size = new Size(90, 27);
            logCopy.TabIndex = 3;
            logCopy.Text = "&Copy";
            logCopy.UseVisualStyleBackColor = true;
            // logSIP
            logSIP.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            logSIP.Location = new Point(105, 468);
            logSIP.Name = "logSIP";
            logSIP.Size = new Size(90, 27);
            logSIP.TabIndex = 4;
            logSIP.Text = "&SIP log";
            logSIP.UseVisualStyleBackColor = true;
            // DataGridViewImageColumn9
            DataGridViewImageColumn9.HeaderText = "";
            DataGridViewImageColumn9.Name = "DataGridViewImageColumn9";
            DataGridViewImageColumn9.ReadOnly = true;
            DataGridViewImageColumn9.Width = 24;
            // colAvailableState
            colAvailableState.HeaderText = "Availability";
            colAvailableState.Name = "colAvailableState";
            colAvailableState.ReadOnly = true;
            colAvailableState.Width = 140;
            // colAvailableEnter
            colAvailableEnter.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colAvailableEnter.HeaderText = "On entering";
            colAvailableEnter.Name = "colAvailableEnter";
            colAvailableEnter.ReadOnly = true;
            // colButtonEnter
            colButtonEnter.HeaderText = "";
            colButtonEnter.Name = "colButtonEnter";
            colButtonEnter.ReadOnly = true;
            colButtonEnter.Text = "...";
            colButtonEnter.UseColumnTextForButtonValue = true;
            colButtonEnter.Width = 30;
            // colAvailableExit
            colAvailableExit.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colAvailableExit.HeaderText = "On leaving";
            colAvailableExit.Name = "colAvailableExit";
            colAvailableExit.ReadOnly = true;
            // colButtonExit
            colButtonExit.HeaderText = "";
            colButtonExit.Name = "colButtonExit";
            colButtonExit.ReadOnly = true;
            colButtonExit.Text = "...";
            colButtonExit.UseColumnTextForButtonValue = true;
            colButtonExit.Width = 30;
            // Column19
            Column19.HeaderText = "";
            Column19.Name = "Column19";
            Column19.ReadOnly = true;
            Column19.Width = 24;
            // Column20
            Column20.HeaderText = "Name";
            Column20.Name = "Column20";
            Column20.ReadOnly = true;
            Column20.Width = 220;
            // Column21
            Column21.HeaderText = "Type";
            Column21.Name = "Column21";
            Column21.ReadOnly = true;
            Column21.Width = 160;
            // Column22
            Column22.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Column22.HeaderText = "State";
            Column22.Name = "Column22";
            Column22.ReadOnly = true;
            // Column15
            Column15.HeaderText = "";
            Column15.Name = "Column15";
            Column15.ReadOnly = true;
            Column15.Width = 24;
            // Column16
            Column16.HeaderText = "Time";
            Column16.Name = "Column16";
            Column16.ReadOnly = true;
            Column16.Width = 130;
            // Column17
            Column17.HeaderText = "Device";
            Column17.Name = "Column17";
            Column17.ReadOnly = true;
            Column17.Width = 130;
            // Column18
            Column18.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Column18.HeaderText = "Data";
            Column18.Name = "Column18";
            Column18.ReadOnly = true;
            // DataGridViewTextBoxColumn8
            DataGridViewTextBoxColumn8.Name = "DataGridViewTextBoxColumn8";
            // DataGridViewTextBoxColumn9
            DataGridViewTextBoxColumn9.Name = "DataGridViewTextBoxColumn9";
            // DataGridViewImageColumn8
            DataGridViewImageColumn8.Name = "DataGridViewImageColumn8";
            // DataGridViewTextBoxColumn20
            DataGridViewTextBoxColumn20.Name = "DataGridViewTextBoxColumn20";
            // DataGridViewTextBoxColumn21
            DataGridViewTextBoxColumn21.Name = "DataGridViewTextBoxColumn21";
            // dataGridViewTextBoxColumn1
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // dataGridViewTextBoxColumn2
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // dataGridViewTextBoxColumn3
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // dataGridViewTextBoxColumn4
            dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // dataGridViewTextBoxColumn5
            dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // dataGridViewTextBoxColumn6
            dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            // dataGridViewTextBoxColumn10
            dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            // dataGridViewTextBoxColumn11
            dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            // dataGridViewTextBoxColumn12
            dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            // dataGridViewTextBoxColumn13
            dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            // dataGridViewTextBoxColumn14
            dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            // dataGridViewTextBoxColumn15
            dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            // dataGridViewTextBoxColumn16
            dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            // dataGridViewTextBoxColumn17
            dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            // dataGridViewTextBoxColumn18
            dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            // Column3
            Column3.HeaderText = "";
            Column3.Name = "Column3";
            Column3.ReadOnly = true;
            Column3.Width = 24;
            // Column4
            Column4.HeaderText = "Event";
            Column4.Name = "Column4";
            Column4.ReadOnly = true;
            Column4.Width = 150;
            // Column5
            Column5.HeaderText = "Condition";
            Column5.Name = "Column5";
            Column5.ReadOnly = true;
            Column5.Width = 110;
            // Column6
            Column6.HeaderText = "Application";
            Column6.Name = "Column6";
            Column6.ReadOnly = true;
            Column6.Width = 150;
            // Column7
            Column7.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Column7.HeaderText = "Parameters";
            Column7.Name = "Column7";
            Column7.ReadOnly = true;
            // Column11
            Column11.HeaderText = "";
            Column11.Name = "Column11";
            Column11.ReadOnly = true;
            Column11.Width = 24;
            // Column12
            Column12.HeaderText = "Type";
            Column12.Name = "Column12";
            Column12.ReadOnly = true;
            Column12.Width = 90;
            // Column13
            Column13.HeaderText = "Application";
            Column13.Name = "Column13";
            Column13.ReadOnly = true;
            Column13.Width = 180;
            // Column14
            Column14.HeaderText = "Form/Page";
            Column14.Name = "Column14";
            Column14.ReadOnly = true;
            Column14.Width = 150;
            // Column23
            Column23.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Column23.HeaderText = "Title";
            Column23.Name = "Column23";
            Column23.ReadOnly = true;
            // dataGridViewTextBoxColumn19
            dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            // dataGridViewTextBoxColumn22
            dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
            // dataGridViewTextBoxColumn23
            dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
            // dataGridViewTextBoxColumn24
            dataGridViewTextBoxColumn24.Name = "dataGridViewTextBoxColumn24";
            // Column10
            Column10.HeaderText = "";
            Column10.Name = "Column10";
            Column10.ReadOnly = true;
            Column10.Width = 24;
            // Column2
            Column2.HeaderText = "Type";
            Column2.Name = "Column2";
            Column2.ReadOnly = true;
            Column2.Width = 90;
            // Column1
            Column1.HeaderText = "Application";
            Column1.Name = "Column1";
            Column1.ReadOnly = true;
            Column1.Width = 180;
            // Column8
            Column8.HeaderText = "Form";
            Column8.Name = "Column8";
            Column8.ReadOnly = true;
            Column8.Width = 150;
            // Column9
            Column9.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Column9.HeaderText = "Text box";
            Column9.Name = "Column9";
            Column9.ReadOnly = true;
            // dataGridViewTextBoxColumn25
            dataGridViewTextBoxColumn25.Name = "dataGridViewTextBoxColumn25";
            // dataGridViewTextBoxColumn26
            dataGridViewTextBoxColumn26.Name = "dataGridViewTextBoxColumn26";
            // VerGridCol0
            VerGridCol0.HeaderText = "";
            VerGridCol0.Name = "VerGridCol0";
            VerGridCol0.ReadOnly = true;
            VerGridCol0.Width = 24;
            // VerGridCol1
            VerGridCol1.HeaderText = "File";
            VerGridCol1.Name = "VerGridCol1";
            VerGridCol1.ReadOnly = true;
            VerGridCol1.Width = 220;
            // VerGridCol2
            VerGridCol2.HeaderText = "Version";
            VerGridCol2.Name = "VerGridCol2";
            VerGridCol2.ReadOnly = true;
            VerGridCol2.Width = 120;
            // VerGridCol3
            VerGridCol3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            VerGridCol3.HeaderText = "Date";
            VerGridCol3.Name = "VerGridCol3";
            VerGridCol3.ReadOnly = true;
            // dataGridViewTextBoxColumn7
            dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            // frmConfig3
            ClientSize = new Size(884, 641);
            Controls.Add(SplitContainer1);
            Font = new Font("Segoe UI", 9F);
            MinimumSize = new Size(700, 500);
            Name = "frmConfig3";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Configuration";
            Panel5.ResumeLayout(false);
            Panel5.PerformLayout();
            pnlCRMTest.ResumeLayout(false);
            pnlCRMTest.PerformLayout();
            pnlCRMMode.ResumeLayout(false);
            pnlCRMMode.PerformLayout();
            pnlCRMOptions.ResumeLayout(false);
            pnlCRMOptions.PerformLayout();
            panelCrmUnlock.ResumeLayout(false);
            panelCrmUnlock.PerformLayout();
            pnlCRMInfo.ResumeLayout(false);
            pnlCRMInfo.PerformLayout();
            pnlEvents2.ResumeLayout(false);
            pnlEvents2.PerformLayout();
            pnlEventsCall.ResumeLayout(false);
            pnlEventsCall.PerformLayout();
            pnlEventsMessage.ResumeLayout(false);
            pnlEventsMessage.PerformLayout();
            pnlAvailability2.ResumeLayout(false);
            pnlAvailability2.PerformLayout();
            pnlBusylight.ResumeLayout(false);
            pnlBusylight.PerformLayout();
            pnlLync.ResumeLayout(false);
            pnlLync.PerformLayout();
            pnlHandset.ResumeLayout(false);
            pnlHandset.PerformLayout();
            pnlAvailOptions.ResumeLayout(false);
            pnlAvailOptions.PerformLayout();
            Panel9.ResumeLayout(false);
            Panel9.PerformLayout();
            pnlCommPilot.ResumeLayout(false);
            pnlCommPilot.PerformLayout();
            pnlMeeting.ResumeLayout(false);
            pnlMeeting.PerformLayout();
            Panel15.ResumeLayout(false);
            Panel15.PerformLayout();
            Panel16.ResumeLayout(false);
            Panel16.PerformLayout();
            pnlCalendar.ResumeLayout(false);
            pnlCalendar.PerformLayout();
            pnlOfficePresence.ResumeLayout(false);
            pnlOfficePresence.PerformLayout();
            pnlTriggers2.ResumeLayout(false);
            pnlTriggers2.PerformLayout();
            pnlInterfaceAdvanced.ResumeLayout(false);
            pnlInterfaceAdvanced.PerformLayout();
            pnlInterfacePresence.ResumeLayout(false);
            pnlInterfacePresence.PerformLayout();
            TableLayoutPanel3.ResumeLayout(false);
            TableLayoutPanel3.PerformLayout();
            pnlInterface2.ResumeLayout(false);
            pnlInterface2.PerformLayout();
            pnlInterfaceToolbar.ResumeLayout(false);
            pnlInterfaceToolbar.PerformLayout();
            pnlInterfacePhone.ResumeLayout(false);
            pnlInterfacePhone.PerformLayout();
            pnlPreview.ResumeLayout(false);
            pnlPreview.PerformLayout();
            GroupBox2.ResumeLayout(false);
            GroupBox2.PerformLayout();
            GroupBox1.ResumeLayout(false);
            GroupBox1.PerformLayout();
            Panel13.ResumeLayout(false);
            Panel13.PerformLayout();
            Panel8.ResumeLayout(false);
            Panel8.PerformLayout();
            pnlPassword2.ResumeLayout(false);
            pnlPassword2.PerformLayout();
            Panel12.ResumeLayout(false);
            Panel12.PerformLayout();
            Panel1.ResumeLayout(false);
            Panel1.PerformLayout();
            TableLayoutPanel1.ResumeLayout(false);
            TableLayoutPanel1.PerformLayout();
            Panel2.ResumeLayout(false);
            Panel2.PerformLayout();
            pnlLogin.ResumeLayout(false);
            pnlLogin.PerformLayout();
            pnlEmailDdi.ResumeLayout(false);
            pnlEmailDdi.PerformLayout();
            pnlPassword.ResumeLayout(false);
            pnlPassword.PerformLayout();
            pnlOperator.ResumeLayout(false);
            pnlOperator.PerformLayout();
            pnlUserMode.ResumeLayout(false);
            pnlUserMode.PerformLayout();
            pnldevOther.ResumeLayout(false);
            pnldevOther.PerformLayout();
            pnlDevUC.ResumeLayout(false);
            pnlDevUC.PerformLayout();
            pnlLog.ResumeLayout(false);
            pnlLog.PerformLayout();
            pnlVersions.ResumeLayout(false);
            pnlVersions.PerformLayout();
            pnlCRM.ResumeLayout(false);
            pnlCRM.PerformLayout();
            pnlRecording.ResumeLayout(false);
            pnlRecording.PerformLayout();
            pnlEvents.ResumeLayout(false);
            pnlEvents.PerformLayout();
            pnlAvailability.ResumeLayout(false);
            pnlAvailability.PerformLayout();
            pnlTriggers.ResumeLayout(false);
            pnlTriggers.PerformLayout();
            pnlDialing.ResumeLayout(false);
            pnlDialing.PerformLayout();
            pnlInterface.ResumeLayout(false);
            pnlInterface.PerformLayout();
            pnlAudio.ResumeLayout(false);
            pnlAudio.PerformLayout();
            pnlMobility.ResumeLayout(false);
            pnlMobility.PerformLayout();
            pnlTelephony.ResumeLayout(false);
            pnlTelephony.PerformLayout();
            PagePanel.ResumeLayout(false);
            PagePanel.PerformLayout();
            NavPanel.ResumeLayout(false);
            NavPanel.PerformLayout();
            SplitContainer1.Panel1.ResumeLayout(false);
            SplitContainer1.Panel2.ResumeLayout(false);
            SplitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(grdDialing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(verGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(AboutLogo_NORTL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grdRecording)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grdEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(logGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(logDevices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grdAvailability)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(SplitContainer1)).EndInit();
            SplitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }

}
