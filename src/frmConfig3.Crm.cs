/*
 * Finds the contact add-ins in the application folder, builds a dbPacket entry for each one, fills
 * the CRM type list of this form, and builds the option panel for the add-in the user picks.
 * RenderSettingsCrm runs in two phases. With a null state it filters and loads the assemblies,
 * starts a web fetch and stores the packet in UCClientUi.gxAddins. If the form is visible,
 * BeginInvoke then runs it again with that packet, which merges the web data and fills setAppType.
 * m_CrmReady and m_CrmPendingId let a LoadCrmConfig request that arrives early be replayed once
 * the list is filled, and SetApp hosts the chosen add-in's controls.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using UCClient;
using UCClient.Interfaces;
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using System.IO;
using System.Drawing.Imaging;
using System.Reflection;

namespace UCClientUI
{
    public partial class frmConfig3 : Form
    {

        #region " Async Thread Functions "

        /// <summary>
        /// A null state selects the scanning phase; a non-null state must be the add-in packet
        /// produced by that phase, which is then rendered into setAppType.
        /// </summary>
        public void RenderSettingsCrm(object state)
        {
            dbPacket AddinsPacketTemp = null;
            dbPacket App = null;
            Assembly a = null;
            IDeviceContacts xDeviceContacts = null;
            String sName = null;
            // The lists are wrapped in commas so a whole type name can be matched as ",Name,".
            // With AddinInclude unset and CrmPartners "P", the default is ",*,*,P,", which
            // contains "*" and is later cleared to mean no include restriction.
            string IncludeList = ",*," + libBranding.GetBrandingText("AddinInclude", "*") + "," + libBranding.GetBrandingText("CrmPartners", "") + ",";
            string[] CrmPartners = libBranding.GetBrandingText("CrmPartners", "").Split(new char[] { ',' });
            string ExcludeList = "," + libBranding.GetBrandingText("AddinExclude", "") + ",";
            Type[] sTypes = null;
            string Exports = "";

            if (state == null)
            {
                // The event is created before the fetch is queued so the second phase has a handle
                // to wait on.
                GotAddinsFromWeb = new ManualResetEvent(false);
                ThreadPool.QueueUserWorkItem(GetAddinsFromWeb); // Asynchronous fetch of additional addins
                bool AppClientOnly = Common.IsTrue(libBranding.GetBrandingInteger("HideInvalidCrm", 0));
                string AppClientIn = libBranding.GetBrandingText("CLIENT-CRM", "");
                m_CrmReady = false;
                // Precedence runs from branding to user setting to machine setting, and a
                // non-empty registry value overrides all of them.
                IncludeList = Convert.ToString(Common.xUserSettings.get_Value("AddinInclude", IncludeList));
                ExcludeList = Convert.ToString(Common.xUserSettings.get_Value("AddinExclude", ExcludeList));
                IncludeList = Convert.ToString(Common.xMachineSettings.get_Value("AddinInclude", IncludeList));
                ExcludeList = Convert.ToString(Common.xMachineSettings.get_Value("AddinExclude", ExcludeList));
                string Reg = Convert.ToString(My.Computer.Registry.GetValue(@"HKEY_CURRENT_USER\Software\Classes\Evtavan", "Include", IncludeList));
                if (Strings.Len(Reg) > 0)
                {
                    IncludeList = Reg;
                }
                // Each registered add-in is removed from the exclude list and appended to the
                // include list. A "*" entry empties both lists and ends the loop, which makes
                // every type eligible.
                string[] lst = (RegisteredAddins).Split(new char[] { ',' });
                foreach (string l in lst)
                {
                    if (!String.IsNullOrEmpty(l))
                    {
                        if ("*".Equals(l))
                        {
                            ExcludeList = "";
                            IncludeList = "";
                            break;
                        }
                        ExcludeList = ExcludeList.Replace("," + l + ",", ",");
                        IncludeList += "" + l + ",";
                    }

                }
                // Any "*" means no include filter. The empty string then fails the length test
                // further down, so no type is dropped by it.
                if (IncludeList.Contains("*"))
                {
                    IncludeList = "";
                }
                AddinsPacketTemp = new UCClient.dbPacket();
                string[] files = My.Computer.FileSystem.GetFiles(My.Application.Info.DirectoryPath, Microsoft.VisualBasic.FileIO.SearchOption.SearchTopLevelOnly, new string[] { "addin*.dll", "devOutlook.dll" }).ToArray();
                foreach (string file in files)
                {
                    // Files whose path contains "ADDINS4." in any letter case are skipped
                    // entirely.
                    if (Strings.InStr(file, "ADDINS4.", Constants.vbTextCompare) > 0)
                    {
                        continue;
                    }
                    sTypes = null;
                    // Any failure to load the assembly or read its types leaves sTypes null, so
                    // the file is listed as not installed instead of stopping the scan.
                    try
                    {
                        a = Assembly.LoadFile(file);
                        sTypes = a.GetExportedTypes();
                    }
                    catch (System.TypeLoadException)
                    {
                        sTypes = null;
                    }
                    catch
                    {
                        sTypes = null;
                    }

                    if (sTypes == null)
                    {
                        // The display name comes from the file name: "addins.Foo.dll" becomes
                        // "Foo.dll" and then "Foo" at the first dot, and "addinBar.dll" becomes
                        // "Bar". The appended "." makes the cut work when there is no dot.
                        sName = Convert.ToString(Common.FileEnd(file));
                        sName = Strings.Replace(sName, "addins.", "", 1, -1, Constants.vbTextCompare);
                        sName = Strings.Replace(sName, "addin", "", 1, -1, Constants.vbTextCompare);
                        sName = Strings.Left(sName, Strings.InStr(sName + ".", ".", Constants.vbBinaryCompare) - 1);

                        // Filename is stored relative to the application folder; SetApp later
                        // prefixes that folder again.
                        App = new dbPacket("App", "Name=" + sName + ",Filename=" + Strings.Replace(file, My.Application.Info.DirectoryPath + @"\", "", 1, -1, Constants.vbTextCompare));
                        App.set_Value("Description", null, sName + " - not installed");
                        AddinsPacketTemp.Append(App);
                        continue;
                    }

                    foreach (Type sType in sTypes)
                    {
                        // Types pass filters in order: they must implement IDeviceContacts, must
                        // not be the base class or start with '_', and must not be excluded by
                        // name or by a '*' anywhere in the exclude list.
                        if (sType.GetInterface("IDeviceContacts", true) == null)
                            continue;
                        if (sType.Name.Equals("CONTACTSBASE", StringComparison.OrdinalIgnoreCase))
                            continue; // Ignore undefined virtual classes!
                        if (sType.Name[0] == '_') continue; // Ignore undefined virutal _- and __classes
                        if (0 <= ExcludeList.IndexOf("," + sType.Name + ",", StringComparison.OrdinalIgnoreCase)) continue;
                        if (0 <= ExcludeList.IndexOf('*')) continue;
                        // Exports collects names before the include test, so it also holds types
                        // that the include list drops next.
                        Exports = Exports + sType.Name + ",";
                        // A list of two characters or fewer, such as "," or ",,", counts as empty
                        // and filters nothing.
                        if (2 < IncludeList.Length && -1 == IncludeList.IndexOf("," + sType.Name + ",", StringComparison.OrdinalIgnoreCase)) continue;

                        // When HideInvalidCrm is set in branding and the form is in CLIENT mode,
                        // only types named in the CLIENT-CRM branding list are kept.
                        if (AppClientOnly && m_Mode == "CLIENT" && -1 == ("," + AppClientIn + ",").IndexOf("," + sType.Name + ",", StringComparison.OrdinalIgnoreCase))
                            continue; // Not linked to client - ignore type
                        // A null instance drops the type silently.
                        xDeviceContacts = (IDeviceContacts)Common.CreateNetObjectFrom(file, sType.FullName);
                        if (xDeviceContacts == null)
                        {
                            continue;
                        }
                        App = new dbPacket("App", "Name=" + sType.FullName + ",Filename=" + Strings.Replace(file, My.Application.Info.DirectoryPath + @"\", "", 1, -1, Constants.vbTextCompare));
                        // The add-in's own Name property is preferred as the description; an empty
                        // one falls back to the type name.
                        sName = Convert.ToString(xDeviceContacts.GetProperty("Name"));
                        if (sName.Length == 0)
                        {
                            sName = sType.Name;
                        }
                        App.set_Value("Description", null, sName);
                        // Partner is checked first, so a type that is both a branding partner and
                        // a registered add-in is marked Partner.
                        if (CrmPartners.Contains(sType.Name, StringComparer.OrdinalIgnoreCase))
                        {
                            App.set_Value("Status", null, "Partner");
                        }
                        else if (RegisteredAddins.Split(new char[] { ',' }).Contains(sType.Name, StringComparer.OrdinalIgnoreCase))
                        {
                            App.set_Value("Status", null, "Other");
                        }
                        else
                        {
                            App.set_Value("Status", null, "Standard");
                        }

                        // The icon is stored as Base64 PNG text so it travels inside the packet;
                        // the using blocks dispose both the image and the stream.
                        using (System.Drawing.Image icon16 = xDeviceContacts.GetPicture("ICON16"))
                        {
                            if (icon16 != null)
                            {
                                using (MemoryStream m = new MemoryStream())
                                {
                                    icon16.Save(m, System.Drawing.Imaging.ImageFormat.Png);
                                    App.set_Value("Icon16", null, Convert.ToBase64String(m.ToArray()));
                                }
                            }
                        }
                        // The as cast yields null when the Capabilities property is not a
                        // dbPacket.
                        dbPacket Cap = xDeviceContacts.GetProperty("Capabilities") as dbPacket;
                        App.Append(Cap);
                        AddinsPacketTemp.Append(App);
                        xDeviceContacts = null;
                    }
                }
                // The global is set in both cases, but the render phase is queued only while the
                // form is visible; otherwise setAppType stays unfilled and m_CrmReady stays false.
                UCClientUi.gxAddins = AddinsPacketTemp;
                // Scan additional online addins asynchronously

                if (Visible)
                {
                    crmInfoLoadAsync = BeginInvoke(new Delegate_RenderSettingsCrm(RenderSettingsCrm), AddinsPacketTemp); // Render icons
                }
                return;
            }
            AddinsPacketTemp = (dbPacket)state;
            // The wait lasts at most five seconds. If the fetch has not set AddinsFromWeb by then,
            // merging is skipped.
            GotAddinsFromWeb?.WaitOne(5000);
            if (AddinsFromWeb != null)
            {
                // Scan additional addins
                foreach (dbPacket onlineAddin in AddinsFromWeb.SubPackets)
                {
                    // Only online entries whose Name matches a local add-in are merged;
                    // online-only entries are not added to the list.
                    dbPacket newAddin = AddinsPacketTemp.SubPackets["Name", onlineAddin.get_Value("Name").ToString()];
                    if (newAddin != null && newAddin.Valid())
                    {
                        newAddin.Merge(onlineAddin, false);
                    }
                }
            }
            setAppType.Sorted = true;
            setAppType.AllItems = new List<object>();
            foreach (object Item in AddinsPacketTemp.SubPackets)
            {
                App = (dbPacket)Item;
                // Id mirrors Name, so setAppType_SelectedIndexChanged can tell a real add-in from
                // the "Other" entry, which has no Id.
                App.set_Value("Id", null, App.get_Value("Name"));
                App.set_Value("Description", null, UCClientUi.QT(Convert.ToString(App.get_Value("Description"))));
                App.ToStringName = "Description";
                setAppType.AddItem(App);
            }
            // Add the 'Other' option as last in list
            App = new dbPacket("App");
            // This entry has no Name, Id or Filename, so selecting it never enables setAppEnable.
            App.set_Value("Description", null, "(" + UCClientUi.QT("Other application...") + ")");
            App.set_Value("Special", null, "OTHER");
            App.set_Value("Status", null, "NONE");
            App.ToStringName = "Description";
            setAppType.AddItem(App, true);
            m_CrmReady = true;
            // A configuration requested while the list was still loading is loaded now, and the
            // pending id is cleared so it runs only once.
            if (Strings.Len(m_CrmPendingId) > 0)
            {
                LoadCrmConfig(m_CrmPendingId);
                m_CrmPendingId = "";
            }
        }

        #endregion

        #region " CTI CRM settings panel "

        /// <summary>
        /// Acts only while the name box is empty or no configuration id is held in pnlCRM.Tag. The
        /// name defaults to the item text before the first "(", so "Foo (x)" gives "Foo ".
        /// </summary>
        private void setAppType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Strings.Len(setAppName.Text) == 0 | Strings.Len(pnlCRM.Tag) == 0)
            {
                setAppName.Text = Strings.Left(setAppType.Text, Strings.InStr(setAppType.Text + "(", "(", Constants.vbBinaryCompare) - 1);
                bool isPopupEnabled = false;
                dbPacket a = setAppType.SelectedItem as dbPacket;
                // The enable button is usable only for an item with a non-empty Id and while the
                // button is in its SET state.
                if (a != null && a.Valid() && a.HasSubPacket("Id") && !string.IsNullOrEmpty(a.get_Value("Id").ToString()))
                {
                    if (Convert.ToString(setAppEnable.Tag) == "SET")
                    {
                        isPopupEnabled = true;
                    }
                }
                setAppEnable.Enabled = isPopupEnabled;
            }
        }

        /// <summary>
        /// setAppEnable.Tag drives three states. SET creates a new configuration, while ENABLE and
        /// DISABLE toggle each other and the option and test panels. The type list is locked after
        /// any click.
        /// </summary>
        private void setAppEnable_Click(object sender, EventArgs e)
        {
            pnlCRMInfo.Visible = false;
            LabelAppName.Visible = setAppName.Visible = !pnlCRMInfo.Visible;
            setAppType.Enabled = false;
            switch (Convert.ToString(setAppEnable.Tag))
            {
                case "SET":
                    // The new configuration id is an upper-cased GUID, held in pnlCRM.Tag and
                    // passed to SetApp.
                    pnlCRM.Tag = Strings.UCase(Common.GetGuid());
                    lblheader.Text = setAppName.Text;
                    setAppEnable.Text = UCClientUi.QT("Disabl&e", true);
                    setAppEnable.Tag = "DISABLE";
                    // save changes immediatley
                    if (SetCrmConfig())
                    {
                        SetApp((dbPacket)setAppType.SelectedItem, Convert.ToString(pnlCRM.Tag));
                    }
                    else
                    {
                        m_CurrPanel = "";
                        ItemClick("CRM", null);
                    }
                    setAppEnable.Enabled = true;
                    break;
                case "ENABLE":
                    setAppEnable.Text = UCClientUi.QT("Disabl&e", true);
                    setAppEnable.Tag = "DISABLE";
                    pnlCRMOptions.Enabled = true;
                    pnlCRMTest.Enabled = true;
                    break;
                case "DISABLE":
                    setAppEnable.Text = UCClientUi.QT("&Enable", true);
                    setAppEnable.Tag = "ENABLE";
                    pnlCRMOptions.Enabled = false;
                    pnlCRMTest.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Returns without changing the panel when xApp is null, its Filename is empty, or the
        /// device cannot be created. The configuration comes from cfgCrm under sId, or is a new
        /// empty Configuration packet.
        /// </summary>
        public void SetApp(dbPacket xApp, string sId)
        {
            IDevice xDevice = null;
            dbPacket Cfg = null;
            dbPacket ConfigurationControls;
            dbPacket Capability;
            ctlConfigPanel NewControl;
            Control Crm;

            int nTop = 0;
            if (xApp is null)
            {
                return;
            }
            if (Strings.Len(xApp.get_Value("Filename").ToString()) == 0)
            {
                return;
            }
            xDevice = (IDevice)Common.CreateNetObjectFrom(My.Application.Info.DirectoryPath + @"\" + xApp.get_Value("Filename").ToString(), Convert.ToString(xApp.get_Value("Name")));
            if (xDevice == null)
            {
                return;
            }
            if (!cfgCrm.TryGetValue(sId, out Cfg))
            {
                Cfg = new dbPacket("Configuration");
            }
            // Old add-in controls are disposed and the panel height reset before new ones are
            // stacked from nTop 0.
            DisposeCrmControls();
            HelpCrmId = Convert.ToString(xApp.get_Value("Name"));
            pnlCRMOptions.Height = 0;
            // Translation and branding are handed to the device before its controls and
            // capabilities are requested.
            xDevice.SetProperty("Translation", UCClientUi.gTranslate);
            xDevice.SetProperty("Branding", libBranding.Branding);

            ConfigurationControls = (dbPacket)xDevice.GetProperty("ConfigurationControls");
            Capability = (dbPacket)xDevice.GetProperty("Capabilities");

            foreach (dbPacket Entry in ConfigurationControls.SubPackets)
            {
                NewControl = new ctlConfigPanel();
                Crm = null;
                // Each entry's Id names a device property that returns the Control to host;
                // entries that return null are skipped.
                Crm = (Control)xDevice.GetProperty(Convert.ToString(Entry.get_Value("Id")));
                if (Crm != null)
                {
                    NewControl.Visible = true;
                    Crm.Visible = true;
                    NewControl.Parent = pnlCRMOptions;
                    NewControl.Location = new System.Drawing.Point(0, nTop);
                    NewControl.Width = pnlCRMOptions.Width;
                    Application.DoEvents();  // User Interface Control scaling , Width factors, etc will be available after this call!!!
                    // ShowAppointments is written on every hosted control. For a first party it
                    // uses MeetingDnd, falling back to HasAvailability and then 0; otherwise it is
                    // 2.
                    Cfg.set_Value("ShowAppointments", null, m_FirstParty ? libBranding.GetBrandingInteger("MeetingDnd", libBranding.GetBrandingInteger("HasAvailability", 0)) : 2);
                    NewControl.SetConfigControl(UCClientUi.QT(Convert.ToString(Entry.get_Value("Name"))), Crm, Cfg);
                    NewControl.Resize += pnlCRMOptions_Resize;
                    // Controls are stacked vertically, each placed below the total height of those
                    // before it.
                    nTop += NewControl.Height;
                }
            }
            setAppCache.Enabled = true;
            // Cache defaults to "1" when the capability is absent. A non-live add-in disables both
            // test buttons and locks the cache box to the capability value.
            if (Capability is object)
            {
                if (Common.IsFalse(Convert.ToString(Capability.get_Value("Cache", "1"))))
                {
                    setAppCache.Checked = false;
                    setAppCache.Enabled = false;
                }
                bool CrmLive = Common.IsTrue(Convert.ToString(Capability.get_Value("Live", "1")));
                setAppTestSearch.Enabled = CrmLive;
                setAppTestTel.Enabled = CrmLive;
                if (!CrmLive)
                {
                    setAppCache.Enabled = false;
                    setAppCache.Checked = Common.IsTrue(Convert.ToString(Capability.get_Value("Cache", "1")));
                }
            }
            // Both activity boxes stay enabled when there is no Capabilities packet. A missing
            // ActivityCreate or ActivityShow key defaults to "0", which disables and clears that
            // box.
            setAppActivityCreate.Enabled = true;
            setAppActivityShow.Enabled = true;
            if (Capability is object)
            {
                if (Common.IsFalse(Convert.ToString(Capability.get_Value("ActivityCreate", "0"))))
                {
                    setAppActivityCreate.Enabled = false;
                    setAppActivityCreate.Checked = false;
                }
                if (Common.IsFalse(Convert.ToString(Capability.get_Value("ActivityShow", "0"))))
                {
                    setAppActivityShow.Enabled = false;
                    setAppActivityShow.Checked = false;
                }
            }
            // Called directly so the panels are laid out for the new set of controls.
            pnlCRMOptions_Resize(null, null);
            pnlCRMTest.Visible = true;
            pnlCRMMode.Visible = true;
        }

        #endregion

    }
}
