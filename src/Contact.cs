/*
 * A Windows Forms card that shows one contact and lets the user act on it. ShowContact takes a
 * contact packet, rewrites history or address-book entries into one common shape, and lays out the
 * header, location, greeting, notes and up to eight data rows. When an unknown number has no data
 * entries, it shows a "create contact" panel and searches for similar numbers. The call history
 * tab and the similar-number search both query on a thread-pool thread and then hand their results
 * back through BeginInvoke. Initialize must run after the constructor and before ShowContact,
 * because it creates the timer and sets the device that ShowContact uses.
 */
#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace UCClientUI
{
    
    
    /// <summary>
    /// Cell and column indexes used below follow the column order set in InitializeComponent. In
    /// conResults they are icon, name, tel, type and town. In grdCalls they are direction,
    /// recording, time, devices, caller, called, direction text and duration.
    /// </summary>
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class Contact : System.Windows.Forms.UserControl
    {
        
        public bool ShowHistory = false;

        /// <summary>
        /// Comes from the IDevice passed to Initialize and stays null until then. It supplies
        /// contact photos and runs the CreateContact action.
        /// </summary>
        private UCClient.Interfaces.IDeviceContacts m_Device;

        System.Windows.Forms.Timer withEvents_m_Timer;
        /// <summary>
        /// The setter unhooks Tick from the old timer before hooking the new one. Swapping timers
        /// therefore keeps exactly one m_Timer_Tick subscription.
        /// </summary>
        private System.Windows.Forms.Timer m_Timer {
            [DebuggerNonUserCode()]
            get {
                return withEvents_m_Timer;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                if (withEvents_m_Timer != null)
                {
                    withEvents_m_Timer.Tick -= m_Timer_Tick;
                }
                withEvents_m_Timer = value;
                if (withEvents_m_Timer != null)
                {
                    withEvents_m_Timer.Tick += m_Timer_Tick;
                }
            }
        }
        /// <summary>
        /// Holds a clone of the last packet shown, or null when nothing is shown. The timer tick,
        /// the create button and the search results all read it.
        /// </summary>
        private UCClient.dbPacket m_CurrContact;
        /// <summary>
        /// Offset of the contact's time zone in hours, added to local time on each tick.
        /// </summary>
        private int m_TimeDiff;

        internal Label calLocation;
        internal Label Label1;
        internal Label calTime;
        internal Label calTimeLabel;
        internal Panel pnlCreate;
        internal Button conBtnCreate;
        internal Label Label64;
        internal DataGridView conResults;
        internal Button conBtnShow;
        internal Button conBtnAddTel;
        internal PictureBox calPicture;
        internal Panel pnlPicture;
        internal Panel calContact;
        internal PictureBox calContactPic;
        internal Label calContactTel;
        internal Label calContactName;
        internal Panel pnlLocation;
        internal Panel pnlData;
        internal Label lblLine1;
        internal ctlDataItem ctlData8;
        internal ctlDataItem ctlData7;
        internal ctlDataItem ctlData6;
        internal ctlDataItem ctlData5;
        internal ctlDataItem ctlData4;
        internal ctlDataItem ctlData3;
        internal ctlDataItem ctlData2;
        internal ctlDataItem ctlData1;
        internal Panel pnlShow;
        internal Panel pnlNone;
        internal Label Label2;
        internal Label lblShadow;
        internal Label conLblCreate;
        internal DataGridViewImageColumn DataGridViewImageColumn1;
        internal DataGridViewLinkColumn DataGridViewLinkColumn1;
        internal DataGridViewLinkColumn Tel;
        internal DataGridViewLinkColumn DataGridViewLinkColumn2;
        internal DataGridViewLinkColumn CDataGridViewTextBoxColumn1;
        internal DataGridView grdCalls;
        internal DataGridViewImageColumn DataGridViewImageColumn2;
        internal DataGridViewImageColumn DataGridViewImageColumn3;
        internal DataGridViewTextBoxColumn DataGridViewTextBoxColumn2;
        internal DataGridViewTextBoxColumn Column2;
        internal DataGridViewTextBoxColumn DataGridViewTextBoxColumn3;
        internal DataGridViewTextBoxColumn Column1;
        internal DataGridViewTextBoxColumn DataGridViewTextBoxColumn4;
        internal DataGridViewTextBoxColumn DataGridViewTextBoxColumn5;
        internal Panel pnlTabs;
        internal Label lTab2;
        internal Label lTab1;
        internal Label Label3;
        internal Label calNotes;
        internal Panel pnlTabArea;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;

        /// <summary>
        /// Sets up the card before its first use. _Type is matched case-insensitively; "LOCAL"
        /// gives a plain tinted header with no branding images, and any other value is stored as
        /// "CONTACT". The cast throws InvalidCastException if the device does not implement
        /// IDeviceContacts. The method ends by showing the "no contact" panel.
        /// </summary>
        public void Initialize(UCClient.Interfaces.IDevice _Device, [Optional, DefaultParameterValue("CONTACT")] string _Type)
        {
            // The timer must exist before ShowContact, which sets m_Timer.Enabled even when given
            // a null packet.
            this.m_Timer = new System.Windows.Forms.Timer();
            this.m_Device = (UCClient.Interfaces.IDeviceContacts)_Device;
            switch (Strings.UCase(_Type))
            {
                case "LOCAL":
                    {
                        this.m_Type = "LOCAL";
                        this.calContact.BackgroundImage = (System.Drawing.Image)(null);
                        this.lblShadow.Image = (System.Drawing.Image)(null);
                        this.calContact.BackColor = System.Drawing.Color.FromArgb(255, 240, 240, 255);
                        break;
                    }

                default:
                    {
                        this.m_Type = "CONTACT";
                        this.calContact.BackgroundImage = libBranding.GetBrandingImage("ContactBG");
                        this.lblShadow.Image = libBranding.GetBrandingImage("PanelShadow");
                        break;
                    }
            }
            // Translation runs before the tabs are placed, because translated text can change the
            // width of the auto-sized lTab1.
            this.Translate();
            this.pnlTabs.Visible = false;
            // Puts the second tab right against the first one's translated width.
            this.lTab2.Left = this.lTab1.Right;
            this.TabSelect(1);
            this.pnlTabs.BackgroundImage = (System.Drawing.Image)Properties.Resources.PresenceBG;

            this.ShowContact((UCClient.dbPacket)null);
        }
        
    
        public event OpenUrlEventHandler OpenUrl;
        
        public delegate void OpenUrlEventHandler(string sWeb, ref bool bDone);
        
        public void Translate()
        {
            UCClientUi.Translate((Component)this);
        }
        
        /// <summary>
        /// When false, ShowContact hides the location strip and lets the data panel run to the
        /// bottom of the control.
        /// </summary>
        public bool ShowLocation = true;
        /// <summary>
        /// Filled in the constructor with ctlData1 to ctlData8 in that order, so ShowData fills the
        /// rows from the top down.
        /// </summary>
        private UCClientUI.ctlDataItem[] m_ctlData = new UCClientUI.ctlDataItem[8];
        /// <summary>
        /// Renders a contact packet, or the "no contact" panel when the packet is null or not
        /// Valid. The packet is changed in place for history and address-book entries before it is
        /// compared or cloned. If the result matches the current contact's XML, the method returns
        /// early and leaves the layout as it was.
        /// </summary>
        public void ShowContact(UCClient.dbPacket xCont)
        {
            TabSelect(1);
            pnlLocation.Visible = ShowLocation;
            // With the designer values, pnlLocation.Top 281 and pnlData.Top 28, the data panel
            // becomes 253 high; without the location strip it runs to this.Height instead.
            pnlData.Height = Common.ConvertToInt32((object)((ShowLocation ? pnlLocation.Top : this.Height) - pnlData.Top));
            if (xCont == null || !xCont.Valid())
            {
                this.m_Timer.Enabled = false;
                this.m_CurrContact = (UCClient.dbPacket)null;
                this.pnlNone.Visible = true;
                this.pnlShow.Visible = false;
                this.ShowData((UCClient.dbPacket)null);
            }
            else
            {
                this.pnlTabs.Visible = false;
                this.pnlData.Top = this.pnlTabs.Top;
                this.pnlData.Height = this.Height - this.pnlData.Top;
                // A history row carries DialTel, DialName and DialClassType, which RedrawGrid
                // stores on each call row. Here they are copied into the DisplayName, Tel and
                // ClassType keys that the rest of this method reads.
                if (Common.IsTrue(Convert.ToString(xCont.get_Value("FromHistory", null))))
                {
                    xCont.set_Value("DisplayName", null, xCont.get_Value("Data\\DisplayName", xCont.get_Value("DialName", null)));
                    xCont.set_Value("DisplayTel", null, xCont.get_Value("DialTel", null));
                    xCont.set_Value("Tel", null, xCont.get_Value("DialTel", null));
                    xCont.set_Value("ClassType", null, xCont.get_Value("DialClassType", null));
                    // The device entry key is built from AccountId, so account 3 gives "Device3".
                    // The entry is added under Data only when a foreign id is present.
                    string DeviceId = "Device" + xCont.get_Value("AccountId", null).ToString();
                    if (Strings.Len(xCont.get_Value("DialForeignId", null)) > 0)
                    {
                        xCont.set_Value("Data\\" + DeviceId + @"\DeviceType", null, "devUC.Device");
                        xCont.set_Value("Data\\" + DeviceId + @"\Id", null, xCont.get_Value("DialForeignId", null));
                    }
                    // The first Data entry that has a Photo supplies the contact photo; any later
                    // ones are ignored.
                    foreach (UCClient.dbPacket xOther in xCont.get_SubPacket("Data", false).SubPackets)
                    {
                        if (xOther.HasValue( "Photo"))
                        {
                            xCont.set_Value("Photo", null, xOther.get_Value("Photo", null));
                            break;
                        }
                    }
                }
                else if (Common.IsTrue(Convert.ToString(xCont.get_Value("FromAB", null))))
                {
                    // Address-book packets keep everything under the first Data entry (#1). Those
                    // values are lifted to the top level, and ClassType is forced to "CE".
                    xCont.set_Value("DisplayName", null, xCont.get_Value("Data\\#1\\DisplayName", null));
                    xCont.set_Value("DisplayTel", null, xCont.get_Value("Data\\#1\\Dial1", null));
                    xCont.set_Value("Tel", null, xCont.get_Value("Data\\#1\\Dial1", null));
                    xCont.set_Value("ClassType", null, "CE");
                    // The photo key joins device id and photo id with a colon, for example
                    // "7:abc". Device.GetPicture later receives it as one string.
                    xCont.set_Value("Photo", null, xCont.get_Value("Data\\#1\\DeviceId", null).ToString() + ":" + xCont.get_Value("Data\\#1\\Photo", null).ToString());
                    xCont.set_Value("Data\\#1\\Actions\\ShowAction\\Text" , null ,xCont.get_Value("Data\\#1\\DeviceName" , null));
                    // With DeviceId 7 and Id 42 this builds
                    // "DeviceAction(DeviceId=7,Action=ShowContact,ContactId=42)", and the icon
                    // path below becomes "\Accounts\7\Icon16".
                    xCont.set_Value("Data\\#1\\Actions\\ShowAction\\Action" , null ,(
                    ((("DeviceAction(DeviceId=" + xCont.get_Value("Data\\#1\\DeviceId" , null).ToString()) 
                    + ",Action=ShowContact") 
                    + ",ContactId=") 
                    + xCont.get_Value("Data\\#1\\Id" , null).ToString()) + ")");
                    xCont.set_Value("Data\\#1\\Icon" , null ,(
                    (("\\Accounts\\" 
                    + xCont.get_Value("Data\\#1\\DeviceId" , null).ToString())) 
                    + @"\Icon16"));
                }
                // The comparison runs after the rewrite above. Showing the same history or
                // address-book entry twice therefore compares equal and changes nothing on screen.
                if (m_CurrContact != null && m_CurrContact.OuterXml == xCont.OuterXml)
                {
                    // nothing has changes
                    return;
                }

                this.pnlNone.Visible = false;
                this.pnlShow.Visible = true;

                // Every later read in this method goes through the stored clone, except Name,
                // Notes and Greeting, which are read from xCont.
                m_CurrContact = xCont.Clone("");
                m_Timer.Interval = 1000;
                // The timer stays off here. It is turned on below only when the contact has a
                // non-zero time zone difference.
                m_Timer.Enabled = false;

                this.calContactName.Text = Convert.ToString(this.m_CurrContact.get_Value("DisplayName", this.m_CurrContact.get_Value("Name", UCClientUi.QT("Unknown"))));
                // The phone text falls back from DisplayTel to Tel, and then to an empty string.
                this.calContactTel.Text = this.m_CurrContact.get_Value("DisplayTel", this.m_CurrContact.get_Value("DisplayTel", this.m_CurrContact.get_Value("Tel", ""))).ToString();

                this.calContactPic.Image = UCClientUi.EntityPicture("Contact", Convert.ToString(this.m_CurrContact.get_Value("ClassType", "CK")));
                // Internal call types show a fixed label. Passing 0,0 coordinates to
                // setCallLocation makes the location plain, non-clickable text.
                switch (Strings.UCase(this.m_CurrContact.get_Value("ClassType", null).ToString()))
                {
                    case "CI":
                    case "CU":
                    case "CA":
                        {
                            this.setCallLocation(UCClientUi.QT("Internal call"), (Double)0, (Double)0);
                            break;
                        }

                    default:
                        {
                            // Coordinates are parsed with the invariant culture, so "51.5" reads
                            // the same whatever the user's locale is.
                            this.setCallLocation(Convert.ToString(this.m_CurrContact.get_Value("Location\\DisplayName", UCClientUi.QT("(Unknown)"))), Convert.ToDouble(this.m_CurrContact.get_Value("Location\\Area\\Latitude", 0), CultureInfo.InvariantCulture), Convert.ToDouble(this.m_CurrContact.get_Value("Location\\Area\\Longitude", 0), CultureInfo.InvariantCulture));
                            break;
                        }
                }
                // With a photo, the name and number stop at the photo frame's left edge. Without
                // one, they are widened from the card's left edge up to the same point.
                if (this.m_CurrContact.HasValue( "Photo"))
                {
                    this.calPicture.Image = this.m_Device.GetPicture("Photo", Convert.ToString(this.m_CurrContact.get_Value("Photo", null)));
                    this.pnlPicture.Visible = true;
                    this.calContactName.Width = this.pnlPicture.Left - this.calContactName.Left;
                    this.calContactTel.Width = this.pnlPicture.Left - this.calContactTel.Left;
                }
                else
                {
                    this.pnlPicture.Visible = false;
                    this.calContactName.Width = this.pnlPicture.Left - this.calContact.Left;
                    this.calContactTel.Width = this.pnlPicture.Left - this.calContact.Left;
                }

                // A difference of 0 hides the local-time row, so a contact in the user's own zone
                // shows no clock.
                if (this.m_CurrContact == null || Common.ConvertToInt32(this.m_CurrContact.get_Value("Location\\TimeZone\\Difference", 0)) == 0)
                {
                    this.calTime.Visible = false;
                    this.calTimeLabel.Visible = false;
                }
                else
                {
                    this.calTime.Visible = true;
                    this.calTimeLabel.Visible = true;
                    this.m_Timer.Enabled = true;
                    // Calls the handler once straight away so the time label is filled without
                    // waiting for the first 1000 ms tick.
                    this.m_Timer_Tick(null, (EventArgs)null);
                }
                this.m_TimeDiff = Common.ConvertToInt32(this.m_CurrContact.get_Value("Location\\TimeZone\\Difference", 0));


                // Every ctlDataItem gets the contact's upper-cased ClassType through this Data
                // subpacket, because ShowData copies it onto each field.
                UCClient.dbPacket xData = this.m_CurrContact.get_SubPacket("Data", false);

                xData.set_Value("ClassType", null, Strings.UCase(this.m_CurrContact.get_Value("ClassType", null).ToString()));

                switch (Strings.UCase(this.m_CurrContact.get_Value("ClassType", "CK").ToString()))
                {
                    case "CE":
                    case "CK":
                        {
                            // A CE or CK contact with too few data entries is treated as an
                            // unknown number. The create panel is shown and a similar-number
                            // search starts on the contact's Tel.
                            if (xData.Count > 1)
                            {
                                this.pnlCreate.Visible = false;
                                this.pnlTabArea.Visible = true;
                                this.ShowData(xData);
                            }
                            else
                            {
                                this.pnlCreate.Visible = true;
                                this.pnlTabArea.Visible = false;
                                this.SearchSimilar(Convert.ToString(this.m_CurrContact.get_Value("Tel", "")));
                            }
                            // For these types the tab strip is shown. Both the data panel and the
                            // call grid start just below the tabs and run to the bottom of the
                            // control.
                            this.pnlTabs.Visible = true;
                            this.pnlData.Top = this.pnlTabs.Bottom;
                            this.pnlData.Height = this.Height - this.pnlData.Top;
                            this.grdCalls.Top = this.pnlTabs.Bottom;
                            this.grdCalls.Height = this.Height - this.grdCalls.Top;

                            break;
                        }

                    default:
                        {
                            this.pnlCreate.Visible = false;
                            this.pnlTabArea.Visible = true;
                            this.ShowData(xData);
                            break;
                        }
                }
                if (m_Type == "LOCAL")
                {
                    // In LOCAL mode the icon shows call direction. A packet name starting with
                    // "CALLER" (any case) gets the outgoing arrow, and any other name gets the
                    // incoming one.
                    this.calContactPic.Image = Strings.UCase(Strings.Mid(xCont.Name, 1, 6)) == "CALLER" ? Resources.resDirectionOut : Resources.resDirectionIn;
                }
                string sNotes = Convert.ToString(xCont.get_Value("Notes" , null));
                string sGreeting = Convert.ToString(xCont.get_Value("Greeting" , null));

                // Values on the packet itself take priority. Otherwise the first non-empty Notes
                // and Greeting found in the Data entries are used.
                foreach (UCClient.dbPacket xOther in xData.SubPackets)
                {
                    if (Strings.Len(sNotes) == 0)
                    {
                        sNotes = Convert.ToString(xOther.get_Value("Notes" , null));
                    }
                    if (Strings.Len(sGreeting) == 0)
                    {
                        sGreeting = Convert.ToString(xOther.get_Value("Greeting" , null));
                    }
                }

                // With a greeting, the name line becomes "number  name" and the number label shows
                // the greeting in quotes. The label's height is then measured at its width, with a
                // 200-pixel cap, so a long greeting wraps onto several lines.
                if (Strings.Len(sGreeting) > 0)
                {
                    this.calContactName.Text = this.calContactTel.Text + "  " + this.calContactName.Text;
                    this.calContactTel.Text = "\"" + sGreeting + "\"";
                    this.calContactTel.ForeColor = System.Drawing.Color.Black;

                    // A 1x1 bitmap only provides a Graphics to measure text with; it is disposed
                    // right after MeasureString.
                    System.Drawing.Graphics oG = System.Drawing.Graphics.FromImage((System.Drawing.Image)(new System.Drawing.Bitmap(1, 1)));
                    System.Drawing.SizeF oS = (System.Drawing.SizeF)oG.MeasureString(this.calContactTel.Text, this.calContactTel.Font, (System.Drawing.SizeF)(new System.Drawing.Size(this.calContactTel.Width, 200)));
                    oG.Dispose();

                    this.calContactTel.Top = this.calContactName.Bottom + 3;
                    this.calContactTel.Height = Common.ConvertToInt32((object)oS.Height);
                    this.calContactPic.Top = this.calContactTel.Top + 5;
                    this.calContactPic.Image = Properties.Resources.Greeting16;
                }
                else if (m_Type == "LOCAL")
                {
                    this.calContactTel.ForeColor = System.Drawing.Color.Navy;
                    // Without a greeting, the number label goes back to a fixed top: 30 for LOCAL
                    // and 38 otherwise. The icon sits 5 pixels below the label's top.
                    this.calContactTel.Top = 30;
                    this.calContactPic.Top = this.calContactTel.Top + 5;
                }
                else
                {
                    this.calContactTel.ForeColor = System.Drawing.Color.Navy;
                    this.calContactTel.Top = 38;
                    this.calContactPic.Top = this.calContactTel.Top + 5;
                }

                this.calNotes.Text = Convert.ToString(Strings.Len(sNotes) > 0 ? (UCClientUi.QT("Notes:") + " " + sNotes) : (string)(""));

                // Notes grow the header card to notes bottom + 10. The tab area is then moved
                // below it and resized to end at the location strip. Without notes the card goes
                // back to its designer height of 68.
                if (Strings.Len(sNotes) > 0)
                {
                    System.Drawing.Graphics oG = System.Drawing.Graphics.FromImage((System.Drawing.Image)new System.Drawing.Bitmap(1, 1));
                    System.Drawing.SizeF oS = (System.Drawing.SizeF)oG.MeasureString(this.calNotes.Text, this.calNotes.Font, (System.Drawing.SizeF)new System.Drawing.Size(this.calNotes.Width, 200));
                    oG.Dispose();

                    this.calNotes.Top = this.calContactTel.Bottom + 5;
                    this.calNotes.Height = Common.ConvertToInt32((object)oS.Height);
                    this.calContact.Height = this.calNotes.Bottom + 10;
                    this.pnlTabArea.Top = this.calContact.Bottom;
                    this.pnlTabArea.Height = this.pnlLocation.Top - this.pnlTabArea.Top;
                }
                else
                {
                    this.calContact.Height = 68;
                }

                this.pnlData.Height = pnlTabArea.Height - this.pnlData.Top;
            }
        }
        /// <summary>
        /// Fills the eight data rows from the subpackets of xData in order. Fields named
        /// DisplayName or ClassType are skipped, and so are fields whose Count value is 0; a field
        /// with no Count defaults to -1 and is shown. A null xData hides all eight rows.
        /// </summary>
        private void ShowData(UCClient.dbPacket xData)
        {
            int i = 0;
            // Brings the data panel in front of the call grid that shares the tab area.
            this.pnlData.BringToFront();
            if (xData != null)
            {
                foreach (UCClient.dbPacket xField in xData.SubPackets)
                {
                    // hide meta fields (DisplayName, ClassType)
                    if (Strings.UCase(xField.Name) != "DISPLAYNAME" && Strings.UCase(xField.Name) != "CLASSTYPE" && Conversion.Val(xField.get_Value("Count" , -1)) != 0 && i < m_ctlData.Length)
                    {
                        // At most 8 fields can be shown, one per ctlDataItem. Further visible
                        // fields are not shown. Each field is stamped with
                        // the parent ClassType before Initialize.
                        m_ctlData[i].Visible = true;
                        xField.set_Value("ClassType" , null ,xData.get_Value("ClassType" , null));
                        m_ctlData[i].Visible = false;
                        m_ctlData[i].Initialize(xField);
                        i++;
                    }
                }
            }
            // Hides every row after the last one filled. For example, with 3 fields, slots 3 to 7
            // are hidden.
            while (i <= 7)
            {
                m_ctlData[i].Visible = false;
                i++;
            }
        }
        /// <summary>
        /// Both coordinates being exactly 0 means no position. The label is then plain, with an
        /// empty Tag and an arrow cursor. Otherwise the Tag holds "lat,long" in invariant format,
        /// for example "51.5,-0.12", and the hand cursor marks it as a link.
        /// </summary>
        private void setCallLocation(string sText, double nLatitude, double nLongitude)
        {
            this.calLocation.Text = sText;
            if (nLongitude == 0 & nLatitude == 0)
            {
                this.calLocation.ForeColor = System.Drawing.Color.Black;
                this.calLocation.Font = new System.Drawing.Font(this.calLocation.Font, System.Drawing.FontStyle.Regular);
                this.calLocation.Tag = "";
                this.calLocation.Cursor = Cursors.Arrow;
            }
            else
            {
                this.calLocation.ForeColor = System.Drawing.Color.FromArgb(0, 0, 50);
                this.calLocation.Tag = nLatitude.ToString(CultureInfo.InvariantCulture) + "," + nLongitude.ToString(CultureInfo.InvariantCulture);
                this.calLocation.Cursor = Cursors.Hand;
            }
        }
        /// <summary>
        /// Runs each second while the timer is on. With m_TimeDiff 5 and a local time of 10:00:00,
        /// it shows 15:00:00 followed by the zone code.
        /// </summary>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            if (this.m_CurrContact == null)
            {
                return;
            }
            this.calTime.Text = DateAndTime.DateAdd(DateInterval.Hour, (Double)this.m_TimeDiff, DateAndTime.Now).ToLongTimeString() + " " + this.m_CurrContact.get_Value("Location\\TimeZone\\Code" , null).ToString();

        }
        /// <summary>
        /// Resize is hooked before InitializeComponent. Size changes made during designer setup
        /// therefore reach Contact_Resize after the child controls exist.
        /// </summary>
        public Contact()
        {
            this.Resize += Contact_Resize;

            this.InitializeComponent();

            calLocation.Click += calLocation_Click;
            calLocation.MouseEnter += calLocation_MouseEnter;
            calLocation.MouseLeave += calLocation_MouseLeave;
            conBtnCreate.Click += conBtnCreate_Click;
            conResults.CellContentClick += conResults_CellContentClick;
            conResults.SelectionChanged += conResults_SelectionChanged;
            conBtnShow.Click += conBtnShow_Click;
            // Both buttons share one handler, which tells them apart by the control's Name.
            conBtnAddTel.Click += conBtnShow_Click;
            
            // All eight data rows send actions and URL requests to the same two handlers.
            ctlData8.DoAction += ctlData_DoAction;
            ctlData8.OpenUrl += ctlData_OpenUrl;
            ctlData7.DoAction += ctlData_DoAction;
            ctlData7.OpenUrl += ctlData_OpenUrl;
            ctlData6.DoAction += ctlData_DoAction;
            ctlData6.OpenUrl += ctlData_OpenUrl;
            ctlData5.DoAction += ctlData_DoAction;
            ctlData5.OpenUrl += ctlData_OpenUrl;
            ctlData4.DoAction += ctlData_DoAction;
            ctlData4.OpenUrl += ctlData_OpenUrl;
            ctlData3.DoAction += ctlData_DoAction;
            ctlData3.OpenUrl += ctlData_OpenUrl;
            ctlData2.DoAction += ctlData_DoAction;
            ctlData2.OpenUrl += ctlData_OpenUrl;
            ctlData1.DoAction += ctlData_DoAction;
            ctlData1.OpenUrl += ctlData_OpenUrl;

            lTab2.Click += lTab_Click;
            lTab2.MouseEnter += lTab_MouseEnter;
            lTab2.MouseLeave += lTab_MouseLeave;
            lTab1.Click += lTab_Click;
            lTab1.MouseEnter += lTab_MouseEnter;
            lTab1.MouseLeave += lTab_MouseLeave;
            
            // The array order defines which row ShowData fills first.
            m_ctlData[0] = ctlData1;
            m_ctlData[1] = ctlData2;
            m_ctlData[2] = ctlData3;
            m_ctlData[3] = ctlData4;
            m_ctlData[4] = ctlData5;
            m_ctlData[5] = ctlData6;
            m_ctlData[6] = ctlData7;
            m_ctlData[7] = ctlData8;
        }
        private void ctlData_DoAction(string sAction)
        {
            UCClientUi.DeviceAction(sAction);
        }
        /// <summary>
        /// Passes a row's URL request on to this control's own OpenUrl subscribers. bDone is passed
        /// by reference, so the row sees whether a subscriber took the URL.
        /// </summary>
        private void ctlData_OpenUrl(string sWeb, ref bool bDone)
        {
            if ( OpenUrl != null)
            {
                OpenUrl.Invoke(sWeb, ref bDone);
            }
        }
        /// <summary>
        /// The not-found text is set first, so it shows even when the number is too short to
        /// search. Numbers under 6 characters return right after that, leaving the earlier results
        /// in place.
        /// </summary>
        public void SearchSimilar(string sTel)
        {
            this.conLblCreate.Text = UCClientUi.QT("The number '<1>' was not found." , false , sTel);
            if (Strings.Len((object)sTel) < 6)
            {
                return;
            }
            UCClient.dbPacket xFilter = new UCClient.dbPacket("Filter");
            // The last two characters are dropped, so neighbouring extensions also match. For
            // example, "0123456789" searches for "01234567".
            xFilter.set_Value("Who" , null ,Strings.Left(sTel , (int)Strings.Len((object)sTel) - 2));
            conResults.Rows.Clear();
            // Rows are cleared on the UI thread before the background search starts.
            System.Threading.ThreadPool.QueueUserWorkItem(Search_Async , xFilter);
        }
        /// <summary>
        /// Runs on a thread-pool thread. The results go back through BeginInvoke because grid rows
        /// may only be changed on the UI thread.
        /// </summary>
        public void Search_Async(System.Object state)
        {
            UCClient.dbPacket xFilter = (UCClient.dbPacket)state;
            UCClient.dbResult oRes = null;
            oRes = UCClientUi.gDevice.Search("COMPANY" , xFilter);
            this.BeginInvoke((System.Delegate)new Search_Results_Delegate(Search_Results) , (object)oRes.Entities);
        }
        public delegate void Search_Results_Delegate(UCClient.dbPacketList xRows);
        /// <summary>
        /// Builds one grid row per search hit. The row Tag holds the hit's Id, which turns on the
        /// Show button. The name cell's Tag holds the ShowContact action string that clicks and the
        /// Show button run.
        /// </summary>
        public void Search_Results(UCClient.dbPacketList xRows)
        {
            string sTel = null;
            int i = 0;
            System.Windows.Forms.DataGridViewRow oRow = null;
            foreach (UCClient.dbPacket xRow in xRows)
            {
                sTel = "";
                i = 0;
                foreach (UCClient.dbPacket xTel in xRow.get_SubPacket("Telephone", false).SubPackets)
                {
                    // Every number is prefixed with CRLF. Mid from position 3 below then removes
                    // the first leading pair, so "\r\n111\r\n222" becomes "111\r\n222".
                    sTel = sTel + "\r\n" + xTel.ToString();
                    i++;
                }
                oRow = new System.Windows.Forms.DataGridViewRow();
                oRow.CreateCells(conResults);
                oRow.Tag = xRow.Id;
                oRow.Cells[0].Value = Resources.GetPicture(
                    Convert.ToString(xRow.get_Value("Icon", "Contact16")));
                oRow.Cells[1].Value = xRow.get_Value("DisplayName" , null);
                oRow.Cells[1].Tag = "DeviceAction(Action=ShowContact,ContactId=" + xRow.Id + ",DeviceId="
                + xRow.get_Value("DeviceId" , null).ToString() + ")";
                oRow.Cells[2].Value = Strings.Mid((string)sTel , 3);
                // The add-number action is offered only for telephone-system entries with fewer
                // than three numbers. It carries the current contact's Tel as AddTel. Because &
                // evaluates both sides, the comparison and the count are always checked.
                if (Strings.UCase(xRow.get_Value("DeviceName" , null).ToString()) == "TELEPHONE SYSTEM DEVICE" & i < 3)
                {
                    oRow.Cells[2].Tag = "DeviceAction(Action=ShowContact,ContactId=" + xRow.Id + ",DeviceId="
                    + xRow.get_Value("DeviceId" , null).ToString() + ",AddTel=" 
                    + this.m_CurrContact.get_Value("Tel" , null).ToString() + ")";
                }
                oRow.Cells[3].Value = UCClientUi.QT(Convert.ToString(xRow.get_Value("Type" , xRow.get_Value("DeviceName" , null)))).ToString();
                oRow.Cells[4].Value = xRow.get_Value("Address\\Main\\Town" , xRow.get_Value("Town" , null));
                // Each number gets 20 pixels, with at least one line. For example, 0 numbers give
                // 20 and 3 numbers give 60.
                oRow.Height = Math.Max(1, i) * 20;
                this.conResults.Rows.Add(oRow);
            }
            if (conResults.RowCount == 0)
            {
                // The placeholder row has no Tag, so selecting it leaves the Show button disabled.
                this.conResults.Rows.Add(new object[] { Resources.resBlank , "No results found" });
            }
            // Both buttons start disabled and nothing is selected. They are enabled only after the
            // user picks a row, which fires SelectionChanged.
            this.conBtnShow.Enabled = false;
            this.conBtnAddTel.Enabled = false;
            this.conResults.ClearSelection();
        }
        /// <summary>
        /// A RowIndex of -1 is the header row and is ignored. Only the name column (index 1) runs
        /// its stored action.
        /// </summary>
        private void conResults_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex == 1)
            {
                UCClientUi.DeviceAction(Convert.ToString(this.conResults.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag));
                return;
            }
        }
        private void conResults_SelectionChanged(object sender, EventArgs e)
        {
            if (this.conResults.SelectedRows.Count <= 0)
            {
                return;
            }
            // Show depends on the row Tag set in Search_Results. Add number is both shown and
            // enabled only when the Tel cell carries an action.
            this.conBtnShow.Enabled = Strings.Len(this.conResults.SelectedRows[0].Tag) > 0;
            this.conBtnAddTel.Visible = Strings.Len(this.conResults.SelectedRows[0].Cells[2].Tag) > 0;
            this.conBtnAddTel.Enabled = Strings.Len(this.conResults.SelectedRows[0].Cells[2].Tag) > 0;
        }
        /// <summary>
        /// Hands the currently shown contact packet to the device's CreateContact action. This
        /// button is only visible after ShowContact has stored a contact.
        /// </summary>
        private void conBtnCreate_Click(object sender, EventArgs e)
        {
            UCClient.dbPacket xContact = this.m_CurrContact;
            UCClient.dbPacket xLoc = xContact.get_SubPacket("Location" , false);
            UCClient.dbValues xFields = new UCClient.dbValues();
            if (!(Common.IsTrue(Convert.ToString(xLoc.get_Value("Mobile" , null))) | Common.IsTrue(Convert.ToString(xLoc.get_Value("NonGeographic" , null)))))
            {
                xFields.set_Value("Town", null, xContact.get_Value("Location\\DisplayName", null));
            }
            xFields.set_Value("Tel" , null , xContact.get_Value("NiceTel" , xContact.get_Value("Tel", null)));
            this.m_Device.DoAction("CreateContact", "", xContact);
        }
        /// <summary>
        /// Does nothing without a selected row. Otherwise it runs the action stored in the Tel cell
        /// for "Add number" or in the name cell for "Show contact".
        /// </summary>
        private void conBtnShow_Click(object sender, EventArgs e)
        {
            if (this.conResults.SelectedRows.Count <= 0)
            {
                return;
            }
            switch (Strings.UCase(((System.Windows.Forms.Control)sender).Name))
            {
                case "CONBTNADDTEL":
                    {
                        UCClientUi.DeviceAction(Convert.ToString(this.conResults.SelectedRows[0].Cells[2].Tag));
                        break;
                    }

                case "CONBTNSHOW":
                    {
                        UCClientUi.DeviceAction(Convert.ToString(this.conResults.SelectedRows[0].Cells[1].Tag));
                        break;
                    }
            }
        }
        /// <summary>
        /// A Tag longer than 3 characters counts as coordinates and opens a map URL zoomed to level
        /// 12 at that point. Note that lat 0 with long 5 gives "0,5", which is exactly 3
        /// characters, so it stays plain.
        /// </summary>
        void calLocation_Click(object sender, EventArgs e)
        {
            if (Strings.Len(calLocation.Tag) > 3)
            {
                string Url = "http://maps.google.com/maps?z=12&ll=" + Convert.ToString(calLocation.Tag);
                OpenWeb(Url);
            }
        }
        /// <summary>
        /// Underlines the location only when its Tag marks it as a link.
        /// </summary>
        void calLocation_MouseEnter(object sender, EventArgs e)
        {
            if (Strings.Len(calLocation.Tag) > 3)
            {
                calLocation.Font = new System.Drawing.Font(calLocation.Font, System.Drawing.FontStyle.Underline);
            }
        }
        void calLocation_MouseLeave(object sender, EventArgs e)
        {
            calLocation.Font = new System.Drawing.Font(calLocation.Font, System.Drawing.FontStyle.Regular);
        }
        /// <summary>
        /// Below a panel width of 350, each button is a third of the result list: with the designer
        /// width of 320, (320 - 10) / 3 = 103. Add number is then right-aligned to the list at 320
        /// - 103 + 9 = 226. When wider, the buttons are a fixed 120 wide with 5-pixel gaps.
        /// </summary>
        void Contact_Resize(object sender, EventArgs e)
        {

            if (pnlCreate.Width < 350)
            {
                conBtnShow.Width = Common.ConvertToInt32((object)((this.conResults.Width - 10) / 3));
                conBtnAddTel.Left = conResults.Width - conBtnShow.Width + conResults.Left;
            }
            else
            {
                conBtnShow.Width = 120;
                conBtnAddTel.Left = conBtnCreate.Left + (conBtnShow.Width + 5) * 2;
            }
            conBtnShow.Left = conBtnCreate.Left + conBtnShow.Width + 5;


            conBtnAddTel.Width = conBtnShow.Width;
            conBtnCreate.Width = conBtnShow.Width;
            // The list ends above the buttons at the bottom of its panel (Mono does not lay out the
            // panel while it is hidden, so its height does not follow the card's there).
            conResults.Height = conBtnCreate.Top - 6 - conResults.Top;
        }
        /// <summary>
        /// OpenUrl subscribers get the first chance to handle the URL by setting bDone. If none
        /// does, the URL is passed to Process.Start, which opens it with the system's default
        /// handler.
        /// </summary>
        public void OpenWeb(string sUrl)
        {
            bool bDone = false;
            if (OpenUrl != null)
            {
                OpenUrl.Invoke(sUrl, ref bDone);
            }
            if (bDone != true)
            {
                Process.Start(sUrl);
            }
        }
       
        /// <summary>
        /// Tracks the current tab so that leaving a hovered tab can restore the right highlight.
        /// </summary>
        private int m_TabSelected = 1;
        private string m_Type = "CONTACT";
        /// <summary>
        /// Set by RedrawGrid to the local date of the first history row.
        /// </summary>
        private DateTime m_TopDate = new DateTime(1999, 1, 1);
        /// <summary>
        /// Builds an OR filter on the caller and called number, using the digits of the shown phone
        /// text, and loads matching call history sorted on Start. With no phone text, an empty
        /// packet is posted instead, which clears the grid.
        /// </summary>
        public void Async_GetCallHistory(System.Object state)
        {
            // called via ThreadPool, get data, redraw asynchronously

            UCClient.dbFields fFields = new UCClient.dbFields("Start,Direction,ContactTel,CallHistoryId,CallerContact\\Id,CallerContact\\Name,CalledContact\\Id,CalledContact\\Name,CallHistory\\DurationTotal,CallHistory\\CallerTel,CallHistory\\CalledTel,CallHistory\\Missed,CallHistory\\Recorded");
            UCClient.dbFilter fFilter = new UCClient.dbFilter();
            if (Strings.Len((object)this.calContactTel.Text) > 0)
            {
                fFilter.Add("CallHistory.CallerTel", (object)Common.DigitsOnly(this.calContactTel.Text, false));
                fFilter.Add("CallHistory.CalledTel", (object)Common.DigitsOnly(this.calContactTel.Text, false));
            }
            if (fFilter.Count == 0)
            {
                this.BeginInvoke((System.Delegate)new Delegate_RedrawGrid(RedrawGrid), (object)new UCClient.dbPacket());
                return;
            }
            UCClient.dbFilter fFull = new UCClient.dbFilter();
            // Renaming the filter to "Condition.Or" lets a match on either number qualify. The
            // filter is then nested inside an outer filter.
            fFilter.Rename("Condition.Or");
            fFull.Append((UCClient.dbPacket)fFilter);
            UCClient.dbResult oRes = default(UCClient.dbResult);
            oRes = UCClientUi.gSession.dbGet("CONNECTIONHISTORY", fFull, fFields, new UCClient.dbSorts("Start", true), (UCClient.dbOptions)null);
            this.BeginInvoke((System.Delegate)new Delegate_RedrawGrid(RedrawGrid), (object)oRes.Packet.get_SubPacket("Entities", false));
        }
        public delegate void Delegate_RedrawGrid(UCClient.dbPacket Packet);
        /// <summary>
        /// Rebuilds the call grid. A bold, 28-pixel date header row opens each new local date, and
        /// 22-pixel call rows follow it. Rows sharing a CallHistoryId are merged: each extra row's
        /// ContactTel is appended, comma-separated, to the Devices cell of the last call row added.
        /// </summary>
        private void RedrawGrid(UCClient.dbPacket Packet)
        {
            // Called via BeginInvoke
            int RowHeight = 28;
            int RowHeightChild = 22;

            DateTime dPreviousDate = new DateTime(1999, 1, 1), dThisDate = default(DateTime);
            string sDirection = null;
            string sDir = null;
            string sWho = null;
            string sDate = null;
            bool bMissed = false;
            bool bRecorded = false;
            bool bRecordingAvailable = false;
            int nRow = 0;
            DataGridViewCellStyle oStyle = null;
            System.Drawing.Bitmap bm = null;
            oStyle = new DataGridViewCellStyle(grdCalls.DefaultCellStyle);
            oStyle.Font = new System.Drawing.Font(oStyle.Font, System.Drawing.FontStyle.Bold);
            oStyle.SelectionBackColor = System.Drawing.Color.White;
            oStyle.SelectionForeColor = System.Drawing.Color.Black;
            oStyle.Alignment = DataGridViewContentAlignment.BottomLeft;
            grdCalls.Rows.Clear();
            // Reads the first row's date before the empty check. An empty packet therefore still
            // clears the grid and updates m_TopDate.
            m_TopDate = Convert.ToDateTime(Packet.get_Value("#1\\Start", "00:00:00")).ToLocalTime().Date;
            if (Packet.Count == 0)
            {
                return;
            }
            bRecordingAvailable = false;
            string sPrev = "#";
            var _with1 = grdCalls;
            int nRowCount = 0;

            foreach (UCClient.dbPacket xRow in Packet.SubPackets)
            {
                dThisDate = Convert.ToDateTime(xRow.get_Value("Start", "00:00:00")).ToLocalTime();
                // dPreviousDate starts at 1999-01-01, so the first row always gets a header. sPrev
                // is reset there so that a new date never merges into the previous call.
                if (dPreviousDate != dThisDate.Date)
                {
                    sDate = UCClientUi.gTranslate.TranslateDateTime((object)dThisDate, true);

                    nRow = _with1.Rows.Add(new object[] {Properties.Resources.TreeOpen, Properties.Resources.Blank1, sDate});
                    _with1.Rows[nRow].Height = RowHeight;
                    _with1.Rows[nRow].DefaultCellStyle = oStyle;
                    _with1.Rows[nRow].Tag = new UCClient.dbValues("Open=Y");

                    dPreviousDate = dThisDate.Date;
                    sPrev = "#";
                }

                bMissed = Common.IsTrue(Convert.ToString(xRow.get_Value("CallHistory\\Missed", null)));
                sWho = "";

                bRecorded = Common.IsTrue(Convert.ToString(xRow.get_Value("CallHistory\\Recorded", null))) & bRecordingAvailable;
                if (bRecorded & !grdCalls.Columns[1].Visible)
                {
                    grdCalls.Columns[1].Visible = true;
                }

                switch (Strings.UCase(Strings.Mid(Convert.ToString(xRow.get_Value("Direction", null)), 1, 1)))
                {
                    case "I":
                        {
                            sDir = bMissed == false ? "In" : "Missed";
                            sWho = "Caller";
                            break;
                        }

                    case "O":
                        {
                            sDir = bMissed == false ? "Out" : "No ans";
                            sWho = "Called";
                            break;
                        }

                    default:
                        {
                            sDir = bMissed == false ? "Int" : "No ans";
                            break;
                        }
                }

                nRow = 0;
                sDirection = UCClientUi.gTranslate.Translate(sDir);

                // store some info for quick dial, etc
                xRow.set_Value("DialTel", null, xRow.get_Value("CallHistory\\" + sWho + "Tel", null));
                // For an internal call sWho is empty. The keys then become "CallHistory\Tel" and
                // "Contact\Name".
                xRow.set_Value("DialName", null, xRow.get_Value(sWho + "Contact\\Name", null));
                xRow.set_Value("DialClassType", null, xRow.get_Value(sWho + "Contact\\ClassType", "CK"));

                // The icon name is "CallHistory_Direction" plus sDir with spaces removed, so "No
                // ans" looks up "CallHistory_DirectionNoans". If no such resource exists, a blank
                // image is used.
                bm = (System.Drawing.Bitmap)Properties.Resources.ResourceManager.GetObject("CallHistory_Direction" + Strings.Replace(sDir, " " , "" , 1 , -1 , CompareMethod.Binary));
                if (bm == null)
                {
                    bm = Properties.Resources.Blank1;
                }
                if (sPrev == xRow.get_Value("CallHistoryId", null).ToString())
                {
                    _with1.Rows[nRowCount].Cells[3].Value = _with1.Rows[nRowCount].Cells[3].Value.ToString() + ", " + xRow.get_Value("ContactTel", null).ToString();
                }
                else
                {
                    nRow = _with1.Rows.Add(new object[] { bm, bRecorded ? Properties.Resources.Recording16 : Properties.Resources.Blank1, Common.NiceDateTime((object)dThisDate.TimeOfDay, false), xRow.get_Value("ContactTel", null), xRow.get_Value("CallHistory\\CallerTel", null).ToString() + "  " + xRow.get_Value("CallerContact\\Name", null).ToString(), xRow.get_Value("CallHistory\\CalledTel", null).ToString() + "  " + xRow.get_Value("CalledContact\\Name", null).ToString(), sDirection, UCClientUi.gTranslate.TranslateDuration(Common.ConvertToInt32(xRow.get_Value("CallHistory\\DurationTotal", xRow.get_Value("DurationTotal", null))) , 2 , true) });
                }
                sPrev = Convert.ToString(xRow.get_Value("CallHistoryId", null));
                // nRow is non-zero only when a new call row was added. Index 0 is always the first
                // date header, so a call row never has index 0. Such rows keep the packet in their
                // Tag, with CallId and ContactId copied onto it.
                if (nRow != 0)
                {
                    nRowCount = nRow;
                    xRow.set_Value("CallId", null, xRow.get_Value("CallHistoryId", null));
                    xRow.set_Value("ContactId", null, xRow.get_Value(sWho + "Contact\\Id", null));
                    _with1.Rows[nRow].Height = RowHeightChild;
                    _with1.Rows[nRow].Tag = xRow;
                }

            } // xRow
        }
        /// <summary>
        /// Tab 1 shows the data rows, and tab 2 shows the call grid. Each switch to tab 2 clears
        /// the grid and starts a fresh history query on the thread pool.
        /// </summary>
        public void TabSelect(int iTab)
        {
            m_TabSelected = iTab;
            this.lTab1.BackColor = (System.Drawing.Color)(iTab == 1 ? System.Drawing.Color.FromArgb(-4005633) : System.Drawing.Color.Transparent );
            this.lTab2.BackColor = (System.Drawing.Color)(iTab == 2 ? System.Drawing.Color.FromArgb(-4005633) : System.Drawing.Color.Transparent);
            this.pnlData.Visible = iTab == 1;
            this.grdCalls.Visible = iTab == 2;
            if (iTab == 2)
            {
                this.grdCalls.Rows.Clear();
                System.Threading.ThreadPool.QueueUserWorkItem(Async_GetCallHistory, Common.DigitsOnly(this.calContactTel.Text, false));
            }
        }
        private void lTab_Click(object sender, EventArgs e)
        {
            // Any sender other than lTab1 selects tab 2.
            TabSelect(Common.ConvertToInt32((object)(object.ReferenceEquals(sender, lTab1) ? 1 : 2)));
        }
        /// <summary>
        /// Highlights the hovered tab with the selected-tab color. Leaving it restores both tabs
        /// from m_TabSelected.
        /// </summary>
        private void lTab_MouseEnter(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Control)sender).BackColor = System.Drawing.Color.FromArgb(-4005633);

        }
        private void lTab_MouseLeave(object sender, EventArgs e)
        {
            this.lTab1.BackColor = m_TabSelected == 1 ? System.Drawing.Color.FromArgb(-4005633) : System.Drawing.Color.Transparent;
            this.lTab2.BackColor = m_TabSelected == 2 ? System.Drawing.Color.FromArgb(-4005633) : System.Drawing.Color.Transparent;
        }
        /// <summary>
        /// In LOCAL mode only the header card's height is asked for. Other modes ask for the whole
        /// control's height.
        /// </summary>
        public int SuggestedHeight
        {
            get
            {
                if (m_Type == "LOCAL")
                {
                    return calContact.Height;
                }
                else
                {
                    return this.Height;
                }
            }
        }

        /// <summary>
        /// Creates the layout. pnlShow and pnlNone both fill the control, and ShowContact toggles
        /// between them. The tab area stacks the tabs, data panel and call grid, with the location
        /// strip anchored at the bottom. In pnlData a 5-pixel spacer (Label3) sits above ctlData1,
        /// and the eight 19-pixel rows follow down to ctlData8, as their locations show.
        /// </summary>
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            this.calLocation = new Label();
            this.Label1 = new Label();
            this.calTime = new Label();
            this.calTimeLabel = new Label();
            this.pnlCreate = new Panel();
            this.conResults = new DataGridView();
            this.DataGridViewImageColumn1 = new DataGridViewImageColumn();
            this.DataGridViewLinkColumn1 = new DataGridViewLinkColumn();
            this.Tel = new DataGridViewLinkColumn();
            this.DataGridViewLinkColumn2 = new DataGridViewLinkColumn();
            this.CDataGridViewTextBoxColumn1 = new DataGridViewLinkColumn();
            this.conBtnShow = new Button();
            this.conBtnAddTel = new Button();
            this.conBtnCreate = new Button();
            this.Label64 = new Label();
            this.conLblCreate = new Label();
            this.calPicture = new PictureBox();
            this.pnlPicture = new Panel();
            this.calContact = new Panel();
            this.calNotes = new Label();
            this.lblLine1 = new Label();
            this.calContactPic = new PictureBox();
            this.calContactTel = new Label();
            this.calContactName = new Label();
            this.pnlLocation = new Panel();
            this.pnlData = new Panel();
            this.Label3 = new Label();
            this.pnlShow = new Panel();
            this.pnlTabArea = new Panel();
            this.grdCalls = new DataGridView();
            this.DataGridViewImageColumn2 = new DataGridViewImageColumn();
            this.DataGridViewImageColumn3 = new DataGridViewImageColumn();
            this.pnlTabs = new Panel();
            this.lTab2 = new Label();
            this.lTab1 = new Label();
            this.lblShadow = new Label();
            this.pnlNone = new Panel();
            this.Label2 = new Label();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.ctlData8 = new ctlDataItem();
            this.ctlData7 = new ctlDataItem();
            this.ctlData6 = new ctlDataItem();
            this.ctlData5 = new ctlDataItem();
            this.ctlData4 = new ctlDataItem();
            this.ctlData3 = new ctlDataItem();
            this.ctlData2 = new ctlDataItem();
            this.ctlData1 = new ctlDataItem();
            this.pnlCreate.SuspendLayout();
            ((ISupportInitialize)this.conResults).BeginInit();
            ((ISupportInitialize)this.calPicture).BeginInit();
            this.pnlPicture.SuspendLayout();
            this.calContact.SuspendLayout();
            ((ISupportInitialize)this.calContactPic).BeginInit();
            this.pnlLocation.SuspendLayout();
            this.pnlData.SuspendLayout();
            this.pnlShow.SuspendLayout();
            this.pnlTabArea.SuspendLayout();
            ((ISupportInitialize)this.grdCalls).BeginInit();
            this.pnlTabs.SuspendLayout();
            this.pnlNone.SuspendLayout();
            this.SuspendLayout();
            //
            // calLocation
            //
            this.calLocation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.calLocation.AutoEllipsis = true;
            this.calLocation.AutoSize = true;
            this.calLocation.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.calLocation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.calLocation.Location = new System.Drawing.Point(96, 7);
            this.calLocation.Name = "calLocation";
            this.calLocation.Size = new System.Drawing.Size(66, 15);
            this.calLocation.TabIndex = 5;
            this.calLocation.Text = "(Unknown)";
            //
            // Label1
            //
            this.Label1.AutoSize = true;
            this.Label1.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.Label1.Location = new System.Drawing.Point(3, 7);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(56, 15);
            this.Label1.TabIndex = 2;
            this.Label1.Text = "Location:";
            //
            // calTime
            //
            this.calTime.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.calTime.AutoSize = true;
            this.calTime.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.calTime.Location = new System.Drawing.Point(96, 27);
            this.calTime.Name = "calTime";
            this.calTime.Size = new System.Drawing.Size(0, 15);
            this.calTime.TabIndex = 7;
            //
            // calTimeLabel
            //
            this.calTimeLabel.AutoSize = true;
            this.calTimeLabel.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.calTimeLabel.Location = new System.Drawing.Point(3, 27);
            this.calTimeLabel.Name = "calTimeLabel";
            this.calTimeLabel.Size = new System.Drawing.Size(65, 15);
            this.calTimeLabel.TabIndex = 6;
            this.calTimeLabel.Text = "Local time:";
            //
            // pnlCreate
            //
            this.pnlCreate.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlCreate.BackColor = System.Drawing.Color.White;
            this.pnlCreate.Controls.Add(this.conResults);
            this.pnlCreate.Controls.Add(this.conBtnShow);
            this.pnlCreate.Controls.Add(this.conBtnAddTel);
            this.pnlCreate.Controls.Add(this.conBtnCreate);
            this.pnlCreate.Controls.Add(this.Label64);
            this.pnlCreate.Controls.Add(this.conLblCreate);
            this.pnlCreate.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.pnlCreate.Location = new System.Drawing.Point(4, 77);
            this.pnlCreate.Name = "pnlCreate";
            this.pnlCreate.Size = new System.Drawing.Size(337, 202);
            this.pnlCreate.TabIndex = 31;
            this.pnlCreate.Visible = false;
            //
            // conResults
            //
            this.conResults.AllowUserToAddRows = false;
            this.conResults.AllowUserToDeleteRows = false;
            this.conResults.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(242, 250, 255);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(170, 210, 245);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.conResults.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.conResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.conResults.BackgroundColor = System.Drawing.Color.White;
            this.conResults.BorderStyle = BorderStyle.Fixed3D;
            this.conResults.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.conResults.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(170, 210, 245);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.conResults.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.conResults.ColumnHeadersHeight = 25;
            this.conResults.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.conResults.Columns.AddRange(new DataGridViewColumn[] { this.DataGridViewImageColumn1, this.DataGridViewLinkColumn1, this.Tel, this.DataGridViewLinkColumn2, this.CDataGridViewTextBoxColumn1 });
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(170, 210, 245);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.conResults.DefaultCellStyle = dataGridViewCellStyle3;
            this.conResults.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.conResults.Location = new System.Drawing.Point(9, 56);
            this.conResults.MultiSelect = false;
            this.conResults.Name = "conResults";
            this.conResults.RowHeadersVisible = false;
            this.conResults.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(170, 210, 245);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.conResults.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.conResults.RowTemplate.Height = 15;
            this.conResults.ScrollBars = ScrollBars.Vertical;
            this.conResults.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.conResults.ShowEditingIcon = false;
            this.conResults.Size = new System.Drawing.Size(320, 106);
            this.conResults.TabIndex = 6;
            //
            // DataGridViewImageColumn1
            //
            this.DataGridViewImageColumn1.DataPropertyName = "Picture";
            this.DataGridViewImageColumn1.HeaderText = "";
            this.DataGridViewImageColumn1.Name = "DataGridViewImageColumn1";
            this.DataGridViewImageColumn1.ReadOnly = true;
            this.DataGridViewImageColumn1.Width = 25;
            //
            // DataGridViewLinkColumn1
            //
            this.DataGridViewLinkColumn1.ActiveLinkColor = System.Drawing.Color.Black;
            this.DataGridViewLinkColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.DataGridViewLinkColumn1.HeaderText = "Name";
            this.DataGridViewLinkColumn1.LinkBehavior = LinkBehavior.NeverUnderline;
            this.DataGridViewLinkColumn1.LinkColor = System.Drawing.Color.Black;
            this.DataGridViewLinkColumn1.Name = "DataGridViewLinkColumn1";
            this.DataGridViewLinkColumn1.ReadOnly = true;
            this.DataGridViewLinkColumn1.SortMode = DataGridViewColumnSortMode.Automatic;
            this.DataGridViewLinkColumn1.TrackVisitedState = false;
            this.DataGridViewLinkColumn1.VisitedLinkColor = System.Drawing.Color.Black;
            //
            // Tel
            //
            this.Tel.DataPropertyName = "Tel";
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.True;
            this.Tel.DefaultCellStyle = dataGridViewCellStyle5;
            this.Tel.HeaderText = "Tel";
            this.Tel.LinkBehavior = LinkBehavior.NeverUnderline;
            this.Tel.LinkColor = System.Drawing.Color.Black;
            this.Tel.Name = "Tel";
            this.Tel.Resizable = DataGridViewTriState.True;
            this.Tel.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Tel.TrackVisitedState = false;
            this.Tel.Width = 110;
            //
            // DataGridViewLinkColumn2
            //
            this.DataGridViewLinkColumn2.DataPropertyName = "Name";
            this.DataGridViewLinkColumn2.HeaderText = "Type";
            this.DataGridViewLinkColumn2.Name = "DataGridViewLinkColumn2";
            this.DataGridViewLinkColumn2.ReadOnly = true;
            this.DataGridViewLinkColumn2.Resizable = DataGridViewTriState.True;
            this.DataGridViewLinkColumn2.SortMode = DataGridViewColumnSortMode.Automatic;
            this.DataGridViewLinkColumn2.Visible = false;
            this.DataGridViewLinkColumn2.Width = 90;
            //
            // CDataGridViewTextBoxColumn1
            //
            this.CDataGridViewTextBoxColumn1.HeaderText = "Town";
            this.CDataGridViewTextBoxColumn1.Name = "CDataGridViewTextBoxColumn1";
            this.CDataGridViewTextBoxColumn1.ReadOnly = true;
            this.CDataGridViewTextBoxColumn1.Resizable = DataGridViewTriState.True;
            this.CDataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.Automatic;
            this.CDataGridViewTextBoxColumn1.Width = 125;
            //
            // conBtnShow
            //
            this.conBtnShow.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.conBtnShow.AutoEllipsis = true;
            this.conBtnShow.Enabled = false;
            this.conBtnShow.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.conBtnShow.Image = (System.Drawing.Image)Properties.Resources.Contact16;
            this.conBtnShow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.conBtnShow.Location = new System.Drawing.Point(106, 168);
            this.conBtnShow.Name = "conBtnShow";
            this.conBtnShow.Size = new System.Drawing.Size(113, 28);
            this.conBtnShow.TabIndex = 15;
            this.conBtnShow.Text = "S&how contact";
            this.conBtnShow.UseVisualStyleBackColor = true;
            //
            // conBtnAddTel
            //
            this.conBtnAddTel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.conBtnAddTel.AutoEllipsis = true;
            this.conBtnAddTel.Enabled = false;
            this.conBtnAddTel.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.conBtnAddTel.Image = (System.Drawing.Image)Properties.Resources.Configuration_Add;
            this.conBtnAddTel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.conBtnAddTel.Location = new System.Drawing.Point(225, 168);
            this.conBtnAddTel.Name = "conBtnAddTel";
            this.conBtnAddTel.Size = new System.Drawing.Size(113, 28);
            this.conBtnAddTel.TabIndex = 14;
            this.conBtnAddTel.Text = "&Add number";
            this.conBtnAddTel.UseVisualStyleBackColor = true;
            //
            // conBtnCreate
            //
            this.conBtnCreate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.conBtnCreate.AutoEllipsis = true;
            this.conBtnCreate.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.conBtnCreate.Image = (System.Drawing.Image)Properties.Resources.ContactAdd16;
            this.conBtnCreate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.conBtnCreate.Location = new System.Drawing.Point(9, 168);
            this.conBtnCreate.Name = "conBtnCreate";
            this.conBtnCreate.Size = new System.Drawing.Size(91, 28);
            this.conBtnCreate.TabIndex = 23;
            this.conBtnCreate.Text = "&New contact";
            this.conBtnCreate.UseVisualStyleBackColor = true;
            //
            // Label64
            //
            this.Label64.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.Label64.AutoEllipsis = true;
            this.Label64.FlatStyle = FlatStyle.System;
            this.Label64.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.Label64.Location = new System.Drawing.Point(9, 34);
            this.Label64.Name = "Label64";
            this.Label64.Size = new System.Drawing.Size(320, 19);
            this.Label64.TabIndex = 17;
            this.Label64.Text = "Similar contacts:";
            //
            // conLblCreate
            //
            this.conLblCreate.AutoEllipsis = true;
            this.conLblCreate.Dock = DockStyle.Top;
            this.conLblCreate.Font = new System.Drawing.Font("Segoe UI", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.conLblCreate.ForeColor = System.Drawing.Color.DarkSlateBlue;
            this.conLblCreate.Location = new System.Drawing.Point(0, 0);
            this.conLblCreate.Name = "conLblCreate";
            this.conLblCreate.Size = new System.Drawing.Size(337, 39);
            this.conLblCreate.TabIndex = 26;
            this.conLblCreate.Text = "The number '<1>' was not found.";
            //
            // calPicture
            //
            this.calPicture.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.calPicture.Location = new System.Drawing.Point(3, 3);
            this.calPicture.Name = "calPicture";
            this.calPicture.Size = new System.Drawing.Size(57, 56);
            this.calPicture.SizeMode = PictureBoxSizeMode.Zoom;
            this.calPicture.TabIndex = 0;
            this.calPicture.TabStop = false;
            //
            // pnlPicture
            //
            this.pnlPicture.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pnlPicture.BackColor = System.Drawing.Color.White;
            this.pnlPicture.BorderStyle = BorderStyle.FixedSingle;
            this.pnlPicture.Controls.Add(this.calPicture);
            this.pnlPicture.Location = new System.Drawing.Point(278, 2);
            this.pnlPicture.Name = "pnlPicture";
            this.pnlPicture.Size = new System.Drawing.Size(65, 64);
            this.pnlPicture.TabIndex = 16;
            this.pnlPicture.Visible = false;
            //
            // calContact
            //
            this.calContact.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.calContact.BackColor = System.Drawing.Color.GhostWhite;
            this.calContact.BackgroundImage = (System.Drawing.Image)Properties.Resources.PresenceBG;
            this.calContact.BackgroundImageLayout = ImageLayout.Stretch;
            this.calContact.Controls.Add(this.calNotes);
            this.calContact.Controls.Add(this.pnlPicture);
            this.calContact.Controls.Add(this.lblLine1);
            this.calContact.Controls.Add(this.calContactPic);
            this.calContact.Controls.Add(this.calContactTel);
            this.calContact.Controls.Add(this.calContactName);
            this.calContact.Location = new System.Drawing.Point(0, 0);
            this.calContact.Name = "calContact";
            this.calContact.Size = new System.Drawing.Size(345, 68);
            this.calContact.TabIndex = 14;
            //
            // calNotes
            //
            this.calNotes.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.calNotes.AutoEllipsis = true;
            this.calNotes.BackColor = System.Drawing.Color.Transparent;
            this.calNotes.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.calNotes.Location = new System.Drawing.Point(3, 69);
            this.calNotes.Name = "calNotes";
            this.calNotes.Size = new System.Drawing.Size(338, 15);
            this.calNotes.TabIndex = 18;
            this.calNotes.UseMnemonic = false;
            //
            // lblLine1
            //
            this.lblLine1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblLine1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.lblLine1.Location = new System.Drawing.Point(0, 66);
            this.lblLine1.Name = "lblLine1";
            this.lblLine1.Size = new System.Drawing.Size(345, 1);
            this.lblLine1.TabIndex = 17;
            this.lblLine1.Visible = false;
            //
            // calContactPic
            //
            this.calContactPic.BackColor = System.Drawing.Color.Transparent;
            this.calContactPic.Cursor = Cursors.Default;
            this.calContactPic.Location = new System.Drawing.Point(13, 43);
            this.calContactPic.Name = "calContactPic";
            this.calContactPic.Size = new System.Drawing.Size(19, 18);
            this.calContactPic.TabIndex = 16;
            this.calContactPic.TabStop = false;
            //
            // calContactTel
            //
            this.calContactTel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.calContactTel.BackColor = System.Drawing.Color.Transparent;
            this.calContactTel.Cursor = Cursors.Default;
            this.calContactTel.Font = new System.Drawing.Font("Segoe UI", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.calContactTel.ForeColor = System.Drawing.Color.Navy;
            this.calContactTel.Location = new System.Drawing.Point(32, 38);
            this.calContactTel.Name = "calContactTel";
            this.calContactTel.Size = new System.Drawing.Size(248, 21);
            this.calContactTel.TabIndex = 15;
            this.calContactTel.UseMnemonic = false;
            //
            // calContactName
            //
            this.calContactName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.calContactName.AutoEllipsis = true;
            this.calContactName.BackColor = System.Drawing.Color.Transparent;
            this.calContactName.Cursor = Cursors.Default;
            this.calContactName.Font = new System.Drawing.Font("Segoe UI", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.calContactName.ForeColor = System.Drawing.Color.Navy;
            this.calContactName.Location = new System.Drawing.Point(3, 6);
            this.calContactName.Name = "calContactName";
            this.calContactName.Size = new System.Drawing.Size(273, 21);
            this.calContactName.TabIndex = 14;
            this.calContactName.UseMnemonic = false;
            //
            // pnlLocation
            //
            this.pnlLocation.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlLocation.BackColor = System.Drawing.Color.FromArgb(240, 240, 245);
            this.pnlLocation.BackgroundImage = (System.Drawing.Image)Properties.Resources.PresencePanel;
            this.pnlLocation.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlLocation.BorderStyle = BorderStyle.FixedSingle;
            this.pnlLocation.Controls.Add(this.calTime);
            this.pnlLocation.Controls.Add(this.calTimeLabel);
            this.pnlLocation.Controls.Add(this.calLocation);
            this.pnlLocation.Controls.Add(this.Label1);
            this.pnlLocation.Location = new System.Drawing.Point(-1, 281);
            this.pnlLocation.Name = "pnlLocation";
            this.pnlLocation.Size = new System.Drawing.Size(347, 50);
            this.pnlLocation.TabIndex = 15;
            //
            // pnlData
            //
            this.pnlData.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlData.AutoScroll = true;
            this.pnlData.BackColor = System.Drawing.Color.White;
            this.pnlData.Controls.Add(this.ctlData8);
            this.pnlData.Controls.Add(this.ctlData7);
            this.pnlData.Controls.Add(this.ctlData6);
            this.pnlData.Controls.Add(this.ctlData5);
            this.pnlData.Controls.Add(this.ctlData4);
            this.pnlData.Controls.Add(this.ctlData3);
            this.pnlData.Controls.Add(this.ctlData2);
            this.pnlData.Controls.Add(this.ctlData1);
            this.pnlData.Controls.Add(this.Label3);
            this.pnlData.Location = new System.Drawing.Point(0, 28);
            this.pnlData.Name = "pnlData";
            this.pnlData.Size = new System.Drawing.Size(345, 184);
            this.pnlData.TabIndex = 17;
            //
            // Label3
            //
            this.Label3.Dock = DockStyle.Top;
            this.Label3.Location = new System.Drawing.Point(0, 0);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(345, 5);
            this.Label3.TabIndex = 8;
            //
            // pnlShow
            //
            this.pnlShow.BackColor = System.Drawing.Color.White;
            this.pnlShow.Controls.Add(this.pnlCreate);
            this.pnlShow.Controls.Add(this.pnlTabArea);
            this.pnlShow.Controls.Add(this.calContact);
            this.pnlShow.Controls.Add(this.pnlLocation);
            this.pnlShow.Dock = DockStyle.Fill;
            this.pnlShow.Location = new System.Drawing.Point(0, 0);
            this.pnlShow.Name = "pnlShow";
            this.pnlShow.Size = new System.Drawing.Size(345, 330);
            this.pnlShow.TabIndex = 4;
            //
            // pnlTabArea
            //
            this.pnlTabArea.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlTabArea.Controls.Add(this.grdCalls);
            this.pnlTabArea.Controls.Add(this.pnlTabs);
            this.pnlTabArea.Controls.Add(this.lblShadow);
            this.pnlTabArea.Controls.Add(this.pnlData);
            this.pnlTabArea.Location = new System.Drawing.Point(0, 67);
            this.pnlTabArea.Name = "pnlTabArea";
            this.pnlTabArea.Size = new System.Drawing.Size(345, 214);
            this.pnlTabArea.TabIndex = 8;
            //
            // grdCalls
            //
            this.grdCalls.AllowUserToAddRows = false;
            this.grdCalls.AllowUserToDeleteRows = false;
            this.grdCalls.AllowUserToOrderColumns = true;
            this.grdCalls.AllowUserToResizeRows = false;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.grdCalls.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle6;
            this.grdCalls.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grdCalls.BackgroundColor = System.Drawing.Color.White;
            this.grdCalls.BorderStyle = BorderStyle.Fixed3D;
            this.grdCalls.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.grdCalls.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.grdCalls.ColumnHeadersHeight = 24;
            this.grdCalls.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdCalls.Columns.AddRange(new DataGridViewColumn[] { this.DataGridViewImageColumn2, this.DataGridViewImageColumn3, this.DataGridViewTextBoxColumn2, this.Column2, this.DataGridViewTextBoxColumn3, this.Column1, this.DataGridViewTextBoxColumn4, this.DataGridViewTextBoxColumn5 });
            this.grdCalls.Cursor = Cursors.Arrow;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Segoe UI", 9f);
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.FromArgb(170, 210, 245);
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.False;
            this.grdCalls.DefaultCellStyle = dataGridViewCellStyle7;
            this.grdCalls.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.grdCalls.Location = new System.Drawing.Point(4, 28);
            this.grdCalls.MultiSelect = false;
            this.grdCalls.Name = "grdCalls";
            this.grdCalls.RowHeadersVisible = false;
            this.grdCalls.RowTemplate.Height = 18;
            this.grdCalls.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdCalls.ShowCellErrors = false;
            this.grdCalls.ShowCellToolTips = false;
            this.grdCalls.ShowEditingIcon = false;
            this.grdCalls.ShowRowErrors = false;
            this.grdCalls.Size = new System.Drawing.Size(337, 184);
            this.grdCalls.TabIndex = 36;
            this.grdCalls.Visible = false;
            //
            // DataGridViewImageColumn2
            //
            this.DataGridViewImageColumn2.HeaderText = "";
            this.DataGridViewImageColumn2.Name = "DataGridViewImageColumn2";
            this.DataGridViewImageColumn2.Resizable = DataGridViewTriState.False;
            this.DataGridViewImageColumn2.Width = 30;
            //
            // DataGridViewImageColumn3
            //
            this.DataGridViewImageColumn3.HeaderText = "";
            this.DataGridViewImageColumn3.Name = "DataGridViewImageColumn3";
            this.DataGridViewImageColumn3.Visible = false;
            this.DataGridViewImageColumn3.Width = 20;
            //
            // pnlTabs
            //
            this.pnlTabs.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlTabs.BackColor = System.Drawing.Color.Transparent;
            this.pnlTabs.Controls.Add(this.lTab2);
            this.pnlTabs.Controls.Add(this.lTab1);
            this.pnlTabs.Location = new System.Drawing.Point(0, 0);
            this.pnlTabs.Name = "pnlTabs";
            this.pnlTabs.Size = new System.Drawing.Size(346, 21);
            this.pnlTabs.TabIndex = 8;
            //
            // lTab2
            //
            this.lTab2.AutoSize = true;
            this.lTab2.Location = new System.Drawing.Point(51, 0);
            this.lTab2.Name = "lTab2";
            this.lTab2.Padding = new Padding(3);
            this.lTab2.Size = new System.Drawing.Size(72, 21);
            this.lTab2.TabIndex = 1;
            this.lTab2.Text = "Call history";
            //
            // lTab1
            //
            this.lTab1.AutoSize = true;
            this.lTab1.BackColor = System.Drawing.Color.FromArgb(64, 255, 255, 255);
            this.lTab1.Location = new System.Drawing.Point(0, 0);
            this.lTab1.Name = "lTab1";
            this.lTab1.Padding = new Padding(3);
            this.lTab1.Size = new System.Drawing.Size(48, 21);
            this.lTab1.TabIndex = 0;
            this.lTab1.Text = "Details";
            //
            // lblShadow
            //
            this.lblShadow.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblShadow.Image = (System.Drawing.Image)Properties.Resources.PanelShadow;
            this.lblShadow.Location = new System.Drawing.Point(0, 0);
            this.lblShadow.Name = "lblShadow";
            this.lblShadow.Size = new System.Drawing.Size(345, 13);
            this.lblShadow.TabIndex = 18;
            //
            // pnlNone
            //
            this.pnlNone.Controls.Add(this.Label2);
            this.pnlNone.Dock = DockStyle.Fill;
            this.pnlNone.Location = new System.Drawing.Point(0, 0);
            this.pnlNone.Name = "pnlNone";
            this.pnlNone.Size = new System.Drawing.Size(345, 330);
            this.pnlNone.TabIndex = 32;
            //
            // Label2
            //
            this.Label2.Dock = DockStyle.Top;
            this.Label2.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.Label2.ForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            this.Label2.Location = new System.Drawing.Point(0, 0);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(345, 51);
            this.Label2.TabIndex = 8;
            this.Label2.Text = "(There is no active contact to display)";
            this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // dataGridViewTextBoxColumn1
            //
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewTextBoxColumn1.HeaderText = "Date/Time";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn1.Width = 80;
            //
            // DataGridViewTextBoxColumn2
            //
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.DataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle9;
            this.DataGridViewTextBoxColumn2.HeaderText = "Date/Time";
            this.DataGridViewTextBoxColumn2.Name = "DataGridViewTextBoxColumn2";
            this.DataGridViewTextBoxColumn2.ReadOnly = true;
            this.DataGridViewTextBoxColumn2.Resizable = DataGridViewTriState.False;
            this.DataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.DataGridViewTextBoxColumn2.Width = 80;
            //
            // DataGridViewTextBoxColumn3
            //
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.DataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle10;
            this.DataGridViewTextBoxColumn3.HeaderText = "Caller";
            this.DataGridViewTextBoxColumn3.MinimumWidth = 50;
            this.DataGridViewTextBoxColumn3.Name = "DataGridViewTextBoxColumn3";
            this.DataGridViewTextBoxColumn3.ReadOnly = true;
            this.DataGridViewTextBoxColumn3.Resizable = DataGridViewTriState.True;
            this.DataGridViewTextBoxColumn3.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.DataGridViewTextBoxColumn3.Visible = false;
            this.DataGridViewTextBoxColumn3.Width = 120;
            //
            // DataGridViewTextBoxColumn4
            //
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.DataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle11;
            this.DataGridViewTextBoxColumn4.HeaderText = "Direction";
            this.DataGridViewTextBoxColumn4.Name = "DataGridViewTextBoxColumn4";
            this.DataGridViewTextBoxColumn4.ReadOnly = true;
            this.DataGridViewTextBoxColumn4.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.DataGridViewTextBoxColumn4.Visible = false;
            this.DataGridViewTextBoxColumn4.Width = 80;
            //
            // DataGridViewTextBoxColumn5
            //
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.DataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle12;
            this.DataGridViewTextBoxColumn5.HeaderText = "Duration";
            this.DataGridViewTextBoxColumn5.Name = "DataGridViewTextBoxColumn5";
            this.DataGridViewTextBoxColumn5.ReadOnly = true;
            this.DataGridViewTextBoxColumn5.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.DataGridViewTextBoxColumn5.Visible = false;
            this.DataGridViewTextBoxColumn5.Width = 80;
            //
            // dataGridViewTextBoxColumn6
            //
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle13;
            this.dataGridViewTextBoxColumn6.HeaderText = "Duration";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn6.Visible = false;
            this.dataGridViewTextBoxColumn6.Width = 80;
            //
            // Column2
            //
            dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle14;
            this.Column2.HeaderText = "Devices";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
            //
            // Column1
            //
            this.Column1.HeaderText = "Called";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column1.Visible = false;
            this.Column1.Width = 120;
            //
            // ctlData8
            //
            this.ctlData8.BackColor = System.Drawing.Color.White;
            this.ctlData8.Dock = DockStyle.Top;
            this.ctlData8.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.ctlData8.Location = new System.Drawing.Point(0, 138);
            this.ctlData8.Name = "ctlData8";
            this.ctlData8.Size = new System.Drawing.Size(345, 19);
            this.ctlData8.TabIndex = 7;
            //
            // ctlData7
            //
            this.ctlData7.BackColor = System.Drawing.Color.White;
            this.ctlData7.Dock = DockStyle.Top;
            this.ctlData7.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.ctlData7.Location = new System.Drawing.Point(0, 119);
            this.ctlData7.Name = "ctlData7";
            this.ctlData7.Size = new System.Drawing.Size(345, 19);
            this.ctlData7.TabIndex = 6;
            //
            // ctlData6
            //
            this.ctlData6.BackColor = System.Drawing.Color.White;
            this.ctlData6.Dock = DockStyle.Top;
            this.ctlData6.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.ctlData6.Location = new System.Drawing.Point(0, 100);
            this.ctlData6.Name = "ctlData6";
            this.ctlData6.Size = new System.Drawing.Size(345, 19);
            this.ctlData6.TabIndex = 5;
            //
            // ctlData5
            //
            this.ctlData5.BackColor = System.Drawing.Color.White;
            this.ctlData5.Dock = DockStyle.Top;
            this.ctlData5.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.ctlData5.Location = new System.Drawing.Point(0, 81);
            this.ctlData5.Name = "ctlData5";
            this.ctlData5.Size = new System.Drawing.Size(345, 19);
            this.ctlData5.TabIndex = 4;
            //
            // ctlData4
            //
            this.ctlData4.BackColor = System.Drawing.Color.White;
            this.ctlData4.Dock = DockStyle.Top;
            this.ctlData4.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.ctlData4.Location = new System.Drawing.Point(0, 62);
            this.ctlData4.Name = "ctlData4";
            this.ctlData4.Size = new System.Drawing.Size(345, 19);
            this.ctlData4.TabIndex = 3;
            //
            // ctlData3
            //
            this.ctlData3.BackColor = System.Drawing.Color.White;
            this.ctlData3.Dock = DockStyle.Top;
            this.ctlData3.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.ctlData3.Location = new System.Drawing.Point(0, 43);
            this.ctlData3.Name = "ctlData3";
            this.ctlData3.Size = new System.Drawing.Size(345, 19);
            this.ctlData3.TabIndex = 2;
            //
            // ctlData2
            //
            this.ctlData2.BackColor = System.Drawing.Color.White;
            this.ctlData2.Dock = DockStyle.Top;
            this.ctlData2.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.ctlData2.Location = new System.Drawing.Point(0, 24);
            this.ctlData2.Name = "ctlData2";
            this.ctlData2.Size = new System.Drawing.Size(345, 19);
            this.ctlData2.TabIndex = 1;
            //
            // ctlData1
            //
            this.ctlData1.BackColor = System.Drawing.Color.White;
            this.ctlData1.Dock = DockStyle.Top;
            this.ctlData1.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.ctlData1.Location = new System.Drawing.Point(0, 5);
            this.ctlData1.Name = "ctlData1";
            this.ctlData1.Size = new System.Drawing.Size(345, 19);
            this.ctlData1.TabIndex = 0;
            //
            // Contact
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlShow);
            this.Controls.Add(this.pnlNone);
            this.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.Name = "Contact";
            this.Size = new System.Drawing.Size(345, 330);
            this.pnlCreate.ResumeLayout(false);
            ((ISupportInitialize)this.conResults).EndInit();
            ((ISupportInitialize)this.calPicture).EndInit();
            this.pnlPicture.ResumeLayout(false);
            this.calContact.ResumeLayout(false);
            ((ISupportInitialize)this.calContactPic).EndInit();
            this.pnlLocation.ResumeLayout(false);
            this.pnlLocation.PerformLayout();
            this.pnlData.ResumeLayout(false);
            this.pnlShow.ResumeLayout(false);
            this.pnlTabArea.ResumeLayout(false);
            ((ISupportInitialize)this.grdCalls).EndInit();
            this.pnlTabs.ResumeLayout(false);
            this.pnlTabs.PerformLayout();
            this.pnlNone.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
