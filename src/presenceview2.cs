/*
 * Shows telephony devices and users as tiles or list rows that are grouped, sorted and paged, with
 * a toolbar of pages and a context menu of call actions. Initialize loads entity collections from
 * the session, or peers from the device. Their Added, Updated and Removed events create and
 * refresh list items, and each item's Tag holds its entity packet. RebuildRows refills the list
 * whenever the page, search text or id filter changes, then GroupAndSort sorts through
 * PresenceComparer and Redraw rebuilds the groups. A shared ring timer flips alternate states so
 * ringing and held tiles flash, and m_NoRedraw silences per-item drawing during bulk loads. Page,
 * sort, group and view settings are saved by SaveConfig and read back by Initialize.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.IO;

using Microsoft.VisualBasic;
using UCClient;
using UCClient.Interfaces;

namespace UCClientUI
{
    /// <summary>
    /// Every list item carries its entity as a dbPacket in Tag, and most handlers below cast Tag
    /// without a null check. Any item added to ListView1 from outside must follow that rule.
    /// Handlers that can be called off the UI thread post themselves back with BeginInvoke before
    /// touching controls.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
    public class PresenceView2 : UserControl
    {
        /// <summary>
        /// Orders list items by the group field first and the sort field second. Sort installs it
        /// as ListViewItemSorter, so WinForms calls Compare for each pair while sorting. Both
        /// fields are read from the dbPacket in each item's Tag.
        /// </summary>
        private class PresenceComparer : System.Collections.IComparer
        {
            /// <summary>
            /// When true, blank sort values are replaced by "ZZZZZZZ" as group values are, so items
            /// with no number fall after numbered ones instead of before them.
            /// </summary>
            private bool m_BAE; // Basic Alphabetic Order for customs
            /// <summary>
            /// Set for LASTSPOKE, which switches Compare to date comparison with the newest entry
            /// first.
            /// </summary>
            private bool m_Date;
            private string m_Group = "";
            private string m_Sort = "";

            /// <summary>
            /// "TEL" in any case becomes "CURRENTTEL", and that exact upper-case text turns on
            /// blank-last ordering. Sort always passes upper-case text, so the check matches.
            /// Example: Sort("", "colShortName") passes "TEL", which gives m_Sort "CURRENTTEL" and
            /// m_BAE true. "LASTSPOKE" in any case selects date order.
            /// </summary>
            public PresenceComparer(string sGroup, string sSort)
            {
                m_BAE = false;
                m_Group = sGroup;
                m_Sort = sSort;
                if (Strings.UCase(m_Sort) == "TEL")
                    m_Sort = "CURRENTTEL";
                if (Strings.UCase(m_Sort) == "LASTSPOKE")
                    m_Date = true;
                if (m_Sort == "CURRENTTEL")
                    m_BAE = true;
            }

            public int Compare(object x, object y)
            {
                // With neither a group nor a sort field, every pair compares equal and the order
                // is left to the sort algorithm.
                if (m_Group.Length == 0 & m_Sort.Length == 0)
                    return 0;

                ListViewItem itmX = (ListViewItem)x;
                ListViewItem itmY = (ListViewItem)y;
                string sX = null;
                string sY = null;

                if (m_Group.Length > 0)
                {
                    // A missing group value reads as "" and then becomes "ZZZZZZZ". Comparing
                    // "Sales" with a blank department gives Compare("Sales", "ZZZZZZZ") < 0, so
                    // blank groups land last. The sort field is consulted only when the two group
                    // values are equal.
                    sX = Convert.ToString(((dbPacket)itmX.Tag).get_Value(m_Group, ""));
                    sY = Convert.ToString(((dbPacket)itmY.Tag).get_Value(m_Group, ""));
                    if (Strings.Len(sX) == 0) sX = "ZZZZZZZ";
                    if (Strings.Len(sY) == 0) sY = "ZZZZZZZ";
                    if (sX != sY)
                        return String.Compare(sX, sY);
                }
                // Missing dates default to the current time. The arguments are passed as (y, x),
                // which reverses the order: if x is Monday and y is Tuesday the result is
                // positive, so x goes after y and later dates come first.
                if (m_Date)
                {
                    DateTime sDate = Convert.ToDateTime(((dbPacket)itmX.Tag).get_Value(m_Sort, DateAndTime.Now));
                    return DateTime.Compare(Convert.ToDateTime(((dbPacket)itmY.Tag).get_Value(m_Sort, DateAndTime.Now)), sDate);
                }
                sX = Convert.ToString(((dbPacket)itmX.Tag).get_Value(m_Sort, ""));
                sY = Convert.ToString(((dbPacket)itmY.Tag).get_Value(m_Sort, ""));
                if (m_BAE)
                {
                    if (Strings.Len(sX) == 0) sX = "ZZZZZZZ";
                    if (Strings.Len(sY) == 0) sY = "ZZZZZZZ";
                }
                // This is a culture-aware text compare, so numbers order as text. "100" sorts
                // before "20" because '1' sorts before '2'.
                return String.Compare(sX, sY);
            }
        }

        /// <summary>
        /// Added to m_AddressOffset in PresenceView_DrawItem. User tiles shift their number text 24
        /// pixels further right to clear the state strip and the photo; device tiles add nothing.
        /// </summary>
        private const int ExtOffset = 0, UserOffset = 24;
        /// <summary>
        /// Starting tile width, minimum width in FitText mode, and the ceiling below which a
        /// measured number width may widen m_NameOffset.
        /// </summary>
        private const int InitialWidth = 60;
        /// <summary>
        /// FitText widens tiles while drawing so names fit. FitAll spreads all items over the
        /// visible height. Manual splits the width into the page's column count. Listview1_Resize
        /// picks the mode from m_Cols.
        /// </summary>
        public enum TileSizeMode : int { FitText, FitAll, Manual }
        public bool ExtendedSupport = true;
        public bool AutoWidth = true;
        /// <summary>
        /// Any value above zero makes RedrawItem record LastState and LastChange. Only the value 2
        /// produces the elapsed-time text in PresenceView_DrawItem.
        /// </summary>
        public int ShowDuration = 2; // 1 - Just last update time, 2- updates every second
        public bool ContextDrag = true; // Default to context sensitive drag and drop of calls
        public TileSizeMode SizeMode = TileSizeMode.FitText;

        /// <summary>
        /// Raised after an item is added or updated outside a bulk load, with the entity id and its
        /// list item.
        /// </summary>
        public event ItemChangedEventHandler ItemChanged;
        /// <summary>
        /// Raised with an action string such as "Message(,Destination=...)" or
        /// "OtherHistory(,Name=...)" and optional values, for the host to carry out.
        /// </summary>
        public event DoActionEventHandler DoAction;
        /// <summary>
        /// Raised by SaveConfig with the configuration packet it has just stored.
        /// </summary>
        public event ConfigurationChangedEventHandler ConfigurationChanged;
        /// <summary>
        /// When true, PictureIndex first tries PNG files named type-state16.png and
        /// type-state32.png, resolved against the current working folder.
        /// </summary>
        public bool CustomImages = false;
        /// <summary>
        /// When true, RedrawActions hides every context menu item except Make call.
        /// </summary>
        public bool ShowDialOnly = false;
        /// <summary>
        /// Gates the context menu on right-click or touch, and the context-sensitive choice when a
        /// connected call is dropped.
        /// </summary>
        public bool ShowActions = false;
        public bool ShowSearch = false;
        public bool ShowUsers = false;
        /// <summary>
        /// In owner-drawn tiles, fills the whole tile with a state colour instead of drawing a
        /// strip or icon, and ResizeTileWidth moves the number text from 21 to 5 pixels.
        /// </summary>
        public bool AlternateDraw = false;
        /// <summary>
        /// Current search text. The Added handlers skip entities that don't match it, and
        /// TextFilter removes rows that no longer match.
        /// </summary>
        private string m_SearchText = "";
        /// <summary>
        /// True when the picture type is OPERATOR or ALL. It turns on owner-drawn tiles and the
        /// AltState blink handling in RingTimer_Tick.
        /// </summary>
        private bool m_OperatorMode = false;
        /// <summary>
        /// Comma-terminated ids of the custom page being shown, for example "12,34,". It is empty
        /// on the two built-in pages.
        /// </summary>
        private string m_PageIds = "";
        /// <summary>
        /// CurrentTel of the item under the cursor during a drag. DragEnter clears it, DragOver
        /// sets it, and DragDrop uses it as the destination.
        /// </summary>
        private string m_DragTarget = "";
        /// <summary>
        /// Tile height in pixels. PresenceView_FontChanged recomputes it from the font.
        /// </summary>
        private int TileHeight = 38;
        /// <summary>
        /// Vertical offset of the second text line inside a tile, recomputed from the font height.
        /// </summary>
        private int m_SecondOffset = 20;
        /// <summary>
        /// CurrentTel of the entity the context menu was last prepared for by RedrawActions.
        /// </summary>
        private string m_ActionTel = "";
        /// <summary>
        /// Comma-terminated ids added through AddPeer. It is the duplicate guard for AddPeer and,
        /// for CUSTOM views, the list that RebuildRows adds again.
        /// </summary>
        private string m_CustomIds = "";
        /// <summary>
        /// Requested tile width used by the Manual size mode.
        /// </summary>
        private int m_TileWidth = 160;
        /// <summary>
        /// Which collection the current page shows: DEVICE for All extensions, USER for All users,
        /// ALL for custom pages. It is set by tsPage_Click and read by RebuildRows and both Updated
        /// handlers.
        /// </summary>
        private string m_EntityType2 = "DEVICE";
        /// <summary>
        /// Equipment id of the local device. RedrawActions enables voice mail transfer only when
        /// the target reports the same id.
        /// </summary>
        private string m_EquipmentId = "";
        /// <summary>
        /// 16-pixel picture cache keyed by picture type and state. m_ImageList2 holds the 32-pixel
        /// versions, and PictureIndex fills both under the same keys.
        /// </summary>
        private ImageList m_ImageList1 = new ImageList();
        private ImageList m_ImageList2 = new ImageList();
        private IDevicePeers withEvents_m_Device;
        /// <summary>
        /// Moves the DeviceEvent subscription from the old device to the new one, so only the
        /// current device's events reach m_Device_DeviceEvent. Setting null just detaches.
        /// </summary>
        private IDevicePeers m_Device
        {
            get { return withEvents_m_Device; }
            set
            {
                if (withEvents_m_Device != null)
                {
                    withEvents_m_Device.DeviceEvent -= m_Device_DeviceEvent;
                }
                withEvents_m_Device = value;
                if (withEvents_m_Device != null)
                {
                    withEvents_m_Device.DeviceEvent += m_Device_DeviceEvent;
                }
            }
        }
        private string m_Group = "";
        private string m_Sort = "colShortName";
        private string m_View = "TILES";
        private string m_Fields = "";
        /// <summary>
        /// The same device object seen through its telephony interface. Calls, transfers, deflects
        /// and pickups go through it.
        /// </summary>
        private IDeviceTelephony m_DeviceT;
        /// <summary>
        /// Set from the device's FirstParty capability. It makes the view keep its configuration in
        /// a local file, load peers from the device instead of session collections, and hide
        /// administration, pickup-held and forward features.
        /// </summary>
        private bool m_FirstParty;
        /// <summary>
        /// Last called number handled by SearchCalled. Together with m_LastDdiId it stops repeated
        /// updates for the same call from switching the page again.
        /// </summary>
        private string m_LastDdi = "";
        private string m_LastDdiId = "";
        /// <summary>
        /// Page button chosen by Initialize, clicked again by DelayedSort and by page removal.
        /// </summary>
        private ToolStripButton tsFirst;
        private dbPacket m_Config = new dbPacket();
        private Entities withEvents_m_Devices;
        /// <summary>
        /// Rewires Added, Removed and Updated from the old collection to the new one.
        /// PresenceView_Disposed sets it to null to detach before disposing.
        /// </summary>
        private Entities m_Devices
        {
            get { return withEvents_m_Devices; }
            set
            {
                if (withEvents_m_Devices != null)
                {
                    withEvents_m_Devices.Added -= Devices_Added;
                    withEvents_m_Devices.Removed -= Devices_Removed;
                    withEvents_m_Devices.Updated -= Devices_Updated;
                }
                withEvents_m_Devices = value;
                if (withEvents_m_Devices != null)
                {
                    withEvents_m_Devices.Added += Devices_Added;
                    withEvents_m_Devices.Removed += Devices_Removed;
                    withEvents_m_Devices.Updated += Devices_Updated;
                }
            }
        }
        private Entities withEvents_m_Users;
        /// <summary>
        /// Same event rewiring as m_Devices, for the users collection loaded when ShowUsers is set.
        /// </summary>
        private Entities m_Users
        {
            get { return withEvents_m_Users; }
            set
            {
                if (withEvents_m_Users != null)
                {
                    withEvents_m_Users.Added -= Users_Added;
                    withEvents_m_Users.Removed -= Users_Removed;
                    withEvents_m_Users.Updated -= Users_Updated;
                }
                withEvents_m_Users = value;
                if (withEvents_m_Users != null)
                {
                    withEvents_m_Users.Added += Users_Added;
                    withEvents_m_Users.Removed += Users_Removed;
                    withEvents_m_Users.Updated += Users_Updated;
                }
            }
        }
        /// <summary>
        /// Entity type after Initialize. EXTENSION and class-type lists become DEVICE, while CUSTOM
        /// means rows come only from AddPeer.
        /// </summary>
        private string m_EntityType;
        /// <summary>
        /// Name of the field whose value selects an item's picture. It is STATE in operator mode.
        /// </summary>
        private string m_PictureSimple;
        /// <summary>
        /// Upper-cased picture type, or in operator mode the list of fields requested from the
        /// server. It also prefixes the picture cache keys.
        /// </summary>
        private string m_PictureType;
        private dbFilter m_Filter;
        private Font m_Font1;
        private Font m_Font1B;
        private Font m_Font1I;
        private Font m_Font2;
        /// <summary>
        /// While true, RedrawItem and RingTimer_Tick return at once, and the Added handlers skip
        /// the page check and ItemChanged. Bulk loads set it and clear it again before the final
        /// GroupAndSort.
        /// </summary>
        private bool m_NoRedraw;
        /// <summary>
        /// Left edge of the number text inside a tile. ResizeTileWidth resets it, and
        /// PresenceView_DrawItem adds the user or extension offset to it.
        /// </summary>
        private int m_AddressOffset = 21;
        /// <summary>
        /// Capabilities packet of the device. RedrawActions reads it without a null check, so the
        /// context menu needs Initialize with a device first.
        /// </summary>
        private dbPacket m_Caps;
        /// <summary>
        /// Column count from the page's Columns value: a positive number fixes the columns, zero
        /// fits to text, and a negative number fits everything in view.
        /// </summary>
        private int m_Cols;
        /// <summary>
        /// Index of the selected page button in Toolbar.Items: 0 is All extensions, 1 is All users,
        /// 2 and above are custom pages. Checks such as m_Page &gt; 1 mean "a custom page is
        /// shown".
        /// </summary>
        private int m_Page;
        /// <summary>
        /// Shared x offset of the name text in tiles. It grows to the widest number measured so
        /// names line up, and resets to 25 when the font changes.
        /// </summary>
        private int m_NameOffset = 25;
        /// <summary>
        /// Events on the control itself are wired before InitializeComponent, and events on child
        /// controls after it, because the child fields are created there. Most context menu items
        /// share tsAction_Click, which dispatches on the item's Tag.
        /// </summary>
        public PresenceView2()
        {
            DragOver += PresenceView_DragOver;
            DragDrop += PresenceView_DragDrop;
            DragEnter += PresenceView_DragEnter;

            FontChanged += PresenceView_FontChanged;
            Disposed += PresenceView_Disposed;
            Load += PresenceView2_Load;

            InitializeComponent();

            Toolbar.ItemAdded += Toolbar_ItemChanged;
            Toolbar.ItemRemoved += Toolbar_ItemChanged;
            Toolbar.Paint += Toolbar_Paint;
            Toolbar.Resize += Toolbar_Resize;

            tsAll.Click += tsPage_Click;
            tsAll.DoubleClick += tsPage_DoubleClick;
            ListView1.DrawItem += PresenceView_DrawItem;
            ListView1.MouseUp += PresenceView_MouseUp;
            ListView1.SelectedIndexChanged += PresenceView_SelectedIndexChanged;
            ListView1.DoubleClick += PresenceView_DoubleClick;
            ListView1.Resize += Listview1_Resize;
            mnuMakeCall.Click += tsAction_Click;
            mnuTransfer.Click += tsAction_Click;
            mnuVM.Click += tsAction_Click;
            mnuHistory.Click += tsAction_Click;
            mnuSendMsg.Click += tsAction_Click;
            mnuSendEmail.Click += tsAction_Click;
            tsProfile.Click += tsAction_Click;
            tsForward.Click += tsAction_Click;
            tsForwardDest.Enter += tsForwardDest_Enter;
            tsForwardDest.GotFocus += tsForwardDest_Enter;
            tsForwardDest.KeyPress += tsForwardDest_KeyPress;
            tsForwardDest.LostFocus += tsForwardDest_LostFocus;
            tsDND.Click += tsAction_Click;
            tsForwardCancel.Click += tsAction_Click;
            mnuRemove.Click += mnuRemove_Click;
            mnuNewPage.Click += mnuNewPage_Click;
            mnuDeflect.Click += tsAction_Click;
            tsEditDetails.Click += tsAction_Click;
            mnuShowMap.Click += tsAction_Click;
            mnuCalendar.Click += tsAction_Click;
            tsAdd.Click += tsButton_Click;
            tsEdit.Click += tsButton_Click;
            tsRemove.Click += tsButton_Click;

            mnuSortShortName.Click += mnuSort_Click;
            mnuSortName.Click += mnuSort_Click;
            mnuGroupDept.Click += mnuGroup_Click;
            mnuGroupEquipment.Click += mnuGroup_Click;
            mnuGroupNone.Click += mnuGroup_Click;
            mnuStyleTiles.Click += mnuView_Click;
            mnuStyleList.Click += mnuView_Click;
            mnuStyleLarge.Click += mnuView_Click;
            mnuStyleSmall.Click += mnuView_Click;

            tsUsers.Click += tsPage_Click;
            tsUsers.DoubleClick += tsPage_DoubleClick;
            tsSearch.Enter += tsSearch_Enter;
            tsSearch.KeyDown += tsSearch_KeyDown;
            tsSearch.Leave += tsSearch_Leave;
            tsSearch.TextChanged += tsSearch_TextChanged;
        }

        /// <summary>
        /// The Style submenu appears only when the command line contains "-beta", matched without
        /// regard to case.
        /// </summary>
        private void PresenceView2_Load(object sender, EventArgs e)
        {
            StyleToolStripMenuItem.Visible = Strings.InStr(Environment.CommandLine, "-beta", CompareMethod.Text) > 0;
        }

        /// <summary>
        /// Casts the one device object to both the peers and the telephony interfaces, so it must
        /// implement both. It reads EquipmentId before the shared Initialize overload runs.
        /// </summary>
        public void Initialize(IDevice _Device, string sEntityType, dbFilter Filter, string sPictureType)
        {
            m_Device = (IDevicePeers)_Device;
            m_DeviceT = (IDeviceTelephony)_Device;
            var Data = (dbPacket)m_Device.GetProperty("Data");
            m_EquipmentId = Convert.ToString(Data.get_Value("EquipmentId"));
            Initialize(sEntityType, Filter, sPictureType);
        }

        /// <summary>
        /// Keeps the list directly under the toolbar when it is shown, and lets it take the full
        /// height when it is hidden.
        /// </summary>
        public bool ToolbarVisible
        {
            get { return Toolbar.Visible; }
            set
            {
                Toolbar.Visible = value;
                if (value)
                {
                    ListView1.Top = Toolbar.Bottom;
                    ListView1.Height = Height - Toolbar.Bottom;
                }
                else
                {
                    ListView1.Top = 0;
                    ListView1.Height = Height;
                }
            }
        }

        /// <summary>
        /// A page flagged All or Users is stored on the fixed button of that name and adds no new
        /// button. Any other page gets a new toolbar button.
        /// </summary>
        public void AddPage(dbPacket xPage)
        {
            if (Common.IsTrue(Convert.ToString(xPage.get_Value("All"))))
            {
                tsAll.Tag = xPage;
                return;
            }

            if (Common.IsTrue(Convert.ToString(xPage.get_Value("Users"))))
            {
                tsUsers.Tag = xPage;
                return;
            }

            ToolStripButton tsb = new ToolStripButton();
            tsb.Text = Convert.ToString(xPage.get_Value("Label"));
            tsb.ToolTipText = tsb.Text;
            tsb.BackColor = Toolbar.BackColor;
            tsb.ImageAlign = ContentAlignment.MiddleLeft;
            // The Tag is cloned under the name "Page", so SaveConfig writes Page sub-packets that
            // Initialize reads back from Pages.
            tsb.Tag = xPage.Clone("Page");
            tsb.DoubleClickEnabled = true;
            // Count - 3 inserts before tsBlank, tsSearch and tsMenu, which stay last. On a fresh
            // toolbar of five items this is index 2, right after tsUsers, so custom pages always
            // have m_Page of 2 or more.
            Toolbar.Items.Insert(Toolbar.Items.Count - 3, tsb);
            Toolbar_Resize(null, null);
            tsb.Click += tsPage_Click;
            tsb.DoubleClick += tsPage_DoubleClick;
        }

        /// <summary>
        /// Posts a full Initialize to the UI thread. In operator mode m_PictureType holds a field
        /// list, so "Operator" is passed to restore the mode.
        /// </summary>
        public void Reinitialize()
        {
            BeginInvoke(new InitializeDev_Delegate(Initialize), m_Device, m_EntityType, m_Filter, m_OperatorMode ? "Operator" : m_PictureType);
        }

        public delegate void InitializeDev_Delegate(IDevice _Device, string sEntityType, dbFilter Filter, string sPictureType);

        /// <summary>
        /// Configures fields, filters and pictures for the entity type, reloads the items, applies
        /// the saved page configuration and selects the first page. It returns early with no
        /// session, and after the setup when the device is still INITIALIZING.
        /// </summary>
        public void Initialize(string sEntityType, dbFilter Filter, string sPictureType)
        {
            string sFields = "";
            if (UCClientUi.gSession == null)
                return;
            // Running the Disposed handler releases the previous collections and resets the
            // picture caches, so Initialize can run again on the same control.
            PresenceView_Disposed(this, new System.EventArgs());
            if (Filter == null)
                Filter = new dbFilter();
            if (Strings.Len(sPictureType) == 0)
                sPictureType = "STATE";

            // Touch mode uses a larger toolbar font and height, and moves the list down to match.
            if (UCClientUi.Touch)
            {
                Toolbar.Font = new Font(Toolbar.Font.FontFamily, 12);
                Toolbar.Height = 29;
                ListView1.Top = Toolbar.Bottom;
                ListView1.Height = Height - ListView1.Top;
                mnuContext.Font = Toolbar.Font;
            }

            Translate();

            if (m_Device != null)
            {
                m_Caps = (dbPacket)m_Device.GetProperty("Capabilities");
                if (m_Caps != null)
                {
                    if (Common.IsTrue(Convert.ToString(m_Caps.get_Value("FirstParty"))))
                        m_FirstParty = true;
                }
            }

            tsAll.Text = UCClientUi.QT("All extensions");
            tsUsers.Text = UCClientUi.QT("All users");
            tsUsers.Visible = ShowUsers & !m_FirstParty;
            tsSearch.Text = UCClientUi.QT("(Enter search text)");
            tsSearch.Visible = ShowSearch;

            // In operator mode the icon is chosen from State, while m_PictureType becomes the list
            // of presence fields to request. Tile view is forced and large images match the tile
            // height.
            m_PictureType = Strings.UCase(sPictureType);
            m_PictureSimple = m_PictureType;
            m_OperatorMode = m_PictureType == "OPERATOR" | m_PictureType == "ALL";
            if (m_OperatorMode)
            {
                m_PictureSimple = "STATE";
                m_PictureType =
                    "State,UserState,Availability,ClassType,AgentState,DirectionState,MessageState,ForwardState,DndState,Location,AbsenceText,ContactState,Hide,Privacy,Photo,EquipmentId";
                ChangeView(View.Tile);
                m_ImageList2.ImageSize = new Size(36, TileHeight);
                m_ImageList2.ColorDepth = ColorDepth.Depth32Bit;
            }
            // Regular, bold and italic fonts are picked by user state when tiles are drawn, and
            // m_Font2 (one point smaller) is used for second lines and counters.
            m_Font1 = new Font(Font, FontStyle.Regular);
            m_Font1B = new Font(Font, FontStyle.Bold);
            m_Font1I = new Font(Font, FontStyle.Italic);
            m_Font2 = new Font(Font.FontFamily, Font.Size - 1);
            ListView1.TileSize = new Size(InitialWidth, TileHeight);
            ListView1.OwnerDraw = m_OperatorMode;

            // Builds the field list for each type. EXTENSION narrows DEVICE to four ClassType
            // values. Any other text is taken as a comma list of class types, so "DE,DP" appends
            // ClassType=DE and ClassType=DP and loads DEVICE. CUSTOM loads nothing here.
            switch (Strings.UCase(sEntityType))
            {
                case "DEVICE":
                    sFields = "Id,ShortName,Name,Department," + m_PictureType;
                    break;
                case "EXTENSION":
                    sFields = "Id,ShortName,Name,Department,Email," + m_PictureType;
                    sEntityType = "DEVICE";
                    Filter.set_Value("ClassType",null,"DE");
                    Filter.Add("ClassType", "DA");
                    Filter.Add("ClassType", "DP");
                    Filter.Add("ClassType", "DV");
                    break;
                case "USER":
                    sFields = "Id,ShortName,Name,Department,CurrentTel,DeskDevice,SecondDevice,MobileDevice,Email," + m_PictureType;
                    break;
                case "CUSTOM":
                    break;
                default:
                {
                    if (sEntityType != null)
                    {
                        var types = sEntityType.Split(',');
                        for (int i1 = 0; i1 <= types.Length - 1; i1++)
                        {
                            string s1 = types[i1];
                            Filter.AppendValues("ClassType=" + s1);
                        }
                    }
                    sEntityType = "DEVICE";
                    break;
                }
            }

            m_Fields = sFields;
            // The picture caches are attached only once PresenceView_Disposed has recreated them
            // with the CUSTOM tag.
            if ((Convert.ToString(m_ImageList1.Tag) ?? "") == "CUSTOM")
            {
                ListView1.SmallImageList = m_ImageList1;
                ListView1.LargeImageList = m_ImageList2;
                ListView1.StateImageList = m_ImageList1;
            }

            m_EntityType = sEntityType;
            m_Filter = Filter;

            // If we're being re-initialized because the Presence session has kicked in
            // then the Presence data will already be stale, so don't bother refreshing the data.
            // The presence will add the accurate current data when the Presence data becomes available.
            // Note that I tried this by waiting for the Device.Ready packet, but then the data source
            // (Call History, Favorites) contents would appear slowly, one at a time.
            if (m_Device != null && m_Device.State == "INITIALIZING")
                return;

            // Items that arrive during the load skip per-item drawing and ItemChanged until
            // m_NoRedraw is cleared before mnuView_Click redraws everything.
            ListView1.BeginUpdate();
            ListView1.Items.Clear();
            m_NoRedraw = true;

            // m_CustomIds is emptied before the ids are added again, otherwise AddPeer's duplicate
            // check would reject every one of them.
            if (Strings.UCase(sEntityType) == "CUSTOM")
            {
                string cp = m_CustomIds;
                m_CustomIds = "";
                foreach (string s in cp.Split(','))
                {
                    if (Strings.Len(s) > 0)
                        AddPeer(s);
                }
            }
            else if ( m_FirstParty | Strings.InStr(Environment.CommandLine, "Demo1", CompareMethod.Text) > 0)
            {
                // Doing Operator Presence On Telset - Moved to AddPeer
            }
            else
            {
                // The extra fields are requested as well, so tile drawing, the context menu and
                // page filtering find them on each entity.
                if (Strings.Len(sFields) == 0)
                    sFields = "All";
                dbFields xFields = new dbFields(sFields);
                xFields.Add("sp_Federation_Domain", "''");
                xFields.Add("AbsenceText", "''");
                xFields.Add("Hide", "''");
                xFields.Add("Mobile", "''");
                xFields.Add("DeskDevice", "''");
                xFields.Add("SecondDevice", "''");
                xFields.Add("MobileDevice", "''");
                xFields.Add("Email", "''");
                xFields.Add("Notes", "''");
                xFields.Add("DDI", "''");
                xFields.Add("DirectionState", "''");
                xFields.Add("ContactState", "''");
                xFields.Add("sp_Equipment_Intersite", "''");
                xFields.Add("sp_Equipment_Name", "''");
                // Assigning the collection through the property subscribes its events, and its
                // Added events fill the list.
                m_Devices = UCClientUi.gSession.dbGetEntities(sEntityType, Filter, xFields, true);

                // Users are loaded only when ShowUsers is set. The same field list is used, with
                // CurrentTel added.
                if (ShowUsers)
                {
                    xFields.Add("CurrentTel", "''");
                    m_Users = UCClientUi.gSession.dbGetEntities("USER", new dbFilter("Disabled", ""), xFields, true);
                }
            }

            // Attaches the shared ring timer, which drives the flashing states and the duration
            // redraws.
            UCClientUi.RingTimer.AttachEvent(RingTimer_Tick);

            // ****** Custom config ****
            if (UCClientUi.gSession.User == null & !m_FirstParty)
            {
            }
            else
            {
                // Removes custom page buttons, meaning tagged items other than tsAll and tsUsers,
                // before the saved pages are added again. The index steps back after each removal
                // so the item that slides into that slot is still checked.
                ToolStripItem tsCustom = null;
                for (int i1 = 0; i1 <= Toolbar.Items.Count - 1; i1++)
                {
                    if (i1 > Toolbar.Items.Count - 1)
                        break;
                    tsCustom = Toolbar.Items[i1];
                    if ((tsCustom != tsAll) & (tsCustom != tsUsers))
                    {
                        if (tsCustom.Tag != null)
                        {
                            Toolbar.Items.RemoveAt(i1);
                            i1 = i1 - 1;
                        }
                    }
                }

                // First-party devices keep their settings in OperatorPresence.xml under the
                // application data folder. A missing file gives an empty string to StringToPacket.
                if (m_FirstParty)
                {
                    string sPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\" + Common.gAppName;
                    sPath += "\\OperatorPresence.xml";
                    string sData = "";
                    if (System.IO.File.Exists(sPath))
                    {
                        sData = Microsoft.VisualBasic.FileIO.FileSystem.ReadAllText(sPath);
                    }
                    m_Config = UCDatabase.StringToPacket(sData);
                }
                else
                {
                    // Otherwise the settings come from the user's EXTRADATA record of type
                    // OPERATORPRESENCE, the same filter SaveConfig writes to.
                    dbResult r = UCClientUi.gSession.dbGet("EXTRADATA", new dbFilter("EntityId=" + UCClientUi.gSession.User.Id + ",EntityType=US,Type=OPERATORPRESENCE"));
                    m_Config = r.FirstEntity.Clone("Configuration");
                }
                // The defaults are tile view, sort by CurrentTel and group by Department.
                m_View = Convert.ToString(m_Config.get_Value("View", "TILES"));
                m_Sort = Convert.ToString(m_Config.get_Value("Sort", "CurrentTel"));
                m_Group = Convert.ToString(m_Config.get_Value("Group", "Department"));
                foreach (dbPacket xPage in m_Config.get_SubPacket("Pages").get_SubPackets("Page"))
                    AddPage(xPage);
            }

            // ------- Fields and Columns ---------
            m_NoRedraw = false;
            // Called with a null sender, the handler applies m_View without saving the
            // configuration.
            mnuView_Click(null, null);

            ListView1.EndUpdate();
            // The first page is All extensions, or All users when that button is shown.
            tsFirst = tsAll;
            if (ShowUsers & !m_FirstParty)
                tsFirst = tsUsers;
            tsPage_Click(tsFirst, null);

            // Device might not have tied in CurrentTel yet, so sort a little later
            System.Threading.ThreadPool.QueueUserWorkItem(DelayedSort);
        }

        /// <summary>
        /// Runs on a pool thread: it waits two seconds, then posts a page click to the UI thread,
        /// which rebuilds and resorts the list. An InvalidOperationException from BeginInvoke,
        /// raised when the control has no handle, is ignored.
        /// </summary>
        public void DelayedSort(object state)
        {
            System.Threading.Thread.Sleep(2000);
            try
            {
                BeginInvoke(new EventHandler(tsPage_Click), tsFirst, null);
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// Assigning null stores an empty packet, so readers never see null.
        /// </summary>
        private dbPacket Configuration
        {
            get { return m_Config; }
            set
            {
                m_Config = value;
                if (m_Config == null)
                    m_Config = new dbPacket();
            }
        }

        public ListView ListView
        {
            get { 
                return ListView1; 
            }
        }

        /// <summary>
        /// Adds one entity as a row, on the UI thread. It drops entities that fail the search,
        /// hidden entities, and live additions while a custom page is shown.
        /// </summary>
        private void Devices_Added(string sEntityId, dbPacket Entity)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new UCClientUi.Delegate_Added(Devices_Added), sEntityId, Entity);
                return;
            }

            // The search matches "CurrentTel  Name" without regard to case, checked before
            // CurrentTel is replaced with ShortName.
            if (Strings.Len(m_SearchText) > 0)
            {
                if (Strings.InStr(Convert.ToString(Entity.get_Value("CurrentTel")) + "  " + Convert.ToString(Entity.get_Value("Name")), m_SearchText, CompareMethod.Text) == 0)
                    return;
            }

            // Live additions appear only on the two built-in pages. During a bulk load the page
            // check is skipped, because RebuildRows has already filtered by page id.
            if (m_NoRedraw == false)
            {
                if (m_Page > 1)
                    return;
            }
            ListViewItem itmx2 = new ListViewItem();
            if (Common.IsTrue(Convert.ToString(Entity.get_Value("Hide"))))
            {
                return;
            }
            // Type and CurrentTel are written into the entity packet itself, which
            // PresenceView_DrawItem, RedrawActions and PresenceComparer all read.
            Entity.set_Value("Type", null, m_EntityType);
            Entity.set_Value("CurrentTel", null, Entity.get_Value("ShortName"));
            itmx2.Tag = Entity;
            itmx2.Text = Convert.ToString(Entity.get_Value("CurrentTel")) + "  " + Convert.ToString(Entity.get_Value("Name"));

            // Sub-items are padded to the column count so RedrawItem can set each column's text in
            // Details view.
            for (int j = 1; j <= ListView1.Columns.Count - 1; j++)
                itmx2.SubItems.Add("");
            RedrawItem(itmx2);
            ListView1.Items.AddRange(new[] { itmx2 });
            // Bulk loads stop here, so ItemChanged is raised only for live additions.
            if (m_NoRedraw == true)
                return;

            if (ItemChanged != null)
                ItemChanged(Entity.Id, itmx2);
        }

        /// <summary>
        /// Removes the first row whose entity id matches, and returns right after so the loop never
        /// continues over the changed collection.
        /// </summary>
        private void Devices_Removed(string sEntityId)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new UCClientUi.Delegate_Removed(this.Devices_Removed), sEntityId);
                return;
            }

            foreach (ListViewItem itm2 in ListView1.Items)
            {
                if (((dbPacket)itm2.Tag).Id == sEntityId)
                {
                    ListView1.Items.Remove(itm2);
                    return;
                }
            }
        }

        /// <summary>
        /// Same flow as Devices_Added, except that the search matches the name only and Type is set
        /// to USER. The row text is left for RedrawItem.
        /// </summary>
        private void Users_Added(string sEntityId, dbPacket Entity)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new UCClientUi.Delegate_Added(Users_Added), sEntityId, Entity);
                return;
            }

            if (Strings.Len(m_SearchText) > 0)
            {
                if (Strings.InStr(Convert.ToString(Entity.get_Value("Name")), m_SearchText, CompareMethod.Text) == 0)
                    return;
            }

            if (m_NoRedraw == false)
            {
                if (m_Page > 1)
                    return;
            }

            int i = 0;

            ListViewItem itmx2 = new ListViewItem();
            if (Common.IsTrue(Convert.ToString(Entity.get_Value("Hide"))))
            {
                return;
            }
            Entity.set_Value("Type", null, "USER");
            itmx2.Tag = Entity;
            for (i = 1; i <= ListView1.Columns.Count - 1; i++)
                itmx2.SubItems.Add("");
            RedrawItem(itmx2);
            ListView1.Items.AddRange(new[] { itmx2 });
            if (m_NoRedraw == true)
                return;

            if (ItemChanged != null)
                ItemChanged(Entity.Id, itmx2);
        }

        private void Users_Removed(string sEntityId)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new UCClientUi.Delegate_Removed(this.Users_Removed), sEntityId);
                return;
            }

            foreach (ListViewItem itm2 in ListView1.Items)
            {
                if (((dbPacket)itm2.Tag).Id == sEntityId)
                {
                    ListView1.Items.Remove(itm2);
                    return;
                }
            }
        }

        /// <summary>
        /// Merges the incoming values into every row with the same id and redraws each one. Unlike
        /// the Updated handlers, it keeps the existing packet.
        /// </summary>
        public void UpdateItem(dbPacket xItem)
        {
            foreach (ListViewItem iItem in ListView1.Items)
            {
                if (((dbPacket)iItem.Tag).Id == xItem.Id)
                {
                    ((dbPacket)iItem.Tag).Merge(xItem, false);
                    RedrawItem(iItem);
                }
            }
        }

        /// <summary>
        /// Refreshes the row of an updated device, on the UI thread. It removes the row when the
        /// entity becomes hidden, resorts when a group or sort field changed, and adds entities not
        /// yet shown.
        /// </summary>
        private void Devices_Updated(string sEntityId, dbPacket Entity, string sChanges)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new UCClientUi.Delegate_ListUpdated(this.Devices_Updated), sEntityId, Entity, sChanges);
                return;
            }

            Entity.set_Value("CurrentTel", null, Entity.get_Value("ShortName"));
            foreach (ListViewItem itmx in ListView1.Items)
            {
                if (((dbPacket)itmx.Tag).Id == sEntityId)
                {
                    if (Common.IsTrue(Convert.ToString(Entity.get_Value("Hide"))))
                    {
                        ListView1.Items.Remove(itmx);
                        return;
                    }

                    // Clearing AltState makes the next ring tick see a difference and repaint the
                    // tile in its new state.
                    Entity.set_Value("AltState", null, "");
                    // The row's Tag is replaced with the incoming packet, so values kept only on
                    // the old packet are no longer on the row.
                    itmx.Tag = (dbPacket)Entity;
                    RedrawItem(itmx);
                    // Resorts only when the list of changed fields contains the group or sort name
                    // as a case-sensitive substring. Otherwise only this item is redrawn.
                    if (Strings.Len(m_Group) > 0 & Strings.InStr(sChanges, m_Group, CompareMethod.Binary) > 0 | Strings.Len(m_Sort) > 0 & Strings.InStr(sChanges, m_Sort, CompareMethod.Binary) > 0)
                        GroupAndSort(m_Group, m_Sort);

                    if (ItemChanged != null)
                        ItemChanged(sEntityId, itmx);
                    return;
                }
            }

            // If not in our collection, maybe we're Call History filtered to User
            if (m_EntityType2 == "USER")
                return;
            // An unknown entity is added as new. AddPeer's first Peer_Updated call relies on this
            // to create the row.
            Devices_Added(sEntityId, Entity);
        }

        /// <summary>
        /// Like Devices_Updated, but the existing packet stays in Tag and is redrawn as it is.
        /// Unknown users are added unless the All extensions page is shown.
        /// </summary>
        private void Users_Updated(string sEntityId, dbPacket Entity, string sChanges)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new UCClientUi.Delegate_ListUpdated(this.Users_Updated), sEntityId, Entity, sChanges);
                return;
            }

            foreach (ListViewItem itmx in ListView1.Items)
            {
                if (((dbPacket)itmx.Tag).Id == sEntityId)
                {
                    if (Common.IsTrue(Convert.ToString(Entity.get_Value("Hide"))))
                    {
                        ListView1.Items.Remove(itmx);
                        return;
                    }

                    RedrawItem(itmx);
                    if (Strings.Len(m_Group) > 0 & Strings.InStr(sChanges, m_Group, CompareMethod.Binary) > 0 | Strings.Len(m_Sort) > 0 & Strings.InStr(sChanges, m_Sort, CompareMethod.Binary) > 0)
                        GroupAndSort(m_Group, m_Sort);

                    if (ItemChanged != null)
                        ItemChanged(sEntityId, itmx);

                    return;
                }
            }

            // If not in our collection, maybe we're Call History filtered to Devices
            if (m_EntityType2 == "DEVICE")
                return;
            Users_Added(sEntityId, Entity);
        }

        private delegate void Delegate_RingTimer_Tick(int Quarter);

        /// <summary>
        /// Called by the shared ring timer with a quarter number from 0 to 3. It swaps the pictures
        /// of ringing and held items, and in operator tile view records the blink phase in AltState
        /// for PresenceView_DrawItem.
        /// </summary>
        private void RingTimer_Tick(int Quarter)
        {
            if (m_NoRedraw == true)
                return;
            if (this.InvokeRequired)
            {
                BeginInvoke(new Delegate_RingTimer_Tick(RingTimer_Tick), Quarter);
                return;
            }

            string sAltState = null;
            dbPacket xItem = null;
            int iCounter = 0;

            foreach (ListViewItem itm2 in ListView1.Items)
            {
                iCounter += 1;
                // Only the first 250 items are refreshed on each tick.
                if (iCounter > 250)
                    return;

                if (itm2.Tag != null)
                {
                    xItem = (dbPacket)itm2.Tag;
                    sAltState = "";
                    sAltState = Convert.ToString(xItem.get_Value("State"));

                    // A ringing item shows its ringing picture on quarter 0 and the alternate
                    // picture on quarter 2, so it blinks once per cycle. On quarters 1 and 3
                    // sAltState stays RINGING.
                    if (sAltState == "RINGING")
                    {
                        switch (Quarter)
                        {
                            case 0:
                                sAltState = "RINGING";
                                itm2.ImageIndex = PictureIndex(xItem, sAltState);
                                break;
                            case 2:
                                sAltState = "ALTERNATE";
                                itm2.ImageIndex = PictureIndex(xItem, sAltState);
                                break;
                        }
                    }

                    // A held item alternates every quarter: HELD on 0 and 2, ALTERNATE on 1 and 3,
                    // so it blinks twice as fast as ringing.
                    if (sAltState == "HELD")
                    {
                        switch (Quarter)
                        {
                            case 0:
                            case 2:
                                sAltState = "HELD";
                                itm2.ImageIndex = PictureIndex(xItem, sAltState);
                                break;
                            case 1:
                            case 3:
                                sAltState = "ALTERNATE";
                                itm2.ImageIndex = PictureIndex(xItem, sAltState);
                                break;
                        }
                    }

                    // A tile is repainted only when its phase changes, plus once per cycle on
                    // quarter 0 for active states so the elapsed-time counter advances.
                    if (m_OperatorMode & ListView1.View == View.Tile)
                    {
                        // See the custom renderer below
                        if (Convert.ToString(xItem.get_Value("AltState")) != sAltState)
                        {
                            xItem.set_Value("AltState", null, sAltState);
                            ListView1.Invalidate(itm2.Bounds);
                        }
                        else if (Quarter == 0 && !(sAltState == "ONHOOK" || sAltState == "OFFLINE" || sAltState == "UNKNOWN"))
                        {
                            ListView1.Invalidate(itm2.Bounds);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds every item's group and text under one BeginUpdate, then repaints the whole
        /// list.
        /// </summary>
        public void Redraw()
        {
            if (m_NoRedraw == true)
                return;
            // The items are put in the new groups without a layout in between: Mono's list lays
            // its items out as each one moves, and fails while others still hold a cleared group.
            ListView1.BeginUpdate();
            ListView1.Groups.Clear();
            foreach (ListViewItem itmx in ListView1.Items)
                RedrawItem(itmx);
            ListView1.EndUpdate();
            ListView1.Invalidate();
        }

        /// <summary>
        /// Puts one item in its group, sets its text for the current view, and records state
        /// changes for the duration counter. It does nothing while m_NoRedraw is set.
        /// </summary>
        private void RedrawItem(ListViewItem itm)
        {
            if (m_NoRedraw == true)
                return;

            dbPacket xItem = (dbPacket)itm.Tag;
            ListViewGroup grpHeader = null;
            string sHeader = "";
            string sId = null;
            bool bLocal = false;

            // Group key and header come from the group field. A blank value gets the key "zzz"
            // and, for Department or Site, a "(No ...)" header, so all blanks share one group.
            if (Strings.Len(m_Group) > 0)
            {
                sHeader = Convert.ToString(xItem.get_Value(m_Group, ""));
                sId = sHeader;
                if (Strings.Len(sHeader) == 0)
                {
                    if (Strings.UCase(m_Group) == "DEPARTMENT")
                        sHeader = UCClientUi.QT("(No department)");
                    if (Strings.UCase(m_Group) == "SITE")
                        sHeader = UCClientUi.QT("(No site)");
                    sId = "zzz";
                }
                switch (Strings.UCase(m_Group))
                {
                    // State-type groups are marked local so their header is shown in proper case
                    // and translated.
                    case "STATE":
                    case "AVAILABILITY":
                    case "USERSTATE":
                    case "AGENTSTATE":
                    case "DNDSTATE":
                    case "FORWARDSTATE":
                    case "MESSAGESTATE":
                        bLocal = true;
                        break;
                    // Direction codes become words: "N" Internal, "O" Outbound, "I" Inbound. Other
                    // values are left as they are.
                    case "DIRECTIONSTATE":
                        bLocal = true;
                        switch (sHeader)
                        {
                            case "N":
                                sHeader = "Internal";
                                break;
                            case "O":
                                sHeader = "Outbound";
                                break;
                            case "I":
                                sHeader = "Inbound";
                                break;
                        }
                        break;
                }
                // Groups are looked up by key and created only when the list shows groups.
                // Otherwise grpHeader stays null and the item has no group.
                grpHeader = ListView1.Groups[sId];
                if ((grpHeader == null & ListView1.ShowGroups))
                {
                    if (bLocal)
                        grpHeader = new ListViewGroup(sId, UCClientUi.QT(Common.Proper(sHeader)));
                    else
                        grpHeader = new ListViewGroup(sId, sHeader);
                    ListView1.Groups.Add(grpHeader);
                }
            }

            // Row text is "CurrentTel  Name" with two spaces. It is assigned only when it differs,
            // and TextFilter searches the same text.
            string sTel = Convert.ToString(xItem.get_Value("CurrentTel")) + "  " + Convert.ToString(xItem.get_Value("Name"));
            if ((itm.Text != sTel))
                itm.Text = sTel;

            // Each Details column takes its field name from the column header's Tag. Column 0
            // shows CurrentTel.
            if (ListView1.View == View.Details)
            {
                for (int i = 1; i <= ListView1.Columns.Count - 1; i++)
                    itm.SubItems[i].Text = Convert.ToString(xItem.get_Value(Convert.ToString(ListView1.Columns[i].Tag) ?? ""));
                itm.SubItems[0].Text = Convert.ToString(xItem.get_Value("CurrentTel"));
            }
            else if (ListView1.View == View.Tile)
            {
                // Tiles are repainted by invalidating the item's bounds. An exception from reading
                // Bounds is ignored.
                try
                {
                    ListView1.Invalidate(itm.Bounds);
                }
                catch (Exception)
                {
                    // Can Gradually redraw down
                }

                // The "@@@" default makes a missing LastState differ from any State, so LastChange
                // is stamped the first time an item is drawn and then on each state change.
                if (ShowDuration > 0 & Convert.ToString(xItem.get_Value("State")) != Convert.ToString(xItem.get_Value("LastState", "@@@")))
                {
                    xItem.set_Value("LastState", null, xItem.get_Value("State"));
                    xItem.set_Value("LastChange", null, DateAndTime.Now);
                }
            }
            else
                itm.ImageIndex = PictureIndex((dbPacket)itm.Tag);

            // The entity's Notes become the item tooltip. PresenceView_DrawItem also draws a note
            // icon when they are present.
            itm.ToolTipText = Convert.ToString(xItem.get_Value("Notes"));
            itm.Group = grpHeader;
        }

        /// <summary>
        /// Returns the index of the picture for an item's state, creating and caching it on first
        /// use. Example key: picture type "STATE" and a blank state give "STATE:(blank)".
        /// </summary>
        internal int PictureIndex(dbPacket xItem, string sState = "")
        {
            string sType, sKey;
            Bitmap xBmp = null, xBmp2 = null;
            if (Strings.Len(sState) == 0)
                sState = Convert.ToString(xItem.get_Value(m_PictureSimple));
            sKey = m_PictureType + ":" + (Strings.Len(sState) == 0 ? "(blank)" : sState);
            if (m_ImageList1.Images.ContainsKey(sKey))
                return m_ImageList1.Images.IndexOfKey(sKey);

            // In STATE mode the picture family is the entity's Type, such as DEVICE or USER.
            // Otherwise it is the picture type itself.
            sType = Convert.ToString((m_PictureSimple == "STATE" ? xItem.get_Value("Type") : m_PictureType));
            if ((CustomImages && File.Exists(sType + "-" + sState + "16.png")))
                xBmp = (Bitmap)Image.FromFile(sType + "-" + sState + "16.png");
            if ((CustomImages && File.Exists(sType + "-" + sState + "32.png")))
                xBmp2 = (Bitmap)Image.FromFile(sType + "-" + sState + "32.png");
            // The fallbacks run in order: custom file, entity picture from UCClientUi, then the
            // blank resource. The large slot reuses the small bitmap when no 32-pixel picture
            // exists.
            if (xBmp == null)
                xBmp = (Bitmap)UCClientUi.EntityPicture(sType, sState);
            if (xBmp2 == null)
                xBmp2 = (Bitmap)UCClientUi.EntityPicture(sType, sState, 32);
            if (xBmp == null)
                xBmp = (Bitmap)Resources.resBlank;
            if (xBmp2 == null)
                xBmp2 = xBmp;
            // Both lists get an image under the same key on each call, so an index from the small
            // list also selects the matching large image.
            m_ImageList1.Images.Add(sKey, xBmp);
            m_ImageList2.Images.Add(sKey, xBmp2);
            return m_ImageList1.Images.IndexOfKey(sKey);
        }

        /// <summary>
        /// Releases the entity collections and detaches their events. It also runs from Initialize
        /// to reset state before a reload.
        /// </summary>
        private void PresenceView_Disposed(object sender, System.EventArgs e)
        {
            if (m_Devices != null)
                m_Devices.Dispose();
            if (m_Users != null)
                m_Users.Dispose();
            m_Devices = null;
            m_Users = null;

            // A cache is recreated when it is empty or already tagged CUSTOM, so every Initialize
            // after the first starts with empty caches and pictures are built again.
            if (m_ImageList1.Images.Count == 0 || (Convert.ToString(m_ImageList1.Tag) ?? "") == "CUSTOM")
            {
                // In case it is disposed the element has to be re-created
                m_ImageList1 = new ImageList();
                m_ImageList1.Tag = "CUSTOM";
                m_ImageList1.ImageSize = new Size(16, 16);
                m_ImageList1.ColorDepth = ColorDepth.Depth32Bit;
            }

            if (m_ImageList2.Images.Count == 0 || (Convert.ToString(m_ImageList2.Tag) ?? "") == "CUSTOM")
            {
                // In case it is disposed the element has to be re-created
                m_ImageList2 = new ImageList();
                m_ImageList2.Tag = "CUSTOM";
                m_ImageList2.ImageSize = new Size(32, 32);
                m_ImageList2.ColorDepth = ColorDepth.Depth32Bit;
            }
        }

        /// <summary>
        /// Normalises the sort name and installs a new PresenceComparer. Example: "colShortName"
        /// loses "col", becomes "SHORTNAME", then "TEL". The comparer maps that to CURRENTTEL with
        /// blanks last.
        /// </summary>
        public void Sort(string sGroup, string sSort)
        {
            if (Strings.UCase(Strings.Left(sSort, 3)) == "COL")
                sSort = Strings.Mid(sSort, 4);
            sSort = Strings.UCase(sSort);
            if (sSort == "SHORTNAME")
                sSort = "TEL";
            if (sSort == "CURRENTTEL")
                sSort = "TEL";
            ListView1.Sorting = SortOrder.Ascending;
            ListView1.ListViewItemSorter = new PresenceComparer(sGroup, sSort);
            ListView1.Sort();
        }

        /// <summary>
        /// Applies the session's right-to-left setting and translates the column headers and both
        /// menus.
        /// </summary>
        public void Translate()
        {
            Toolbar.RightToLeft = UCClientUi.gTranslate.RightToLeft;
            ListView1.RightToLeft = UCClientUi.gTranslate.RightToLeft;
            ListView1.RightToLeftLayout = Convert.ToBoolean(UCClientUi.gTranslate.RightToLeft);
            for (int i = 0; i <= ListView1.Columns.Count - 1; i++)
                ListView1.Columns[i].Text = UCClientUi.gTranslate.Translate(ListView1.Columns[i].Text);
            UCClientUi.gTranslate.TranslateControl(mnuContext);
            UCClientUi.gTranslate.TranslateComponent(tsMenu);
        }

        /// <summary>
        /// Origin point converted to screen coordinates during DragOver, to turn the screen
        /// position of a drag into list coordinates.
        /// </summary>
        private System.Drawing.Point static_PresenceView_DragOver_pt = new System.Drawing.Point(0, 0);
        /// <summary>
        /// Clears the drop target at the start of each drag, so a drop that never passes over an
        /// item has no destination.
        /// </summary>
        private void PresenceView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            m_DragTarget = "";
        }

        /// <summary>
        /// Acts on a dropped dbPacket according to its State: RINGING is deflected, HELD or
        /// HELDXFER is blind-transferred, and CONNECTED depends on ContextDrag and ShowActions. The
        /// packet's Id and m_DragTarget are passed to the telephony call.
        /// </summary>
        private void PresenceView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(dbPacket)))
            {
                dbPacket xEntity = (dbPacket)e.Data.GetData(typeof(dbPacket));
                if (xEntity != null && Strings.Len(xEntity.Id) > 0)
                {
                    switch (Convert.ToString(xEntity.get_Value("State")))
                    {
                        case "RINGING":
                            m_DeviceT.Deflect(xEntity.Id, m_DragTarget);
                            break;
                        case "CONNECTED":
                            // With ContextDrag and ShowActions, RedrawActions in transfer mode
                            // decides the outcome. If only Make call is enabled, a transfer is set
                            // up; if only Transfer is enabled, a blind transfer is made; otherwise
                            // the menu opens under the item. ContextDrag without ShowActions does
                            // nothing.
                            if (ContextDrag)
                            {
                                if (ShowActions)
                                {
                                    System.Drawing.Point pt = new System.Drawing.Point(0, 0);
                                    // Drag coordinates are in screen space, so the list's screen
                                    // origin is subtracted before the hit test.
                                    ListViewItem itm = ListView1.GetItemAt(e.X - ListView1.PointToScreen(pt).X, e.Y - ListView1.PointToScreen(pt).Y);
                                    if (itm == null)
                                        return;

                                    mnuContext.Tag = itm.Tag;
                                    RedrawActions(m_Device.State, (dbPacket)itm.Tag, true);
                                    if ((mnuMakeCall.Enabled && !mnuTransfer.Enabled))
                                    {
                                        m_DeviceT.SetupTransfer(xEntity.Id, m_DragTarget);
                                    }
                                    else if ((!mnuMakeCall.Enabled && mnuTransfer.Enabled))
                                    {
                                        m_DeviceT.TransferBlind(xEntity.Id, m_DragTarget);
                                    }
                                    else
                                    {
                                        System.Drawing.Point p = itm.Position;
                                        System.Drawing.Rectangle iRect = ListView1.GetItemRect(itm.Index);
                                        p = new System.Drawing.Point(iRect.Left, iRect.Bottom);
                                        p.Y += ListView1.Top;
                                        mnuContext.Show(this, p, ToolStripDropDownDirection.BelowRight);
                                    }
                                }
                            }
                            else
                            {
                                m_DeviceT.TransferBlind(xEntity.Id, m_DragTarget);
                            }
                            break;
                        case "HELD":
                        case "HELDXFER":
                            m_DeviceT.TransferBlind(xEntity.Id, m_DragTarget);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Accepts only dbPacket data dropped over an item. The effect is reset to None first, so
        /// empty areas and untagged items refuse the drop.
        /// </summary>
        private void PresenceView_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(typeof(dbPacket)))
                return;
            ListViewItem item = ListView1.GetItemAt(e.X - ListView1.PointToScreen(static_PresenceView_DragOver_pt).X,
                e.Y - ListView1.PointToScreen(static_PresenceView_DragOver_pt).Y);
            e.Effect = DragDropEffects.None;
            if (item == null)
                return;
            dbPacket xEntity = (dbPacket)item.Tag;
            if (xEntity == null)
                return;

            m_DragTarget = Convert.ToString(xEntity.get_Value("CurrentTel"));
            e.Effect = DragDropEffects.Move;
        }

        public delegate void Delegate_SearchCalled(string ConnId, string sCalled);
        /// <summary>
        /// Selects the first page whose DDI equals the called number of an answered call.
        /// </summary>
        public void SearchCalled(string ConnId, string sCalled)
        {
            // Called by Pres

            if (Strings.Len(sCalled) == 0)
                return;
            // The repeat check runs before the thread switch, so a duplicate call from any thread
            // returns at once.
            if (sCalled == m_LastDdi && ConnId == m_LastDdiId)
                return;
            if (this.InvokeRequired)
            {
                BeginInvoke(new Delegate_SearchCalled(SearchCalled), ConnId, sCalled);
                return;
            }

            m_LastDdi = sCalled;
            m_LastDdiId = ConnId;
            // Only tagged toolbar items are checked, which includes tsAll and tsUsers once they
            // hold page settings.
            foreach (ToolStripItem itm in Toolbar.Items)
            {
                if (itm.Tag != null)
                {
                    if (Convert.ToString(((dbPacket)itm.Tag).get_Value("DDI")) == sCalled)
                    {
                        tsPage_Click(itm, null);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The suggestion methods read the first selected row. With no selection or an invalid
        /// entity they return an empty string, or null for the peer.
        /// </summary>
        public string GetSuggestionText(string sStart)
        {
            var view = ListView1;
            if (view.SelectedItems.Count == 0)
                return "";
            dbPacket xEntity = (dbPacket)view.SelectedItems[0].Tag;
            if (xEntity == null || !xEntity.Valid())
                return "";
            return Convert.ToString(xEntity.get_Value("Name"));
        }

        public dbPacket GetSuggestionPeer()
        {
            var view = ListView1;
            if (view.SelectedItems.Count == 0)
                return null;
            return ((dbPacket)view.SelectedItems[0].Tag);
        }

        public string GetSuggestionTel()
        {
            var view = ListView1;
            if (view.SelectedItems.Count == 0)
                return "";
            dbPacket xEntity = (dbPacket)view.SelectedItems[0].Tag;
            if (xEntity == null || !xEntity.Valid())
                return "";
            return Convert.ToString(xEntity.get_Value("CurrentTel"));
        }

        /// <summary>
        /// Moves the list selection by sending the arrow key to the list window as a key-down and
        /// key-up pair. The key-up lParam sets the previous-state and transition bits, as WM_KEYUP
        /// expects.
        /// </summary>
        public void MoveUpDown(ushort kUpDown, System.Windows.Forms.KeyEventArgs e)
        {
            const int WM_KEYDOWN = 0x100;
            const int WM_KEYUP = 0x101;
            var view = ListView1;
            int lngLastIndex = 0;

            // Select item directly below the current selected item.
            Win32.SendMessage((int)view.Handle, WM_KEYDOWN, Convert.ToUInt16(kUpDown), lngLastIndex);
            Win32.SendMessage((int)view.Handle, WM_KEYUP, Convert.ToUInt16(kUpDown), unchecked((int)0xC0000000) + lngLastIndex);

            // If the key left several rows selected, the key is sent once more, and then only the
            // first selected row is kept.
            if (view.SelectedItems.Count > 1)
            {
                Win32.SendMessage((int)view.Handle, WM_KEYDOWN, Convert.ToUInt16(kUpDown), lngLastIndex);
                Win32.SendMessage((int)view.Handle, WM_KEYUP, kUpDown, unchecked((int)0xC0000000) + lngLastIndex);
            }
            if (view.SelectedItems.Count > 1)
            {
                bool select = true;
                foreach (ListViewItem o in view.SelectedItems)
                {
                    o.Selected = select;
                    select = false;
                }
            }
        }

        /// <summary>
        /// Fills this view with the master view's entities whose field matches the list. m_NoRedraw
        /// stays set throughout, so no drawing or ItemChanged happens until the caller redraws.
        /// </summary>
        public void CopyItems(PresenceView2 MasterView, string sType, string sList)
        {
            dbPacket xPeers = MasterView.GetFilteredList(sType, sList);
            m_CustomIds = "";
            m_NoRedraw = true;
            foreach (dbPacket p in xPeers.SubPackets)
                Devices_Added(p.Id, p);
            m_NoRedraw = false;
        }

        /// <summary>
        /// Collects clones of the entities whose sType field equals one whole entry of the comma
        /// list, compared without regard to case. Example: "Sales,Support" becomes
        /// ",Sales,Support,", which contains ",Sales," but not ",Sale,".
        /// </summary>
        public dbPacket GetFilteredList(string sType, string sList)
        {
            dbPacket xList = new dbPacket("List");
            dbPacket xEntity = null;

            sList = "," + sList + ",";
            // Without a device collection the current rows are searched instead. Loaded users are
            // always searched as well.
            if (m_Devices == null)
            {
                foreach (ListViewItem itm in ListView1.Items)
                {
                    xEntity = (dbPacket)itm.Tag;
                    if (Convert.ToBoolean(Strings.InStr(sList, "," + Convert.ToString(xEntity.get_Value(sType)) + ",", CompareMethod.Text)))
                        xList.Append(xEntity.Clone(""));
                }
            }
            else
            {
                foreach (object item in m_Devices)
                {
                    xEntity = (dbPacket)item;
                    if (Convert.ToBoolean(Strings.InStr(sList, "," + Convert.ToString(xEntity.get_Value(sType)) + ",", CompareMethod.Text)))
                        xList.Append(xEntity.Clone(""));
                }
            }

            if (m_Users != null)
            {
                foreach (object item in m_Users)
                {
                    xEntity = (dbPacket)item;
                    if (Convert.ToBoolean(Strings.InStr(sList, "," + Convert.ToString(xEntity.get_Value(sType)) + ",", CompareMethod.Text)))
                        xList.Append(xEntity.Clone(""));
                }
            }

            return xList;
        }

        /// <summary>
        /// The getter reports the list's real tile width. The setter stores the requested width and
        /// applies it at once only when AutoWidth or FitAll is in effect.
        /// </summary>
        public int TileWidth
        {
            get { return ListView1.TileSize.Width; }
            set
            {
                m_TileWidth = value;
                if (AutoWidth | SizeMode == TileSizeMode.FitAll)
                    ResizeTileWidth();
            }
        }

        /// <summary>
        /// Computes the tile width for the current size mode and applies it only when width or
        /// height changed. The flag stops the re-entry that ForceResize can cause through Resize
        /// events.
        /// </summary>
        public void ResizeTileWidth()
        {
            double dWidth = 0;
            int iHeight = 0;
            if (static_ResizeTileWidth_bInRout == true)
                return;
            static_ResizeTileWidth_bInRout = true;
            m_AddressOffset = Common.ConvertToInt32(AlternateDraw ? 5 : 21);

            // FitAll picks a column count that fits every item in the visible height, then divides
            // the width among them. Example: 20 items, height 315, tiles 38 tall: Int(315/38) = 8
            // rows, Int(20/8 + 0.8) = 3 columns.
            if (SizeMode == TileSizeMode.FitAll)
            {
                if (ListView1.Items.Count == 0)
                    dWidth = ListView1.TileSize.Width;
                else
                {
                    if (Strings.Len(m_Group) > 0)
                    {
                        iHeight = Math.Max(ListView1.ClientSize.Height - ListView1.Groups.Count * 40, TileHeight);
                        // With groups, 40 pixels per group header come off the height and the
                        // count is padded by 1.4. Example: two groups give Int(235/38) = 6 rows
                        // and Int(20*1.4/6 + 0.8) = 5 columns.
                        dWidth = Conversion.Int(ListView1.Items.Count * 1.4 / Conversion.Int(iHeight / (double)TileHeight) + 0.8);
                    }
                    else
                        dWidth = Conversion.Int(ListView1.Items.Count / Conversion.Int(ListView1.ClientSize.Height / (double)TileHeight) + 0.8);
                    // Turns the column count into a width. Example: list width 425, 3 columns:
                    // Int((425 - 6) / 3) - 3 - 1 = 135. Widths never drop below 70.
                    dWidth = Conversion.Int((ListView1.Width - dWidth - dWidth) / dWidth) - dWidth - 1;
                    dWidth = Math.Max(70, dWidth);
                }
            }
            else if (SizeMode == TileSizeMode.FitText)
            {
                // FitText keeps the current width with InitialWidth as the floor.
                // PresenceView_DrawItem widens it further while drawing.
                dWidth = ListView1.TileSize.Width;
                dWidth = Math.Max(dWidth, InitialWidth);
            }
            else
            {
                // Manual rounds to the nearest column count for the requested width. Example: 425
                // wide with m_TileWidth 160: Int(2.66 + 0.5) = 3 columns, Int(425/3) - 3 = 138.
                // Widths never drop below 60.
                dWidth = Conversion.Int(ListView1.ClientSize.Width / (double)m_TileWidth + 0.5);
                dWidth = Conversion.Int(ListView1.ClientSize.Width / dWidth) - dWidth;
                dWidth = Math.Max(dWidth, 60);
            }

            if ((!(dWidth == ListView1.TileSize.Width) | !(TileHeight == ListView1.TileSize.Height)))
            {
                ListView1.TileSize = new Size(Common.ConvertToInt32(dWidth), TileHeight);
                ForceResize();
            }
            static_ResizeTileWidth_bInRout = false;
        }

        /// <summary>
        /// Changing the control width by one pixel and back makes the list lay out its tiles again.
        /// </summary>
        private void ForceResize()
        {
            // Force UI to reflect the change
            Width -= 1;
            Width += 1;
        }

        public delegate void Delegate_AddPeer(string sId);
        /// <summary>
        /// Splits a comma list and adds each id through AddPeer, on the UI thread. An empty list
        /// does nothing.
        /// </summary>
        public void AddPeers(string sPeerIds)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new Delegate_AddPeer(this.AddPeers), sPeerIds);
                return;
            }

            if (Strings.Len(sPeerIds) == 0)
                return;
            foreach (string CurPeer in sPeerIds.Split(','))
                AddPeer(CurPeer);
        }

        /// <summary>
        /// Adds one peer tracked through the device. Its Updated and Removed events then feed the
        /// device handlers.
        /// </summary>
        public void AddPeer(string sId)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new Delegate_AddPeer(this.AddPeer), sId);
                return;
            }

            // Duplicate check against the comma-terminated list. Example: with "12,34," the search
            // ",12,34," contains ",34,", so 34 is rejected. The id is recorded before the empty,
            // hidden and invalid checks, so such ids are not tried again until the list is reset.
            if (Strings.InStr("," + m_CustomIds, "," + sId + ",", CompareMethod.Binary) > 0)
                return;
            m_CustomIds = m_CustomIds + sId + ",";
            if (Strings.Len(sId) == 0)
                return;

            Peer iPeer = new Peer(m_Device, sId, true);
            if (Common.IsTrue(iPeer.get_Value("Hide")) | !iPeer.Valid)
                return;

            // The first update with "*" as the change list finds no row, so Devices_Updated adds
            // it. Events are subscribed afterwards.
            Peer_Updated(sId, iPeer, "*");
            iPeer.Updated += Peer_Updated;
            iPeer.Removed += Peer_Removed;
        }

        /// <summary>
        /// Only valid peers are passed on, by id.
        /// </summary>
        public void AddPeer(Peer _Peer)
        {
            if (_Peer.Valid)
                AddPeer(_Peer.Id);
        }

        /// <summary>
        /// Peer events go to the device handlers, so peers are shown and removed exactly like
        /// devices.
        /// </summary>
        private void Peer_Removed(string sEntityId)
        {
            Devices_Removed(sEntityId);
        }

        private void Peer_Updated(string sEntityId, dbPacket Packet, string sChanges)
        {
            Devices_Updated(sEntityId, Packet, sChanges);
        }

        /// <summary>
        /// Stores the new group and sort names, sorts, redraws and ticks the matching menu items.
        /// An empty list returns before anything is stored.
        /// </summary>
        public void GroupAndSort(string sGroupBy, string sSortBy)
        {
            if (ListView1.Items.Count == 0)
                return;
            m_Group = Strings.UCase(sGroupBy);
            m_Sort = Strings.UCase(sSortBy);

            // Cover Local Equipment (no way of setting this on Call History atm)
            // Update: now all "Equipment\Name" are Location, except Call History Devices just now
            if (m_FirstParty && "EQUIPMENT\\NAME" == m_Group)
                m_Group = "Location";

            // The "col" prefix used by column tags is stripped from both names.
            if (Strings.UCase(Strings.Left(m_Sort, 3)) == "COL")
                m_Sort = Strings.Mid(m_Sort, 4);
            if (Strings.UCase(Strings.Left(m_Group, 3)) == "COL")
                m_Group = Strings.Mid(m_Group, 4);
            // Grouping and sorting on the same field would leave every group in one order, so the
            // sort falls back to CURRENTTEL.
            if (m_Group == m_Sort)
                m_Sort = "CURRENTTEL";

            // Sort orders the items, then Redraw clears and rebuilds the groups for the new group
            // field.
            Sort(m_Group, m_Sort);
            Redraw();

            // Any sort other than NAME ticks the Number item.
            mnuGroupDept.Checked = false;
            mnuGroupEquipment.Checked = false;
            mnuGroupNone.Checked = false;
            mnuSortName.Checked = false;
            mnuSortShortName.Checked = false;
            string UCaseSort = Strings.UCase(m_Sort);
            if (UCaseSort == "NAME")
            {
                mnuSortName.Checked = true;
            }
            else
            {
                mnuSortShortName.Checked = true;
            }
            switch (Strings.UCase(m_Group))
            {
                case "DEPARTMENT":
                    mnuGroupDept.Checked = true;
                    break;
                case "LOCATION":
                case "SITE":
                    mnuGroupEquipment.Checked = true;
                    break;
                default:
                    mnuGroupNone.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Owner drawing is used only for tiles in operator mode, and double buffering follows it.
        /// Redraw then refreshes groups and texts for the new view.
        /// </summary>
        public void ChangeView(View iView)
        {
            var view = ListView1;
            view.View = iView;
            view.OwnerDraw = iView == View.Tile & m_OperatorMode;
            SetDoubleBuffered(view.OwnerDraw);
            Redraw();
        }

        /// <summary>
        /// DoubleBuffered is a protected Control property, so it is set through reflection. It is
        /// kept off in remote desktop sessions.
        /// </summary>
        public void SetDoubleBuffered(bool bEnabled)
        {
            var pi = typeof(Control).GetProperty("DoubleBuffered",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            if (System.Windows.Forms.SystemInformation.TerminalServerSession)
                bEnabled = false;
            pi.SetValue(ListView1, bEnabled, null);
        }

        /// <summary>
        /// Switches the picture mode without reloading data. Unlike Initialize, the text is not
        /// upper-cased, so only exact "OPERATOR" or "ALL" turns operator mode on.
        /// </summary>
        public void ChangePicture(string sPictureType)
        {
            m_PictureType = sPictureType;
            m_PictureSimple = m_PictureType;
            m_OperatorMode = m_PictureType == "OPERATOR" | m_PictureType == "ALL";
            if (m_OperatorMode)
                m_PictureSimple = "STATE";
            ListView1.OwnerDraw = m_OperatorMode;
            Redraw();
        }

        /// <summary>
        /// A search that only narrows (the new text contains the old) just removes rows. Any other
        /// change rebuilds from the collections first. Example: "ann" to "anna" removes rows, while
        /// "ann" to "an" rebuilds, because "an" does not contain "ann".
        /// </summary>
        public void TextFilter(string sText)
        {
            if (m_SearchText == sText)
                return;

            if (Strings.InStr(sText, m_SearchText, CompareMethod.Text) == 0)
            {
                m_SearchText = sText;
                RebuildRows();
            }

            ListView1.SuspendLayout();
            ListView1.BeginUpdate(); // BeginUpdate/EndUpdate Causes refreshes

            m_SearchText = sText;
            // A copy of the items is walked: Mono's enumerator runs over the live list and skips
            // the item after each one removed.
            foreach (ListViewItem itm in new System.Collections.ArrayList(ListView1.Items))
            {
                // Rows are matched on their "CurrentTel  Name" text without regard to case.
                if (Strings.InStr(itm.Text, sText, CompareMethod.Text) == 0)
                    itm.Remove();
            }

            ListView1.EndUpdate();
            ListView1.ResumeLayout(true);
        }

        /// <summary>
        /// Page membership is a whole entry of the page's comma-terminated id list.
        /// </summary>
        public void IdFilter(string sIds)
        {
            // Example: ids "12,34," give ",12,34,", which contains ",34," but not ",3,". The
            // search is cleared and the rows rebuilt before non-members are removed.
            if (m_PageIds == sIds)
                return;
            m_PageIds = sIds;
            m_SearchText = "";
            ListView1.BeginUpdate();
            RebuildRows();
            foreach (ListViewItem itm in ListView1.Items)
            {
                if (Strings.InStr("," + m_PageIds, "," + ((dbPacket)itm.Tag).Id + ",", CompareMethod.Text) == 0)
                    itm.Remove();
            }
            ListView1.EndUpdate();
        }

        /// <summary>
        /// Clears and refills the rows from the source for the entity type and page, then groups
        /// and sorts once. m_NoRedraw stays set during the fill so each addition skips drawing.
        /// </summary>
        public void RebuildRows()
        {
            m_NoRedraw = true;
            // With no sorter, insertions don't trigger sorting one at a time. GroupAndSort
            // installs a new comparer at the end.
            ListView1.ListViewItemSorter = null;
            ListView1.SuspendLayout();
            ListView1.BeginUpdate();
            ListView1.Items.Clear();
            // CUSTOM views add their recorded ids again. The list is emptied first so AddPeer
            // accepts them.
            if (Strings.UCase(m_EntityType) == "CUSTOM")
            {
                string cp = m_CustomIds;
                m_CustomIds = "";
                foreach (string s in cp.Split(','))
                {
                    if (Strings.Len(s) > 0)
                        AddPeer(s);
                }
            }
            else if ( m_FirstParty | Strings.InStr(Environment.CommandLine, "Demo1", CompareMethod.Text) > 0)
            {
                // First-party or demo mode asks the device for peers of the entity type. The
                // page's ids apply only on custom pages, and each peer goes through AddPeer.
                dbPacket xPeers = m_Device.GetPeers(new dbFilter("PeerType", m_EntityType));
                m_CustomIds = "";
                foreach (dbPacket p in xPeers.SubPackets)
                {
                    if (m_Page <= 1 || Strings.InStr("," + m_PageIds, "," + p.Id + ",", CompareMethod.Binary) != 0)
                        AddPeer(p.Id);
                }
            }
            else
            {
                // If device or user loaded
                if (m_Devices != null && m_EntityType2 != "USER")
                {
                    // Devices are skipped on the All users page. On custom pages only listed ids
                    // are kept, and hidden entities are always skipped.
                    foreach (dbPacket p in m_Devices)
                    {
                        if (m_Page <= 1 || Strings.InStr("," + m_PageIds, "," + p.Id + ",", CompareMethod.Binary) != 0)
                        {
                            if (!Common.IsTrue(p.get_Value("Hide")))
                                Devices_Added(p.Id, p);
                        }
                    }
                }
                // Users are skipped on the All extensions page, with the same page and hidden
                // checks.
                if (m_Users != null && m_EntityType2 != "DEVICE")
                {
                    foreach (dbPacket p in m_Users)
                    {
                        if (m_Page <= 1 || Strings.InStr("," + m_PageIds, "," + p.Id + ",", CompareMethod.Binary) != 0)
                        {
                            if (!Common.IsTrue(p.get_Value("Hide")))
                                Users_Added(p.Id, p);
                        }
                    }
                }
            }
            // The flag is cleared before GroupAndSort so its Redraw sets the text and groups of
            // each row.
            m_NoRedraw = false;

            GroupAndSort(m_Group, m_Sort);
            ListView1.EndUpdate();
            ListView1.ResumeLayout();
        }

        /// <summary>
        /// Paints one tile in operator tile mode: background or state strip, number and name,
        /// second line with icon, voice mail and note badges, and an elapsed-time counter. Layout
        /// uses the offsets kept in the fields.
        /// </summary>
        private void PresenceView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            dbPacket xItem = null;
            int iX = 0;
            int iY = 0;
            int iIconOffset = 0;
            int iWidth = 0;
            Image imgState = null;
            Font xFont = null;
            // New brushes are disposed at the end. brGrey starts as the shared DarkGray brush,
            // which is disposed only if it was replaced.
            Brush brBack = new SolidBrush(BackColor);
            Brush brFore = new SolidBrush(ForeColor);
            Brush brGrey = Brushes.DarkGray;
            string sState = null;
            string sTel = null;
            string sSecond = "";
            Image imgSecond = null;
            int iAddress = m_AddressOffset;
            int iPhotoOffset = 0;
            Rectangle rDuration = default(Rectangle);

            // Items without an entity are drawn by the list itself.
            if (e.Item == null | e.Item.Tag == null)
            {
                e.DrawDefault = true;
                return;
            }

            xItem = (dbPacket)e.Item.Tag;
            string sType = Strings.UCase((string)xItem.get_Value("Type", ""));
            // In first-party mode every tile uses the user layout with strip and photo.
            if (m_FirstParty)
                sType = "USER";

            if (e.Item.Selected)
            {
                brBack = new SolidBrush(SystemColors.Highlight);
                brFore = new SolidBrush(SystemColors.HighlightText);
                brGrey = new SolidBrush(Color.LightGray);
                e.Graphics.FillRectangle(brBack, e.Bounds);
            }
            else if (!AlternateDraw)
            {
                brBack = new SolidBrush(Color.White);
                e.Graphics.FillRectangle(brBack, e.Bounds);
                e.Graphics.DrawRectangle(Pens.LightBlue, e.Bounds);
            }

            sState = Convert.ToString(xItem.get_Value("State"));
            // User tiles shift the number text right by UserOffset to clear the strip and photo.
            iAddress += sType == "USER" ? UserOffset : ExtOffset;
            if (Strings.Len(sState) == 0)
                sState = "OFFLINE";

            // Bold marks an online user, italic an idle one, and regular everything else.
            switch (Strings.UCase(Convert.ToString(xItem.get_Value("UserState", "OFFLINE"))))
            {
                case "ONLINE":
                    xFont = m_Font1B;
                    break;
                case "IDLE":
                    xFont = m_Font1I;
                    break;
                default:
                    xFont = m_Font1;
                    break;
            }

            if (AlternateDraw)
            {
                if (!e.Item.Selected)
                {
                    // The blink phase from RingTimer_Tick wins over State. Ringing or off-hook is
                    // red, idle is green or blue when forwarded or on DND, held is yellow, and the
                    // alternate phase white.
                    switch (Convert.ToString(xItem.get_Value("AltState", sState)))
                    {
                        case "OFFHOOK":
                        case "RINGING":
                            brBack = new SolidBrush(Color.Red);
                            break;
                        case "ONHOOK":
                            if (Common.IsTrue(xItem.get_Value("DndState")) | Common.IsTrue(xItem.get_Value("ForwardState")))
                                brBack = new SolidBrush(Color.FromArgb(255, 144, 144, 255));
                            else
                                brBack = new SolidBrush(Color.FromArgb(255, 144, 255, 144));
                            break;
                        case "HELD":
                            brBack = new SolidBrush(Color.Yellow);
                            break;
                        case "ALTERNATE":
                            brBack = new SolidBrush(Color.White);
                            break;
                        default:
                            brBack = new SolidBrush(Color.LightGray);
                            break;
                    }
                    e.Graphics.FillRectangle(brBack, e.Bounds);
                }
                imgState = null;
            }
            else if (sType == "USER")
            {
                // User tiles pick a coloured strip image for the same states. ALTERNATE, NOMONITOR
                // and NOCALLS use the transparent strip, which makes a blinking tile flash.
                switch (Convert.ToString(xItem.get_Value("AltState", sState)))
                {
                    case "OFFHOOK":
                    case "RINGING":
                        imgState = Resources.resStripRed;
                        break;
                    case "ONHOOK":
                        if (Common.IsTrue(xItem.get_Value("ForwardState")))
                            imgState = Resources.resStripBlueWhite;
                        else if (Common.IsTrue(xItem.get_Value("DndState")))
                            imgState = Resources.resStripRedWhite;
                        else
                            imgState = Resources.resStripGreen;
                        break;
                    case "HELD":
                        imgState = Resources.resStripYellow;
                        break;
                    case "ALTERNATE":
                    case "NOMONITOR":
                    case "NOCALLS":
                        imgState = Resources.resStripTrans;
                        break;
                    case "NOLICENSE":
                        imgState = Resources.resStripGreen;
                        break;
                    default:
                        imgState = Resources.resStripGrey;
                        break;
                }
                // The strip is cloned because imgState is disposed at the end of this method.
                imgState = (Image)imgState.Clone();
            }
            else
                imgState = UCClientUi.EntityPicture(sType, Convert.ToString(xItem.get_Value("AltState", sState)));

            sTel = Convert.ToString(xItem.get_Value("CurrentTel"));
            iX = e.Item.Bounds.X;
            iY = e.Item.Bounds.Y;
            // The number width is measured within the tile, with 5 pixels of padding. Example: a
            // number measured at 30 pixels gives 35, which raises m_NameOffset from 25 to 35 for
            // all later tiles. A 70-pixel number leaves it alone but uses 70 for its own tile.
            iWidth = Common.ConvertToInt32(e.Graphics.MeasureString(sTel, xFont, Common.ConvertToInt32(e.Item.Bounds.Width - iX - 20)).Width + 5f);
            if (iWidth > m_NameOffset && iWidth < InitialWidth)
                m_NameOffset = iWidth;
            iWidth = Math.Max(iWidth, m_NameOffset);

            // FitText only ever widens tiles: name width plus name offset plus 49 pixels. A wider
            // tile triggers ForceResize so the list lays out again.
            if (SizeMode == TileSizeMode.FitText)
            {
                int iTileWidth = Common.ConvertToInt32(e.Graphics.MeasureString(Convert.ToString(xItem.get_Value("Name")), xFont, 1000).Width + m_NameOffset + 49f);
                if (iTileWidth > ListView1.TileSize.Width)
                {
                    ListView1.TileSize = new Size(iTileWidth, ListView1.TileSize.Height);
                    ForceResize();
                }
            }

            // Second-line icon priority: call direction, then forwarding unless it is OFF, then
            // DND, then the availability profile. Forwarding also sets the text.
            if (Strings.Len(xItem.get_Value("DirectionState")) > 0)
                imgSecond = UCClientUi.EntityPicture("Direction", Convert.ToString(xItem.get_Value("DirectionState")));
            else if (Strings.Len(xItem.get_Value("ForwardState")) > 0 & Strings.UCase(Convert.ToString(xItem.get_Value("ForwardState"))) != "OFF")
            {
                imgSecond = UCClientUi.EntityPicture("Forward", Convert.ToString(xItem.get_Value("ForwardState")));
                sSecond = UCClientUi.QT("Forward") + ": " + UCClientUi.QT(Convert.ToString(xItem.get_Value("ForwardState")));
            }
            else if (Common.IsTrue(xItem.get_Value("DndState")))
                imgSecond = UCClientUi.EntityPicture("Dnd", Convert.ToString(xItem.get_Value("DndState")));
            else
                imgSecond = UCClientUi.EntityPicture("Profile", Convert.ToString(xItem.get_Value("Availability")));

            // Contact state replaces the forward text; failing that, absence text is used.
            if (Strings.Len(xItem.get_Value("ContactState")) > 0)
                sSecond = Convert.ToString(xItem.get_Value("ContactState"));
            else if (Strings.Len(xItem.get_Value("AbsenceText")) > 0)
                sSecond = Convert.ToString(xItem.get_Value("AbsenceText"));

            // With no other second-line text, the location name is shown with the locate icon.
            if (Strings.Len(sSecond) == 0 && Strings.Len(xItem.get_Value(@"Location\DisplayName")) > 0)
            {
                sSecond = Convert.ToString(xItem.get_Value(@"Location\DisplayName"));
                imgSecond = global::UCClientUI.Properties.Resources.Locate16;
            }

            // An explicit SecondLine value replaces both the second-line text and its icon.
            if (xItem.HasValue("SecondLine"))
            {
                imgSecond = Resources.GetPicture(Convert.ToString(xItem.get_Value("SecondPicture")));
                sSecond = Convert.ToString(xItem.get_Value("SecondLine"));
            }

            // Centres 16-pixel icons on the text line. Integer division gives FontHeight 20 an
            // offset of 2, and FontHeight 15 an offset of 0.
            iIconOffset = Common.ConvertToInt32(Math.Max((FontHeight - 16) / 2, 0));

            if (sType == "USER")
            {
                iPhotoOffset = 42;
                if (imgState != null)
                    e.Graphics.DrawImage(imgState, iX, iY + 2, new Rectangle(3, 10, 10, 32), GraphicsUnit.Pixel);
                Bitmap bmpPhoto;
                // The photo comes from the contact image cache when the entity names one.
                // Otherwise a thumbnail is generated from the name.
                if (Convert.ToString(xItem.get_Value("Photo")) != "")
                    bmpPhoto = ContactImageCache.Instance.GetImage(new Size(32, 32), Convert.ToString(xItem.get_Value("Photo")));
                else
                    bmpPhoto = (Bitmap)Pictures.GetBasicThumbnail(Convert.ToString(xItem.get_Value("Name")), 32);
                if (bmpPhoto != null)
                    e.Graphics.DrawImage(bmpPhoto, iX + 2 + 8, iY + 2, 32, 32);
            }
            else if (imgState != null)
                e.Graphics.DrawImage(imgState, iX + 1, iY + iIconOffset + 1, imgState.Width, imgState.Height);

            // The number line starts at the address offset. The name follows it at the shared name
            // offset and is drawn only when tiles are at least 80 pixels wide.
            e.Graphics.DrawString(sTel, xFont, brFore, new Rectangle(iX + iAddress, iY + 3, ListView1.TileSize.Width - 23, m_SecondOffset - 3));
            if (ListView1.TileSize.Width >= 80)
                e.Graphics.DrawString(Convert.ToString(xItem.get_Value("Name")), xFont, brFore, new Rectangle(iX + iAddress + iWidth, iY + 3, ListView1.TileSize.Width - iAddress - iWidth - 2, m_SecondOffset - 3));
            // User tiles shift the second line right by 42 pixels to clear the photo.
            e.Graphics.DrawString(sSecond, m_Font2, brFore, new Rectangle(iX + 22 + iPhotoOffset, iY + m_SecondOffset, ListView1.TileSize.Width - 30 - iPhotoOffset, ListView1.TileSize.Height - m_SecondOffset - 5));
            if (imgSecond != null)
                e.Graphics.DrawImage(imgSecond, iX + 4 + iPhotoOffset, iY + m_SecondOffset + iIconOffset - 1, 16, 16);

            // A voice mail icon marks a true MessageState. A numeric value above zero is also
            // drawn as a count in a red ellipse at the tile's right edge.
            if (Common.IsTrue(xItem.get_Value("MessageState")))
            {
                e.Graphics.DrawImage(global::UCClientUI.Properties.Resources.SessionStatus_VoiceMail, e.Item.Bounds.Right - 18, iY + iIconOffset + 1, 16, 16);
                if (Conversion.Val(xItem.get_Value("MessageState")) > 0)
                {
                    string sCount = Convert.ToString(xItem.get_Value("MessageState"));
                    iWidth = Common.ConvertToInt32(e.Graphics.MeasureString(sCount, m_Font2, 1000).Width + 1f);
                    e.Graphics.FillEllipse(Brushes.Red, new Rectangle(e.Item.Bounds.Right - iWidth, iY + iIconOffset, iWidth, 14));
                    e.Graphics.DrawString(sCount, m_Font2, Brushes.White, new Rectangle(e.Item.Bounds.Right - iWidth, iY + iIconOffset, iWidth, 16));
                }
            }

            // The note icon sits at the right end of the second line.
            if (Strings.Len(xItem.get_Value("Notes")) > 0)
                e.Graphics.DrawImage(global::UCClientUI.Properties.Resources.Note16, e.Item.Bounds.Right - 17, iY + m_SecondOffset + iIconOffset, 16, 16);

            // Idle states drop LastChange, so no counter is shown and a fresh time is stamped on
            // the next state change.
            if (ShowDuration > 0 & xItem.HasValue("LastChange"))
            {
                sSecond = "";
                if (sState == "ONHOOK" | sState == "ONLINE" | sState == "FAILED" | sState == "NOMONITOR" | sState == "NOCALLS" | sState == "OFFLINE" | sState == "UNKNOWN" | Strings.Len(sState) == 0)
                    xItem.Remove("LastChange");
                else if (ShowDuration == 2)
                {
                    iWidth = Common.ConvertToInt32(DateAndTime.DateDiff(DateInterval.Second, Convert.ToDateTime(xItem.get_Value("LastChange", DateAndTime.Now)), DateAndTime.Now));
                    // Elapsed seconds become m:ss. Example: 125 seconds give 125/60 = 2 and 125 %
                    // 60 = 5, padded to "05", so "2:05".
                    sSecond = Conversion.Int(iWidth / 60) + ":" + Strings.Right("00" + Conversion.Int(iWidth % 60), 2);
                }

                if (Strings.Len(sSecond) > 0)
                {
                    iWidth = Common.ConvertToInt32(e.Graphics.MeasureString(sSecond, m_Font2, 1000).Width + 2f);
                    rDuration = new Rectangle(iX + ListView1.TileSize.Width - iWidth - 6, iY + m_SecondOffset, iWidth, ListView1.TileSize.Height - m_SecondOffset - 5);
                    // The counter's area is filled with the background first, so it covers any
                    // second-line text under it.
                    e.Graphics.FillRectangle(brBack, rDuration);
                    e.Graphics.DrawString(sSecond, m_Font2, brFore, rDuration);
                }
            }

            brBack.Dispose();
            brFore.Dispose();
            if (brGrey != Brushes.DarkGray)
                brGrey.Dispose();
            if (imgState != null)
                imgState.Dispose();
            if (imgSecond != null)
                imgSecond.Dispose();
        }

        /// <summary>
        /// Rebuilds the fonts and derives the tile layout from the font height. Example: FontHeight
        /// 15 gives TileHeight (15+2)*2+2 = 36 and a second line at 19. Tiles restart at
        /// InitialWidth before ResizeTileWidth runs.
        /// </summary>
        private void PresenceView_FontChanged(object sender, System.EventArgs e)
        {
            m_Font1 = new Font(Font, FontStyle.Regular);
            m_Font1B = new Font(Font, FontStyle.Bold);
            m_Font1I = new Font(Font, FontStyle.Italic);
            m_Font2 = new Font(Font.FontFamily, Font.Size - 1);
            TileHeight = (FontHeight + 2) * 2 + 2;
            m_SecondOffset = FontHeight + 4;
            m_NameOffset = 25;
            ListView1.TileSize = new Size(InitialWidth, TileHeight);
            ResizeTileWidth();
        }

        /// <summary>
        /// Right-click, or any click in touch mode, opens the action menu under the focused item
        /// when ShowActions is set. mnuContext.Tag holds the entity the actions apply to.
        /// </summary>
        private void PresenceView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (m_Device == null)
                return;
            if (ShowActions & (e.Button == MouseButtons.Right | UCClientUi.Touch))
            {
                if (ListView1.SelectedItems.Count == 0)
                    return;
                mnuContext.Tag = ListView1.FocusedItem.Tag;
                RedrawActions(m_Device.State, (dbPacket)ListView1.FocusedItem.Tag);
                System.Drawing.Rectangle iRect = ListView1.GetItemRect(ListView1.FocusedItem.Index);
                System.Drawing.Point p = new System.Drawing.Point(iRect.Left, iRect.Bottom);
                p.Y += ListView1.Top;
                mnuContext.Show(this, p, ToolStripDropDownDirection.BelowRight);
            }
        }

        /// <summary>
        /// Keeps mnuContext.Tag on the first selected entity, or null, which tsAction_Click checks
        /// before acting.
        /// </summary>
        private void PresenceView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ListView1.SelectedItems.Count > 0)
                mnuContext.Tag = ListView1.SelectedItems[0].Tag;
            else
                mnuContext.Tag = null;
        }

        /// <summary>
        /// READY rebuilds the whole view. An answered inbound call makes SearchCalled switch to the
        /// page whose DDI matches the called number. Any other update or a removal resets
        /// m_LastDdiId, so the next call to the same number switches pages again.
        /// </summary>
        private void m_Device_DeviceEvent(dbPacket Packet)
        {
            switch (Strings.UCase(Convert.ToString(Packet.get_Value("Event"))))
            {
                case "READY":
                    Reinitialize();
                    break;
                case "CONNECTIONUPDATE":
                    if (Convert.ToString(Packet.get_Value("State")) == "CONNECTED" && Convert.ToString(Packet.get_Value("Direction", "I")) == "I")
                        SearchCalled(Packet.Id, Convert.ToString(Packet.get_Value(@"Call\CalledContact\Tel")));
                    else
                        m_LastDdiId = "";
                    break;
                case "CONNECTIONREMOVE":
                    m_LastDdiId = "  ";
                    break;
            }
        }

        /// <summary>
        /// Selects only the item under the cursor, then runs the Make call item, which
        /// RedrawActions has just set to make a call or a consult call for the current local state.
        /// It needs the Control policy.
        /// </summary>
        private void PresenceView_DoubleClick(object sender, System.EventArgs e)
        {
            System.Drawing.Point pt = ListView1.PointToClient(
                new System.Drawing.Point(Cursor.Position.X, Cursor.Position.Y));
            ListViewItem itm = ListView1.GetItemAt(pt.X, pt.Y);
            if (itm != null)
            {
                foreach (ListViewItem itmx in ListView1.SelectedItems)
                    itmx.Selected = false;
                itm.Selected = true;
            }
            if (ListView1.SelectedItems.Count == 0)
                return;
            if (!UCClientUi.gSession.HasPolicy("Control"))
                return;

            mnuContext.Tag = ListView1.SelectedItems[0].Tag;
            RedrawActions(m_Device.State, (dbPacket)ListView1.SelectedItems[0].Tag);
            tsAction_Click(mnuMakeCall, null);
        }

        /// <summary>
        /// Adds a light blue outline around a toolbar button while it is selected or hovered, on
        /// top of the standard professional rendering.
        /// </summary>
        public class CustomRenderer : System.Windows.Forms.ToolStripProfessionalRenderer
        {
            protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
            {
                base.OnRenderButtonBackground(e);
                if (e.Item.Selected)
                {
                    e.Graphics.DrawRectangle(System.Drawing.Pens.LightBlue, e.Item.ContentRectangle);
                }
            }
        }

        /// <summary>
        /// Adding or removing toolbar items changes the spacer width, so the toolbar is measured
        /// again.
        /// </summary>
        private void Toolbar_ItemChanged(object sender, ToolStripItemEventArgs e)
        {
            Toolbar_Resize(null, null);
        }

        /// <summary>
        /// Draws a light blue rule two pixels above the toolbar's bottom edge.
        /// </summary>
        private void Toolbar_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            e.Graphics.DrawLine(Pens.LightBlue, 0, Toolbar.Height - 2, Toolbar.Width + 1, Toolbar.Height - 2);
        }

        /// <summary>
        /// Sizes the tsBlank spacer to the free width so the search box and menu sit at the right
        /// edge. Hidden search and users buttons are not counted. When the toolbar has wrapped to
        /// more than two rows, the spacer is collapsed.
        /// </summary>
        private void Toolbar_Resize(object sender, System.EventArgs e)
        {
            int iWidth = Toolbar.Width - 1;
            foreach (ToolStripItem itm in Toolbar.Items)
            {
                if (itm != tsBlank)
                {
                    if (!(itm == tsSearch & !ShowSearch))
                    {
                        if (!(itm == tsUsers & !ShowUsers))
                        {
                            // If Wrapping then no icon blank and no need to resize
                            if (Toolbar.Height > itm.Height * 2)
                            {
                                iWidth = 0;
                                break;
                            }
                            iWidth -= itm.Width;
                        }
                    }
                }
            }
            tsBlank.Width = iWidth - 5;
        }

        /// <summary>
        /// Chooses the size mode from the page's column count. Example for a fixed count: width 425
        /// and 3 columns give m_TileWidth Int(424/3) - 3 = 138, then ResizeTileWidth applies it.
        /// </summary>
        private void Listview1_Resize(object sender, EventArgs e)
        {
            if (ListView1.View != System.Windows.Forms.View.Tile)
                SizeMode = TileSizeMode.FitText;
            else
            {
                if (m_Cols > 0)
                {
                    SizeMode = TileSizeMode.Manual;
                    m_TileWidth = Common.ConvertToInt32(Microsoft.VisualBasic.Conversion.Int((ListView1.ClientSize.Width - 1) / (double)m_Cols) - m_Cols);
                }
                else if (m_Cols == 0)
                    SizeMode = TileSizeMode.FitText;
                else
                {
                    SizeMode = TileSizeMode.FitAll;
                }
            }
            ResizeTileWidth();
        }

        /// <summary>
        /// Handles the Page menu: Add opens the page dialog and adds a button, Edit changes the
        /// current page, Remove deletes a custom page. Each path that gets past the dialogs ends by
        /// refreshing the toolbar and saving.
        /// </summary>
        private void tsButton_Click(object sender, System.EventArgs e)
        {
            dbPacket xPage;
            switch (Strings.UCase(((ToolStripMenuItem)sender).Name))
            {
                case "TSADD":
                    frmEdit frmAdd = new frmEdit();
                    xPage = frmAdd.ShowPVPageDialog();
                    if (xPage == null)
                        return;
                    AddPage(xPage);
                    break;

                case "TSEDIT":
                    frmEdit frmEdit = new frmEdit();
                    // m_Page is also the toolbar index, so this is the current page's button,
                    // tsAll or tsUsers on the two built-in pages.
                    ToolStripButton tsb = (ToolStripButton)Toolbar.Items[m_Page];
                    xPage = (dbPacket)tsb.Tag;
                    if (xPage == null)
                        xPage = new dbPacket();
                    // The built-in buttons get their All or Users flag and label, so AddPage
                    // routes the saved page back to the same button on the next load.
                    if (tsb == tsAll)
                    {
                        xPage.set_Value("All", null, "1");
                        xPage.set_Value("Label", null, UCClientUi.QT("All extensions"));
                    }
                    else if (tsb == tsUsers)
                    {
                        xPage.set_Value("Users", null, "1");
                        xPage.set_Value("Label", null, UCClientUi.QT("All users"));
                    }
                    xPage = frmEdit.ShowPVPageDialog(xPage);
                    if (xPage == null)
                        return;
                    tsb.Tag = xPage.Clone("Page");
                    tsb.Text = (string)xPage.get_Value("Label");
                    tsb.ToolTipText = tsb.Text;
                    tsPage_Click(Toolbar.Items[m_Page], null);
                    Toolbar_ItemChanged(null, null);
                    break;

                case "TSREMOVE":
                    // Only custom pages, at index 2 or above, can be removed. The first page is
                    // then selected again.
                    if ((m_Page > 1))
                        Toolbar.Items.RemoveAt(m_Page);
                    tsPage_Click(tsFirst, null);
                    break;
            }
            Toolbar.Refresh();
            SaveConfig();
        }

        /// <summary>
        /// Selects a page: highlights its button, sets m_Page, m_EntityType2 and m_PageIds, takes
        /// the column count from the page packet, resizes and rebuilds the rows.
        /// </summary>
        private void tsPage_Click(object sender, System.EventArgs e)
        {
            dbPacket xPage = null;
            int iCounter = 0;

            // The previous page's highlight is cleared by its index before m_Page is reset.
            Toolbar.Items[m_Page].BackColor = Toolbar.BackColor;
            m_Page = 0;
            if (sender == tsAll)
            {
                m_EntityType2 = "DEVICE";
                tsEdit.Enabled = true;
                tsRemove.Enabled = false;
                m_PageIds = "";
                tsAll.BackColor = System.Drawing.Color.FromArgb(194, 224, 255);
                tsAll.Select();
                xPage = (dbPacket)tsAll.Tag;
                if (xPage == null)
                    xPage = new dbPacket();
            }
            else if (sender == tsUsers)
            {
                m_Page = 1;
                m_EntityType2 = "USER";
                tsEdit.Enabled = true;
                tsRemove.Enabled = false;
                m_PageIds = "";
                tsUsers.BackColor = System.Drawing.Color.FromArgb(194, 224, 255);
                tsUsers.Select();
                xPage = (dbPacket)tsUsers.Tag;
                if (xPage == null)
                    xPage = new dbPacket();
            }
            else
            {
                // For custom pages the index counts every toolbar item, so it matches
                // Toolbar.Items and AddPage's insertion point.
                m_EntityType2 = "ALL";
                foreach (ToolStripItem itm in Toolbar.Items)
                {
                    if (itm != tsBlank)
                    {
                        if (itm == sender)
                        {
                            itm.BackColor = System.Drawing.Color.FromArgb(194, 224, 255);
                            itm.Select();
                            m_Page = iCounter;
                            xPage = (dbPacket)itm.Tag;
                        }
                        else
                        {
                            try
                            {
                                itm.BackColor = Toolbar.BackColor;
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    iCounter += 1;
                }
                if (xPage == null)
                    return;
                tsEdit.Enabled = true;
                tsRemove.Enabled = true;
                m_PageIds = Convert.ToString(xPage.get_Value("Devices"));
            }
            // A missing Columns value reads as 0, which means fit to text.
            m_Cols = (int)Conversion.Val(xPage.get_Value("Columns"));
            Listview1_Resize(null, null);
            RebuildRows();
        }

        /// <summary>
        /// Double-clicking a page button opens its edit dialog.
        /// </summary>
        private void tsPage_DoubleClick(object sender, System.EventArgs e)
        {
            tsButton_Click(tsEdit, null);
        }

        /// <summary>
        /// Adds a page and puts the selected rows on it. An unchanged item count means the dialog
        /// was cancelled. Example: five items before, the new button goes in at index 2, and with
        /// six items Count - 4 = 2 finds it.
        /// </summary>
        private void mnuNewPage_Click(object sender, System.EventArgs e)
        {
            int iPage = Toolbar.Items.Count;
            tsButton_Click(tsAdd, null);
            if (iPage == Toolbar.Items.Count)
                return;
            AddSelectedToPage(Toolbar.Items.Count - 4);
            tsPage_Click(Toolbar.Items[Toolbar.Items.Count - 4], null);
        }

        /// <summary>
        /// The dropdown item's Tag holds the toolbar index of the page, set in RedrawActions.
        /// </summary>
        private void mnuPage_Click(object sender, System.EventArgs e)
        {
            AddSelectedToPage(Common.ConvertToInt32(((ToolStripItem)sender).Tag));
        }

        /// <summary>
        /// Appends the selected ids to a page's comma-terminated list and saves. Example: "12,"
        /// plus rows 12 and 34 gives "12,34,", because 12 is already present. Index 0 (All
        /// extensions) is ignored.
        /// </summary>
        public void AddSelectedToPage(int iPage)
        {
            if (iPage == 0)
                return;
            dbPacket xPage = (dbPacket)Toolbar.Items[iPage].Tag;
            string sIds = Convert.ToString(xPage.get_Value("Devices"));
            foreach (ListViewItem itm in ListView1.SelectedItems)
            {
                if (Strings.InStr("," + sIds + ",", "," + ((dbPacket)itm.Tag).Id + ",", CompareMethod.Binary) == 0)
                    sIds = sIds + ((dbPacket)itm.Tag).Id + ",";
            }
            xPage.set_Value("Devices", null, sIds);
            Toolbar.Items[iPage].Tag = xPage;
            SaveConfig();
        }

        /// <summary>
        /// Removes the selected ids from the current page and from the list. Example: removing 12
        /// from "12,34," turns ",12,34," into ",34,", and Mid(…, 2) gives "34,".
        /// </summary>
        private void mnuRemove_Click(object sender, System.EventArgs e)
        {
            dbPacket xPage = (dbPacket)Toolbar.Items[m_Page].Tag;
            string sIds = Convert.ToString(xPage.get_Value("Devices"));
            foreach (ListViewItem itm in ListView1.SelectedItems)
            {
                sIds = Strings.Mid(Strings.Replace("," + sIds, "," + ((dbPacket)itm.Tag).Id + ",", ",", 1, -1, CompareMethod.Binary), 2);
                ListView1.Items.Remove(itm);
            }
            xPage.set_Value("Devices", null, sIds);
            Toolbar.Items[m_Page].Tag = xPage;
            SaveConfig();
        }

        /// <summary>
        /// Builds the configuration from every tagged toolbar item's page packet plus sort, group
        /// and view. It writes the local file for first-party devices or the user's EXTRADATA
        /// record otherwise, then raises ConfigurationChanged.
        /// </summary>
        public void SaveConfig()
        {
            dbPacket xConfig = new dbPacket();
            dbPacket xPages = xConfig.get_SubPacket("Pages", true);
            foreach (ToolStripItem itm in Toolbar.Items)
            {
                if (itm.Tag != null)
                    xPages.Append((dbPacket)itm.Tag);
            }
            m_Config = xConfig.Clone();
            m_Config.set_Value("Sort", null, m_Sort);
            m_Config.set_Value("Group", true, m_Group);
            m_Config.set_Value("View", true, m_View);

            if (m_FirstParty)
            {
                string sPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\" + Common.gAppName;
                if (!System.IO.File.Exists(sPath + "\\OperatorPresence.xml"))
                {
                    System.IO.Directory.CreateDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\" + Common.gAppName);
                }
                sPath = sPath + "\\OperatorPresence.xml";
                Microsoft.VisualBasic.FileIO.FileSystem.WriteAllText(sPath, m_Config.OuterXml, false);
            }
            else
            {
                if (UCClientUi.gSession != null && UCClientUi.gSession.User != null)
                {
                    UCClientUi.gSession.dbSet("EXTRADATA", new dbFilter("EntityId=" + UCClientUi.gSession.User.Id + ",EntityType=US,Type=OPERATORPRESENCE"), m_Config.get_XmlElement(""), new dbOptions("CanCreate"));
                }
            }

            if (ConfigurationChanged != null)
                ConfigurationChanged(m_Config);
        }

        /// <summary>
        /// The group comes from the menu item's Tag. The None item has no Tag, so it groups by ""
        /// and turns grouping off.
        /// </summary>
        private void mnuGroup_Click(object sender, System.EventArgs e)
        {
            GroupAndSort(Convert.ToString(((ToolStripItem)sender).Tag), m_Sort);
            SaveConfig();
        }

        /// <summary>
        /// The sort comes from the menu item's Tag, SHORTNAME or NAME.
        /// </summary>
        private void mnuSort_Click(object sender, System.EventArgs e)
        {
            GroupAndSort(m_Group, Convert.ToString(((ToolStripItem)sender).Tag));
            SaveConfig();
        }

        /// <summary>
        /// The view name is the menu item's name after its first eight characters. Example:
        /// "mnuStyleTiles" gives "Tiles" and then "TILES". Any unknown view falls back to tiles.
        /// </summary>
        private void mnuView_Click(object sender, System.EventArgs e)
        {
            if (sender != null)
            {
                m_View = Strings.UCase(Strings.Mid(((ToolStripMenuItem)sender).Name, 9));
                SaveConfig();
            }

            mnuStyleLarge.Checked = false;
            mnuStyleSmall.Checked = false;
            mnuStyleTiles.Checked = false;
            mnuStyleList.Checked = false;

            switch (m_View)
            {
                case "LIST":
                    ChangeView(View.Details);
                    mnuStyleList.Checked = true;
                    break;
                case "LARGE":
                    ChangeView(View.LargeIcon);
                    mnuStyleLarge.Checked = true;
                    break;
                case "SMALL":
                    ChangeView(View.SmallIcon);
                    mnuStyleSmall.Checked = true;
                    break;
                default:
                    ChangeView(View.Tile);
                    mnuStyleTiles.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// An italic font marks the placeholder text, so the first entry clears it and switches to
        /// normal black text.
        /// </summary>
        private void tsSearch_Enter(object sender, System.EventArgs e)
        {
            var search = tsSearch;
            if (search.Font.Italic == true)
            {
                search.Font = new System.Drawing.Font(search.Font, System.Drawing.FontStyle.Regular);
                search.ForeColor = System.Drawing.Color.Black;
                search.Text = "";
            }
        }

        /// <summary>
        /// Stops tsSearch_KeyDown from re-entering while an arrow key is being forwarded to the
        /// list.
        /// </summary>
        private bool static_tsSearch_KeyDown_inRout = false;
        /// <summary>
        /// Forwards arrow keys from the search box to the list so the selection moves while typing.
        /// Other keys are left to the box.
        /// </summary>
        private void tsSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (static_tsSearch_KeyDown_inRout == true)
                return;
            Keys KeyCode = Keys.None;
            static_tsSearch_KeyDown_inRout = true;
            switch (e.KeyCode)
            {
                case Keys.Up:
                    KeyCode = Keys.Up;
                    break;
                case Keys.Down:
                    KeyCode = Keys.Down;
                    break;
                case Keys.Left:
                    KeyCode = Keys.Left;
                    break;
                case Keys.Right:
                    KeyCode = Keys.Right;
                    break;
                default:
                    static_tsSearch_KeyDown_inRout = false;
                    return;
            }
            MoveUpDown((ushort)KeyCode, e);
            static_tsSearch_KeyDown_inRout = false;
            e.Handled = true;
        }

        /// <summary>
        /// Restores the placeholder when the box is left empty. ForeColor is set before Text, so
        /// the TextChanged this causes sees the grey colour and clears the filter instead of
        /// searching for the placeholder.
        /// </summary>
        private void tsSearch_Leave(object sender, System.EventArgs e)
        {
            var search = tsSearch;
            if (Strings.Len(search.Text) == 0)
            {
                search.Font = new System.Drawing.Font(search.Font, System.Drawing.FontStyle.Italic);
                search.ForeColor = System.Drawing.Color.LightGray;
                search.Text = UCClientUi.Translate("(Enter search text or number to dial)");
            }
        }

        /// <summary>
        /// Grey text is the placeholder and empty text means no search, so both clear the filter.
        /// </summary>
        private void tsSearch_TextChanged(object sender, System.EventArgs e)
        {
            if (tsSearch.ForeColor == System.Drawing.Color.LightGray | Strings.Len(tsSearch.Text) == 0)
                TextFilter("");
            else
                TextFilter(tsSearch.Text);
        }

        /// <summary>
        /// Dials the search text only when it is all digits. If a connected, held or conferenced
        /// call exists, a transfer to the number is set up; otherwise a new call is made.
        /// </summary>
        private void btnDial_Click(object sender, System.EventArgs e)
        {
            string sDial = "";
            if ((m_DeviceT != null && Strings.Len(tsSearch.Text) > 0 && Common.DigitsOnly(tsSearch.Text) == tsSearch.Text))
                sDial = tsSearch.Text;
            if (Strings.Len(sDial) > 0)
            {
                string sConnId = m_DeviceT.GetConnectionId("Connected,HeldXfer,Conferenced");
                if (Strings.Len(sConnId) > 0)
                    m_DeviceT.SetupTransfer(sConnId, sDial);
                else
                    m_DeviceT.MakeCall(sDial, "");
            }
            tsSearch.Text = "";
        }

        /// <summary>
        /// Set while ResizeTileWidth runs, to stop it re-entering through the resize it causes.
        /// </summary>
        private bool static_ResizeTileWidth_bInRout = false;

        /// <summary>
        /// Clears the placeholder and switches to normal text when the forward box is entered.
        /// </summary>
        private void tsForwardDest_Enter(object sender, System.EventArgs e)
        {
            tsForwardDest.Text = "";
            tsForwardDest.Font = new System.Drawing.Font(tsForwardDest.Font, System.Drawing.FontStyle.Regular);
            tsForwardDest.ForeColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Enter or Escape both run the commit path in tsForwardDest_LostFocus.
        /// </summary>
        private void tsForwardDest_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((e.KeyChar.ToString() == "\r" | e.KeyChar == 27))
            {
                tsForwardDest_LostFocus(null, null);
            }
        }

        /// <summary>
        /// Sends a FORWARD feature command for the menu's entity with the trimmed destination. An
        /// untouched placeholder does nothing. Empty text skips the command but still restores the
        /// placeholder and closes the menu.
        /// </summary>
        private void tsForwardDest_LostFocus(object sender, System.EventArgs e)
        {
            if (tsForwardDest.Text == UCClientUi.QT("(Enter destination)"))
                return;
            dbPacket xPacket = null;
            dbPacket xParms = new dbPacket();
            tsForwardDest.Text = Strings.Trim(tsForwardDest.Text);
            if ((Strings.Len(tsForwardDest.Text) > 0))
            {
                xPacket = (dbPacket)mnuContext.Tag;
                if (xPacket == null)
                    return;
                xParms.set_Value("Id", null, xPacket.get_Value("Id"));
                xParms.set_Value("Feature", null, "FORWARD");
                xParms.set_Value("State", null, tsForwardDest.Text);
                UCClientUi.gSession.dbCommand("DEVICE", "Feature", xParms);
            }
            tsForwardDest.Text = UCClientUi.QT("(Enter destination)");
            tsForwardDest.Font = new System.Drawing.Font(tsForwardDest.Font, System.Drawing.FontStyle.Italic);
            tsForwardDest.ForeColor = System.Drawing.Color.Gray;
            mnuContext.Hide();
        }

        /// <summary>
        /// Sets the context menu for one target entity from its state, the local call state, device
        /// capabilities and session policies. bTransfer is set for drag-and-drop of a connected
        /// call, where page and forwarding items are hidden.
        /// </summary>
        private void RedrawActions(string sLocalState, dbPacket xOther, bool bTransfer = false)
        {
            string sState = Convert.ToString(xOther.get_Value("State"));
            int iCounter = 0;

            // Dial-only views show just Make call.
            if (ShowDialOnly)
            {
                foreach (ToolStripItem itm in mnuContext.Items)
                    itm.Visible = false;
                mnuMakeCall.Visible = true;
                return;
            }

            mnuMakeCall.Enabled = true;
            mnuVM.Visible = Common.IsTrue(m_Caps.get_Value("VoiceMail"));
            // Add to page is offered on the built-in pages and Remove from page on custom ones.
            mnuAddPage.Visible = (m_Page <= 1 & !bTransfer);
            mnuRemove.Visible = (m_Page > 1 & !bTransfer);
            mnuAddPage.DropDownItems.Clear();
            iCounter = -1;
            // Lists every custom page, with its toolbar index in the item's Tag for mnuPage_Click,
            // followed by the New page item.
            foreach (ToolStripItem itm in Toolbar.Items)
            {
                iCounter += 1;
                if (itm != tsAll & itm != tsUsers & itm.Tag != null)
                    mnuAddPage.DropDownItems.Add(itm.Text, itm.Image, mnuPage_Click).Tag = iCounter;
            }
            mnuAddPage.DropDownItems.Add(mnuNewPage);
            m_ActionTel = Convert.ToString(xOther.get_Value("CurrentTel"));

            mnuDeflect.Visible = false;
            // A ringing call on the local device counts as local ringing, whatever state was
            // passed in.
            if (m_DeviceT != null)
            {
                if (Strings.Len(m_DeviceT.GetConnectionId("RINGING")) > 0)
                    sLocalState = "RINGING";
            }
            // A ringing target offers Pickup when the capability allows and not in transfer mode,
            // enabled by the Pickup policy.
            if (sState == "RINGING")
            {
                mnuDeflect.Text = UCClientUi.Translate("Pickup");
                mnuDeflect.Tag = "Pickup";
                mnuDeflect.Visible = Common.IsTrue(m_Caps.get_Value("Pickup", "1")) & !bTransfer;
                if (UCClientUi.gSession != null)
                    mnuDeflect.Enabled = UCClientUi.gSession.HasPolicy("Pickup");
            }
            else if ((sState == "HELD" & Common.IsTrue(m_Caps.get_Value("PickupHold", "0"))))
            {
                // A held target offers Pickup only when the device supports pickup of held calls,
                // and never for first-party devices.
                mnuDeflect.Text = UCClientUi.Translate("Pickup");
                mnuDeflect.Tag = "Pickup";
                mnuDeflect.Visible = !m_FirstParty & Common.IsTrue(m_Caps.get_Value("Pickup", "1")) & !bTransfer;
                if (UCClientUi.gSession != null)
                    mnuDeflect.Enabled = UCClientUi.gSession.HasPolicy("Pickup");
            }
            else if (sLocalState == "RINGING")
            {
                // When the local device is ringing and the target is not, the same item becomes
                // Deflect.
                mnuDeflect.Text = UCClientUi.Translate("Deflect");
                mnuDeflect.Tag = "Deflect";
                mnuDeflect.Visible = !m_FirstParty & Common.IsTrue(m_Caps.get_Value("Deflect", "1"));
            }

            // If we're doing a blind transfer back to ourselves then we need a transfer to a held call
            if (m_DeviceT != null)
            {
                // A connected local call makes the state OFFHOOK. A call held for transfer then
                // overrides it with HELD.
                if (Strings.Len(m_DeviceT.GetConnectionId("CONNECTED")) > 0)
                    sLocalState = "OFFHOOK";
                if (Strings.Len(m_DeviceT.GetConnectionId("HELDXFER")) > 0)
                    sLocalState = "HELD";
            }
            // Class type DP offers only Park, enabled while a local call is connected.
            if (Convert.ToString(xOther.get_Value("ClassType")) == "DP")
            {
                mnuMakeCall.Enabled = false;
                mnuTransfer.Text = UCClientUi.Translate("Park");
                mnuTransfer.Enabled = (sLocalState == "OFFHOOK");
                mnuVM.Enabled = false;
            }
            else if (sLocalState == "OFFHOOK")
            {
                // With a connected local call, Make call becomes a consult call and Transfer is
                // enabled. Voice mail transfer is enabled only for targets on the local equipment.
                mnuTransfer.Text = UCClientUi.Translate("Transfer");
                mnuMakeCall.Text = UCClientUi.trConsult;
                mnuMakeCall.Tag = "Consult";
                mnuTransfer.Enabled = true;
                mnuVM.Enabled = m_EquipmentId == Convert.ToString(xOther.get_Value("EquipmentId"));
            }
            else
            {
                // With no active local call only a plain call can be made.
                mnuTransfer.Text = UCClientUi.Translate("Transfer");
                mnuMakeCall.Text = UCClientUi.Translate("Make call");
                mnuMakeCall.Tag = "MakeCall";
                mnuTransfer.Enabled = false;
                mnuVM.Enabled = false;
            }

            // History is enabled only for entities without a federation domain, and the map needs
            // it enabled as well as a location.
            mnuHistory.Enabled = Strings.Len(xOther.get_Value(@"Federation\Domain")) == 0;
            mnuTransfer.Tag = "Transfer";
            mnuSendMsg.Tag = "SendMsg";

            mnuSendEmail.Visible = Strings.Len(xOther.get_Value("Email")) > 0;
            mnuShowMap.Visible = mnuHistory.Enabled & Strings.Len(xOther.get_Value(@"Location\LatLong")) > 0;
            mnuCalendar.Visible = UCClientUi.gSession.HasPolicy("OtherAvailability");
            mnuCalendar.Visible = Strings.InStr(Environment.CommandLine, "-beta", CompareMethod.Text) > 0;
            mnuCalendar.Enabled = Strings.Len(xOther.get_Value("Email")) > 0;
            // The separator and the Edit submenu appear only for administrators, and never for
            // first-party devices.
            ToolStripSeparator1.Visible = (UCClientUi.gSession.HasPolicy("Administrator") & !m_FirstParty);
            mnuEdit.Visible = (UCClientUi.gSession.HasPolicy("Administrator") & !m_FirstParty);

            if (UCClientUi.gSession != null)
            {
                // Call actions need the Control policy, and Transfer also needs blind-transfer
                // support.
                mnuMakeCall.Visible = UCClientUi.gSession.HasPolicy("Control");
                mnuTransfer.Visible = UCClientUi.gSession.HasPolicy("Control") & Common.IsTrue(m_Caps.get_Value("BlindTransfer", "1"));
                mnuSendMsg.Visible = UCClientUi.gSession.HasPolicy("Messaging") & (ExtendedSupport & UCClientUi.gSession.User != null) & !bTransfer;
                // Messages are offered only to entities whose class type starts with "U".
                if ("U" != Strings.Left((string)(xOther.get_Value("ClassType", "")), 1))
                {
                    mnuSendMsg.Visible = false;
                }
                mnuHistory.Visible = mnuHistory.Enabled & UCClientUi.gSession.HasPolicy("OtherHistory") & (ExtendedSupport & UCClientUi.gSession.User != null) & !bTransfer;
                // Privacy hides the target's call history.
                if (Common.IsTrue(xOther.get_Value("Privacy")))
                    mnuHistory.Visible = false;
            }

            mnuSendEmail.Tag = "SendEmail";
            mnuHistory.Tag = "History";

            // Any local state actions
            ToolStripSeparator2.Visible = !bTransfer;
            tsForward.Tag = "FORWARD";
            tsDND.Tag = "DND";

            // Not valid for USER types
            if (Convert.ToString(xOther.get_Value("Type")) == "USER")
            {
                // Forward and DND items are not offered for users.
                tsForward.Visible = false;
                tsDND.Visible = false;
                tsForwardCancel.Visible = false;
                return;
            }

            // If forwarded than CancelForward else 
            //  If DND then CancelDND else SET Tel and DND button
            if (Strings.Len(xOther.get_Value("ForwardState")) > 0 & Strings.UCase(Convert.ToString(xOther.get_Value("ForwardState"))) != "OFF")
            {
                // An active forward offers Cancel Forward; FORWARDCANCEL in its Tag selects the
                // command in tsAction_Click.
                tsForward.Visible = false;
                tsDND.Visible = false;
                tsForwardCancel.Visible = !m_FirstParty & Common.IsTrue(m_Caps.get_Value("Forward", "1")) & !bTransfer;
                tsForwardCancel.Text = UCClientUi.QT("&Cancel Forward", true);
                tsForwardCancel.Tag = "FORWARDCANCEL";
            }
            else if (Common.IsTrue(xOther.get_Value("DNDState", "OFF")))
            {
                // Active DND offers Cancel Do Not Disturb through the same menu item, tagged
                // DNDCANCEL.
                tsForward.Visible = false;
                tsDND.Visible = false;
                tsForwardCancel.Visible = !m_FirstParty & Common.IsTrue(m_Caps.get_Value("Dnd", "1")) & !bTransfer;
                tsForwardCancel.Text = UCClientUi.QT("&Cancel Do Not Disturb", true);
                tsForwardCancel.Tag = "DNDCANCEL";
            }
            else
            {
                // With neither forward nor DND active, both can be set, subject to capabilities
                // and transfer mode.
                tsForward.Visible = !m_FirstParty & Common.IsTrue(m_Caps.get_Value("Forward", "1")) & !bTransfer;
                tsDND.Visible = !m_FirstParty & Common.IsTrue(m_Caps.get_Value("Dnd", "1")) & !bTransfer;
                tsForwardCancel.Visible = false;
            }
        }

        /// <summary>
        /// Runs the chosen action against the entity in mnuContext.Tag. It does nothing without an
        /// entity or a telephony device.
        /// </summary>
        private void tsAction_Click(object sender, System.EventArgs e)
        {
            dbPacket xItem = null;
            dbPacket xVals = new dbPacket();
            string sText = null;

            xItem = (dbPacket)mnuContext.Tag;
            if (xItem == null)
                return;
            if (m_DeviceT == null)
                return;
            sText = Convert.ToString(xItem.get_Value("CurrentTel"));

            // The action comes from the clicked item's Tag, compared in upper case, so every
            // routed item needs a Tag. RedrawActions or the designer sets those Tags.
            switch (Strings.UCase(Convert.ToString(((ToolStripItem)sender).Tag)))
            {
                case "MAKECALL":
                    m_DeviceT.MakeCall(sText, "");
                    break;

                // Consult starts a transfer setup toward the target's number.
                case "CONSULT":
                    m_DeviceT.SetupTransfer("*", sText);
                    break;

                case "PICKUP":
                    m_DeviceT.Pickup(sText);
                    break;

                case "DEFLECT":
                    m_DeviceT.Deflect("*", sText);
                    break;

                case "TRANSFER":
                    m_DeviceT.TransferBlind("*", sText);
                    break;

                case "VM":
                    m_DeviceT.TransferVM("*", sText);
                    break;

                // Sets a history filter by device or user id and raises DoAction. The DEVUC types
                // take the part after "User:" or "Device:", so "x.User:42" gives "42". Other types
                // do nothing.
                case "HISTORY":
                    string sInput = Convert.ToString(xItem.get_Value("Id"));
                    switch (Strings.UCase(Convert.ToString(xItem.get_Value("Type"))))
                    {
                        case "DEVICE":
                            xItem.set_Value(@"Filter\DeviceId", null, sInput);
                            break;
                        case "USER":
                            xItem.set_Value(@"Filter\UserId", null, sInput);
                            break;
                        case "DEVUC.USER":
                            xItem.set_Value(@"Filter\UserId", null, Strings.Mid(sInput, Strings.InStr(sInput + "User:", "User:", CompareMethod.Text) + 5));
                            break;
                        case "DEVUC.DEVICE":
                            xItem.set_Value(@"Filter\DeviceId", null, Strings.Mid(sInput, Strings.InStr(sInput + "Device:", "Device:", CompareMethod.Text) + 7));
                            break;
                        default:
                            return;
                    }
                    if (DoAction != null)
                        DoAction("OtherHistory(,Name=" + Convert.ToString(xItem.get_Value("Name")) + ")", xItem);
                    break;

                case "SENDMSG":
                    if (xItem == null)
                        return;
                    // A federated contact's domain is appended to the destination, as in
                    // "ShortName@domain".
                    string dom = Convert.ToString(xItem.get_Value(@"Federation\Domain"));
                    if (Strings.Len(dom) > 0)
                    {
                        dom = "@" + dom;
                    }
                    if (DoAction != null)
                        DoAction("Message(,Destination=" + Convert.ToString(xItem.get_Value("ShortName")) + dom + ")", null);
                    break;

                case "SENDEMAIL":
                    if (xItem == null)
                        return;
                    // Opens the default mail program through a mailto: link.
                    Process.Start("mailto:" + Convert.ToString(xItem.get_Value("Email")));
                    break;

                case "SENDSMS":
                    if (xItem == null)
                        return;
                    if (DoAction != null)
                        DoAction("Message(,Destination=" + Convert.ToString(xItem.get_Value("Mobile")) + ")", null);
                    break;

                case "PROFILE":
                    sText = "Profile()";
                    dbResult r = null;
                    if (!r.Success)
                        return;
                    xVals.set_Value("Availability", null, r.get_Value("Availability"));
                    xVals.set_Value("AbsenceText", null, r.get_Value("AbsenceText"));
                    UCClientUi.gSession.dbSet("USER", new dbFilter("Id", xItem.get_Value("Id")), xVals);
                    break;

                // Opens the user or extension editor, then redraws the selected row.
                case "EDIT":
                    frmEdit frmEdit = new frmEdit();
                    if (Strings.UCase(Convert.ToString(xItem.get_Value("Type", "Ext"))) == "USER")
                        frmEdit.ShowUserDialog(xItem);
                    else
                        frmEdit.ShowExtensionDialog(xItem);
                    if (ListView1.SelectedItems.Count > 0)
                        RedrawItem(ListView1.SelectedItems[0]);
                    break;

                // DND on, forward off and DND off each send a DEVICE Feature command with the
                // entity id and the new state.
                case "DND":
                    xVals.set_Value("Id", null, xItem.get_Value("Id"));
                    xVals.set_Value("Feature", null, "DND");
                    xVals.set_Value("State", null, "ON");
                    UCClientUi.gSession.dbCommand("DEVICE", "Feature", xVals);
                    break;

                case "FORWARDCANCEL":
                    xVals.set_Value("Id", null, xItem.get_Value("Id"));
                    xVals.set_Value("Feature", null, "FORWARD");
                    xVals.set_Value("State", null, "OFF");
                    UCClientUi.gSession.dbCommand("DEVICE", "Feature", xVals);
                    break;

                case "DNDCANCEL":
                    xVals.set_Value("Id", null, xItem.get_Value("Id"));
                    xVals.set_Value("Feature", null, "DND");
                    xVals.set_Value("State", null, "OFF");
                    UCClientUi.gSession.dbCommand("DEVICE", "Feature", xVals);
                    break;

                // Opens a map query for the target's coordinates. The host suffix comes from the
                // local device's country code, defaulting to "com".
                case "MAP":
                    string sLatLong = Convert.ToString(xItem.get_Value(@"Location\LatLong"));
                    if (Strings.Len(sLatLong) > 0)
                    {
                        string sURL = "com";
                        var xLocation = (dbPacket)m_Device.GetProperty("Location");
                        if (xLocation != null)
                        {
                            sURL = Convert.ToString(xLocation.get_Value(@"Country\CountryCode", "com")).ToLower();
                            switch (sURL)
                            {
                                case "us":
                                    sURL = "com";
                                    break;
                                case "ag":
                                case "af":
                                case "ai":
                                case "ar":
                                case "au":
                                case "bd":
                                case "bh":
                                case "bn":
                                case "bo":
                                case "br":
                                case "bz":
                                case "co":
                                case "cu":
                                case "do":
                                case "ec":
                                case "eg":
                                case "et":
                                case "fj":
                                case "gh":
                                case "gi":
                                case "gt":
                                case "gy":
                                case "hk":
                                case "jm":
                                case "ly":
                                case "mx":
                                case "my":
                                case "na":
                                case "nf":
                                case "ng":
                                case "ni":
                                case "np":
                                case "om":
                                case "pa":
                                case "pe":
                                case "ph":
                                case "pk":
                                case "pr":
                                case "py":
                                case "qa":
                                case "sa":
                                case "sb":
                                case "sg":
                                case "sv":
                                case "tj":
                                case "uy":
                                case "vc":
                                case "vn":
                                    // These country codes use a "com." prefix before the code.
                                    sURL = "com." + sURL;
                                    break;
                                case "bw":
                                case "ck":
                                case "cr":
                                case "id":
                                case "il":
                                case "in":
                                case "jp":
                                case "ke":
                                case "kr":
                                case "ls":
                                case "ma":
                                case "nz":
                                case "th":
                                case "ug":
                                case "uk":
                                case "uz":
                                case "ve":
                                case "vi":
                                case "za":
                                case "zm":
                                case "zw":
                                    // These country codes use a "co." prefix before the code. Any
                                    // code in neither list is used as it is.
                                    sURL = "co." + sURL;
                                    break;
                            }
                        }
                        sURL = "http://maps.google." + sURL;
                        sURL = sURL + "?q=" + sLatLong;
                        Process.Start(sURL);
                    }
                    break;
            }
        }

        /// <summary>
        /// Standard designer disposal: the component container first, then the base control.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Only the first three columns carry a field name in Tag. The rest have no Tag, and
        /// RedrawItem reads an empty field name for them.
        /// </summary>
        internal System.Windows.Forms.ColumnHeader colTel;
        internal System.Windows.Forms.ColumnHeader colName;
        internal System.Windows.Forms.ColumnHeader colDepartment;
        internal System.Windows.Forms.ColumnHeader colState;
        internal System.Windows.Forms.ColumnHeader colDirectionState;
        internal System.Windows.Forms.ColumnHeader colAvailability;
        internal System.Windows.Forms.ColumnHeader colAgentState;
        internal System.Windows.Forms.ColumnHeader colDND;
        internal System.Windows.Forms.ColumnHeader colForward;
        internal System.Windows.Forms.ColumnHeader colMessageState;
        internal System.Windows.Forms.ToolStripButton tsAll;
        internal System.Windows.Forms.ListView ListView1;
        internal System.Windows.Forms.ContextMenuStrip mnuContext;
        internal System.Windows.Forms.ToolStripMenuItem mnuMakeCall;
        internal System.Windows.Forms.ToolStripMenuItem mnuTransfer;
        internal System.Windows.Forms.ToolStripMenuItem mnuVM;
        public System.Windows.Forms.ToolStripMenuItem mnuHistory;
        public System.Windows.Forms.ToolStripMenuItem mnuSendMsg;
        internal System.Windows.Forms.ToolStripMenuItem mnuSendEmail;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        internal System.Windows.Forms.ToolStripMenuItem tsProfile;
        internal System.Windows.Forms.ToolStripMenuItem tsForward;
        internal System.Windows.Forms.ToolStripTextBox tsForwardDest;
        internal System.Windows.Forms.ToolStripMenuItem tsDND;
        internal System.Windows.Forms.ToolStripMenuItem tsForwardCancel;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator2;
        internal System.Windows.Forms.ToolStripMenuItem mnuAddPage;
        internal System.Windows.Forms.ToolStripMenuItem mnuRemove;
        internal System.Windows.Forms.ToolStripMenuItem mnuNewPage;
        internal System.Windows.Forms.ToolStripMenuItem mnuDeflect;
        internal System.Windows.Forms.ToolStripMenuItem mnuEdit;
        internal System.Windows.Forms.ToolStripMenuItem tsEditDetails;
        internal System.Windows.Forms.ToolStripMenuItem mnuShowMap;
        internal System.Windows.Forms.ToolStripMenuItem mnuCalendar;
        /// <summary>
        /// Spacer label resized by Toolbar_Resize to push the search box and menu to the right.
        /// </summary>
        internal System.Windows.Forms.ToolStripLabel tsBlank;
        public System.Windows.Forms.ToolStripDropDownButton tsMenu;
        internal System.Windows.Forms.ToolStripMenuItem tsPage;
        internal System.Windows.Forms.ToolStripMenuItem tsAdd;
        internal System.Windows.Forms.ToolStripMenuItem tsEdit;
        internal System.Windows.Forms.ToolStripMenuItem tsRemove;
        internal System.Windows.Forms.ToolStripMenuItem SortToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mnuSortShortName;
        internal System.Windows.Forms.ToolStripMenuItem mnuSortName;
        internal System.Windows.Forms.ToolStripMenuItem GroupToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mnuGroupDept;
        internal System.Windows.Forms.ToolStripMenuItem mnuGroupNone;
        internal System.Windows.Forms.ToolStripMenuItem StyleToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mnuStyleTiles;
        internal System.Windows.Forms.ToolStripMenuItem mnuStyleList;
        internal System.Windows.Forms.ToolStripMenuItem mnuStyleLarge;
        internal System.Windows.Forms.ToolStripMenuItem mnuStyleSmall;
        internal System.Windows.Forms.ToolStripButton tsUsers;
        internal System.Windows.Forms.ToolStripTextBox tsSearch;
        internal System.Windows.Forms.ToolStrip Toolbar;
        internal System.Windows.Forms.ToolStripButton toolStripButton1;
        internal System.Windows.Forms.ToolStripButton toolStripButton2;
        internal System.Windows.Forms.ToolStripMenuItem mnuGroupLocation;
        internal System.Windows.Forms.ToolStripMenuItem mnuGroupEquipment;

        /// <summary>
        /// Builds the controls. The toolbar order tsAll, tsUsers, tsBlank, tsSearch, tsMenu is
        /// assumed by AddPage's Count - 3 and by the page indices. Menu item Tags such as SHORTNAME
        /// and DEPARTMENT feed the sort and group handlers.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PresenceView2));
            this.tsAll = new System.Windows.Forms.ToolStripButton();
            this.tsUsers = new System.Windows.Forms.ToolStripButton();
            this.tsBlank = new System.Windows.Forms.ToolStripLabel();
            this.tsSearch = new System.Windows.Forms.ToolStripTextBox();
            this.tsMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsPage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.SortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSortShortName = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSortName = new System.Windows.Forms.ToolStripMenuItem();
            this.GroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGroupDept = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGroupEquipment = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGroupNone = new System.Windows.Forms.ToolStripMenuItem();
            this.StyleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStyleTiles = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStyleList = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStyleLarge = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStyleSmall = new System.Windows.Forms.ToolStripMenuItem();
            this.ListView1 = new System.Windows.Forms.ListView();
            this.colTel = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colDepartment = new System.Windows.Forms.ColumnHeader();
            this.colState = new System.Windows.Forms.ColumnHeader();
            this.colDirectionState = new System.Windows.Forms.ColumnHeader();
            this.colAvailability = new System.Windows.Forms.ColumnHeader();
            this.colAgentState = new System.Windows.Forms.ColumnHeader();
            this.colDND = new System.Windows.Forms.ColumnHeader();
            this.colForward = new System.Windows.Forms.ColumnHeader();
            this.colMessageState = new System.Windows.Forms.ColumnHeader();
            this.mnuContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuDeflect = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMakeCall = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVM = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSendMsg = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSendEmail = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowMap = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCalendar = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsEditDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.tsForward = new System.Windows.Forms.ToolStripMenuItem();
            this.tsForwardDest = new System.Windows.Forms.ToolStripTextBox();
            this.tsDND = new System.Windows.Forms.ToolStripMenuItem();
            this.tsForwardCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAddPage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNewPage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.Toolbar = new System.Windows.Forms.ToolStrip();
            this.mnuGroupLocation = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContext.SuspendLayout();
            this.Toolbar.SuspendLayout();
            this.SuspendLayout();
            //
            // tsAll
            //
            this.tsAll.BackColor = System.Drawing.Color.FromArgb(194, 224, 255);
            this.tsAll.DoubleClickEnabled = true;
            this.tsAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsAll.Name = "tsAll";
            this.tsAll.Size = new System.Drawing.Size(83, 19);
            this.tsAll.Text = "All extensions";
            this.tsAll.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsAll.ToolTipText = "All extensions";
            //
            // tsUsers
            //
            this.tsUsers.DoubleClickEnabled = true;
            this.tsUsers.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsUsers.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsUsers.Name = "tsUsers";
            this.tsUsers.Size = new System.Drawing.Size(55, 19);
            this.tsUsers.Text = "All users";
            this.tsUsers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsUsers.ToolTipText = "All users";
            this.tsUsers.Visible = false;
            //
            // tsBlank
            //
            this.tsBlank.AutoSize = false;
            this.tsBlank.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBlank.Name = "tsBlank";
            this.tsBlank.Size = new System.Drawing.Size(0, 0);
            //
            // tsSearch
            //
            this.tsSearch.AutoSize = false;
            this.tsSearch.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsSearch.ForeColor = System.Drawing.Color.LightGray;
            this.tsSearch.Name = "tsSearch";
            this.tsSearch.Size = new System.Drawing.Size(120, 19);
            this.tsSearch.Text = "(Enter search text or number to dial)";
            //
            // tsMenu
            //
            this.tsMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPage,
            this.SortToolStripMenuItem,
            this.GroupToolStripMenuItem,
            this.StyleToolStripMenuItem});
            this.tsMenu.Image = global::UCClientUI.Properties.Resources.PresenceView16;
            this.tsMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsMenu.Name = "tsMenu";
            this.tsMenu.Size = new System.Drawing.Size(29, 20);
            //
            // tsPage
            //
            this.tsPage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsAdd,
            this.tsEdit,
            this.tsRemove});
            this.tsPage.Name = "tsPage";
            this.tsPage.Size = new System.Drawing.Size(111, 22);
            this.tsPage.Text = "&Page";
            //
            // tsAdd
            //
            this.tsAdd.Name = "tsAdd";
            this.tsAdd.Size = new System.Drawing.Size(117, 22);
            this.tsAdd.Text = "&Add";
            //
            // tsEdit
            //
            this.tsEdit.Name = "tsEdit";
            this.tsEdit.Size = new System.Drawing.Size(117, 22);
            this.tsEdit.Text = "&Edit";
            //
            // tsRemove
            //
            this.tsRemove.Enabled = false;
            this.tsRemove.Name = "tsRemove";
            this.tsRemove.Size = new System.Drawing.Size(117, 22);
            this.tsRemove.Text = "&Remove";
            //
            // SortToolStripMenuItem
            //
            this.SortToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSortShortName,
            this.mnuSortName});
            this.SortToolStripMenuItem.Name = "SortToolStripMenuItem";
            this.SortToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.SortToolStripMenuItem.Text = "&Sort by";
            //
            // mnuSortShortName
            //
            this.mnuSortShortName.Name = "mnuSortShortName";
            this.mnuSortShortName.Size = new System.Drawing.Size(118, 22);
            this.mnuSortShortName.Tag = "SHORTNAME";
            this.mnuSortShortName.Text = "&Number";
            //
            // mnuSortName
            //
            this.mnuSortName.Name = "mnuSortName";
            this.mnuSortName.Size = new System.Drawing.Size(118, 22);
            this.mnuSortName.Tag = "NAME";
            this.mnuSortName.Text = "Na&me";
            //
            // GroupToolStripMenuItem
            //
            this.GroupToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGroupDept,
            this.mnuGroupEquipment,
            this.mnuGroupNone});
            this.GroupToolStripMenuItem.Name = "GroupToolStripMenuItem";
            this.GroupToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.GroupToolStripMenuItem.Text = "&Group";
            //
            // mnuGroupDept
            //
            this.mnuGroupDept.Name = "mnuGroupDept";
            this.mnuGroupDept.Size = new System.Drawing.Size(137, 22);
            this.mnuGroupDept.Tag = "DEPARTMENT";
            this.mnuGroupDept.Text = "&Department";
            //
            // mnuGroupEquipment
            //
            this.mnuGroupEquipment.Name = "mnuGroupEquipment";
            this.mnuGroupEquipment.Size = new System.Drawing.Size(137, 22);
            this.mnuGroupEquipment.Tag = "EQUIPMENT\\NAME";
            this.mnuGroupEquipment.Text = "&Site";
            //
            // mnuGroupNone
            //
            this.mnuGroupNone.Name = "mnuGroupNone";
            this.mnuGroupNone.Size = new System.Drawing.Size(137, 22);
            this.mnuGroupNone.Text = "&None";
            //
            // StyleToolStripMenuItem
            //
            this.StyleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuStyleTiles,
            this.mnuStyleList,
            this.mnuStyleLarge,
            this.mnuStyleSmall});
            this.StyleToolStripMenuItem.Name = "StyleToolStripMenuItem";
            this.StyleToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.StyleToolStripMenuItem.Text = "&Style";
            this.StyleToolStripMenuItem.Visible = false;
            //
            // mnuStyleTiles
            //
            this.mnuStyleTiles.Name = "mnuStyleTiles";
            this.mnuStyleTiles.Size = new System.Drawing.Size(134, 22);
            this.mnuStyleTiles.Text = "&Tiles";
            //
            // mnuStyleList
            //
            this.mnuStyleList.Name = "mnuStyleList";
            this.mnuStyleList.Size = new System.Drawing.Size(134, 22);
            this.mnuStyleList.Text = "&List";
            //
            // mnuStyleLarge
            //
            this.mnuStyleLarge.Name = "mnuStyleLarge";
            this.mnuStyleLarge.Size = new System.Drawing.Size(134, 22);
            this.mnuStyleLarge.Text = "&Large icons";
            //
            // mnuStyleSmall
            //
            this.mnuStyleSmall.Name = "mnuStyleSmall";
            this.mnuStyleSmall.Size = new System.Drawing.Size(134, 22);
            this.mnuStyleSmall.Text = "&Small icons";
            //
            // ListView1
            //
            this.ListView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTel,
            this.colName,
            this.colDepartment,
            this.colState,
            this.colDirectionState,
            this.colAvailability,
            this.colAgentState,
            this.colDND,
            this.colForward,
            this.colMessageState});
            this.ListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListView1.Location = new System.Drawing.Point(0, 23);
            this.ListView1.Name = "ListView1";
            this.ListView1.OwnerDraw = true;
            this.ListView1.ShowItemToolTips = true;
            this.ListView1.Size = new System.Drawing.Size(425, 315);
            this.ListView1.TabIndex = 14;
            this.ListView1.UseCompatibleStateImageBehavior = false;
            //
            // colTel
            //
            this.colTel.Tag = "Tel";
            this.colTel.Text = "Tel";
            this.colTel.Width = 80;
            //
            // colName
            //
            this.colName.Tag = "Name";
            this.colName.Text = "Name";
            this.colName.Width = 150;
            //
            // colDepartment
            //
            this.colDepartment.Tag = "Department";
            this.colDepartment.Text = "Department";
            this.colDepartment.Width = 150;
            //
            // colState
            //
            this.colState.Text = "State";
            //
            // colDirectionState
            //
            this.colDirectionState.Text = "Direction";
            //
            // colAvailability
            //
            this.colAvailability.Text = "Availability";
            //
            // colAgentState
            //
            this.colAgentState.Text = "Agent state";
            //
            // colDND
            //
            this.colDND.Text = "DND";
            //
            // colForward
            //
            this.colForward.Text = "Forward";
            //
            // colMessageState
            //
            this.colMessageState.Text = "Voice mail";
            //
            // mnuContext
            //
            this.mnuContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDeflect,
            this.mnuMakeCall,
            this.mnuTransfer,
            this.mnuVM,
            this.mnuHistory,
            this.mnuSendMsg,
            this.mnuSendEmail,
            this.mnuShowMap,
            this.mnuCalendar,
            this.ToolStripSeparator1,
            this.mnuEdit,
            this.ToolStripSeparator2,
            this.mnuAddPage,
            this.mnuRemove});
            this.mnuContext.Name = "mnuContext";
            this.mnuContext.Size = new System.Drawing.Size(176, 280);
            //
            // mnuDeflect
            //
            this.mnuDeflect.Image = global::UCClientUI.Properties.Resources.Deflect16;
            this.mnuDeflect.Name = "mnuDeflect";
            this.mnuDeflect.Size = new System.Drawing.Size(175, 22);
            this.mnuDeflect.Text = "Deflect";
            //
            // mnuMakeCall
            //
            this.mnuMakeCall.Image = global::UCClientUI.Properties.Resources.MakeCall16;
            this.mnuMakeCall.Name = "mnuMakeCall";
            this.mnuMakeCall.Size = new System.Drawing.Size(175, 22);
            this.mnuMakeCall.Text = "Make call";
            //
            // mnuTransfer
            //
            this.mnuTransfer.Image = global::UCClientUI.Properties.Resources.Transfer16;
            this.mnuTransfer.Name = "mnuTransfer";
            this.mnuTransfer.Size = new System.Drawing.Size(175, 22);
            this.mnuTransfer.Text = "Transfer";
            //
            // mnuVM
            //
            this.mnuVM.Image = ((System.Drawing.Image)(resources.GetObject("mnuVM.Image")));
            this.mnuVM.Name = "mnuVM";
            this.mnuVM.Size = new System.Drawing.Size(175, 22);
            this.mnuVM.Tag = "VM";
            this.mnuVM.Text = "Voice mail transfer";
            //
            // mnuHistory
            //
            this.mnuHistory.Image = global::UCClientUI.Properties.Resources.CallHistory16;
            this.mnuHistory.Name = "mnuHistory";
            this.mnuHistory.Size = new System.Drawing.Size(175, 22);
            this.mnuHistory.Text = "Call History";
            this.mnuHistory.Visible = false;
            //
            // mnuSendMsg
            //
            this.mnuSendMsg.Image = global::UCClientUI.Properties.Resources.Chat_Icon;
            this.mnuSendMsg.Name = "mnuSendMsg";
            this.mnuSendMsg.Size = new System.Drawing.Size(175, 22);
            this.mnuSendMsg.Text = "Send message";
            this.mnuSendMsg.Visible = false;
            //
            // mnuSendEmail
            //
            this.mnuSendEmail.Image = global::UCClientUI.Properties.Resources.Email16;
            this.mnuSendEmail.Name = "mnuSendEmail";
            this.mnuSendEmail.Size = new System.Drawing.Size(175, 22);
            this.mnuSendEmail.Text = "Send email";
            this.mnuSendEmail.Visible = false;
            //
            // mnuShowMap
            //
            this.mnuShowMap.Image = global::UCClientUI.Properties.Resources.Locate16;
            this.mnuShowMap.Name = "mnuShowMap";
            this.mnuShowMap.Size = new System.Drawing.Size(175, 22);
            this.mnuShowMap.Tag = "MAP";
            this.mnuShowMap.Text = "Show on &map";
            this.mnuShowMap.Visible = false;
            //
            // mnuCalendar
            //
            this.mnuCalendar.Image = global::UCClientUI.Properties.Resources.Calendar16;
            this.mnuCalendar.Name = "mnuCalendar";
            this.mnuCalendar.Size = new System.Drawing.Size(175, 22);
            this.mnuCalendar.Tag = "CALENDAR";
            this.mnuCalendar.Text = "&Calendar";
            this.mnuCalendar.Visible = false;
            //
            // ToolStripSeparator1
            //
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(172, 6);
            //
            // mnuEdit
            //
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsProfile,
            this.tsEditDetails,
            this.tsForward,
            this.tsDND,
            this.tsForwardCancel});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Size = new System.Drawing.Size(175, 22);
            this.mnuEdit.Text = "&Edit";
            //
            // tsProfile
            //
            this.tsProfile.Image = global::UCClientUI.Properties.Resources.Availability16;
            this.tsProfile.Name = "tsProfile";
            this.tsProfile.Size = new System.Drawing.Size(172, 22);
            this.tsProfile.Text = "&Availability";
            this.tsProfile.Visible = false;
            //
            // tsEditDetails
            //
            this.tsEditDetails.Image = global::UCClientUI.Properties.Resources.Edit16;
            this.tsEditDetails.Name = "tsEditDetails";
            this.tsEditDetails.Size = new System.Drawing.Size(172, 22);
            this.tsEditDetails.Tag = "EDIT";
            this.tsEditDetails.Text = "&Edit details";
            //
            // tsForward
            //
            this.tsForward.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsForwardDest});
            this.tsForward.Image = global::UCClientUI.Properties.Resources.ForwardAll16;
            this.tsForward.Name = "tsForward";
            this.tsForward.Size = new System.Drawing.Size(172, 22);
            this.tsForward.Text = "Set Forward &All";
            //
            // tsForwardDest
            //
            this.tsForwardDest.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsForwardDest.ForeColor = System.Drawing.Color.Gray;
            this.tsForwardDest.Name = "tsForwardDest";
            this.tsForwardDest.Size = new System.Drawing.Size(120, 23);
            this.tsForwardDest.Text = "(Enter destination)";
            //
            // tsDND
            //
            this.tsDND.Image = global::UCClientUI.Properties.Resources.Dnd16;
            this.tsDND.Name = "tsDND";
            this.tsDND.Size = new System.Drawing.Size(172, 22);
            this.tsDND.Text = "&Set Do Not Disturb";
            //
            // tsForwardCancel
            //
            this.tsForwardCancel.Image = global::UCClientUI.Properties.Resources.ForwardNone16;
            this.tsForwardCancel.Name = "tsForwardCancel";
            this.tsForwardCancel.Size = new System.Drawing.Size(172, 22);
            this.tsForwardCancel.Text = "&Cancel";
            //
            // ToolStripSeparator2
            //
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            this.ToolStripSeparator2.Size = new System.Drawing.Size(172, 6);
            //
            // mnuAddPage
            //
            this.mnuAddPage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNewPage});
            this.mnuAddPage.Image = global::UCClientUI.Properties.Resources.Configuration_Add;
            this.mnuAddPage.Name = "mnuAddPage";
            this.mnuAddPage.Size = new System.Drawing.Size(175, 22);
            this.mnuAddPage.Text = "Add to page";
            //
            // mnuNewPage
            //
            this.mnuNewPage.Name = "mnuNewPage";
            this.mnuNewPage.Size = new System.Drawing.Size(135, 22);
            this.mnuNewPage.Text = "(New page)";
            //
            // mnuRemove
            //
            this.mnuRemove.Image = global::UCClientUI.Properties.Resources.Configuration_Remove;
            this.mnuRemove.Name = "mnuRemove";
            this.mnuRemove.Size = new System.Drawing.Size(175, 22);
            this.mnuRemove.Text = "&Remove from page";
            this.mnuRemove.Visible = false;
            //
            // Toolbar
            //
            this.Toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.Toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsAll,
            this.tsUsers,
            this.tsBlank,
            this.tsSearch,
            this.tsMenu});
            this.Toolbar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.Toolbar.Location = new System.Drawing.Point(0, 0);
            this.Toolbar.Name = "Toolbar";
            this.Toolbar.Size = new System.Drawing.Size(425, 23);
            this.Toolbar.TabIndex = 15;
            //
            // mnuGroupLocation
            //
            this.mnuGroupLocation.Name = "mnuGroupLocation";
            this.mnuGroupLocation.Size = new System.Drawing.Size(32, 19);
            //
            // PresenceView2
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ListView1);
            this.Controls.Add(this.Toolbar);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Name = "PresenceView2";
            this.Size = new System.Drawing.Size(425, 338);
            this.mnuContext.ResumeLayout(false);
            this.Toolbar.ResumeLayout(false);
            this.Toolbar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Signature of ConfigurationChanged, which carries the packet SaveConfig has stored.
        /// </summary>
        public delegate void ConfigurationChangedEventHandler(dbPacket xConfig);
        /// <summary>
        /// Signature of DoAction: an action string, plus values that may be null.
        /// </summary>
        public delegate void DoActionEventHandler(string sAction, dbPacket xValues);
        /// <summary>
        /// Signature of ItemChanged: the entity id and its list item.
        /// </summary>
        public delegate void ItemChangedEventHandler(string sId, ListViewItem Item);
    }
}
