using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using UCClientUI;
using Microsoft.VisualBasic;

namespace UCClientUI
{
	/// <summary>
	/// Rows are never data-bound. Each row's Tag holds its packet: a UCClient.Peer for peers added
	/// by id, a raw entity packet from the lists, or a synthetic "Row" packet for a group header.
	/// Most handlers cast Tag straight to UCClient.dbPacket, so Peer tags go through the same
	/// casts.
	/// </summary>
	public class PresenceList3 : System.Windows.Forms.UserControl
    {

		#region Events -------------------------------------------------------
		public delegate void DoActionEventHandler(string sAction, UCClient.dbPacket xValues);
		public event DoActionEventHandler DoAction;

		#endregion

		#region Variables ----------------------------------------------------
		/// <summary>
		/// Setting this also copies the value into the shared UserControlCommon.ExtendedSupport.
		/// InitVars reads the private field when it decides whether presence chat is enabled.
		/// </summary>
		public	  bool		 ExtendedSupport
		{
			get { return _ExtendedSupport; }
			set
			{
				_ExtendedSupport = value;
				UserControlCommon.ExtendedSupport = _ExtendedSupport;
			}
		}
		private bool		 _ExtendedSupport;
		/// <summary>
		/// Set by InitVars from the "NoUsers" branding text.
		/// </summary>
		public	  bool		 NoUsers;
		/// <summary>
		/// Backing field of Basic. Initialize uses it to keep the Combined view item hidden in
		/// basic mode.
		/// </summary>
		private bool		 m_Basic;

		/// <summary>
		/// The setter moves the DeviceEvent and PendingEvent subscriptions from the old device to
		/// the new one. Assigning null, as PresenceList_Disposed does, therefore detaches this
		/// control from the device.
		/// </summary>
		private	   UCClient.Interfaces.IDevicePeers		 m_Device
		{
			get { return withEvents_m_Device; }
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
		private UCClient.Interfaces.IDevicePeers withEvents_m_Device;
		/// <summary>
		/// Telephony side of the same device, set only by the device Initialize overload.
		/// Double-click returns early while it is null, and the dial button picks no number.
		/// </summary>
		private	   UCClient.Interfaces.IDeviceTelephony	 m_DeviceT;
		/// <summary>
		/// Entity list whose Added, Removed and Updated events feed Devices_Added, Devices_Removed
		/// and Devices_Updated. Swapping the list swaps the subscriptions, and
		/// PresenceList_Disposed disposes it before setting it to null.
		/// </summary>
		private	   UCClient.Entities					 m_Devices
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
		private UCClient.Entities withEvents_m_Devices;
		/// <summary>
		/// Second entity list, filled only in the combined view with the DEVICE entities. It shares
		/// the same three handlers, so user rows and device rows arrive by one path.
		/// </summary>
		private	   UCClient.Entities					 m_Devices2
		{
			get { return withEvents_m_Devices2; }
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
		private UCClient.Entities withEvents_m_Devices2;
		/// <summary>
		/// Peer collection wired to the same three handlers as the entity lists.
		/// PresenceList_Disposed disposes it and sets it to null.
		/// </summary>
		private	   UCClient.Peers m_Peers
		{
			get { return withEvents_m_Peers; }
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
		private UCClient.Peers withEvents_m_Peers;
		internal System.Windows.Forms.ToolStripTextBox tsSearch;

		/// <summary>
		/// Grouping column, held as an upper-cased column Name such as "COLDEPARTMENT", or empty
		/// for no grouping. GroupAndSort clears it when no grid column has that name.
		/// </summary>
		private string				 m_Group = "";
		/// <summary>
		/// Sort column, also an upper-cased column Name. GroupAndSort switches it to "COLNAME"
		/// whenever it equals the grouping column.
		/// </summary>
		private string				 m_Sort = "COLCURRENTTEL";
		/// <summary>
		/// Set when the device's Capabilities report FirstParty. It selects the local Presence.xml
		/// settings, the device peer-loading path, and availability captions supplied by the
		/// device.
		/// </summary>
		private bool				 m_FirstParty;
		/// <summary>
		/// Entity type last queried. RingTimer_Tick uses it as the default Type attribute for a
		/// packet that has none.
		/// </summary>
		private string				 m_EntityType;
		private UCClient.dbFilter	 m_Filter;
		private string				 m_Mode = "";
		/// <summary>
		/// Upper-cased view name: DEVICE, EXTENSION, USER, COMBINED or CUSTOM. It is "LAST" until
		/// LoadCustom replaces it with the saved view.
		/// </summary>
		private string				 m_View = "";
		/// <summary>
		/// Default column layout string, used by LoadCustom when the saved settings hold no Columns
		/// value; the format is shown in LoadCustom.
		/// </summary>
		public	  string			 Columns = "";
		/// <summary>
		/// While true, Devices_Added, AddPeer and tsRemove_Click skip regrouping. A bulk load then
		/// runs GroupAndSort once at the end instead of once per row.
		/// </summary>
		private bool				 m_NoRescan;
		/// <summary>
		/// Capabilities packet of the device. If the device returns none, this is an empty packet,
		/// so get_Value falls back to its supplied defaults.
		/// </summary>
		private UCClient.dbPacket	 m_Caps;
		/// <summary>
		/// Number of peers requested from the device, and how many have reported in so far.
		/// UpdateLoadingStatus shows them as "Loaded n of total...".
		/// </summary>
		private int					 iLoadTotal;
		private int					 iLoadCount;
		/// <summary>
		/// Counts the SaveCustom calls that got past the m_NoSave gate.
		/// </summary>
		private int					 m_SaveCount;

		private string				 m_ActionId = "";
		private string				 m_ActionTel = "";

		/// <summary>
		/// LoadCustom fills this from the saved Ids value. The custom view rebuilds its rows from
		/// it, and SaveCustom writes it back.
		/// </summary>
		private string				 m_CustomIds = "";

		private int[]				 m_ActionWidth = new int[4];
		/// <summary>
		/// Static, so it is shared by every PresenceList3. It holds the comma-separated ShortNames
		/// of users whose device rows are expanded in the combined view, and it is saved and loaded
		/// with the other settings.
		/// </summary>
		public	  static string		 OpenUser = "";
		/// <summary>
		/// Starts true and blocks SaveCustom until LoadCustom has applied the saved settings. Menu
		/// and column changes made while loading are therefore not written back.
		/// </summary>
		private bool				 m_NoSave = true;
		/// <summary>
		/// Names of collapsed groups in ",,,A,,,B,,," form. GroupAndSort creates headers closed
		/// when their name is listed here, and rebuilds the list from the headers' Open flags.
		/// </summary>
		private string				 m_Closed = "";

		/// <summary>
		/// Cleared when Initialize hides the availability column and its menus.
		/// </summary>
		private bool				 m_UseAvailability = true;

		/// <summary>
		/// Group header rows take GroupUserControlEdit.ControlHeight. Item rows are 40 pixels high,
		/// and in the combined view a device row expanded under a user is 26.
		/// </summary>
		private int					 RowHeightGroup = GroupUserControlEdit.ControlHeight;
		private int					 RowHeightItem = 40;
		private	int					 RowHeightChildItem = 26;

		/// <summary>
		/// Ids still awaited during a first-party load. UpdateLoadingStatus removes each one as it
		/// reports and hides pnlLoading once the list is empty.
		/// </summary>
		private List<string>		 lItemsToLoad = new List<string>();
		#endregion


		/// <summary>
		/// Wires every grid, search box, toolbar and menu event in code. Each family of menu items
		/// shares one handler, which reads the clicked item's Tag. It then fixes the grid's look:
		/// no row or column headers, no user resizing or adding, and single full-row selection.
		/// </summary>
		public PresenceList3()
        {
            InitializeComponent();

            ctlPeer.ShowAvailability = false;
            Grid.CellDoubleClick += Grid_CellDoubleClick;
            Grid.ColumnHeaderMouseClick += Grid_ColumnHeaderMouseClick;
            Grid.CellMouseClick += Grid_CellMouseClick;
            Grid.DataError += PresenceList_DataError;
            Grid.KeyPress += tsSearchOrGrid_KeyPress;
            Grid.KeyDown += Grid_KeyDown;
            tsSearch.Enter += tsSearch_Enter;
            tsSearch.KeyDown += tsSearch_KeyDown;
            tsSearch.KeyPress += tsSearchOrGrid_KeyPress;
            tsSearch.Leave += tsSearch_Leave;
            tsSearch.TextChanged += tsSearch_TextChanged;

            tsAdd.Click += tsAdd_Click;
            tsRemove.Click += tsRemove_Click;

            mnuGroupDirection.Click += mnuGroup_Click;
            mnuGroupAvailability.Click += mnuGroup_Click;
            BottomToolStripMenuItem.Click += tsBottom_Click;
            btnDial.Click += btnDial_Click;
            mnuViewExts.Click += mnuView_Click;
            mnuViewUsers.Click += mnuView_Click;
            mnuViewCustom.Click += mnuView_Click;
            mnuGroupAgentState.Click += mnuGroup_Click;
            mnuSortAgentState.Click += mnuSort_Click;
            mnuSortUserState.Click += mnuSort_Click;
            mnuViewCombined.Click += mnuView_Click;
            mnuSortAvailability.Click += mnuSort_Click;
            mnuSortDirection.Click += mnuSort_Click;
            mnuSortTel.Click += mnuSort_Click;
            mnuGroupNone.Click += mnuGroup_Click;
            mnuSortState.Click += mnuSort_Click;
            mnuSortName.Click += mnuSort_Click;
            mnuGroupDept.Click += mnuGroup_Click;
            mnuSortLocation.Click += mnuSort_Click;
            mnuSortEquipment.Click += mnuSort_Click;
            mnuSortDept.Click += mnuSort_Click;
            mnuGroupState.Click += mnuGroup_Click;
            Resize += PresenceList_Resize;
            // Disposed runs PresenceList_Disposed, the same reset that the Initialize overloads
            // call.
            Disposed += PresenceList_Disposed;
            mnuGroupEquipment.Click += mnuGroup_Click;
            mnuGroupLocation.Click += mnuGroup_Click;
            mnuGroupUserState.Click += mnuGroup_Click;

            Grid.RowHeadersVisible = false;
			Grid.ColumnHeadersVisible = false;
			Grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

			Grid.AllowUserToResizeRows = false;
			Grid.AllowUserToResizeColumns = false;
			Grid.AllowUserToAddRows = false;
			Grid.MultiSelect = false;
			Grid.BackgroundColor = Color.White;
			Grid.ScrollBars = ScrollBars.Vertical;

			Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;	

			Grid.RowTemplate.Height = RowHeightItem;	// default
			Grid.CellBorderStyle = DataGridViewCellBorderStyle.None;

			// Prevent flickering
			typeof (DataGridView).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, Grid, new object[] {true});
		}

		/// <summary>
		/// WS_EX_COMPOSITED makes Windows paint this control and all its children into one
		/// off-screen buffer. Together with the grid's DoubleBuffered setting in the constructor,
		/// this keeps blinking and redrawn rows steady.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ExStyle |= 0x02000000;	// Turn on WS_EX_COMPOSITED
				return cp;
			}
		}

		/// <summary>
		/// Minimal setup with no entity source. With no session it first clears the grid; then it
		/// binds the shared devCommon device, shows the add and remove buttons and runs InitVars.
		/// m_Mode stays empty, so a later view change only hides the view menu.
		/// </summary>
		public void Initialize()
		{
			if (UCClientUi.gSession == null)
			{
				this.PresenceList_Disposed(this, new EventArgs());
			}

			m_Mode = "";
			mnuView.Visible = false;
			m_Device = UCClientUi.devCommon;
			ctlPeer.Top = this.Height - ctlPeer.Height;
			Grid.Height = this.Height - Grid.Top;
			tsAdd.Visible = true;
			tsRemove.Visible = true;

			this.InitVars();
		}

		/// <summary>
		/// Focus comes first because tsSearch_Enter clears the italic placeholder; setting Text
		/// afterwards keeps the new term. The Text change runs tsSearch_TextChanged, which filters
		/// the rows.
		/// </summary>
		public void InitSearch(string SearchTerm)
		{
			tsSearch.Focus();
			tsSearch.Text = SearchTerm;
		}

		/// <summary>
		/// Filter mode: loads one entity type directly from the database. With no session it
		/// returns without touching the grid. Otherwise it clears everything, and for a type other
		/// than DEVICE, EXTENSION or USER it returns with the grid empty.
		/// </summary>
		public void Initialize(string sEntityType, UCClient.dbFilter Filter)
		{
			if (UCClientUi.gSession == null)
            {
                return;
            }
			PresenceList_Disposed(this, new EventArgs());
			ctlPeer.Top = this.Height - ctlPeer.Height;
			Grid.Height = this.Height - Grid.Top;

			string sFields = null;
			// EXTENSION is loaded as DEVICE entities. set_Value puts DE into the ClassType filter,
			// and Add appends DA, DV and DP.
			switch (Strings.UCase(sEntityType))
			{
				case "DEVICE":
					sFields = "Id,ShortName,Name,Department,State,ClassType,Availability,UserState,AgentState,DirectionState," + "ContactState,DndState,ForwardState,MessageState,DDI,CurrentTel,Location,AbsenceText,Hide,Privacy,Email";
					break;
				case "EXTENSION":
					sFields = "Id,ShortName,Name,Department,State,Availability,UserState,AgentState,DirectionState,ContactState,DndState,ForwardState,MessageState,DDI,CurrentTel,Location,AbsenceText,Hide,Privacy,Email";
					sEntityType = "DEVICE";
					Filter.set_Value("ClassType", null, "DE");
					Filter.Add("ClassType", "DA");
					Filter.Add("ClassType", "DV");
					Filter.Add("ClassType", "DP");
					break;
				case "USER":
					sFields = "Id,ShortName,Name,Department,State,Availability,UserState,AgentState,DirectionState,ContactState,DndState,ForwardState,MessageState,CurrentTel,RegisteredDevices," + "DDI,Email,Location,AbsenceText,Hide,Disabled,Privacy";
					break;
				default:
					return;
			}

			tsAdd.Visible = false;
			tsRemove.Visible = false;
			m_EntityType = sEntityType;
			m_Filter = Filter;
			var Fields = new UCClient.dbFields(sFields);
			Fields.Add("sp_" + sEntityType + "_Hide", "''");
			m_Devices = UCClientUi.gSession.dbGetEntities(sEntityType, m_Filter, Fields, true);

			m_Mode = "FILTER";

			// Rows are added with m_NoRescan set, so the only GroupAndSort happens later in
			// InitVars.
			m_NoRescan = true;
			if (m_Devices != null)
			{
				foreach (UCClient.dbPacket Packet in m_Devices)
				{
					Devices_Added(Packet.Id, Packet);
				}
			}
			m_NoRescan = false;

			this.InitVars();
		}

		/// <summary>
		/// Device mode, the main path. It clears the grid and binds the device, then hides the
		/// columns and menus that the Capabilities or the branding rule out. It loads the saved
		/// settings, fills the grid for the chosen view and ends in InitVars. A device that doesn't
		/// implement IDevicePeers falls back to the parameterless Initialize.
		/// </summary>
		public void Initialize(UCClient.Interfaces.IDeviceTelephony Device, string sView)
		{
			UCClient.dbPacket xValues = null;

			PresenceList_Disposed(this, new EventArgs());


			m_Device = Device as UCClient.Interfaces.IDevicePeers;
			m_DeviceT = Device;

			if (m_Device == null)
			{
				this.Initialize();
				return;
			}

			try
			{
				// PresenceSortByOverride lists sort item names without the "mnuSort" prefix, for
				// example "Tel, Name" keeps only mnuSortTel and mnuSortName visible. Any exception
				// here is ignored, and the menu stays as built.
				string sSortBy = libBranding.GetBrandingText("PresenceSortByOverride", "");
				if (!string.IsNullOrEmpty(sSortBy))
				{
					var saSortBy = sSortBy.Split(',').Select(x => x.Trim()).ToList();
					foreach (ToolStripMenuItem sortName in SortByToolStripMenuItem.DropDownItems)
					{
						if (saSortBy.Contains(sortName.Name.Replace("mnuSort", "")))
						{
							sortName.Visible = true;
						}
						else
						{
							sortName.Visible = false;
						}
					}
				}

			}
			catch
			{

			}

            // UserControlCommon.Caps is a static, so the capabilities set here apply to every user
            // of that class, not only this list.
            m_Caps = (UCClient.dbPacket)m_Device.GetProperty("Capabilities");
            if (m_Caps == null)
            {
                m_Caps = new UCClient.dbPacket();
            }
            UserControlCommon.Caps = m_Caps;
            tsAdd.Visible = false;
            tsRemove.Visible = false;

            // Each hidden column also loses its HeaderText, because LoadCustom offers only columns
            // with a header text in the column chooser.
            if (Common.IsFalse(Convert.ToString(m_Caps.get_Value("Dnd"))))
            {
                colDndState.HeaderText = "";
                colDndState.Visible = false;
            }
            // HideColumns is a branding text searched case-insensitively for the column's key, so
            // "Email" anywhere in it hides colEmail. Forward and Email are read with a default of
            // "1" when the capability is absent.
            if ((Common.IsFalse(Convert.ToString(m_Caps.get_Value("Forward", "1"))) | Strings.InStr(libBranding.GetBrandingText("HideColumns", ""), "ForwardState", CompareMethod.Text) > 0))
            {
                colForwardState.Visible = false;
                colForwardState.HeaderText = "";
            }
            if ((Common.IsFalse(Convert.ToString(m_Caps.get_Value("Email", "1"))) | Strings.InStr(libBranding.GetBrandingText("HideColumns", ""), "Email", CompareMethod.Text) > 0))
            {
                colEmail.Visible = false;
                colEmail.HeaderText = "";
            }
            if ((Common.IsFalse(Convert.ToString(m_Caps.get_Value("VoiceMail"))) | Strings.InStr(libBranding.GetBrandingText("HideColumns", ""), "VoiceMail", CompareMethod.Text) > 0))
            {
                colMessageState.Visible = false;
                colMessageState.HeaderText = "";
            }
            if ((Common.IsFalse(Convert.ToString(m_Caps.get_Value("Agents", "0"))) | Strings.InStr(libBranding.GetBrandingText("HideColumns", ""), "Agents", CompareMethod.Text) > 0))
            {
                colAgentState.Visible = false;
                colAgentState.HeaderText = "";
                mnuSortAgentState.Visible = false;
            }
            if ((Common.IsTrue(libBranding.GetBrandingText("HideLocation", "0")) | Strings.InStr(libBranding.GetBrandingText("HideColumns", ""), "Location", CompareMethod.Text) > 0))
            {
                colLocation.Visible = false;
                colLocation.HeaderText = "";
            }
            if ((Common.IsTrue(libBranding.GetBrandingText("HideDepartment", "0")) | Strings.InStr(libBranding.GetBrandingText("HideColumns", ""), "Department", CompareMethod.Text) > 0))
            {
                mnuGroupDept.Visible = false;
                mnuSortDept.Visible = false;
                colDepartment.Visible = false;
                colDepartment.HeaderText = "";
            }
            // First-party devices get the wide presence layout and a second round of capability
            // checks. A device whose ShortName upper-cases to DEVEQUIPMENT.DEVICE skips that round
            // and keeps the menus and columns as they are at this point.
            if (Common.IsTrue(Convert.ToString(m_Caps.get_Value("FirstParty"))))
            {
                // UserControlCommon.FirstPartyOnly and PresenceUserControlEdit.WidePresence are
                // static settings, so they affect every instance, not just this list.
                UserControlCommon.FirstPartyOnly = true;
                m_FirstParty = true;
                PresenceUserControlEdit.WidePresence = true;


                if (Strings.UCase(Convert.ToString(m_Device.GetProperty("ShortName"))) != "DEVEQUIPMENT.DEVICE")
                {

                    if ((Common.IsFalse(Convert.ToString(m_Caps.get_Value("Direction", "1"))) | Strings.InStr(libBranding.GetBrandingText("HideColumns", ""), "Direction", CompareMethod.Text) > 0))
                    {
                        colDirection.Visible = false;
                        colDirection.HeaderText = "";
                        mnuGroupDirection.Visible = false;
                        mnuSortDirection.Visible = false;
                    }
                    // Availability is hidden when the capability is off, the branding hides it, or
                    // HasAvailability is 0. Otherwise the column and both availability menus take
                    // the device's own availability caption.
                    if ((Common.IsFalse(Convert.ToString(m_Caps.get_Value("Availability"))) | Strings.InStr(libBranding.GetBrandingText("HideColumns", ""), "Availability", CompareMethod.Text) > 0) | Common.IsFalse(Convert.ToString(libBranding.GetBrandingInteger("HasAvailability", 1))))
                    {
                        m_UseAvailability = false;
                        colAvailability.Visible = false;
                        colAvailability.HeaderText = "";
                        mnuGroupAvailability.Visible = false;
                        mnuSortAvailability.Visible = false;
                    }
                    else
                    {
                        colAvailability.HeaderText = UCClientUi.QT(Convert.ToString(UCClientUi.gDevice.GetProperty("AvailabilityText:Availability")));
                        mnuGroupAvailability.Text = colAvailability.HeaderText;
                        mnuSortAvailability.Text = colAvailability.HeaderText;
                    }
                    if ((Common.IsFalse(Convert.ToString(m_Caps.get_Value("UserState"))) | Strings.InStr(libBranding.GetBrandingText("HideColumns", ""), "UserState", CompareMethod.Text) > 0))
                    {
                        colUserState.Visible = false;
                        colUserState.HeaderText = "";
                        mnuGroupUserState.Visible = false;
                        mnuSortUserState.Visible = false;
                    }
                    if ((Common.IsFalse(Convert.ToString(m_Caps.get_Value("AbsenceText"))) | Strings.InStr(libBranding.GetBrandingText("HideColumns", ""), "AbsenceText", CompareMethod.Text) > 0))
                    {
                        colMessage.Visible = false;
                        colMessage.HeaderText = "";
                    }
                    if ((Common.IsFalse(Convert.ToString(m_Caps.get_Value("Location"))) | Strings.InStr(libBranding.GetBrandingText("HideColumns", ""), "Location", CompareMethod.Text) > 0))
                    {
                        colLocation.Visible = false;
                        colLocation.HeaderText = "";
                    }
                    if ((Common.IsFalse(Convert.ToString(m_Caps.get_Value("Departments"))) | Strings.InStr(libBranding.GetBrandingText("HideColumns", ""), "Departments", CompareMethod.Text) > 0))
                    {
                        mnuGroupDept.Visible = false;
                        mnuSortDept.Visible = false;
                        colDepartment.Visible = false;
                        colDepartment.HeaderText = "";
                    }
                    // Without the Extensions capability, or with ContactState in HideColumns, the
                    // view is forced to CUSTOM and the view menu is hidden. Only the hand-picked
                    // list can be shown then.
                    if ((Common.IsFalse(Convert.ToString(m_Caps.get_Value("Extensions"))) | Strings.InStr(libBranding.GetBrandingText("HideColumns", ""), "ContactState", CompareMethod.Text) > 0))
                    {
                        mnuView.Visible = false;
                        sView = "CUSTOM";
                        colContactState.Visible = false;
                        colContactState.HeaderText = "";
                    }
                    if (Common.IsTrue(Convert.ToString(libBranding.GetBrandingInteger("HideContactState", 0))))
                    {
                        colContactState.Visible = false;
                        colContactState.HeaderText = "";
                    }
                    if ((Common.IsFalse(Convert.ToString(m_Caps.get_Value("Agents"))) | Strings.InStr(libBranding.GetBrandingText("HideColumns", ""), "Agents", CompareMethod.Text) > 0))
                    {
                        mnuGroupAgentState.Visible = false;
                        mnuSortAgentState.Visible = false;
                        colAgentState.Visible = false;
                        colAgentState.HeaderText = "";
                    }
                    if ((Common.IsFalse(Convert.ToString(m_Caps.get_Value("Location"))) | Strings.InStr(libBranding.GetBrandingText("HideColumns", ""), "Location", CompareMethod.Text) > 0))
                    {
                        mnuGroupLocation.Visible = false;
                        mnuSortLocation.Visible = false;
                        colLocation.Visible = false;
                        colLocation.HeaderText = "";
                    }
                    if ((Common.IsFalse(Convert.ToString(m_Caps.get_Value("Equipment"))) | Strings.InStr(libBranding.GetBrandingText("HideColumns", ""), "Equipment", CompareMethod.Text) > 0))
                    {
                        mnuGroupEquipment.Visible = false;
                        mnuSortEquipment.Visible = false;
                        colEquipment.Visible = false;
                        colEquipment.HeaderText = "";
                    }
                    else
                    {
                        // When sites are available, colEquipment is relabelled "Group" and bound
                        // to the Tenant property, and both site menu items take that caption.
                        colEquipment.HeaderText = UCClientUi.QT("Group");
                        colEquipment.DataPropertyName = "Tenant";
                        mnuGroupEquipment.Text = colEquipment.HeaderText;
                        mnuSortEquipment.Text = colEquipment.HeaderText;
                    }

                    // PresenceViews is matched by substring, ignoring case. Combined also needs
                    // non-basic mode, and Users also needs the Users capability.
                    string sViews = libBranding.GetBrandingText("PresenceViews", "Extension,User,Custom");
                    mnuViewExts.Visible = Strings.InStr(sViews, "Extension", CompareMethod.Text) > 0;
                    mnuViewUsers.Visible = Strings.InStr(sViews, "User", CompareMethod.Text) > 0;
                    mnuViewCombined.Visible = (Strings.InStr(sViews, "Combined", CompareMethod.Text) > 0 & !m_Basic);
                    mnuViewCustom.Visible = Strings.InStr(sViews, "Custom", CompareMethod.Text) > 0;
                    if (Common.IsFalse(Convert.ToString(m_Caps.get_Value("Users"))))
                    {
                        mnuViewUsers.Visible = false;
                    }
                }
            }
            else
            {
                // Not first party. With no connected session, only the custom view item is set,
                // shown when a session object exists. With a connection, the CustomPresence policy
                // decides the custom view and the CombinedPresence branding integer enables the
                // combined view.
                if ((UCClientUi.gSession == null) || UCClientUi.gSession.Connected == false)
                {
					mnuViewCustom.Visible = UCClientUi.gSession != null;
				}
				else
				{

					mnuViewCustom.Visible = UCClientUi.gSession.HasPolicy("CustomPresence");

					string sViews = libBranding.GetBrandingText("PresenceViews", "Extension,User,Custom");
					mnuViewExts.Visible = Strings.InStr(sViews, "Extension", CompareMethod.Text) > 0;
					mnuViewUsers.Visible = Strings.InStr(sViews, "User", CompareMethod.Text) > 0;

					mnuViewCombined.Visible = (Common.IsTrue(Convert.ToString(libBranding.GetBrandingInteger("CombinedPresence", 0))) & !m_Basic);

					if ((Common.IsFalse(Convert.ToString(m_Caps.get_Value("Agents")))))
					{
						colAgentState.Visible = false;
						colAgentState.HeaderText = "";
					}

					// Site grouping and sorting are disabled in the users view and enabled in
					// every other view.
					if (sView == "USER")
					{
						mnuGroupEquipment.Enabled = false;
						mnuSortEquipment.Enabled = false;
					}
					else
					{
						mnuGroupEquipment.Enabled = true;
						mnuSortEquipment.Enabled = true;
					}
				}
			}
			// Without the OtherHistory policy, the contact and location columns are hidden in
			// every mode.
			if ((UCClientUi.gSession == null) || UCClientUi.gSession.HasPolicy("OtherHistory") == false)
			{
				colContactState.Visible = false;
				colContactState.HeaderText = "";
				colLocation.Visible = false;
				colLocation.HeaderText = "";
			}

			m_Mode = "DEVICE";

			// LoadCustom can replace m_View (a "LAST" view becomes the saved one), so sView is
			// read back from m_View after the call.
			m_View = Strings.UCase(sView);
			LoadCustom();
			sView = m_View;
			switch (Strings.UCase(sView))
			{
				case "DEVICE":
				case "USER":
				case "EXTENSION":
                case "COMBINED":
					m_Filter = new UCClient.dbFilter();
					tsAdd.Visible = false;
					tsRemove.Visible = false;
					m_NoRescan = true;
					this.SuspendLayout();
					// First-party devices, or a command line containing Demo1, ask the device for
					// its peers of this view type. Each peer becomes a UCClient.Peer row through
					// AddPeer, which also refills m_CustomIds, and its id is tracked in
					// lItemsToLoad for the loading status.
					if (m_FirstParty | Strings.InStr(System.Environment.CommandLine, "Demo1", CompareMethod.Text) > 0)
					{
						System.Windows.Forms.Application.DoEvents();
						m_CustomIds = "";
						lItemsToLoad.Clear();
						iLoadCount = 0;
						xValues = m_Device.GetPeers(new UCClient.dbFilter("PeerType", sView));
						foreach (UCClient.dbPacket Packet in xValues.SubPackets)
						{
							AddPeer(Packet.Id);

							// keep track of how many items are left loading, so that we can update the load status text
							lItemsToLoad.Add(Packet.Id);
						}
						iLoadTotal = xValues.SubPackets.Count;
						lblLoadingStatus.Text = "Loading...";
					}
					else
					{
						// Otherwise rows come from database entity lists. EXTENSION is queried as
						// DEVICE and COMBINED as USER, and m_EntityType records the type actually
						// queried.
						string sFields;
						switch (m_View)
						{
							case "DEVICE":
								sFields = "Id,ShortName,Name,Department,State,ClassType,Availability,UserState,AgentState," + "DirectionState,ContactState,DndState,ForwardState,MessageState,DDI,CurrentTel,Location,AbsenceText,AvailabilityUntil,Hide,Privacy,Email";
								break;
							case "EXTENSION":
								sFields = "Id,ShortName,Name,Department,State,Availability,UserState,AgentState,DirectionState,ContactState,DndState,ForwardState,MessageState,DDI,CurrentTel,Location,AbsenceText,AvailabilityUntil,Hide,Privacy,Email";
								sView = "DEVICE";
								m_Filter.set_Value("ClassType", null, "DE");
								m_Filter.Add("ClassType", "DA");
								m_Filter.Add("ClassType", "DV");
								break;
							case "USER":
                            case "COMBINED":
								sFields = "Id,ShortName,Name,Department,State,Availability,UserState,AgentState,DirectionState,ContactState,DndState,ForwardState,MessageState,RegisteredDevices,DDI,CurrentTel,Photo,Email," + "Location,AbsenceText,AvailabilityUntil,Hide,Disabled,Privacy";
								sView = "USER";
								break;
							default:
								return;
						}
						m_EntityType = sView;
						UCClient.dbFields Fields = new UCClient.dbFields(sFields);
						Fields.Add("sp_" + sView + "_AbsenceText", "''");
						Fields.Add("sp_" + sView + "_Hide", "''");
						Fields.Add("sp_" + sView + "_Mobile", "''");
						Fields.Add("sp_Federation_Domain", "''");
						Fields.Add("sp_Equipment_Intersite", "''");
						Fields.Add("sp_Equipment_Name", "''");
						m_Devices = UCClientUi.gSession.dbGetEntities(sView, m_Filter, Fields, true);
						if (m_Devices != null)
						{
							foreach (UCClient.dbPacket Packet in m_Devices)
							{
								Devices_Added(Packet.Id, Packet);
							}
						}

                        //if doubled list - get other list too
                        if (m_View == "COMBINED")
                        {
                            // The device half of the combined view reuses m_Filter with the
                            // extension ClassType restriction and fills m_Devices2. GroupAndSort
                            // later moves these rows under their users.
                            sFields = "Id,ShortName,Name,Department,State,Availability,UserState,AgentState,DirectionState,ContactState,DndState,ForwardState,MessageState,DDI,CurrentTel,Location,AbsenceText,Hide,Privacy";
                            sView = "DEVICE";
                            m_Filter.set_Value("ClassType", null, "DE");
                            m_Filter.Add("ClassType", "DA");
                            m_Filter.Add("ClassType", "DV");
                            m_Filter.Add("ClassType", "DP");
                            UCClient.dbFields Fields2 = new UCClient.dbFields(sFields);
                            Fields2.Add("sp_" + sView + "_AbsenceText", "''");
                            Fields2.Add("sp_" + sView + "_Hide", "''");
                            Fields2.Add("sp_" + sView + "_Mobile", "''");
                            Fields2.Add("sp_Federation_Domain", "''");
                            Fields2.Add("sp_Equipment_Intersite", "''");
                            Fields2.Add("sp_Equipment_Name", "''");
                            m_Devices2 = UCClientUi.gSession.dbGetEntities(sView, m_Filter, Fields2, true);
                            if (m_Devices2 != null)
                            {
                                foreach (UCClient.dbPacket Packet in m_Devices2)
                                {
                                    Devices_Added(Packet.Id, Packet);
                                }
                            }
                        }

                    }
					// Layout resumes and m_NoRescan clears only after every row is in; InitVars
					// then runs the one GroupAndSort.
					this.ResumeLayout();
					m_NoRescan = false;
					break;
				// Any other view, including CUSTOM, rebuilds from the saved id list. m_CustomIds
				// is emptied before the loop because AddPeer skips ids already listed there and
				// appends each id it accepts.
				default:
					{
						xValues = new UCClient.dbPacket();
						tsAdd.Visible = true;
						tsRemove.Visible = true;
						m_NoRescan = true;
						string sIds = m_CustomIds;
						m_CustomIds = "";
						foreach (string sId in sIds.Split(','))
						{
							if (Strings.Len(sId) != 0)
							{
								AddPeer(sId);
							}
						}
						m_NoRescan = false;
						break;
					}
			}

			// PresenceHideGroupBy hides the Group by menu and checks None; m_Group keeps its
			// loaded value. Failures here are ignored.
			try
			{
				// Hide Group By
				if (Common.IsTrue(Convert.ToString(libBranding.GetBrandingInteger("PresenceHideGroupBy", 0))))
				{
					GroupByToolStripMenuItem.Visible = false;
					mnuGroupNone.Checked = true;
				}
			}
			catch
			{
			}

			this.InitVars();
		}

		/// <summary>
		/// Common tail of the Initialize overloads. It sets the bottom panel item from policy and
		/// branding, groups and sorts once, selects the first row, decides whether presence chat is
		/// enabled, attaches RingTimer_Tick and schedules focus for the search box.
		/// </summary>
		private void InitVars()
		{
			if (UCClientUi.gSession != null)
			{
				this.BottomToolStripMenuItem.Enabled = UCClientUi.gSession.HasPolicy("OtherHistory");
			}

			if (Common.IsTrue(Convert.ToString(libBranding.GetBrandingInteger("HideBottomPanel", 0))))
			{
				this.BottomToolStripMenuItem.Visible = false;
				this.ToolStripSeparator1.Visible = false;
				this.ctlPeer.Visible = false;
				this.BottomToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Unchecked;
			}

			GroupAndSort("", "");

			if (Grid.RowCount > 0)
            {
                Grid.Rows[0].Selected = true;
            }

            this.NoUsers = Common.IsTrue(libBranding.GetBrandingText("NoUsers", "0"));
			// Chat needs the HasMessaging branding (default on), the Messaging policy,
			// ExtendedSupport and a logged-in session user.
			UserControlCommon.Presence_ChatEnabled = Common.IsTrue(libBranding.GetBrandingInteger("HasMessaging", 1)) & UCClientUi.gSession.HasPolicy("Messaging") & (this._ExtendedSupport & UCClientUi.gSession.User != null);
			UCClientUi.RingTimer.AttachEvent(RingTimer_Tick);

			// Focus is requested from a thread-pool thread; SetFocus brings the call back to the
			// UI thread.
			System.Threading.ThreadPool.QueueUserWorkItem(SetFocus, 0);
		}

        public delegate void Delegate_SetFocus(object state);
        /// <summary>
        /// Works in two stages. The thread-pool call (state 0) sleeps one second off the UI thread,
        /// then BeginInvoke runs this method again with state 1 on the UI thread, where the search
        /// box takes focus. Exceptions are swallowed, including the one BeginInvoke throws when the
        /// control has no handle.
        /// </summary>
        public void SetFocus(object state)
        {
            try
            {
                if(Common.ConvertToInt32(state) == 0)
                {
					System.Threading.Thread.Sleep(1000);
					BeginInvoke(new Delegate_SetFocus(SetFocus), 1);
                }
                else
                {
					tsSearch.Focus();
                }
            }
            catch { }
        }


        private delegate void Delegate_Devices_Added(string sEntityId, UCClient.dbPacket EntityOrPeer);
		/// <summary>
		/// Adds one entity row. Calls from another thread are re-posted to the UI thread. Hidden or
		/// disabled entities, and calls after disposal, add nothing. The packet is stamped with the
		/// current view in ViewType and becomes the row Tag, RedrawRow fills the cells, and the
		/// list regroups unless a bulk load has set m_NoRescan.
		/// </summary>
		private void Devices_Added(string sEntityId, UCClient.dbPacket EntityOrPeer)
		{
			int iRow = 0;
			DataGridViewRow Row = new DataGridViewRow();

			if (InvokeRequired)
			{
				BeginInvoke(new Delegate_Devices_Added(Devices_Added), sEntityId, EntityOrPeer);
				return;
			}

			if (Common.IsTrue(Convert.ToString(EntityOrPeer.get_Value("Hide"))))
            {
                return;
            }
			if (Common.IsTrue(Convert.ToString(EntityOrPeer.get_Value("Disabled"))))
            {
                return;
            }

			if (IsDisposed)
            {
                return;
            }

			Row.CreateCells(Grid);
			EntityOrPeer.set_Value("ViewType", null, m_View);
			Row.Tag = EntityOrPeer;

			iRow = Grid.Rows.Add(Row);
			RedrawRow(Grid.Rows[iRow]);

			if (!m_NoRescan)
            {
                GroupAndSort("", "");
            }
		}

        /// <summary>
        /// Removes the first row whose packet Id matches. Removing a row invalidates the foreach
        /// enumerator, so every removal breaks out of the loop. Removing a Tag-less row restarts
        /// the scan, while removing the match ends it. GroupAndSort then drops the headers of
        /// groups that became empty.
        /// </summary>
        private void Devices_Removed(string sEntityId)
        {

            if (InvokeRequired)
            {
                BeginInvoke(new UCClientUi.Delegate_Removed(Devices_Removed), sEntityId);
                return;
            }

            bool bRestart = true;
            while (bRestart)
            {
                bRestart = false;
                foreach (DataGridViewRow Row in Grid.Rows)
                {
                    if (Row.Tag == null)
                    {
                        Grid.Rows.Remove(Row);
                        bRestart = true;
                        break;
                    }
                    if (((UCClient.dbPacket)Row.Tag).Id == sEntityId)
                    {
                        Grid.Rows.Remove(Row);
                        break;
                    }
                }
            }

            GroupAndSort("", "");
        }


        /// <summary>
        /// Finds the row for sEntityId and refreshes it in place; "*" matches the first row. An
        /// update that marks the entity hidden or disabled removes the row. If no row has that Id,
        /// the update is handled as an addition.
        /// </summary>
        private void Devices_Updated(string sEntityId, UCClient.dbPacket EntityOrPeer, string sChanges)
		{
			if (InvokeRequired)
            {
                BeginInvoke(new UCClientUi.Delegate_ListUpdated(Devices_Updated), sEntityId, EntityOrPeer, sChanges);
                return;
            }

			foreach (DataGridViewRow Row in Grid.Rows)
			{
				if (sEntityId == "*" || Convert.ToString(((UCClient.dbPacket)Row.Tag).Id) == sEntityId)
				{
					if (Common.IsTrue(Convert.ToString(EntityOrPeer.get_Value("Hide"))) | Common.IsTrue(Convert.ToString(EntityOrPeer.get_Value("Disabled"))))
                    {
                        Grid.Rows.Remove(Row);
                    }
					// A change to CurrentTel or RegisteredDevices can move device rows under a
					// different user in the combined view, so it forces a regroup, except for
					// DEVICE packets. RedrawRow also forces one when the value in the grouped
					// column changed.
					bool NeedRedraw = Strings.InStr(sChanges, "CurrentTel", CompareMethod.Text) > 0 | Strings.InStr(sChanges, "RegisteredDevices", CompareMethod.Text) > 0;
					if (Strings.UCase(EntityOrPeer.get_Attribute("Type")) == "DEVICE")
                    {
                        NeedRedraw = false;
                    }
					if (RedrawRow(Row) | NeedRedraw)
                    {
                        GroupAndSort("", "");
                    }
					return;
				}
			}

			// If we get here the row doesn't yet exist.
			Devices_Added(sEntityId, EntityOrPeer);
		}

		/// <summary>
		/// Regroups and resorts the whole grid through GroupAndSort.
		/// </summary>
		private void Rescan()
        {
			foreach (DataGridViewRow Row in Grid.Rows)
			{
				UCClient.dbPacket xPeer = (UCClient.dbPacket)Row.Tag;
			}

			GroupAndSort("", "");
			
		}

        public delegate void Delegate_AddPeer(string sId);
        /// <summary>
        /// Adds a comma-separated list of peer ids with regrouping held off, then regroups once. An
        /// empty string adds nothing.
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

            string[] Peers = sPeerIds.Split(',');
            m_NoRescan = true;
            foreach (string sPeer in Peers)
            {
                AddPeer(sPeer);
            }
            m_NoRescan = false;

            Rescan();
        }

        /// <summary>
        /// Adds one peer row by id. It re-posts to the UI thread and skips ids already in
        /// m_CustomIds. It then builds a UCClient.Peer for the id on m_Device and adds a row unless
        /// the peer is hidden or disabled. The row's Peer is subscribed to Updated and Removed;
        /// tsRemove_Click and Dispose remove those subscriptions.
        /// </summary>
        public void AddPeer(string sId)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Delegate_AddPeer(AddPeer), sId);
                return;
            }

            // m_CustomIds is a comma-terminated list such as "a,b,". It is used to skip
            // duplicates, and SaveCustom persists it as the custom selection. A match is a whole
            // entry of the list.
            if (Strings.InStr("," + m_CustomIds, "," + sId + ",", CompareMethod.Binary) > 0)
            {
                return;
            }
            // The id is recorded before the hidden and disabled checks, so a hidden peer's id
            // stays in the saved selection even though it gets no row.
            m_CustomIds = m_CustomIds + sId + ",";
            DataGridViewRow Row = new DataGridViewRow();

            if (Strings.Len(sId) == 0)
            {
                return;
            }

            UCClient.Peer Peer = new UCClient.Peer(m_Device, sId, true);
            int iRow = 0;

            if (Common.IsTrue(Convert.ToString(Peer.get_Value("Hide"))) | Common.IsTrue(Convert.ToString(Peer.get_Value("Disabled"))))
            {
                return;
            }

            Row.CreateCells(Grid);
            Row.Tag = Peer;
            Peer.Updated += Peer_Updated;
            Peer.Removed += Peer_Removed;

            iRow = Grid.Rows.Add(Row);
            RedrawRow(Grid.Rows[iRow]);

            if (!m_NoRescan)
            {
                Rescan();
            }
        }

        /// <summary>
        /// Adds an existing peer by its Id, only when it is Valid. The row gets a new Peer object
        /// built from that Id.
        /// </summary>
        public void AddPeer(UCClient.Peer _Peer)
        {
            if (_Peer.Valid)
            {
                AddPeer(_Peer.Id);
            }
        }

        /// <summary>
        /// Current view name, upper-cased.
        /// </summary>
        public string View
        {
            get
            {
                return Strings.UCase(m_View);
            }
        }
                
                
                
        /// <summary>
        /// Blinks the status picture of ringing and held rows; Quarter is the timer's phase. A
        /// ringing row shows its RINGING picture at quarter 0 and the UNKNOWN picture at quarter 2.
        /// A held row shows HELD at 0 and 2 and UNKNOWN at 1 and 3, so it blinks twice as often.
        /// Only the first PICTURE column is updated, and its cell Tag is "1" while the state
        /// picture shows.
        /// </summary>
        private void RingTimer_Tick(int Quarter)
		{
			string CallState = null;
			string sType = null;
			UCClient.dbPacket xDevice = null;
			foreach (DataGridViewRow Row in Grid.Rows)
			{
				if (Row.Tag != null)
				{
					xDevice = null;
					xDevice = (UCClient.dbPacket)Row.Tag;
					CallState = "";
					CallState = Convert.ToString(xDevice.get_Value("State"));
					sType = ((UCClient.dbPacket)Row.Tag).get_Attribute("Type", m_EntityType);
					if (CallState == "RINGING")
					{
						for (int iCell = 0; iCell <= Row.Cells.Count - 1; iCell++)
						{
							if (Strings.UCase(Grid.Columns[iCell].DataPropertyName) == "PICTURE")
							{
								bool bFullReset = false;
								switch (Quarter)
								{
									case 0:
										Row.Cells[iCell].Value = UCClientUi.PeerPicture(sType, "RINGING", Convert.ToString(xDevice.get_Value("Availability")), Convert.ToString(xDevice.get_Value("DirectionState")), Convert.ToString(xDevice.get_Value("ForwardState")), Convert.ToString(xDevice.get_Value("DndState")), Convert.ToString(xDevice.get_Value("OpenUser")));
										Row.Cells[iCell].Tag = "1";
										bFullReset = true;
										break;
									case 2:
										Row.Cells[iCell].Value = UCClientUi.PeerPicture(sType, "UNKNOWN", Convert.ToString(xDevice.get_Value("Availability")), Convert.ToString(xDevice.get_Value("DirectionState")), Convert.ToString(xDevice.get_Value("ForwardState")), Convert.ToString(xDevice.get_Value("DndState")), Convert.ToString(xDevice.get_Value("OpenUser")));
										Row.Cells[iCell].Tag = "0";
										break;
								}
								// When the PresenceEditCellEditingControl is open on this row,
								// that control redraws through UpdateRingHeld and the row is not
								// invalidated. The full reset is requested on the phase that shows
								// the state picture.
								bool bReset = false;
								if (Grid.CurrentCell == null)
								{
									break;
								}
								if (Grid.CurrentCell.EditType == typeof(PresenceEditCellEditingControl))
								{
									if (Grid.EditingControl != null)
									{
										if (((PresenceEditCellEditingControl)Grid.EditingControl).RowIndex == Row.Index)
										{
											((PresenceEditCellEditingControl)Grid.EditingControl).UpdateRingHeld(bFullReset);
											bReset = true;
										}
									}
								}
								if (bReset)
								{
									break;
								}
								Grid.InvalidateRow(Row.Index);
								break;
							}
						}
					}
					else if (CallState == "HELD")
					{
						for (int iCell = 0; iCell <= Row.Cells.Count - 1; iCell++)
						{
							if (Strings.UCase(Grid.Columns[iCell].DataPropertyName) == "PICTURE")
							{
								bool bFullReset = false;
								switch (Quarter)
								{
									case 0:
									case 2:
										Row.Cells[iCell].Value = UCClientUi.PeerPicture(sType, "HELD", Convert.ToString(xDevice.get_Value("Availability")), Convert.ToString(xDevice.get_Value("DirectionState")), Convert.ToString(xDevice.get_Value("ForwardState")), Convert.ToString(xDevice.get_Value("DndState")), Convert.ToString(xDevice.get_Value("OpenUser")));
										Row.Cells[iCell].Tag = "1";
										bFullReset = true;
										break;
									case 1:
									case 3:
										Row.Cells[iCell].Value = UCClientUi.PeerPicture(sType, "UNKNOWN", Convert.ToString(xDevice.get_Value("Availability")), Convert.ToString(xDevice.get_Value("DirectionState")), Convert.ToString(xDevice.get_Value("ForwardState")), Convert.ToString(xDevice.get_Value("DndState")), Convert.ToString(xDevice.get_Value("OpenUser")));
										Row.Cells[iCell].Tag = "0";
										break;
								}
								bool bReset = false;
								if (Grid.CurrentCell != null)
								{
									if (Grid.CurrentCell.EditType == typeof(PresenceEditCellEditingControl))
									{
										if (Grid.EditingControl != null)
										{
											if (((PresenceEditCellEditingControl)Grid.EditingControl).RowIndex == Row.Index)
											{
												((PresenceEditCellEditingControl)Grid.EditingControl).UpdateRingHeld(bFullReset);
												bReset = true;
											}
										}
									}
								}
								if (bReset)
								{
									break;
								}
								Grid.InvalidateRow(Row.Index);
								break;
							}
						}
					}
				}
			}
		}

		internal void HandleAction(string sAction, UCClient.dbPacket xValues)
		{
			_ = Strings.Len(sAction);
		}

		/// <summary>
		/// Copies the row's packet into every cell, choosing the conversion by each column's
		/// DataPropertyName. It then sets the row height and refreshes the editing control and the
		/// bottom panel if they show this packet. It returns true when the grouped column's cell
		/// held a different value before the redraw, telling callers the row may belong to another
		/// group.
		/// </summary>
		private bool RedrawRow(DataGridViewRow Row)
		{
			Grid.SuspendLayout();
			int iCol = 0;
			string A = null;
			string Pre = null;
			UCClient.dbPacket Peer = null;
			bool GroupItemsChanged = false;

			if (Row == null)
			{
				return GroupItemsChanged;
			}

			// A row without a Tag gets an empty, invalid UCClient.Peer, so the casts that follow
			// always have a packet.
			if (Row.Tag == null)
			{
				Row.Tag = new UCClient.Peer("", false);
			}

			iCol = 0;
			Peer = (UCClient.dbPacket)Row.Tag;
			// An empty UserState is written into the packet itself as OFFLINE, so this redraw and
			// later ones show OFFLINE.
			if (Strings.Len(Peer.get_Value("UserState")) == 0)
			{
				Peer.set_Value("UserState", null, "OFFLINE");
			}
			Image bitmap = null;
			foreach (DataGridViewColumn gCol in Grid.Columns)
			{
				// The cell value left by the previous redraw is compared, upper-cased, against the
				// raw packet value for that column.
				if (Strings.UCase(gCol.Name) == m_Group && Strings.UCase(Convert.ToString(Row.Cells[iCol].Value)) != Strings.UCase(Convert.ToString(Peer.get_Value(gCol.DataPropertyName))))
                {
                    GroupItemsChanged = true;
                }
				switch (Strings.UCase(gCol.DataPropertyName))
				{
					// Peer rows use the Peer's own Photo. Entity rows load their Photo reference
					// through the 32x32 ContactImageCache. With no reference, or when loading
					// yields nothing, a 32-pixel thumbnail is built from the Name.
					case "PHOTO":
						if (Strings.UCase(Peer.get_Attribute("Type")) == "PEER")
                        {
                            bitmap = ((UCClient.Peer)Row.Tag).Photo;
                        }
                        else
                        {
                            if (Convert.ToString(Peer.get_Value("Photo")) != "")
                            {
                                bitmap = ContactImageCache.Instance.GetImage(new Size(32, 32), Convert.ToString(Peer.get_Value("Photo")));
                            }
                            else
                            {
                                bitmap = UCClient.Pictures.GetBasicThumbnail(Convert.ToString(Peer.get_Value("Name")), 32);
                            }
                        }
						if (bitmap == null)
                        {
                            bitmap = UCClient.Pictures.GetBasicThumbnail(Convert.ToString(Peer.get_Value("Name")), 32);
                        }
						Row.Cells[iCol].Value = bitmap;
						break;
					case "PICTURE":
						// A "DEVUC." type prefix is dropped, so DEVUC.USER is drawn as USER.
						A = Strings.UCase(Peer.get_Attribute("Type"));
						if (Strings.Mid(A, 1, 6) == "DEVUC."){
                            A = Strings.Mid(A, 7);
                        }
						// check here for special case - 
						// device row entry in a combine devuc  list (DEVICE not DEVUC)
						if (m_View == "COMBINED")
						{
							// In the combined view the picture ignores Availability, and device
							// rows also ignore DirectionState.
							if (A == "DEVICE")
							{
								Row.Cells[iCol].Value = UCClientUi.PeerPicture(A, Convert.ToString(Peer.get_Value("State")), "", "", Convert.ToString(Peer.get_Value("ForwardState")), Convert.ToString(Peer.get_Value("DndState")), Convert.ToString(Peer.get_Value("OpenUser")));
							}
							else
							{
								Row.Cells[iCol].Value = UCClientUi.PeerPicture(A, Convert.ToString(Peer.get_Value("State")), "", Convert.ToString(Peer.get_Value("DirectionState")),
									Convert.ToString(Peer.get_Value("ForwardState")), Convert.ToString(Peer.get_Value("DndState")), Convert.ToString(Peer.get_Value("OpenUser")));
							}
						}
						else
						{
							Row.Cells[iCol].Value = UCClientUi.PeerPicture(A, Convert.ToString(Peer.get_Value("State")), Convert.ToString(Peer.get_Value("Availability")), Convert.ToString(Peer.get_Value("DirectionState")),
									Convert.ToString(Peer.get_Value("ForwardState")), Convert.ToString(Peer.get_Value("DndState")), Convert.ToString(Peer.get_Value("OpenUser")));
						}
						break;
					case "CURRENTTEL":
						A = Strings.UCase(Peer.get_Attribute("Type"));
						// Equipment\Intersite is a site prefix joined with a hyphen. Device rows
						// show Prefix-ShortName, so intersite "12" and ShortName "200" give
						// "12-200". This value is also written back as the packet's CurrentTel,
						// which dialling reads.
						Pre = Convert.ToString(Peer.get_Value("Equipment\\Intersite"));
						if (Strings.Len(Pre) > 0){
                            Pre += "-";
                        }
						if (Strings.Mid(A, 1, 6) == "DEVUC."){
                            A = Strings.Mid(A, 7);
                        }
                        if (A == "DEVICE")
						{
							Row.Cells[iCol].Value = Pre + Peer.get_Value("ShortName");
							Peer.set_Value("CurrentTel", null, Pre + Peer.get_Value("ShortName"));
						}
						else
						{
							// For other types, CurrentTel falls back to Tel. The stored CurrentTel
							// then includes the intersite prefix only once, and the cell shows it.
							string sTel = Convert.ToString(Peer.get_Value("CurrentTel", Peer.get_Value("Tel")));
							// With prefix "12-", a stored "12-300" is kept and a Tel of "300"
							// becomes "12-300". With no prefix, every value is kept as it is.
							Peer.set_Value("CurrentTel", null, sTel.StartsWith(Pre, StringComparison.Ordinal) ? sTel : Pre + sTel);
							Row.Cells[iCol].Value = Peer.get_Value("CurrentTel");
						}
						break;
					case "DIRECTIONSTATE":
					case "DIRECTION":
						A = Strings.UCase(Convert.ToString(Peer.get_Value("DirectionState")));
						switch (A)
						{
							case "O":
								Row.Cells[iCol].Value = UCClientUi.Translate("Out");
								break;
							case "I":
								Row.Cells[iCol].Value = UCClientUi.Translate("In");
								break;
							case "N":
								Row.Cells[iCol].Value = UCClientUi.Translate("Internal");
								break;
							case "":
								Row.Cells[iCol].Value = "";
								break;
						}
						Row.Cells[iCol].Tag = Convert.ToString(Peer.get_Value("DirectionState"));
						break;
					case "AVAILABILITY":

						// First-party devices supply the caption through their
						// AvailabilityText:<code> property. Otherwise the branding text
						// Availability-<code> is used, falling back to the database text for that
						// code.
						if (m_FirstParty & UCClientUi.gDevice != null)
                        {
                            Row.Cells[iCol].Value = UCClientUi.QT(Common.Proper(Convert.ToString(UCClientUi.gDevice.GetProperty("AvailabilityText:" + Convert.ToString(Peer.get_Value("AVAILABILITY")))), false));
                        }
                        else
                        {
                            Row.Cells[iCol].Value = UCClientUi.QT(libBranding.GetBrandingText("Availability-" + Peer.get_Value("AVAILABILITY"), UCClient.UCDatabase.GetText("Availability", Peer.get_Value("AVAILABILITY"))));
                        }
                        Row.Cells[iCol].Tag = Convert.ToString(Peer.get_Value("AVAILABILITY"));
						break;
					case "STATE":
						Row.Cells[iCol].Value = UCClientUi.Translate(Convert.ToString(Peer.get_Value(gCol.DataPropertyName)));
						Row.Cells[iCol].Tag = Convert.ToString(Peer.get_Value(gCol.DataPropertyName));
						break;
					case "AGENTSTATE":
					case "FORWARDSTATE":
					case "DNDSTATE":
					case "MESSAGESTATE":
						Row.Cells[iCol].Value = UCClientUi.Translate(Common.Proper(Convert.ToString(Peer.get_Value(gCol.DataPropertyName)), false));
                        Row.Cells[iCol].Tag = Convert.ToString(Peer.get_Value(gCol.DataPropertyName));
                        break;
					case "USERSTATE":
						Row.Cells[iCol].Value = UCClientUi.Translate(Common.Proper(Convert.ToString(Peer.get_Value(gCol.DataPropertyName)), false));
						Row.Cells[iCol].Tag = Convert.ToString(Peer.get_Value(gCol.DataPropertyName));
						break;
					case "MESSAGE":
						// Message shows the packet's Message value, falling back to AbsenceText.
						Row.Cells[iCol].Value = Peer.get_Value(gCol.DataPropertyName, Peer.get_Value("AbsenceText"));
						break;
					case "LOCATION":
						// Location and AvailUntil read other packet keys than their
						// DataPropertyName: Location\DisplayName and AvailabilityUntil.
						Row.Cells[iCol].Value = Peer.get_Value("Location\\DisplayName");
						break;
					case "AVAILUNTIL":
						Row.Cells[iCol].Value = Peer.get_Value("AvailabilityUntil");
						break;
					case "SHORTNAME":
						Row.Cells[iCol].Value = Peer.get_Value("ShortName");
						break;
					default:
						// Any other bound column copies the packet value named by its
						// DataPropertyName. Columns without one, such as colSelected, keep
						// whatever value they hold.
						if (Strings.Len(gCol.DataPropertyName) > 0)
                        {
                            Row.Cells[iCol].Value = Peer.get_Value(gCol.DataPropertyName);
                        }

						break;
				}
				iCol = iCol + 1;
			}

			// Toolbar.Tag holds the packet shown in the bottom ctlPeer panel, set by
			// Grid_CellValueChanged. A redraw of that packet's row refreshes the panel too.
			if (Toolbar.Tag != null)
			{
				if (Peer.Id == ((UCClient.dbPacket)Toolbar.Tag).Id)
				{
					ctlPeer.ShowPeer(Peer);
				}
			}

            // this for combined view device+user presences in a
            //same grid row to align the tow best

            if (m_View == "COMBINED")
            { 
                // In the combined view, a device row whose OpenUser is 3 (expanded under a user,
                // see GroupAndSort) gets the shorter child height. User rows and every other row
                // get the item height.
                if (Convert.ToString(Peer.get_Attribute("Type", null)) == "USER")
                {
                    Row.Height = RowHeightItem;
                }
                else
                {
                    if (Convert.ToString(Peer.get_Value("OpenUser", "")) != "")
                    {
                        if (Convert.ToInt16(Peer.get_Value("OpenUser", "0")) == 3)
                        {
                            Row.Height = RowHeightChildItem;
                        }
                        else
                        {
                            Row.Height = RowHeightItem;
                        }
                    }
                    else
                    {
                        Row.Height = RowHeightItem;
                    }
                }
            }
            else
            {
                Row.Height = RowHeightItem;
            }
            // If the PresenceEditCellEditingControl is open on this row, RefreshEdit pushes the
            // new cell values into it.
            if (Grid.CurrentCell != null)
			{
				if (Grid.CurrentCell.EditType != null)
				{
					if (Grid.CurrentCell.EditType == typeof(PresenceEditCellEditingControl))
					{
						if (Grid.EditingControl != null)
						{
							if (((PresenceEditCellEditingControl)Grid.EditingControl).RowIndex == Row.Index)
							{
								Grid.RefreshEdit();
							}
						}
					}
				}
			}
			// A row that is not in the grid has Index -1 and can't be invalidated.
			if (Row.Index != -1)
            {
                Grid.InvalidateRow(Row.Index);
            }

			Grid.ResumeLayout();

			return GroupItemsChanged;
		}

		/// <summary>
		/// Peer events take the same path as the entity list events.
		/// </summary>
		private void Peer_Removed(string sEntityId)
		{
			Devices_Removed(sEntityId);
		}

		private void Peer_Updated(string sEntityId, UCClient.dbPacket Packet, string sChanges)
		{
			Devices_Updated(sEntityId, Packet, sChanges);
		}

		/// <summary>
		/// Updates the text next to the progress bar to tell the user how many items the list contains
		/// and how many items of those have been loaded so far. Will change the visibility of the progress bar to false once the loading is complete.
		/// </summary>
		private delegate void UpdateLoadingStatus_Delegate(string sEntityId);
		private void UpdateLoadingStatus(string sEntityId)
        {
			if (InvokeRequired)
			{
				BeginInvoke(new UpdateLoadingStatus_Delegate(UpdateLoadingStatus), sEntityId);
				return;
			}

			if (lItemsToLoad.Contains(sEntityId))
			{
				lItemsToLoad.Remove(sEntityId);
				iLoadCount += 1;
				// With 10 peers requested, the third report shows "Loaded 3 of 10...". Unknown or
				// repeated ids change nothing.
				lblLoadingStatus.Text = $"Loaded {iLoadCount} of {iLoadTotal}...";
			}
			if (lItemsToLoad.Count == 0)
			{
				pnlLoading.Visible = false;
			}
		}

        /// <summary>
        /// Calls the row's CurrentTel from the telephony device. If a call is connected or
        /// conferenced, it sets up a transfer; if one is ringing, it deflects it; otherwise it
        /// makes a new call. Header-row clicks, a missing telephony device and a session without
        /// the Control policy do nothing.
        /// </summary>
        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
            {
                return;
            }
			if (m_DeviceT == null)
            {
                return;
            }
			if (UCClientUi.gSession.HasPolicy("Control") == false)
            {
                return;
            }

			UCClient.dbPacket Peer = (UCClient.dbPacket)Grid.Rows[e.RowIndex].Tag;

			string sConnectId = m_DeviceT.GetConnectionId("Connected,Conferenced");
			if (Strings.Len(sConnectId) > 0)
			{
				m_DeviceT.SetupTransfer(sConnectId, Convert.ToString(Peer.get_Value("CurrentTel")));
			}

			else
			{
				sConnectId = m_DeviceT.GetConnectionId("Ringing");
				if (Strings.Len(sConnectId) > 0)
				{
					m_DeviceT.Deflect(sConnectId, Convert.ToString(Peer.get_Value("CurrentTel")));
				}

				else
				{
					m_DeviceT.MakeCall(Convert.ToString(Peer.get_Value("CurrentTel")), "");
				}
			}
		}

        /// <summary>
        /// A right click on a header opens the column chooser at the cursor. A left click on a
        /// sortable column acts as the matching Sort by item, and other columns are ignored.
        /// </summary>
        private void Grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
            if (e.Button == MouseButtons.Right)
            {
                mnuColumns.Show(Cursor.Position);
                return;
            }

            string sColumn = Strings.UCase(Grid.Columns[e.ColumnIndex].Name);

			switch (sColumn)
			{
				case "COLDEPARTMENT":
					mnuSort_Click(mnuSortDept, null);
					break;
				case "COLDIRECTION":
					mnuSort_Click(mnuSortDirection, null);
					break;
				case "COLNAME":
					mnuSort_Click(mnuSortName, null);
					break;
				case "COLSTATE":
					mnuSort_Click(mnuSortState, null);
					break;
				case "COLCURRENTTEL":
					mnuSort_Click(mnuSortTel, null);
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

				default:
					return;
			}
		}

		/// <summary>
		/// Left clicks expand and collapse. On a group header (Open Y or N), the flag and tree
		/// picture flip, using the highlighted picture when the picture cell itself was clicked,
		/// and the rows up to the next header are shown or hidden. On any other row, only a click
		/// in column 2 (colPhoto) acts: it expands or collapses a combined-view user.
		/// </summary>
		private void Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			UCClient.dbPacket xPacket = null;
			bool bOpen = false;

			if (e.RowIndex < 0)
            {
                return;
            }
			xPacket = (UCClient.dbPacket)Grid.Rows[e.RowIndex].Tag;
			if (e.Button == MouseButtons.Left)
			{
				if (Convert.ToString(xPacket.get_Value("Open")) == "Y")
				{
					if (e.ColumnIndex == colPicture.Index)
					{
						Grid.Rows[e.RowIndex].Cells[colPicture.Index].Value = UCClientUI.Properties.Resources.TreeClosedHi;
					}
					else
					{
						Grid.Rows[e.RowIndex].Cells[colPicture.Index].Value = UCClientUI.Properties.Resources.TreeClosed;
					}
					xPacket.set_Value("Open", null, "N");
					bOpen = false;
				}
				else if (Convert.ToString(xPacket.get_Value("Open")) == "N")
				{
					if (e.ColumnIndex == colPicture.Index)
					{
						Grid.Rows[e.RowIndex].Cells[colPicture.Index].Value = UCClientUI.Properties.Resources.TreeOpenHi;
					}
					else
					{
						Grid.Rows[e.RowIndex].Cells[colPicture.Index].Value = UCClientUI.Properties.Resources.TreeOpen;
					}
					xPacket.set_Value("Open", null, "Y");
					bOpen = true;
				}
				else
				{
					if (e.ColumnIndex == 2)
					{
						string tempOpenUser = "@@@";
						tempOpenUser = Convert.ToString(xPacket.get_Value("OpenUser", "@@@"));
						// OpenUser "0" or "1" marks a user with device rows under it. An empty or
						// absent value means no devices, and the click is ignored.
						if (tempOpenUser == "0" | tempOpenUser == "1")
						{
							xPacket.set_Value("OpenUser", null, Convert.ToString(xPacket.get_Value("OpenUser")) == "1" ? "0" : "1");
							bOpen = Common.IsTrue(Convert.ToString(xPacket.get_Value("OpenUser")));

							//update the string with the UserShortName list
							OpenUser = OpenUser.Replace("," + xPacket.get_Value("ShortName") + ",", ",");
							OpenUser = OpenUser + (bOpen ? (xPacket.get_Value("ShortName") + ",") : "");

							// The user's device rows follow it directly with OpenUser 2 (hidden)
							// or 3 (shown), and the first row whose value is below 2 ends the
							// block. Expanding sets them to 3 and visible, collapsing sets them to
							// 2 and hidden, and RedrawRow applies the matching row height.
							for (int i = e.RowIndex + 1; i <= Grid.RowCount - 1; i++)
							{
								xPacket = (UCClient.dbPacket)Grid.Rows[i].Tag;
								if (Conversion.Val(xPacket.get_Value("OpenUser", "0")) < 2)
                                {
                                    break;
                                }

								xPacket.set_Value("OpenUser", null, bOpen ? "3" : "2");
								Grid.Rows[i].Visible = bOpen;
								RedrawRow(Grid.Rows[i]);
							}

							RedrawRow(Grid.Rows[e.RowIndex]);
						}
						return;
					}
					return;
				}
				// Rows after the header belong to it until the next row whose packet has an Open
				// value, which is the next header.
				for (int i = e.RowIndex + 1; i <= Grid.RowCount - 1; i++)
				{
					xPacket = (UCClient.dbPacket)Grid.Rows[i].Tag;
					if (Convert.ToString(xPacket.get_Value("Open", "@@@")) != "@@@")
                    {
                        break;
                    }

					Grid.Rows[i].Visible = bOpen;
				}
			}

		}

		/// <summary>
		/// Hover behaviour. Over a header's picture cell, the highlighted tree picture is shown.
		/// Over any other cell of a row that is fully on screen, that cell is selected through
		/// MonoWinForms.Select and editing begins, so the cell's editing control appears under the
		/// pointer. A partly scrolled row is left alone, and any exception is swallowed.
		/// </summary>
		private void EnterGridItem(int RowIndex, int ColumnIndex)
		{
			try
			{
				UCClient.dbPacket xPacket = null;
				if (RowIndex < 0)
                {
                    return;
                }
				xPacket = (UCClient.dbPacket)Grid.Rows[RowIndex].Tag;
				bool bDone = false;

				if (ColumnIndex == colPicture.Index)
				{
					if (Convert.ToString(xPacket.get_Value("Open")) == "Y")
					{
						bDone = true;
						Grid.Rows[RowIndex].Cells[colPicture.Index].Value = UCClientUI.Properties.Resources.TreeOpenHi;
					}
					else if (Convert.ToString(xPacket.get_Value("Open")) == "N")
					{
						bDone = true;
						Grid.Rows[RowIndex].Cells[colPicture.Index].Value = UCClientUI.Properties.Resources.TreeClosedHi;
					}
				}

				if (RowIndex > -1 && !bDone)
				{
					bool bCanFullyDisplayRow = false;

					if (Grid.Rows[RowIndex].Displayed && UserControlCommon.RowFullyDisplayed(Grid, RowIndex))
                    {
                        bCanFullyDisplayRow = true;
                    }

					if (bCanFullyDisplayRow)
					{
						MonoWinForms.Select(Grid.Rows[RowIndex].Cells[ColumnIndex]);
						Grid.BeginEdit(true);
					}
				}
			}
			catch
			{

			}
		}

		private void Grid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
		{
			EnterGridItem(e.RowIndex, e.ColumnIndex);
		}

		/// <summary>
		/// Undoes EnterGridItem when MonoWinForms.LeftCell returns true. Header pictures lose their
		/// highlight; other cells end editing and are deselected.
		/// </summary>
		private void Grid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
		{
			if (!MonoWinForms.LeftCell(Grid, e)) return;
			UCClient.dbPacket xPacket = null;
			bool bDone = false;
			if (e.RowIndex < 0)
            {
                return;
            }

			xPacket = (UCClient.dbPacket)Grid.Rows[e.RowIndex].Tag;

			if (e.ColumnIndex == colPicture.Index)
			{
				if (Convert.ToString(xPacket.get_Value("Open")) == "Y")
				{
					bDone = true;
					Grid.Rows[e.RowIndex].Cells[colPicture.Index].Value = UCClientUI.Properties.Resources.TreeOpen;
				}
				else if (Convert.ToString(xPacket.get_Value("Open")) == "N")
				{
					bDone = true;
					Grid.Rows[e.RowIndex].Cells[colPicture.Index].Value = UCClientUI.Properties.Resources.TreeClosed;
				}
			}

			if (e.RowIndex > -1 && !bDone)
			{
				Grid.EndEdit();
				Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = false;
			}
		}

		/// <summary>
		/// Caption for the header of rows whose grouped value is empty (the ZZZZZZ group). For the
		/// columns listed it names the grouped column; any other column gets a plain "None".
		/// </summary>
		private string GetGroupNoneName(string GroupName)
		{
			switch (GroupName)
			{
				case "COLDEPARTMENT":
					return UCClientUi.gTranslate.Translate("Department: None");
				case "COLDIRECTION":
					return UCClientUi.gTranslate.Translate("Direction: None");
				case "COLSTATE":
					return UCClientUi.gTranslate.Translate("State: None");
				case "COLUSERSTATE":
					return UCClientUi.gTranslate.Translate("User State: None");
				case "COLAVAILABILITY":
					return UCClientUi.gTranslate.Translate("Availability: None");
				case "COLAGENTSTATE":
					return UCClientUi.gTranslate.Translate("Agent State: None");

				default:
					return UCClientUi.gTranslate.Translate("None");
			}
		}

		/// <summary>
		/// Rebuilds grouping, order and visibility for the whole grid; empty arguments keep the
		/// current m_Group and m_Sort. Each member row gets a sort key in cell 0 and each new group
		/// gets a header row. Then rows are sorted, combined-view devices move under their users,
		/// empty groups' headers go, closed groups hide and the search filter is reapplied. Grouped
		/// by COLDEPARTMENT, a Sales member gets key "SALES-A001" and its header "SALES-A000", so
		/// the header sorts directly above it.
		/// </summary>
		public void GroupAndSort(string sGroupBy, string sSortBy)
		{
			Grid.SuspendLayout();
			string sGroupList = ",,,";
			string sNewList = ",,,";
			string sCurList = null;
			string sGroup = null;
			string Open = null;
			bool CombinedGroup = m_View == "COMBINED";

			UCClient.dbPacket xPacket = null;
			DataGridViewRow Row = null;

			// The bottom panel is laid out here too. It shows under the grid when its item is
			// checked and the session has OtherHistory; otherwise the grid takes the full height.
			if (UCClientUi.gSession != null && BottomToolStripMenuItem.CheckState == System.Windows.Forms.CheckState.Checked & UCClientUi.gSession.HasPolicy("OtherHistory"))
			{
				ctlPeer.Visible = true;
				Grid.Height = ctlPeer.Top - Grid.Top;
			}
			else
			{
				Grid.Height = this.Height - Grid.Top;
				ctlPeer.Visible = false;
			}

			if (Strings.Len(sGroupBy) > 0)
            {
                m_Group = Strings.UCase(sGroupBy);
            }
            if (Strings.Len(sSortBy) > 0)
            {
                m_Sort = Strings.UCase(sSortBy);
            }
            if (m_Group == m_Sort)
            {
                m_Sort = "COLNAME";
            }

			// A group name that matches no grid column, compared case-insensitively, turns
			// grouping off.
			if (!Grid.Columns.Cast<DataGridViewColumn>().Any(c => string.Equals(c.Name, m_Group, StringComparison.OrdinalIgnoreCase)))
            {
                m_Group = "";
            }
            bool GroupByAnswer = Strings.Len(m_Group) > 0;

			// Make a group cell for each row
			// Generate a list of groups

			// clean out the temporary colOpenUser from old view
			
			var i = 0;
			// First pass. It drops the clone rows left by the last combined-view pass, collects
			// existing header names in sGroupList and keys each member row. An empty group value
			// becomes ZZZZZZ, so those rows form one group that sorts after most names. sNewList
			// collects each distinct group name once.
			while (i <= Grid.RowCount - 1)
            {
                if ((Convert.ToString(Grid.Rows[i].Cells[0].Tag) ?? "") == "Clone")
                {
                    Grid.Rows.RemoveAt(i);
                    // continue skips i++ because RemoveAt shifts the next row into index i.
                    continue;
                }
                sCurList = Convert.ToString(((UCClient.dbPacket)Grid.Rows[i].Tag).get_Value("Group", ""));

				if (Strings.Len(sCurList) > 0)
                {
                    sGroupList = string.Concat(sGroupList, sCurList, ",,,");
                }
                else if (GroupByAnswer)
				{
					sCurList = Convert.ToString(Grid.Rows[i].Cells[m_Group].Value);
					if (Strings.Len(sCurList) == 0)
                    {
                        sCurList = "ZZZZZZ";
                    }
                    Grid.Rows[i].Cells[0].Value = Strings.UCase(sCurList) + "-A001";
					if (Strings.InStr(sNewList, ",,," + sCurList + ",,,", CompareMethod.Text) == 0)
                    {
                        sNewList = string.Concat(sNewList, sCurList, ",,,");
                    }
                }
				else
				{
					Grid.Rows[i].Cells[0].Value = "";
				}
				i++;
			}

			// sGroup keeps every group that has members; the last pass removes headers whose group
			// is not in it.
			sGroup = sNewList;

			// Trim out any unchanged groups
            sGroupList = Strings.Mid(sGroupList, 4);

            // The lists are ",,,"-separated. Each pass cuts the first name off sGroupList and
            // removes it from sNewList, so only groups without a header remain. With an existing
            // SALES header and members in SALES and SUPPORT, ",,,SALES,,,SUPPORT,,," becomes
            // ",,,SUPPORT,,,".
            while (Strings.Len(sGroupList) > 0)
			{
				sCurList = Strings.Mid(sGroupList, 1, Strings.InStr(sGroupList + ",,,", ",,,", CompareMethod.Binary) - 1);
				sGroupList = Strings.Mid(sGroupList, Strings.InStr(sGroupList + ",,,", ",,,", CompareMethod.Binary) + 3);
				if (Strings.InStr(sNewList, ",,," + sCurList + ",,,", CompareMethod.Text) > 0)
				{
					sNewList = sNewList.Replace(",,," + sCurList + ",,,", ",,,");
				}
			}

			// Remove any extra groups
			// cleanup sNewList
			sNewList = Strings.Mid(sNewList, 4);

            // Each remaining name gets a header row. Cell 0 holds NAME-A000, and the Open flag
            // starts "N" when the name is listed in m_Closed. The packet's Group value is what
            // marks the row as a header for every other method.
            while (Strings.Len(sNewList) > 0)
            {
                sCurList = Strings.Mid(sNewList, 1, Strings.InStr(sNewList + ",,,", ",,,", CompareMethod.Binary) - 1);
                sNewList = Strings.Mid(sNewList, Strings.InStr(sNewList + ",,,", ",,,", CompareMethod.Binary) + 3);

                Row = new DataGridViewRow();
				Row.CreateCells(Grid);
				Row.Cells[0].Value = Strings.UCase(sCurList) + "-A000";
				Open = Convert.ToString(Strings.InStr(m_Closed, ",,," + sCurList + ",,,", CompareMethod.Text) > 0 ? "N" : "Y");

                Row.Cells[colPicture.Index].Value = Open == "N" ? UCClientUI.Properties.Resources.TreeClosed : UCClientUI.Properties.Resources.TreeOpen;
				xPacket = new UCClient.dbPacket("Row", "Open=" + Open);
				// When grouping by state, group names are translated before they are stored and
				// shown.
				if (m_Group == "COLSTATE")
                {
                    sCurList = UCClientUi.QT(sCurList);
                }

                xPacket.set_Value("Group", true, sCurList);
                if (sCurList == "ZZZZZZ")
                {
                    sCurList = GetGroupNoneName(m_Group);
                }
                Row.Cells[colName.Index].Value = sCurList;
                Row.Tag = xPacket;
				Row.Height = RowHeightGroup;
				Grid.Rows.Add(Row);
			}

			// Sort the rows
			try
            {
                // Any exception from sorting is ignored, and the order stays as it was.
                Grid.Sort(new PresenceComparer(m_Group, m_Sort, CombinedGroup));
			}

			catch (Exception)
			{
			}

			//-- start another listing of tricky behaviour - group with devices under user row
			string sCheck = null;
			string sGroup2 = null;
			string sLast = ",";
			UCClient.dbPacket xp = null;
			DataGridViewRow rCurrentCheckingRow = null;
			// Combined view. Every distinct number in a user's CurrentTel and RegisteredDevices is
			// matched to a DEVICE row with that ShortName. The first user to claim a device gets
			// the real row moved directly below it. A device already claimed reappears as a clone
			// row sharing the packet, marked "Clone" in cell 0's Tag, which the next GroupAndSort
			// deletes. Devices get OpenUser 3 when the user is listed in OpenUser, otherwise 2.
			if (CombinedGroup)
			{

				for (i = 0; i <= Grid.RowCount - 1; i++)
				{

					xp = (UCClient.dbPacket)Grid.Rows[i].Tag;
					if (xp.get_Attribute("Type", null) == "USER")
					{
						rCurrentCheckingRow = Grid.Rows[i];
						sCheck = Convert.ToString(xp.get_Value("CurrentTel")) + "," + Convert.ToString(xp.get_Value("RegisteredDevices"));
						Open = "";
						sGroup2 = ",";
						if (Strings.Len(sCheck) > 2)
						{
							foreach (string sTel in sCheck.Split(','))
							{
								sCurList = sTel;
								if (Strings.Len(sCurList) == 0 | Strings.InStr(sGroup2, "," + sCurList + ",", CompareMethod.Binary) > 0){ continue; }
								sGroup2 = string.Concat(sGroup2, sCurList, ",");
								int iOld = GetRowFromDeviceTel(sCurList);
								if (iOld >= 0)
								{
									Open = Convert.ToString(Strings.InStr(OpenUser, "," + Convert.ToString(xp.get_Value("ShortName")) + ",", CompareMethod.Binary) > 0 ? "1" : "0");

									Row = Grid.Rows[iOld];
									((UCClient.dbPacket)Row.Tag).set_Value("OpenUser", null, Convert.ToString(Conversion.Val(Open) + 2));

									if (Strings.InStr(sLast, "," + sCurList + ",", CompareMethod.Binary) == 0)
									{
										Grid.Rows.RemoveAt(iOld);
										// Removing a row above the user shifts the user up by one,
										// so i is corrected before inserting below it.
										if (iOld < i){ i--; }
										sLast = string.Concat(sLast, sCurList, ",");
										Grid.Rows.Insert(i + 1, Row);
									}
									else
									{
										Row = new DataGridViewRow();
										Row.CreateCells(Grid);
										Row.Tag = Grid.Rows[iOld].Tag;
										Row.Cells[0].Tag = "Clone";
										Grid.Rows.Insert(i + 1, Row);
										Row = Grid.Rows[i + 1];
									}
									RedrawRow(Row);
									// i moves past each inserted device row, so the outer loop
									// treats it neither as a user nor as a stray device.
									i = i + 1;
								}
							}
						}
						if (Convert.ToString(xp.get_Value("OpenUser")) != Open)
						{
							xp.set_Value("OpenUser", null, Open);
							RedrawRow(rCurrentCheckingRow);
						}
					}

					else
					{

						// Device rows not placed under any user lose their OpenUser value, so they
						// draw and filter as ordinary rows.
						if (Strings.Len(xp.get_Value("OpenUser", "")) > 0)
						{
							xp.set_Value("OpenUser", null, "");
							RedrawRow(Grid.Rows[i]);
						}
					}
				}

			}

			// Hide rows in closed groups

			m_Closed = ",,,";
			// Last pass. m_Closed is rebuilt from the headers' Open flags, and headers whose group
			// has no members are removed. Each member row takes the visibility of the header above
			// it, and rows before the first header stay visible.
			GroupByAnswer = true;
			i = 0;
			while (i < Grid.RowCount)
			{
				sCurList = Convert.ToString(((UCClient.dbPacket)Grid.Rows[i].Tag).get_Value("Group", "@@@"));
				if (Convert.ToString(sCurList) != "@@@")
				{
					if (Strings.InStr(sGroup, ",,," + sCurList + ",,,", CompareMethod.Text) == 0)
					{
						Grid.Rows.RemoveAt(i);
						continue;
					}
					Open = Convert.ToString(((UCClient.dbPacket)Grid.Rows[i].Tag).get_Value("Open", "Y"));
					if (Open == "N")
					{
						m_Closed = string.Concat(m_Closed, sCurList, ",,,");
					}
					GroupByAnswer = Open == "Y";
				}
				else
				{
					Grid.Rows[i].Visible = GroupByAnswer;
				}
				i = i + 1;
			}
			// tsSearch_TextChanged then recomputes visibility from the headers' Open flags, the
			// expand state and the search text, so it has the final say.
			tsSearch_TextChanged(null, null);
			Grid.ResumeLayout();
		}

        //Return row index pointing to telephone from ShortName property of device row
        public int GetRowFromDeviceTel(string sTel)
        {
            // Only DEVICE-typed rows count, and the first whose ShortName equals sTel wins; the
            // result is -1 when none does.
            for (int i = 0; i <= Grid.RowCount - 1; i++)
            {
                if (((UCClient.dbPacket)Grid.Rows[i].Tag).get_Attribute("Type", null) == "DEVICE" && Convert.ToString(((UCClient.dbPacket)Grid.Rows[i].Tag).get_Value("ShortName")) == sTel)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Handling DataError keeps the grid from showing its default error dialog for cells it
        /// can't format.
        /// </summary>
        private void PresenceList_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			e.Cancel = true;
		}

        /// <summary>
        /// Besides the Disposed event, the Initialize overloads call this to reset the control. It
        /// disposes the entity lists, then the property setters detach the event handlers as the
        /// lists are set to null. It clears the grid, disposing each row's disposable Tag, and
        /// empties the custom id list.
        /// </summary>
        private void PresenceList_Disposed(object sender, EventArgs e)
		{
			if (m_Devices != null){ m_Devices.Dispose(); }
			if (m_Devices2 != null){ m_Devices2.Dispose(); }
			if (m_Peers != null){ m_Peers.Dispose(); }
			if (m_Device != null){ m_Device = null; }

			ClearGrid();
			m_Peers = null;
			m_Devices = null;
			m_Devices2 = null;
			m_Device = null;
			m_CustomIds = "";
		}

		/// <summary>
		/// The search box leaves 82 pixels free when the custom view is checked, since that view
		/// also shows the add and remove buttons, and 39 otherwise. The dial button sits at its
		/// right end. Bumping the toolbar width by one and back makes the toolbar lay out its items
		/// again.
		/// </summary>
		private void PresenceList_Resize(object sender, EventArgs e)
        {
			tsSearch.Width = (int)Common.ConvertToInt32(mnuViewCustom.Checked ? this.Width - 82 : this.Width - 39);
            btnDial.Left = tsSearch.Width - btnDial.Width + 1;

            int w = Toolbar.Width;
			Toolbar.Width = w + 1;
			Toolbar.Width = w;

			// Without a device, the grid and bottom panel keep their current positions.
			if (m_Device == null)
            {
                return;
            }

			Grid.Top = Toolbar.Bottom + 1;
			ctlPeer.Top = this.Height - ctlPeer.Height;
			if (UCClientUi.gSession != null && BottomToolStripMenuItem.CheckState == System.Windows.Forms.CheckState.Checked & UCClientUi.gSession.HasPolicy("OtherHistory"))
			{
				ctlPeer.Visible = true;
				Grid.Height = ctlPeer.Top - Grid.Top;
			}
			else
			{
				Grid.Height = this.Height - Grid.Top;
				ctlPeer.Visible = false;
			}
			ctlPeer.Width = this.Width + 3;

            Grid.Width = this.Width;
        }

		/// <summary>
		/// The placeholder is the italic light-gray text set by tsSearch_Leave. Entering replaces
		/// it with an empty regular-style box and shows the dial button, disabled until text
		/// arrives.
		/// </summary>
		private void tsSearch_Enter(object sender, EventArgs e)
		{
			// only clear the box when it has the "search" text in it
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
		/// Up and Down in the search box move the grid selection by one row, clamped to the grid's
		/// ends. They make the first visible column of that row current, so the grid scrolls to it.
		/// The move stops at a hidden row instead of skipping it, and nothing happens while no row
		/// is selected.
		/// </summary>
		private void tsSearch_KeyDown(object sender, KeyEventArgs e)
		{
			int iRow = 0;

			if (Grid.SelectedRows.Count == 0)
            {
                return;
            }

			switch (Common.ConvertToInt32(e.KeyCode))
			{
				case (int)Keys.Up: //Up Key
					iRow = Math.Max(Grid.SelectedRows[0].Index - 1, 0);
					break;

				case (int)Keys.Down: //Down Key
					iRow = Math.Min(Grid.SelectedRows[0].Index + 1, Grid.RowCount - 1);
					break;

				default:
					return;
			}

			if (!Grid.Rows[iRow].Visible)
            {
                return;
            }

			Grid.Rows[iRow].Selected = true;
			for (int iCol = 0; iCol <= Grid.ColumnCount - 1; iCol++)
			{
				if (Grid.Columns[iCol].Visible)
				{
					Grid.CurrentCell = Grid.Rows[iRow].Cells[iCol];
					break;
				}
			}
			e.Handled = true;
		}

		/// <summary>
		/// Enter in the search box or the grid dials through btnDial_Click when the dial button is
		/// enabled.
		/// </summary>
		private void tsSearchOrGrid_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar.ToString() == "\r" && btnDial.Enabled)
			{
				btnDial_Click(null, null);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Leaving an empty box restores the placeholder; tsSearch_TextChanged recognises it by its
		/// light-gray colour.
		/// </summary>
		private void tsSearch_Leave(object sender, EventArgs e)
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
		/// Recomputes every row's visibility, skipping any row that throws. With no search
		/// (placeholder or empty text), headers show, other rows follow the last header's Open
		/// flag, and collapsed device rows (OpenUser 2) stay hidden. With a search, headers hide
		/// and a row shows when its CurrentTel or Name cell contains the text, ignoring case. An
		/// expanded user (OpenUser 1) that matches also brings its device rows along.
		/// </summary>
		private void tsSearch_TextChanged(object sender, EventArgs e)
        {
            string search;
            bool NoSearch;
            bool Open = false;
            string sOpen = "";
            bool prevAutoHawk = false;

            // Nothing changes before the control has been created.
            if (!this.Created)
            {
                return;
            }

            btnDial.Enabled = Strings.Len(tsSearch.Text) > 0 & UCClientUi.gSession.HasPolicy("Control");
			NoSearch = tsSearch.ForeColor == Color.LightGray | Strings.Len(tsSearch.Text) == 0;

			Open = true;
			for (int i = 0; i <= Grid.RowCount - 1; i++)
			{
				try
				{
					sOpen = Convert.ToString(((UCClient.dbPacket)Grid.Rows[i].Tag).get_Value("Open"));
					if (sOpen == "Y")
					{
						Open = true;
						Grid.Rows[i].Visible = NoSearch;
					}
					else if (sOpen == "N")
					{
						Open = false;
						Grid.Rows[i].Visible = NoSearch;
					}
					else if (NoSearch)
					{
						Grid.Rows[i].Visible = Open & Convert.ToString(((UCClient.dbPacket)Grid.Rows[i].Tag).get_Value("OpenUser", "1")) != "2";
					}
					else
					{
						// prevAutoHawk is set by the last matching expanded user. Rows after it
						// whose OpenUser compares at or above "2", as "2" and "3" do, are shown
						// without testing, until a lower value turns it off.
						if (prevAutoHawk)
						{
							string xtemp;
							xtemp = Convert.ToString(((UCClient.dbPacket)Grid.Rows[i].Tag).get_Value("OpenUser"));
							if (string.Compare(xtemp, "2") >= 0)
							{
								Grid.Rows[i].Visible = true;
								continue;
							}
							else
							{
								prevAutoHawk = false;
							}
						}
						// The "##" separators stop a match from spanning the number and the name:
						// with tel "200" and name "Sales", the text "00S" doesn't match.
						search = Convert.ToString(Grid.Rows[i].Cells["colCurrentTel"].Value) + "##" + Convert.ToString(Grid.Rows[i].Cells["colName"].Value) + "##";
						Grid.Rows[i].Visible = Strings.InStr(search, tsSearch.Text, CompareMethod.Text) > 0 & Convert.ToString(((UCClient.dbPacket)Grid.Rows[i].Tag).get_Value("OpenUser", "1")) != "2";
						prevAutoHawk = (Grid.Rows[i].Visible & Convert.ToString(((UCClient.dbPacket)Grid.Rows[i].Tag).get_Value("OpenUser")) == "1");
					}
				}
				catch (Exception)
				{

				}
			}
		}
		/// <summary>
		/// The item's Tag names the sort column, such as colCurrentTel. The regroup happens inside
		/// SaveCustom, so while m_NoSave is set the new order waits for the next GroupAndSort.
		/// </summary>
		private void mnuSort_Click(object sender, EventArgs e)
        {
            m_Sort = Strings.UCase(Convert.ToString(((ToolStripMenuItem)sender).Tag));
            mnuSortTel.Checked = false;
            mnuSortDept.Checked = false;
            mnuSortDirection.Checked = false;
            mnuSortName.Checked = false;
            mnuSortState.Checked = false;
            mnuSortAvailability.Checked = false;
            mnuSortUserState.Checked = false;
            mnuSortLocation.Checked = false;
            mnuSortEquipment.Checked = false;
            mnuSortAgentState.Checked = false;
            ((ToolStripMenuItem)sender).Checked = true;

            SaveCustom();
        }

        /// <summary>
        /// Toggles the bottom panel; the HideBottomPanel branding forces it off. GroupAndSort
        /// applies the new layout before the state is saved.
        /// </summary>
        public void tsBottom_Click(object sender, EventArgs e)
        {
			if (this.BottomToolStripMenuItem.CheckState == System.Windows.Forms.CheckState.Checked)
			{
				this.BottomToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Unchecked;
			}
			else
			{
				this.BottomToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			}
			

			if (Common.IsTrue(Convert.ToString(libBranding.GetBrandingInteger("HideBottomPanel", 0))))
            {
                this.BottomToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Unchecked;
            }
            GroupAndSort("", "");
            SaveCustom();
		}

		/// <summary>
		/// Grouping is cleared and applied first, which removes the old headers and clone rows. The
		/// new column from the item's Tag is applied after that. mnuGroupNone has no Tag, which
		/// gives an empty group.
		/// </summary>
		private void mnuGroup_Click(object sender, EventArgs e)
        {
            m_Group = "";

            // this gets rid of temporary added hawk thingies
            GroupAndSort("", "");

            m_Group = Strings.UCase(Convert.ToString(((ToolStripMenuItem)sender).Tag)) ?? "";
            mnuGroupDept.Checked = false;
            mnuGroupState.Checked = false;
            mnuGroupDirection.Checked = false;
            mnuGroupAvailability.Checked = false;
            mnuGroupUserState.Checked = false;
            mnuGroupAgentState.Checked = false;
            mnuGroupLocation.Checked = false;
            mnuGroupEquipment.Checked = false;
            mnuGroupNone.Checked = false;
            ((ToolStripMenuItem)sender).Checked = true;

            GroupAndSort("", "");
            SaveCustom();
        }

        public delegate void InitializeDev_Delegate(UCClient.Interfaces.IDeviceTelephony Device, string sView);
        /// <summary>
        /// READY re-runs the device Initialize on the UI thread with the current device and view;
        /// NOTREADY is ignored.
        /// </summary>
        private void m_Device_DeviceEvent(UCClient.dbPacket Packet)
        {
            switch (Strings.UCase(Convert.ToString(Packet.get_Value("Event"))))
            {
                case "READY":
					this.BeginInvoke(new InitializeDev_Delegate(this.Initialize), m_Device, m_View);
					break;

                case "NOTREADY":
                    break;
            }
        }

        private delegate void Delegate_PendingEvent(UCClient.dbResult Result);
		/// <summary>
		/// Only results that failed, aren't pending and carry error text are shown, in the
		/// pnlTransparent message panel.
		/// </summary>
		private void m_Device_PendingEvent(UCClient.dbResult Result)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new Delegate_PendingEvent(m_Device_PendingEvent), Result);
				return;
			}
			if (Result.Success | Result.Pending){ return; }
			string sMessage = null;


			sMessage = Result.ErrorText;

            if (Strings.Len(sMessage) == 0)
            {
                return;
            }

            pnlTransparent.Init(sMessage);
        }

		/// <summary>
		/// Opens frmSelectPeers3, adds each chosen entity by Id, then saves the selection. When not
		/// first party, a disconnected session disables the button and nothing opens. With
		/// MaximumPresence above 0, member rows (rows without a Group value) are counted before
		/// each add, and adding stops with a message once the count exceeds the maximum. A value of
		/// 0 means no limit.
		/// </summary>
		private void tsAdd_Click(object sender, EventArgs e)
        {
            var xPeer = new frmSelectPeers3();
            var xValues = new UCClient.dbValues();
            int iMax = libBranding.GetBrandingInteger("MaximumPresence", 0);

            if (m_FirstParty == false && UCClientUi.gSession != null)
            {
                if (UCClientUi.gSession.Connected == false)
                {
                    tsAdd.Enabled = false;
                    return;
                }
            }

            if (m_Device != null)
            {
                xPeer.Device = m_Device;
            }
            foreach (var Peer in xPeer.AttemptSelect(UCClientUi.QT("Select presence Item"), "", null, true).Entities)
            {
                if (iMax > 0)
                {
                    int iTotal = 0;
                    for (int Row = 0; Row < Grid.RowCount; Row++)
                    {
                        if (Strings.Len(((UCClient.dbPacket)Grid.Rows[Row].Tag).get_Value("Group", "")) == 0)
                        {
                            iTotal = iTotal + 1;
                        }
                    }
                    if (iTotal > iMax)
                    {
                        Interaction.MsgBox(UCClientUi.QT("Maximum number of devices exceeded") + ": " + iMax, Microsoft.VisualBasic.MsgBoxStyle.Information, Common.gAppDisplayName);
                        break;
                    }
                }
                AddPeer(Peer.Id);
            }
            SaveCustom();
        }

		/// <summary>
		/// Disposes every row Tag that implements IDisposable, then removes all rows.
		/// </summary>
		public void ClearGrid()
		{
			for (var iRow = 0; iRow <= Grid.RowCount - 1; iRow++)
			{
				var xPeer = Grid.Rows[iRow].Tag as IDisposable;
				if (xPeer != null) xPeer.Dispose();
			}
			Grid.Rows.Clear();
		}

        /// <summary>
        /// Saves the settings while the rows still exist. It then detaches and disposes the peer
        /// rows, iterating a copy because rows are removed inside the loop, and ClearGrid handles
        /// whatever is left. base.Dispose runs even if any of this throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    SaveCustom();

                    foreach (DataGridViewRow row in Grid.Rows.Cast<DataGridViewRow>().ToList())
                    {
                        var xPeer = row.Tag as UCClient.Peer;
                        if (xPeer != null)
                        {
                            xPeer.Updated -= Peer_Updated;
                            xPeer.Removed -= Peer_Removed;
                            if (row.Tag is IDisposable)
                            {
                                ((IDisposable)row.Tag).Dispose();
                            }
                            Grid.Rows.Remove(row);
                        }
                    }

                    ClearGrid();
                }

                if (disposing && (components != null))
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
        /// Switches view. The clicked item becomes the only checked one, and DEVICE, USER or
        /// COMBINED follow from its check, CUSTOM otherwise. Filter mode reloads with a fresh
        /// filter, device mode re-runs the device Initialize, and with no mode the view menu is
        /// hidden. The view is then saved, and the search box is resized for the custom view's
        /// buttons.
        /// </summary>
        public void mnuView_Click(object sender, EventArgs e)
        {
            string sView = "CUSTOM";

            m_Group = Strings.UCase(Convert.ToString(((ToolStripMenuItem)sender).Tag)) ?? "";
            mnuViewCustom.Checked = false;
            mnuViewExts.Checked = false;
            mnuViewCombined.Checked = false;
            mnuViewUsers.Checked = false;
            ((ToolStripMenuItem)sender).Checked = true;

            if (mnuViewExts.Checked){ sView = "DEVICE";}
            if (mnuViewUsers.Checked){ sView = "USER";}
            if (mnuViewCombined.Checked){ sView = "COMBINED";}

            switch (m_Mode)
            {
                case "FILTER":
                    Initialize(sView, new UCClient.dbFilter());
                    break;
                case "DEVICE":
                    Initialize((UCClient.Interfaces.IDeviceTelephony)m_Device, sView);
                    break;
                default:
                    mnuView.Visible = false;
                    break;
            }
            SaveCustom();
            this.PresenceList_Resize(null, null);
        }

        /// <summary>
        /// Removes every peer row whose colSelected cell holds "1". Each one is unsubscribed,
        /// disposed and removed from the grid, and "&lt;id&gt;," is deleted from m_CustomIds. The
        /// loop runs over a copied list because the grid changes inside it. An emptied grid resets
        /// the id list, and the selection is saved.
        /// </summary>
        private void tsRemove_Click(object sender, EventArgs e)
		{
			UCClient.Peer Peer = null;

			foreach (DataGridViewRow Row in Grid.Rows.Cast<DataGridViewRow>().ToList())
			{
				Peer = Row.Tag as UCClient.Peer;
                if (Peer != null)
                {
                    try
                    {
                        if (Row.Cells["colSelected"].Value != null && Row.Cells["colSelected"].Value.ToString() == "1")
                        {
                            Peer.Updated -= Peer_Updated;
                            Peer.Removed -= Peer_Removed;
                            if (Row.Tag is IDisposable){ ((IDisposable)Row.Tag).Dispose(); }
                            Grid.Rows.Remove(Row);
                            m_CustomIds = Strings.Replace(m_CustomIds, ((UCClient.dbPacket)Peer).Id + ",", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        }
                    }
                    catch
                    {

                    }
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

		/// <summary>
		/// Reads the saved settings packet. First-party devices use Presence.xml in the
		/// application-data folder under gAppName. A connected session uses its CUSTOMPRESENCE
		/// EXTRADATA record. Otherwise the packet is empty and the custom view is hidden. It
		/// restores ids, closed groups, expanded users, columns, the view (only when m_View is
		/// LAST), sort, group and bottom panel, sets the menu checks and rebuilds the column
		/// chooser.
		/// </summary>
		public void LoadCustom()
		{
			UCClient.dbResult xResult = null;
			UCClient.dbPacket xCustom = null;
			var sColumns = Columns;
			string[] Parts = null;
			int PartsCount = 0;
			DataGridViewColumn gCol = null;
			ToolStripMenuItem Menu = null;

			if (m_FirstParty)
			{
				string strFile = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Common.gAppName + "\\Presence.xml";

				string sFile = "";
				if (System.IO.File.Exists(strFile))
				{
#pragma warning disable IDE0003 // Remove qualification
                    sFile = UCClientUI.My.Computer.FileSystem.ReadAllText(strFile);
#pragma warning restore IDE0003 // Remove qualification
                }
                xCustom = UCClient.UCDatabase.StringToPacket(sFile);

			}
			else if (UCClientUi.gSession != null && UCClientUi.gSession.Connected)
			{
				if (UCClientUi.gSession.User != null)
				{
					// The record is keyed by the logged-in user's Id with EntityType US, or else
					// by the first account with EntityType XX. SaveCustom writes to the same keys.
					xResult = UCClientUi.gSession.dbGet("EXTRADATA", new UCClient.dbFilter("EntityId=" + UCClientUi.gSession.User.Id + ",EntityType=US,Type=CUSTOMPRESENCE"));
				}
				else
				{
					xResult = UCClientUi.gSession.dbGet("EXTRADATA", new UCClient.dbFilter("EntityId=" + UCClientUi.gAccounts[0].Id + ",EntityType=XX,Type=CUSTOMPRESENCE"));
				}
                xCustom = xResult.FirstEntity;
			}
			else
			{
				xCustom = new UCClient.dbPacket();
				mnuViewCustom.Visible = false;
			}

			m_CustomIds = Convert.ToString(xCustom.get_Value("Ids"));
			m_Closed = Convert.ToString(xCustom.get_Value("Closed"));
			OpenUser = Convert.ToString(xCustom.get_Value("OpenUser"));
			// A saved Columns value overrides the public Columns default.
			sColumns = Convert.ToString(xCustom.get_Value("Columns", sColumns));
			if (m_View == "LAST")
            {
                // The saved view replaces LAST, falling back to the PresenceView branding and then
                // to DEVICE.
                m_View = Convert.ToString(xCustom.get_Value("View", libBranding.GetBrandingText("PresenceView", "DEVICE")));
            }
            m_Sort = Strings.UCase(Convert.ToString(xCustom.get_Value("Sort", "")));
			// Group defaults to ColDepartment, upper-cased to COLDEPARTMENT. Bottom defaults to
			// "1", which casts to CheckState.Checked.
			m_Group = Strings.UCase(Convert.ToString(xCustom.get_Value("Group", "ColDepartment")));
			BottomToolStripMenuItem.CheckState = (CheckState)Convert.ToInt16(xCustom.get_Value("Bottom", "1"));

			mnuViewExts.Checked = m_View == "DEVICE";
			mnuViewUsers.Checked = m_View == "USER";
			mnuViewCombined.Checked = m_View == "COMBINED";
			// Custom is checked whenever none of the three named views is. The availability sort
			// and no grouping are the fallbacks in the same way.
			mnuViewCustom.Checked = !(mnuViewExts.Checked | mnuViewUsers.Checked | mnuViewCombined.Checked);

			string sViews = libBranding.GetBrandingText("PresenceViews", "Device,Extension,User,Custom");

			// A view not named in PresenceViews, matched as a substring ignoring case, switches to
			// the custom view.
			if (sViews.IndexOf(m_View, StringComparison.InvariantCultureIgnoreCase) == -1)
			{
				this.mnuView_Click(mnuViewCustom, null);
			}

			mnuSortDept.Checked = m_Sort == "COLDEPARTMENT";
			mnuSortDirection.Checked = m_Sort == "COLDIRECTION";
			mnuSortName.Checked = m_Sort == "COLNAME";
			mnuSortState.Checked = m_Sort == "COLSTATE";
			mnuSortTel.Checked = m_Sort == "COLCURRENTTEL";
			mnuSortAgentState.Checked = m_Sort == "COLAGENTSTATE";
			mnuSortUserState.Checked = m_Sort == "COLUSERSTATE";
			mnuSortAvailability.Checked = !(mnuSortDept.Checked | mnuSortDirection.Checked | mnuSortName.Checked | mnuSortState.Checked | mnuSortTel.Checked | mnuSortAgentState.Checked | mnuSortUserState.Checked);

			mnuGroupDept.Checked = m_Group == "COLDEPARTMENT";
			mnuGroupDirection.Checked = m_Group == "COLDIRECTION";
			mnuGroupState.Checked = m_Group == "COLSTATE";
			mnuGroupUserState.Checked = m_Group == "COLUSERSTATE";
			mnuGroupAvailability.Checked = m_Group == "COLAVAILABILITY";
			mnuGroupAgentState.Checked = m_Group == "COLAGENTSTATE";
			mnuGroupNone.Checked = !(mnuGroupDept.Checked | mnuGroupDirection.Checked | mnuGroupState.Checked | mnuGroupAvailability.Checked | mnuGroupUserState.Checked | mnuGroupAgentState.Checked);

			gCol = null;
			Menu = null;
			Parts = null;
			PartsCount = 0;

			m_NoSave = true;

			// Columns is a ";"-separated list of name,displayIndex,width entries, and unknown
			// names are skipped. Width -1 hides the column, -2 shows it, and any other value sets
			// the width, at least 10 pixels. A display index is applied only from 1 up to the
			// column count minus one. "colName,2,120;colEmail,0,-1" makes colName 120 wide at
			// position 2 and hides colEmail without moving it.
			foreach (string sPart in sColumns.Split(';'))
			{
				if (Strings.Len(sPart) == 0)
                {
                    continue;
                }
                Parts = sPart.Split(',');

				gCol = Grid.Columns[Parts[0]];
				if (gCol != null)
				{
					if (Conversion.Val(Parts[2]) == -1)
                    {
                        gCol.Visible = false;
                    }
                    else if (Conversion.Val(Parts[2]) == -2)
                    {
                        gCol.Visible = true;
                    }
                    else
                    {
                        gCol.Width = (int)Common.ConvertToInt32(Math.Max(Conversion.Val(Parts[2]), 10));
                    }
                    PartsCount = (int)Common.ConvertToInt32(Parts[1]);
					if (PartsCount > 0 & PartsCount < Grid.ColumnCount)
                    {
                        gCol.DisplayIndex = PartsCount;
                    }
                }
			}
			// The column chooser lists every column with a header text, checked when visible.
			// Columns hidden by Initialize have lost their header text and stay out of the list.
			mnuColumns.Items.Clear();
			foreach (DataGridViewColumn col in Grid.Columns)
			{
				gCol = col;
				if (Strings.Len(gCol.HeaderText) != 0)
				{
					Menu = new ToolStripMenuItem(gCol.HeaderText);
					Menu.Tag = gCol.Name;
					Menu.Click += tsColumn_Click;
					Menu.Checked = gCol.Visible;
					mnuColumns.Items.Add(Menu);
				}
			}

			PresenceList_Resize(null, null);
			// Saving is allowed again only once the loaded settings are applied.
			m_NoSave = false;
		}

		/// <summary>
		/// Writes the view, sort, group, closed groups, expanded users, bottom panel state and id
		/// list to where LoadCustom reads them. First-party devices use the local file; otherwise
		/// dbSet with CanCreate writes EXTRADATA, and a disconnected session saves nothing. Nothing
		/// happens while m_NoSave is set.
		/// </summary>
		public void SaveCustom()
		{
			var xCustom = new UCClient.dbValues();
			var myUnion = "";

			if (m_NoSave)
            {
                return;
            }

			// Needed so that Closed groups are recalculated so that we can SaveCustom
			GroupAndSort("", "");

			m_SaveCount += 1;
			// For a first-party device in a non-custom view, Initialize refilled m_CustomIds from
			// the device's peers. The Ids already in the file are therefore kept and written back
			// instead.
			if (m_FirstParty && m_View != "CUSTOM")
			{
				string strFile = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Common.gAppName + "\\Presence.xml";
				
				string sFile = "";
				if (System.IO.File.Exists(strFile))
				{
#pragma warning disable IDE0003 // Remove qualification
                    sFile = UCClientUI.My.Computer.FileSystem.ReadAllText(strFile);
#pragma warning restore IDE0003 // Remove qualification
                }
                UCClient.dbPacket xFile = null;
				xFile = UCClient.UCDatabase.StringToPacket(sFile);
				m_CustomIds = Convert.ToString(xFile.get_Value("Ids"));
			}
			xCustom.Add("Ids", m_CustomIds);
			xCustom.set_Value("View", true, m_View);
			xCustom.set_Value("Sort", true, m_Sort);
			xCustom.set_Value("Group", true, m_Group);
			xCustom.set_Value("Columns", true, myUnion);
			xCustom.set_Value("Closed", true, m_Closed);
			xCustom.set_Value("OpenUser", true, OpenUser);
			xCustom.set_Value("Bottom", true, BottomToolStripMenuItem.CheckState == System.Windows.Forms.CheckState.Checked ? "1" : "0");

			if (m_FirstParty)
			{
				string strFile = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Common.gAppName + "\\Presence.xml";
				// The application folder is created on the first save.
				if (!System.IO.File.Exists(strFile))
				{
					System.IO.Directory.CreateDirectory(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Common.gAppName);
				}

#pragma warning disable IDE0002 // Simplify Member Access
                UCClientUI.My.Computer.FileSystem.WriteAllText(strFile, xCustom.OuterXml, false);
#pragma warning restore IDE0002 // Simplify Member Access

            }
            else
			{
				if (UCClientUi.gSession != null)
				{
					if (UCClientUi.gSession.Connected == false)
                    {
                        return;
                    }

					if (UCClientUi.gSession.User != null)
                    {
                        UCClientUi.gSession.dbSet("EXTRADATA", new UCClient.dbFilter("EntityId=" + UCClientUi.gSession.User.Id + ",EntityType=US,Type=CUSTOMPRESENCE"), xCustom, new UCClient.dbOptions("CanCreate"));
                    }
                    else
                    {
                        UCClientUi.gSession.dbSet("EXTRADATA", new UCClient.dbFilter("EntityId=" + UCClientUi.gAccounts[0].Id + ",EntityType=XX,Type=CUSTOMPRESENCE"), xCustom, new UCClient.dbOptions("CanCreate"));
                    }

                }
			}
		}

		/// <summary>
		/// Each chooser item's Tag is its column Name, set by LoadCustom. The click flips the
		/// item's check and the column's visibility together.
		/// </summary>
		private void tsColumn_Click(object sender, EventArgs e)
		{
			((ToolStripMenuItem)sender).Checked = !((ToolStripMenuItem)sender).Checked;
			Grid.Columns[Convert.ToString(((ToolStripMenuItem)sender).Tag)].Visible = ((ToolStripMenuItem)sender).Checked;
			SaveCustom();
		}


		/// <summary>
		/// Translates the control and toolbar texts and the search box's current text, which is
		/// normally the placeholder.
		/// </summary>
		public void Translate()
		{
            UCClientUi.Translate(this);
            UCClientUi.Translate(Toolbar);
            tsSearch.Text = UCClientUi.Translate(tsSearch.Text);
		}


		/// <summary>
		/// Picks the number. Search text that Common.DigitsOnly leaves unchanged is dialled as
		/// typed, and so is text with any digit when no row is selected. Otherwise it uses the
		/// selected row's CurrentTel, or the first visible row's when the selected one is filtered
		/// out, and finally the typed text if it has digits. Without a telephony device nothing is
		/// dialled.
		/// </summary>
		private void btnDial_Click(object sender, EventArgs e)
		{
			string sTel = "";

			if (m_DeviceT != null)
			{
				if (Strings.Len(tsSearch.Text) > 0 && Common.DigitsOnly(tsSearch.Text) == tsSearch.Text)
				{
					sTel = tsSearch.Text;
				}
				else if (Grid.SelectedRows.Count == 0)
				{
					if (Strings.Len(Common.DigitsOnly(tsSearch.Text)) > 0)
					{
						sTel = tsSearch.Text;
					}
				}
				else
				{
					UCClient.dbPacket Peer = null;
					if (Grid.SelectedRows.Count == 0) { return; }
					if (!Grid.SelectedRows[0].Visible)
					{
						for (int i = 0; i <= Grid.Rows.Count - 1; i++)
						{
							if (Grid.Rows[i].Visible)
							{
								Peer = (UCClient.dbPacket)Grid.Rows[i].Tag;
								break; 
							}
						}
					}
					else
					{
						Peer = (UCClient.dbPacket)Grid.SelectedRows[0].Tag;
					}
					if (Peer != null)
					{
						sTel = Convert.ToString(Peer.get_Value("CurrentTel"));
					}
					else if (Strings.Len(Common.DigitsOnly(tsSearch.Text)) > 0)
					{
						sTel = tsSearch.Text;
					}
				}
			}

            if (Strings.Len(sTel) > 0)
            {
                // An active connected, held-for-transfer or conferenced call is transferred to the
                // number; otherwise a new call is made. Either way the box is then cleared and
                // focus returns to the grid.
                string sConnectId = m_DeviceT.GetConnectionId("Connected,HeldXfer,Conferenced");

                if (Strings.Len(sConnectId) > 0)
                {
                    m_DeviceT.SetupTransfer(sConnectId, sTel);
                }

                else
                {
                    m_DeviceT.MakeCall(sTel, "");
                }
            }

            tsSearch.Text = "";
            Grid.Focus();
		}

		/// <summary>
		/// Enter is marked handled so the grid doesn't move to the next row; the KeyPress handler
		/// does the dialling.
		/// </summary>
		private void Grid_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
            }
        }



		/// <summary>
		/// Basic mode, also copied to UserControlCommon.Basic. With the BasicPresence branding set
		/// to 1, the view menu is hidden in basic mode, and the Extensions view is re-selected
		/// whenever its check differs from the mode. Without that branding, basic mode only hides
		/// the combined view and leaves it if it was selected. Entering basic mode also turns the
		/// bottom panel off through tsBottom_Click.
		/// </summary>
		public	bool Basic
		{
			get
			{
				return m_Basic;
			}
			set
			{
				m_Basic = value;
				UserControlCommon.Basic = m_Basic;
				if (libBranding.GetBrandingInteger("BasicPresence", 0) == 1)
				{
					mnuView.Visible = !m_Basic;
					if (mnuViewExts.Checked != m_Basic)
					{
						mnuView_Click(mnuViewExts, null);
					}
				}
				else
				{
					if (m_Basic)
					{
						mnuViewCombined.Visible = false;
						if (mnuViewCombined.Checked){ mnuView_Click(mnuViewExts, null); }
					}
				}
				if (BottomToolStripMenuItem.Checked == true && m_Basic)
				{
					tsBottom_Click(null, null);
					if (Common.IsTrue(libBranding.GetBrandingInteger("HideBottomPanel", 0)))
					{
						BottomToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Unchecked;
					}
				}
			}
		}

		/// <summary>
		/// Hooks the parent form's activation, so hover editing is live only while the form is
		/// active.
		/// </summary>
		private void PresenceList3_Load(object sender, EventArgs e)
		{
			this.ParentForm.Deactivate += this.ParentForm_Deactivate;

			this.ParentForm.Activated += this.ParentForm_Activated;
		}

		/// <summary>
		/// Attaches the hover handlers and replays the hover for the cell under the pointer, so
		/// that row opens its editor as soon as the form is active again. A disposed control is
		/// ignored.
		/// </summary>
		private void ParentForm_Activated(object sender, EventArgs e)
		{
			try
			{
				if (this.IsDisposed) { return; }

				this.Grid.CellMouseEnter += this.Grid_CellMouseEnter;
				this.Grid.CellMouseLeave += this.Grid_CellMouseLeave;

				//refresh row enter on parent form focus
				Point point = this.Grid.PointToClient(Cursor.Position);
				DataGridView.HitTestInfo info = this.Grid.HitTest(point.X, point.Y);
				if (info.RowIndex != -1)
				{
					EnterGridItem(info.RowIndex, info.ColumnIndex);
				}

			}
			catch (ObjectDisposedException) { /*Ignored exception when accessing object that has been disposed*/ }
		}

		/// <summary>
		/// Ends editing when the pointer is outside the control, then detaches the hover handlers
		/// that ParentForm_Activated attached, keeping attach and detach paired.
		/// </summary>
		private void ParentForm_Deactivate(object sender, EventArgs e)
		{
			try
			{
				if (this.IsDisposed) { return; }

				try
				{
					if (!this.ClientRectangle.Contains(this.PointToClient(Control.MousePosition)))
					{
						this.Grid.EndEdit();
					}
				}
				catch (Exception)
				{
				}

				this.Grid.CellMouseEnter -= this.Grid_CellMouseEnter;
				this.Grid.CellMouseLeave -= this.Grid_CellMouseLeave;

			}
			catch (ObjectDisposedException) { /*Ignored exception when accessing object that has been disposed*/ }
		}
		/// <summary>
		/// Column 23 is colSelected in the column order built by InitializeComponent. When a row's
		/// cell there becomes "1", the bottom ctlPeer panel shows that row's packet, or an empty
		/// packet for a group header. Toolbar.Tag remembers the packet so RedrawRow can refresh the
		/// panel.
		/// </summary>
		private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == 23 && e.RowIndex != -1 && Grid[e.ColumnIndex, e.RowIndex].Value != null && Convert.ToString(Grid[e.ColumnIndex, e.RowIndex].Value) == "1")
			{
				var xPacket = (UCClient.dbPacket)Grid.Rows[e.RowIndex].Tag;
				if ((Convert.ToString(xPacket.get_Value("Open", "@@@")) != "@@@"))
				{
					xPacket = new UCClient.dbPacket();
				}
				this.ctlPeer.ShowPeer(xPacket);
				this.Toolbar.Tag = xPacket;
			}
		}

		#region Designer -----------------------------------------------------
		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.ToolStrip Toolbar;
		internal System.Windows.Forms.ToolStripButton tsAdd;
		internal System.Windows.Forms.ToolStripMenuItem GroupByToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem mnuGroupDept;
		internal System.Windows.Forms.ToolStripMenuItem mnuGroupState;
		internal System.Windows.Forms.ToolStripMenuItem SortByToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem mnuSortDept;
		internal System.Windows.Forms.ToolStripMenuItem mnuSortName;
		internal System.Windows.Forms.ToolStripMenuItem mnuSortState;
		internal System.Windows.Forms.ToolStripMenuItem mnuSortTel;
		internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem1;
		internal System.Windows.Forms.ToolStripMenuItem mnuGroupNone;
		internal System.Windows.Forms.ToolStripMenuItem mnuSortDirection;
		internal System.Windows.Forms.ToolStripMenuItem mnuSortAvailability;
		internal System.Windows.Forms.ToolStripMenuItem mnuGroupDirection;
		internal System.Windows.Forms.ToolStripMenuItem mnuGroupAvailability;
		internal System.Windows.Forms.ToolStripButton tsRemove;
		internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
		public	 System.Windows.Forms.ToolStripMenuItem BottomToolStripMenuItem;
		internal System.Windows.Forms.ToolStripLabel tsLabel;
		internal System.Windows.Forms.Button btnDial;
		internal System.Windows.Forms.ContextMenuStrip mnuColumns;
		public	 System.Windows.Forms.ToolStripDropDownButton tsView;
		public	 System.Windows.Forms.ToolStripMenuItem mnuView;
		public	 System.Windows.Forms.ToolStripMenuItem mnuViewExts;
		public	 System.Windows.Forms.ToolStripMenuItem mnuViewUsers;
		public	 System.Windows.Forms.ToolStripMenuItem mnuViewCustom;
		internal System.Windows.Forms.ToolStripMenuItem mnuGroupAgentState;
		internal System.Windows.Forms.ToolStripMenuItem mnuSortAgentState;
		internal System.Windows.Forms.ToolStripMenuItem mnuGroupUserState;
		internal System.Windows.Forms.ToolStripMenuItem mnuSortUserState;
		internal System.Windows.Forms.ToolStripMenuItem mnuViewCombined;
		internal System.Windows.Forms.ToolStripMenuItem mnuGroupEquipment;
		internal System.Windows.Forms.ToolStripMenuItem mnuSortEquipment;
		internal System.Windows.Forms.DataGridView Grid;
		internal ctlTransparent pnlTransparent;
		/// <summary>
		/// Column 0. GroupAndSort writes the group sort key into its cells and marks clone rows
		/// through its cell Tag, and PresenceComparer sorts on that key first.
		/// </summary>
		private PresenceEditColumn Column1;
		private System.Windows.Forms.DataGridViewTextBoxColumn colGroup;
		private System.Windows.Forms.DataGridViewImageColumn colPhoto;
		/// <summary>
		/// Holds the status picture set by RedrawRow and blinked by RingTimer_Tick, or the tree
		/// picture on group headers.
		/// </summary>
		private System.Windows.Forms.DataGridViewImageColumn colPicture;
		private System.Windows.Forms.DataGridViewTextBoxColumn colCurrentTel;
		private System.Windows.Forms.DataGridViewTextBoxColumn colName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDepartment;
		private System.Windows.Forms.DataGridViewTextBoxColumn colState;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDirection;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAvailability;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDDI;
		private System.Windows.Forms.DataGridViewTextBoxColumn colEmail;
		private System.Windows.Forms.DataGridViewTextBoxColumn colUserState;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAgentState;
		private System.Windows.Forms.DataGridViewTextBoxColumn colMessageState;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDndState;
		private System.Windows.Forms.DataGridViewTextBoxColumn colForwardState;
		private System.Windows.Forms.DataGridViewTextBoxColumn colContactState;
		private System.Windows.Forms.DataGridViewTextBoxColumn colLocation;
		private System.Windows.Forms.DataGridViewTextBoxColumn colEquipment;
		private System.Windows.Forms.DataGridViewTextBoxColumn colMessage;
		private System.Windows.Forms.DataGridViewTextBoxColumn AvailUntil;
		private System.Windows.Forms.DataGridViewTextBoxColumn UserState;
		/// <summary>
		/// Has no DataPropertyName, so RedrawRow never overwrites it. A value of "1" drives the
		/// bottom panel and marks the row for tsRemove_Click.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn colSelected;
		private System.Windows.Forms.DataGridViewTextBoxColumn ShortName;
		/// <summary>
		/// Bottom details panel, shown only when its menu item is checked and the session has the
		/// OtherHistory policy.
		/// </summary>
		private ctlPeer3 ctlPeer;
		internal System.Windows.Forms.ToolStripMenuItem mnuGroupLocation;
		internal System.Windows.Forms.ToolStripMenuItem mnuSortLocation;
		private System.Windows.Forms.Panel pnlLoading;
		private System.Windows.Forms.Label lblLoadingStatus;

		/// <summary>
		/// Builds the toolbar, menus, grid and panels. The order of Grid.Columns fixes the indexes
		/// used in code: 2 is colPhoto and 23 is colSelected. Each group and sort item's Tag holds
		/// the column Name that mnuGroup_Click and mnuSort_Click read; mnuGroupNone has no Tag.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DataGridViewCellStyle gridCellStyle = new DataGridViewCellStyle();
			this.Toolbar = new ToolStrip();
			this.tsLabel = new ToolStripLabel();
			this.tsSearch = new ToolStripTextBox();
			this.tsAdd = new ToolStripButton();
			this.tsRemove = new ToolStripButton();
			this.tsView = new ToolStripDropDownButton();
			this.mnuView = new ToolStripMenuItem();
			this.mnuViewCombined = new ToolStripMenuItem();
			this.mnuViewExts = new ToolStripMenuItem();
			this.mnuViewUsers = new ToolStripMenuItem();
			this.mnuViewCustom = new ToolStripMenuItem();
			this.ToolStripSeparator1 = new ToolStripSeparator();
			this.BottomToolStripMenuItem = new ToolStripMenuItem();
			this.GroupByToolStripMenuItem = new ToolStripMenuItem();
			this.mnuGroupDept = new ToolStripMenuItem();
			this.mnuGroupDirection = new ToolStripMenuItem();
			this.mnuGroupState = new ToolStripMenuItem();
			this.mnuGroupUserState = new ToolStripMenuItem();
			this.mnuGroupAvailability = new ToolStripMenuItem();
			this.mnuGroupAgentState = new ToolStripMenuItem();
			this.mnuGroupLocation = new ToolStripMenuItem();
			this.mnuGroupEquipment = new ToolStripMenuItem();
			this.ToolStripMenuItem1 = new ToolStripSeparator();
			this.mnuGroupNone = new ToolStripMenuItem();
			this.SortByToolStripMenuItem = new ToolStripMenuItem();
			this.mnuSortTel = new ToolStripMenuItem();
			this.mnuSortName = new ToolStripMenuItem();
			this.mnuSortDept = new ToolStripMenuItem();
			this.mnuSortDirection = new ToolStripMenuItem();
			this.mnuSortState = new ToolStripMenuItem();
			this.mnuSortUserState = new ToolStripMenuItem();
			this.mnuSortAvailability = new ToolStripMenuItem();
			this.mnuSortAgentState = new ToolStripMenuItem();
			this.mnuSortLocation = new ToolStripMenuItem();
			this.mnuSortEquipment = new ToolStripMenuItem();
			this.mnuColumns = new ContextMenuStrip(this.components);
			this.btnDial = new Button();
			this.pnlLoading = new Panel();
			this.lblLoadingStatus = new Label();
			this.ctlPeer = new ctlPeer3();
			this.pnlTransparent = new ctlTransparent();
			this.Grid = new DataGridView();
			this.Column1 = new PresenceEditColumn();
			this.colGroup = new DataGridViewTextBoxColumn();
			this.colPhoto = new DataGridViewImageColumn();
			this.colPicture = new DataGridViewImageColumn();
			this.colCurrentTel = new DataGridViewTextBoxColumn();
			this.colName = new DataGridViewTextBoxColumn();
			this.colDepartment = new DataGridViewTextBoxColumn();
			this.colState = new DataGridViewTextBoxColumn();
			this.colDirection = new DataGridViewTextBoxColumn();
			this.colAvailability = new DataGridViewTextBoxColumn();
			this.colDDI = new DataGridViewTextBoxColumn();
			this.colEmail = new DataGridViewTextBoxColumn();
			this.colUserState = new DataGridViewTextBoxColumn();
			this.colAgentState = new DataGridViewTextBoxColumn();
			this.colMessageState = new DataGridViewTextBoxColumn();
			this.colDndState = new DataGridViewTextBoxColumn();
			this.colForwardState = new DataGridViewTextBoxColumn();
			this.colContactState = new DataGridViewTextBoxColumn();
			this.colLocation = new DataGridViewTextBoxColumn();
			this.colEquipment = new DataGridViewTextBoxColumn();
			this.colMessage = new DataGridViewTextBoxColumn();
			this.AvailUntil = new DataGridViewTextBoxColumn();
			this.UserState = new DataGridViewTextBoxColumn();
			this.colSelected = new DataGridViewTextBoxColumn();
			this.ShortName = new DataGridViewTextBoxColumn();
			this.Toolbar.SuspendLayout();
			this.pnlLoading.SuspendLayout();
			((ISupportInitialize)this.Grid).BeginInit();
			this.SuspendLayout();
			//
			// Toolbar
			//
			this.Toolbar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.Toolbar.AutoSize = false;
			this.Toolbar.Dock = DockStyle.None;
			this.Toolbar.GripStyle = ToolStripGripStyle.Hidden;
			this.Toolbar.Items.AddRange(new ToolStripItem[] { this.tsLabel, this.tsSearch, this.tsAdd, this.tsRemove, this.tsView });
			this.Toolbar.Location = new Point(0, 0);
			this.Toolbar.Name = "Toolbar";
			this.Toolbar.Size = new Size(394, 27);
			this.Toolbar.Stretch = true;
			this.Toolbar.TabIndex = 11;
			//
			// tsLabel
			//
			this.tsLabel.AutoSize = false;
			this.tsLabel.Name = "tsLabel";
			this.tsLabel.Size = new Size(2, 24);
			//
			// tsSearch
			//
			this.tsSearch.AutoSize = false;
			this.tsSearch.Font = new Font("Segoe UI", 10F, FontStyle.Italic);
			this.tsSearch.ForeColor = Color.LightGray;
			this.tsSearch.Name = "tsSearch";
			this.tsSearch.Size = new Size(282, 25);
			this.tsSearch.Text = "(Enter search text or number to dial)";
			//
			// tsAdd
			//
			this.tsAdd.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tsAdd.Image = UCClientUI.Properties.Resources.Presence_Add;
			this.tsAdd.ImageTransparentColor = Color.Magenta;
			this.tsAdd.Name = "tsAdd";
			this.tsAdd.Size = new Size(23, 24);
			this.tsAdd.ToolTipText = "Add";
			//
			// tsRemove
			//
			this.tsRemove.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tsRemove.Image = UCClientUI.Properties.Resources.Presence_Remove;
			this.tsRemove.ImageTransparentColor = Color.Magenta;
			this.tsRemove.Name = "tsRemove";
			this.tsRemove.Size = new Size(23, 24);
			this.tsRemove.ToolTipText = "Remove";
			//
			// tsView
			//
			this.tsView.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tsView.DropDownItems.AddRange(new ToolStripItem[] { this.mnuView, this.GroupByToolStripMenuItem, this.SortByToolStripMenuItem });
			this.tsView.Image = UCClientUI.Properties.Resources.Presence_Burger;
			this.tsView.ImageTransparentColor = Color.Magenta;
			this.tsView.Name = "tsView";
			this.tsView.Size = new Size(29, 24);
			//
			// mnuView
			//
			this.mnuView.DropDownItems.AddRange(new ToolStripItem[] { this.mnuViewCombined, this.mnuViewExts, this.mnuViewUsers, this.mnuViewCustom, this.ToolStripSeparator1, this.BottomToolStripMenuItem });
			this.mnuView.Name = "mnuView";
			this.mnuView.Size = new Size(123, 22);
			this.mnuView.Text = "&View";
			//
			// mnuViewCombined
			//
			this.mnuViewCombined.Name = "mnuViewCombined";
			this.mnuViewCombined.Size = new Size(146, 22);
			this.mnuViewCombined.Text = "Com&bined";
			this.mnuViewCombined.Visible = false;
			//
			// mnuViewExts
			//
			this.mnuViewExts.Checked = true;
			this.mnuViewExts.CheckState = CheckState.Checked;
			this.mnuViewExts.Name = "mnuViewExts";
			this.mnuViewExts.Size = new Size(146, 22);
			this.mnuViewExts.Text = "&Extensions";
			//
			// mnuViewUsers
			//
			this.mnuViewUsers.Name = "mnuViewUsers";
			this.mnuViewUsers.Size = new Size(146, 22);
			this.mnuViewUsers.Text = "&Users";
			//
			// mnuViewCustom
			//
			this.mnuViewCustom.Name = "mnuViewCustom";
			this.mnuViewCustom.Size = new Size(146, 22);
			this.mnuViewCustom.Text = "&Customized";
			//
			// ToolStripSeparator1
			//
			this.ToolStripSeparator1.Name = "ToolStripSeparator1";
			this.ToolStripSeparator1.Size = new Size(143, 6);
			//
			// BottomToolStripMenuItem
			//
			this.BottomToolStripMenuItem.Name = "BottomToolStripMenuItem";
			this.BottomToolStripMenuItem.Size = new Size(146, 22);
			this.BottomToolStripMenuItem.Text = "&Bottom panel";
			//
			// GroupByToolStripMenuItem
			//
			this.GroupByToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.mnuGroupDept, this.mnuGroupDirection, this.mnuGroupState, this.mnuGroupUserState, this.mnuGroupAvailability, this.mnuGroupAgentState, this.mnuGroupLocation, this.mnuGroupEquipment, this.ToolStripMenuItem1, this.mnuGroupNone });
			this.GroupByToolStripMenuItem.Name = "GroupByToolStripMenuItem";
			this.GroupByToolStripMenuItem.Size = new Size(123, 22);
			this.GroupByToolStripMenuItem.Text = "&Group by";
			//
			// mnuGroupDept
			//
			this.mnuGroupDept.Name = "mnuGroupDept";
			this.mnuGroupDept.Size = new Size(137, 22);
			this.mnuGroupDept.Tag = "colDepartment";
			this.mnuGroupDept.Text = "&Department";
			//
			// mnuGroupDirection
			//
			this.mnuGroupDirection.Name = "mnuGroupDirection";
			this.mnuGroupDirection.Size = new Size(137, 22);
			this.mnuGroupDirection.Tag = "colDirection";
			this.mnuGroupDirection.Text = "Di&rection";
			//
			// mnuGroupState
			//
			this.mnuGroupState.Name = "mnuGroupState";
			this.mnuGroupState.Size = new Size(137, 22);
			this.mnuGroupState.Tag = "colState";
			this.mnuGroupState.Text = "&State";
			//
			// mnuGroupUserState
			//
			this.mnuGroupUserState.Name = "mnuGroupUserState";
			this.mnuGroupUserState.Size = new Size(137, 22);
			this.mnuGroupUserState.Tag = "colUserState";
			this.mnuGroupUserState.Text = "&User state";
			//
			// mnuGroupAvailability
			//
			this.mnuGroupAvailability.Name = "mnuGroupAvailability";
			this.mnuGroupAvailability.Size = new Size(137, 22);
			this.mnuGroupAvailability.Tag = "colAvailability";
			this.mnuGroupAvailability.Text = "&Availability";
			//
			// mnuGroupAgentState
			//
			this.mnuGroupAgentState.Name = "mnuGroupAgentState";
			this.mnuGroupAgentState.Size = new Size(137, 22);
			this.mnuGroupAgentState.Tag = "colAgentState";
			this.mnuGroupAgentState.Text = "&Agent state";
			//
			// mnuGroupLocation
			//
			this.mnuGroupLocation.Name = "mnuGroupLocation";
			this.mnuGroupLocation.Size = new Size(137, 22);
			this.mnuGroupLocation.Tag = "colLocation";
			this.mnuGroupLocation.Text = "&Location";
			//
			// mnuGroupEquipment
			//
			this.mnuGroupEquipment.Name = "mnuGroupEquipment";
			this.mnuGroupEquipment.Size = new Size(137, 22);
			this.mnuGroupEquipment.Tag = "colEquipment";
			this.mnuGroupEquipment.Text = "&Site";
			//
			// ToolStripMenuItem1
			//
			this.ToolStripMenuItem1.Name = "ToolStripMenuItem1";
			this.ToolStripMenuItem1.Size = new Size(134, 6);
			//
			// mnuGroupNone
			//
			this.mnuGroupNone.Checked = true;
			this.mnuGroupNone.CheckState = CheckState.Checked;
			this.mnuGroupNone.Name = "mnuGroupNone";
			this.mnuGroupNone.Size = new Size(137, 22);
			this.mnuGroupNone.Text = "&None";
			//
			// SortByToolStripMenuItem
			//
			this.SortByToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.mnuSortTel, this.mnuSortName, this.mnuSortDept, this.mnuSortDirection, this.mnuSortState, this.mnuSortUserState, this.mnuSortAvailability, this.mnuSortAgentState, this.mnuSortLocation, this.mnuSortEquipment });
			this.SortByToolStripMenuItem.Name = "SortByToolStripMenuItem";
			this.SortByToolStripMenuItem.Size = new Size(123, 22);
			this.SortByToolStripMenuItem.Tag = "colSort";
			this.SortByToolStripMenuItem.Text = "&Sort by";
			//
			// mnuSortTel
			//
			this.mnuSortTel.Checked = true;
			this.mnuSortTel.CheckState = CheckState.Checked;
			this.mnuSortTel.Name = "mnuSortTel";
			this.mnuSortTel.Size = new Size(137, 22);
			this.mnuSortTel.Tag = "colCurrentTel";
			this.mnuSortTel.Text = "&Telephone";
			//
			// mnuSortName
			//
			this.mnuSortName.Name = "mnuSortName";
			this.mnuSortName.Size = new Size(137, 22);
			this.mnuSortName.Tag = "colName";
			this.mnuSortName.Text = "&Name";
			//
			// mnuSortDept
			//
			this.mnuSortDept.Name = "mnuSortDept";
			this.mnuSortDept.Size = new Size(137, 22);
			this.mnuSortDept.Tag = "colDepartment";
			this.mnuSortDept.Text = "&Department";
			//
			// mnuSortDirection
			//
			this.mnuSortDirection.Name = "mnuSortDirection";
			this.mnuSortDirection.Size = new Size(137, 22);
			this.mnuSortDirection.Tag = "colDirection";
			this.mnuSortDirection.Text = "Di&rection";
			//
			// mnuSortState
			//
			this.mnuSortState.Name = "mnuSortState";
			this.mnuSortState.Size = new Size(137, 22);
			this.mnuSortState.Tag = "colState";
			this.mnuSortState.Text = "&State";
			//
			// mnuSortUserState
			//
			this.mnuSortUserState.Name = "mnuSortUserState";
			this.mnuSortUserState.Size = new Size(137, 22);
			this.mnuSortUserState.Tag = "colUserState";
			this.mnuSortUserState.Text = "&User state";
			//
			// mnuSortAvailability
			//
			this.mnuSortAvailability.Name = "mnuSortAvailability";
			this.mnuSortAvailability.Size = new Size(137, 22);
			this.mnuSortAvailability.Tag = "colAvailability";
			this.mnuSortAvailability.Text = "&Availability";
			//
			// mnuSortAgentState
			//
			this.mnuSortAgentState.Name = "mnuSortAgentState";
			this.mnuSortAgentState.Size = new Size(137, 22);
			this.mnuSortAgentState.Tag = "colAgentState";
			this.mnuSortAgentState.Text = "&Agent state";
			//
			// mnuSortLocation
			//
			this.mnuSortLocation.Name = "mnuSortLocation";
			this.mnuSortLocation.Size = new Size(137, 22);
			this.mnuSortLocation.Tag = "colLocation";
			this.mnuSortLocation.Text = "&Location";
			//
			// mnuSortEquipment
			//
			this.mnuSortEquipment.Name = "mnuSortEquipment";
			this.mnuSortEquipment.Size = new Size(137, 22);
			this.mnuSortEquipment.Tag = "colEquipment";
			this.mnuSortEquipment.Text = "&Site";
			//
			// mnuColumns
			//
			this.mnuColumns.Name = "mnuContext";
			this.mnuColumns.Size = new Size(61, 4);
			//
			// btnDial
			//
			this.btnDial.BackColor = Color.White;
			this.btnDial.FlatAppearance.BorderColor = Color.FromArgb(235, 235, 235);
			this.btnDial.FlatStyle = FlatStyle.Flat;
			this.btnDial.Image = UCClientUI.Properties.Resources.Presence_Dialing;
			this.btnDial.Location = new Point(261, 4);
			this.btnDial.Name = "btnDial";
			this.btnDial.Size = new Size(18, 18);
			this.btnDial.TabIndex = 19;
			this.btnDial.UseVisualStyleBackColor = false;
			this.btnDial.Visible = false;
			//
			// pnlLoading
			//
			this.pnlLoading.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.pnlLoading.BackColor = Color.FromArgb(255, 255, 192);
			this.pnlLoading.BorderStyle = BorderStyle.FixedSingle;
			this.pnlLoading.Controls.Add(this.lblLoadingStatus);
			this.pnlLoading.Location = new Point(0, 28);
			this.pnlLoading.Name = "pnlLoading";
			this.pnlLoading.Size = new Size(393, 20);
			this.pnlLoading.TabIndex = 22;
			this.pnlLoading.Visible = false;
			//
			// lblLoadingStatus
			//
			this.lblLoadingStatus.AutoSize = true;
			this.lblLoadingStatus.Location = new Point(5, 2);
			this.lblLoadingStatus.Name = "lblLoadingStatus";
			this.lblLoadingStatus.Size = new Size(0, 13);
			this.lblLoadingStatus.TabIndex = 0;
			//
			// ctlPeer
			//
			this.ctlPeer.BackColor = Color.FromArgb(242, 248, 248);
			this.ctlPeer.Location = new Point(-1, 190);
			this.ctlPeer.Name = "ctlPeer";
			this.ctlPeer.ShowAvailability = false;
			this.ctlPeer.Size = new Size(396, 70);
			this.ctlPeer.TabIndex = 21;
			//
			// pnlTransparent
			//
			this.pnlTransparent.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.pnlTransparent.BackColor = Color.FromArgb(225, 232, 234);
			this.pnlTransparent.Font = new Font("Segoe UI", 9F);
			this.pnlTransparent.ForeColor = Color.Black;
			this.pnlTransparent.Location = new Point(1, 202);
			this.pnlTransparent.Name = "pnlTransparent";
			this.pnlTransparent.ShowLine = false;
			this.pnlTransparent.Size = new Size(391, 118);
			this.pnlTransparent.TabIndex = 18;
			this.pnlTransparent.Visible = false;
			//
			// Grid
			//
			this.Grid.BorderStyle = BorderStyle.None;
			this.Grid.Columns.AddRange(new DataGridViewColumn[] { this.Column1, this.colGroup, this.colPhoto, this.colPicture, this.colCurrentTel, this.colName, this.colDepartment, this.colState, this.colDirection, this.colAvailability, this.colDDI, this.colEmail, this.colUserState, this.colAgentState, this.colMessageState, this.colDndState, this.colForwardState, this.colContactState, this.colLocation, this.colEquipment, this.colMessage, this.AvailUntil, this.UserState, this.colSelected, this.ShortName });
			gridCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			gridCellStyle.BackColor = SystemColors.Window;
			gridCellStyle.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			gridCellStyle.ForeColor = SystemColors.ControlText;
			gridCellStyle.SelectionBackColor = Color.FromArgb(179, 215, 243);
			gridCellStyle.SelectionForeColor = SystemColors.HighlightText;
			gridCellStyle.WrapMode = DataGridViewTriState.False;
			this.Grid.DefaultCellStyle = gridCellStyle;
			this.Grid.Location = new Point(0, 28);
			this.Grid.Name = "Grid";
			this.Grid.Size = new Size(393, 164);
			this.Grid.TabIndex = 20;
			this.Grid.CellValueChanged += this.Grid_CellValueChanged;
			//
			// Column1
			//
			this.Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.Column1.HeaderText = "";
			this.Column1.Name = "Column1";
			//
			// colGroup
			//
			this.colGroup.HeaderText = "";
			this.colGroup.Name = "colGroup";
			this.colGroup.Visible = false;
			//
			// colPhoto
			//
			this.colPhoto.DataPropertyName = "Photo";
			this.colPhoto.HeaderText = "";
			this.colPhoto.Name = "colPhoto";
			this.colPhoto.Visible = false;
			this.colPhoto.Width = 40;
			//
			// colPicture
			//
			this.colPicture.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			this.colPicture.DataPropertyName = "Picture";
			this.colPicture.HeaderText = "";
			this.colPicture.Name = "colPicture";
			this.colPicture.Visible = false;
			this.colPicture.Width = 32;
			//
			// colCurrentTel
			//
			this.colCurrentTel.DataPropertyName = "CurrentTel";
			this.colCurrentTel.HeaderText = "Telephone";
			this.colCurrentTel.Name = "colCurrentTel";
			this.colCurrentTel.SortMode = DataGridViewColumnSortMode.Programmatic;
			this.colCurrentTel.Visible = false;
			this.colCurrentTel.Width = 65;
			//
			// colName
			//
			this.colName.DataPropertyName = "Name";
			this.colName.HeaderText = "Name";
			this.colName.Name = "colName";
			this.colName.SortMode = DataGridViewColumnSortMode.Programmatic;
			this.colName.Visible = false;
			this.colName.Width = 110;
			//
			// colDepartment
			//
			this.colDepartment.DataPropertyName = "Department";
			this.colDepartment.HeaderText = "Department";
			this.colDepartment.Name = "colDepartment";
			this.colDepartment.SortMode = DataGridViewColumnSortMode.Programmatic;
			this.colDepartment.Visible = false;
			this.colDepartment.Width = 80;
			//
			// colState
			//
			this.colState.DataPropertyName = "State";
			this.colState.HeaderText = "State";
			this.colState.Name = "colState";
			this.colState.SortMode = DataGridViewColumnSortMode.Programmatic;
			this.colState.Visible = false;
			this.colState.Width = 60;
			//
			// colDirection
			//
			this.colDirection.DataPropertyName = "DirectionState";
			this.colDirection.HeaderText = "Direction";
			this.colDirection.Name = "colDirection";
			this.colDirection.SortMode = DataGridViewColumnSortMode.Programmatic;
			this.colDirection.Visible = false;
			this.colDirection.Width = 60;
			//
			// colAvailability
			//
			this.colAvailability.DataPropertyName = "Availability";
			this.colAvailability.HeaderText = "Availability";
			this.colAvailability.Name = "colAvailability";
			this.colAvailability.SortMode = DataGridViewColumnSortMode.Programmatic;
			this.colAvailability.Visible = false;
			//
			// colDDI
			//
			this.colDDI.DataPropertyName = "DDI";
			this.colDDI.HeaderText = "DDI";
			this.colDDI.Name = "colDDI";
			this.colDDI.SortMode = DataGridViewColumnSortMode.Programmatic;
			this.colDDI.Visible = false;
			//
			// colEmail
			//
			this.colEmail.DataPropertyName = "Email";
			this.colEmail.HeaderText = "Email";
			this.colEmail.Name = "colEmail";
			this.colEmail.SortMode = DataGridViewColumnSortMode.Programmatic;
			this.colEmail.Visible = false;
			//
			// colUserState
			//
			this.colUserState.DataPropertyName = "UserState";
			this.colUserState.HeaderText = "User state";
			this.colUserState.Name = "colUserState";
			this.colUserState.SortMode = DataGridViewColumnSortMode.Programmatic;
			this.colUserState.Visible = false;
			//
			// colAgentState
			//
			this.colAgentState.DataPropertyName = "AgentState";
			this.colAgentState.HeaderText = "Agent state";
			this.colAgentState.Name = "colAgentState";
			this.colAgentState.SortMode = DataGridViewColumnSortMode.Programmatic;
			this.colAgentState.Visible = false;
			//
			// colMessageState
			//
			this.colMessageState.DataPropertyName = "MessageState";
			this.colMessageState.HeaderText = "Voice mail";
			this.colMessageState.Name = "colMessageState";
			this.colMessageState.SortMode = DataGridViewColumnSortMode.Programmatic;
			this.colMessageState.Visible = false;
			//
			// colDndState
			//
			this.colDndState.DataPropertyName = "DndState";
			this.colDndState.HeaderText = "DND";
			this.colDndState.Name = "colDndState";
			this.colDndState.SortMode = DataGridViewColumnSortMode.Programmatic;
			this.colDndState.Visible = false;
			//
			// colForwardState
			//
			this.colForwardState.DataPropertyName = "ForwardState";
			this.colForwardState.HeaderText = "Forward";
			this.colForwardState.Name = "colForwardState";
			this.colForwardState.Visible = false;
			//
			// colContactState
			//
			this.colContactState.DataPropertyName = "ContactState";
			this.colContactState.HeaderText = "Contact";
			this.colContactState.Name = "colContactState";
			this.colContactState.SortMode = DataGridViewColumnSortMode.Programmatic;
			this.colContactState.Visible = false;
			this.colContactState.Width = 140;
			//
			// colLocation
			//
			this.colLocation.DataPropertyName = "Location";
			this.colLocation.HeaderText = "Location";
			this.colLocation.Name = "colLocation";
			this.colLocation.SortMode = DataGridViewColumnSortMode.Programmatic;
			this.colLocation.Visible = false;
			this.colLocation.Width = 250;
			//
			// colEquipment
			//
			this.colEquipment.DataPropertyName = "Equipment\\Name";
			this.colEquipment.HeaderText = "Site";
			this.colEquipment.Name = "colEquipment";
			this.colEquipment.SortMode = DataGridViewColumnSortMode.Programmatic;
			this.colEquipment.Visible = false;
			//
			// colMessage
			//
			this.colMessage.DataPropertyName = "Message";
			this.colMessage.HeaderText = "Message";
			this.colMessage.Name = "colMessage";
			this.colMessage.SortMode = DataGridViewColumnSortMode.Programmatic;
			this.colMessage.Visible = false;
			this.colMessage.Width = 250;
			//
			// AvailUntil
			//
			this.AvailUntil.DataPropertyName = "AvailUntil";
			this.AvailUntil.HeaderText = "AvailUntil";
			this.AvailUntil.Name = "AvailUntil";
			this.AvailUntil.Visible = false;
			//
			// UserState
			//
			this.UserState.HeaderText = "UserState";
			this.UserState.Name = "UserState";
			this.UserState.Visible = false;
			//
			// colSelected
			//
			this.colSelected.HeaderText = "Selected";
			this.colSelected.Name = "colSelected";
			this.colSelected.Visible = false;
			//
			// ShortName
			//
			this.ShortName.DataPropertyName = "ShortName";
			this.ShortName.HeaderText = "ShortName";
			this.ShortName.Name = "ShortName";
			this.ShortName.Visible = false;
			//
			// PresenceList3
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.DarkGray;
			this.Controls.Add(this.pnlLoading);
			this.Controls.Add(this.ctlPeer);
			this.Controls.Add(this.btnDial);
			this.Controls.Add(this.pnlTransparent);
			this.Controls.Add(this.Toolbar);
			this.Controls.Add(this.Grid);
			this.Name = "PresenceList3";
			this.Size = new Size(393, 260);
			this.Load += this.PresenceList3_Load;
			this.Toolbar.ResumeLayout(false);
			this.Toolbar.PerformLayout();
			this.pnlLoading.ResumeLayout(false);
			this.pnlLoading.PerformLayout();
			((ISupportInitialize)this.Grid).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

	    // *****************************************
	    // Custom Sort Compare Necessary for groups
	    // *****************************************

	    private class PresenceComparer : System.Collections.IComparer
	    {
	        /// <summary>
	        /// Group and sort column names and the combined-view flag, captured from GroupAndSort
	        /// when the comparer is made.
	        /// </summary>
	        string m_Group = "";
	        string m_Sort = "";
			bool m_CombinedView = false;
	        public PresenceComparer(string _Group, string _Sort, bool CombinedView)
	        {
	            m_Group = _Group;
	            m_Sort = _Sort;
				m_CombinedView = CombinedView;
	        }

	        /// <summary>
	        /// Orders rows by the cell 0 sort key first, so each header (NAME-A000) lands just
	        /// above its members (NAME-A001) and groups follow key order. With no grouping, all
	        /// keys are empty and tie. Outside the combined view, rows whose Type attributes differ
	        /// are decided before the sort column is reached. Remaining ties go to the m_Sort
	        /// column's cell text. Any exception, such as a sort cell with a null Value, is written
	        /// to the console and counts as equal.
	        /// </summary>
	        public int Compare(object x, object y)
	        {
				try
				{
					var xRow = (DataGridViewRow)x;
					var yRow = (DataGridViewRow)y;
					var xResult = String.Compare(Convert.ToString(xRow.Cells[0].Value), Convert.ToString(yRow.Cells[0].Value));
					if (xResult < 0) { return -1; }
					if (xResult > 0) { return 1; }

					//DEVICE user on there own seperate group
					if (!m_CombinedView)
					{
						if ((String.Compare(Convert.ToString(((UCClient.dbPacket)xRow.Tag).get_Attribute("Type", null)),
						Convert.ToString(((UCClient.dbPacket)yRow.Tag).get_Attribute("Type", null)))) > 0)
							return -1;
						if ((String.Compare(Convert.ToString(((UCClient.dbPacket)xRow.Tag).get_Attribute("Type", null)),
						Convert.ToString(((UCClient.dbPacket)yRow.Tag).get_Attribute("Type", null)))) < 0)
							return -1;
					}

					// An empty m_Sort leaves tied rows equal.
					if (Strings.Len(m_Sort) > 0)
					{
						xResult = String.Compare(xRow.Cells[m_Sort].Value.ToString(), yRow.Cells[m_Sort].Value.ToString());
						if (xResult < 0) { return -1; }
						if (xResult > 0) { return 1; }
					}
					return 0;
				}
				catch (Exception Ex)
				{
					System.Console.WriteLine(Ex.ToString());
					return 0;
				}
			}
	    }
    }

}
