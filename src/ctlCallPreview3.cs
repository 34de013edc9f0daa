/*
 * Shows one telephone call as a stacked set of panels inside a preview window: a caption, the
 * contact, optional notes, optional CRM buttons, optional local-line details and an action row.
 * Render reads a call packet and fills the labels. It then builds buttons from the packet's
 * actions, the contact's own data actions, an optional "New contact" entry and configured
 * application buttons, and finally calls ResizePanels to re-stack the panels. Button slots come
 * from the btnActions and btnCRMActions arrays, which are filled only in the Load handler, so
 * buttons can appear only once Load has run. Initialize supplies the device and connection Id that
 * ReDraw and the one-second DurationTimer use to keep the duration pill current. Clicks either
 * raise the action through oTrayMenu or open an inline number box whose OK button calls telephony
 * methods on UCClientUi.gDevice.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using UCClient;
using UCClient.Interfaces;
using UCClientUI;
using Timer = System.Windows.Forms.Timer;

namespace UCClientUI
{
    /// <summary>
    /// Initialize, Render and ForceClose each check InvokeRequired and re-post themselves with
    /// BeginInvoke, so callers on other threads get asynchronous execution on the UI thread rather
    /// than an immediate result.
    /// </summary>
    public class ctlCallPreview3 : UserControl
    {
        /// <summary>
        /// The parent form is kept because SetMinSize sets its MinimumSize and MaximumSize and asks
        /// it for ItemCount.
        /// </summary>
        public ctlCallPreview3(frmPreview3 ParentForm)
        {
            InitializeComponent();

            _ParentForm = ParentForm;

            // All eighteen action buttons share one click handler, which reads the action string
            // that Render stored in the clicked button's Tag.
            btnAction1.Click += new EventHandler(btnActions_Click);
            btnAction2.Click += new EventHandler(btnActions_Click);
            btnAction3.Click += new EventHandler(btnActions_Click);
            btnAction4.Click += new EventHandler(btnActions_Click);
            btnAction5.Click += new EventHandler(btnActions_Click);
            btnAction6.Click += new EventHandler(btnActions_Click);
            btnAction7.Click += new EventHandler(btnActions_Click);
            btnAction8.Click += new EventHandler(btnActions_Click);
            btnAction9.Click += new EventHandler(btnActions_Click);

            btnCRMActions1.Click += new EventHandler(btnActions_Click);
            btnCRMActions2.Click += new EventHandler(btnActions_Click);
            btnCRMActions3.Click += new EventHandler(btnActions_Click);
            btnCRMActions4.Click += new EventHandler(btnActions_Click);
            btnCRMActions5.Click += new EventHandler(btnActions_Click);
            btnCRMActions6.Click += new EventHandler(btnActions_Click);
            btnCRMActions7.Click += new EventHandler(btnActions_Click);
            btnCRMActions8.Click += new EventHandler(btnActions_Click);
            btnCRMActions9.Click += new EventHandler(btnActions_Click);

            // ResizeRedraw repaints the whole control on every resize, so the divider lines drawn
            // in the panel Paint handlers stay in the right place; double buffering reduces
            // flicker during those repaints.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Holds the upper-cased entity type from the last Render; "CONNECTION" fills the call
        /// details, and "MESSAGE" makes a button click also remove the preview.
        /// </summary>
        private string m_Type = "";
        private string trUnknown = UCClientUi.QT("Unknown");

        /// <summary>
        /// Remote party of the call as chosen in Render by Direction and gPopDdi; it is also the
        /// packet passed with every raised action.
        /// </summary>
        private UCClient.dbPacket m_xContact;
        /// <summary>
        /// Local side of the call, chosen opposite to m_xContact; used for the local-line label and
        /// for deciding whether the call-details panel appears.
        /// </summary>
        private UCClient.dbPacket m_xLocal;
        /// <summary>
        /// When set from the DialOnly branding value, Render offers only actions that start with
        /// HANGUP.
        /// </summary>
        private bool m_DialOnly;

        /// <summary>
        /// Connection packet fetched by ReDraw; UpdateDuration reads its _Time and
        /// Call\DurationTotal values and clears the duration text while it is null.
        /// </summary>
        private UCClient.dbPacket m_CurrConn;

        private UCClient.Interfaces.IDeviceTelephony _Device;


        /// <summary>
        /// Assigning a new device moves the DeviceEvent subscription from the old device to the new
        /// one, so each device event triggers at most one ReDraw from this control.
        /// </summary>
        public UCClient.Interfaces.IDeviceTelephony m_Device
        {
            get
            {
                return _Device;
            }
            set
            {
                // Unsubscribing first matters because Initialize can assign the same device twice,
                // once on the calling thread and again after being re-posted to the UI thread.
                if (_Device != null)
                {
                    ((UCClient.Interfaces.IDevice)_Device).DeviceEvent -= m_Device_DeviceEvent;
                }
                _Device = value;
                if (_Device != null)
                {
                    ((UCClient.Interfaces.IDevice)_Device).DeviceEvent += m_Device_DeviceEvent;
                }
            }
        }

        /// <summary>
        /// The packet is ignored; any event from the device simply refreshes the connection and its
        /// duration.
        /// </summary>
        private void m_Device_DeviceEvent(dbPacket Packet)
        {
            ReDraw();
        }

        /// <summary>
        /// Ten entries, but only indexes 1 to 9 are filled in the Load handler; index 0 stays null
        /// and every loop in Render runs from 1 to UBound, which is 9.
        /// </summary>
        public PictureBoxRollover[] btnActions = new PictureBoxRollover[10];

        /// <summary>
        /// Same layout as btnActions: slots 1 to 9 hold the CRM buttons, and the designer places
        /// slot 1 rightmost, with each higher slot 32 pixels further left.
        /// </summary>
        public PictureBoxRollover[] btnCRMActions = new PictureBoxRollover[10];

        private frmPreview3 _ParentForm;
        private string _Id;
        private string _EntityType;

        internal TrayMenu3 oTrayMenu;

        internal string Hash;
        public bool Permanent;
        public bool SupportDtmf;

        /// <summary>
        /// These flags are set by Render and read by ExpandForm and SetMinSize to decide which
        /// optional panels are stacked and whether the parent window may grow taller.
        /// </summary>
        public bool ShowCRMPanel;
        public bool ShowCallDetailsPanel;
        public bool ShowNotesPanel;
        public bool CallConnected;

        /// <summary>
        /// Starts Expanded, so ResizePanels re-stacks the panels after each Render until the
        /// ItemState setter collapses the item.
        /// </summary>
        private PreviewItemState _ItemState = PreviewItemState.Expanded;
        /// <summary>
        /// Minimum width, in pixels, that SetMinSize gives the parent form in both of its cases.
        /// </summary>
        private int iMinWidth = 220;

        public string Id
        {
            get { return _Id; }
        }

        private delegate void Delegate_Initialize(UCClient.Interfaces.IDevice Device, string Id);

        /// <summary>
        /// Must run before ReDraw can find the connection, because ReDraw does nothing while _Id is
        /// empty.
        /// </summary>
        public void Initialize(UCClient.Interfaces.IDevice Device, String Id)
        {
            // The device is assigned before the thread check, so on a background call it is
            // assigned here and again when the re-posted call runs; the setter's unsubscribe keeps
            // that from adding a second handler.
            m_Device = (UCClient.Interfaces.IDeviceTelephony)Device;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Delegate_Initialize(Initialize), Device, Id);
                return;
            }
            _Id = Id;

            // The branding integer is turned into a string and tested by Common.IsTrue; the
            // default 0 leaves all actions available.
            m_DialOnly = (Common.IsTrue(libBranding.GetBrandingInteger("DialOnly", 0).ToString()));
        }

        /// <summary>
        /// Looks up the current connection for _Id on the device, which is cast to UCClient.Device
        /// for GetConnection, and refreshes the duration only when the returned packet is valid.
        /// </summary>
        private void ReDraw()
        {
            if (m_Device == null) return;
            if (Strings.Len(_Id) > 0)
            {
                // m_CurrConn is replaced on every call, so a null result leaves UpdateDuration
                // showing an empty duration on the next timer tick.
                m_CurrConn = ((UCClient.Device)m_Device).GetConnection(_Id);
                if ((m_CurrConn != null) && m_CurrConn.Valid() == true)
                {
                    UpdateDuration();
                }
            }

        }

    private delegate void Delegate_Render(string sEntityType, dbPacket xValues);

        /// <summary>
        /// Fills the whole control from a call packet; it can run many times for the same call as
        /// its state changes, so every label, button and panel flag is reset or overwritten each
        /// time.
        /// </summary>
        public void Render(string sEntityType, UCClient.dbPacket xValues)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Delegate_Render(Render), sEntityType, xValues);
                return;
            }
            // Clears and hides any half-entered number from a previous consult, transfer or dial
            // prompt before the buttons are rebuilt.
            HideTransferPanel();

            _EntityType = sEntityType;
            // The state icon is looked up by a resource name made from "Preview_CallState_" and
            // the packet's State value passed through Common.Proper.
            picCallState.Image = (Bitmap)Resources.GetPicture("Preview_CallState_" + Common.Proper(xValues.get_Value("State") + "", false));
            int i = 1;
            int iCrmCount = 1;
            // Actions shown in the action row start from the call packet's own Actions sub-packet;
            // contact actions and the default contact action are appended to this object later.
            var xActions = xValues.get_SubPacket("Actions", true).Clone();

            bool defaultActions = true;
            dbPacket xAction = null;

            if (xValues == null) return;
            ShowCRMPanel = false;
            // All CRM slots are hidden first; only slots filled further down are made visible
            // again.
            for (int k = 1; k <= Information.UBound(this.btnCRMActions, 1); k++)
            {
                if (btnCRMActions[k] != null)
                    btnCRMActions[k].Visible = false;
            }
            // CallConnected is true only when State is exactly "CONNECTED"; a conferenced call
            // leaves it false.
            CallConnected = (xValues.get_Value("State") + "" == "CONNECTED");
            // Zero makes SetTimer fall back to the User\FadeTimer setting.
            SetTimer(0);

            // Only a "CONNECTION" type fills the details and buttons; for any other type i stays
            // 1, so the loop at the end hides every action button.
            m_Type = Strings.UCase(sEntityType);
            calCompany.Text = "";

            string tempVar = m_Type;
            if (tempVar == "CONNECTION")
            {
                string strHandledConnection = (xValues.get_Value("HeldConnectionId")).ToString();

                // With the global gPopDdi flag set, the called party is always treated as the
                // contact, whatever the call direction, and the Control policy check below is
                // skipped.
                if (UCClientUi.gPopDdi == true)
                {
                    m_xContact = xValues.get_SubPacket(@"Call\CalledContact", false);
                    m_xLocal = xValues.get_SubPacket(@"Call\CallerContact", false);
                }
                else
                {
                    // Without the Control policy the call's own actions are dropped by starting
                    // from an empty Actions packet; contact data actions and the default New
                    // contact action can still be added.
                    if (UCClientUi.gSession.HasPolicy("Control") == false)
                    {
                        xActions = new dbPacket("Actions");
                    }

                    string tempVar2 = Strings.UCase(Conversions.ToString(xValues.get_Value("Direction")));
                    // Direction "I" means the caller is the remote contact; any other value,
                    // including empty, treats the called party as the contact.
                    if (tempVar2 == "I")
                    {
                        m_xContact = xValues.get_SubPacket(@"Call\CallerContact", false);
                        m_xLocal = xValues.get_SubPacket(@"Call\CalledContact", false);
                    }
                    else
                    {
                        m_xContact = xValues.get_SubPacket(@"Call\CalledContact", false);
                        m_xLocal = xValues.get_SubPacket(@"Call\CallerContact", false);
                    }
                }

                string strDepartment = Convert.ToString(m_xContact.get_Value("Department"));
                string strCompany = Convert.ToString(m_xContact.get_Value("CompanyName"));


                // The department is shown when present, otherwise the company name.
                if (strDepartment != "")
                    calCompany.Text = strDepartment;
                else
                    calCompany.Text = strCompany;

                string strDurationTotal = Convert.ToString(xValues.get_SubPacket(@"Call\DurationTotal", false));

                // The timer interval is 1000 ms, so once started the duration pill updates every
                // second through UpdateDuration.
                if (DurationTimer.Enabled == false)
                {
                    DurationTimer.Start();
                }

                //TITLE CONSTRUCTION
                string strCaptionTitle = "";
                // Caption choice: a call whose Call\External is not true is "Internal call"; an
                // external call with Direction "O" is outgoing, and any other external direction
                // is incoming. For example, External "1", Direction "I", State "RINGING" gives
                // "Incoming call: " followed by the translated state.
                if (Common.IsTrue(Convert.ToString(xValues.get_Value(@"Call\External"))) != true)
                {
                    strCaptionTitle = UCClientUi.QT("Internal call");
                }
                else if (Conversions.ToString(xValues.get_Value("Direction")) == "O")
                {
                    strCaptionTitle = UCClientUi.QT("Outgoing call");
                }
                else
                {
                    strCaptionTitle = UCClientUi.QT("Incoming call");
                }
                // State falls back to "Unknown" before translation when the packet has no State
                // value.
                Caption.Text = strCaptionTitle + ": " + UCClientUi.QT(Common.Proper(Convert.ToString(xValues.get_Value("State", "Unknown")), false));

                // Name falls back from DisplayName to Name to the translated "Unknown"; carriage
                // returns become ", " and line feeds are removed, so "Sales\r\nLondon" shows as
                // "Sales, London".
                calContactName.Text = Strings.Replace(Strings.Replace((Convert.ToString(m_xContact.get_Value("DisplayName", m_xContact.get_Value("Name", trUnknown)))), "\r", ", ", 1, -1, CompareMethod.Binary), "\n", "", 1, -1, CompareMethod.Binary);

                string strPhone = Convert.ToString(m_xContact.get_Value("DisplayTel", ""));
                // With the ShowTrunk branding option on and a non-empty Call\Trunk, the trunk is
                // appended in brackets to the phone text and also shown in the capTrunk pill; for
                // example "2001" with trunk "T2" shows "2001 [T2]".
                if (Common.IsTrue(libBranding.GetBrandingInteger("ShowTrunk", 0).ToString()) == true)
                {
                    if (Convert.ToBoolean(Strings.Len(xValues.get_Value(@"Call\Trunk"))) == true)
                    {
                        strPhone += " [" + Convert.ToString(xValues.get_Value(@"Call\Trunk")) + "]";
                        capTrunk.Visible = true;
                        capTrunk.Text = Convert.ToString(xValues.get_Value(@"Call\Trunk"));
                    }
                    else
                    {
                        capTrunk.Visible = false;
                    }
                }
                else
                {
                    capTrunk.Visible = false;
                }
                calContactTel.Text = strPhone;

                // Notes come from the contact first; otherwise the first non-empty Notes value
                // among its Data sub-packets is used, and later values are ignored once one is
                // found.
                string strNotes = Convert.ToString(m_xContact.get_Value("Notes"));
                foreach (dbPacket xPacket in m_xContact.get_SubPacket("Data", false).SubPackets)
                {
                    if (strNotes.Length == 0)
                    {
                        strNotes = Convert.ToString(xPacket.get_Value("Notes"));
                    }
                }
                // ShowNotesPanel mirrors the label's visibility so ExpandForm and SetMinSize know
                // whether the 60-pixel notes panel is stacked.
                calNotes.Visible = (strNotes.Length > 0);
                calNotes.Text = strNotes;
                ShowNotesPanel = calNotes.Visible;

                // At dial tone with no number yet, the contact area becomes a "Please dial ..."
                // prompt and the picture Tag is cleared, so the next Render with a real contact
                // reloads its photo.
                if ((xValues.get_Value("State") ?? "").ToString() == "DIALTONE" && Strings.Len(strPhone) == 0)
                {
                    calContactName.Text = UCClientUi.QT("Please dial") + " ...";
                    calContactTel.Text = "";
                    calPicture.Image = null;
                    calPicture.Tag = "";
                }
                else
                {
                    // The photo is reloaded only when its value differs from the one remembered in
                    // calPicture.Tag, so repeated Renders for the same contact skip the image
                    // cache lookup.
                    if (m_xContact.HasValue("Photo") && Convert.ToString(calPicture.Tag) != (m_xContact.get_Value("Photo") ?? "").ToString())
                    {
                        calPicture.Size = new Size(48, 48);
                        calPicture.Image = (Bitmap)ContactImageCache.Instance.GetImage(calPicture.Size, Convert.ToString(m_xContact.get_Value("Photo")));
                    }
                }

                // position some of the labels now the text has been updated
                labelSplitter.Left = calContactTel.Right + 1;
                // calContactTel auto-sizes to its text, so the splitter and location label are
                // moved after the text is set to sit just to its right.
                calLocation.Left = labelSplitter.Right + 1;

                if (calPicture.Image != null)
                {
                    calPicture.Visible = true;
                    calPicture.Tag = m_xContact.get_Value("Photo");
                }
                else
                {
                    // Without a photo, a generated 48-pixel thumbnail built from the contact's
                    // DisplayName is shown instead.
                    calPicture.Image = UCClient.Pictures.GetBasicThumbnail(Convert.ToString(m_xContact.get_Value("DisplayName", null)), 48);
                    calPicture.Size = new Size(48, 48);
                }

                string strLocalName = Convert.ToString(m_xLocal.get_Value("DisplayName", ""));
                // The local label is the DisplayTel followed by two spaces and the display name,
                // with the name left out when it equals the number; tel "200" and name "Reception"
                // give "200  Reception", while tel "200" and name "200" give "200".
                calLocal.Text = Strings.Trim(m_xLocal.get_Value("DisplayTel") + "  " + (strLocalName != (m_xLocal.get_Value("DisplayTel") + "") ? strLocalName : ""));

                if (m_xLocal != null)
                {
                    // The details panel appears only when the local side is the called contact and
                    // its Tel differs from the MainDevice\Device setting for the current device
                    // mode; every other case hides it and clears ShowCallDetailsPanel.
                    if (Strings.UCase(m_xLocal.Name) == "CALLEDCONTACT" && (Convert.ToString(m_xLocal.get_Value("Tel")) != Common.xCombinedSettings.get_Value(UCClientUi.gDeviceMode + @"\Devices\MainDevice\Device", "") + ""))
                    {
                        calLocal.Visible = true;
                        calDDI.Visible = true;
                        ShowCallDetailsPanel = true;
                    }
                    else
                    {
                        calLocal.Visible = false;
                        calDDI.Visible = false;
                        ShowCallDetailsPanel = false;
                    }
                }

                // Show distance and location
                if (m_xContact != null)
                {
                    calLocation.Text = Conversions.ToString(m_xContact.get_Value(@"Location\DisplayName"));
                    string tempVar3 = Convert.ToString(m_xContact.get_Value("ClassType")).ToUpper();
                    // Contacts of class type CI, CU or CA are labelled "Internal call" and get
                    // zero coordinates, which setCallLocation treats as having no map link.
                    if (tempVar3 == "CI" || tempVar3 == "CU" || tempVar3 == "CA")
                    {
                        setCallLocation(UCClientUi.QT("Internal call"), 0, 0);
                    }
                    else
                    {
                        // Coordinates are parsed with the invariant culture to match how
                        // setCallLocation formats them into the link Tag; missing values become 0
                        // and the name falls back to the translated "(Unknown)".
                        setCallLocation(Convert.ToString(m_xContact.get_Value(@"Location\DisplayName", UCClientUi.QT("(Unknown)"))), Convert.ToDouble(m_xContact.get_Value(@"Location\Area\Latitude", 0), System.Globalization.CultureInfo.InvariantCulture), Convert.ToDouble(m_xContact.get_Value(@"Location\Area\Longitude", 0), System.Globalization.CultureInfo.InvariantCulture));
                    }
                }

                // Permanent is true for every state except CONNECTED and CONFERENCED.
                Permanent = (Convert.ToString(xValues.get_Value("State")) != "CONNECTED" & Convert.ToString(xValues.get_Value("State")) != "CONFERENCED");

                // Each action in the contact's Data sub-packets is appended under the name
                // "Action", so the name filter further down accepts it; any one of these
                // suppresses the default New contact action.
                foreach (dbPacket xPacket in m_xContact.get_SubPacket("Data", false).SubPackets)
                {
                    foreach (dbPacket xAct in xPacket.get_SubPacket("Actions", false).SubPackets)
                    {
                        xAction = xAct;
                        xActions.Append(xAction.Clone("Action"));
                        defaultActions = false;
                    }
                }

                if (defaultActions == true)
                {
                    // The default New contact action is added only when both the HideInternalAb
                    // and ReadOnlyAb branding values are 0.
                    if (libBranding.GetBrandingInteger("HideInternalAb", 0) == 0 && libBranding.GetBrandingInteger("ReadOnlyAb", 0) == 0)
                    {
                        string tempVar4 = Strings.UCase(m_xContact.get_Value("ClassType").ToString());
                        if (tempVar4 != "CI" && tempVar4 != "CU") //Do not add create action if contact already exists
                        {
                            xAction = new dbPacket("Action", "Text=New contact,Picture=ContactAdd16");
                            xAction.set_Value("Action", null, "DeviceAction(Action=CreateContact)");
                            xActions.Append(xAction);
                        }
                    }
                }

                //update count of CRM actions that will be showing
                int iCrmCounter = 0;
                // Counts the CRM-style entries, those whose Action contains "DeviceAction(" or
                // "MultiAction(", before placing any buttons; the total sets the first CRM slot
                // used below.
                foreach (dbPacket xRow in xActions.SubPackets)
                {
                    if (Convert.ToString(xRow.get_Value("Action")).Contains("DeviceAction(") || Convert.ToString(xRow.get_Value("Action")).Contains("MultiAction("))
                    {
                        ++iCrmCounter;
                    }
                }

                // Walks the actions in packet order; each one that passes the filters takes the
                // next free slot, either in the CRM row or in the action row.
                foreach (dbPacket xActionPacket in xActions.SubPackets)
                {
                    // InStr with a text comparison is case-insensitive and returns 0 when absent,
                    // so only sub-packets whose name contains "Action" become buttons.
                    if (Strings.InStr(xActionPacket.Name, "Action", CompareMethod.Text) != 0)
                    {
                        // Actions starting with SENDDIGITS, compared on the first 10 characters in
                        // upper case, are skipped unless SupportDtmf is set.
                        if (SupportDtmf == true || Strings.UCase(Strings.Left(Conversions.ToString(xActionPacket.get_Value("Action")), 10)) != "SENDDIGITS")
                        {
                            // In dial-only mode every action is skipped except those whose first 6
                            // characters, upper-cased, are HANGUP.
                            if (m_DialOnly == false || Strings.UCase(Strings.Left(Conversions.ToString(xActionPacket.get_Value("Action")), 6)) == "HANGUP")
                            {
                                // A deflect make-call, matched on its first 16 characters, is
                                // offered only when the session has the Pickup policy.
                                if (Strings.UCase(Strings.Left(Conversions.ToString(xActionPacket.get_Value("Action")), 16)) != "MAKECALL(DEFLECT" || UCClientUi.gSession.HasPolicy("Pickup"))
                                {
                                    PictureBoxRollover oAction = null;
                                    //add any action from external applications at the top of the window
                                    if (Convert.ToString(xActionPacket.get_Value("Action")).Contains("DeviceAction(") || Convert.ToString(xActionPacket.get_Value("Action")).Contains("MultiAction("))
                                    {
                                        // CRM slots are filled from the highest needed index
                                        // downward. With 3 CRM actions the first goes to slot 3,
                                        // the second to slot 2 and the third to slot 1; because
                                        // slot 1 is rightmost, they appear left to right in packet
                                        // order and aligned to the right edge.
                                        oAction = btnCRMActions[iCrmCounter - (iCrmCount - 1)];
                                        ShowCRMPanel = true;
                                        ++iCrmCount;
                                    }
                                    else
                                    {
                                        // Regular actions fill the action row left to right from
                                        // slot 1, and i always names the next free slot.
                                        oAction = btnActions[i];
                                        ++i;
                                    }

                                    if (oAction != null)
                                    {
                                        oAction.Tag = xActionPacket.get_Value("Action");

                                        string s1 = "";
                                        string s2 = "";

                                        bool bMulti = Common.IsTrue(xActionPacket.get_Value("Multi", "0"));
                                        string tempPicture = Conversions.ToString(xActionPacket.get_Value("Picture"));
                                        // Known picture keys map to a pair of built-in normal and
                                        // hover images; any other key leaves s1 empty and goes to
                                        // the CRM icon composition below.
                                        switch (tempPicture)
                                        {
                                            case "Answer16":
                                                s1 = "TelephonyAction_Answer";
                                                s2 = "TelephonyAction_Answer_Hover";
                                                break;
                                            case "Conference16":
                                                s1 = "TelephonyAction_Conference";
                                                s2 = "TelephonyAction_Conference_Hover";
                                                break;
                                            case "Consult16":
                                                s1 = "TelephonyAction_Consult";
                                                s2 = "TelephonyAction_Consult_Hover";
                                                break;
                                            case "Deflect16":
                                                s1 = "TelephonyAction_Deflect";
                                                s2 = "TelephonyAction_Deflect_Hover";
                                                break;
                                            case "Hangup16":
                                                s1 = "TelephonyAction_Hangup";
                                                s2 = "TelephonyAction_Hangup_Hover";
                                                break;
                                            case "Hold16":
                                                s1 = "TelephonyAction_Hold";
                                                s2 = "TelephonyAction_Hold_Hover";
                                                break;
                                            case "Transfer16":
                                                s1 = "TelephonyAction_Transfer";
                                                s2 = "TelephonyAction_Transfer_Hover";
                                                break;
                                            case "Complete16":
                                                s1 = "TelephonyAction_TransferComplete";
                                                s2 = "TelephonyAction_TransferComplete_Hover";
                                                break;
                                            case "Unhold16":
                                                s1 = "TelephonyAction_Unhold";
                                                s2 = "TelephonyAction_Unhold_Hover";
                                                break;
                                            case "Make Call16":
                                                s1 = "TelephonyAction_MakeCall";
                                                s2 = "TelephonyAction_MakeCall_Hover";
                                                break;
                                            case "Send Digits16":
                                                s1 = "TelephonyAction_SendDigits";
                                                s2 = "TelephonyAction_SendDigits_Hover";
                                                break;
                                            case "Cancel16":
                                                s1 = "TelephonyAction_TransferCancel";
                                                s2 = "TelephonyAction_TransferCancel_Hover";
                                                break;
                                            case "ContactAdd16":
                                                s1 = "CallHistory_AddContact";
                                                s2 = "CallHistory_AddContact_Hover";
                                                break;
                                            case "Email16":
                                                s1 = "DeviceAction_Email";
                                                s2 = "DeviceAction_Email_Hover";
                                                break;
                                            case "Calendar16":
                                                s1 = "DeviceAction_Calendar";
                                                s2 = "DeviceAction_Calendar_Hover";
                                                break;
                                            case "Contact16":
                                                if (bMulti == false)
                                                {
                                                    s1 = "CallHistory_ShowContact";
                                                    s2 = "CallHistory_ShowContact_Hover";
                                                }
                                                else
                                                {
                                                    s1 = "CallHistory_MultiContact";
                                                    s2 = "CallHistory_MultiContact_Hover";
                                                }
                                                break;
                                            default:
                                                s1 = "";
                                                break;
                                        }

                                        // The tooltip always carries the translated action text,
                                        // even when the button shows only an image.
                                        toolTip1.SetToolTip(oAction, UCClientUi.QT(Convert.ToString(xActionPacket.get_Value("Text"))));

                                        oAction.Top = 6;
                                        if (s1 != "")
                                        {
                                            oAction.Image = Resources.GetPicture(s1);
                                            oAction.RolloverImage = Resources.GetPicture(s2);
                                        }
                                        else
                                        {
                                            Bitmap imgAction = null;
                                            Bitmap imgRollover = null;
                                            string strPicture = Conversions.ToString(xActionPacket.get_Value("Picture"));

                                            var xAction2 = (UCClient.Interfaces.IDeviceContacts)UCClient.AccountManagementGlobal.GetDevice(UCClientUi.GetParam(Convert.ToString(xActionPacket.get_Value("Action")), "DeviceId"));
                                            Convert.ToString(((UCClient.Interfaces.IComponent)xAction2)?.GetProperty("ActionPicture"));

                                            string strIconPath;

                                            // Choosing MultiContact16 sets bMulti, which is passed
                                            // to GetCRMIcon below when an account icon exists.
                                            switch (strPicture)
                                            {
                                                case "Contact16":
                                                    strIconPath = "CallHistory_ShowContact";

                                                    imgAction = Resources.GetPicture(strIconPath);
                                                    imgRollover = Resources.GetPicture(strIconPath + "_Hover");
                                                    break;

                                                case "MultiContact16":
                                                    strIconPath = "CallHistory_MultiContact";

                                                    imgAction = Resources.GetPicture(strIconPath);
                                                    imgRollover = Resources.GetPicture(strIconPath + "_Hover");
                                                    bMulti = true;
                                                    break;
                                            }

                                            // Looks for a 16-pixel icon stored under the account
                                            // named by the action's DeviceId parameter.
                                            string fileLocation = $@"\Accounts\{UCClientUi.GetParam(Convert.ToString(xActionPacket.get_Value("Action")), "DeviceId")}\Icon16";
                                            Bitmap crmIcon = Resources.GetPicture(fileLocation);
                                            // When the account has an icon, a base image chosen by
                                            // the action's SubPicture value is combined with it
                                            // for both the normal and the hover state.
                                            if (crmIcon != null)
                                            { //crm application has icon so use that specific Icon
                                                imgAction = Resources.GetPicture($@"TelephonyAction_Crm{Conversions.ToString(xActionPacket.get_Value("SubPicture"))}");
                                                imgRollover = Resources.GetPicture($@"TelephonyAction_Crm{Conversions.ToString(xActionPacket.get_Value("SubPicture"))}_Hover");
                                                imgAction = UserControlCommon.GetCRMIcon(imgAction, crmIcon, bMulti);
                                                imgRollover = UserControlCommon.GetCRMIcon(imgRollover, crmIcon, bMulti);
                                            }
                                            else
                                            {
                                                // Without an account icon both images fall back to
                                                // the multi-contact pair.
                                                imgAction = Resources.GetPicture("CallHistory_MultiContact");
                                                imgRollover = Resources.GetPicture("CallHistory_MultiContact_Hover");
                                            }

                                            oAction.Image = imgAction;
                                            oAction.RolloverImage = imgRollover;
                                        }
                                        // i has already been advanced for a regular button, so i
                                        // == 1 here only for a CRM button placed before any
                                        // regular one; otherwise the caption text is set only when
                                        // the packet holds two or fewer Action entries.
                                        if (i == 1 | xActions.get_SubPackets("Action").Count <= 2)
                                        {
                                            oAction.Text = UCClientUi.QT(Convert.ToString(xActionPacket.get_Value("Text")));
                                        }
                                        oAction.Visible = true;
                                        oAction.BringToFront();

                                        // Stops placing actions once the ninth regular slot has
                                        // been used, since i is then 10 and past UBound.
                                        if (i > Information.UBound(this.btnActions, 1))
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
                // The Show... flags have just changed, so the panels are re-stacked before the
                // application buttons are added.
                ResizePanels(); //Update panel sizes so images won't overlap other panels
                // Add any action buttons from applications at bottom of the window 
                if (xActions.Valid())
                {
                    foreach (dbPacket xApp in Common.xCombinedSettings.get_SubPacket(@"User\Events\Applications", false).SubPackets)
                    {
                        // Only application entries whose Id is "BUTTON", compared
                        // case-insensitively, get a button, and they take the action row slots
                        // left after the call's actions.
                        if (Strings.UCase((xApp.get_Value("Id") ?? "").ToString()) == "BUTTON")
                        {
                            if (i <= Information.UBound(this.btnActions, 1))
                            {

                                var oAction = btnActions[i];
                                if (oAction != null)
                                {
                                    toolTip1.SetToolTip(oAction, Conversions.ToString(xApp.get_Value("Text")));
                                    oAction.Top = 6;
                                    oAction.Text = "";
                                    oAction.Image = Resources.GetPicture("TelephonyAction_Event");
                                    oAction.RolloverImage = Resources.GetPicture("TelephonyAction_Event_Hover");
                                    // The Tag carries the application name and this call's Id; for
                                    // an application named App1 on connection 42 it becomes
                                    // "Custom(App1,ConnectionId=42)", which the click handler
                                    // raises like any other action.
                                    oAction.Tag = "Custom(" + xApp.Name + ",ConnectionId=" + xValues.Id + ")";
                                    oAction.Visible = true;
                                    oAction.BringToFront();
                                }
                            }
                            // The counter advances even when the slot is null, and the loop ends
                            // once all nine slots are used.
                            ++i;
                            if (i > Information.UBound(btnActions, 1))
                                break;
                        }
                    }
                }

            }

            // Hides every action slot from the first unused one up to 9, so buttons left over from
            // an earlier Render with more actions disappear.
            for (int j = i; j <= Information.UBound(this.btnActions, 1); j++)
            {
                if (btnActions[j] != null)
                    btnActions[j].Visible = false;
            }
            // Refreshes the connection and duration right away rather than waiting for the next
            // timer tick or device event.
            ReDraw(); // Update call info
        }

    /// <summary>
    /// Handles all action buttons; the action string comes from the Tag that Render set.
    /// </summary>
    private void btnActions_Click(object sender, EventArgs e)
    {
        string strAction = Convert.ToString(((Control)sender).Tag);
        // trap functions that require some extra details
        if (strAction.StartsWith("SendDigits(") || strAction.StartsWith("MakeCall(Consult") || strAction.StartsWith("MakeCall(Transfer") || strAction.StartsWith("MakeCall(Conference") || strAction.StartsWith("Makecall(,") || strAction.StartsWith("MakeCall(Deflect"))
        {
            // Actions that need a number open the inline entry panel over the call-detail pills
            // instead of running at once; the action is stored in pbTransferOk.Tag so the OK
            // handler knows which call to make.
            panelConsult.BringToFront();
            panelConsult.Visible = true;
            flowPanelCallDetails.Visible = false;
            pbConsultIcon.Image = ((PictureBoxRollover)sender).Image;
            pbConsultIcon.RolloverImage = ((PictureBoxRollover)sender).Image;
            pbTransferOk.Tag = strAction;
            return;
        }

        // Every other action is raised through the tray menu along with the remote contact packet,
        // so oTrayMenu must be assigned before the first click.
        oTrayMenu.RaiseAction(strAction, m_xContact);
        // For message previews the control's own Tag is passed as the identifier to remove.
        if (m_Type == "MESSAGE")
        {
            // Custom: Remove preview window after action clicks
            oTrayMenu.RemovePreviewMulti(Convert.ToString(Tag), "MESSAGE");
        }
    }

    #region Location distance/providence

    /// <summary>
    /// Sets the location text and makes it a map link only when real coordinates are present.
    /// </summary>
    private void setCallLocation(string sText, double nLatitude, double nLongitude)
    {
        calLocation.Text = sText;
        // Zero for both coordinates means no position; the Tag is cleared, and since an empty Tag
        // is 3 characters or fewer, calLocation_LinkClicked then does nothing.
        if (nLongitude == 0 & nLatitude == 0)
        {
            calLocation.Tag = "";
            calLocation.LinkBehavior = LinkBehavior.NeverUnderline;
            calLocation.Links[0].Enabled = MonoWinForms.LinkStaysEnabled;
        }
        else
        {
            calLocation.ForeColor = Color.FromArgb(0, 0, 50);
            // The Tag holds "latitude,longitude" in the invariant culture, so 51.5 and -0.12 give
            // "51.5,-0.12" whatever the user's locale.
            calLocation.Tag = nLatitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + nLongitude.ToString(System.Globalization.CultureInfo.InvariantCulture);
            calLocation.Links[0].Enabled = true;
            calLocation.LinkBehavior = LinkBehavior.HoverUnderline;
        }
    }
    #endregion
    #region display code
    /// <summary>
    /// Uses the reset variant with bReset set to true.
    /// </summary>
    public void SetTimer(int iDuration)
    {
        SetTimer(iDuration, true);
    }

    public void SetTimer(int iDuration, bool bReset)
    {
        // A zero duration is replaced by the User\FadeTimer setting, which defaults to 5000 when
        // the setting is absent.
        if (iDuration == 0)
        {
            iDuration = Common.ConvertToInt32(Common.xCombinedSettings.get_Value(@"User\FadeTimer", "5000"));
        }
    }

    private delegate void Delegate_ForceClose();

    /// <summary>
    /// When called from another thread, it re-posts itself to the UI thread and returns at once.
    /// </summary>
    public void ForceClose()
    {
        if (this.InvokeRequired)
        {
            this.BeginInvoke(new Delegate_ForceClose(ForceClose));
            return;
        }
    }

    private void calPicture_Paint(object sender, PaintEventArgs e)
    {
        if (calPicture.Image != null)
        {
            // DrawRectangle covers width plus one pixel, so the outer frame subtracts 1 to stay
            // inside the picture box and the inner frame is inset by one more pixel on each side.
            Rectangle rectOuter = new Rectangle(0, 0, calPicture.Width - 1, calPicture.Height - 1);
            Rectangle rectInner = new Rectangle(1, 1, calPicture.Width - 3, calPicture.Height - 3);

            e.Graphics.DrawRectangle(new Pen(Brushes.LightGray, 1), rectOuter);
            e.Graphics.DrawRectangle(new Pen(Color.FromArgb(191, Color.White), 1), rectInner);
        }
    }

    #endregion

    #region Paint panels
    private void panelTopPanel_Paint(object sender, PaintEventArgs e)
    {
        e.Graphics.DrawLine(new Pen(Color.FromArgb(205, 223, 252), 2), 0, 0, panelCallDetails.Width, 0);
    }

    private void panelCaption_Paint(object sender, PaintEventArgs e)
    {
        // Any drawing exception is swallowed, so a failed paint leaves the caption undrawn instead
        // of raising an error from the paint event.
        try
        {
            e.Graphics.Clear(panelCaption.BackColor);
            e.Graphics.DrawLine(new Pen(Color.FromArgb(205, 223, 252), 2), 0, panelCaption.Height, panelCaption.Width, panelCaption.Height);
        }
        catch (Exception)
        {

        }
    }

    private void panelDetail_Paint(object sender, PaintEventArgs e)
    {

    }

    private void panelContact_Paint(object sender, PaintEventArgs e)
    {

    }

    private void panelActions_Paint(object sender, PaintEventArgs e)
    {
        e.Graphics.DrawLine(new Pen(Color.FromArgb(205, 223, 252), 1), 0, 0, panelActions.Width, 0);
    }
    #endregion;

    /// <summary>
    /// Fires every 1000 ms once Render has started the timer.
    /// </summary>
    private void DurationTimer_Tick(object sender, EventArgs e)
    {
        UpdateDuration();
    }

    /// <summary>
    /// The displayed duration is the time since the connection's _Time plus any Call\DurationTotal
    /// already stored on the connection.
    /// </summary>
    private void UpdateDuration()
    {
        capDuration.Invalidate();
        // No connection means no duration; this is also the state until ReDraw first finds the
        // connection.
        if ((m_CurrConn == null))
        {
            capDuration.Text = "";
            return;
        }

        try
        {
            int totalCallDuration = 0;

            // A missing _Time defaults to now, which gives 0 seconds; a _Time 90 seconds ago gives
            // 90.
            totalCallDuration = Common.ConvertToInt32(DateAndTime.DateDiff(DateInterval.Second, Convert.ToDateTime(m_CurrConn.get_Value("_Time", DateAndTime.Now)), DateAndTime.Now));
            // Adding a stored Call\DurationTotal of 30 to those 90 seconds shows 120 seconds,
            // which TranslateDuration formats; any conversion error leaves the previous text
            // unchanged.
            totalCallDuration += Common.ConvertToInt32(m_CurrConn.get_Value(@"Call\DurationTotal", 0));
            this.capDuration.Text = UCClientUi.gTranslate.TranslateDuration(totalCallDuration, 2, true);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Collapsing or expanding happens only when the state actually changes, so setting the same
    /// state again does nothing.
    /// </summary>
    public PreviewItemState ItemState
    {
        get
        {
            return _ItemState;
        }
        set
        {
            if (_ItemState != value)
            {
                _ItemState = value;
                switch (_ItemState)
                {
                    case PreviewItemState.Collapsed:
                        CollapseForm();
                        break;
                    case PreviewItemState.Expanded:
                        ExpandForm();
                        break;
                }
            }
        }
    }

    /// <summary>
    /// A collapsed item keeps its caption-only height; its panels are re-stacked only when it is
    /// expanded again.
    /// </summary>
    private void ResizePanels()
    {
        if (_ItemState == PreviewItemState.Expanded)
        {
            ExpandForm();
        }

    }

    private int PreCollapseSize;

    /// <summary>
    /// The current height is saved so that ExpandForm can restore it, and the item shrinks to the
    /// 24-pixel caption.
    /// </summary>
    private void CollapseForm()
    {
        PreCollapseSize = this.Height;
        panelContact.Visible = false;
        panelNotes.Visible = false;
        panelCRM.Visible = false;
        panelCallDetails.Visible = false;
        panelActions.Visible = false;
        pbResizeGroup.Visible = false;
        this.Height = panelCaption.Height;
    }
    
    /// <summary>
    /// Resizes the controls of the preview item and makes them active/inactive depending on if the specified info is available.
    /// </summary>
    private void ExpandForm()
    {
        // Docking to Top while heights change lets the control's own Height take effect; the
        // original dock is restored after the stacking.
        System.Windows.Forms.DockStyle tempDock = this.Dock;
        this.Dock = DockStyle.Top;


        int posLeft = 0;
        // A height saved by CollapseForm is restored first, though the stacking below then sets
        // the final height.
        if (PreCollapseSize != 0)
        {
            this.Height = PreCollapseSize;
        }


        //*******************************************************
        //Recomputes the sizes of the panels
        panelCaption.Top = 0;
        // Panels are stacked from the top using a running offset: caption 24, contact 67, optional
        // notes 60, optional CRM 40, optional details 35 and actions 36 pixels.
        panelCaption.Height = 24;
        posLeft = panelCaption.Height;

        panelContact.Visible = true;
        panelContact.Top = posLeft;
        panelContact.Height = 67;
        posLeft += panelContact.Height;

        // The notes panel is stacked only when the notes text is non-empty, which matches how
        // Render sets ShowNotesPanel.
        if (Strings.Len(calNotes.Text) > 0)
        {
            panelNotes.Visible = true;
            panelNotes.Top = posLeft;
            panelNotes.Height = 60;
            posLeft += panelNotes.Height;
        }
        else
        {
            panelNotes.Visible = false;
        }

        // The CRM row appears only when Render placed at least one CRM button.
        if (ShowCRMPanel == true)
        {
            panelCRM.Visible = true;
            panelCRM.Top = posLeft + 0;
            panelCRM.Height = 40;
            posLeft += panelCRM.Height;
        }
        else
        {
            panelCRM.Visible = false;
        }

        // Shown only when Render found a local line that differs from the main device.
        if (ShowCallDetailsPanel == true)
        {
            panelCallDetails.Visible = true;
            panelCallDetails.Top = posLeft;
            panelCallDetails.Height = 35;
            posLeft += panelCallDetails.Height;
        }
        else
        {
            panelCallDetails.Visible = false;
        }

        panelActions.Visible = true;
        panelActions.Top = posLeft;
        panelActions.Height = 36;
        posLeft += panelActions.Height;

        pbResizeGroup.Visible = true;

        // The final height is the sum of the stacked panels: 127 with no optional panel, or 262
        // with notes, CRM and details all shown.
        this.Height = posLeft + 0;

        // The parent form's limits are set from the new height.
        SetMinSize();

        this.Dock = tempDock;


        //*******************************************************
        //Makes the anchors depending on the visible panels
        if (ShowNotesPanel == true)
        {
            // With notes shown, the notes panel stretches and the panels below it stick to the
            // bottom, so extra height from resizing the window goes to the notes.
            panelNotes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            if (ShowCRMPanel == true)
            {
                panelCRM.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            }
            if (ShowCallDetailsPanel == true)
            {
                panelCallDetails.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            }
            panelActions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        }
        //*******************************************************
    }

    /// <summary>
    /// Sets the minimum and maximum size of the parent window depending on what panels are visible or not.
    /// </summary>
    private void SetMinSize()
    {
        //If nothing is visible
        if (ShowCallDetailsPanel == false && ShowCRMPanel == false && ShowNotesPanel == false)
        {
            // Reserves 24 pixels, the caption height, for each other item in the parent form; a
            // 127-pixel item among 3 items gives a minimum height of 175. With no optional panel
            // the maximum height equals the minimum, so the window cannot grow taller.
            _ParentForm.MinimumSize = new Size(iMinWidth, this.Height + (_ParentForm.ItemCount() - 1) * 24);
            _ParentForm.MaximumSize = new Size(int.MaxValue, this.Height + (_ParentForm.ItemCount() - 1) * 24);
            return;
        }

        _ParentForm.MinimumSize = new Size(iMinWidth, this.Height + (_ParentForm.ItemCount() - 1) * 24);
        // With any optional panel showing, only the minimum is fixed and the window may grow
        // without limit.
        _ParentForm.MaximumSize = new Size(int.MaxValue, int.MaxValue);

    }

    /// <summary>
    /// Applies only the no-optional-panel case from the given flags and leaves the limits unchanged
    /// otherwise.
    /// </summary>
    private void SetMinSize(bool ShowCallDetailsPanel, bool ShowCRMPanel, bool ShowNotes)
    {
        //If nothing is visible
        if (ShowCallDetailsPanel == false && ShowCRMPanel == false && ShowNotes == false)
        {
            _ParentForm.MinimumSize = new Size(iMinWidth, this.Height + (_ParentForm.ItemCount() - 1) * 24);
            _ParentForm.MaximumSize = new Size(int.MaxValue, this.Height + (_ParentForm.ItemCount() - 1) * 24);
        }
    }


    /// <summary>
    /// ReleaseCapture followed by sending WM_NCLBUTTONDOWN to the preview window makes Windows
    /// treat the click as if it were on the window's frame.
    /// </summary>
    [DllImport("User32.dll")]
    public static extern bool ReleaseCapture();

    [DllImport("User32.dll")]
    public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

    /// <summary>
    /// HTCAPTION starts a system window move, and HTRIGHT starts a resize from the right edge.
    /// </summary>
    public const int WM_NCLBUTTONDOWN = 0xA1;
    public const int HTRIGHT = 11;
    public const int HTBOTTOMRIGHT = 17;
    public const int HTCAPTION = 0x2;

    /// <summary>
    /// Raises the close button's Tag as an action, then asks the tray menu to remove this preview
    /// by Id and entity type.
    /// </summary>
    private void pbClose_Click(object sender, EventArgs e)
    {
        oTrayMenu.RaiseAction(Convert.ToString(((Control)sender).Tag));
        oTrayMenu.RemovePreviewMulti(Id, _EntityType);
    }

    /// <summary>
    /// Fills slots 1 to 9 of both button arrays; until this runs, Render finds null slots and skips
    /// placing buttons.
    /// </summary>
    private void ctlCallPreview3_Load(object sender, EventArgs e)
    {
        btnActions[1] = btnAction1;
        btnActions[2] = btnAction2;
        btnActions[3] = btnAction3;
        btnActions[4] = btnAction4;
        btnActions[5] = btnAction5;
        btnActions[6] = btnAction6;
        btnActions[7] = btnAction7;
        btnActions[8] = btnAction8;
        btnActions[9] = btnAction9;

        btnCRMActions[1] = btnCRMActions1;
        btnCRMActions[2] = btnCRMActions2;
        btnCRMActions[3] = btnCRMActions3;
        btnCRMActions[4] = btnCRMActions4;
        btnCRMActions[5] = btnCRMActions5;
        btnCRMActions[6] = btnCRMActions6;
        btnCRMActions[7] = btnCRMActions7;
        btnCRMActions[8] = btnCRMActions8;
        btnCRMActions[9] = btnCRMActions9;
    }

    /// <summary>
    /// A left-button press on most child controls starts a system move of the preview window; the
    /// caption wires this to MouseMove, so dragging with the left button held also starts a move.
    /// </summary>
    private void MouseDownMove(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            // SetTimer is called with reset off and marks the preview window as Moving before the
            // move begins.
            SetTimer(0, false);
            ReleaseCapture();
            UCClientUi.gTrayMenu3.PreviewWindow.Moving = true;
            SendMessage(UCClientUi.gTrayMenu3.PreviewWindow.Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
        }
    }

    /// <summary>
    /// Pressing the grip starts a system resize of the preview window from its right edge.
    /// </summary>
    private void MouseDownResize(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            ReleaseCapture();
            SendMessage(UCClientUi.gTrayMenu3.PreviewWindow.Handle, WM_NCLBUTTONDOWN, HTRIGHT, 0);
        }
    }

    private void frmPreview3_Deactivate(object sender, EventArgs e)
    {
        this.Invalidate(true);
    }

    private void frmPreview3_Activated(object sender, EventArgs e)
    {
        this.Invalidate(true);
    }

    private void InvalidateControls()
    {
        panelCRM.Invalidate(true);
        panelActions.Invalidate(true);
        panelCaption.Invalidate(true);
        panelCallDetails.Invalidate(true);
        panelContact.Invalidate(true);
        capDuration.Invalidate(true);
        pbResizeGroup.Invalidate(true);
        pbClose.Invalidate(true);
    }

    /// <summary>
    /// A resize repaints the custom-drawn panels and labels, so their lines and pills follow the
    /// new width.
    /// </summary>
    private void frmPreview3_Resize(object sender, EventArgs e)
    {
        InvalidateControls();
    }

    private void pbHelp_Click(object sender, EventArgs e)
    {
        Help.ShowHelp(1007);
    }

    /// <summary>
    /// Opens the maps search with the "lat,lon" Tag; empty Tags, and any of 3 characters or fewer,
    /// are ignored.
    /// </summary>
    private void calLocation_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        if (Convert.ToString(calLocation.Tag).Length > 3)
            Process.Start("http://maps.google.com?q=" + calLocation.Tag);
    }

    /// <summary>
    /// The caption panel and the Caption label both use this handler, asking the tray menu to
    /// expand this item.
    /// </summary>
    private void panelCaption_Click(object sender, EventArgs e)
    {
        UCClientUi.gTrayMenu3.ExpandPreviewItem(this);
    }

    /// <summary>
    /// Runs the pending action stored by btnActions_Click with the typed number, matched by prefix;
    /// it acts on UCClientUi.gDevice rather than on this control's m_Device.
    /// </summary>
    private void pbTransferOk_Click(object sender, EventArgs e)
    {
        string strAction = Convert.ToString(((Control)sender).Tag);
        if (strAction.StartsWith("MakeCall(Consult"))
        {
            ((UCClient.Interfaces.IDeviceTelephony)UCClientUi.gDevice).SetupTransfer("*", textBoxConsult.Text);
        }
        if (strAction.StartsWith("SendDigits"))
        {
            ((UCClient.Interfaces.IDeviceTelephony)UCClientUi.gDevice).SendDTMF("*", textBoxConsult.Text);
        }
        if (strAction.StartsWith("MakeCall(Transfer"))
        {
            ((UCClient.Interfaces.IDeviceTelephony)UCClientUi.gDevice).TransferBlind("*", textBoxConsult.Text);
        }
        if (strAction.StartsWith("MakeCall(Conference"))
        {
            ((UCClient.Interfaces.IDeviceTelephony)UCClientUi.gDevice).SetupConference("*", textBoxConsult.Text);
        }
        if (strAction.StartsWith("Makecall(,"))
        {
            ((UCClient.Interfaces.IDeviceTelephony)UCClientUi.gDevice).MakeCall(textBoxConsult.Text, "");
        }
        if (strAction.StartsWith("MakeCall(Deflect"))
        {
            ((UCClient.Interfaces.IDeviceTelephony)UCClientUi.gDevice).Deflect("*", textBoxConsult.Text);
        }

        // The entry panel is closed and cleared after the call is made.
        HideTransferPanel();
    }

    private void pbTransferCancel_Click(object sender, EventArgs e)
    {
        HideTransferPanel();
    }

    /// <summary>
    /// Clears the typed number and brings the call-detail pills back in place of the entry panel;
    /// Render also calls this before rebuilding.
    /// </summary>
    private void HideTransferPanel()
    {
        textBoxConsult.Text = "";
        panelConsult.Visible = false;
        panelConsult.SendToBack();
        flowPanelCallDetails.Visible = true;
    }

    /// <summary>
    /// Pressing Enter in the number box acts like clicking the OK tick.
    /// </summary>
    private void textBoxConsult_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
        {
            pbTransferOk_Click(pbTransferOk, e);
        }
    }

    #region Designer

    /// <summary>
    /// Owns the duration timer and the tooltip, which Dispose releases through this container.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Timer DurationTimer;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.Panel panelActions;
    private System.Windows.Forms.Panel panelConsult;
    private PictureBoxRollover pbConsultIcon;
    private PictureBoxRollover pbTransferOk;
    private PictureBoxRollover pbTransferCancel;
    private ctlTextBoxFocusBorder textBoxConsult;
    private System.Windows.Forms.PictureBox pbResizeGroup;
    internal PictureBoxRollover btnAction6;
    internal PictureBoxRollover btnAction7;
    internal PictureBoxRollover btnAction5;
    internal PictureBoxRollover btnAction8;
    private System.Windows.Forms.FlowLayoutPanel flowPanelCallDetails;
    private UCClientUI.Controls.ctlPillLabel capDuration;
    private UCClientUI.Controls.ctlPillLabel capExtn;
    private UCClientUI.Controls.ctlPillLabel capTrunk;
    internal PictureBoxRollover btnAction4;
    internal PictureBoxRollover btnAction2;
    internal PictureBoxRollover btnAction1;
    internal PictureBoxRollover btnAction3;
    private System.Windows.Forms.Panel panelCallDetails;
    internal System.Windows.Forms.Label calDDI;
    private System.Windows.Forms.Label calLocal;
    private System.Windows.Forms.Panel panelCRM;
    internal PictureBoxRollover btnCRMActions2;
    internal PictureBoxRollover btnCRMActions1;
    internal PictureBoxRollover btnCRMActions3;
    internal PictureBoxRollover btnCRMActions5;
    internal PictureBoxRollover btnCRMActions4;
    private System.Windows.Forms.Panel panelContact;
    private System.Windows.Forms.Label labelSplitter;
    private System.Windows.Forms.Label calCompany;
    private System.Windows.Forms.LinkLabel calLocation;
    private System.Windows.Forms.Label lblContactNumberArea;
    private System.Windows.Forms.Label calContactTel;
    private System.Windows.Forms.Label lblContactCompany;
    private System.Windows.Forms.Label calContactName;
    private System.Windows.Forms.PictureBox calPicture;
    private System.Windows.Forms.Panel panelCaption;
    private System.Windows.Forms.PictureBox picCallState;
    private PictureBoxRollover pbClose;
    private System.Windows.Forms.Label Caption;
    private System.Windows.Forms.Panel panelNotes;
    private System.Windows.Forms.Label calNotes;
    private System.Windows.Forms.Label lineCaption;
    internal PictureBoxRollover btnAction9;
    internal PictureBoxRollover btnCRMActions7;
    internal PictureBoxRollover btnCRMActions6;
    internal PictureBoxRollover btnCRMActions8;
    internal PictureBoxRollover btnCRMActions9;

    /// <summary>
    /// Disposes the container-owned timer and tooltip when disposing is true, then lets the base
    /// class dispose the child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the designer layout: action slots 30 pixels apart from x=3, CRM slots 32 pixels apart
    /// leftward from x=340, and the hidden number-entry panel lying over the action row. The panel
    /// positions set here are replaced by ExpandForm whenever the item expands.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlCallPreview3));
        this.DurationTimer = new System.Windows.Forms.Timer(this.components);
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        this.panelActions = new System.Windows.Forms.Panel();
        this.btnAction9 = new PictureBoxRollover();
        this.pbResizeGroup = new System.Windows.Forms.PictureBox();
        this.btnAction6 = new PictureBoxRollover();
        this.btnAction7 = new PictureBoxRollover();
        this.btnAction5 = new PictureBoxRollover();
        this.btnAction8 = new PictureBoxRollover();
        this.flowPanelCallDetails = new System.Windows.Forms.FlowLayoutPanel();
        this.capDuration = new UCClientUI.Controls.ctlPillLabel();
        this.capExtn = new UCClientUI.Controls.ctlPillLabel();
        this.capTrunk = new UCClientUI.Controls.ctlPillLabel();
        this.btnAction4 = new PictureBoxRollover();
        this.btnAction2 = new PictureBoxRollover();
        this.btnAction1 = new PictureBoxRollover();
        this.btnAction3 = new PictureBoxRollover();
        this.panelConsult = new System.Windows.Forms.Panel();
        this.pbConsultIcon = new PictureBoxRollover();
        this.pbTransferOk = new PictureBoxRollover();
        this.pbTransferCancel = new PictureBoxRollover();
        this.textBoxConsult = new ctlTextBoxFocusBorder();
        this.panelCallDetails = new System.Windows.Forms.Panel();
        this.calDDI = new System.Windows.Forms.Label();
        this.calLocal = new System.Windows.Forms.Label();
        this.panelCRM = new System.Windows.Forms.Panel();
        this.btnCRMActions7 = new PictureBoxRollover();
        this.btnCRMActions6 = new PictureBoxRollover();
        this.btnCRMActions8 = new PictureBoxRollover();
        this.btnCRMActions9 = new PictureBoxRollover();
        this.btnCRMActions2 = new PictureBoxRollover();
        this.btnCRMActions1 = new PictureBoxRollover();
        this.btnCRMActions3 = new PictureBoxRollover();
        this.btnCRMActions5 = new PictureBoxRollover();
        this.btnCRMActions4 = new PictureBoxRollover();
        this.panelContact = new System.Windows.Forms.Panel();
        this.labelSplitter = new System.Windows.Forms.Label();
        this.calCompany = new System.Windows.Forms.Label();
        this.calLocation = new System.Windows.Forms.LinkLabel();
        this.lblContactNumberArea = new System.Windows.Forms.Label();
        this.calContactTel = new System.Windows.Forms.Label();
        this.lblContactCompany = new System.Windows.Forms.Label();
        this.calContactName = new System.Windows.Forms.Label();
        this.calPicture = new System.Windows.Forms.PictureBox();
        this.panelCaption = new System.Windows.Forms.Panel();
        this.lineCaption = new System.Windows.Forms.Label();
        this.picCallState = new System.Windows.Forms.PictureBox();
        this.pbClose = new PictureBoxRollover();
        this.Caption = new System.Windows.Forms.Label();
        this.panelNotes = new System.Windows.Forms.Panel();
        this.calNotes = new System.Windows.Forms.Label();
        this.panelActions.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.btnAction9)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pbResizeGroup)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnAction6)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnAction7)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnAction5)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnAction8)).BeginInit();
        this.flowPanelCallDetails.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.btnAction4)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnAction2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnAction1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnAction3)).BeginInit();
        this.panelConsult.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pbConsultIcon)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pbTransferOk)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pbTransferCancel)).BeginInit();
        this.panelCallDetails.SuspendLayout();
        this.panelCRM.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.btnCRMActions7)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnCRMActions6)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnCRMActions8)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnCRMActions9)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnCRMActions2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnCRMActions1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnCRMActions3)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnCRMActions5)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnCRMActions4)).BeginInit();
        this.panelContact.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.calPicture)).BeginInit();
        this.panelCaption.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picCallState)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
        this.panelNotes.SuspendLayout();
        this.SuspendLayout();
        // 
        // DurationTimer
        // 
        this.DurationTimer.Interval = 1000;
        this.DurationTimer.Tick += new System.EventHandler(this.DurationTimer_Tick);
        // 
        // toolTip1
        // 
        this.toolTip1.ShowAlways = true;
        // 
        // panelActions
        // 
        this.panelActions.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.panelActions.BackColor = System.Drawing.Color.White;
        this.panelActions.Controls.Add(this.btnAction9);
        this.panelActions.Controls.Add(this.pbResizeGroup);
        this.panelActions.Controls.Add(this.btnAction6);
        this.panelActions.Controls.Add(this.btnAction7);
        this.panelActions.Controls.Add(this.btnAction5);
        this.panelActions.Controls.Add(this.btnAction8);
        this.panelActions.Controls.Add(this.flowPanelCallDetails);
        this.panelActions.Controls.Add(this.btnAction4);
        this.panelActions.Controls.Add(this.btnAction2);
        this.panelActions.Controls.Add(this.btnAction1);
        this.panelActions.Controls.Add(this.btnAction3);
        this.panelActions.Controls.Add(this.panelConsult);
        this.panelActions.Location = new System.Drawing.Point(0, 235);
        this.panelActions.Margin = new System.Windows.Forms.Padding(0);
        this.panelActions.Name = "panelActions";
        this.panelActions.Size = new System.Drawing.Size(374, 36);
        this.panelActions.TabIndex = 5;
        this.panelActions.Paint += new System.Windows.Forms.PaintEventHandler(this.panelActions_Paint);
        this.panelActions.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);
        // 
        // btnAction9
        // 
        this.btnAction9.BackColor = System.Drawing.Color.Transparent;
        this.btnAction9.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnAction9.Image = null;
        this.btnAction9.Location = new System.Drawing.Point(243, 3);
        this.btnAction9.Name = "btnAction9";
        this.btnAction9.RolloverImage = null;
        this.btnAction9.Size = new System.Drawing.Size(30, 30);
        this.btnAction9.TabIndex = 31;
        this.btnAction9.TabStop = false;
        this.btnAction9.Visible = false;
        // 
        // pbResizeGroup
        // 
        this.pbResizeGroup.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.pbResizeGroup.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
        this.pbResizeGroup.Image = UCClientUI.Properties.Resources.PreviewWindow_ResizeGrip;
        this.pbResizeGroup.Location = new System.Drawing.Point(363, 23);
        this.pbResizeGroup.Name = "pbResizeGroup";
        this.pbResizeGroup.Size = new System.Drawing.Size(10, 10);
        this.pbResizeGroup.TabIndex = 30;
        this.pbResizeGroup.TabStop = false;
        this.pbResizeGroup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownResize);
        // 
        // btnAction6
        // 
        this.btnAction6.BackColor = System.Drawing.Color.Transparent;
        this.btnAction6.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnAction6.Image = null;
        this.btnAction6.Location = new System.Drawing.Point(153, 3);
        this.btnAction6.Name = "btnAction6";
        this.btnAction6.RolloverImage = null;
        this.btnAction6.Size = new System.Drawing.Size(30, 30);
        this.btnAction6.TabIndex = 26;
        this.btnAction6.TabStop = false;
        this.btnAction6.Visible = false;
        // 
        // btnAction7
        // 
        this.btnAction7.BackColor = System.Drawing.Color.Transparent;
        this.btnAction7.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnAction7.Image = null;
        this.btnAction7.Location = new System.Drawing.Point(183, 3);
        this.btnAction7.Name = "btnAction7";
        this.btnAction7.RolloverImage = null;
        this.btnAction7.Size = new System.Drawing.Size(30, 30);
        this.btnAction7.TabIndex = 27;
        this.btnAction7.TabStop = false;
        this.btnAction7.Visible = false;
        // 
        // btnAction5
        // 
        this.btnAction5.BackColor = System.Drawing.Color.Transparent;
        this.btnAction5.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnAction5.Image = null;
        this.btnAction5.Location = new System.Drawing.Point(123, 3);
        this.btnAction5.Name = "btnAction5";
        this.btnAction5.RolloverImage = null;
        this.btnAction5.Size = new System.Drawing.Size(30, 30);
        this.btnAction5.TabIndex = 25;
        this.btnAction5.TabStop = false;
        this.btnAction5.Visible = false;
        // 
        // btnAction8
        // 
        this.btnAction8.BackColor = System.Drawing.Color.Transparent;
        this.btnAction8.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnAction8.Image = null;
        this.btnAction8.Location = new System.Drawing.Point(213, 3);
        this.btnAction8.Name = "btnAction8";
        this.btnAction8.RolloverImage = null;
        this.btnAction8.Size = new System.Drawing.Size(30, 30);
        this.btnAction8.TabIndex = 28;
        this.btnAction8.TabStop = false;
        this.btnAction8.Visible = false;
        // 
        // flowPanelCallDetails
        // 
        this.flowPanelCallDetails.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.flowPanelCallDetails.Controls.Add(this.capDuration);
        this.flowPanelCallDetails.Controls.Add(this.capExtn);
        this.flowPanelCallDetails.Controls.Add(this.capTrunk);
        this.flowPanelCallDetails.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
        this.flowPanelCallDetails.Location = new System.Drawing.Point(257, 4);
        this.flowPanelCallDetails.Name = "flowPanelCallDetails";
        this.flowPanelCallDetails.Size = new System.Drawing.Size(109, 28);
        this.flowPanelCallDetails.TabIndex = 7;
        this.flowPanelCallDetails.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);
        // 
        // capDuration
        // 
        this.capDuration.BackColor = System.Drawing.Color.FromArgb(226, 237, 253);
        this.capDuration.Location = new System.Drawing.Point(96, 3);
        this.capDuration.MinimumSize = new System.Drawing.Size(10, 0);
        this.capDuration.Name = "capDuration";
        this.capDuration.Size = new System.Drawing.Size(10, 20);
        this.capDuration.TabIndex = 23;
        this.capDuration.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);
        // 
        // capExtn
        // 
        this.capExtn.BackColor = System.Drawing.Color.FromArgb(249, 218, 128);
        this.capExtn.Location = new System.Drawing.Point(50, 3);
        this.capExtn.MinimumSize = new System.Drawing.Size(40, 0);
        this.capExtn.Name = "capExtn";
        this.capExtn.Size = new System.Drawing.Size(40, 20);
        this.capExtn.TabIndex = 24;
        this.capExtn.Visible = false;
        this.capExtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);
        // 
        // capTrunk
        // 
        this.capTrunk.BackColor = System.Drawing.Color.FromArgb(255, 171, 145);
        this.capTrunk.Location = new System.Drawing.Point(4, 3);
        this.capTrunk.MinimumSize = new System.Drawing.Size(40, 0);
        this.capTrunk.Name = "capTrunk";
        this.capTrunk.Size = new System.Drawing.Size(40, 20);
        this.capTrunk.TabIndex = 25;
        this.capTrunk.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);
        // 
        // btnAction4
        // 
        this.btnAction4.BackColor = System.Drawing.Color.Transparent;
        this.btnAction4.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnAction4.Image = null;
        this.btnAction4.Location = new System.Drawing.Point(93, 3);
        this.btnAction4.Name = "btnAction4";
        this.btnAction4.RolloverImage = null;
        this.btnAction4.Size = new System.Drawing.Size(30, 30);
        this.btnAction4.TabIndex = 11;
        this.btnAction4.TabStop = false;
        this.btnAction4.Visible = false;
        // 
        // btnAction2
        // 
        this.btnAction2.BackColor = System.Drawing.Color.Transparent;
        this.btnAction2.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnAction2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnAction2.Image = null;
        this.btnAction2.Location = new System.Drawing.Point(33, 3);
        this.btnAction2.Name = "btnAction2";
        this.btnAction2.RolloverImage = null;
        this.btnAction2.Size = new System.Drawing.Size(30, 30);
        this.btnAction2.TabIndex = 23;
        this.btnAction2.TabStop = false;
        this.btnAction2.Visible = false;
        // 
        // btnAction1
        // 
        this.btnAction1.BackColor = System.Drawing.Color.Transparent;
        this.btnAction1.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnAction1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnAction1.Image = null;
        this.btnAction1.Location = new System.Drawing.Point(3, 3);
        this.btnAction1.Name = "btnAction1";
        this.btnAction1.RolloverImage = null;
        this.btnAction1.Size = new System.Drawing.Size(30, 30);
        this.btnAction1.TabIndex = 16;
        this.btnAction1.TabStop = false;
        this.btnAction1.Visible = false;
        // 
        // btnAction3
        // 
        this.btnAction3.BackColor = System.Drawing.Color.Transparent;
        this.btnAction3.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnAction3.Image = null;
        this.btnAction3.Location = new System.Drawing.Point(63, 3);
        this.btnAction3.Margin = new System.Windows.Forms.Padding(0);
        this.btnAction3.Name = "btnAction3";
        this.btnAction3.RolloverImage = null;
        this.btnAction3.Size = new System.Drawing.Size(30, 30);
        this.btnAction3.TabIndex = 24;
        this.btnAction3.TabStop = false;
        this.btnAction3.Visible = false;
        // 
        // panelConsult
        // 
        this.panelConsult.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.panelConsult.Controls.Add(this.pbConsultIcon);
        this.panelConsult.Controls.Add(this.pbTransferOk);
        this.panelConsult.Controls.Add(this.pbTransferCancel);
        this.panelConsult.Controls.Add(this.textBoxConsult);
        this.panelConsult.Location = new System.Drawing.Point(0, 1);
        this.panelConsult.Name = "panelConsult";
        this.panelConsult.Size = new System.Drawing.Size(362, 32);
        this.panelConsult.TabIndex = 29;
        this.panelConsult.Visible = false;
        // 
        // pbConsultIcon
        // 
        this.pbConsultIcon.Image = UCClientUI.Properties.Resources.TelephonyAction_Consult_Hover;
        this.pbConsultIcon.Location = new System.Drawing.Point(4, 6);
        this.pbConsultIcon.Name = "pbConsultIcon";
        this.pbConsultIcon.RolloverImage = UCClientUI.Properties.Resources.TelephonyAction_Consult_Hover;
        this.pbConsultIcon.Size = new System.Drawing.Size(24, 24);
        this.pbConsultIcon.TabIndex = 14;
        this.pbConsultIcon.TabStop = false;
        // 
        // pbTransferOk
        // 
        this.pbTransferOk.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.pbTransferOk.Cursor = System.Windows.Forms.Cursors.Hand;
        this.pbTransferOk.Image = UCClientUI.Properties.Resources.PreviewWindow_GreenTick;
        this.pbTransferOk.InitialImage = UCClientUI.Properties.Resources.PreviewWindow_GreenTick;
        this.pbTransferOk.Location = new System.Drawing.Point(332, 6);
        this.pbTransferOk.Name = "pbTransferOk";
        this.pbTransferOk.RolloverImage = UCClientUI.Properties.Resources.PreviewWindow_GreenTick_Hover;
        this.pbTransferOk.Size = new System.Drawing.Size(24, 24);
        this.pbTransferOk.TabIndex = 13;
        this.pbTransferOk.TabStop = false;
        this.pbTransferOk.Click += new System.EventHandler(this.pbTransferOk_Click);
        // 
        // pbTransferCancel
        // 
        this.pbTransferCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.pbTransferCancel.Cursor = System.Windows.Forms.Cursors.Hand;
        this.pbTransferCancel.Image = UCClientUI.Properties.Resources.PreviewWindow_RedCross;
        this.pbTransferCancel.Location = new System.Drawing.Point(303, 6);
        this.pbTransferCancel.Name = "pbTransferCancel";
        this.pbTransferCancel.RolloverImage = UCClientUI.Properties.Resources.PreviewWindow_RedCross_Hover;
        this.pbTransferCancel.Size = new System.Drawing.Size(24, 24);
        this.pbTransferCancel.TabIndex = 12;
        this.pbTransferCancel.TabStop = false;
        this.pbTransferCancel.Click += new System.EventHandler(this.pbTransferCancel_Click);
        // 
        // textBoxConsult
        // 
        this.textBoxConsult.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.textBoxConsult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.textBoxConsult.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.textBoxConsult.Location = new System.Drawing.Point(35, 5);
        this.textBoxConsult.Name = "textBoxConsult";
        this.textBoxConsult.Size = new System.Drawing.Size(258, 25);
        this.textBoxConsult.TabIndex = 11;
        this.textBoxConsult.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxConsult_KeyDown);
        // 
        // panelCallDetails
        // 
        this.panelCallDetails.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.panelCallDetails.BackColor = System.Drawing.Color.FromArgb(242, 227, 249);
        this.panelCallDetails.Controls.Add(this.calDDI);
        this.panelCallDetails.Controls.Add(this.calLocal);
        this.panelCallDetails.Location = new System.Drawing.Point(0, 199);
        this.panelCallDetails.Margin = new System.Windows.Forms.Padding(0);
        this.panelCallDetails.Name = "panelCallDetails";
        this.panelCallDetails.Size = new System.Drawing.Size(374, 35);
        this.panelCallDetails.TabIndex = 5;
        this.panelCallDetails.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTopPanel_Paint);
        // 
        // calDDI
        // 
        this.calDDI.Cursor = System.Windows.Forms.Cursors.Arrow;
        this.calDDI.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.calDDI.ForeColor = System.Drawing.Color.Black;
        this.calDDI.Image = UCClientUI.Properties.Resources.DdiIcon;
        this.calDDI.Location = new System.Drawing.Point(8, 9);
        this.calDDI.Name = "calDDI";
        this.calDDI.Size = new System.Drawing.Size(16, 16);
        this.calDDI.TabIndex = 6;
        this.calDDI.UseMnemonic = false;
        this.calDDI.Visible = false;
        // 
        // calLocal
        // 
        this.calLocal.AutoSize = true;
        this.calLocal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.calLocal.Location = new System.Drawing.Point(25, 9);
        this.calLocal.Name = "calLocal";
        this.calLocal.Size = new System.Drawing.Size(50, 15);
        this.calLocal.TabIndex = 5;
        this.calLocal.Text = "calLocal";
        // 
        // panelCRM
        // 
        this.panelCRM.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.panelCRM.BackColor = System.Drawing.Color.FromArgb(247, 251, 255);
        this.panelCRM.Controls.Add(this.btnCRMActions7);
        this.panelCRM.Controls.Add(this.btnCRMActions6);
        this.panelCRM.Controls.Add(this.btnCRMActions8);
        this.panelCRM.Controls.Add(this.btnCRMActions9);
        this.panelCRM.Controls.Add(this.btnCRMActions2);
        this.panelCRM.Controls.Add(this.btnCRMActions1);
        this.panelCRM.Controls.Add(this.btnCRMActions3);
        this.panelCRM.Controls.Add(this.btnCRMActions5);
        this.panelCRM.Controls.Add(this.btnCRMActions4);
        this.panelCRM.Location = new System.Drawing.Point(0, 158);
        this.panelCRM.Margin = new System.Windows.Forms.Padding(0);
        this.panelCRM.Name = "panelCRM";
        this.panelCRM.Size = new System.Drawing.Size(374, 40);
        this.panelCRM.TabIndex = 7;
        this.panelCRM.Paint += new System.Windows.Forms.PaintEventHandler(this.panelDetail_Paint);
        this.panelCRM.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);
        // 
        // btnCRMActions7
        // 
        this.btnCRMActions7.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.btnCRMActions7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        this.btnCRMActions7.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnCRMActions7.Image = null;
        this.btnCRMActions7.Location = new System.Drawing.Point(148, 5);
        this.btnCRMActions7.Name = "btnCRMActions7";
        this.btnCRMActions7.RolloverImage = null;
        this.btnCRMActions7.Size = new System.Drawing.Size(30, 30);
        this.btnCRMActions7.TabIndex = 26;
        this.btnCRMActions7.TabStop = false;
        // 
        // btnCRMActions6
        // 
        this.btnCRMActions6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.btnCRMActions6.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnCRMActions6.Image = null;
        this.btnCRMActions6.Location = new System.Drawing.Point(180, 5);
        this.btnCRMActions6.Name = "btnCRMActions6";
        this.btnCRMActions6.RolloverImage = null;
        this.btnCRMActions6.Size = new System.Drawing.Size(30, 30);
        this.btnCRMActions6.TabIndex = 25;
        this.btnCRMActions6.TabStop = false;
        this.btnCRMActions6.Visible = false;
        // 
        // btnCRMActions8
        // 
        this.btnCRMActions8.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.btnCRMActions8.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnCRMActions8.Image = null;
        this.btnCRMActions8.Location = new System.Drawing.Point(116, 5);
        this.btnCRMActions8.Name = "btnCRMActions8";
        this.btnCRMActions8.RolloverImage = null;
        this.btnCRMActions8.Size = new System.Drawing.Size(30, 30);
        this.btnCRMActions8.TabIndex = 24;
        this.btnCRMActions8.TabStop = false;
        this.btnCRMActions8.Visible = false;
        // 
        // btnCRMActions9
        // 
        this.btnCRMActions9.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.btnCRMActions9.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnCRMActions9.Image = null;
        this.btnCRMActions9.Location = new System.Drawing.Point(84, 5);
        this.btnCRMActions9.Name = "btnCRMActions9";
        this.btnCRMActions9.RolloverImage = null;
        this.btnCRMActions9.Size = new System.Drawing.Size(30, 30);
        this.btnCRMActions9.TabIndex = 23;
        this.btnCRMActions9.TabStop = false;
        this.btnCRMActions9.Visible = false;
        // 
        // btnCRMActions2
        // 
        this.btnCRMActions2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.btnCRMActions2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        this.btnCRMActions2.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnCRMActions2.Image = null;
        this.btnCRMActions2.Location = new System.Drawing.Point(308, 5);
        this.btnCRMActions2.Name = "btnCRMActions2";
        this.btnCRMActions2.RolloverImage = null;
        this.btnCRMActions2.Size = new System.Drawing.Size(30, 30);
        this.btnCRMActions2.TabIndex = 21;
        this.btnCRMActions2.TabStop = false;
        // 
        // btnCRMActions1
        // 
        this.btnCRMActions1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.btnCRMActions1.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnCRMActions1.Image = null;
        this.btnCRMActions1.Location = new System.Drawing.Point(340, 5);
        this.btnCRMActions1.Name = "btnCRMActions1";
        this.btnCRMActions1.RolloverImage = null;
        this.btnCRMActions1.Size = new System.Drawing.Size(30, 30);
        this.btnCRMActions1.TabIndex = 20;
        this.btnCRMActions1.TabStop = false;
        this.btnCRMActions1.Visible = false;
        // 
        // btnCRMActions3
        // 
        this.btnCRMActions3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.btnCRMActions3.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnCRMActions3.Image = null;
        this.btnCRMActions3.Location = new System.Drawing.Point(276, 5);
        this.btnCRMActions3.Name = "btnCRMActions3";
        this.btnCRMActions3.RolloverImage = null;
        this.btnCRMActions3.Size = new System.Drawing.Size(30, 30);
        this.btnCRMActions3.TabIndex = 19;
        this.btnCRMActions3.TabStop = false;
        this.btnCRMActions3.Visible = false;
        // 
        // btnCRMActions5
        // 
        this.btnCRMActions5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.btnCRMActions5.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnCRMActions5.Image = null;
        this.btnCRMActions5.Location = new System.Drawing.Point(212, 5);
        this.btnCRMActions5.Name = "btnCRMActions5";
        this.btnCRMActions5.RolloverImage = null;
        this.btnCRMActions5.Size = new System.Drawing.Size(30, 30);
        this.btnCRMActions5.TabIndex = 17;
        this.btnCRMActions5.TabStop = false;
        this.btnCRMActions5.Visible = false;
        // 
        // btnCRMActions4
        // 
        this.btnCRMActions4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.btnCRMActions4.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnCRMActions4.Image = null;
        this.btnCRMActions4.Location = new System.Drawing.Point(244, 5);
        this.btnCRMActions4.Name = "btnCRMActions4";
        this.btnCRMActions4.RolloverImage = null;
        this.btnCRMActions4.Size = new System.Drawing.Size(30, 30);
        this.btnCRMActions4.TabIndex = 18;
        this.btnCRMActions4.TabStop = false;
        this.btnCRMActions4.Visible = false;
        // 
        // panelContact
        // 
        this.panelContact.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.panelContact.BackColor = System.Drawing.Color.FromArgb(247, 251, 255);
        this.panelContact.Controls.Add(this.labelSplitter);
        this.panelContact.Controls.Add(this.calCompany);
        this.panelContact.Controls.Add(this.calLocation);
        this.panelContact.Controls.Add(this.lblContactNumberArea);
        this.panelContact.Controls.Add(this.calContactTel);
        this.panelContact.Controls.Add(this.lblContactCompany);
        this.panelContact.Controls.Add(this.calContactName);
        this.panelContact.Controls.Add(this.calPicture);
        this.panelContact.Location = new System.Drawing.Point(0, 26);
        this.panelContact.Margin = new System.Windows.Forms.Padding(0);
        this.panelContact.Name = "panelContact";
        this.panelContact.Size = new System.Drawing.Size(374, 67);
        this.panelContact.TabIndex = 6;
        this.panelContact.Paint += new System.Windows.Forms.PaintEventHandler(this.panelContact_Paint);
        this.panelContact.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);
        // 
        // labelSplitter
        // 
        this.labelSplitter.AutoEllipsis = true;
        this.labelSplitter.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelSplitter.Location = new System.Drawing.Point(143, 42);
        this.labelSplitter.Name = "labelSplitter";
        this.labelSplitter.Size = new System.Drawing.Size(10, 15);
        this.labelSplitter.TabIndex = 7;
        this.labelSplitter.Text = "|";
        this.labelSplitter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);
        // 
        // calCompany
        // 
        this.calCompany.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.calCompany.AutoEllipsis = true;
        this.calCompany.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.calCompany.Location = new System.Drawing.Point(65, 26);
        this.calCompany.Name = "calCompany";
        this.calCompany.Size = new System.Drawing.Size(300, 15);
        this.calCompany.TabIndex = 6;
        this.calCompany.Text = "calCompany";
        this.calCompany.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);
        // 
        // calLocation
        // 
        this.calLocation.ActiveLinkColor = System.Drawing.Color.Black;
        this.calLocation.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.calLocation.AutoSize = true;
        this.calLocation.DisabledLinkColor = System.Drawing.Color.Black;
        this.calLocation.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.calLocation.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
        this.calLocation.LinkColor = System.Drawing.Color.Black;
        this.calLocation.Location = new System.Drawing.Point(151, 43);
        this.calLocation.Name = "calLocation";
        this.calLocation.Size = new System.Drawing.Size(68, 15);
        this.calLocation.TabIndex = 5;
        this.calLocation.TabStop = true;
        this.calLocation.Text = "calLocation";
        this.calLocation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.calLocation_LinkClicked);
        this.calLocation.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);
        // 
        // lblContactNumberArea
        // 
        this.lblContactNumberArea.AutoSize = true;
        this.lblContactNumberArea.Location = new System.Drawing.Point(157, 36);
        this.lblContactNumberArea.Name = "lblContactNumberArea";
        this.lblContactNumberArea.Size = new System.Drawing.Size(0, 13);
        this.lblContactNumberArea.TabIndex = 4;
        this.lblContactNumberArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);
        // 
        // calContactTel
        // 
        this.calContactTel.AutoSize = true;
        this.calContactTel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.calContactTel.ForeColor = System.Drawing.Color.FromArgb(52, 48, 115);
        this.calContactTel.Location = new System.Drawing.Point(65, 43);
        this.calContactTel.Name = "calContactTel";
        this.calContactTel.Size = new System.Drawing.Size(79, 15);
        this.calContactTel.TabIndex = 3;
        this.calContactTel.Text = "calContactTel";
        this.calContactTel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);
        // 
        // lblContactCompany
        // 
        this.lblContactCompany.AutoSize = true;
        this.lblContactCompany.Location = new System.Drawing.Point(65, 23);
        this.lblContactCompany.Name = "lblContactCompany";
        this.lblContactCompany.Size = new System.Drawing.Size(0, 13);
        this.lblContactCompany.TabIndex = 2;
        this.lblContactCompany.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);
        // 
        // calContactName
        // 
        this.calContactName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.calContactName.AutoEllipsis = true;
        this.calContactName.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.calContactName.Location = new System.Drawing.Point(65, 10);
        this.calContactName.Name = "calContactName";
        this.calContactName.Size = new System.Drawing.Size(300, 15);
        this.calContactName.TabIndex = 1;
        this.calContactName.Text = "calContactName";
        this.calContactName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);
        // 
        // calPicture
        // 
        this.calPicture.Location = new System.Drawing.Point(10, 10);
        this.calPicture.Name = "calPicture";
        this.calPicture.Size = new System.Drawing.Size(48, 48);
        this.calPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.calPicture.TabIndex = 0;
        this.calPicture.TabStop = false;
        this.calPicture.Paint += new System.Windows.Forms.PaintEventHandler(this.calPicture_Paint);
        this.calPicture.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);
        // 
        // panelCaption
        // 
        this.panelCaption.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.panelCaption.BackColor = System.Drawing.Color.White;
        this.panelCaption.Controls.Add(this.lineCaption);
        this.panelCaption.Controls.Add(this.picCallState);
        this.panelCaption.Controls.Add(this.pbClose);
        this.panelCaption.Controls.Add(this.Caption);
        this.panelCaption.Location = new System.Drawing.Point(0, 0);
        this.panelCaption.Margin = new System.Windows.Forms.Padding(0);
        this.panelCaption.Name = "panelCaption";
        this.panelCaption.Size = new System.Drawing.Size(374, 24);
        this.panelCaption.TabIndex = 4;
        this.panelCaption.Click += new System.EventHandler(this.panelCaption_Click);
        this.panelCaption.Paint += new System.Windows.Forms.PaintEventHandler(this.panelCaption_Paint);
        this.panelCaption.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);
        // 
        // lineCaption
        // 
        this.lineCaption.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.lineCaption.AutoEllipsis = true;
        this.lineCaption.BackColor = System.Drawing.Color.FromArgb(205, 223, 252);
        this.lineCaption.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lineCaption.Location = new System.Drawing.Point(0, 23);
        this.lineCaption.Name = "lineCaption";
        this.lineCaption.Size = new System.Drawing.Size(372, 1);
        this.lineCaption.TabIndex = 5;
        // 
        // picCallState
        // 
        this.picCallState.InitialImage = ((System.Drawing.Image)(resources.GetObject("picCallState.InitialImage")));
        this.picCallState.Location = new System.Drawing.Point(5, 5);
        this.picCallState.Name = "picCallState";
        this.picCallState.Size = new System.Drawing.Size(16, 16);
        this.picCallState.TabIndex = 3;
        this.picCallState.TabStop = false;
        this.picCallState.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);
        // 
        // pbClose
        // 
        this.pbClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.pbClose.Image = UCClientUI.Properties.Resources.PreviewWindow_Cross;
        this.pbClose.Location = new System.Drawing.Point(344, 0);
        this.pbClose.Name = "pbClose";
        this.pbClose.RolloverImage = UCClientUI.Properties.Resources.PreviewWindow_Cross_Hover;
        this.pbClose.Size = new System.Drawing.Size(30, 22);
        this.pbClose.TabIndex = 0;
        this.pbClose.TabStop = false;
        this.pbClose.Click += new System.EventHandler(this.pbClose_Click);
        // 
        // Caption
        // 
        this.Caption.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.Caption.AutoEllipsis = true;
        this.Caption.BackColor = System.Drawing.Color.White;
        this.Caption.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Caption.Location = new System.Drawing.Point(27, 5);
        this.Caption.Name = "Caption";
        this.Caption.Size = new System.Drawing.Size(312, 15);
        this.Caption.TabIndex = 1;
        this.Caption.Text = "label1";
        this.Caption.Click += new System.EventHandler(this.panelCaption_Click);
        this.Caption.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);
        // 
        // panelNotes
        // 
        this.panelNotes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.panelNotes.BackColor = System.Drawing.Color.FromArgb(247, 251, 255);
        this.panelNotes.Controls.Add(this.calNotes);
        this.panelNotes.Location = new System.Drawing.Point(0, 93);
        this.panelNotes.Margin = new System.Windows.Forms.Padding(0);
        this.panelNotes.Name = "panelNotes";
        this.panelNotes.Size = new System.Drawing.Size(374, 60);
        this.panelNotes.TabIndex = 22;
        this.panelNotes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);
        // 
        // calNotes
        // 
        this.calNotes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.calNotes.BackColor = System.Drawing.Color.FromArgb(205, 223, 252);
        this.calNotes.Font = new System.Drawing.Font("Segoe UI", 9F);
        this.calNotes.ForeColor = System.Drawing.Color.Black;
        this.calNotes.Location = new System.Drawing.Point(10, 6);
        this.calNotes.Name = "calNotes";
        this.calNotes.Size = new System.Drawing.Size(354, 48);
        this.calNotes.TabIndex = 1;
        this.calNotes.Text = "calNotes\r\ncalNotes\r\ncalNotes";
        this.calNotes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownMove);
        // 
        // ctlCallPreview3
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.Controls.Add(this.panelCaption);
        this.Controls.Add(this.panelNotes);
        this.Controls.Add(this.panelContact);
        this.Controls.Add(this.panelCallDetails);
        this.Controls.Add(this.panelCRM);
        this.Controls.Add(this.panelActions);
        this.Name = "ctlCallPreview3";
        this.Size = new System.Drawing.Size(374, 272);
        this.Load += new System.EventHandler(this.ctlCallPreview3_Load);
        this.Resize += new System.EventHandler(this.frmPreview3_Resize);
        this.panelActions.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.btnAction9)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pbResizeGroup)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnAction6)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnAction7)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnAction5)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnAction8)).EndInit();
        this.flowPanelCallDetails.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.btnAction4)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnAction2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnAction1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnAction3)).EndInit();
        this.panelConsult.ResumeLayout(false);
        this.panelConsult.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pbConsultIcon)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pbTransferOk)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pbTransferCancel)).EndInit();
        this.panelCallDetails.ResumeLayout(false);
        this.panelCallDetails.PerformLayout();
        this.panelCRM.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.btnCRMActions7)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnCRMActions6)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnCRMActions8)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnCRMActions9)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnCRMActions2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnCRMActions1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnCRMActions3)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnCRMActions5)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnCRMActions4)).EndInit();
        this.panelContact.ResumeLayout(false);
        this.panelContact.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.calPicture)).EndInit();
        this.panelCaption.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.picCallState)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
        this.panelNotes.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion

}
}
