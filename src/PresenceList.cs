/*
 * Shows a presence list of extensions, users or hand-picked peers in a DataGridView, with a detail
 * panel and call-action buttons for the selected row. One of three Initialize overloads picks the
 * source: the shared common device, a database entity query with a filter, or a telephony device
 * whose capabilities decide which columns and menus show. Each overload first tears down earlier
 * sources through PresenceList_Disposed. Entity and peer collections raise Added, Removed and
 * Updated events, which are marshalled to the UI thread and turned into rows by RedrawRow, with
 * each dbPacket kept in its row's Tag. GroupAndSort rebuilds group header rows, sorts, nests
 * devices under users in the combined view and reapplies the search filter, unless a bulk load has
 * set m_NoRescan. LoadCustom reads and SaveCustom writes the view, sort, group, column layout and
 * open state, either to a local XML file or to the session database.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using UCClient;
using UCClient.Interfaces;

namespace UCClientUI;

/// <summary>
/// Each grid row holds its entity or peer as a dbPacket in Row.Tag. Column 0 (colGroup, hidden)
/// carries the sort key that GroupAndSort writes. Group headers are extra rows whose packet holds
/// Group and Open values instead of entity data.
/// </summary>
[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
public class PresenceList : UserControl
{
    /// <summary>
    /// Raised through DoAction by tsAction_Click. sAction is a command text such as
    /// "Message(,Destination=201)", and xValues is the packet of the row shown in the detail panel.
    /// </summary>
    public delegate void DoActionEventHandler(string sAction, dbPacket xValues);

    /// <summary>
    /// Lets m_Device_DeviceEvent post the device overload of Initialize to the UI thread when the
    /// device reports it is ready.
    /// </summary>
    public delegate void InitializeDev_Delegate(IDeviceTelephony Device, string sView);

    /// <summary>
    /// SetFocus posts itself through this delegate with state 1, so the second call runs on the UI
    /// thread.
    /// </summary>
    public delegate void Delegate_SetFocus(object state);

    /// <summary>
    /// Shared by AddPeer and AddPeers to re-enter themselves on the UI thread when they are called
    /// from another thread.
    /// </summary>
    public delegate void Delegate_AddPeer(string sId);

    /// <summary>
    /// Marshals entity Added events into Devices_Added on the UI thread.
    /// </summary>
    private delegate void Delegate_Devices_Added(string sEntityId, dbPacket EntityOrPeer);

    /// <summary>
    /// Marshals PendingEvent results into m_Device_PendingEvent on the UI thread.
    /// </summary>
    private delegate void Delegate_PendingEvent(dbResult Result);

    /// <summary>
    /// Orders grid rows by three keys: the text in cell 0, then the packet's Type attribute in
    /// reverse order, then the column named by the sort key. GroupAndSort writes
    /// "&lt;GROUP&gt;-A000" into header rows and "&lt;GROUP&gt;-A001" into member rows, so each
    /// header sorts directly above its members.
    /// </summary>
    private class PresenceComparer : System.Collections.IComparer
    {
        private string m_Group = "";

        private string m_Sort = "";

        public int Compare(object x, object y)
        {
            DataGridViewRow dataGridViewRow = (DataGridViewRow)x;
            DataGridViewRow dataGridViewRow2 = (DataGridViewRow)y;
            // Example: "SALES-A000" < "SALES-A001" < "SUPPORT-A000", so a group's header, its
            // members and the next header follow in that order. With no grouping, every cell 0 is
            // empty and this key never decides.
            if (string.Compare(Convert.ToString(dataGridViewRow.Cells[0].Value), Convert.ToString(dataGridViewRow2.Cells[0].Value)) < 0)
            {
                return -1;
            }

            if (string.Compare(Convert.ToString(dataGridViewRow.Cells[0].Value), Convert.ToString(dataGridViewRow2.Cells[0].Value)) > 0)
            {
                return 1;
            }

            // The Type comparison is inverted: the larger Type text sorts first, so within one
            // group key "USER" rows come before "DEVICE" rows. The combined-view nesting in
            // GroupAndSort walks the rows in that order.
            if (string.Compare(((dbPacket)dataGridViewRow.Tag).get_Attribute("Type", null).ToString(), ((dbPacket)dataGridViewRow2.Tag).get_Attribute("Type", null).ToString()) > 0)
            {
                return -1;
            }

            if (string.Compare(((dbPacket)dataGridViewRow.Tag).get_Attribute("Type", null).ToString(), ((dbPacket)dataGridViewRow2.Tag).get_Attribute("Type", null).ToString()) < 0)
            {
                return 1;
            }

            // An empty sort key skips this step. Otherwise cell values compare as text, so "100"
            // sorts before "20".
            if (Strings.Len(m_Sort) > 0)
            {
                if (string.Compare(dataGridViewRow.Cells[m_Sort].Value.ToString(), dataGridViewRow2.Cells[m_Sort].Value.ToString()) < 0)
                {
                    return -1;
                }

                if (string.Compare(dataGridViewRow.Cells[m_Sort].Value.ToString(), dataGridViewRow2.Cells[m_Sort].Value.ToString()) > 0)
                {
                    return 1;
                }
            }

            return 0;
        }

        public PresenceComparer(string _Group, string _Sort)
        {
            m_Group = _Group;
            m_Sort = _Sort;
        }
    }

    /// <summary>
    /// Backing field for ExtendedSupport, which gates the email, message and history menu entries.
    /// </summary>
    private bool _ExtendedSupport;

    /// <summary>
    /// Read from the NoUsers branding value in InitVars. The device overload of Initialize shows
    /// the email menu in the DEVICE view only when this is set.
    /// </summary>
    public bool NoUsers;

    /// <summary>
    /// Fallback column layout for LoadCustom when the stored settings carry no Columns value. It
    /// uses the "name,displayIndex,width;" form that SaveCustom writes.
    /// </summary>
    public string Columns = "";

    /// <summary>
    /// Upper-cased name of the column that rows are grouped by, such as "COLDEPARTMENT". Empty
    /// means no grouping, and GroupAndSort clears it when no column has that name.
    /// </summary>
    private string m_Group = "";

    /// <summary>
    /// Upper-cased name of the column used as the last sort key. GroupAndSort swaps it to "COLNAME"
    /// when it equals the group column.
    /// </summary>
    private string m_Sort = "COLCURRENTTEL";

    /// <summary>
    /// Records which Initialize overload built the list: "" for the plain device, "FILTER" for an
    /// entity query and "DEVICE" for a telephony device. mnuView_Click re-runs the matching
    /// overload.
    /// </summary>
    private string m_Mode = "";

    /// <summary>
    /// Upper-cased view name: DEVICE, USER, EXTENSION, COMBINED or CUSTOM. LoadCustom replaces
    /// "LAST" with the stored view.
    /// </summary>
    private string m_View = "";

    private string m_ActionId = "";

    /// <summary>
    /// Number that the action buttons dial, deflect or transfer to. RedrawActions sets it from the
    /// shown row's CurrentTel, or from its ShortName when CurrentTel is missing.
    /// </summary>
    private string m_ActionTel = "";

    /// <summary>
    /// Peer ids in the list, each followed by a comma, for example "12,15,". AddPeer checks and
    /// appends to it, tsRemove_Click removes from it and SaveCustom stores it as Ids.
    /// </summary>
    private string m_CustomIds = "";

    /// <summary>
    /// Natural widths of the action buttons, captured by the constructor and indexed like
    /// tsActions.Items. Slot 0 belongs to the spacer label and stays zero.
    /// </summary>
    private int[] m_ActionWidth = new int[4];

    /// <summary>
    /// Blocks SaveCustom while true. It starts true, and LoadCustom holds it true while applying
    /// widths and display indexes. Those changes raise column events that would otherwise save a
    /// half-restored layout.
    /// </summary>
    private bool m_NoSave = true;

    /// <summary>
    /// Names of collapsed groups, each followed by ",,," after a leading ",,,", e.g. ",,,SALES,,,".
    /// GroupAndSort reads it for new headers and rebuilds it from the header rows.
    /// </summary>
    private string m_Closed = "";

    /// <summary>
    /// Comma-delimited ShortNames of users whose devices are expanded in the combined view, e.g.
    /// ",101,102,".
    /// </summary>
    private string m_OpenUser = "";

    /// <summary>
    /// Basic mode, set through Basic. It hides the combined view and disables history.
    /// </summary>
    private bool m_Basic;

    private IDevicePeers withEvents_m_Device;

    private IDeviceTelephony m_DeviceT;

    private Entities withEvents_m_Devices;

    private Entities withEvents_m_Devices2;

    private Peers withEvents_m_Peers;

    internal ToolStripTextBox tsSearch;

    /// <summary>
    /// Set when the device reports the FirstParty capability. Peers then come from the device
    /// rather than the database, and layout settings live in a local file.
    /// </summary>
    private bool m_FirstParty;

    /// <summary>
    /// Entity type last queried. RingTimer_Tick uses it when a row's packet has no Type attribute.
    /// </summary>
    private string m_EntityType;

    /// <summary>
    /// Filter passed to the entity query. The EXTENSION and COMBINED paths add ClassType values to
    /// it.
    /// </summary>
    private dbFilter m_Filter;

    /// <summary>
    /// Set during bulk loads so that each added row skips GroupAndSort. The loader clears it and
    /// regroups once at the end.
    /// </summary>
    private bool m_NoRescan;

    /// <summary>
    /// Bold style for group header rows. Its selection colours equal the normal ones, so selecting
    /// a header does not highlight it.
    /// </summary>
    private DataGridViewCellStyle StyleGroup;

    /// <summary>
    /// Capability packet of the current device. It is replaced by an empty packet when the device
    /// reports none, so each lookup returns its default.
    /// </summary>
    private dbPacket m_Caps;

    private int static_SaveCustom_iNo;

    private System.ComponentModel.IContainer components;

    internal DataGridView Grid;

    internal ToolStrip Toolbar;

    internal ToolStripButton tsAdd;

    internal ToolStripMenuItem GroupByToolStripMenuItem;

    internal ToolStripMenuItem mnuGroupDept;

    internal ToolStripMenuItem mnuGroupState;

    internal ToolStripMenuItem SortByToolStripMenuItem;

    internal ToolStripMenuItem mnuSortDept;

    internal ToolStripMenuItem mnuSortName;

    internal ToolStripMenuItem mnuSortState;

    internal ToolStripMenuItem mnuSortTel;

    internal ToolStripSeparator ToolStripMenuItem1;

    internal ToolStripMenuItem mnuGroupNone;

    internal ToolStripMenuItem mnuSortDirection;

    internal ToolStripMenuItem mnuSortAvailability;

    internal Panel pnlPeer;

    internal Label lblName;

    internal Label lblCurrentTel;

    internal Label lblContact;

    internal ToolStrip tsActions;

    internal Label lblBorder;

    internal ToolStripButton tsSendMsg;

    internal ToolStripButton tsMakeCall;

    internal Label lblDept;

    internal Label picDirection;

    internal Label lblBorder2;

    internal Label picForward;

    internal Label lblMessage;

    internal Label lblForward;

    internal ToolStripButton tsTransfer;

    internal ToolStripLabel ToolStripLabel1;

    internal ContextMenuStrip mnuContext;

    internal ToolStripMenuItem mnuMakeCall;

    internal ToolStripMenuItem mnuTransfer;

    internal ctlTransparent pnlTransparent;

    internal ToolStripMenuItem mnuGroupDirection;

    internal ToolStripMenuItem mnuGroupAvailability;

    internal Label picVM;

    internal ToolStripButton tsRemove;

    internal ToolStripSeparator ToolStripSeparator1;

    public ToolStripMenuItem BottomToolStripMenuItem;

    internal ToolStripMenuItem mnuSendEmail;

    internal ToolStripLabel tsLabel;

    internal Button btnDial;

    internal ContextMenuStrip mnuColumns;

    public ToolStripDropDownButton tsView;

    public ToolStripMenuItem mnuView;

    public ToolStripMenuItem mnuViewExts;

    public ToolStripMenuItem mnuViewUsers;

    public ToolStripMenuItem mnuViewCustom;

    public ToolStripMenuItem mnuSendMsg;

    public ToolStripMenuItem mnuHistory;

    internal ToolStripMenuItem mnuGroupAgentState;

    internal ToolStripMenuItem mnuSortAgentState;

    internal ToolStripMenuItem mnuShowMap;

    internal ToolStripMenuItem mnuGroupUserState;

    internal ToolStripMenuItem mnuSortUserState;

    internal ToolStripMenuItem mnuViewCombined;

    internal DataGridViewTextBoxColumn colGroup;

    internal DataGridViewImageColumn colPhoto;

    internal DataGridViewImageColumn colPicture;

    internal DataGridViewTextBoxColumn colCurrentTel;

    internal DataGridViewTextBoxColumn colName;

    internal DataGridViewTextBoxColumn colDepartment;

    internal DataGridViewTextBoxColumn colState;

    internal DataGridViewTextBoxColumn colDirection;

    internal DataGridViewTextBoxColumn colAvailability;

    internal DataGridViewTextBoxColumn colDDI;

    internal DataGridViewTextBoxColumn colEmail;

    internal DataGridViewTextBoxColumn colUserState;

    internal DataGridViewTextBoxColumn colAgentState;

    internal DataGridViewTextBoxColumn colMessageState;

    internal DataGridViewTextBoxColumn colDndState;

    internal DataGridViewTextBoxColumn colForwardState;

    internal DataGridViewTextBoxColumn colContactState;

    internal DataGridViewTextBoxColumn colLocation;

    internal DataGridViewTextBoxColumn colEquipment;

    internal DataGridViewTextBoxColumn colMessage;

    internal ToolStripMenuItem mnuGroupEquipment;

    internal ToolStripMenuItem mnuSortEquipment;

    public bool ExtendedSupport
    {
        get
        {
            return _ExtendedSupport;
        }
        set
        {
            _ExtendedSupport = value;
        }
    }

    /// <summary>
    /// Swapping the device first unhooks DeviceEvent and PendingEvent from the old object, then
    /// hooks them on the new one. Assigning null, as PresenceList_Disposed does, only detaches.
    /// </summary>
    private IDevicePeers m_Device
    {
        get
        {
            return withEvents_m_Device;
        }
        set
        {
            if (withEvents_m_Device != null)
            {
                withEvents_m_Device.DeviceEvent -= m_Device_DeviceEvent;
                withEvents_m_Device.PendingEvent -= m_Device_PendingEvent;
            }

            withEvents_m_Device = value;
            if (withEvents_m_Device != null)
            {
                withEvents_m_Device.DeviceEvent += m_Device_DeviceEvent;
                withEvents_m_Device.PendingEvent += m_Device_PendingEvent;
            }
        }
    }

    /// <summary>
    /// This collection, m_Devices2 and m_Peers all feed the same three handlers, so every source
    /// shares one grid. Setting the property moves the subscriptions.
    /// </summary>
    private Entities m_Devices
    {
        get
        {
            return withEvents_m_Devices;
        }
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

    /// <summary>
    /// Holds the device half of the combined view. Its events go to the same handlers as m_Devices.
    /// </summary>
    private Entities m_Devices2
    {
        get
        {
            return withEvents_m_Devices2;
        }
        set
        {
            if (withEvents_m_Devices2 != null)
            {
                withEvents_m_Devices2.Added -= Devices_Added;
                withEvents_m_Devices2.Removed -= Devices_Removed;
                withEvents_m_Devices2.Updated -= Devices_Updated;
            }

            withEvents_m_Devices2 = value;
            if (withEvents_m_Devices2 != null)
            {
                withEvents_m_Devices2.Added += Devices_Added;
                withEvents_m_Devices2.Removed += Devices_Removed;
                withEvents_m_Devices2.Updated += Devices_Updated;
            }
        }
    }

    /// <summary>
    /// Same event wiring as m_Devices. PresenceList_Disposed disposes and detaches it.
    /// </summary>
    private Peers m_Peers
    {
        get
        {
            return withEvents_m_Peers;
        }
        set
        {
            if (withEvents_m_Peers != null)
            {
                withEvents_m_Peers.Added -= Devices_Added;
                withEvents_m_Peers.Removed -= Devices_Removed;
                withEvents_m_Peers.Updated -= Devices_Updated;
            }

            withEvents_m_Peers = value;
            if (withEvents_m_Peers != null)
            {
                withEvents_m_Peers.Added += Devices_Added;
                withEvents_m_Peers.Removed += Devices_Removed;
                withEvents_m_Peers.Updated += Devices_Updated;
            }
        }
    }

    /// <summary>
    /// Raised only by tsAction_Click, for the History and SendMsg actions.
    /// </summary>
    public event DoActionEventHandler DoAction;

    /// <summary>
    /// Wires grid, search box, toolbar and menu events in code. Several menu items share
    /// mnuGroup_Click, mnuSort_Click or tsAction_Click, and those handlers tell them apart by their
    /// Tag.
    /// </summary>
    public PresenceList()
    {
        InitializeComponent();
        Grid.CellDoubleClick += Grid_CellDoubleClick;
        Grid.ColumnHeaderMouseClick += Grid_ColumnHeaderMouseClick;
        Grid.CellMouseClick += Grid_CellMouseClick;
        Grid.CellMouseEnter += Grid_CellMouseEnter;
        Grid.CellMouseLeave += Grid_CellMouseLeave;
        Grid.DataError += PresenceList_DataError;
        Grid.KeyPress += tsSearchOrGrid_KeyPress;
        Grid.SelectionChanged += Grid_SelectionChanged;
        Grid.KeyDown += Grid_KeyDown;
        Grid.ColumnWidthChanged += Grid_ColumnWidthChanged;
        Grid.ColumnDisplayIndexChanged += Grid_ColumnDisplayIndexChanged;
        tsSearch.Enter += tsSearch_Enter;
        tsSearch.KeyDown += tsSearch_KeyDown;
        tsSearch.KeyPress += tsSearchOrGrid_KeyPress;
        tsSearch.Leave += tsSearch_Leave;
        tsSearch.TextChanged += tsSearch_TextChanged;
        tsAdd.Click += tsAdd_Click;
        tsRemove.Click += tsRemove_Click;
        tsMakeCall.Click += tsAction_Click;
        tsTransfer.Click += tsAction_Click;
        mnuMakeCall.Click += tsAction_Click;
        mnuTransfer.Click += tsAction_Click;
        mnuGroupDirection.Click += mnuGroup_Click;
        mnuGroupAvailability.Click += mnuGroup_Click;
        mnuGroupEquipment.Click += mnuGroup_Click;
        mnuSortEquipment.Click += mnuSort_Click;
        BottomToolStripMenuItem.Click += tsBottom_Click;
        mnuSendEmail.Click += tsAction_Click;
        btnDial.Click += btnDial_Click;
        mnuViewExts.Click += mnuView_Click;
        mnuViewUsers.Click += mnuView_Click;
        mnuViewCustom.Click += mnuView_Click;
        mnuSendMsg.Click += tsAction_Click;
        mnuHistory.Click += tsAction_Click;
        mnuGroupAgentState.Click += mnuGroup_Click;
        mnuSortAgentState.Click += mnuSort_Click;
        mnuShowMap.Click += tsAction_Click;
        mnuGroupUserState.Click += mnuGroup_Click;
        mnuSortUserState.Click += mnuSort_Click;
        mnuViewCombined.Click += mnuView_Click;
        tsSendMsg.Click += tsAction_Click;
        mnuSortAvailability.Click += mnuSort_Click;
        mnuSortDirection.Click += mnuSort_Click;
        mnuSortTel.Click += mnuSort_Click;
        mnuGroupNone.Click += mnuGroup_Click;
        mnuSortState.Click += mnuSort_Click;
        mnuSortName.Click += mnuSort_Click;
        mnuGroupDept.Click += mnuGroup_Click;
        mnuSortDept.Click += mnuSort_Click;
        mnuGroupState.Click += mnuGroup_Click;
        Resize += PresenceList_Resize;
        Disposed += PresenceList_Disposed;
        // Widths are taken before any resize, so PresenceList_Resize can restore a button's text
        // width after squeezing it to 20 pixels.
        m_ActionWidth[1] = tsMakeCall.Width;
        m_ActionWidth[2] = tsTransfer.Width;
        m_ActionWidth[3] = tsSendMsg.Width;
        // Keeps the overlay that m_Device_PendingEvent fills with error text above the grid and
        // the panel.
        pnlTransparent.BringToFront();
    }

    /// <summary>
    /// Plain mode on the shared common device. The grid is emptied and no rows are loaded here;
    /// peers arrive later through AddPeer or AddPeers, so Add and Remove are shown.
    /// </summary>
    public void Initialize()
    {
        if (UCClientUi.gSession == null)
        {
            return;
        }

        // Calling the Disposed handler resets the control: it disposes earlier collections, clears
        // rows and detaches the old device before the new one is set.
        PresenceList_Disposed(this, new EventArgs());
        m_Mode = "";
        mnuView.Visible = false;
        m_Device = UCClientUi.devCommon;
        tsActions.Visible = false;
        lblBorder.Visible = false;
        // Places the detail panel 75 pixels above the bottom and shrinks the grid to end just
        // above it.
        pnlPeer.Top = Height - 75;
        Grid.Height = Height - Grid.Top - 74;
        tsAdd.Visible = true;
        tsRemove.Visible = true;
        InitVars();
    }

    /// <summary>
    /// Filter mode: loads entities of the given type that match Filter into rows. Unknown types
    /// return after the grid has already been cleared.
    /// </summary>
    public void Initialize(string sEntityType, dbFilter Filter)
    {
        string text = "";
        if (UCClientUi.gSession == null)
        {
            return;
        }

        PresenceList_Disposed(this, new EventArgs());
        tsActions.Visible = false;
        lblBorder.Visible = false;
        pnlPeer.Top = Height - 75;
        Grid.Height = Height - Grid.Top - 74;
        dbFields dbFields;
        switch (Strings.UCase(sEntityType))
        {
            default:
                return;
            case "DEVICE":
                text = "Id,ShortName,Name,Department,State,ClassType,Availability,UserState,AgentState,DirectionState,ContactState,DndState,ForwardState,MessageState,DDI,CurrentTel,Location,AbsenceText,Hide,Privacy,Email";
                break;
            // Extensions are queried as DEVICE rows restricted to ClassType DE, DA, DV and DP.
            // set_Value replaces any ClassType in the caller's filter, and each Add appends
            // another allowed value.
            case "EXTENSION":
                text = "Id,ShortName,Name,Department,State,Availability,UserState,AgentState,DirectionState,ContactState,DndState,ForwardState,MessageState,DDI,CurrentTel,Location,AbsenceText,Hide,Privacy,Email";
                sEntityType = "DEVICE";
                Filter.set_Value("ClassType", null, "DE");
                Filter.Add("ClassType", "DA");
                Filter.Add("ClassType", "DV");
                Filter.Add("ClassType", "DP");
                break;
            case "USER":
                text = "Id,ShortName,Name,Department,State,Availability,UserState,AgentState,DirectionState,ContactState,DndState,ForwardState,MessageState,CurrentTel,RegisteredDevices,DDI,Email,Location,AbsenceText,Hide,Disabled,Privacy";
                break;
        }

        tsAdd.Visible = false;
        tsRemove.Visible = false;
        m_EntityType = sEntityType;
        m_Filter = Filter;
        dbFields = new dbFields(text);
        // Requests one more field, named from the entity type, with an empty-string default.
        dbFields.Add("sp_" + sEntityType + "_Hide", "''");
        m_Devices = UCClientUi.gSession.dbGetEntities(sEntityType, m_Filter, dbFields, true);
        m_Mode = "FILTER";
        // The initial rows are added without regrouping; InitVars runs GroupAndSort once
        // afterwards.
        m_NoRescan = true;
        if (m_Devices != null)
        {
            foreach (dbPacket entity in m_Devices)
            {
                Devices_Added(entity.Id, entity);
            }
        }
        m_NoRescan = false;
        InitVars();
    }

    /// <summary>
    /// Telephony mode. The device's capabilities, the HideColumns and other branding values, and
    /// session policies decide which columns and menus show. The saved layout is then loaded and
    /// rows are filled for the chosen view.
    /// </summary>
    public void Initialize(IDeviceTelephony Device, string sView)
    {
        string presenceViews = null;
        // A column is hidden when its capability is false or its name appears anywhere in this
        // branding text, compared case-insensitively. For example, "Email,Location" hides both
        // columns.
        string text = libBranding.GetBrandingText("HideColumns", "");
        PresenceList_Disposed(this, new EventArgs());
        m_Device = Device as IDevicePeers;
        m_DeviceT = Device;
        // A device without peer support falls back to plain mode.
        if (m_Device == null)
        {
            Initialize();
            return;
        }

        m_Caps = (dbPacket)((IComponent)m_Device).GetProperty("Capabilities");
        if (m_Caps == null)
        {
            m_Caps = new dbPacket();
        }

        tsActions.Visible = true;
        lblBorder.Visible = true;
        tsAdd.Visible = false;
        tsRemove.Visible = false;
        if (Common.IsFalse(Convert.ToString(m_Caps.get_Value("Dnd", null))))
        {
            // A hidden column also gets an empty header. Later code treats an empty header as
            // removed: LoadCustom leaves such columns out of the column chooser, and the email
            // menu checks the Email header.
            colDndState.HeaderText = "";
            colDndState.Visible = false;
        }

        // Forward and Email default to "1" when the capability is missing. Dnd and VoiceMail pass
        // null and Agents passes "0", so their outcome for a missing key rests on Common.IsFalse.
        string Expression = Convert.ToString(m_Caps.get_Value("Forward", "1"));
        if (Common.IsFalse(Expression) || (Strings.InStr(text, "ForwardState", CompareMethod.Text) > 0))
        {
            colForwardState.Visible = false;
            colForwardState.HeaderText = "";
        }

        Expression = Convert.ToString(m_Caps.get_Value("Email", "1"));
        if (Common.IsFalse(Expression) || (Strings.InStr(text, "Email", CompareMethod.Text) > 0))
        {
            colEmail.Visible = false;
            colEmail.HeaderText = "";
        }

        Expression = Convert.ToString(m_Caps.get_Value("VoiceMail", null));
        if (Common.IsFalse(Expression) || (Strings.InStr(text, "VoiceMail", CompareMethod.Text) > 0))
        {
            colMessageState.Visible = false;
            colMessageState.HeaderText = "";
        }

        Expression = Convert.ToString(m_Caps.get_Value("Agents", "0"));
        if (Common.IsFalse(Expression) || (Strings.InStr(text, "Agents", CompareMethod.Text) > 0))
        {
            colAgentState.Visible = false;
            colAgentState.HeaderText = "";
            mnuSortAgentState.Visible = false;
        }

        // Location and Department can also be hidden by their own branding switches, regardless of
        // capabilities.
        if (Common.IsTrue(libBranding.GetBrandingText("HideLocation", "0")) || (Strings.InStr(text, "Location", CompareMethod.Text) > 0))
        {
            colLocation.Visible = false;
            colLocation.HeaderText = "";
        }

        if (Common.IsTrue(libBranding.GetBrandingText("HideDepartment", "0")) || (Strings.InStr(text, "Department", CompareMethod.Text) > 0))
        {
            mnuGroupDept.Visible = false;
            mnuSortDept.Visible = false;
            colDepartment.Visible = false;
            colDepartment.HeaderText = "";
        }

        // Most per-capability column checks run only for first-party devices whose ShortName is
        // not "DEVEQUIPMENT.DEVICE". That device keeps the design-time columns, apart from the
        // checks above.
        string Expression2 = Convert.ToString(m_Caps.get_Value("FirstParty", null));
        if (Common.IsTrue(Expression2))
        {
            m_FirstParty = true;
            if (Strings.UCase(Convert.ToString(((IComponent)m_Device).GetProperty("ShortName"))) != "DEVEQUIPMENT.DEVICE")
            {
                Expression = Convert.ToString(m_Caps.get_Value("Direction", "1"));
                if (Common.IsFalse(Expression) || (Strings.InStr(text, "Direction", CompareMethod.Text) > 0))
                {
                    colDirection.Visible = false;
                    colDirection.HeaderText = "";
                    mnuGroupDirection.Visible = false;
                    mnuSortDirection.Visible = false;
                }

                Expression = Convert.ToString(m_Caps.get_Value("Availability", null));
                if (Common.IsFalse(Expression) || (Strings.InStr(text, "Availability", CompareMethod.Text) > 0) || Common.IsFalse(Convert.ToString(libBranding.GetBrandingInteger("HasAvailability", 1))))
                {
                    colAvailability.Visible = false;
                    colAvailability.HeaderText = "";
                    mnuGroupAvailability.Visible = false;
                    mnuSortAvailability.Visible = false;
                }
                else
                {
                    // When shown, the Availability header takes its text from the global device's
                    // "AvailabilityText:Availability" property.
                    colAvailability.HeaderText = UCClientUi.QT(Convert.ToString(((IComponent)UCClientUi.gDevice).GetProperty("AvailabilityText:Availability")));
                }

                Expression = Convert.ToString(m_Caps.get_Value("UserState", null));
                if (Common.IsFalse(Expression) || (Strings.InStr(text, "UserState", CompareMethod.Text) > 0))
                {
                    colUserState.Visible = false;
                    colUserState.HeaderText = "";
                    mnuGroupUserState.Visible = false;
                    mnuSortUserState.Visible = false;
                }

                Expression = Convert.ToString(m_Caps.get_Value("AbsenceText", null));
                if (Common.IsFalse(Expression) || (Strings.InStr(text, "AbsenceText", CompareMethod.Text) > 0))
                {
                    colMessage.Visible = false;
                    colMessage.HeaderText = "";
                }

                Expression = Convert.ToString(m_Caps.get_Value("Location", null));
                if (Common.IsFalse(Expression) || (Strings.InStr(text, "Location", CompareMethod.Text) > 0))
                {
                    colLocation.Visible = false;
                    colLocation.HeaderText = "";
                }

                Expression = Convert.ToString(m_Caps.get_Value("Departments", null));
                if (Common.IsFalse(Expression) || (Strings.InStr(text, "Departments", CompareMethod.Text) > 0))
                {
                    mnuGroupDept.Visible = false;
                    mnuSortDept.Visible = false;
                    colDepartment.Visible = false;
                    colDepartment.HeaderText = "";
                }

                Expression = Convert.ToString(m_Caps.get_Value("Extensions", null));
                if (Common.IsFalse(Expression) || (Strings.InStr(text, "ContactState", CompareMethod.Text) > 0))
                {
                    mnuView.Visible = false;
                    // Without the Extensions capability, the view menu disappears and the view is
                    // forced to CUSTOM, so rows come from the saved peer list.
                    sView = "CUSTOM";
                    colContactState.Visible = false;
                    colContactState.HeaderText = "";
                }

                if (Common.IsTrue(Convert.ToString(libBranding.GetBrandingInteger("HideContactState", 0))))
                {
                    colContactState.Visible = false;
                    colContactState.HeaderText = "";
                }

                Expression = Convert.ToString(m_Caps.get_Value("Agents", null));
                if (Common.IsFalse(Expression) || (Strings.InStr(text, "Agents", CompareMethod.Text) > 0))
                {
                    mnuGroupAgentState.Visible = false;
                    mnuSortAgentState.Visible = false;
                    colAgentState.Visible = false;
                    colAgentState.HeaderText = "";
                }

                Expression = Convert.ToString(m_Caps.get_Value("Equipment", null));
                if (Common.IsFalse(Expression) || (Strings.InStr(text, "Equipment", CompareMethod.Text) > 0))
                {
                    mnuGroupEquipment.Visible = false;
                    mnuSortEquipment.Visible = false;
                    colEquipment.Visible = false;
                    colEquipment.HeaderText = "";
                }
                else
                {
                    // With the Equipment capability, the Site column is relabelled "Group" and
                    // bound to the Tenant field instead of Equipment\Name. Both menu items copy
                    // the new header.
                    colEquipment.HeaderText = UCClientUi.QT("Group");
                    colEquipment.DataPropertyName = "Tenant";
                    mnuGroupEquipment.Text = colEquipment.HeaderText;
                    mnuSortEquipment.Text = colEquipment.HeaderText;
                }

                // PresenceViews branding names the offered views, matched as case-insensitive
                // substrings. Combined also needs basic mode off, and Users needs the Users
                // capability.
                presenceViews = libBranding.GetBrandingText("PresenceViews", "Extension,User,Custom");
                mnuViewExts.Visible = Strings.InStr(presenceViews, "Extension", CompareMethod.Text) > 0;
                mnuViewUsers.Visible = Strings.InStr(presenceViews, "User", CompareMethod.Text) > 0;
                mnuViewCombined.Visible = Strings.InStr(presenceViews, "Combined", CompareMethod.Text) > 0 && !m_Basic;
                mnuViewCustom.Visible = Strings.InStr(presenceViews, "Custom", CompareMethod.Text) > 0;
                Expression = Convert.ToString(m_Caps.get_Value("Users", null));
                if (Common.IsFalse(Expression))
                {
                    mnuViewUsers.Visible = false;
                }
            }
        }
        else if (UCClientUi.gSession == null || !UCClientUi.gSession.Connected)
        {
            // Third-party device with no session or a disconnected one: only the Custom view
            // item's visibility is set, and it shows when a session object exists.
            mnuViewCustom.Visible = UCClientUi.gSession != null;
        }
        else
        {
            // Connected third-party device: Custom needs the CustomPresence policy, and Combined
            // needs the CombinedPresence branding switch plus basic mode off.
            mnuViewCustom.Visible = UCClientUi.gSession.HasPolicy("CustomPresence");
            presenceViews = libBranding.GetBrandingText("PresenceViews", "Extension,User,Custom");
            mnuViewUsers.Visible = Strings.InStr(presenceViews, "User", CompareMethod.Text) > 0;
            mnuViewCombined.Visible = Common.IsTrue(Convert.ToString(libBranding.GetBrandingInteger("CombinedPresence", 0))) && !m_Basic;
            Expression2 = Convert.ToString(m_Caps.get_Value("Agents", null));
            if (Common.IsFalse(Expression2))
            {
                colAgentState.Visible = false;
                colAgentState.HeaderText = "";
            }
        }

        // Contact and Location columns need the OtherHistory policy, overriding any earlier
        // decision to show them.
        if (UCClientUi.gSession == null || !UCClientUi.gSession.HasPolicy("OtherHistory"))
        {
            colContactState.Visible = false;
            colContactState.HeaderText = "";
            colLocation.Visible = false;
            colLocation.HeaderText = "";
        }

        // LoadCustom may replace m_View (when it is "LAST") and restores columns, sort and group,
        // so sView is re-read from m_View afterwards.
        m_Mode = "DEVICE";
        m_View = Strings.UCase(sView);
        LoadCustom();
        sView = m_View;
        switch (Strings.UCase(sView))
        {
            case "DEVICE":
            case "USER":
            case "EXTENSION":
            case "COMBINED":
                m_Filter = new dbFilter();
                tsAdd.Visible = false;
                tsRemove.Visible = false;
                m_NoRescan = true;
                SuspendLayout();
                // First-party devices, or a command line containing "Demo1", take rows from the
                // device's peer list filtered by PeerType. m_CustomIds is cleared first so
                // AddPeer's duplicate check starts empty. DoEvents lets queued UI messages run
                // before the load.
                if (m_FirstParty | (Strings.InStr(Environment.CommandLine, "Demo1", CompareMethod.Text) > 0))
                {
                    Application.DoEvents();
                    m_CustomIds = "";
                    foreach (dbPacket item in m_Device.GetPeers(new dbFilter("PeerType", sView)).SubPackets)
                    {
                        AddPeer(item.Id);
                    }
                }
                else
                {
                    // Otherwise rows come from a database entity query whose field list depends on
                    // the view. EXTENSION queries DEVICE with ClassType DE, DA or DV, while USER
                    // and COMBINED query USER.
                    switch (m_View)
                    {
                        case "DEVICE":
                            text = "Id,ShortName,Name,Department,State,ClassType,Availability,UserState,AgentState,DirectionState,ContactState,DndState,ForwardState,MessageState,DDI,CurrentTel,Location,AbsenceText,Hide,Privacy,Email";
                            break;
                        case "EXTENSION":
                            text = "Id,ShortName,Name,Department,State,Availability,UserState,AgentState,DirectionState,ContactState,DndState,ForwardState,MessageState,DDI,CurrentTel,Location,AbsenceText,Hide,Privacy,Email";
                            sView = "DEVICE";
                            m_Filter.set_Value("ClassType", null, "DE");
                            m_Filter.Add("ClassType", "DA");
                            m_Filter.Add("ClassType", "DV");
                            break;
                        case "USER":
                        case "COMBINED":
                            text = "Id,ShortName,Name,Department,State,Availability,UserState,AgentState,DirectionState,ContactState,DndState,ForwardState,MessageState,RegisteredDevices,DDI,CurrentTel,Email,Location,AbsenceText,Hide,Disabled,Privacy";
                            sView = "USER";
                            break;
                        default:
                            return;
                    }

                    m_EntityType = sView;
                    dbFields dbFields = new dbFields(text);
                    // Six extra fields, some named from the queried type, are requested with
                    // empty-string defaults.
                    dbFields.Add("sp_" + sView + "_AbsenceText", "''");
                    dbFields.Add("sp_" + sView + "_Hide", "''");
                    dbFields.Add("sp_" + sView + "_Mobile", "''");
                    dbFields.Add("sp_Federation_Domain", "''");
                    dbFields.Add("sp_Equipment_Intersite", "''");
                    dbFields.Add("sp_Equipment_Name", "''");
                    m_Devices = UCClientUi.gSession.dbGetEntities(sView, m_Filter, dbFields, true);
                    if (m_Devices != null)
                    {
                        foreach (dbPacket current in m_Devices)
                        {
                            Devices_Added(current.Id, current);
                        }
                    }

                    // The combined view also loads extension devices into m_Devices2, adding DP to
                    // the ClassType list on the same filter. Both sets share the grid, and
                    // GroupAndSort later nests devices under their users.
                    if (m_View == "COMBINED")
                    {
                        text = "Id,ShortName,Name,Department,State,Availability,UserState,AgentState,DirectionState,ContactState,DndState,ForwardState,MessageState,DDI,CurrentTel,Location,AbsenceText,Hide,Privacy";
                        sView = "DEVICE";
                        m_Filter.set_Value("ClassType", null, "DE");
                        m_Filter.Add("ClassType", "DA");
                        m_Filter.Add("ClassType", "DV");
                        m_Filter.Add("ClassType", "DP");
                        dbFields = new dbFields(text);
                        dbFields.Add("sp_" + sView + "_AbsenceText", "''");
                        dbFields.Add("sp_" + sView + "_Hide", "''");
                        dbFields.Add("sp_" + sView + "_Mobile", "''");
                        dbFields.Add("sp_Federation_Domain", "''");
                        dbFields.Add("sp_Equipment_Intersite", "''");
                        dbFields.Add("sp_Equipment_Name", "''");
                        m_Devices2 = UCClientUi.gSession.dbGetEntities(sView, m_Filter, dbFields, true);
                        if (m_Devices2 != null)
                        {
                            foreach (dbPacket item2 in m_Devices2)
                            {
                                Devices_Added(item2.Id, item2);
                            }
                        }
                    }
                }

                ResumeLayout();
                m_NoRescan = false;
                break;
            default:
                {
                    new dbPacket();
                    tsAdd.Visible = true;
                    tsRemove.Visible = true;
                    m_NoRescan = true;
                    // Custom view: the saved ids are copied and m_CustomIds is cleared, because
                    // AddPeer re-appends each id it accepts. "12,15," splits into "12", "15" and a
                    // trailing "", which is skipped.
                    string customIds = m_CustomIds;
                    m_CustomIds = "";
                    string[] array = customIds.Split(',');
                    foreach (string text2 in array)
                    {
                        if (Strings.Len(text2) != 0)
                        {
                            AddPeer(text2);
                        }
                    }

                    m_NoRescan = false;
                    break;
                }
        }

        InitVars();
        // Email needs extended support, a view other than DEVICE unless NoUsers is set, and an
        // Email column not removed by capability (a non-empty header).
        mnuSendEmail.Visible = (_ExtendedSupport && ((Strings.UCase(m_View) != "DEVICE") || NoUsers)) && (Strings.Len(colEmail.HeaderText) > 0);
    }

    /// <summary>
    /// Shared tail of every Initialize overload. It builds the header style, applies branding,
    /// groups and sorts once, selects the first row, attaches the blink timer and schedules focus
    /// on the search box.
    /// </summary>
    private void InitVars()
    {
        StyleGroup = new DataGridViewCellStyle(Grid.DefaultCellStyle);
        StyleGroup.Font = new Font(StyleGroup.Font, FontStyle.Bold);
        StyleGroup.SelectionBackColor = StyleGroup.BackColor;
        StyleGroup.SelectionForeColor = Color.Black;
        StyleGroup.Alignment = DataGridViewContentAlignment.BottomLeft;
        pnlPeer.BackgroundImage = libBranding.GetBrandingImage("PresencePanel");
        if (UCClientUi.gSession != null)
        {
            BottomToolStripMenuItem.Enabled = UCClientUi.gSession.HasPolicy("OtherHistory");
        }

        if (Common.IsTrue(Convert.ToString(libBranding.GetBrandingInteger("HideBottomPanel", 0))))
        {
            BottomToolStripMenuItem.Visible = false;
            ToolStripSeparator1.Visible = false;
            pnlPeer.Visible = false;
            BottomToolStripMenuItem.CheckState = CheckState.Unchecked;
        }

        // Empty arguments keep the current group and sort keys.
        GroupAndSort("", "");
        if (Grid.RowCount > 0)
        {
            Grid.Rows[0].Selected = true;
        }

        NoUsers = Common.IsTrue(libBranding.GetBrandingText("NoUsers", "0"));
        mnuSendMsg.Visible = false;
        // The ring timer calls RingTimer_Tick with a quarter index, which drives the blinking
        // state icons.
        UCClientUi.RingTimer.AttachEvent(RingTimer_Tick);
        // Runs SetFocus on a pool thread with state 0, which waits one second before focusing.
        ThreadPool.QueueUserWorkItem(SetFocus, 0);
    }

    /// <summary>
    /// State 0 is the pool-thread call: it sleeps one second, then posts itself to the UI thread
    /// with state 1, which focuses the search box. An InvalidOperationException from BeginInvoke,
    /// raised when the control has no window handle, is ignored.
    /// </summary>
    public void SetFocus(object state)
    {
        if (Common.ConvertToInt32(state) == 0)
        {
            Thread.Sleep(1000);
            try
            {
                BeginInvoke(new Delegate_SetFocus(SetFocus), 1);
            }
            catch (InvalidOperationException)
            {
            }
        }
        else
        {
            tsSearch.Focus();
        }
    }

    /// <summary>
    /// Adds one entity or peer as a row unless it is hidden or disabled. RedrawRow fills the cells
    /// from the packet kept in Tag, and the grid is regrouped unless a bulk load set m_NoRescan.
    /// </summary>
    private void Devices_Added(string sEntityId, dbPacket EntityOrPeer)
    {
        checked
        {
            int num = 0;
            DataGridViewRow dataGridViewRow = new DataGridViewRow();
            if (InvokeRequired)
            {
                BeginInvoke(new Delegate_Devices_Added(Devices_Added), sEntityId, EntityOrPeer);
            }
            else
            {
                if (Common.IsTrue(Convert.ToString(EntityOrPeer.get_Value("Hide", null))))
                {
                    return;
                }

                if (Common.IsTrue(Convert.ToString(EntityOrPeer.get_Value("Disabled", null))))
                {
                    return;
                }

                // CreateCells gives the row one cell per grid column, matching the column
                // positions that RedrawRow writes to.
                dataGridViewRow.CreateCells(Grid);
                dataGridViewRow.Tag = EntityOrPeer;
                num = Grid.Rows.Add(dataGridViewRow);
                RedrawRow(Grid.Rows[num]);
                if (!m_NoRescan)
                {
                    GroupAndSort("", "");
                }
            }
        }
    }

    /// <summary>
    /// Removes the row of an entity id, then regroups. A row with no Tag met on the way is removed
    /// and the scan restarts, since a foreach cannot continue over a changed collection. The first
    /// row whose id matches is removed and ends the scan.
    /// </summary>
    private void Devices_Removed(string sEntityId)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new UCClientUi.Delegate_Removed(Devices_Removed), sEntityId);
            return;
        }

        bool rescan = true;
        while (rescan)
        {
            rescan = false;
            foreach (DataGridViewRow row in Grid.Rows)
            {
                if (row.Tag == null)
                {
                    Grid.Rows.Remove(row);
                    rescan = true;
                    break;
                }

                if (((dbPacket)row.Tag).Id == sEntityId)
                {
                    Grid.Rows.Remove(row);
                    break;
                }
            }
        }

        GroupAndSort("", "");
    }

    /// <summary>
    /// Applies an update to the first row whose id matches, or to the first row when the id is "*",
    /// then returns. When no row matches, the entity is added as new.
    /// </summary>
    private void Devices_Updated(string sEntityId, dbPacket EntityOrPeer, string sChanges)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new UCClientUi.Delegate_ListUpdated(Devices_Updated), sEntityId, EntityOrPeer, sChanges);
            return;
        }

        foreach (DataGridViewRow row in Grid.Rows)
        {
            if (!(sEntityId == "*") && !(((dbPacket)row.Tag).Id == sEntityId))
            {
                continue;
            }

            // Entities that have become hidden or disabled lose their row.
            if (Common.IsTrue(Convert.ToString(EntityOrPeer.get_Value("Hide", null)))
                 | Common.IsTrue(Convert.ToString(EntityOrPeer.get_Value("Disabled", null))))
            {
                Grid.Rows.Remove(row);
            }

            // A non-device packet whose CurrentTel or RegisteredDevices changed forces a regroup,
            // because the combined view nests devices under users by those values. Otherwise
            // RedrawRow's true result (group value changed) decides.
            bool flag = ((Strings.InStr(sChanges, "CurrentTel", CompareMethod.Text) > 0) |
                         (Strings.InStr(sChanges, "RegisteredDevices", CompareMethod.Text) > 0)) &&
                        (Strings.UCase(EntityOrPeer.get_Attribute("Type", null)) != "DEVICE");
            if (RedrawRow(row) || flag)
            {
                GroupAndSort("", "");
            }

            return;
        }

        Devices_Added(sEntityId, EntityOrPeer);
    }

    private void Rescan()
    {
        GroupAndSort("", "");
    }

    /// <summary>
    /// Adds a comma-separated list of peer ids with one regroup at the end. An empty list does
    /// nothing.
    /// </summary>
    public void AddPeers(string sPeerIds)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new Delegate_AddPeer(AddPeers), sPeerIds);
            return;
        }

        if (Strings.Len(sPeerIds) == 0)
        {
            return;
        }

        string[] array = sPeerIds.Split(',');
        m_NoRescan = true;
        string[] array2 = array;
        foreach (string sId in array2)
        {
            AddPeer(sId);
        }

        m_NoRescan = false;
        Rescan();
    }

    /// <summary>
    /// Adds one peer by id unless it is already listed. The search wraps both sides in commas: with
    /// m_CustomIds "12,15,", searching ",12,15," for ",15," finds it and returns, while ",5," is
    /// not found.
    /// </summary>
    public void AddPeer(string sId)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new Delegate_AddPeer(AddPeer), sId);
            return;
        }

        if (Strings.InStr("," + m_CustomIds, "," + sId + ",") > 0)
        {
            return;
        }

        m_CustomIds = m_CustomIds + sId + ",";
        DataGridViewRow dataGridViewRow = new DataGridViewRow();
        if (Strings.Len(sId) == 0)
        {
            return;
        }

        // The Peer object is built from the current device. Hidden or disabled peers keep their id
        // in m_CustomIds but get no row.
        Peer peer = new Peer(m_Device, sId, true);
        int num = 0;
        if (Common.IsTrue(Convert.ToString(peer.get_Value("Hide", null))) | Common.IsTrue(Convert.ToString(peer.get_Value("Disabled", null))))
        {
            return;
        }

        dataGridViewRow.CreateCells(Grid);
        dataGridViewRow.Tag = peer;
        // Peer rows listen to their own Peer's events; tsRemove_Click detaches these before
        // disposing the Peer.
        peer.Updated += Peer_Updated;
        peer.Removed += Peer_Removed;
        num = checked(Grid.Rows.Add(dataGridViewRow));
        RedrawRow(Grid.Rows[num]);
        if (!m_NoRescan)
        {
            Rescan();
        }
    }

    /// <summary>
    /// Adds a Peer object by its id, but only when the peer reports itself valid.
    /// </summary>
    public void AddPeer(Peer _Peer)
    {
        if (_Peer.Valid)
        {
            AddPeer(((dbPacket)_Peer).Id);
        }
    }

    public string View
    {
        get
        {
            return Strings.UCase(m_View);
        }
    }

    /// <summary>
    /// Blinks the picture of ringing and held rows, touching only the first column bound to
    /// Picture. RINGING rows show the ringing icon on quarter 0 and the neutral icon on quarter 2,
    /// one cycle per four ticks. HELD rows alternate every tick between held (0, 2) and neutral (1,
    /// 3).
    /// </summary>
    private void RingTimer_Tick(int Quarter)
    {
        string arg = "";
        dbPacket dbPacket = null;
        foreach (DataGridViewRow row in Grid.Rows)
        {
            checked
            {
                if (row.Tag != null)
                {
                    dbPacket = null;
                    dbPacket = (dbPacket)row.Tag;
                    arg = "";
                    arg = Convert.ToString(dbPacket.get_Value("State", null));
                    // The icon type comes from the packet's Type attribute and defaults to the
                    // last queried entity type.
                    string arg2 = ((dbPacket)row.Tag).get_Attribute("Type", m_EntityType);
                    if (arg == "RINGING")
                    {
                        int num = row.Cells.Count - 1;
                        for (int num2 = 0; num2 <= num; num2++)
                        {
                            if (!(Strings.UCase(Grid.Columns[num2].DataPropertyName) == "PICTURE"))
                            {
                                continue;
                            }

                            switch (Quarter)
                            {
                                case 0:
                                    row.Cells[num2].Value = UCClientUi.PeerPicture(arg2, "RINGING", Convert.ToString(dbPacket.get_Value("Availability", null)),
                                        Convert.ToString(dbPacket.get_Value("DirectionState", null)),
                                        Convert.ToString(dbPacket.get_Value("ForwardState", null)),
                                        Convert.ToString(dbPacket.get_Value("DndState", null)),
                                        Convert.ToString(dbPacket.get_Value("OpenUser", null)));
                                    break;
                                case 2:
                                    row.Cells[num2].Value = UCClientUi.PeerPicture(arg2, "UNKNOWN", Convert.ToString(dbPacket.get_Value("Availability", null)),
                                        Convert.ToString(dbPacket.get_Value("DirectionState", null)),
                                        Convert.ToString(dbPacket.get_Value("ForwardState", null)),
                                        Convert.ToString(dbPacket.get_Value("DndState", null)),
                                        Convert.ToString(dbPacket.get_Value("OpenUser", null)));
                                    break;
                            }

                            break;
                        }
                    }
                    else if (arg == "HELD")
                    {
                        int num4 = row.Cells.Count - 1;
                        for (int i = 0; i <= num4; i++)
                        {
                            if (!(Strings.UCase(Grid.Columns[i].DataPropertyName) == "PICTURE"))
                            {
                                continue;
                            }

                            switch (Quarter)
                            {
                                case 0:
                                case 2:
                                    row.Cells[i].Value = UCClientUi.PeerPicture(arg2, "HELD", Convert.ToString(dbPacket.get_Value("Availability", null)),
                                        Convert.ToString(dbPacket.get_Value("DirectionState", null)),
                                        Convert.ToString(dbPacket.get_Value("ForwardState", null)),
                                        Convert.ToString(dbPacket.get_Value("DndState", null)),
                                        Convert.ToString(dbPacket.get_Value("OpenUser", null)));
                                    break;
                                case 1:
                                case 3:
                                    row.Cells[i].Value = UCClientUi.PeerPicture(arg2, "UNKNOWN", Convert.ToString(dbPacket.get_Value("Availability", null)),
                                        Convert.ToString(dbPacket.get_Value("DirectionState", null)),
                                        Convert.ToString(dbPacket.get_Value("ForwardState", null)),
                                        Convert.ToString(dbPacket.get_Value("DndState", null)),
                                        Convert.ToString(dbPacket.get_Value("OpenUser", null)));
                                    break;
                            }

                            break;
                        }
                    }
                }
            }
        }
    }

    internal void HandleAction(string sAction, dbPacket xValues)
    {
        Strings.Len(sAction);
    }

    /// <summary>
    /// Fills every cell of a row from its packet, column by column, by DataPropertyName. Returns
    /// true when the value of the grouping column changed, telling callers to regroup. A null row
    /// returns false.
    /// </summary>
    private bool RedrawRow(DataGridViewRow? Row)
    {
        checked
        {
            int num = 0;
            string text = null;
            string text2 = null;
            dbPacket dbPacket = null;
            bool result = false;
            if (Row == null)
            {
                return result;
            }

            // A row without a packet receives an empty Peer, so the code below always has one.
            if (Row.Tag == null)
            {
                Row.Tag = new Peer("", false);
            }

            num = 0;
            dbPacket = (dbPacket)Row.Tag;
            // A missing UserState is stored as "OFFLINE" in the packet itself, so later sort,
            // group and font choices see that value.
            if (Strings.Len(dbPacket.get_Value("UserState", null)) == 0)
            {
                dbPacket.set_Value("UserState", null, "OFFLINE");
            }

            // The font marks user presence: bold for ONLINE, italic for IDLE and regular
            // otherwise. First-party devices always get regular.
            if (m_FirstParty)
            {
                Row.DefaultCellStyle.Font = new Font(Grid.Font, FontStyle.Regular);
            }
            else if (Convert.ToString(dbPacket.get_Value("UserState", null)) == "ONLINE")
            {
                Row.DefaultCellStyle.Font = new Font(Grid.Font, FontStyle.Bold);
            }
            else if (Convert.ToString(dbPacket.get_Value("UserState", null)) == "IDLE")
            {
                Row.DefaultCellStyle.Font = new Font(Grid.Font, FontStyle.Italic);
            }
            else
            {
                Row.DefaultCellStyle.Font = new Font(Grid.Font, FontStyle.Regular);
            }

            foreach (DataGridViewColumn Column in Grid.Columns)
            {
                // Checked before the cell is overwritten: the old cell text is compared, ignoring
                // case, with the new raw value of the grouping column.
                if (Strings.UCase(Column.Name) == m_Group && Strings.UCase(Convert.ToString(Row.Cells[num].Value)) != Strings.UCase(Convert.ToString(dbPacket.get_Value(Column.DataPropertyName, null))))
                {
                    result = true;
                }

                switch (Strings.UCase(Column.DataPropertyName))
                {
                    // Only rows whose Type is PEER have a photo; others get a blank image.
                    case "PHOTO":
                        if (Strings.UCase(dbPacket.get_Attribute("Type", null)) == "PEER")
                        {
                            Row.Cells[num].Value = ((Peer)Row.Tag).Photo;
                        }
                        else
                        {
                            Row.Cells[num].Value = Resources.resBlank;
                        }

                        break;
                    case "PICTURE":
                        // A "DEVUC." prefix is dropped from the type, so "DEVUC.USER" becomes
                        // "USER" before the icon is chosen.
                        text = Strings.UCase(dbPacket.get_Attribute("Type", null));
                        if (Strings.Mid(text, 1, 6) == "DEVUC.")
                        {
                            text = Strings.Mid(text, 7);
                        }

                        Row.Cells[num].Value = UCClientUi.PeerPicture(text, Convert.ToString(dbPacket.get_Value("State", null)), Convert.ToString(dbPacket.get_Value("Availability", null)),
                            Convert.ToString(dbPacket.get_Value("DirectionState", null)),
                            Convert.ToString(dbPacket.get_Value("ForwardState", null)),
                            Convert.ToString(dbPacket.get_Value("DndState", null)), Convert.ToString(dbPacket.get_Value("OpenUser", null)));
                        break;
                    case "CURRENTTEL":
                        text = Strings.UCase(dbPacket.get_Attribute("Type", null));
                        // An Intersite value becomes a prefix followed by a dash. For example,
                        // Intersite "2" and ShortName "201" give "2-201", which is also written
                        // back to the packet's CurrentTel so sorting, searching and dialing use
                        // it.
                        text2 = Convert.ToString(dbPacket.get_Value("Equipment\\Intersite", null));
                        if (Strings.Len(text2) > 0)
                        {
                            text2 += "-";
                        }

                        if (Strings.Mid(text, 1, 6) == "DEVUC.")
                        {
                            text = Strings.Mid(text, 7);
                        }

                        if (text == "DEVICE")
                        {
                            Row.Cells[num].Value = text2 + Convert.ToString(dbPacket.get_Value("ShortName", null));
                            dbPacket.set_Value("CurrentTel", null, text2 + Convert.ToString(dbPacket.get_Value("ShortName", null)));
                        }
                        else
                        {
                            // For users, CurrentTel falls back to "Tel". The prefix is added to
                            // the stored value only once, and the cell shows the stored value.
                            string tel = Convert.ToString(dbPacket.get_Value("CurrentTel", dbPacket.get_Value("Tel", null)));
                            dbPacket.set_Value("CurrentTel", null, tel.StartsWith(text2, StringComparison.Ordinal) ? tel : text2 + tel);
                            Row.Cells[num].Value = Convert.ToString(dbPacket.get_Value("CurrentTel", null));
                        }

                        break;
                    case "DIRECTIONSTATE":
                    case "DIRECTION":
                        switch (Strings.UCase(Convert.ToString(dbPacket.get_Value("DirectionState", null))))
                        {
                            case "O":
                                Row.Cells[num].Value = UCClientUi.Translate("Out");
                                break;
                            case "I":
                                Row.Cells[num].Value = UCClientUi.Translate("In");
                                break;
                            case "N":
                                Row.Cells[num].Value = UCClientUi.Translate("Internal");
                                break;
                            case "":
                                Row.Cells[num].Value = "";
                                break;
                        }

                        break;
                    case "AVAILABILITY":
                        // First-party rows read the availability text from the global device.
                        // Other rows use a branding override named "Availability-<code>", falling
                        // back to the database text for that code.
                        if (m_FirstParty && UCClientUi.gDevice != null)
                        {
                            Row.Cells[num].Value = UCClientUi.QT(Common.Proper(Convert.ToString(((IComponent)UCClientUi.gDevice).GetProperty("AvailabilityText:" + Convert.ToString(dbPacket.get_Value("AVAILABILITY", null))))));
                        }
                        else
                        {
                            Row.Cells[num].Value = UCClientUi.QT(libBranding.GetBrandingText("Availability-" + Convert.ToString(dbPacket.get_Value("AVAILABILITY", null)), UCDatabase.GetText("Availability", dbPacket.get_Value("AVAILABILITY", null))));
                        }

                        break;
                    case "STATE":
                    case "USERSTATE":
                    case "AGENTSTATE":
                    case "FORWARDSTATE":
                    case "DNDSTATE":
                    case "MESSAGESTATE":
                        // State values are Proper-cased, then translated for display.
                        Row.Cells[num].Value = UCClientUi.Translate(Common.Proper(Convert.ToString(dbPacket.get_Value(Column.DataPropertyName, null))));
                        break;
                    case "MESSAGE":
                        // The Message column falls back to AbsenceText when the packet has no
                        // Message value.
                        Row.Cells[num].Value = dbPacket.get_Value(Column.DataPropertyName, dbPacket.get_Value("AbsenceText", null));
                        break;
                    case "LOCATION":
                        Row.Cells[num].Value = dbPacket.get_Value("Location\\DisplayName", null);
                        break;
                    default:
                        // Other bound columns read the packet key named by DataPropertyName, which
                        // may be a path such as "Equipment\Name". colGroup has no
                        // DataPropertyName, so its sort key in cell 0 is left alone.
                        if (Strings.Len(Column.DataPropertyName) > 0)
                        {
                            Row.Cells[num].Value = dbPacket.get_Value(Column.DataPropertyName, null);
                        }

                        break;
                }

                num++;
            }

            // When the redrawn row is the one shown in the detail panel, the panel is refreshed
            // too.
            if (Toolbar.Tag != null && dbPacket.Id == ((dbPacket)Toolbar.Tag).Id)
            {
                Grid_SelectionChanged(null, null);
            }

            return result;
        }
    }

    private void Peer_Removed(string sEntityId)
    {
        Devices_Removed(sEntityId);
    }

    private void Peer_Updated(string sEntityId, dbPacket Packet, string sChanges)
    {
        Devices_Updated(sEntityId, Packet, sChanges);
    }

    /// <summary>
    /// Double-click dials the row's CurrentTel with the telephony device, if the Control policy
    /// allows. It sets up a transfer when a call is connected or conferenced, deflects when one is
    /// ringing, and otherwise makes a new call.
    /// </summary>
    private void Grid_CellDoubleClick(object? sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex < 0)
        {
            return;
        }

        if (m_DeviceT == null)
        {
            return;
        }

        if (!UCClientUi.gSession.HasPolicy("Control"))
        {
            return;
        }

        dbPacket dbPacket = (dbPacket)Grid.Rows[e.RowIndex].Tag;
        string text = m_DeviceT.GetConnectionId("Connected,Conferenced");
        checked
        {
            if (Strings.Len(text) > 0)
            {
                m_DeviceT.SetupTransfer(text, Convert.ToString(dbPacket.get_Value("CurrentTel", null)));
                return;
            }

            text = m_DeviceT.GetConnectionId("Ringing");
            if (Strings.Len(text) > 0)
            {
                m_DeviceT.Deflect(text, Convert.ToString(dbPacket.get_Value("CurrentTel", null)));
            }
            else
            {
                m_DeviceT.MakeCall(Convert.ToString(dbPacket.get_Value("CurrentTel", null)), "");
            }
        }
    }

    /// <summary>
    /// Right-click opens the column chooser; left-click sorts by the clicked column through the
    /// matching sort menu item. Columns without a sort item, such as Email, are ignored.
    /// </summary>
    private void Grid_ColumnHeaderMouseClick(object? sender, DataGridViewCellMouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {
            mnuColumns.Show(Cursor.Position);
            return;
        }

        switch (Strings.UCase(Grid.Columns[e.ColumnIndex].Name))
        {
            case "COLCURRENTTEL":
                mnuSort_Click(mnuSortTel, null);
                break;
            case "COLNAME":
                mnuSort_Click(mnuSortName, null);
                break;
            case "COLDEPARTMENT":
                mnuSort_Click(mnuSortDept, null);
                break;
            case "COLSTATE":
                mnuSort_Click(mnuSortState, null);
                break;
            case "COLDIRECTION":
                mnuSort_Click(mnuSortDirection, null);
                break;
            case "COLAVAILABILITY":
                mnuSort_Click(mnuSortAvailability, null);
                break;
            case "COLUSERSTATE":
                mnuSort_Click(mnuSortUserState, null);
                break;
            case "COLAGENTSTATE":
                mnuSort_Click(mnuSortAgentState, null);
                break;
        }
    }

    /// <summary>
    /// A left-click on a group header opens or closes it and shows or hides its members. A
    /// left-click in the picture column of a combined-view user toggles that user's nested devices.
    /// A right-click on an entity row opens the action menu.
    /// </summary>
    private void Grid_CellMouseClick(object? sender, DataGridViewCellMouseEventArgs e)
    {
        Rectangle rectangle = default(Rectangle);
        dbPacket dbPacket = null;
        bool flag = false;
        if (e.RowIndex < 0)
        {
            return;
        }

        dbPacket = (dbPacket)Grid.Rows[e.RowIndex].Tag;
        checked
        {
            if (e.Button == MouseButtons.Left)
            {
                // Header rows carry Open "Y" or "N". The highlighted icon is used when the click
                // landed on the picture cell, where the mouse still is.
                if (Convert.ToString(dbPacket.get_Value("Open", null)) == "Y")
                {
                    Grid.Rows[e.RowIndex].Cells[colPicture.Index].Value = ((e.ColumnIndex == colPicture.Index) ? Properties.Resources.TreeClosedHi : ((Image)Properties.Resources.TreeClosed));
                    dbPacket.set_Value("Open", null, "N");
                    flag = false;
                }
                else if (Convert.ToString(dbPacket.get_Value("Open", null)) == "N")
                {
                    Grid.Rows[e.RowIndex].Cells[colPicture.Index].Value = ((e.ColumnIndex == colPicture.Index) ? Properties.Resources.TreeOpenHi : ((Image)Properties.Resources.TreeOpen));
                    dbPacket.set_Value("Open", null, "Y");
                    flag = true;
                }
                else
                {
                    // Column 2 is colPicture, the expander of a user row.
                    if (e.ColumnIndex != 2)
                    {
                        return;
                    }

                    // OpenUser holds "0" or "1" for a collapsed or expanded user, and "2" or "3"
                    // for its nested device rows, hidden or shown. The "@@@" default keeps a
                    // missing value from matching.
                    if ((Convert.ToString(dbPacket.get_Value("OpenUser", "@@@")) == "0") || (Convert.ToString(dbPacket.get_Value("OpenUser", "@@@")) == "1"))
                    {
                        dbPacket.set_Value("OpenUser", null,
                            Convert.ToString(dbPacket.get_Value("OpenUser", null)) == "1" ? "0" : "1");
                        flag = Common.IsTrue(Convert.ToString(dbPacket.get_Value("OpenUser", null)));
                        // Removes ",<ShortName>," from m_OpenUser, then appends the name again
                        // when opening. Example: ",101," plus opening 102 gives ",101,102,";
                        // closing 101 then replaces ",101," with "," to give ",102,".
                        m_OpenUser = Strings
                            .Replace((Strings.Len(m_OpenUser) == 0) ? "," : m_OpenUser, "," + Convert.ToString(dbPacket.get_Value("ShortName", null)) + ",", ",", 1, -1, CompareMethod.Binary) +
                            (flag ? (Convert.ToString(dbPacket.get_Value("ShortName", null)) + ",") : "");
                        int num = checked(e.RowIndex + 1);
                        int num2 = checked(Grid.RowCount - 1);
                        // Walks the rows right after the user while their OpenUser is 2 or more
                        // (its nested devices), stopping at the first other row.
                        for (int i = num; i <= num2; i++)
                        {
                            dbPacket = (dbPacket)Grid.Rows[i].Tag;
                            if (Conversion.Val(dbPacket.get_Value("OpenUser", "0")) < 2.0)
                            {
                                break;
                            }

                            dbPacket.set_Value("OpenUser", null, flag ? "3" : "2");
                            Grid.Rows[i].Visible = flag;
                            RedrawRow(Grid.Rows[i]);
                        }

                        RedrawRow(Grid.Rows[e.RowIndex]);
                    }

                    return;
                }

                // Header toggle: member rows follow until the next row carrying an Open value,
                // which is the next header.
                int num3 = e.RowIndex + 1;
                int num4 = checked(Grid.RowCount - 1);
                for (int j = num3; j <= num4; j++)
                {
                    dbPacket = (dbPacket)Grid.Rows[j].Tag;
                    if (Convert.ToString(dbPacket.get_Value("Open", "@@@")) != "@@@")
                    {
                        break;
                    }

                    Grid.Rows[j].Visible = flag;
                }
            }
            else
            {
                // The action menu opens only for right-clicks on entity rows, and only with a
                // telephony device.
                if (e.Button != MouseButtons.Right || m_DeviceT == null || (Convert.ToString(dbPacket.get_Value("Open", null)) == "Y") || (Convert.ToString(dbPacket.get_Value("Open", null)) == "N"))
                {
                    return;
                }

                if (e.Button == MouseButtons.Right)
                {
                    Grid.Rows[e.RowIndex].Selected = true;
                    Grid_SelectionChanged(this, e);
                    rectangle = Grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                    mnuContext.Tag = Grid.Rows[e.RowIndex].Tag;
                    mnuContext.Show(Grid, new Point(rectangle.Left + e.X, rectangle.Top + e.Y - 14), ToolStripDropDownDirection.Right);
                }
            }
        }
    }

    /// <summary>
    /// Hovering over a header's picture cell swaps in the highlighted tree icon; CellMouseLeave
    /// restores the normal one.
    /// </summary>
    private void Grid_CellMouseEnter(object? sender, DataGridViewCellEventArgs e)
    {
        dbPacket arg = null;
        if (e.RowIndex < 0)
        {
            return;
        }

        arg = (dbPacket)Grid.Rows[e.RowIndex].Tag;
        if (e.ColumnIndex == colPicture.Index)
        {
            if (Convert.ToString(arg.get_Value("Open", null)) == "Y")
            {
                Grid.Rows[e.RowIndex].Cells[colPicture.Index].Value = Properties.Resources.TreeOpenHi;
            }
            else if (Convert.ToString(arg.get_Value("Open", null)) == "N")
            {
                Grid.Rows[e.RowIndex].Cells[colPicture.Index].Value = Properties.Resources.TreeClosedHi;
            }
        }
    }

    private void Grid_CellMouseLeave(object? sender, DataGridViewCellEventArgs e)
    {
        dbPacket arg = null;
        if (e.RowIndex < 0)
        {
            return;
        }

        arg = (dbPacket)Grid.Rows[e.RowIndex].Tag;
        if (e.ColumnIndex == colPicture.Index)
        {
            if (Convert.ToString(arg.get_Value("Open", null)) == "Y")
            {
                Grid.Rows[e.RowIndex].Cells[colPicture.Index].Value = Properties.Resources.TreeOpen;
            }
            else if (Convert.ToString(arg.get_Value("Open", null)) == "N")
            {
                Grid.Rows[e.RowIndex].Cells[colPicture.Index].Value = Properties.Resources.TreeClosed;
            }
        }
    }

    /// <summary>
    /// Rebuilds grouping and order in a fixed sequence. It removes clone rows, writes sort keys
    /// into cell 0, adds header rows for new groups, and sorts with PresenceComparer. It then nests
    /// devices under users in the combined view, drops headers of vanished groups, applies open or
    /// closed state and reapplies the search filter. Empty arguments keep the current keys.
    /// </summary>
    public void GroupAndSort(string sGroupBy, string sSortBy)
    {
        checked
        {
            int num = 0;
            int num2 = 0;
            string text = ",,,";
            string text2 = ",,,";
            string text3 = null;
            string text4 = null;
            string text5 = null;
            bool flag = false;
            bool flag2 = m_View == "COMBINED";
            dbPacket dbPacket = null;
            DataGridViewRow dataGridViewRow = null;
            // The detail panel shows only when its menu item is checked and the OtherHistory
            // policy is held. Otherwise the grid takes its 70 pixels.
            if ((UCClientUi.gSession != null) && (BottomToolStripMenuItem.CheckState == CheckState.Checked) && UCClientUi.gSession.HasPolicy("OtherHistory"))
            {
                pnlPeer.Visible = true;
                Grid.Height = pnlPeer.Top - Grid.Top;
            }
            else
            {
                Grid.Height = pnlPeer.Top - Grid.Top + 70;
                pnlPeer.Visible = false;
            }

            if (Strings.Len(sGroupBy) > 0)
            {
                m_Group = Strings.UCase(sGroupBy);
            }

            if (Strings.Len(sSortBy) > 0)
            {
                m_Sort = Strings.UCase(sSortBy);
            }

            // Sorting by the grouping column would add nothing, so the name becomes the sort key.
            if (m_Group == m_Sort)
            {
                m_Sort = "COLNAME";
            }

            // A group name that matches no column turns grouping off.
            if (Grid.Columns[m_Group] == null)
            {
                m_Group = "";
            }

            flag = Strings.Len(m_Group) > 0;
            // First pass. Lists are delimited by ",,," so names may contain commas. text collects
            // the names of existing headers, and text2 the distinct group values of member rows.
            // Each member's cell 0 gets "<VALUE>-A001"; without grouping it is cleared.
            while (num <= checked(Grid.RowCount - 1))
            {
                // Clones from the previous combined-view pass are removed. continue keeps the same
                // index, since the next row has moved up.
                if (Convert.ToString(Grid.Rows[num].Cells[0].Tag) == "Clone")
                {
                    Grid.Rows.RemoveAt(num);
                    continue;
                }

                dbPacket = (dbPacket)Grid.Rows[num].Tag;
                text3 = Convert.ToString(dbPacket.get_Value("Group", ""));
                if (Strings.Len(text3) > 0)
                {
                    text = text + text3 + ",,,";
                }
                else if (flag)
                {
                    // An empty group value becomes "ZZZZZZ" so that group sorts after all others;
                    // its header later shows "(None)".
                    text3 = Convert.ToString(Grid.Rows[num].Cells[m_Group].Value);
                    if (Strings.Len(text3) == 0)
                    {
                        text3 = "ZZZZZZ";
                    }

                    Grid.Rows[num].Cells[0].Value = Strings.UCase(text3) + "-A001";
                    if (Strings.InStr(text2, ",,," + text3 + ",,,", CompareMethod.Text) == 0)
                    {
                        text2 = text2 + text3 + ",,,";
                    }
                }
                else
                {
                    Grid.Rows[num].Cells[0].Value = "";
                }

                num = checked(num + 1);
            }

            // text4 keeps every current group value for the purge pass at the end.
            text4 = text2;
            // Mid(...,4) drops the leading ",,,". Each existing header's name is then removed from
            // text2, leaving only groups without a header. Example: with a header for SALES and
            // member values SALES and SUPPORT, only SUPPORT gets a new header.
            text = Strings.Mid(text, 4);
            while (Strings.Len(text) > 0)
            {
                // Appending ",,," before searching makes the last item end at a delimiter too, so
                // the same two lines cut off every item.
                text3 = Strings.Mid(text, 1, Strings.InStr(text + ",,,", ",,,", CompareMethod.Binary) - 1);
                text = Strings.Mid(text, Strings.InStr(text + ",,,", ",,,", CompareMethod.Binary) + 3);
                if (Strings.InStr(text2, ",,," + text3 + ",,,", CompareMethod.Text) > 0)
                {
                    text2 = text2.Replace(",,," + text3 + ",,,", ",,,");
                }
            }

            text2 = Strings.Mid(text2, 4);
            while (Strings.Len(text2) > 0)
            {
                text3 = Strings.Mid(text2, 1, Strings.InStr(text2 + ",,,", ",,,", CompareMethod.Binary) - 1);
                text2 = Strings.Mid(text2, Strings.InStr(text2 + ",,,", ",,,", CompareMethod.Binary) + 3);
                dataGridViewRow = new DataGridViewRow();
                dataGridViewRow.CreateCells(Grid);
                // The header key "<VALUE>-A000" sorts just before its members' "-A001". The header
                // starts closed if its name is in m_Closed, and its packet holds Group and Open.
                dataGridViewRow.Cells[0].Value = Strings.UCase(text3) + "-A000";
                text5 = (Strings.InStr(m_Closed, ",,," + text3 + ",,,", CompareMethod.Text) > 0) ? "N" : "Y";
                dataGridViewRow.Cells[2].Value = ((text5 == "N") ? ((Image)Properties.Resources.TreeClosed) : Properties.Resources.TreeOpen);
                dbPacket = new dbPacket("Row", "Open=" + text5);
                dbPacket.set_Value("Group", true, text3);
                if (text3 == "ZZZZZZ")
                {
                    text3 = UCClientUi.gTranslate.Translate("(None)");
                }

                dataGridViewRow.Cells[colName.Index].Value = text3;
                dataGridViewRow.Tag = dbPacket;
                dataGridViewRow.DefaultCellStyle = StyleGroup;
                Grid.Rows.Add(dataGridViewRow);
            }

            // PresenceComparer puts headers above members and users above devices, then orders by
            // m_Sort.
            Grid.Sort(new PresenceComparer(m_Group, m_Sort));
            string text6 = null;
            string text7 = null;
            string text8 = ",";
            dbPacket dbPacket2 = null;
            DataGridViewRow dataGridViewRow2 = null;
            // Combined view. For each user row, the numbers in CurrentTel and RegisteredDevices
            // are matched to device rows by ShortName. A device not yet claimed is moved to sit
            // under the user; one already claimed by an earlier user gets a clone row that shares
            // its packet. num then steps over the inserted rows.
            if (flag2)
            {
                num = 0;
                while (num <= checked(Grid.RowCount - 1))
                {
                    dbPacket2 = (dbPacket)Grid.Rows[num].Tag;
                    if (dbPacket2.get_Attribute("Type", null) == "USER")
                    {
                        dataGridViewRow2 = Grid.Rows[num];
                        text6 = Convert.ToString(dbPacket2.get_Value("CurrentTel", null)) + "," +
                                Convert.ToString(dbPacket2.get_Value("RegisteredDevices", null));
                        text5 = "";
                        text7 = ",";
                        // text6 always contains the joining comma, so a length of 1 or 2 means no
                        // usable number. text7 skips numbers repeated for the same user.
                        if (Strings.Len(text6) > 2)
                        {
                            string[] array = text6.Split(',');
                            foreach (string text9 in array)
                            {
                                text3 = text9;
                                if (Strings.Len(text3) == 0 || (Strings.InStr(text7, "," + text3 + ",", CompareMethod.Binary) > 0))
                                {
                                    continue;
                                }

                                text7 = text7 + text3 + ",";
                                num2 = GetRowFromDeviceTel(text3);
                                if (num2 >= 0)
                                {
                                    // Each device row gets OpenUser "2" (hidden) or "3" (shown),
                                    // depending on whether its user is in m_OpenUser.
                                    text5 = (Strings.InStr(m_OpenUser, "," + Convert.ToString(dbPacket2.get_Value("ShortName", null)) + ",",
                                        CompareMethod.Binary) > 0) ? "1" : "0";
                                    dataGridViewRow = Grid.Rows[num2];
                                    ((dbPacket)dataGridViewRow.Tag).set_Value("OpenUser", null,
                                        Convert.ToString(Conversion.Val(text5) + 2.0));
                                    // text8 lists the devices already claimed in this pass.
                                    if (Strings.InStr(text8, "," + text3 + ",", CompareMethod.Binary) == 0)
                                    {
                                        Grid.Rows.RemoveAt(num2);
                                        // Removing a row above the user shifts the user up by one,
                                        // so num is corrected before inserting after it.
                                        if (num2 < num)
                                        {
                                            num--;
                                        }

                                        text8 = text8 + text3 + ",";
                                        Grid.Rows.Insert(num + 1, dataGridViewRow);
                                    }
                                    else
                                    {
                                        // A clone is an empty row that shares the device packet
                                        // and is tagged "Clone" in cell 0, so the next
                                        // GroupAndSort pass removes it first.
                                        dataGridViewRow = new DataGridViewRow();
                                        dataGridViewRow.CreateCells(Grid);
                                        dataGridViewRow.Tag = Grid.Rows[num2].Tag;
                                        dataGridViewRow.Cells[0].Tag = "Clone";
                                        Grid.Rows.Insert(num + 1, dataGridViewRow);
                                        dataGridViewRow = Grid.Rows[num + 1];
                                    }

                                    RedrawRow(dataGridViewRow);
                                    num++;
                                }
                            }
                        }

                        // The user row gets "0" or "1" when it has devices, or "" when none
                        // matched, and is redrawn only when that value changed.
                        if (Convert.ToString(dbPacket2.get_Value("OpenUser", null)) != text5)
                        {
                            dbPacket2.set_Value("OpenUser", null, text5);
                            RedrawRow(dataGridViewRow2);
                        }
                    }
                    else if (Strings.Len(dbPacket2.get_Value("OpenUser", null)) > 0)
                    {
                        // Rows that are neither users nor nested devices lose any OpenUser value
                        // left from an earlier pass.
                        dbPacket2.set_Value("OpenUser", null, "");
                        RedrawRow(Grid.Rows[num]);
                    }

                    num++;
                }
            }

            // Final pass. m_Closed is rebuilt from the header rows, and headers of groups that no
            // longer have members are removed. Each member row takes the visibility of the header
            // above it; rows before the first header stay visible.
            m_Closed = ",,,";
            flag = true;
            num = 0;
            while (num < Grid.RowCount)
            {
                text3 = Convert.ToString(((dbPacket)Grid.Rows[num].Tag).get_Value("Group", "@@@"));
                if (text3 != "@@@")
                {
                    if (Strings.InStr(text4, ",,," + text3 + ",,,", CompareMethod.Text) == 0)
                    {
                        Grid.Rows.RemoveAt(num);
                        continue;
                    }

                    text5 = Convert.ToString(((dbPacket)Grid.Rows[num].Tag).get_Value("Open", "Y"));
                    if (text5 == "N")
                    {
                        m_Closed = m_Closed + text3 + ",,,";
                    }

                    flag = text5 == "Y";
                }
                else
                {
                    Grid.Rows[num].Visible = flag;
                }

                num++;
            }

            // The search filter runs last because it recomputes every row's visibility.
            tsSearch_TextChanged(null, null);
        }
    }

    /// <summary>
    /// Returns the index of the first DEVICE row whose ShortName equals sTel, or -1 when there is
    /// none. It compares ShortName, not the prefixed CurrentTel.
    /// </summary>
    public int GetRowFromDeviceTel(string sTel)
    {
        checked
        {
            for (int i = 0; i <= Grid.RowCount - 1; i++)
            {
                if ((((dbPacket)Grid.Rows[i].Tag).get_Attribute("Type", null) == "DEVICE") && (Convert.ToString(((dbPacket)Grid.Rows[i].Tag).get_Value("ShortName", null)) == sTel))
                {
                    return i;
                }
            }

            return -1;
        }
    }

    /// <summary>
    /// Handling DataError stops the grid's default error dialog.
    /// </summary>
    private void PresenceList_DataError(object? sender, DataGridViewDataErrorEventArgs e)
    {
        e.Cancel = true;
    }

    /// <summary>
    /// Each Initialize overload also calls this as a reset. Collections are disposed before their
    /// properties are set to null, because the setters only detach events. ClearGrid disposes row
    /// packets that are IDisposable.
    /// </summary>
    private void PresenceList_Disposed(object? sender, EventArgs e)
    {
        if (m_Devices != null)
        {
            m_Devices.Dispose();
        }

        if (m_Devices2 != null)
        {
            m_Devices2.Dispose();
        }

        if (m_Peers != null)
        {
            m_Peers.Dispose();
        }

        ClearGrid();
        m_Peers = null;
        m_Devices = null;
        m_Devices2 = null;
        m_Device = null;
        m_CustomIds = "";
    }

    /// <summary>
    /// Lays out the search box and dial button, then fits the action buttons. It finds the largest
    /// number of leading buttons that can keep their text while the rest show as 20-pixel icons.
    /// Finally it positions the grid and the detail panel.
    /// </summary>
    private void PresenceList_Resize(object? sender, EventArgs e)
    {
        checked
        {
            int num = 0;
            int num2 = 0;
            int num3 = 0;
            int num4 = 0;
            // The custom view leaves 80 pixels beside the search box instead of 36, for the Add
            // and Remove buttons.
            tsSearch.Width = Common.ConvertToInt32(mnuViewCustom.Checked ? (Width - 80) : (Width - 36));
            btnDial.Left = tsSearch.Width - btnDial.Width + 2;
            if (m_Device == null)
            {
                return;
            }

            // Items 1 to num4 are the buttons; item 0 is the spacer label. Example, with widths
            // 80, 70 and 102 and a 200-pixel strip: all three with text need 252 > 190, while two
            // with text plus one icon need 20+80+70 = 170. That fits, so the last button turns
            // icon-only.
            num4 = tsActions.Items.Count - 1;
            num2 = num4;
            while (num2 >= 0)
            {
                num = (num4 - num2) * 20;
                for (num3 = num2; num3 >= 1; num3--)
                {
                    num += m_ActionWidth[num3];
                }

                if (num <= tsActions.Width - 10)
                {
                    for (num3 = 1; num3 <= num2; num3++)
                    {
                        tsActions.Items[num3].Width = m_ActionWidth[num3];
                        tsActions.Items[num3].DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    }

                    for (num3 = num2 + 1; num3 <= num4; num3++)
                    {
                        tsActions.Items[num3].Width = 20;
                        tsActions.Items[num3].DisplayStyle = ToolStripItemDisplayStyle.Image;
                    }

                    break;
                }

                num2--;
            }

            // When even the all-icon layout does not fit, every button is icon-only.
            if (num2 < 0)
            {
                for (num3 = 1; num3 <= num4; num3++)
                {
                    tsActions.Items[num3].Width = 20;
                    tsActions.Items[num3].DisplayStyle = ToolStripItemDisplayStyle.Image;
                }
            }

            Grid.Top = Toolbar.Bottom;
            pnlPeer.Top = Height - 70;
            if ((UCClientUi.gSession != null) && (BottomToolStripMenuItem.CheckState == CheckState.Checked) && UCClientUi.gSession.HasPolicy("OtherHistory"))
            {
                pnlPeer.Visible = true;
                Grid.Height = pnlPeer.Top - Grid.Top;
            }
            else
            {
                Grid.Height = pnlPeer.Top - Grid.Top + 70;
                pnlPeer.Visible = false;
            }

            pnlPeer.Width = Width + 3;
            Grid.Width = Width;
        }
    }

    /// <summary>
    /// Italic text marks the placeholder. Entering the box clears it and shows the dial button,
    /// disabled until text is typed.
    /// </summary>
    private void tsSearch_Enter(object? sender, EventArgs e)
    {
        if (tsSearch.Font.Italic)
        {
            tsSearch.Font = new Font(tsSearch.Font, FontStyle.Regular);
            tsSearch.ForeColor = Color.Black;
            tsSearch.Text = "";
            btnDial.Enabled = false;
            btnDial.Visible = true;
        }
    }

    /// <summary>
    /// Up and Down keys move the grid selection while typing. The move stops at a hidden row rather
    /// than skipping past it.
    /// </summary>
    private void tsSearch_KeyDown(object? sender, KeyEventArgs e)
    {
        int num = 0;
        if (Grid.SelectedRows.Count == 0)
        {
            return;
        }

        checked
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                    num = Math.Max(Grid.SelectedRows[0].Index - 1, 0);
                    break;
                case Keys.Down:
                    num = Math.Min(Grid.SelectedRows[0].Index + 1, Grid.RowCount - 1);
                    break;
                default:
                    return;
            }

            if (!Grid.Rows[num].Visible)
            {
                return;
            }

            Grid.Rows[num].Selected = true;
            // Setting CurrentCell to the first visible column scrolls the grid to the new row.
            int num2 = Grid.ColumnCount - 1;
            int num3 = 0;
            while (num3 <= num2)
            {
                if (Grid.Columns[num3].Visible)
                {
                    Grid.CurrentCell = Grid.Rows[num].Cells[num3];
                    break;
                }

                num3++;
            }

            e.Handled = true;
        }
    }

    /// <summary>
    /// Enter in the search box or the grid dials through btnDial_Click whenever the dial button is
    /// enabled.
    /// </summary>
    private void tsSearchOrGrid_KeyPress(object? sender, KeyPressEventArgs e)
    {
        if ((e.KeyChar.ToString() == "\r") && btnDial.Enabled)
        {
            btnDial_Click(null, null);
            e.Handled = true;
        }
    }

    /// <summary>
    /// An empty box shows the translated placeholder again, in italic light grey, and hides the
    /// dial button.
    /// </summary>
    private void tsSearch_Leave(object? sender, EventArgs e)
    {
        if (Strings.Len(tsSearch.Text) == 0)
        {
            tsSearch.Font = new Font(tsSearch.Font, FontStyle.Italic);
            tsSearch.ForeColor = Color.LightGray;
            tsSearch.Text = UCClientUi.Translate("(Enter search text or number to dial)");
            btnDial.Visible = false;
        }
    }

    /// <summary>
    /// Filters rows by the search text. With no filter, headers show and members follow their
    /// header's open state, with collapsed nested devices hidden. With a filter, headers hide and a
    /// row shows when the text occurs in its telephone or name. The nested devices after a matching
    /// expanded user show too.
    /// </summary>
    private void tsSearch_TextChanged(object? sender, EventArgs e)
    {
        string text = null;
        bool flag = false;
        bool flag2 = false;
        string left = "";
        bool flag3 = false;
        // Changes made before the control is created, such as the initial placeholder text, are
        // ignored.
        if (!Created)
        {
            return;
        }

        checked
        {
            btnDial.Enabled = (Strings.Len(tsSearch.Text) > 0) && (UCClientUi.gSession == null || UCClientUi.gSession.HasPolicy("Control"));
            // There is no filter when the placeholder is showing (light grey) or the box is empty.
            flag = (tsSearch.ForeColor == Color.LightGray) | (Strings.Len(tsSearch.Text) == 0);
            flag2 = true;
            for (int i = 0; i <= Grid.RowCount - 1; i++)
            {
                left = Convert.ToString(((dbPacket)Grid.Rows[i].Tag).get_Value("Open", null));
                if (left == "Y")
                {
                    flag2 = true;
                    Grid.Rows[i].Visible = flag;
                }
                else if (left == "N")
                {
                    flag2 = false;
                    Grid.Rows[i].Visible = flag;
                }
                else if (flag)
                {
                    // OpenUser "2" marks a nested device of a collapsed user; the "1" default
                    // keeps other rows visible.
                    Grid.Rows[i].Visible = flag2 && (Convert.ToString(((dbPacket)Grid.Rows[i].Tag).get_Value("OpenUser", "1")) != "2");
                }
                else
                {
                    // A matching expanded user sets flag3. The rows that follow with OpenUser "2"
                    // or "3" are its devices, and they show without matching themselves.
                    if (flag3 && (string.Compare(Convert.ToString(((dbPacket)Grid.Rows[i].Tag).get_Value("OpenUser", null)), "2") >= 0))
                    {
                        Grid.Rows[i].Visible = true;
                        continue;
                    }

                    flag3 = false;
                    // The "##" separator stops a search from matching text that spans the end of
                    // the telephone and the start of the name.
                    text = Convert.ToString(Grid.Rows[i].Cells["colCurrentTel"].Value) + "##" +
                           Convert.ToString(Grid.Rows[i].Cells["colName"].Value) + "##";
                    Grid.Rows[i].Visible = (Strings.InStr(text, tsSearch.Text, CompareMethod.Text) > 0) &&
                        (Convert.ToString(((dbPacket)Grid.Rows[i].Tag).get_Value("OpenUser", "1")) != "2");
                    flag3 = Grid.Rows[i].Visible &&
                        (Convert.ToString(((dbPacket)Grid.Rows[i].Tag).get_Value("OpenUser", null)) == "1");
                }
            }
        }
    }

    /// <summary>
    /// Sets the sort key from the item's Tag. The resort itself happens inside SaveCustom, which
    /// calls GroupAndSort unless saving is blocked.
    /// </summary>
    private void mnuSort_Click(object? sender, EventArgs? e)
    {
        m_Sort = Strings.UCase(Convert.ToString(((ToolStripMenuItem)sender).Tag));
        mnuSortTel.Checked = false;
        mnuSortDept.Checked = false;
        mnuSortDirection.Checked = false;
        mnuSortName.Checked = false;
        mnuSortState.Checked = false;
        mnuSortAvailability.Checked = false;
        mnuSortUserState.Checked = false;
        mnuSortAgentState.Checked = false;
        mnuSortEquipment.Checked = false;
        ((ToolStripMenuItem)sender).Checked = true;
        SaveCustom();
    }

    /// <summary>
    /// Toggles the detail panel: (CheckState)(1 - state) swaps Unchecked (0) and Checked (1). The
    /// HideBottomPanel branding switch keeps it unchecked.
    /// </summary>
    public void tsBottom_Click(object? sender, EventArgs? e)
    {
        BottomToolStripMenuItem.CheckState = (CheckState)(1 - (int)BottomToolStripMenuItem.CheckState);
        if (Common.IsTrue(Convert.ToString(libBranding.GetBrandingInteger("HideBottomPanel", 0))))
        {
            BottomToolStripMenuItem.CheckState = CheckState.Unchecked;
        }

        GroupAndSort("", "");
        SaveCustom();
    }

    /// <summary>
    /// The None item has no Tag, so the group key becomes empty and grouping stops.
    /// </summary>
    private void mnuGroup_Click(object? sender, EventArgs? e)
    {
        m_Group = Strings.UCase(Convert.ToString(((ToolStripMenuItem)sender).Tag)) ?? "";
        mnuGroupDept.Checked = false;
        mnuGroupState.Checked = false;
        mnuGroupDirection.Checked = false;
        mnuGroupAvailability.Checked = false;
        mnuGroupUserState.Checked = false;
        mnuGroupAgentState.Checked = false;
        mnuGroupNone.Checked = false;
        mnuGroupEquipment.Checked = false;
        ((ToolStripMenuItem)sender).Checked = true;
        GroupAndSort("", "");
        SaveCustom();
    }

    /// <summary>
    /// Shows the selected row in the detail panel and updates the action buttons. Header rows and
    /// an empty selection use an empty packet, which clears the labels.
    /// </summary>
    private void Grid_SelectionChanged(object? sender, EventArgs? e)
    {
        dbPacket dbPacket = new dbPacket();
        if (Grid.SelectedRows.Count > 0)
        {
            dbPacket = (dbPacket)Grid.SelectedRows[0].Tag;
            if (Convert.ToString(dbPacket.get_Value("Open", "@@@")) != "@@@")
            {
                dbPacket = new dbPacket();
            }
        }

        lblCurrentTel.Text = Convert.ToString(dbPacket.get_Value("CurrentTel", ""));
        // Labels are chained left to right: the name starts where the telephone ends, and the
        // department where the name ends.
        lblName.Left = lblCurrentTel.Right;
        lblName.Text = Convert.ToString(dbPacket.get_Value("Name", ""));
        checked
        {
            lblDept.Left = lblName.Right;
            lblDept.Text = Convert.ToString(dbPacket.get_Value("Department", ""));
            switch (Strings.UCase(Convert.ToString(dbPacket.get_Value("DirectionState", null))))
            {
                case "I":
                    picDirection.Image = Resources.resDirectionIn;
                    break;
                case "O":
                    picDirection.Image = Resources.resDirectionOut;
                    break;
                case "N":
                    picDirection.Image = Resources.resDirectionInt;
                    break;
                default:
                    picDirection.Image = Resources.resBlank;
                    break;
            }

            string text = "";
            if (Common.IsFalse(Convert.ToString(libBranding.GetBrandingInteger("HideContactState", 0))))
            {
                text = Convert.ToString(dbPacket.get_Value("ContactState", null));
            }

            lblContact.Text = text;
            // The contact number is the text before the first double space, reduced to digits, and
            // is used to look up a cached contact. For example, "201  Busy" gives "201", and a
            // cached entry turns the label into "201  <DisplayName>".
            text = Strings.Left(text, Strings.InStr(text + "  ", "  ", CompareMethod.Binary) - 1);
            text = Common.DigitsOnly(text, false);
            dbPacket dbPacket2 = null;
            if (Strings.Len(text) > 0)
            {
                dbPacket2 = UCClientUi.ContactCacheGet(text);
                if (dbPacket2 != null)
                {
                    lblContact.Text = text + "  " +
                                      Convert.ToString(dbPacket2.get_Value("DisplayName", null));
                }
            }

            // A ForwardState other than "OFF" shows the forward icon and state. Otherwise DND
            // shows if it is set; otherwise both are blank.
            string text2 = Convert.ToString(dbPacket.get_Value("ForwardState", "OFF"));
            picVM.Visible = Common.IsTrue(Convert.ToString(dbPacket.get_Value("MessageState", null)));
            if ((Strings.Len(text2) > 0) && (Strings.UCase(text2) != "OFF"))
            {
                picForward.Image = Properties.Resources.ForwardAll16;
                lblForward.Text = UCClientUi.Translate(Convert.ToString(dbPacket.get_Value("ForwardState", "OFF")));
            }
            else if (Common.IsTrue(Convert.ToString(dbPacket.get_Value("DndState", "OFF"))))
            {
                picForward.Image = Properties.Resources.Dnd16;
                lblForward.Text = UCClientUi.Translate("DND");
            }
            else
            {
                picForward.Image = Properties.Resources.ForwardNone16;
                lblForward.Text = "";
            }

            lblMessage.Text = Convert.ToString(dbPacket.get_Value("AbsenceText", ""));
            tsMakeCall.Enabled = Strings.Len(lblCurrentTel.Text) > 0;
            tsSendMsg.Enabled = Strings.Len(dbPacket.get_Value("ShortName", null)) > 0;
            mnuSendEmail.Enabled = (Strings.Len(dbPacket.get_Value("Email", null)) > 0) && (Strings.Len(colEmail.HeaderText) > 0);
            // The absence message moves left into the forward label's place when that label is
            // empty.
            if (Strings.Len(lblForward.Text) == 0)
            {
                lblMessage.Left = lblForward.Left;
            }
            else
            {
                lblMessage.Left = lblForward.Right + 5;
            }

            // Toolbar.Tag remembers the shown packet: RedrawRow compares ids against it, and
            // tsAction_Click reads it.
            Toolbar.Tag = dbPacket;
            if (m_Device != null)
            {
                RedrawActions(m_Device.State, dbPacket);
            }
        }
    }

    /// <summary>
    /// Sets the main action button from the other party's state first, then from the local device's
    /// state. The order is: pickup for a ringing party, pickup of a held party when allowed, park
    /// for class DP, deflect when the local device rings, consult when it is held or off-hook,
    /// otherwise make call. The context menu then copies the buttons.
    /// </summary>
    private void RedrawActions(string sLocalState, dbPacket xOther)
    {
        Convert.ToString(xOther.get_Value("ShortName", null));
        string text = Convert.ToString(xOther.get_Value("State", null));
        tsMakeCall.Enabled = true;
        // Actions target CurrentTel, or ShortName when the packet has no CurrentTel.
        m_ActionTel = Convert.ToString(xOther.get_Value("CurrentTel", xOther.get_Value("ShortName", null)));
        tsTransfer.Text = UCClientUi.Translate("Transfer");
        if (text == "RINGING")
        {
            tsMakeCall.Text = UCClientUi.Translate("Pickup");
            tsMakeCall.Tag = "Pickup";
            // Pickup is enabled when the device supports first-party pickup, or when the Pickup
            // capability and the Pickup policy both allow it.
            tsMakeCall.Enabled = (m_FirstParty && Common.IsTrue(Convert.ToString(m_Caps.get_Value("PickupFirst", "0")))) | (Common.IsTrue(Convert.ToString(m_Caps.get_Value("Pickup", "1"))) && UCClientUi.gSession.HasPolicy("Pickup"));
            tsTransfer.Enabled = false;
        }
        else if (text == "HELD" && Common.IsTrue(Convert.ToString(m_Caps.get_Value("PickupHold", "0"))))
        {
            // For a held party, the third-party Pickup capability sets the button first, but when
            // there is a session the Pickup policy alone decides.
            tsMakeCall.Text = UCClientUi.Translate("Pickup");
            tsMakeCall.Tag = "Pickup";
            tsMakeCall.Enabled = (!m_FirstParty) && Common.IsTrue(Convert.ToString(m_Caps.get_Value("Pickup", "1")));
            if (UCClientUi.gSession != null)
            {
                tsMakeCall.Enabled = UCClientUi.gSession.HasPolicy("Pickup");
            }
        }
        else if (Convert.ToString(xOther.get_Value("ClassType", null)) == "DP")
        {
            // A DP party cannot be called. The transfer button becomes Park and is enabled only
            // while the local device is off-hook.
            tsMakeCall.Enabled = false;
            tsTransfer.Text = UCClientUi.Translate("Park");
            tsTransfer.Enabled = (sLocalState == "OFFHOOK");
        }
        else if (sLocalState == "RINGING")
        {
            tsMakeCall.Text = UCClientUi.Translate("Deflect");
            tsMakeCall.Tag = "Deflect";
            if (UCClientUi.gSession != null)
            {
                tsMakeCall.Enabled = UCClientUi.gSession.HasPolicy("Pickup");
            }

            tsTransfer.Enabled = false;
        }
        else if ((sLocalState == "HELD") || (sLocalState == "OFFHOOK"))
        {
            // Consult and Transfer each follow their capability, defaulting to allowed when the
            // capability is missing.
            tsMakeCall.Text = UCClientUi.trConsult;
            tsMakeCall.Tag = "Consult";
            tsMakeCall.Enabled = Common.IsTrue(Convert.ToString(m_Caps.get_Value("Consult", "1")));
            tsTransfer.Enabled = Common.IsTrue(Convert.ToString(m_Caps.get_Value("Transfer", "1")));
        }
        else
        {
            tsMakeCall.Text = UCClientUi.Translate("Make call");
            tsMakeCall.Tag = "MakeCall";
            tsTransfer.Enabled = false;
        }

        // Without the Control policy, both call buttons are disabled regardless of what was
        // decided above.
        if ((UCClientUi.gSession != null) && (!UCClientUi.gSession.HasPolicy("Control")))
        {
            tsMakeCall.Enabled = false;
            tsTransfer.Enabled = false;
        }

        // History is disabled in basic mode and for federated parties (a non-empty
        // Federation\Domain).
        mnuHistory.Enabled = (!m_Basic) && (Strings.Len(xOther.get_Value("Federation\\Domain", null)) == 0);
        tsTransfer.Tag = "Transfer";
        tsSendMsg.Tag = "SendMsg";
        if (UCClientUi.gSession != null)
        {
            tsMakeCall.Visible = UCClientUi.gSession.HasPolicy("Control") && tsMakeCall.Enabled;
            mnuTransfer.Visible = UCClientUi.gSession.HasPolicy("Control") && tsTransfer.Enabled;
            mnuSendMsg.Visible = UCClientUi.gSession.HasPolicy("Messaging") && (_ExtendedSupport && (UCClientUi.gSession.User != null));
            mnuHistory.Visible = mnuHistory.Enabled && UCClientUi.gSession.HasPolicy("OtherHistory") && (_ExtendedSupport && (UCClientUi.gSession.User != null)) && Common.IsFalse(Convert.ToString(xOther.get_Value("Privacy", "0")));
            string left = Convert.ToString(xOther.get_Value("ClassType", null));
            // Class types DT, DG, DS and DP never show the message or history entries.
            if (left == "DT" || left == "DG" || left == "DS" || left == "DP")
            {
                mnuSendMsg.Visible = false;
                mnuHistory.Visible = false;
            }
        }

        // The context menu mirrors the toolbar buttons' text, Tag and enabled state, so both
        // routes reach the same tsAction_Click case.
        mnuMakeCall.Text = tsMakeCall.Text;
        mnuMakeCall.Tag = tsMakeCall.Tag;
        mnuMakeCall.Enabled = tsMakeCall.Enabled;
        mnuMakeCall.Visible = mnuMakeCall.Enabled;
        mnuTransfer.Tag = tsTransfer.Tag;
        mnuTransfer.Text = tsTransfer.Text;
        mnuSendMsg.Enabled = tsSendMsg.Enabled;
        mnuSendMsg.Tag = tsSendMsg.Tag;
        mnuSendEmail.Tag = "SendEmail";
        mnuHistory.Tag = "History";
        mnuShowMap.Visible = (mnuHistory.Enabled && (Strings.Len(xOther.get_Value("Location\\LatLong", null)) > 0));
    }

    /// <summary>
    /// Runs the action named by the clicked item's Tag, and does nothing without a telephony
    /// device. Call actions use m_ActionTel, with "*" as the connection id for deflect, consult and
    /// transfer. History, message, email and map use the packet in Toolbar.Tag.
    /// </summary>
    private void tsAction_Click(object? sender, EventArgs? e)
    {
        dbPacket dbPacket = null;
        if (m_DeviceT == null)
        {
            return;
        }

        switch (Strings.UCase(Convert.ToString(((ToolStripItem)sender).Tag)))
        {
            case "MAKECALL":
                m_DeviceT.MakeCall(m_ActionTel, "");
                break;
            case "PICKUP":
                m_DeviceT.Pickup(m_ActionTel);
                break;
            case "DEFLECT":
                m_DeviceT.Deflect("*", m_ActionTel);
                break;
            case "CONSULT":
                m_DeviceT.SetupTransfer("*", m_ActionTel);
                break;
            case "TRANSFER":
                m_DeviceT.TransferBlind("*", m_ActionTel);
                break;
            case "HISTORY":
                {
                    dbPacket = (dbPacket)Toolbar.Tag;
                    if (dbPacket == null)
                    {
                        break;
                    }

                    // An id prefix "User:" or "Device:" is cut off, so "User:42" gives "42".
                    string text = Convert.ToString(dbPacket.get_Value("Id", null));
                    checked
                    {
                        if (Strings.InStr(text, "User:", CompareMethod.Text) > 0)
                        {
                            text = Strings.Mid(text, Strings.InStr(text + "User:", "User:", CompareMethod.Text) + 5);
                        }

                        if (Strings.InStr(text, "Device:", CompareMethod.Text) > 0)
                        {
                            text = Strings.Mid(text, Strings.InStr(text + "Device:", "Device:", CompareMethod.Text) + 7);
                        }

                        // The stripped id is stored on the row's packet as a history filter:
                        // DeviceId for devices, UserId for users. Other types do nothing.
                        switch (Strings.UCase(dbPacket.get_Attribute("Type", null)))
                        {
                            case "DEVICE":
                            case "DEVUC.DEVICE":
                                dbPacket.set_Value("Filter\\DeviceId", null, text);
                                break;
                            case "USER":
                            case "DEVUC.USER":
                                dbPacket.set_Value("Filter\\UserId", null, text);
                                break;
                            default:
                                return;
                        }

                        // The command text carries the party's name, e.g.
                        // "OtherHistory(,Name=Sales desk)".
                        if (this.DoAction != null)
                        {
                            this.DoAction("OtherHistory(,Name=" + Convert.ToString(dbPacket.get_Value("Name", null)) + ")", dbPacket);
                        }

                        break;
                    }
                }
            case "SENDMSG":
                {
                    dbPacket = (dbPacket)Toolbar.Tag;
                    if (dbPacket == null)
                    {
                        break;
                    }

                    // Federated parties get "@<domain>" appended to the destination.
                    string text2 = Convert.ToString(dbPacket.get_Value("Federation\\Domain", null));
                    if (Strings.Len(text2) > 0)
                    {
                        text2 = "@" + text2;
                    }

                    // An offline party with a telephone gets the message at that number; otherwise
                    // the message goes to the ShortName.
                    if ((Strings.UCase(Convert.ToString(dbPacket.get_Value("UserState", null))) == "OFFLINE") && (Strings.Len(dbPacket.get_Value("CurrentTel", null)) > 0))
                    {
                        if (this.DoAction != null)
                        {
                            this.DoAction("Message(,Destination=" + Convert.ToString(dbPacket.get_Value("CurrentTel", null)) + text2 + ")", dbPacket);
                        }
                    }
                    else if (this.DoAction != null)
                    {
                        this.DoAction("Message(,Destination=" + Convert.ToString(dbPacket.get_Value("ShortName", null)) + text2 + ")", dbPacket);
                    }

                    break;
                }
            case "SENDEMAIL":
                dbPacket = (dbPacket)Toolbar.Tag;
                if (dbPacket != null)
                {
                    // Opens the default mail handler through a mailto: address built from the
                    // Email value.
                    Process.Start("mailto:" + Convert.ToString(dbPacket.get_Value("Email", null)));
                }

                break;
            case "MAP":
                {
                    dbPacket = (dbPacket)Toolbar.Tag;
                    // The map query is the party's raw LatLong text; the host suffix comes from
                    // the local device's country code.
                    string text3 = Convert.ToString(dbPacket.get_Value("Location\\LatLong", null));
                    if (Strings.Len(text3) > 0)
                    {
                        string text4 = "com";
                        dbPacket dbPacket2 = (dbPacket)((IComponent)m_Device).GetProperty("Location");
                        if (dbPacket2 != null)
                        {
                            // Suffix rule: "us" and a missing code give "com", codes in the first
                            // list give "com.<code>" and codes in the second give "co.<code>". Any
                            // other code is used as is, so "uk" yields "co.uk" while "de" stays
                            // "de".
                            text4 = Strings.LCase(Convert.ToString(dbPacket2.get_Value("Country\\CountryCode", "com")));
                            switch (text4)
                            {
                                case "us":
                                    text4 = "com";
                                    break;
                                case "af":
                                case "ag":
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
                                    text4 = "com." + text4;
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
                                    text4 = "co." + text4;
                                    break;
                            }
                        }

                        string fileName = ("http://maps.google." + text4) + "?q=" + text3;
                        Process.Start(fileName);
                    }

                    break;
                }
        }
    }

    /// <summary>
    /// A READY event re-runs the device overload of Initialize on the UI thread with the current
    /// view.
    /// </summary>
    private void m_Device_DeviceEvent(dbPacket Packet)
    {
        if (Strings.UCase(Convert.ToString(Packet.get_Value("Event", null))) == "READY")
        {
            BeginInvoke(new InitializeDev_Delegate(Initialize), m_Device, m_View);
        }
    }

    /// <summary>
    /// A failed request that is not pending shows its error text in the overlay. Successes, pending
    /// results and empty error texts are ignored.
    /// </summary>
    private void m_Device_PendingEvent(dbResult Result)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new Delegate_PendingEvent(m_Device_PendingEvent), Result);
            return;
        }

        if (Result.Success | Result.Pending)
        {
            return;
        }

        string text = null;
        text = Result.ErrorText;
        if (Strings.Len(text) != 0)
        {
            pnlTransparent.Init(text);
        }
    }

    /// <summary>
    /// Lets the user pick peers, adds each one by id, then saves. A disconnected third-party
    /// session disables the button instead.
    /// </summary>
    private void tsAdd_Click(object? sender, EventArgs e)
    {
        frmSelectPeers3 frmSelect = new frmSelectPeers3();
        int brandingInteger = libBranding.GetBrandingInteger("MaximumPresence", 0);
        if (!m_FirstParty && (UCClientUi.gSession != null) && !UCClientUi.gSession.Connected)
        {
            tsAdd.Enabled = false;
            return;
        }

        if (m_Device != null)
        {
            frmSelect.Device = m_Device;
        }

        checked
        {
            foreach (dbPacket item in frmSelect.AttemptSelect("", "", null, true, false).Entities)
            {
                // When MaximumPresence is above 0, member rows (those without Group) are counted
                // before each add, and adding stops once the count exceeds the limit. With a limit
                // of 10, the add goes ahead at 10 rows and stops at 11.
                if (brandingInteger > 0)
                {
                    int num = 0;
                    int rowCount = Grid.RowCount;
                    for (int i = 0; i < rowCount; i++)
                    {
                        if (Strings.Len(((dbPacket)Grid.Rows[i].Tag).get_Value("Group", "")) == 0)
                        {
                            num++;
                        }
                    }

                    if (num > brandingInteger)
                    {
                        Interaction.MsgBox(UCClientUi.QT("Maximum number of devices exceeded") + ": " + Convert.ToString(brandingInteger), MsgBoxStyle.Information, Common.gAppDisplayName);
                        break;
                    }
                }

                AddPeer(item.Id);
            }

            SaveCustom();
        }
    }

    /// <summary>
    /// Disposes each row's packet that is IDisposable, such as Peer objects, before removing all
    /// rows.
    /// </summary>
    public void ClearGrid()
    {
        int rowCount = Grid.RowCount;
        for (int i = 0; i <= rowCount - 1; i++)
        {
            if (Grid.Rows[i].Tag is IDisposable)
            {
                ((IDisposable)Grid.Rows[i].Tag).Dispose();
            }
        }

        Grid.Rows.Clear();
    }

    /// <summary>
    /// Saves the layout and clears rows while the grid still exists, before the base class disposes
    /// the child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing)
            {
                SaveCustom();
                ClearGrid();
            }

            if (disposing && components != null)
            {
                components.Dispose();
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Switches the view from the checked item: Extensions gives DEVICE, Users gives USER, Combined
    /// gives COMBINED and anything else gives CUSTOM. The list is rebuilt through the Initialize
    /// overload matching m_Mode; plain mode hides the view menu instead.
    /// </summary>
    public void mnuView_Click(object sender, EventArgs e)
    {
        string text = "CUSTOM";
        // The view items have no Tag, so the group key is cleared here; the device overload
        // reloads it through LoadCustom.
        m_Group = Strings.UCase(Convert.ToString(((ToolStripMenuItem)sender).Tag) ?? "");
        mnuViewCustom.Checked = false;
        mnuViewExts.Checked = false;
        mnuViewCombined.Checked = false;
        mnuViewUsers.Checked = false;
        ((ToolStripMenuItem)sender).Checked = true;
        if (mnuViewExts.Checked)
        {
            text = "DEVICE";
        }
        else if (mnuViewUsers.Checked)
        {
            text = "USER";
        }
        else if (mnuViewCombined.Checked)
        {
            text = "COMBINED";
        }

        switch (m_Mode)
        {
            case "FILTER":
                Initialize(text, new dbFilter());
                break;
            case "DEVICE":
                Initialize((IDeviceTelephony)m_Device, text);
                break;
            default:
                mnuView.Visible = false;
                break;
        }

        // Saving records the new view. The resize call updates the search width, which depends on
        // whether the custom view is selected.
        SaveCustom();
        PresenceList_Resize(null, null);
    }

    /// <summary>
    /// Removes selected peer rows. Only Peer rows are removed: their handlers are detached, the
    /// Peer is disposed and "&lt;id&gt;," is deleted from m_CustomIds. The grid has MultiSelect
    /// off, so at most one row is selected.
    /// </summary>
    private void tsRemove_Click(object? sender, EventArgs e)
    {
        Peer peer = null;
        if (Grid.SelectedRows.Count == 0)
        {
            return;
        }

        checked
        {
            foreach (DataGridViewRow selectedRow in Grid.SelectedRows)
            {
                peer = selectedRow.Tag as Peer;
                if (peer != null)
                {
                    peer.Updated -= Peer_Updated;
                    peer.Removed -= Peer_Removed;
                    if (selectedRow.Tag is IDisposable)
                    {
                        ((IDisposable)selectedRow.Tag).Dispose();
                    }

                    Grid.Rows.Remove(selectedRow);
                    m_CustomIds = Strings.Replace(m_CustomIds, ((dbPacket)peer).Id + ",", "", 1, -1, CompareMethod.Binary);
                }
            }

            if (!m_NoRescan)
            {
                Rescan();
            }

            if (Grid.Rows.Count == 0)
            {
                m_CustomIds = "";
            }

            SaveCustom();
        }
    }

    /// <summary>
    /// Reads stored settings, then sets view, sort, group, menus and column layout. First-party
    /// devices read the local Presence.xml under the application data folder. A connected session
    /// reads the EXTRADATA CUSTOMPRESENCE row of the user, or of the first account when no user is
    /// logged in; otherwise an empty packet is used.
    /// </summary>
    public void LoadCustom()
    {
        dbResult dbResult = null;
        dbPacket dbPacket = null;
        string text = Columns;
        checked
        {
            if (m_FirstParty)
            {
                string text2 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Common.gAppName + "\\Presence.xml";
                string text3 = "";
                if (System.IO.File.Exists(text2))
                {
                    text3 = My.Computer.FileSystem.ReadAllText(text2);
                }

                dbPacket = UCDatabase.StringToPacket(text3);
            }
            else if (UCClientUi.gSession != null && UCClientUi.gSession.Connected)
            {
                dbResult = ((UCClientUi.gSession.User == null)
                    ? UCClientUi.gSession.dbGet("EXTRADATA",
                        new dbFilter("EntityId=" + ((IComponent)UCClientUi.gAccounts[0]).Id +
                                     ",EntityType=XX,Type=CUSTOMPRESENCE"))
                    : UCClientUi.gSession.dbGet("EXTRADATA", new dbFilter("EntityId=" + UCClientUi.gSession.User.Id + ",EntityType=US,Type=CUSTOMPRESENCE")));
                dbPacket = dbResult.FirstEntity;
            }
            else
            {
                // Offline and not first-party: no stored settings can be read, and the Custom view
                // is hidden.
                dbPacket = new dbPacket();
                mnuViewCustom.Visible = false;
            }

            m_CustomIds = Convert.ToString(dbPacket.get_Value("Ids", null));
            m_Closed = Convert.ToString(dbPacket.get_Value("Closed", null));
            m_OpenUser = Convert.ToString(dbPacket.get_Value("OpenUser", null));
            text = Convert.ToString(dbPacket.get_Value("Columns", text));
            // LAST resolves to the stored view, or else to the PresenceView branding value, which
            // defaults to DEVICE.
            if (m_View == "LAST")
            {
                m_View = Convert.ToString(dbPacket.get_Value("View", libBranding.GetBrandingText("PresenceView", "DEVICE")));
            }

            // Group defaults to the department column, and Bottom defaults to "1", i.e. Checked.
            m_Sort = Strings.UCase(Convert.ToString(dbPacket.get_Value("Sort", "")));
            m_Group = Strings.UCase(Convert.ToString(dbPacket.get_Value("Group", "ColDepartment")));
            BottomToolStripMenuItem.CheckState = (CheckState)(int)Convert.ToInt16(dbPacket.get_Value("Bottom", "1"));
            mnuViewExts.Checked = m_View == "DEVICE";
            mnuViewUsers.Checked = m_View == "USER";
            mnuViewCombined.Checked = m_View == "COMBINED";
            mnuViewCustom.Checked = (!mnuViewExts.Checked) && (!mnuViewUsers.Checked) && (!mnuViewCombined.Checked);
            mnuSortDept.Checked = m_Sort == "COLDEPARTMENT";
            mnuSortDirection.Checked = m_Sort == "COLDIRECTION";
            mnuSortName.Checked = m_Sort == "COLNAME";
            mnuSortState.Checked = m_Sort == "COLSTATE";
            mnuSortTel.Checked = m_Sort == "COLCURRENTTEL";
            mnuSortAgentState.Checked = m_Sort == "COLAGENTSTATE";
            mnuSortUserState.Checked = m_Sort == "COLUSERSTATE";
            // Availability is checked whenever no other sort item matched, which also covers an
            // empty or unlisted sort key.
            mnuSortAvailability.Checked = ((!mnuSortDept.Checked) && (!mnuSortDirection.Checked) &&
                                           (!mnuSortName.Checked) && (!mnuSortState.Checked) &&
                                           (!mnuSortTel.Checked) && (!mnuSortAgentState.Checked)) &&
                                          (!mnuSortUserState.Checked);
            mnuGroupDept.Checked = (m_Group == "COLDEPARTMENT");
            mnuGroupDirection.Checked = (m_Group == "COLDIRECTION");
            mnuGroupState.Checked = (m_Group == "COLSTATE");
            mnuGroupUserState.Checked = (m_Group == "COLUSERSTATE");
            mnuGroupAvailability.Checked = (m_Group == "COLAVAILABILITY");
            mnuGroupAgentState.Checked = (m_Group == "COLAGENTSTATE");
            mnuGroupNone.Checked = (((((!mnuGroupDept.Checked) && (!mnuGroupDirection.Checked)) &&
                                      (!mnuGroupState.Checked)) && (!mnuGroupAvailability.Checked)) &&
                                    (!mnuGroupUserState.Checked)) && (!mnuGroupAgentState.Checked);
            DataGridViewColumn dataGridViewColumn = null;
            ToolStripMenuItem toolStripMenuItem = null;
            string[] array = null;
            int num = 0;
            // The column width and order changes below raise events that would call SaveCustom;
            // m_NoSave blocks them until the layout is complete.
            m_NoSave = true;
            // Each entry is "name,displayIndex,width". A width of -1 hides the column, -2 shows it
            // at its current width, and any other value sets the width with a floor of 10. E.g.
            // "colEmail,10,-1" hides Email at display index 10.
            string[] array2 = text.Split(';');
            foreach (string text4 in array2)
            {
                if (Strings.Len(text4) != 0)
                {
                    array = text4.Split(',');
                    dataGridViewColumn = Grid.Columns[array[0]];
                    if (dataGridViewColumn != null)
                    {
                        if (Conversion.Val(array[2]) == -1.0)
                        {
                            dataGridViewColumn.Visible = false;
                        }
                        else if (Conversion.Val(array[2]) == -2.0)
                        {
                            dataGridViewColumn.Visible = true;
                        }
                        else
                        {
                            dataGridViewColumn.Width = Common.ConvertToInt32(Math.Max(Conversion.Val(array[2]), 10.0));
                        }

                        // Only indexes 1 to ColumnCount-1 are applied, so no stored entry moves a
                        // column to position 0.
                        num = Common.ConvertToInt32(array[1]);
                        if ((num > 0) && (num < Grid.ColumnCount))
                        {
                            dataGridViewColumn.DisplayIndex = num;
                        }
                    }
                }
            }

            // The column chooser lists only columns with a header, so columns removed by
            // capability (empty header) are not offered. Each item's Tag holds the column name.
            mnuColumns.Items.Clear();
            foreach (DataGridViewColumn column in Grid.Columns)
            {
                dataGridViewColumn = column;
                if (Strings.Len(dataGridViewColumn.HeaderText) != 0)
                {
                    toolStripMenuItem = new ToolStripMenuItem(dataGridViewColumn.HeaderText);
                    toolStripMenuItem.Tag = dataGridViewColumn.Name;
                    toolStripMenuItem.Click += tsColumn_Click;
                    toolStripMenuItem.Checked = dataGridViewColumn.Visible;
                    mnuColumns.Items.Add(toolStripMenuItem);
                }
            }

            PresenceList_Resize(null, null);
            m_NoSave = false;
        }
    }

    /// <summary>
    /// Persists view, sort, group, column layout, collapsed groups, expanded users, panel state and
    /// peer ids, unless m_NoSave is set. It regroups first, so every caller that changes sort or
    /// group also gets the grid reordered.
    /// </summary>
    public void SaveCustom()
    {
        dbValues dbValues = new dbValues();
        string text = "";
        if (!m_NoSave)
        {
            GroupAndSort("", "");
            static_SaveCustom_iNo = checked(static_SaveCustom_iNo + 1);
            int num = checked(Grid.ColumnCount - 1);
            for (int i = 0; i <= num; i++)
            {
                // Each column adds "name,displayIndex,width;", with -1 for hidden columns, e.g.
                // "colName,4,110;colEmail,10,-1;".
                text = text + Grid.Columns[i].Name + "," + Convert.ToString(Grid.Columns[i].DisplayIndex) + "," +
                       Convert.ToString(Grid.Columns[i].Visible ? Grid.Columns[i].Width : (-1)) + ";";
            }

            // First-party views other than CUSTOM filled m_CustomIds from the device's peer list,
            // so the stored Ids are read back to keep the saved custom list unchanged.
            if (m_FirstParty && (m_View != "CUSTOM"))
            {
                string text2 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Common.gAppName + "\\Presence.xml";
                string text3 = "";
                if (System.IO.File.Exists(text2))
                {
                    text3 = My.Computer.FileSystem.ReadAllText(text2);
                }

                dbPacket dbPacket = UCDatabase.StringToPacket(text3);
                m_CustomIds = Convert.ToString(dbPacket.get_Value("Ids", null));
            }

            dbValues.Add("Ids", m_CustomIds);
            dbValues.set_Value("View", true, m_View);
            dbValues.set_Value("Sort", true, m_Sort);
            dbValues.set_Value("Group", true, m_Group);
            dbValues.set_Value("Columns", true, text);
            dbValues.set_Value("Closed", true, m_Closed);
            dbValues.set_Value("OpenUser", true, m_OpenUser);
            dbValues.set_Value("Bottom", true,
                BottomToolStripMenuItem.CheckState == CheckState.Checked ? "1" : "0");
            if (m_FirstParty)
            {
                // The folder is created when the file is missing; the file is then overwritten
                // with the settings XML.
                string text4 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Common.gAppName + "\\Presence.xml";
                if (!System.IO.File.Exists(text4))
                {
                    System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Common.gAppName);
                }

                My.Computer.FileSystem.WriteAllText(text4, dbValues.OuterXml, false);
            }
            else if (UCClientUi.gSession != null)
            {
                // A disconnected session saves nothing. A connected session writes under the user,
                // or under the first account when no user is set.
                if (!UCClientUi.gSession.Connected)
                {
                    return;
                }

                if (UCClientUi.gSession.User != null)
                {
                    UCClientUi.gSession.dbSet("EXTRADATA",
                        new dbFilter("EntityId=" + UCClientUi.gSession.User.Id + ",EntityType=US,Type=CUSTOMPRESENCE"), dbValues,
                        new dbOptions("CanCreate"));
                }
                else
                {
                    UCClientUi.gSession.dbSet("EXTRADATA",
                        new dbFilter("EntityId=" + ((IComponent)UCClientUi.gAccounts[0]).Id + ",EntityType=XX,Type=CUSTOMPRESENCE"), dbValues,
                        new dbOptions("CanCreate"));
                }
            }
        }
    }

    /// <summary>
    /// Flips the chooser item's check and the visibility of the column named by its Tag, then
    /// saves.
    /// </summary>
    private void tsColumn_Click(object? sender, EventArgs e)
    {
        ((ToolStripMenuItem)sender).Checked = !((ToolStripMenuItem)sender).Checked;
        Grid.Columns[Convert.ToString(((ToolStripMenuItem)sender).Tag)].Visible = ((ToolStripMenuItem)sender).Checked;
        SaveCustom();
    }

    /// <summary>
    /// Also translates the search placeholder text, which is set directly on the box.
    /// </summary>
    public void Translate()
    {
        UCClientUi.Translate(this);
        UCClientUi.Translate(tsActions);
        UCClientUi.Translate(Toolbar);
        UCClientUi.Translate(mnuContext);
        tsSearch.Text = UCClientUi.Translate(tsSearch.Text);
    }

    /// <summary>
    /// Chooses a number and dials it. An all-digit search text is used as typed; with no selection,
    /// any search text containing a digit is used. Otherwise it takes the selected row's
    /// CurrentTel, or the first visible row's when the selection is filtered out. An active call
    /// leads to a consult transfer; otherwise a new call is made.
    /// </summary>
    private void btnDial_Click(object? sender, EventArgs e)
    {
        checked
        {
            string text = "";
            if (m_DeviceT != null)
            {
                if ((Strings.Len(tsSearch.Text) > 0) && (Common.DigitsOnly(tsSearch.Text, false) == tsSearch.Text))
                {
                    text = tsSearch.Text;
                }
                else if (Grid.SelectedRows.Count == 0)
                {
                    text = ((Strings.Len(Common.DigitsOnly(tsSearch.Text, false)) > 0) ? tsSearch.Text : "");
                }
                else
                {
                    dbPacket dbPacket = null;
                    if (Grid.SelectedRows.Count == 0)
                    {
                        return;
                    }

                    // A selected row hidden by the filter is replaced by the first visible row, so
                    // typing a name and pressing Enter dials the match shown.
                    if (!Grid.SelectedRows[0].Visible)
                    {
                        int num = Grid.Rows.Count - 1;
                        for (int i = 0; i <= num; i++)
                        {
                            if (Grid.Rows[i].Visible)
                            {
                                dbPacket = (dbPacket)Grid.Rows[i].Tag;
                                break;
                            }
                        }
                    }
                    else
                    {
                        dbPacket = (dbPacket)Grid.SelectedRows[0].Tag;
                    }

                    if (dbPacket != null)
                    {
                        text = Convert.ToString(dbPacket.get_Value("CurrentTel", null));
                    }
                    else if (Strings.Len(Common.DigitsOnly(tsSearch.Text, false)) > 0)
                    {
                        text = tsSearch.Text;
                    }
                }
            }

            if (Strings.Len(text) > 0)
            {
                // A Connected, HeldXfer or Conferenced call makes this a transfer setup instead of
                // a new call.
                string text2 = m_DeviceT.GetConnectionId("Connected,HeldXfer,Conferenced");
                if (Strings.Len(text2) > 0)
                {
                    m_DeviceT.SetupTransfer(text2, text);
                }
                else
                {
                    m_DeviceT.MakeCall(text, "");
                }
            }

            // The search box is cleared and focus moves to the grid after every click, even when
            // nothing was dialled.
            tsSearch.Text = "";
            Grid.Focus();
        }
    }

    /// <summary>
    /// Return is marked as handled in KeyDown; tsSearchOrGrid_KeyPress does the dialling on Enter.
    /// </summary>
    private void Grid_KeyDown(object? sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            e.Handled = true;
        }
    }

    /// <summary>
    /// Width and order changes are saved at once; m_NoSave skips the changes LoadCustom makes
    /// itself.
    /// </summary>
    private void Grid_ColumnWidthChanged(object? sender, DataGridViewColumnEventArgs e)
    {
        SaveCustom();
    }

    private void Grid_ColumnDisplayIndexChanged(object? sender, DataGridViewColumnEventArgs e)
    {
        SaveCustom();
    }

    /// <summary>
    /// Basic mode setter. With BasicPresence branding 1, it hides the view menu and re-selects
    /// Extensions whenever the Extensions check differs from the new value. Otherwise it only hides
    /// Combined, switching to Extensions if Combined was selected. The detail panel is then toggled
    /// to match non-basic mode, and history is disabled in basic mode.
    /// </summary>
    public bool Basic
    {
        get
        {
            return m_Basic;
        }
        set
        {
            m_Basic = value;
            if (libBranding.GetBrandingInteger("BasicPresence", 0) == 1)
            {
                mnuView.Visible = !m_Basic;
                if (mnuViewExts.Checked != m_Basic)
                {
                    mnuView_Click(mnuViewExts, null);
                }
            }
            else if (m_Basic)
            {
                mnuViewCombined.Visible = false;
                if (mnuViewCombined.Checked)
                {
                    mnuView_Click(mnuViewExts, null);
                }
            }

            if (BottomToolStripMenuItem.Checked != !m_Basic)
            {
                tsBottom_Click(null, null);
            }

            if (m_Basic)
            {
                mnuHistory.Enabled = false;
            }
        }
    }

    /// <summary>
    /// Designer layout. Column order matters to code elsewhere: colGroup at index 0 holds
    /// GroupAndSort's sort key. colPicture at index 2 is the expander column, which
    /// Grid_CellMouseClick and new header rows address by number.
    /// </summary>
    [DebuggerStepThrough]
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
        System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(UCClientUI.PresenceList));
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
        Grid = new System.Windows.Forms.DataGridView();
        colGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
        colPhoto = new System.Windows.Forms.DataGridViewImageColumn();
        colPicture = new System.Windows.Forms.DataGridViewImageColumn();
        colCurrentTel = new System.Windows.Forms.DataGridViewTextBoxColumn();
        colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
        colDepartment = new System.Windows.Forms.DataGridViewTextBoxColumn();
        colState = new System.Windows.Forms.DataGridViewTextBoxColumn();
        colDirection = new System.Windows.Forms.DataGridViewTextBoxColumn();
        colAvailability = new System.Windows.Forms.DataGridViewTextBoxColumn();
        colDDI = new System.Windows.Forms.DataGridViewTextBoxColumn();
        colEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
        colUserState = new System.Windows.Forms.DataGridViewTextBoxColumn();
        colAgentState = new System.Windows.Forms.DataGridViewTextBoxColumn();
        colMessageState = new System.Windows.Forms.DataGridViewTextBoxColumn();
        colDndState = new System.Windows.Forms.DataGridViewTextBoxColumn();
        colForwardState = new System.Windows.Forms.DataGridViewTextBoxColumn();
        colContactState = new System.Windows.Forms.DataGridViewTextBoxColumn();
        colLocation = new System.Windows.Forms.DataGridViewTextBoxColumn();
        colEquipment = new System.Windows.Forms.DataGridViewTextBoxColumn();
        colMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
        Toolbar = new System.Windows.Forms.ToolStrip();
        tsLabel = new System.Windows.Forms.ToolStripLabel();
        tsSearch = new System.Windows.Forms.ToolStripTextBox();
        tsAdd = new System.Windows.Forms.ToolStripButton();
        tsRemove = new System.Windows.Forms.ToolStripButton();
        tsView = new System.Windows.Forms.ToolStripDropDownButton();
        mnuView = new System.Windows.Forms.ToolStripMenuItem();
        mnuViewCombined = new System.Windows.Forms.ToolStripMenuItem();
        mnuViewExts = new System.Windows.Forms.ToolStripMenuItem();
        mnuViewUsers = new System.Windows.Forms.ToolStripMenuItem();
        mnuViewCustom = new System.Windows.Forms.ToolStripMenuItem();
        ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        BottomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        GroupByToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        mnuGroupDept = new System.Windows.Forms.ToolStripMenuItem();
        mnuGroupDirection = new System.Windows.Forms.ToolStripMenuItem();
        mnuGroupState = new System.Windows.Forms.ToolStripMenuItem();
        mnuGroupUserState = new System.Windows.Forms.ToolStripMenuItem();
        mnuGroupAvailability = new System.Windows.Forms.ToolStripMenuItem();
        mnuGroupAgentState = new System.Windows.Forms.ToolStripMenuItem();
        mnuGroupEquipment = new System.Windows.Forms.ToolStripMenuItem();
        ToolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
        mnuGroupNone = new System.Windows.Forms.ToolStripMenuItem();
        SortByToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        mnuSortTel = new System.Windows.Forms.ToolStripMenuItem();
        mnuSortName = new System.Windows.Forms.ToolStripMenuItem();
        mnuSortDept = new System.Windows.Forms.ToolStripMenuItem();
        mnuSortDirection = new System.Windows.Forms.ToolStripMenuItem();
        mnuSortState = new System.Windows.Forms.ToolStripMenuItem();
        mnuSortUserState = new System.Windows.Forms.ToolStripMenuItem();
        mnuSortAvailability = new System.Windows.Forms.ToolStripMenuItem();
        mnuSortAgentState = new System.Windows.Forms.ToolStripMenuItem();
        mnuSortEquipment = new System.Windows.Forms.ToolStripMenuItem();
        mnuContext = new System.Windows.Forms.ContextMenuStrip(components);
        mnuMakeCall = new System.Windows.Forms.ToolStripMenuItem();
        mnuTransfer = new System.Windows.Forms.ToolStripMenuItem();
        mnuHistory = new System.Windows.Forms.ToolStripMenuItem();
        mnuSendMsg = new System.Windows.Forms.ToolStripMenuItem();
        mnuSendEmail = new System.Windows.Forms.ToolStripMenuItem();
        mnuShowMap = new System.Windows.Forms.ToolStripMenuItem();
        pnlPeer = new System.Windows.Forms.Panel();
        picVM = new System.Windows.Forms.Label();
        lblForward = new System.Windows.Forms.Label();
        picForward = new System.Windows.Forms.Label();
        lblMessage = new System.Windows.Forms.Label();
        lblBorder2 = new System.Windows.Forms.Label();
        picDirection = new System.Windows.Forms.Label();
        lblDept = new System.Windows.Forms.Label();
        tsActions = new System.Windows.Forms.ToolStrip();
        ToolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
        tsMakeCall = new System.Windows.Forms.ToolStripButton();
        tsTransfer = new System.Windows.Forms.ToolStripButton();
        tsSendMsg = new System.Windows.Forms.ToolStripButton();
        lblCurrentTel = new System.Windows.Forms.Label();
        lblContact = new System.Windows.Forms.Label();
        lblName = new System.Windows.Forms.Label();
        lblBorder = new System.Windows.Forms.Label();
        btnDial = new System.Windows.Forms.Button();
        mnuColumns = new System.Windows.Forms.ContextMenuStrip(components);
        pnlTransparent = new UCClientUI.ctlTransparent();
        ((System.ComponentModel.ISupportInitialize)Grid).BeginInit();
        Toolbar.SuspendLayout();
        mnuContext.SuspendLayout();
        pnlPeer.SuspendLayout();
        tsActions.SuspendLayout();
        SuspendLayout();
        Grid.AllowUserToAddRows = false;
        Grid.AllowUserToDeleteRows = false;
        Grid.AllowUserToOrderColumns = true;
        Grid.AllowUserToResizeRows = false;
        dataGridViewCellStyle.BackColor = System.Drawing.Color.FromArgb(242, 250, 255);
        Grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
        Grid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        Grid.BackgroundColor = System.Drawing.Color.White;
        Grid.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
        Grid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        Grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
        Grid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
        Grid.ColumnHeadersHeight = 25;
        Grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[20]
        {
            colGroup, colPhoto, colPicture, colCurrentTel, colName, colDepartment, colState, colDirection, colAvailability, colDDI,
            colEmail, colUserState, colAgentState, colMessageState, colDndState, colForwardState, colContactState, colLocation, colEquipment, colMessage
        });
        dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9f);
        dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(170, 210, 245);
        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        Grid.DefaultCellStyle = dataGridViewCellStyle2;
        Grid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
        Grid.Location = new System.Drawing.Point(0, 31);
        Grid.MultiSelect = false;
        Grid.Name = "Grid";
        Grid.ReadOnly = true;
        Grid.RowHeadersVisible = false;
        Grid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        Grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        Grid.ShowCellErrors = false;
        Grid.ShowRowErrors = false;
        Grid.Size = new System.Drawing.Size(458, 189);
        Grid.StandardTab = true;
        Grid.TabIndex = 10;
        Grid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(Grid_ColumnHeaderMouseClick);
        colGroup.HeaderText = "";
        colGroup.Name = "colGroup";
        colGroup.ReadOnly = true;
        colGroup.Visible = false;
        colPhoto.DataPropertyName = "Photo";
        colPhoto.HeaderText = "";
        colPhoto.Name = "colPhoto";
        colPhoto.ReadOnly = true;
        colPhoto.Visible = false;
        colPhoto.Width = 40;
        colPicture.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        colPicture.DataPropertyName = "Picture";
        dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomLeft;
        dataGridViewCellStyle3.NullValue = componentResourceManager.GetObject("dataGridViewCellStyle2.NullValue");
        colPicture.DefaultCellStyle = dataGridViewCellStyle3;
        colPicture.HeaderText = "";
        colPicture.Name = "colPicture";
        colPicture.ReadOnly = true;
        colPicture.Width = 32;
        colCurrentTel.DataPropertyName = "CurrentTel";
        dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        colCurrentTel.DefaultCellStyle = dataGridViewCellStyle4;
        colCurrentTel.HeaderText = "Telephone";
        colCurrentTel.Name = "colCurrentTel";
        colCurrentTel.ReadOnly = true;
        colCurrentTel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
        colCurrentTel.Width = 65;
        colName.DataPropertyName = "Name";
        colName.HeaderText = "Name";
        colName.Name = "colName";
        colName.ReadOnly = true;
        colName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
        colName.Width = 110;
        colDepartment.DataPropertyName = "Department";
        colDepartment.HeaderText = "Department";
        colDepartment.Name = "colDepartment";
        colDepartment.ReadOnly = true;
        colDepartment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
        colDepartment.Width = 80;
        colState.DataPropertyName = "State";
        colState.HeaderText = "State";
        colState.Name = "colState";
        colState.ReadOnly = true;
        colState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
        colState.Width = 60;
        colDirection.DataPropertyName = "DirectionState";
        colDirection.HeaderText = "Direction";
        colDirection.Name = "colDirection";
        colDirection.ReadOnly = true;
        colDirection.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
        colDirection.Width = 60;
        colAvailability.DataPropertyName = "Availability";
        colAvailability.HeaderText = "Availability";
        colAvailability.Name = "colAvailability";
        colAvailability.ReadOnly = true;
        colAvailability.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
        colDDI.DataPropertyName = "DDI";
        colDDI.HeaderText = "DDI";
        colDDI.Name = "colDDI";
        colDDI.ReadOnly = true;
        colDDI.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
        colEmail.DataPropertyName = "Email";
        colEmail.HeaderText = "Email";
        colEmail.Name = "colEmail";
        colEmail.ReadOnly = true;
        colEmail.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
        colUserState.DataPropertyName = "UserState";
        colUserState.HeaderText = "User state";
        colUserState.Name = "colUserState";
        colUserState.ReadOnly = true;
        colUserState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
        colAgentState.DataPropertyName = "AgentState";
        colAgentState.HeaderText = "Agent state";
        colAgentState.Name = "colAgentState";
        colAgentState.ReadOnly = true;
        colAgentState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
        colMessageState.DataPropertyName = "MessageState";
        colMessageState.HeaderText = "Voice mail";
        colMessageState.Name = "colMessageState";
        colMessageState.ReadOnly = true;
        colMessageState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
        colDndState.DataPropertyName = "DndState";
        colDndState.HeaderText = "DND";
        colDndState.Name = "colDndState";
        colDndState.ReadOnly = true;
        colDndState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
        colForwardState.DataPropertyName = "ForwardState";
        colForwardState.HeaderText = "Forward";
        colForwardState.Name = "colForwardState";
        colForwardState.ReadOnly = true;
        colContactState.DataPropertyName = "ContactState";
        colContactState.HeaderText = "Contact";
        colContactState.Name = "colContactState";
        colContactState.ReadOnly = true;
        colContactState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
        colContactState.Width = 140;
        colLocation.DataPropertyName = "Location";
        colLocation.HeaderText = "Location";
        colLocation.Name = "colLocation";
        colLocation.ReadOnly = true;
        colLocation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
        colLocation.Width = 250;
        colEquipment.DataPropertyName = "Equipment\\Name";
        colEquipment.HeaderText = "Site";
        colEquipment.Name = "colEquipment";
        colEquipment.ReadOnly = true;
        colEquipment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
        colMessage.DataPropertyName = "Message";
        colMessage.HeaderText = "Message";
        colMessage.Name = "colMessage";
        colMessage.ReadOnly = true;
        colMessage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
        colMessage.Width = 250;
        Toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        Toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[5] { tsLabel, tsSearch, tsAdd, tsRemove, tsView });
        Toolbar.Location = new System.Drawing.Point(0, 0);
        Toolbar.Name = "Toolbar";
        Toolbar.Size = new System.Drawing.Size(458, 27);
        Toolbar.Stretch = true;
        Toolbar.TabIndex = 11;
        tsLabel.AutoSize = false;
        tsLabel.Name = "tsLabel";
        tsLabel.Size = new System.Drawing.Size(2, 24);
        tsSearch.AutoSize = false;
        tsSearch.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
        tsSearch.ForeColor = System.Drawing.Color.LightGray;
        tsSearch.Name = "tsSearch";
        tsSearch.Size = new System.Drawing.Size(328, 23);
        tsSearch.Text = "(Enter search text or number to dial)";
        tsAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        tsAdd.Image = (System.Drawing.Image)componentResourceManager.GetObject("tsAdd.Image");
        tsAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
        tsAdd.Name = "tsAdd";
        tsAdd.Size = new System.Drawing.Size(23, 24);
        tsAdd.ToolTipText = "Add";
        tsRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        tsRemove.Image = (System.Drawing.Image)componentResourceManager.GetObject("tsRemove.Image");
        tsRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
        tsRemove.Name = "tsRemove";
        tsRemove.Size = new System.Drawing.Size(23, 24);
        tsRemove.ToolTipText = "Remove";
        tsView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        tsView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[3] { mnuView, GroupByToolStripMenuItem, SortByToolStripMenuItem });
        tsView.Image = (System.Drawing.Image)componentResourceManager.GetObject("tsView.Image");
        tsView.ImageTransparentColor = System.Drawing.Color.Magenta;
        tsView.Name = "tsView";
        tsView.Size = new System.Drawing.Size(29, 24);
        mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[6] { mnuViewCombined, mnuViewExts, mnuViewUsers, mnuViewCustom, ToolStripSeparator1, BottomToolStripMenuItem });
        mnuView.Name = "mnuView";
        mnuView.Size = new System.Drawing.Size(123, 22);
        mnuView.Text = "&View";
        mnuViewCombined.Name = "mnuViewCombined";
        mnuViewCombined.Size = new System.Drawing.Size(146, 22);
        mnuViewCombined.Text = "Com&bined";
        mnuViewCombined.Visible = false;
        mnuViewExts.Checked = true;
        mnuViewExts.CheckState = System.Windows.Forms.CheckState.Checked;
        mnuViewExts.Name = "mnuViewExts";
        mnuViewExts.Size = new System.Drawing.Size(146, 22);
        mnuViewExts.Text = "&Extensions";
        mnuViewUsers.Name = "mnuViewUsers";
        mnuViewUsers.Size = new System.Drawing.Size(146, 22);
        mnuViewUsers.Text = "&Users";
        mnuViewCustom.Name = "mnuViewCustom";
        mnuViewCustom.Size = new System.Drawing.Size(146, 22);
        mnuViewCustom.Text = "&Customized";
        ToolStripSeparator1.Name = "ToolStripSeparator1";
        ToolStripSeparator1.Size = new System.Drawing.Size(143, 6);
        BottomToolStripMenuItem.Name = "BottomToolStripMenuItem";
        BottomToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
        BottomToolStripMenuItem.Text = "&Bottom panel";
        GroupByToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[9] { mnuGroupDept, mnuGroupDirection, mnuGroupState, mnuGroupUserState, mnuGroupAvailability, mnuGroupAgentState, mnuGroupEquipment, ToolStripMenuItem1, mnuGroupNone });
        GroupByToolStripMenuItem.Name = "GroupByToolStripMenuItem";
        GroupByToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
        GroupByToolStripMenuItem.Text = "&Group by";
        mnuGroupDept.Name = "mnuGroupDept";
        mnuGroupDept.Size = new System.Drawing.Size(137, 22);
        mnuGroupDept.Tag = "colDepartment";
        mnuGroupDept.Text = "&Department";
        mnuGroupDirection.Name = "mnuGroupDirection";
        mnuGroupDirection.Size = new System.Drawing.Size(137, 22);
        mnuGroupDirection.Tag = "colDirection";
        mnuGroupDirection.Text = "Di&rection";
        mnuGroupState.Name = "mnuGroupState";
        mnuGroupState.Size = new System.Drawing.Size(137, 22);
        mnuGroupState.Tag = "colState";
        mnuGroupState.Text = "&State";
        mnuGroupUserState.Name = "mnuGroupUserState";
        mnuGroupUserState.Size = new System.Drawing.Size(137, 22);
        mnuGroupUserState.Tag = "colUserState";
        mnuGroupUserState.Text = "&User state";
        mnuGroupAvailability.Name = "mnuGroupAvailability";
        mnuGroupAvailability.Size = new System.Drawing.Size(137, 22);
        mnuGroupAvailability.Tag = "colAvailability";
        mnuGroupAvailability.Text = "&Availability";
        mnuGroupAgentState.Name = "mnuGroupAgentState";
        mnuGroupAgentState.Size = new System.Drawing.Size(137, 22);
        mnuGroupAgentState.Tag = "colAgentState";
        mnuGroupAgentState.Text = "&Agent state";
        mnuGroupEquipment.Name = "mnuGroupEquipment";
        mnuGroupEquipment.Size = new System.Drawing.Size(137, 22);
        mnuGroupEquipment.Tag = "colEquipment";
        mnuGroupEquipment.Text = "&Site";
        ToolStripMenuItem1.Name = "ToolStripMenuItem1";
        ToolStripMenuItem1.Size = new System.Drawing.Size(134, 6);
        mnuGroupNone.Checked = true;
        mnuGroupNone.CheckState = System.Windows.Forms.CheckState.Checked;
        mnuGroupNone.Name = "mnuGroupNone";
        mnuGroupNone.Size = new System.Drawing.Size(137, 22);
        mnuGroupNone.Text = "&None";
        SortByToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[9] { mnuSortTel, mnuSortName, mnuSortDept, mnuSortDirection, mnuSortState, mnuSortUserState, mnuSortAvailability, mnuSortAgentState, mnuSortEquipment });
        SortByToolStripMenuItem.Name = "SortByToolStripMenuItem";
        SortByToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
        SortByToolStripMenuItem.Tag = "colSort";
        SortByToolStripMenuItem.Text = "&Sort by";
        mnuSortTel.Checked = true;
        mnuSortTel.CheckState = System.Windows.Forms.CheckState.Checked;
        mnuSortTel.Name = "mnuSortTel";
        mnuSortTel.Size = new System.Drawing.Size(137, 22);
        mnuSortTel.Tag = "colCurrentTel";
        mnuSortTel.Text = "&Telephone";
        mnuSortName.Name = "mnuSortName";
        mnuSortName.Size = new System.Drawing.Size(137, 22);
        mnuSortName.Tag = "colName";
        mnuSortName.Text = "&Name";
        mnuSortDept.Name = "mnuSortDept";
        mnuSortDept.Size = new System.Drawing.Size(137, 22);
        mnuSortDept.Tag = "colDepartment";
        mnuSortDept.Text = "&Department";
        mnuSortDirection.Name = "mnuSortDirection";
        mnuSortDirection.Size = new System.Drawing.Size(137, 22);
        mnuSortDirection.Tag = "colDirection";
        mnuSortDirection.Text = "Di&rection";
        mnuSortState.Name = "mnuSortState";
        mnuSortState.Size = new System.Drawing.Size(137, 22);
        mnuSortState.Tag = "colState";
        mnuSortState.Text = "&State";
        mnuSortUserState.Name = "mnuSortUserState";
        mnuSortUserState.Size = new System.Drawing.Size(137, 22);
        mnuSortUserState.Tag = "colUserState";
        mnuSortUserState.Text = "&User state";
        mnuSortAvailability.Name = "mnuSortAvailability";
        mnuSortAvailability.Size = new System.Drawing.Size(137, 22);
        mnuSortAvailability.Tag = "colAvailability";
        mnuSortAvailability.Text = "&Availability";
        mnuSortAgentState.Name = "mnuSortAgentState";
        mnuSortAgentState.Size = new System.Drawing.Size(137, 22);
        mnuSortAgentState.Tag = "colAgentState";
        mnuSortAgentState.Text = "&Agent state";
        mnuSortEquipment.Name = "mnuSortEquipment";
        mnuSortEquipment.Size = new System.Drawing.Size(137, 22);
        mnuSortEquipment.Tag = "colEquipment";
        mnuSortEquipment.Text = "&Site";
        mnuContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[6] { mnuMakeCall, mnuTransfer, mnuHistory, mnuSendMsg, mnuSendEmail, mnuShowMap });
        mnuContext.Name = "mnuContext";
        mnuContext.Size = new System.Drawing.Size(150, 136);
        mnuMakeCall.Image = (System.Drawing.Image)componentResourceManager.GetObject("mnuMakeCall.Image");
        mnuMakeCall.Name = "mnuMakeCall";
        mnuMakeCall.Size = new System.Drawing.Size(149, 22);
        mnuMakeCall.Text = "Make call";
        mnuTransfer.Image = (System.Drawing.Image)componentResourceManager.GetObject("mnuTransfer.Image");
        mnuTransfer.Name = "mnuTransfer";
        mnuTransfer.Size = new System.Drawing.Size(149, 22);
        mnuTransfer.Text = "Transfer";
        mnuHistory.Image = (System.Drawing.Image)componentResourceManager.GetObject("mnuHistory.Image");
        mnuHistory.Name = "mnuHistory";
        mnuHistory.Size = new System.Drawing.Size(149, 22);
        mnuHistory.Text = "Call History";
        mnuHistory.Visible = false;
        mnuSendMsg.Image = (System.Drawing.Image)componentResourceManager.GetObject("mnuSendMsg.Image");
        mnuSendMsg.Name = "mnuSendMsg";
        mnuSendMsg.Size = new System.Drawing.Size(149, 22);
        mnuSendMsg.Text = "Send message";
        mnuSendMsg.Visible = false;
        mnuSendEmail.Image = (System.Drawing.Image)componentResourceManager.GetObject("mnuSendEmail.Image");
        mnuSendEmail.Name = "mnuSendEmail";
        mnuSendEmail.Size = new System.Drawing.Size(149, 22);
        mnuSendEmail.Text = "Send email";
        mnuShowMap.Image = (System.Drawing.Image)componentResourceManager.GetObject("mnuShowMap.Image");
        mnuShowMap.Name = "mnuShowMap";
        mnuShowMap.Size = new System.Drawing.Size(149, 22);
        mnuShowMap.Tag = "MAP";
        mnuShowMap.Text = "Show on &map";
        mnuShowMap.Visible = false;
        pnlPeer.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        pnlPeer.BackgroundImage = (System.Drawing.Image)componentResourceManager.GetObject("pnlPeer.BackgroundImage");
        pnlPeer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        pnlPeer.Controls.Add(picVM);
        pnlPeer.Controls.Add(lblForward);
        pnlPeer.Controls.Add(picForward);
        pnlPeer.Controls.Add(lblMessage);
        pnlPeer.Controls.Add(lblBorder2);
        pnlPeer.Controls.Add(picDirection);
        pnlPeer.Controls.Add(lblDept);
        pnlPeer.Controls.Add(tsActions);
        pnlPeer.Controls.Add(lblCurrentTel);
        pnlPeer.Controls.Add(lblContact);
        pnlPeer.Controls.Add(lblName);
        pnlPeer.Controls.Add(lblBorder);
        pnlPeer.Location = new System.Drawing.Point(-1, 219);
        pnlPeer.Name = "pnlPeer";
        pnlPeer.Size = new System.Drawing.Size(461, 115);
        pnlPeer.TabIndex = 12;
        picVM.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        picVM.AutoEllipsis = true;
        picVM.BackColor = System.Drawing.Color.Transparent;
        picVM.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        picVM.Image = UCClientUI.Properties.Resources.SessionStatus_VoiceMail;
        picVM.Location = new System.Drawing.Point(432, 8);
        picVM.Name = "picVM";
        picVM.Size = new System.Drawing.Size(19, 18);
        picVM.TabIndex = 19;
        picVM.Visible = false;
        lblForward.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        lblForward.AutoEllipsis = true;
        lblForward.AutoSize = true;
        lblForward.BackColor = System.Drawing.Color.Transparent;
        lblForward.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        lblForward.Location = new System.Drawing.Point(30, 51);
        lblForward.Name = "lblForward";
        lblForward.Size = new System.Drawing.Size(0, 15);
        lblForward.TabIndex = 11;
        picForward.AutoEllipsis = true;
        picForward.BackColor = System.Drawing.Color.Transparent;
        picForward.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        picForward.Location = new System.Drawing.Point(7, 51);
        picForward.Name = "picForward";
        picForward.Size = new System.Drawing.Size(19, 18);
        picForward.TabIndex = 10;
        lblMessage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        lblMessage.AutoEllipsis = true;
        lblMessage.BackColor = System.Drawing.Color.Transparent;
        lblMessage.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        lblMessage.Location = new System.Drawing.Point(59, 51);
        lblMessage.Name = "lblMessage";
        lblMessage.Size = new System.Drawing.Size(381, 21);
        lblMessage.TabIndex = 9;
        lblBorder2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        lblBorder2.AutoEllipsis = true;
        lblBorder2.BackColor = System.Drawing.Color.Gray;
        lblBorder2.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        lblBorder2.Location = new System.Drawing.Point(456, 0);
        lblBorder2.Name = "lblBorder2";
        lblBorder2.Size = new System.Drawing.Size(1, 113);
        lblBorder2.TabIndex = 8;
        picDirection.AutoEllipsis = true;
        picDirection.BackColor = System.Drawing.Color.Transparent;
        picDirection.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        picDirection.Location = new System.Drawing.Point(7, 30);
        picDirection.Name = "picDirection";
        picDirection.Size = new System.Drawing.Size(19, 18);
        picDirection.TabIndex = 7;
        lblDept.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        lblDept.AutoEllipsis = true;
        lblDept.AutoSize = true;
        lblDept.BackColor = System.Drawing.Color.Transparent;
        lblDept.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        lblDept.Location = new System.Drawing.Point(114, 9);
        lblDept.Name = "lblDept";
        lblDept.Size = new System.Drawing.Size(0, 15);
        lblDept.TabIndex = 6;
        tsActions.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        tsActions.AutoSize = false;
        tsActions.Dock = System.Windows.Forms.DockStyle.None;
        tsActions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        tsActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[4] { ToolStripLabel1, tsMakeCall, tsTransfer, tsSendMsg });
        tsActions.Location = new System.Drawing.Point(0, 78);
        tsActions.Name = "tsActions";
        tsActions.Size = new System.Drawing.Size(460, 29);
        tsActions.Stretch = true;
        tsActions.TabIndex = 4;
        ToolStripLabel1.AutoSize = false;
        ToolStripLabel1.Name = "ToolStripLabel1";
        ToolStripLabel1.Size = new System.Drawing.Size(1, 22);
        tsMakeCall.AutoSize = false;
        tsMakeCall.Image = (System.Drawing.Image)componentResourceManager.GetObject("tsMakeCall.Image");
        tsMakeCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        tsMakeCall.ImageTransparentColor = System.Drawing.Color.Magenta;
        tsMakeCall.Name = "tsMakeCall";
        tsMakeCall.Size = new System.Drawing.Size(80, 22);
        tsMakeCall.Text = "Make call";
        tsTransfer.Image = (System.Drawing.Image)componentResourceManager.GetObject("tsTransfer.Image");
        tsTransfer.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        tsTransfer.ImageTransparentColor = System.Drawing.Color.Magenta;
        tsTransfer.Name = "tsTransfer";
        tsTransfer.Size = new System.Drawing.Size(70, 26);
        tsTransfer.Text = "Transfer";
        tsSendMsg.Image = (System.Drawing.Image)componentResourceManager.GetObject("tsSendMsg.Image");
        tsSendMsg.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        tsSendMsg.ImageTransparentColor = System.Drawing.Color.Magenta;
        tsSendMsg.Name = "tsSendMsg";
        tsSendMsg.Size = new System.Drawing.Size(102, 26);
        tsSendMsg.Text = "Send message";
        tsSendMsg.Visible = false;
        lblCurrentTel.AutoSize = true;
        lblCurrentTel.BackColor = System.Drawing.Color.Transparent;
        lblCurrentTel.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        lblCurrentTel.Location = new System.Drawing.Point(7, 9);
        lblCurrentTel.Name = "lblCurrentTel";
        lblCurrentTel.Size = new System.Drawing.Size(0, 15);
        lblCurrentTel.TabIndex = 2;
        lblCurrentTel.TabStop = true;
        lblContact.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        lblContact.AutoEllipsis = true;
        lblContact.BackColor = System.Drawing.Color.Transparent;
        lblContact.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        lblContact.Location = new System.Drawing.Point(30, 30);
        lblContact.Name = "lblContact";
        lblContact.Size = new System.Drawing.Size(411, 21);
        lblContact.TabIndex = 1;
        lblName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        lblName.AutoEllipsis = true;
        lblName.AutoSize = true;
        lblName.BackColor = System.Drawing.Color.Transparent;
        lblName.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        lblName.Location = new System.Drawing.Point(56, 9);
        lblName.Name = "lblName";
        lblName.Size = new System.Drawing.Size(0, 15);
        lblName.TabIndex = 0;
        lblBorder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        lblBorder.AutoEllipsis = true;
        lblBorder.BackColor = System.Drawing.Color.Gray;
        lblBorder.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        lblBorder.Location = new System.Drawing.Point(0, 77);
        lblBorder.Name = "lblBorder";
        lblBorder.Size = new System.Drawing.Size(460, 1);
        lblBorder.TabIndex = 5;
        btnDial.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(235, 235, 235);
        btnDial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        btnDial.Image = (System.Drawing.Image)componentResourceManager.GetObject("btnDial.Image");
        btnDial.Location = new System.Drawing.Point(309, 3);
        btnDial.Name = "btnDial";
        btnDial.Size = new System.Drawing.Size(21, 21);
        btnDial.TabIndex = 19;
        btnDial.UseVisualStyleBackColor = true;
        btnDial.Visible = false;
        mnuColumns.Name = "mnuContext";
        mnuColumns.Size = new System.Drawing.Size(61, 4);
        pnlTransparent.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        pnlTransparent.BackColor = System.Drawing.Color.FromArgb(225, 232, 234);
        pnlTransparent.Font = new System.Drawing.Font("Segoe UI", 9f);
        pnlTransparent.ForeColor = System.Drawing.Color.Black;
        pnlTransparent.Location = new System.Drawing.Point(1, 233);
        pnlTransparent.Name = "pnlTransparent";
        pnlTransparent.ShowLine = false;
        pnlTransparent.Size = new System.Drawing.Size(456, 67);
        pnlTransparent.TabIndex = 18;
        pnlTransparent.Visible = false;
        base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.Color.WhiteSmoke;
        Controls.Add(btnDial);
        Controls.Add(pnlTransparent);
        Controls.Add(pnlPeer);
        Controls.Add(Toolbar);
        Controls.Add(Grid);
        Font = new System.Drawing.Font("Segoe UI", 9f);
        Name = "PresenceList";
        Size = new System.Drawing.Size(458, 300);
        ((System.ComponentModel.ISupportInitialize)Grid).EndInit();
        Toolbar.ResumeLayout(false);
        Toolbar.PerformLayout();
        mnuContext.ResumeLayout(false);
        pnlPeer.ResumeLayout(false);
        pnlPeer.PerformLayout();
        tsActions.ResumeLayout(false);
        tsActions.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
