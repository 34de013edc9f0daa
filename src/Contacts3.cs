/*
 * Shows contact search results in a grid grouped under heading rows, one heading per searched
 * address book, and lets the user expand groups, open contacts, dial numbers and drag calls onto
 * contacts. Either Initialize overload empties the grid, adds a heading and a "Searching..."
 * placeholder per group, and queues SearchContacts_Async on the thread pool; each search passes
 * its packet back through BeginInvoke to SearchContactsResults, which swaps the placeholder for
 * contact rows and hides all but the first five contacts behind a More Results row. Row Tag
 * packets drive all later behaviour: a non-empty Open value marks a group, MoreResults=Y marks the
 * expander row, and contact packets carry DeviceId, Dial values and Photo. The clicked row is
 * marked in hidden column 7 and each row's base colour is kept in cell 0's Tag, which the
 * formatting and painting handlers read back. Hover handlers are attached only while the parent
 * form is active.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Threading;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace UCClientUI
{
    [DesignerGenerated()]
    public partial class Contacts3 : UserControl
    {
        /// <summary>
        /// Drag and load handlers are attached before InitializeComponent, so Contacts_Load runs
        /// alongside the designer-wired Contacts3_Load when the control loads.
        /// </summary>
        public Contacts3()
        {
            DragOver += Contacts_DragOver;
            DragDrop += Contacts_DragDrop;
            DragEnter += Contacts_DragEnter;
            Load += Contacts_Load;
            InitializeComponent();
        }

        // --=======================================================================--

        public bool SingleLineMode;
        /// <summary>
        /// Semicolon-separated "columnName,displayIndex" pairs read by LoadCustom; for example
        /// "colAB5,3;colAB4,4" moves the Email column to display position 3 and the Telephone
        /// column to position 4.
        /// </summary>
        public string Columns = "";
        /// <summary>
        /// Contact source in device mode; set by the device overload of Initialize and by
        /// tsNew_Click when still null, and set to null by the filter overload.
        /// </summary>
        private UCClient.Interfaces.IDeviceContacts m_Device;
        /// <summary>
        /// Telephony interface used by MakeCall and the drop handler; the filter overload of
        /// Initialize sets it to null.
        /// </summary>
        private UCClient.Interfaces.IDeviceTelephony m_DeviceT;
        /// <summary>
        /// Private working copy of the caller's filter; searches add MaxRows, Origin and location
        /// values to it, so the caller's own filter object is never changed.
        /// </summary>
        private UCClient.dbFilter m_Filter;
        /// <summary>
        /// Guards m_Filter while background searches change and clone it; several searches run at
        /// once when every address book is searched.
        /// </summary>
        private readonly object m_FilterLock = new object();
        /// <summary>
        /// Holds ModeFilter or ModeDevice so NavPage_TextChanged can rerun the same Initialize
        /// overload for a new page.
        /// </summary>
        private int m_Mode;
        /// <summary>
        /// One-based page number read by the background search, which turns it into a window of
        /// PageRows result indices.
        /// </summary>
        private int m_Page = 1;
        /// <summary>
        /// When true, Initialize resets the page to 1; NavPage_TextChanged sets it false around its
        /// own re-search so the chosen page survives.
        /// </summary>
        private bool m_Reset = true;
        /// <summary>
        /// Index of the hidden colSelected column; a cell value of "1" marks the one row the user
        /// last clicked.
        /// </summary>
        private const int iColSelected = 7;
        private UCClient.dbPacket m_Location;
        /// <summary>
        /// Dial1 number of the row currently under a drag, captured in Contacts_DragOver and used
        /// as the destination in Contacts_DragDrop.
        /// </summary>
        private string m_DragTarget = "";
        private const int ModeFilter = 1;
        private const int ModeDevice = 2;
        /// <summary>
        /// Rows per page; with 999, page 1 keeps result indices 0 to 998 and page 2 keeps 999 to
        /// 1997.
        /// </summary>
        private const int PageRows = 999;
        /// <summary>
        /// A More Results click reveals hidden rows until the count exceeds this value, so at most
        /// 26 rows appear per click.
        /// </summary>
        private const int MoreRowsCount = 25;

        // --------------------------------------------------------------------------- 

        public delegate void SelectionChangedEventHandler(UCClient.dbPacket xData);

        // ---

        public event SelectionChangedEventHandler SelectionChanged;

        // ---

        public void Initialize(UCClient.dbFilter Filter)
        {
            int iRow = 0;
            // NavPage_TextChanged clears m_Reset before calling here, so only a fresh search goes
            // back to page 1.
            if (m_Reset)
            {
                NavPage.Text = System.Convert.ToString(1);
                m_Page = 1;
            }

            // Filter mode hides the dial-device picker, pins the toolbar to the left edge and
            // forgets any device left from an earlier device-mode call.
            DialDevice1.Visible = false;
            Toolbar.Left = 0;
            m_Mode = ModeFilter;
            tsDial.Visible = false;
            m_Device = null;
            m_DeviceT = null;

            m_Location = new UCClient.dbPacket();
            // Column order from Columns is reapplied before any rows are added.
            LoadCustom();

            grdResults.Rows.Clear();
            InitializeGrid();
            m_Filter = new UCClient.dbFilter();
            // The filter is copied through its XML form, so values the background search adds
            // later stay in this control's copy.
            m_Filter.set_XmlElement("", Filter.get_XmlElement(""));

            // Add contacts heading row

            iRow = grdResults.Rows.Add(UCClientUI.Properties.Resources.TreeOpen, Resources.resBlank, UCClientUi.QT("Search results"));
            // Heading rows take the height of the group drawing control so RowPostPaint can paint
            // them in full.
            grdResults.Rows[iRow].Height = RowHeightGroup;
            // Id "#" matches the sDevice default that SearchContacts_Async reports when no device
            // is passed, which is how SearchContactsResults finds this heading.
            grdResults.Rows[iRow].Tag = new UCClient.dbValues("Open=Y,Id=#");

            // Placeholder directly below the heading; SearchContactsResults removes the row at
            // heading index plus one, so no row may be inserted between the two before results
            // arrive.
            iRow = grdResults.Rows.Add(Resources.resBlank, Resources.resBlank, UCClientUi.QT("Searching") + "...");

            // Run a background search

            ThreadPool.QueueUserWorkItem(SearchContacts_Async);

            // In this mode the Name column text stays on a single line.
            grdResults.Columns[2].DefaultCellStyle.WrapMode = DataGridViewTriState.False;

            // Headers are hidden and user resizing is turned off each time this overload runs,
            // overriding the designer settings.
            grdResults.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            grdResults.AllowUserToResizeRows = false;
            grdResults.RowHeadersVisible = false;
            grdResults.ColumnHeadersVisible = false;
            grdResults.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            grdResults.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grdResults.AllowUserToResizeRows = false;
            grdResults.AllowUserToResizeColumns = false;
            grdResults.AllowUserToAddRows = false;
            grdResults.MultiSelect = false;
            grdResults.BackgroundColor = System.Drawing.Color.White;
            grdResults.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            grdResults.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // DoubleBuffered is a protected member of DataGridView, so it is set through
            // reflection to turn on double-buffered painting of the grid.
            typeof(DataGridView).InvokeMember("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.SetProperty, null, grdResults, new object[] { true });
        }

        /// <summary>
        /// Adds a bit to the extended window style used when the control's window is created; the
        /// value only takes effect at handle creation.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        // --- Contacts for only 1 device

        public void Initialize(UCClient.Interfaces.IDevice Device, UCClient.dbFilter Filter)
        {
            int iRow = 0;
            string sName = null;

            // Device mode shows the Dial menu entry that filter mode hides.
            tsDial.Visible = true;

            if (m_Reset)
            {
                NavPage.Text = System.Convert.ToString(1);
                m_Page = 1;
            }

            // Toolbar is narrowed to the New contact button plus a 4 pixel margin.
            Toolbar.Width = tsNew.Width + 4;
            m_Mode = ModeDevice;
            // A device may offer contacts, telephony or both; an "as" cast that fails gives null,
            // which is replaced below by the global device.
            m_Device = Device as UCClient.Interfaces.IDeviceContacts;
            m_DeviceT = Device as UCClient.Interfaces.IDeviceTelephony;

            LoadCustom();

            if (m_Device == null)
            {
                m_Device = (UCClient.Interfaces.IDeviceContacts)UCClientUi.gDevice;
            }

            if (m_DeviceT == null)
            {
                m_DeviceT = (UCClient.Interfaces.IDeviceTelephony)UCClientUi.gDevice;
            }

            // Pass me some more information so you can show me the contacts in glorious detail

            m_Location = (UCClient.dbPacket)UCClientUi.gDevice.GetProperty("Location");

            // Clear refills the dial-device picker and places the toolbar beside it before any
            // group rows are added.
            Clear();

            // With a null filter the call only sets up the device, picker and empty grid.
            if (Filter == null)
                return; // For dial device initialization

            // Do it

            m_Filter = new UCClient.dbFilter();
            // Same XML copy as the filter overload, so filter changes made here and in the search
            // stay private.
            m_Filter.set_XmlElement("", Filter.get_XmlElement(""));

            // For a telephone search, the area found for that number adds country calling code,
            // country code and language code to the filter; the two access codes are taken from
            // the current location instead.
            if (Strings.Len(m_Filter.get_Value("Telephone", null)) > 0)
            {
                string sNumber = (string)m_Filter.get_Value("Telephone", null);
                UCClient.dbPacket xArea = (UCClient.dbPacket)UCClientUi.gDevice.GetProperty("Area:" + sNumber);
                if (xArea != null)
                {
                    m_Filter.set_Value("CountryCallingCode", null, xArea.get_Value("Country\\Code", null));
                    m_Filter.set_Value("CountryCode", null, xArea.get_Value("Country\\CountryCode", null));
                    m_Filter.set_Value("LanguageCode", null, xArea.get_Value("m_Location\\LanguageCode", null));
                    m_Filter.set_Value("InternationalAccess", null, m_Location.get_Value("Country\\InternationalAccess", null));
                    m_Filter.set_Value("StdAccess", null, m_Location.get_Value("Country\\StdAccess", null));
                }
            }

            // The common device stands for every account, so each contact-capable device gets its
            // own heading, placeholder and background search.
            if (Strings.UCase(m_Device.GetProperty("ShortName").ToString()) == "UCCLIENT.COMMONDEVICE")
            {
                // Show all all contacts groups on this gateway against this server

                bool bHideShared = System.Convert.ToBoolean(libBranding.GetBrandingInteger("HideInternalAb", 0));
                // bHideShared starts from the HideInternalAb branding value and is set once a
                // shared or equipment book is shown, so at most one of those two kinds appears,
                // and none when branding hides them.
                foreach (UCClient.Interfaces.IDeviceContacts xDevice in (new UCClient.AccountManagement("IDeviceContacts")))
                {
                    // AbName is preferred; Name is used when AbName is empty.
                    sName = System.Convert.ToString(xDevice.GetProperty("AbName"));
                    if (Strings.Len(sName ?? "") == 0)
                        sName = System.Convert.ToString(xDevice.GetProperty("Name"));
                    UCClient.dbPacket xCaps = (UCClient.dbPacket)xDevice.GetProperty("Capabilities");
                    if (Strings.UCase(xDevice.GetProperty("ShortName").ToString()) == "DEVUC.DEVICE")
                    {
                        if (bHideShared)
                            continue;
                        sName = UCClientUi.QT("Shared Address Book");
                        bHideShared = true;
                    }
                    else if (Strings.UCase(xDevice.GetProperty("ShortName").ToString()) == "DEVEQUIPMENT.DEVICE")
                    {
                        if (bHideShared)
                            continue;
                        bHideShared = true;
                    }
                    else
                    {
                        // Other books are skipped only when they report a Capabilities packet with
                        // neither live search (default on) nor cache (default off) enabled; a book
                        // with no Capabilities packet is always shown.
                        if (xCaps != null && Common.IsTrue(xCaps.get_Value("Live", "1")) == false && Common.IsTrue(xCaps.get_Value("Cache", "0")) == false)
                        {
                            continue;
                        }
                    }

                    iRow = grdResults.Rows.Add(UCClientUI.Properties.Resources.TreeOpen, Resources.resBlank, sName);
                    grdResults.Rows[iRow].Height = RowHeightGroup;
                    // Heading Id is the device Id, which SearchContactsResults compares with the
                    // Id handed back by the search for this device.
                    grdResults.Rows[iRow].Tag = new UCClient.dbValues("Open=Y,Id=" + xDevice.Id);

                    iRow = grdResults.Rows.Add(Resources.resBlank, Resources.resBlank, UCClientUi.QT("Searching") + "...");
                    grdResults.Rows[iRow].Tag = new UCClient.dbValues("Searching=Y");
                    grdResults.Rows[iRow].Height = RowHeightGroup; // Thats the line of Text, no scroll bar if <18 and no text if <22
                                                                   // Run a background search
                    ThreadPool.QueueUserWorkItem(SearchContacts_Async, xDevice);
                }
            }
            else
            {
                // Show contact groups on this device

                iRow = grdResults.Rows.Add(UCClientUI.Properties.Resources.TreeOpen, Resources.resBlank, UCClientUi.QT("Search results"));
                grdResults.Rows[iRow].Height = RowHeightGroup;
                // Heading carries this device's Id so the single search's results land under it.
                grdResults.Rows[iRow].Tag = new UCClient.dbValues("Open=Y,Id=" + m_Device.Id);

                // Placeholder sits right under the heading, where SearchContactsResults expects to
                // remove it.
                iRow = grdResults.Rows.Add(Resources.resBlank, Resources.resBlank, UCClientUi.QT("Searching") + "...");
                grdResults.Rows[iRow].Tag = new UCClient.dbValues("Searching=Y");

                // Run a background search
                ThreadPool.QueueUserWorkItem(SearchContacts_Async, m_Device);
            }
        }

        // ---

        private void InitializeGrid()
        {
            // Increase header height if font larger than 12

            if (UCClientUi.Touch && Font.Size != 12f)
            {
                // In touch mode with a font other than 12 point, the context menu takes the
                // control font and column headers grow to 30 pixels.
                mnuContext.Font = Font;
                grdResults.ColumnHeadersHeight = 30;
            }
        }

        // --- 

        public void Clear()
        {
            InitializeGrid();
            grdResults.Rows.Clear();
            // The picker is refilled from the current device; with two or more entries the toolbar
            // moves to one pixel right of it, otherwise it sits at x=2.
            DialDevice1.Initialize(UCClientUi.Device);
            if (DialDevice1.Items.Count >= 2)
            {
                Toolbar.Left = DialDevice1.Right + 1;
            }
            else
            {
                Toolbar.Left = 2;
            }
        }

        // --- Run in the background 

        private void SearchContacts_Async(object State)
        {
            // Runs on a thread-pool thread; State is the device to search, or null for the
            // filter-mode search. It sets no control properties itself and hands the result packet
            // to the UI thread at the end.
            UCClient.dbResult xResults = null;
            UCClient.dbPacket xRows = null;
            // "#" is reported when no device is given, matching the heading Id added by the filter
            // overload.
            string sDevice = "#";
            UCClient.Interfaces.IDeviceContacts xDevice = (UCClient.Interfaces.IDeviceContacts)State;

            // A page of 0 or less is searched as page 1.
            if (m_Page <= 0)
                m_Page = 1;
            // Without a device the session database is queried for COMPANY records sorted by
            // DisplayName, with paging done by the PageNo and MaxRows options.
            if (xDevice == null)
            {
                // Local fetch
                xResults = UCClientUi.gSession.dbGet("COMPANY", m_Filter, null, new UCClient.dbSorts("DisplayName"), new UCClient.dbOptions("PageNo=" + m_Page + ",MaxRows=" + PageRows));
                xRows = xResults.Entities.Packet;
            }
            else if (xDevice != null)
            {
                sDevice = xDevice.Id;
                UCClient.dbPacket xFilter;
                // Filter changes and the clone happen under one lock, so each concurrent search
                // takes its own snapshot xFilter that later changes by another search cannot
                // alter.
                lock (m_FilterLock)
                {
                    if (m_Filter == null)
                    {
                        m_Filter = new UCClient.dbFilter();
                    }

                    // Add limits
                    m_Filter.set_Value("MaxRows", null, m_Page * PageRows);
                    // MaxRows asks for every row up to the end of the current page, for example
                    // 2997 on page 3, and the page window is cut out below; Origin is fixed to AB.
                    m_Filter.set_Value("Origin", null, "AB");

                    // Add location if international access is not used
                    if ((System.Convert.ToString(m_Filter.get_Value("InternationalAccess", "x")) ?? "") == "x" && m_Location != null)
                    {
                        // Location values are added only when the filter has no
                        // InternationalAccess value (the "x" default shows its absence); values
                        // set by an earlier telephone lookup are kept.
                        m_Filter.set_Value("CountryCallingCode", null, m_Location.get_Value("Country\\Code", null));
                        m_Filter.set_Value("CountryCode", null, m_Location.get_Value("Country\\CountryCode", null));
                        m_Filter.set_Value("LanguageCode", null, m_Location.get_Value("Country\\LanguageCode", null));
                        m_Filter.set_Value("InternationalAccess", null, m_Location.get_Value("Country\\InternationalAccess", null));
                        m_Filter.set_Value("StdAccess", null, m_Location.get_Value("Country\\StdAccess", null));
                    }

                    // The clone, not m_Filter, is what the device search receives.
                    xFilter = m_Filter.Clone("");
                }

                // Perform search
                if (Common.IsTrue(System.Convert.ToString(xDevice.GetProperty("Cached"))))
                {
                    // Devices flagged Cached are searched through the global device's cache by
                    // their Id instead of being asked directly.
                    xResults = ((UCClient.Device)UCClientUi.gDevice).SearchCache(xDevice.Id, "Contact", xFilter);
                }
                else
                {
                    xResults = xDevice.Search("Contact", xFilter);
                }

                // Trap null
                if (xResults == null)
                {
                    // A null result is replaced by a FAILURE result so Entities can be read below
                    // without a null check.
                    xResults = new UCClient.dbResult("FAILURE");
                }

                // Only indices (m_Page-1)*PageRows to m_Page*PageRows-1 are kept; on page 1 that
                // is 0 to 998. Each kept contact gets its DisplayName recomputed before being
                // appended.
                int i = 0;
                xRows = new UCClient.dbPacket();
                foreach (UCClient.dbPacket xContact in xResults.Entities)
                {
                    if (i >= ((m_Page - 1) * PageRows) & i <= ((m_Page * PageRows) - 1))
                    {
                        xContact.set_Value("DisplayName", null, UCClientUi.GetDisplayName(xContact));
                        xRows.Append(xContact);
                    }

                    i = i + 1;
                }

                // Sorting happens after the page window is cut, so it orders the rows within one
                // page only.
                xRows.Sort("DisplayName", true);
            }
            // Add device info 
            if (xDevice != null)
            {
                // Device type and name travel as top-level values on the result packet;
                // SearchContactsResults reads and removes them before walking the contacts.
                xRows.set_Value("DeviceType", null, xDevice.GetProperty("ShortName"));
                if (Strings.UCase(xRows.get_Value("DeviceType", null).ToString()) == "DEVUC.DEVICE")
                {
                    // The DEVUC device is always labelled with the translated shared book name,
                    // matching its heading.
                    xRows.set_Value("DeviceName", null, UCClientUi.QT("Shared Address Book"));
                }
                else
                {
                    xRows.set_Value("DeviceName", null, xDevice.GetProperty("Name"));
                }
            }

            // Pass the results

            try
            {
                // BeginInvoke runs SearchContactsResults on the UI thread; if the control has no
                // window handle, for example after disposal, it throws and the results are
                // dropped.
                BeginInvoke(new Delegate_SearchContactsResults(SearchContactsResults), new object[] { sDevice, xRows });
            }
            catch
            {
            }
        }

        private delegate void Delegate_SearchContactsResults(string sDeviceId, UCClient.dbPacket xResults);
        /// <summary>
        /// Runs on the UI thread. Finds the heading for sDeviceId, removes its placeholder, then
        /// inserts one row per contact, or one per number in SingleLineMode, directly below it,
        /// with the contact packet in each row's Tag.
        /// </summary>
        private void SearchContactsResults(string sDeviceId, UCClient.dbPacket xResults)
        {
            try
            {
                {
                    int iRow = 0;
                    int iCols = 0;
                    int iCol = 0;
                    UCClient.dbPacket xRow = null;
                    string sMore = null;
                    string sMoreEmail = null;
                    string sMoreTown = null;
                    string sExtra = null;
                    Bitmap bmpImage = null;

                    // A null packet leaves the placeholder row in place.
                    if (xResults == null)
                        return;

                    // Pull out a few extra params

                    string sDeviceType = System.Convert.ToString(xResults.get_Value("DeviceType", null));
                    // Device type and name are read and then removed from the packet before its
                    // contacts are walked.
                    xResults.Remove("DeviceType");
                    string sDeviceName = System.Convert.ToString(xResults.get_Value("DeviceName", null));
                    xResults.Remove("DeviceName");

                    lock (grdResults)
                    {
                        // Row colours alternate starting with the alternate colour for the first
                        // contact, then White, then the alternate colour again.
                        var xRowColour = StyleProvider.RowAltColor; // default colour
                        iRow = 0;
                        for (iRow = 0; iRow <= grdResults.RowCount - 1; iRow++)
                        {
                            xRow = (UCClient.dbPacket)grdResults.Rows[iRow].Tag;
                            if (((xRow != null) && xRow.Id == sDeviceId))
                                break;
                        }
                        // If no row carries that Id, for example because a newer search cleared
                        // the grid, the results are discarded.
                        if (iRow >= grdResults.RowCount)
                            return;
                        iRow = iRow + 1; // Move to the item row
                        // The row right after the heading is the placeholder added by Initialize.
                        grdResults.Rows.RemoveAt(iRow); // Remove the searching bit

                        // Add message if no items

                        if (xResults.Count == 0)
                        {
                            // Page 1 with nothing shows "(None found)", later pages "(No more
                            // entries)", both passed through QT.
                            grdResults.Rows.Insert(iRow, Resources.resBlank, Resources.resBlank, UCClientUi.QT(System.Convert.ToString(m_Page == 1 ? "(None found)" : "(No more entries)")));
                            grdResults.Rows[iRow].Height = RowHeightGroup;
                            // The message row stores the starting colour so formatting gives it
                            // that background.
                            grdResults.Rows[iRow].Cells[0].Tag = xRowColour;
                            iRow = iRow + 1;
                        }

                        // Add each entry

                        var iMorePoint = 5;
                        // iCount counts contacts; once it passes iMorePoint, the sixth and later
                        // contacts have their last row hidden.
                        int iCount = 0;
                        foreach (UCClient.dbPacket xContact in xResults.SubPackets)
                        {
                            // Each contact records its source device so ShowAction can send
                            // ShowContact to the right book.
                            xContact.set_Value("DeviceId", null, sDeviceId);
                            xContact.set_Value("DeviceType", null, sDeviceType);
                            xContact.set_Value("DeviceName", null, sDeviceName);
                            UCClient.dbPacket xTelephones = xContact.get_SubPacket("Telephone", false);
                            // Temporary picture from the first name field present among
                            // ContactName, DisplayName, Contact and CompanyName, 32 pixels, with
                            // Blank1 as fallback; the photo step further down may replace it.
                            bmpImage = (Bitmap)UCClient.Pictures.GetBasicThumbnail(System.Convert.ToString(xContact.get_Value("ContactName", xContact.get_Value("DisplayName", xContact.get_Value("Contact", xContact.get_Value("CompanyName", null))))), 32);
                            if (bmpImage == null)
                            {
                                bmpImage = UCClientUI.Properties.Resources.Blank1;
                            }

                            // Create telephone string

                            sMore = "";
                            iCols = 1;
                            iCol = 0;
                            foreach (UCClient.dbPacket xTel in xTelephones.SubPackets)
                            {
                                if (Strings.Len(xTel.ToString()) > 0)
                                {
                                    // Numbers with empty text are skipped. Entries whose name
                                    // starts with Phone get no prefix; others get the first
                                    // character of their translated name and ": ". Each kept
                                    // number is also stored as Dial1, Dial2 and so on in order.
                                    sExtra = xTel.Name;
                                    if (Strings.Left(sExtra, 5) == "Phone")
                                    {
                                        sExtra = "";
                                    }
                                    else
                                    {
                                        sExtra = Strings.Left(UCClientUi.QT(sExtra), 1) + ": ";
                                    }

                                    // Lines are built with a leading CRLF that is cut later; "123"
                                    // plus a Mobile entry "456" gives "\r\n123\r\nM: 456", if QT
                                    // keeps the name Mobile.
                                    sMore = sMore + "\r\n" + sExtra + xTel.ToString();
                                    iCol = iCol + 1;
                                    xContact.set_Value("Dial" + iCol, null, xTel.ToString());
                                }
                            } // tel
                            iCols = Math.Max(iCols, iCol);

                            // Add address string

                            iCol = 0;
                            UCClient.dbPacket xAddresss = xContact.get_SubPacket("Address", false);
                            sMoreTown = "";
                            foreach (UCClient.dbPacket xTown in xAddresss.SubPackets)
                            {
                                // A town line comes from the address's Town value, or from its
                                // inner text when Town is empty; empty addresses add nothing.
                                if (Strings.Len(xTown.get_Value("Town", null)) > 0)
                                {
                                    sMoreTown = sMoreTown + "\r\n" + xTown.get_Value("Town", null).ToString();
                                    iCol = iCol + 1;
                                }
                                else if (Strings.Len(xTown.InnerText) > 0)
                                {
                                    sMoreTown = sMoreTown + "\r\n" + xTown.InnerText;
                                    iCol = iCol + 1;
                                }
                            } // Address
                            iCols = Math.Max(iCols, iCol);

                            // Mid from position 3 strips the leading "\r\n"; an empty string stays
                            // empty.
                            sMore = Strings.Mid(sMore, 3);
                            sMoreTown = Strings.Mid(sMoreTown, 3);

                            // Create email string

                            sMoreEmail = "";
                            // Each address is followed by CRLF, so the email string ends with a
                            // line break.
                            foreach (UCClient.dbPacket xEmail in xContact.get_SubPackets("Email"))
                            {
                                sMoreEmail = sMoreEmail + xEmail.InnerText + "\r\n";
                            } // email

                            if (SingleLineMode)
                            {
                                // Add one line for each telephone number

                                iCol = 1;
                                // Splitting on CR leaves each later piece starting with LF, which
                                // the Replace calls remove; with no numbers the split yields one
                                // empty piece, so the contact still gets one row.
                                foreach (var sNumber in sMore.Split(Convert.ToChar("\r")))
                                {
                                    sExtra = sNumber;
                                    // Empty pieces after the first are skipped.
                                    if (Strings.Len(sExtra) == 0 & iCol > 1)
                                        continue;
                                    if (iCol == 1)
                                    {
                                        // The first row carries email, town and notes; later rows
                                        // show the numbered Email value for their position and
                                        // blank town and notes.
                                        grdResults.Rows.Insert(iRow, bmpImage, Resources.resBlank, xContact.get_Value("DisplayName", null), Strings.Replace(sExtra, "\n", "", 1, -1, CompareMethod.Binary), xContact.get_Value("Email", null), sMoreTown, xContact.get_Value("Notes", null));
                                    }
                                    else
                                    {
                                        grdResults.Rows.Insert(iRow, bmpImage, Resources.resBlank, xContact.get_Value("DisplayName", null), Strings.Replace(sExtra, "\n", "", 1, -1, CompareMethod.Binary), xContact.get_Value("Email" + iCol, null), "", "");
                                    }

                                    // Each row's Tag is a clone whose Telephone\#1 and Dial1 hold
                                    // that row's own number, so GetSuggestionTel and drag targets
                                    // use the number of that line.
                                    xContact.set_Value(@"Telephone\#1", null, Strings.Replace(sExtra, "\n", "", 1, -1, CompareMethod.Binary));
                                    xContact.set_Value("Dial1", null, Strings.Replace(sExtra, "\n", "", 1, -1, CompareMethod.Binary));
                                    grdResults.Rows[iRow].Cells[2].ToolTipText = System.Convert.ToString(xContact.get_Value("DisplayName", null));
                                    grdResults.Rows[iRow].Tag = xContact.Clone();
                                    iCol = iCol + 1;
                                    iRow = iRow + 1;
                                } // tel
                            }
                            else
                            {
                                // Add all strings as one line

                                grdResults.Rows.Insert(iRow, bmpImage, Resources.resBlank, xContact.get_Value("DisplayName", null), sMore, sMoreEmail, sMoreTown, xContact.get_Value("Notes", null));
                                grdResults.Rows[iRow].Cells[2].ToolTipText = System.Convert.ToString(xContact.get_Value("DisplayName", null));
                                // Height comes from UserControlCommon.GetABRowHeight, the same
                                // call grdResults_ColumnWidthChanged makes when the Name column is
                                // resized.
                                grdResults.Rows[iRow].Height = UserControlCommon.GetABRowHeight(grdResults.Rows[iRow]);
                                // Here the Tag is the contact packet itself, not a clone.
                                grdResults.Rows[iRow].Tag = xContact;
                                iRow = iRow + 1;
                            }
                            // Base colour is stored on cell 0 of the last row inserted for this
                            // contact and read back by CellFormatting and the click handler.
                            grdResults.Rows[iRow - 1].Cells[0].Tag = xRowColour;

                            // Alternate row colour

                            if (xRowColour == System.Drawing.Color.White)
                            {
                                // Toggle between White and the alternate colour for the next
                                // contact.
                                xRowColour = StyleProvider.RowAltColor;
                            }
                            else
                            {
                                xRowColour = System.Drawing.Color.White;
                            }

                            // Add photo

                            if (xContact.get_Value("Photo", null) != null && System.Convert.ToString(xContact.get_Value("Photo", null)) != "")
                            {
                                // With a Photo value the picture comes from ContactImageCache at
                                // 32 by 32; ContactImageCallback later fills in every row whose
                                // Photo contains the loaded Guid.
                                bmpImage = ContactImageCache.Instance.GetImage(new Size(32, 32), sDeviceId, System.Convert.ToString(xContact.get_Value("Photo", null)),
                                   ContactImageCallback);
                            }
                            else
                            {
                                bmpImage = (Bitmap)UCClient.Pictures.GetBasicThumbnail(System.Convert.ToString(xContact.get_Value("ContactName", xContact.get_Value("DisplayName", xContact.get_Value("Contact", xContact.get_Value("CompanyName", null))))), 32);
                                if (bmpImage == null)
                                {
                                    bmpImage = UCClientUI.Properties.Resources.Blank1;
                                }
                            }
                            // The chosen picture goes into cell 0 of the last row inserted for the
                            // contact.
                            grdResults.Rows[iRow - 1].Cells[0].Value = bmpImage;
                            iCount = iCount + 1;
                            if (iCount > iMorePoint)
                            {
                                // Sixth and later contacts start hidden until a More Results click
                                // reveals them.
                                grdResults.Rows[iRow - 1].Visible = false;
                            }
                        } // each contact

                        if (iCount > iMorePoint)
                        {
                            // The expander row goes in at iRow, right after this group's last row,
                            // carrying the group Id so a click can find the heading.
                            AddMoreResults(grdResults, iRow, sDeviceId);
                        }
                    }
                    ContactImageCache.Instance.Refresh();
                }
            }
            catch (System.Exception)
            {
                // Just ignore the this thread was aborted error
            }
        }

        /// <summary>
        /// Inserts the expander row at Index with a fixed 30 pixel height; its MoreResults=Y tag
        /// makes RowPostPaint skip the bottom border and EnterGridItem skip hover effects, and
        /// GroupId points back to the heading.
        /// </summary>
        private void AddMoreResults(DataGridView aGrid, int Index, string GroupId)
        {
            string sMore = UCClientUi.QT("More Results");
            aGrid.Rows.Insert(Index, Resources.resBlank, Resources.resBlank, sMore, "", "", "");
            aGrid.Rows[Index].Height = 30;
            aGrid.Rows[Index].Tag = new UCClient.dbValues("MoreResults=Y,GroupId=" + GroupId);
        }

        private delegate void ContactImageCallbackCallback(string Guid, Bitmap Image);

        /// <summary>
        /// May be called off the UI thread; in that case it posts itself to the grid's thread with
        /// BeginInvoke and returns.
        /// </summary>
        private void ContactImageCallback(string Guid, Bitmap Image)
        {
            if (grdResults.InvokeRequired)
            {
                ContactImageCallbackCallback d = new ContactImageCallbackCallback(ContactImageCallback);
                grdResults.BeginInvoke(d, new object[] { Guid, Image });
                return;
            }
            {

                UCClient.dbPacket xRow;
                {
                    // Every row whose Tag Photo contains Guid gets the bitmap, so all rows of one
                    // contact in SingleLineMode update together.
                    for (int iRow = 0; iRow < grdResults.Rows.Count; iRow++)
                    {
                        xRow = (UCClient.dbPacket)grdResults.Rows[iRow].Tag;
                        if (xRow != null && System.Convert.ToString(xRow.get_Value("Photo", null)).Contains(Guid))
                        {
                            grdResults.Rows[iRow].Cells[0].Value = Image;
                            // Invalidate forces paint on the row and updates view
                            grdResults.InvalidateRow(iRow);
                        }
                    }
                }
            }
        }

        // --- Show next search on current results

        private void Nav_Click(object sender, System.EventArgs e)
        {
            // Both buttons only change NavPage text; NavPage_TextChanged runs the search. From
            // "2", NavLeft gives "1" and NavRight gives "3".
            if (((ToolStripButton)sender).Name == "NavLeft")
            {
                NavPage.Text = System.Convert.ToString(Conversion.Val(NavPage.Text) - 1d);
            }
            else
            {
                NavPage.Text = System.Convert.ToString(Conversion.Val(NavPage.Text) + 1d);
            }
        }

        private void NavPage_TextChanged(object sender, System.EventArgs e)
        {
            var xResults = new UCClient.dbResult();
            // Values below 1, including text that Val reads as 0, are replaced with "1"; that
            // assignment raises this handler again with a valid page.
            if (Conversion.Val(NavPage.Text) < 1d)
            {
                NavPage.Text = System.Convert.ToString(1);
                return;
            }

            m_Page = Common.ConvertToInt32(NavPage.Text);
            // With m_Reset false, Initialize keeps m_Page instead of going back to 1; it is set
            // true again after the search is queued.
            m_Reset = false;
            // Reruns whichever overload last ran, with the stored filter and device.
            switch (m_Mode)
            {
                case var @case when @case == ModeFilter:
                    {
                        // run the search
                        Initialize(m_Filter);
                        break;
                    }

                case var case1 when case1 == ModeDevice:
                    {
                        // run the search
                        Initialize(m_Device, m_Filter);
                        break;
                    }
            }
            m_Reset = true;
        }

        private void ShowAction(UCClient.dbPacket xRow)
        {
            // Needs both Id and DeviceId on the packet; rows without an Id are ignored quietly,
            // rows without a device show a message.
            string sDevice = System.Convert.ToString(xRow.get_Value("DeviceId", null));
            string sId = System.Convert.ToString(xRow.get_Value("Id", null));
            if (Strings.Len(sId) == 0)
                return;
            if (Strings.Len(sDevice) == 0)
            {
                // Check if we are using CommonDevice
                Interaction.MsgBox(UCClientUi.QT("Could not show contact"));
                return;
            }

            UCClient.Interfaces.IDeviceContacts xDevice = null;
            // The current device is reused when the Ids match, otherwise it is looked up by Id; a
            // null lookup shows the message.
            if (m_Device != null && sDevice == m_Device.Id)
            {
                xDevice = m_Device;
            }
            else
            {
                xDevice = (UCClient.Interfaces.IDeviceContacts)UCClient.AccountManagementGlobal.GetDevice(sDevice);
            }

            if (xDevice == null)
            {
                Interaction.MsgBox(UCClientUi.QT("Could not show contact"));
                return;
            }

            xDevice.DoAction("ShowContact", sId, xRow);
        }

        private void ts_Click(object sender, System.EventArgs e)
        {
            // Reads the row packet kept in the context menu's Tag; with no packet, clicks do
            // nothing.
            var xRow = (UCClient.dbPacket)mnuContext.Tag;
            if (xRow == null)
                return;
            // Matches the upper-cased item name: Dial calls the packet's DialTel value, Show
            // contact opens it, and any other item, such as Email, falls through.
            switch (Strings.UCase(((ToolStripMenuItem)sender).Name))
            {
                case "TSDIAL":
                    {
                        MakeCall(System.Convert.ToString(xRow.get_Value("DialTel", null)));
                        break;
                    }

                case "TSSHOWCONTACT":
                    {
                        ShowAction(xRow);
                        break;
                    }
            }
        }

        private void tsDial_Click(object sender, System.EventArgs e)
        {
            // ToolStripItem.ToString returns the item text, so the item's caption is dialled as
            // the number.
            MakeCall(sender.ToString());
        }

        public void MakeCall(string sTel)
        {
            // An empty number is a no-op.
            if (Strings.Len(sTel) == 0)
                return;

            // Get the device status

            string sStatus = ((UCClient.Interfaces.IDevice)m_DeviceT).State;
            // A CONNECTED connection makes the state OFFHOOK, and a HELDXFER connection then
            // overrides it with HELD, so with both present a new call is placed rather than a
            // transfer.
            if (Strings.Len(m_DeviceT.GetConnectionId("CONNECTED")) > 0)
                sStatus = "OFFHOOK";
            if (Strings.Len(m_DeviceT.GetConnectionId("HELDXFER")) > 0)
                sStatus = "HELD";

            // Use settings in the tag
            if (sStatus == "OFFHOOK")
            {
                // While off hook the number is transferred, blind when tsDial.Tag is TRANSFER,
                // otherwise through SetupTransfer; "*" is passed as the call.
                if (System.Convert.ToString(tsDial.Tag) == "TRANSFER")
                {
                    m_DeviceT.TransferBlind("*", sTel);
                }
                else
                {
                    m_DeviceT.SetupTransfer("*", sTel);
                }
            }
            else
            {
                // Make it so
                m_DeviceT.MakeCall(sTel, "");
            }
        }

        private void tsEmail_Click(object sender, System.EventArgs e)
        {
            // The item caption is used as the address and opened through the shell as a mailto
            // link.
            string sEmail = ((ToolStripItem)sender).ToString();
            if (Strings.Len(sEmail) > 0)
            {
                Process.Start("mailto:" + sEmail);
            }
        }

        private void grdResults_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Header rows (index -1), untagged rows and group headings are ignored; contacts open
            // through ShowAction.
            if (e.RowIndex < 0) return;
            var xRow = (UCClient.dbPacket)grdResults.Rows[e.RowIndex].Tag;
            if (xRow == null) return;
            if (Strings.Len(xRow.get_Value("Open", null)) > 0)
                return; // Its a group
            ShowAction(xRow);
        }

        // --- Run by global translate

        public void Translate()
        {
            // Translate the control
            UCClientUi.Translate(this);

            // Translate the grid
            UCClientUi.Translate(grdResults);
            UCClientUi.Translate(Navigation);
            UCClientUi.Translate(mnuContext);
            UCClientUi.Translate(Toolbar);
            // In right-to-left layouts the arrow images are swapped, while NavLeft still lowers
            // and NavRight still raises the page.
            if (System.Convert.ToBoolean(UCClientUi.gTranslate.RightToLeft))
            {
                NavLeft.Image = (Image)UCClientUI.Properties.Resources.PageRight;
                NavRight.Image = (Image)UCClientUI.Properties.Resources.PageLeft;
            }
        }

        private void Contacts_Load(object sender, System.EventArgs e)
        {
            // The contact font from StyleProvider becomes the grid default and any rows are
            // cleared.
            grdResults.DefaultCellStyle.Font = StyleProvider.ContactsContactFont;
            grdResults.Rows.Clear();
        }

        // --- Expand contacts or addresses, reject cursor

        private void Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Any click on a data row except a More Results row moves the mark: every other row
            // with "1" in column 7 gets "0" and its stored colour back from cell 0's Tag, then the
            // clicked row is marked and painted in the selected colour.
            if (e.RowIndex != -1)
            {
                // When clicked always update selection
                int iRow = 0;
                bool bIsMoreResultsRow = false;
                var xMoreRow = (UCClient.dbPacket)grdResults.Rows[e.RowIndex].Tag;
                if (xMoreRow != null && System.Convert.ToString(xMoreRow.get_Value("MoreResults", null)) == "Y")
                {
                    bIsMoreResultsRow = true;
                }
                if (!bIsMoreResultsRow)
                {
                    // Accommodate for control selection
                    for (iRow = 0; iRow <= grdResults.Rows.Count - 1; iRow++)
                    {
                        if (iRow != e.RowIndex && grdResults.Rows[iRow].Cells[iColSelected].Value != null && grdResults.Rows[iRow].Cells[iColSelected].Value.ToString() == "1")
                        {
                            grdResults.Rows[iRow].Cells[iColSelected].Value = "0";
                            if (grdResults.Rows[iRow].Cells[0].Tag != null)
                            {
                                // Reset the original colour
                                grdResults.Rows[iRow].DefaultCellStyle.BackColor = (Color)grdResults.Rows[iRow].Cells[0].Tag;
                                grdResults.Rows[iRow].DefaultCellStyle.SelectionBackColor = (Color)grdResults.Rows[iRow].Cells[0].Tag;
                            }
                            grdResults.InvalidateRow(iRow);
                        }
                    }

                    grdResults.Rows[e.RowIndex].Cells[iColSelected].Value = "1";
                    grdResults.Rows[e.RowIndex].DefaultCellStyle.BackColor = StyleProvider.RowSelectedColour;
                    grdResults.Rows[e.RowIndex].DefaultCellStyle.SelectionBackColor = StyleProvider.RowSelectedColour;
                    grdResults.InvalidateRow(e.RowIndex);
                }

                // After marking, only left clicks on column 0 (picture) or column 2 (name) act
                // further.
                iRow = 0;
                var xRow = default(UCClient.dbPacket);
                bool bOpen = false;
                if (e.RowIndex < 0)
                    return;
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    // Get the tagged data in the row

                    xRow = (UCClient.dbPacket)grdResults.Rows[e.RowIndex].Tag;
                    if (xRow == null)
                        return;
                    switch (e.ColumnIndex)
                    {
                        case 0:
                        case var @case when @case == 2:
                            {
                                // Open or close

                                if (System.Convert.ToString(xRow.get_Value("Open", null)) == "Y")
                                {
                                    grdResults.Rows[e.RowIndex].Cells[0].Value = UCClientUI.Properties.Resources.TreeClosedHi;
                                    xRow.set_Value("Open", null, "N");
                                    bOpen = false;
                                }
                                else if (System.Convert.ToString(xRow.get_Value("Open", null)) == "N")
                                {
                                    grdResults.Rows[e.RowIndex].Cells[0].Value = UCClientUI.Properties.Resources.TreeOpenHi;
                                    xRow.set_Value("Open", null, "Y");
                                    bOpen = true;
                                }
                                else
                                {
                                    // Display more results

                                    if (System.Convert.ToString(xRow.get_Value("MoreResults", null)) == "Y")
                                    {
                                        // A More Results row finds its heading through GroupId,
                                        // then reveals hidden rows below it up to the next group
                                        // heading, at most 26 per click.
                                        string sGroup = System.Convert.ToString(xRow.get_Value("GroupId", null));
                                        iRow = 0;
                                        for (iRow = 0; iRow <= grdResults.RowCount - 1; iRow++)
                                        {
                                            xRow = (UCClient.dbPacket)grdResults.Rows[iRow].Tag;
                                            if (((xRow != null) && xRow.Id == sGroup))
                                                break;
                                        }
                                        if (iRow >= grdResults.RowCount)
                                            return;

                                        int iCount = 0;
                                        bool bShowMore = false;
                                        for (int iRRow = iRow + 1, loopTo = grdResults.Rows.Count - 1; iRRow <= loopTo; iRRow++)
                                        {
                                            xRow = (UCClient.dbPacket)grdResults.Rows[iRRow].Tag;
                                            if (xRow != null && Strings.Len(xRow.get_Value("Open", null)) > 0)
                                                break;
                                            if (grdResults.Rows[iRRow].Visible == false)
                                            {
                                                iCount = iCount + 1;
                                                grdResults.Rows[iRRow].Visible = true;
                                                if (iCount > MoreRowsCount)
                                                {
                                                    bShowMore = true;
                                                    break;
                                                }
                                            }
                                        }
                                        // If 25 or fewer rows were revealed, the More Results row
                                        // is removed through MonoWinForms.RemoveClickedRow.
                                        if (bShowMore == false)
                                        {
                                            MonoWinForms.RemoveClickedRow(grdResults, e.RowIndex);
                                        }
                                    }
                                    // Returning here skips GridRowsOpenClose, which only applies
                                    // to group headings.
                                    return;
                                }

                                // Open or close each list item

                                UCClientUi.GridRowsOpenClose(grdResults, e.RowIndex + 1, bOpen);
                                break;
                            }
                    }
                }
            }
        }

        private void grdResults_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            var xRow = (UCClient.dbPacket)grdResults.Rows[e.RowIndex].Tag;
            if (xRow == null) return;
            // Clicking the link text in the Name column opens the contact; group headings are
            // skipped.
            switch (e.ColumnIndex)
            {
                case var @case when @case == 2:
                    {
                        if (Strings.Len(xRow.get_Value("Open", null)) > 0)
                            return; // Its a group
                        ShowAction(xRow);
                        break;
                    }
            }
        }

        public void LoadCustom()
        {
            // Empty items are skipped; a column moves only when its name exists and the index
            // reads as above 0, so position 0 is never assigned here.
            foreach (string sItem in Columns.Split(Convert.ToChar(";")))
            {
                if (Strings.Len(sItem) == 0)
                    continue;
                string[] sParams = sItem.Split(Convert.ToChar(","));

                DataGridViewColumn xCol = grdResults.Columns[sParams[0]];
                if (xCol != null && Conversion.Val(sParams[1]) > 0d)
                {
                    xCol.DisplayIndex = Common.ConvertToInt32(sParams[1]);
                }
            }
        }

        public IntPtr GridHandle
        {
            get
            {
                // Reading Handle creates the grid's window if it has none yet.
                return grdResults.Handle;
            }
        }

        private void grdResults_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Check if row is a group and expand/close 
            bool bOpen = false;
            // Left closes and Right opens the selected group, using the plain tree icons;
            // non-group rows are ignored.
            switch (e.KeyCode)
            {
                case var @case when @case == Keys.Left:
                case var case1 when case1 == Keys.Right:
                    {
                        if (grdResults.SelectedRows.Count == 0)
                            return;
                        var xRow = (UCClient.dbPacket)grdResults.SelectedRows[0].Tag;
                        if (xRow == null)
                            return;
                        if (Strings.Len(xRow.get_Value("Open", null)) == 0)
                            return;
                        if (e.KeyCode == Keys.Left)
                        {
                            grdResults.SelectedRows[0].Cells[0].Value = UCClientUI.Properties.Resources.TreeClosed;
                            xRow.set_Value("Open", null, "N");
                            bOpen = false;
                        }
                        else
                        {
                            grdResults.SelectedRows[0].Cells[0].Value = UCClientUI.Properties.Resources.TreeOpen;
                            xRow.set_Value("Open", null, "Y");
                            bOpen = true;
                        }

                        // Open or close each list item

                        UCClientUi.GridRowsOpenClose(grdResults, grdResults.SelectedRows[0].Index + 1, bOpen);
                        break;
                    }
            }
        }

        // --- Returns the suggestion text for the body compose area

        public string GetSuggestionText(string sStart)
        {
            // Returns the selected contact's DisplayName, or "" when nothing, a group or an
            // invalid packet is selected.
            if (grdResults.SelectedRows.Count == 0)
                return "";
            var xRow = (UCClient.dbPacket)grdResults.SelectedRows[0].Tag;
            if (xRow == null || xRow.Valid() == false)
                return "";
            if (Strings.Len(xRow.get_Value("Open", null)) > 0)
                return ""; // Its a group
            return System.Convert.ToString(xRow.get_Value("DisplayName", null));
        }

        // --- Returns the suggested telephone number

        public string GetSuggestionTel()
        {
            if (grdResults.SelectedRows.Count == 0)
                return "";
            var xRow = (UCClient.dbPacket)grdResults.SelectedRows[0].Tag;
            if (xRow == null || xRow.Valid() == false)
                return "";
            if (Strings.Len(xRow.get_Value("Open", null)) > 0)
                return ""; // Its a group
            // Digits of the Telephone\#1 value; in SingleLineMode that is the number of the
            // selected line.
            return Common.DigitsOnly(System.Convert.ToString(xRow.get_Value(@"Telephone\#1", null)), true);
        }

        // --- Move the cursor up or down ---

        public void MoveUpDown(int kUpDown, System.Windows.Forms.KeyEventArgs e)
        {
            int iRow = 0;
            // Sends a key-down then a key-up for kUpDown to the grid window, so it moves its
            // current row as if the key was pressed; the key-up carries lParam 0xC0000000 instead
            // of 0.
            Win32.SendMessage(Common.ConvertToInt32(GridHandle), 0x100/* WM_KEYDOWN */, Convert.ToUInt16(kUpDown), iRow);
            Win32.SendMessage(Common.ConvertToInt32(GridHandle), 0x101/* WM_KEYUP */, Convert.ToUInt16(kUpDown), iRow + unchecked((int)0xC0000000));
        }

        // --- Show the add button row ---

        public bool ShowAdd
        {
            get
            {
                // Reports Toolbar.Enabled, which the setter keeps equal to visibility.
                return Toolbar.Enabled;
            }

            set
            {
                // Width is the measured caption plus 26 pixels; a 68 pixel caption gives a 94
                // pixel toolbar.
                Graphics xGraphics = this.CreateGraphics();
                long nWidth = Convert.ToInt64(xGraphics.MeasureString(tsNew.Text, tsNew.Font, 1000).Width);
                xGraphics.Dispose();
                Toolbar.Visible = value;
                Toolbar.Enabled = value;
                // toolStrip1 is shown together with the toolbar and docks at the bottom.
                toolStrip1.Visible = value;
                Toolbar.Width = Common.ConvertToInt32(nWidth + 26L);
            }
        }

        // ---

        private void tsNew_Click(object sender, System.EventArgs e)
        {
            // Without a device, the global device is asked to create the contact.
            if (m_Device == null)
            {
                m_Device = (UCClient.Interfaces.IDeviceContacts)UCClientUi.gDevice;
            }
            m_Device.DoAction("CreateContact", "", null);
        }

        // --- Somebody is selecting something in the control ---

        private void grdResults_SelectionChanged(object sender, System.EventArgs e)
        {
            // Raises SelectionChanged only for a valid contact packet; group headings and untagged
            // rows are skipped.
            if (grdResults.SelectedRows.Count == 0)
                return;
            var xRow = (UCClient.dbPacket)grdResults.SelectedRows[0].Tag;
            if (xRow == null || xRow.Valid() == false)
                return;
            if (Strings.Len(xRow.get_Value("Open", null)) > 0)
                return; // Its a group
            if (SelectionChanged != null)
            {
                SelectionChanged(xRow);
            }
        }

        // --- Drag and drop ---

        private void Contacts_DragEnter(object sender, DragEventArgs e)
        {
            // Each new drag starts with no target until DragOver finds a row with a number.
            m_DragTarget = "";
        }

        private void Contacts_DragDrop(object sender, DragEventArgs e)
        {
            // Only dbPacket payloads with an Id are handled; the packet's State picks the
            // telephony call, and other states do nothing.
            if (e.Data.GetDataPresent(typeof(UCClient.dbPacket)))
            {
                var xRow = (UCClient.dbPacket)e.Data.GetData(typeof(UCClient.dbPacket));
                if (xRow != null && Strings.Len(xRow.Id) > 0)
                {
                    switch (System.Convert.ToString(xRow.get_Value("State", null)))
                    {
                        case "RINGING":
                            {
                                // Drag onto a ringing call means redirect
                                m_DeviceT.Deflect(xRow.Id, m_DragTarget);
                                break;
                            }

                        case "CONNECTED":
                        case "HELD":
                        case "HELDXFER":
                            {
                                // Drag onto held or active call means replace active with held
                                m_DeviceT.SetupTransfer(xRow.Id, m_DragTarget);
                                break;
                            }
                    }
                }
            }
        }
        private static Point _Contacts_DragOver_pt = new Point(0, 0);
        private void Contacts_DragOver(object sender, DragEventArgs e)
        {
            // Drags not carrying a dbPacket return before Effect is touched.
            if (!e.Data.GetDataPresent(typeof(UCClient.dbPacket)))
                return;

            // Rare error fix (control keeps returning from 0,0)
            var hit = grdResults.HitTest(e.X - grdResults.PointToScreen(_Contacts_DragOver_pt).X, e.Y - grdResults.PointToScreen(_Contacts_DragOver_pt).Y);
            // e.X and e.Y are screen coordinates; subtracting the grid's screen origin gives
            // client points for HitTest, so a cursor at 500,300 over a grid whose origin is
            // 400,200 tests 100,100. Effect becomes Move only over a tagged row with Dial1.
            e.Effect = DragDropEffects.None;

            if (hit.RowIndex < 0)
                return;
            var xRow = (UCClient.dbPacket)grdResults.Rows[hit.RowIndex].Tag;
            if (xRow == null)
                return;
            m_DragTarget = System.Convert.ToString(xRow.get_Value("Dial1", null));
            if (Strings.Len(m_DragTarget) == 0)
                return;
            e.Effect = DragDropEffects.Move;
        }
        /// <summary>
        /// Offscreen bitmap reused across group row paints; it is replaced only when a row's size
        /// differs from it.
        /// </summary>
        [ThreadStatic]
        private static Bitmap renderingBitmapGroup = new Bitmap(10, 20);
        /// <summary>
        /// One drawing control shared by every group row; each paint sets its size, name and arrow
        /// image before rendering.
        /// </summary>
        private static GroupUserControlEdit paintingGroupUserControl = new GroupUserControlEdit();
        /// <summary>
        /// Group rows use the drawing control's height so the rendered image fits the row.
        /// </summary>
        private int RowHeightGroup = GroupUserControlEdit.ControlHeight;
        private void grdResults_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Group rows are drawn over completely: the group control is rendered into the bitmap
            // at row size, the row filled white, the bitmap drawn on it, and a one-pixel bottom
            // border added.
            if (IsGroup(grdResults, e.RowIndex))
            {
                paintingGroupUserControl.Width = e.RowBounds.Width;
                paintingGroupUserControl.Height = e.RowBounds.Height;
                paintingGroupUserControl.GroupName = grdResults.Rows[e.RowIndex].Cells[2].Value.ToString();
                paintingGroupUserControl.GroupArrowImage = (Image)grdResults.Rows[e.RowIndex].Cells[0].Value;
                if (renderingBitmapGroup.Size != e.RowBounds.Size)
                {
                    renderingBitmapGroup.Dispose();
                    renderingBitmapGroup = new Bitmap(e.RowBounds.Width, e.RowBounds.Height);
                }

                Rectangle imageBounds = new Rectangle(0, 0, e.RowBounds.Width, e.RowBounds.Height);
                MonoWinForms.DrawToBitmap(paintingGroupUserControl, renderingBitmapGroup, imageBounds);
                e.Graphics.FillRectangle(Brushes.White, e.RowBounds);
                e.Graphics.DrawImage(renderingBitmapGroup,
                    new Rectangle(e.RowBounds.Location, e.RowBounds.Size),
                    imageBounds, GraphicsUnit.Pixel);
                e.Graphics.DrawLine(new Pen(StyleProvider.GroupRowBottomBorderColor, 1), new System.Drawing.Point(e.RowBounds.Location.X, e.RowBounds.Location.Y + e.RowBounds.Height - 1),
                new Point(e.RowBounds.Location.X + e.RowBounds.Width, e.RowBounds.Location.Y + e.RowBounds.Height - 1));
            }
            else
            {
                // Other rows get a bottom line, except More Results rows.
                var xRow = (UCClient.dbPacket)grdResults.Rows[e.RowIndex].Tag;
                if (xRow != null)
                {
                    if (System.Convert.ToString(xRow.get_Value("MoreResults", null)) == "Y")
                    {
                        return;
                    }
                }
                e.Graphics.DrawLine(new Pen(StyleProvider.RowBottomBorderColor, 1), new Point(e.RowBounds.X, e.RowBounds.Y + e.RowBounds.Height - 1),
                new Point(e.RowBounds.Width, e.RowBounds.Y + e.RowBounds.Height - 1));
            }
        }

        // --- Group row detection

        public static bool IsGroup(DataGridView aGrid, int RowIndex)
        {
            // A row is a group when its Tag has a non-empty Open value, Y or N.
            var xRow = (UCClient.dbPacket)aGrid.Rows[RowIndex].Tag;
            bool isGroup = false;
            if (xRow != null)
            {
                if (xRow.get_Value("Open", null) != null && System.Convert.ToString(xRow.get_Value("Open", null)) != "")
                {
                    isGroup = true;
                }
            }
            return isGroup;
        }

        private void grdResults_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Force selected to be under mouse row if the last row was the selected row
            if (grdResults.Rows[e.RowIndex].Cells[7].Value != null && grdResults.Rows[e.RowIndex].Cells[7].Value.ToString() == "1")
            {
                // A "1" in column 7 wins over the stored colour; background and selection colours
                // are set equal so the grid's own selection colour never shows.
                grdResults.Rows[e.RowIndex].DefaultCellStyle.BackColor = StyleProvider.RowSelectedColour;
                grdResults.Rows[e.RowIndex].DefaultCellStyle.SelectionBackColor = StyleProvider.RowSelectedColour;
            }
            else
            {
                // Rows without a stored colour keep their current style.
                if (grdResults.Rows[e.RowIndex].Cells[0].Tag != null)
                {
                    grdResults.Rows[e.RowIndex].DefaultCellStyle.BackColor = (Color)grdResults.Rows[e.RowIndex].Cells[0].Tag;
                    grdResults.Rows[e.RowIndex].DefaultCellStyle.SelectionBackColor = (Color)grdResults.Rows[e.RowIndex].Cells[0].Tag;
                }
            }
        }

        private void Contacts3_Load(object sender, EventArgs e)
        {
            // #2319 Hide row editing icon when not active
            if (ParentForm != null)
            {
                // Hooks focus events only when a parent form exists at load; otherwise hover
                // handlers attach only through SetActive.
                ParentForm.Deactivate += ParentForm_Deactivate;
                ParentForm.Activated += ParentForm_Activated;
            }
            
        }

        public void SetActive(bool IsActive)
        {
            // Lets the host trigger the same attach or detach as the parent form's focus events.
            if (IsActive)
            {
                ParentForm_Activated(null, null);
            }
            else
            {
                ParentForm_Deactivate(null, null);
            }
        }

        private void ParentForm_Activated(object sender, EventArgs e)
        { // Gained Focus, attached cell mouse move behaviour
            try
            {
                // Focus events can arrive after the control is disposed; those are ignored.
                if (this.IsDisposed == true)
                {
                    return;
                }

                // Hover handlers exist only while the form is active; each activation adds them
                // and each deactivation removes one copy.
                this.grdResults.CellMouseMove += new DataGridViewCellMouseEventHandler(grdResults_CellMouseMove);
                this.grdResults.CellMouseLeave += new DataGridViewCellEventHandler(Grid_CellMouseLeave);
                
                // The row under the cursor gets its hover treatment at once instead of waiting for
                // the next mouse move.
                Point mousePoint = this.grdResults.PointToClient(Cursor.Position);
                var info = this.grdResults.HitTest(mousePoint.X, mousePoint.Y);
                if (info.RowIndex != -1)
                {
                    EnterGridItem(info.RowIndex, info.ColumnIndex);
                }
                

            }
            catch (ObjectDisposedException)
            {
                
            }
        }

        private void ParentForm_Deactivate(object sender, EventArgs e)
        {
            try
            {

                if (this.IsDisposed == true)
                {
                    return;
                }

                // #2026 Fix to prevent toast text box to lose focus
                try
                {
                    // Editing ends only when the mouse is outside the control; with the mouse
                    // inside, the current edit stays open.
                    if (!this.ClientRectangle.Contains(this.PointToClient(Control.MousePosition)))
                    {
                        this.grdResults.EndEdit();
                    }
                }
                catch (Exception ex)
                {

                }

                // Hovering has no effect while the form is inactive.
                this.grdResults.CellMouseMove -= new DataGridViewCellMouseEventHandler(grdResults_CellMouseMove);
                this.grdResults.CellMouseLeave -= new DataGridViewCellEventHandler(Grid_CellMouseLeave);
            }
            catch (ObjectDisposedException)
            {

            }
        }

        /// <summary>
        /// Fixes a repaint issue with the full background colour while the group grid is redrawn
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdResults_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Outlines each row in white before the grid paints it.
            e.Graphics.DrawRectangle(Pens.White, e.RowBounds);
        }

        /// <summary>
        /// Makes sure that the image column paints a focused element when moused over
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdResults_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only column 0 cells holding a 32 pixel wide image are drawn here; other cells get
            // default painting because Handled stays false.
            bool performFullInvalidate = false;
            // Handles ignoring the right column too as sometimes it gets hovered over
            if (e.ColumnIndex == 0 && e.RowIndex != -1 && grdResults.Rows[e.RowIndex].Cells[0].Value != null &&
                                ((Image)grdResults.Rows[e.RowIndex].Cells[0].Value).Width == 32)
            {
                // The picture sits 15 pixels in and 6 down; a cell at 0,100 draws it from 15,106
                // to 47,138 with a light gray frame and a translucent white frame one pixel
                // inside.
                var marginToUse = 15;
                var imageStartY = 6;
                var imageBorder = new Rectangle(e.CellBounds.X + marginToUse, e.CellBounds.Y + imageStartY, 32, 32);
                var shadowBorder = new Rectangle(e.CellBounds.X + marginToUse + 1, e.CellBounds.Y + imageStartY + 1, 30, 30);
                
                // Fill background accordingly to alternating colours and current state
                if (grdResults.Rows[e.RowIndex].Cells[7].Value != null && grdResults.Rows[e.RowIndex].Cells[7].Value.ToString() == "1")
                {
                        // Marked rows get the selected colour behind the picture, all others plain
                        // White rather than their alternate colour.
                        e.Graphics.FillRectangle(new SolidBrush(StyleProvider.RowSelectedColour), e.CellBounds);
                }
                else
                {
                    e.Graphics.FillRectangle(Brushes.White, e.CellBounds);
                }

                e.Graphics.DrawImage((Image)grdResults.Rows[e.RowIndex].Cells[0].Value, new Rectangle(e.CellBounds.X + marginToUse, e.CellBounds.Y + imageStartY, 32, 32));
                e.Graphics.DrawRectangle(new Pen(Color.LightGray, 1f), imageBorder);
                e.Graphics.DrawRectangle(new Pen(Color.FromArgb(191, Color.White), 1), shadowBorder);
                performFullInvalidate = true;
            }

            e.Handled = performFullInvalidate;
        }

        private void Grid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            // MonoWinForms.LeftCell decides whether this event counts as leaving the cell; if not,
            // nothing happens.
            if (!MonoWinForms.LeftCell(grdResults, e)) return;
            var xRow = default(UCClient.dbPacket);

            // Its a column header
            if (e.RowIndex < 0)
                return;
            bool performGridEditEnd = false;

            // Mode info for row
            xRow = (UCClient.dbPacket)grdResults.Rows[e.RowIndex].Tag;
            if (xRow == null)
                return;

            // Leaving columns 0 to 2 of a group restores the plain tree icon for its Open state.
            if (e.ColumnIndex <= 2)
            {
                {
                    // Change icon
                    if (System.Convert.ToString(xRow.get_Value("Open", null)) == "Y")
                    {
                        grdResults.Rows[e.RowIndex].Cells[0].Value = UCClientUI.Properties.Resources.TreeOpen;
                        performGridEditEnd = true;
                    }
                    else if (System.Convert.ToString(xRow.get_Value("Open", null)) == "N")
                    {
                        grdResults.Rows[e.RowIndex].Cells[0].Value = UCClientUI.Properties.Resources.TreeClosed;
                        performGridEditEnd = true;
                    }
                }
            }

            // Otherwise any edit started by hovering is closed and the cell deselected, undoing
            // what EnterGridItem did.
            if (e.RowIndex > -1 && !performGridEditEnd)
            {
                grdResults.EndEdit();
                grdResults.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = false;
            }
        }

        /// <summary>
        /// Hover effect for one cell, called from mouse move and on activation;
        /// InvalidOperationException from the grid is swallowed.
        /// </summary>
        private void EnterGridItem(int RowIndex, int ColumnIndex)
        {
            try
            {
                var xRow = default(UCClient.dbPacket);
                // Its a column header
                if (RowIndex < 0)
                    return;
                xRow = (UCClient.dbPacket)grdResults.Rows[RowIndex].Tag;
                if (xRow == null)
                {
                    return; // Column header
                }
                // More Results rows get no hover change here.
                if (System.Convert.ToString(xRow.get_Value("MoreResults", null)) == "Y")
                {
                    return; // Custom row has special mouse over effect
                }
                bool gridHasCellEdit = false;
                // Add icon depending on group
                if (ColumnIndex <= 2 && xRow != null)
                {
                    if (System.Convert.ToString(xRow.get_Value("Open", null)) == "Y")
                    {
                        grdResults.Rows[RowIndex].Cells[0].Value = UCClientUI.Properties.Resources.TreeOpenHi;
                        gridHasCellEdit = true;
                    }
                    else if (System.Convert.ToString(xRow.get_Value("Open", null)) == "N")
                    {
                        grdResults.Rows[RowIndex].Cells[0].Value = UCClientUI.Properties.Resources.TreeClosedHi;
                        gridHasCellEdit = true;
                    }
                }

                // Phone, email and address columns
                // Ignore drop downs
                if ((ColumnIndex == 3 || ColumnIndex == 4 || ColumnIndex == 5) && !gridHasCellEdit)
                {
                    // Telephone, Email and Town cells of contact rows enter edit mode on hover,
                    // but only when the row is fully on screen.
                    bool canUseCellEdit = false;
                    // Only call BeginEdit if row is fully visible otherwise scroll to the cell draws "open textbox" artifacts
                    // at the start of the contacts area
                    if (grdResults.Rows[RowIndex].Displayed == true && UserControlCommon.RowFullyDisplayed(grdResults, RowIndex))
                    {
                        canUseCellEdit = true;
                    }

                    if (canUseCellEdit)
                    {
                        // EditMode is EditProgrammatically, so BeginEdit is the only way into
                        // editing; true selects all cell text, and the horizontal offset is reset
                        // to 0.
                        MonoWinForms.Select(grdResults.Rows[RowIndex].Cells[ColumnIndex]);
                        grdResults.BeginEdit(true);
                        grdResults.HorizontalScrollingOffset = 0;
                    }
                }
            }
            catch (InvalidOperationException)
            {
                // We are outside of the nav allowed areas
                // ignore as this is causing issues with tippings and validation
                // Windows generates this sometimes
            }
        }

        private void grdResults_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            EnterGridItem(e.RowIndex, e.ColumnIndex);
        }

        private void grdResults_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Update the row sizes based on the width changed by hand so text is updated
            if (e.Column.Index == 2)
            {
                // Only the Name column (index 2) triggers this, recomputing the height of every
                // row, group rows included.
                foreach (DataGridViewRow aTableRow in grdResults.Rows)
                {
                    aTableRow.Height = UserControlCommon.GetABRowHeight(aTableRow);
                }
            }
        }
    }
}
