/*
 * Shows a device's chat threads or messages in a grid, grouped under collapsible date headers,
 * with a paging strip, a search box and a view menu. Initialize binds an IDeviceChat, subscribes
 * to its events and calls NavPage_TextChanged, which is the one refresh path. That method copies
 * the page, search and view settings into fields, paints a "Loading..." row and queues
 * GetMessages_Async on the thread pool. The worker's result comes back on the UI thread through
 * BeginInvoke to GetMessages_Result and Redraw. Header rows hold an Open value of Y or N in their
 * Tag and message rows hold their packet, and the click, hover and key handlers use that
 * difference to expand or collapse groups or to raise DoAction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using UCClient;
using UCClient.Interfaces;
using DataGridView = System.Windows.Forms.DataGridView;
using Timer = System.Windows.Forms.Timer;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace UCClientUI
{
	/// <summary>
	/// User control that lists chat history for one device; the designer part at the bottom builds
	/// the grid and both tool strips, and the constructor then overrides several grid settings in
	/// code.
	/// </summary>
	[DesignerGenerated()]
	public class MessageHistory3 : UserControl
	{
		public MessageHistory3()
		{
			// Events are wired here in code rather than in InitializeComponent; only
			// MessageHistory3_Load is hooked by the designer part.
			this.Resize += MessageHistory_Resize;
			this.Load += MessageHistory_Load;
		    this.Disposed += MessageHistory_Disposed;
            InitializeComponent();

		    grdDevice.CellMouseClick += Grid_CellMouseClick;
            grdDevice.CellMouseEnter += Grid_CellMouseEnter;
            grdDevice.CellMouseLeave += Grid_CellMouseLeave;
            grdDevice.CellContentClick += grdDevice_CellContentClick;
            grdDevice.SelectionChanged += grdDevice_SelectionChanged;
            grdDevice.KeyUp += grdDevice_KeyUp;
            grdDevice.ColumnWidthChanged += grdDevice_ColumnWidthChanged;

		    NavRight.Click += Nav_Click;
            NavLeft.Click += Nav_Click;
            NavPage.TextChanged += NavPage_TextChanged;
            tsSearch.Enter += tsSearch_Enter;
            tsSearch.Leave += tsSearch_Leave;
            tsSearch.KeyPress += tsSearch_KeyPress;
            tsNew.Click += tsNew_Click;
            tsDelete.Click += tsDelete_Click;
            tsMessages.Click += ViewToolStripMenuItem_Click;
            tsThreads.Click += ViewToolStripMenuItem_Click;
            tsShowFirst.Click += ViewToolStripMenuItem_Click;
            tsShowLast.Click += ViewToolStripMenuItem_Click;

    		// These settings run after InitializeComponent and win over the designer values:
    		// headers are hidden, user column resizing is turned off, and the template row height
    		// of 18 becomes 40.
    		grdDevice.RowHeadersVisible = false;
			grdDevice.ColumnHeadersVisible = false;
			grdDevice.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			grdDevice.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			grdDevice.AllowUserToResizeRows = false;
			grdDevice.AllowUserToResizeColumns = false;
			grdDevice.AllowUserToAddRows = false;
			grdDevice.MultiSelect = false;
			grdDevice.BackgroundColor = Color.White;
			grdDevice.ScrollBars = ScrollBars.Vertical;
			grdDevice.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grdDevice.RowTemplate.Height = 40;
			grdDevice.CellBorderStyle = DataGridViewCellBorderStyle.None;
		}

		/// <summary>
		/// Set by Initialize and cleared on dispose; every load and delete goes through it, so
		/// NavPage_TextChanged does nothing while it is null.
		/// </summary>
		public IDeviceChat m_Device;
        /// <summary>
        /// Column layout string read by LoadCustom, with entries of the form
        /// "name,displayIndex,width" separated by semicolons.
        /// </summary>
        public string Columns = "";
        UCClient.dbFields m_Fields = new UCClient.dbFields();
		/// <summary>
		/// The date of the top header row. The value 1999-01-01 is a marker meaning no header is
		/// known yet, which Messages_Update checks before it inserts a row.
		/// </summary>
		DateTime m_TopDate = new DateTime(1999, 1, 1);
        /// <summary>
        /// The search, view and page fields are copies taken on the UI thread so the thread-pool
        /// worker can read them without touching controls.
        /// </summary>
        string m_Search = "";
        bool m_IsThreads = true;
        bool m_IsLast = true;
		int m_Page;
		/// <summary>
		/// Row styles are built in Redraw and then reused by Messages_Update, so Redraw has to have
		/// run before a header is inserted there.
		/// </summary>
		DataGridViewCellStyle StyleGroup;
		DataGridViewCellStyle StyleNew;
        int RowHeightGroup = UCClientUI.GroupUserControlEdit.ControlHeight;
        int RowHeightLine = 40;
        bool m_SingleToolbar;

		internal DataGridView grdDevice;
		internal ToolStripButton NavRight;
		internal ToolStripButton NavLeft;
		internal ToolStripSeparator Nav1;
		internal ToolStripSeparator Nav2;
		internal ToolStripTextBox NavPage;
		internal ToolStripLabel NavLabel;
		public ToolStrip Navigation;
		internal ToolStrip Toolbar;
		internal ToolStripLabel tsLabel;
		internal ToolStripTextBox tsSearch;
		internal ToolStripButton tsNew;
		internal ToolStripButton tsDelete;
		public ToolStripDropDownButton tsView;
		internal ToolStripMenuItem tsMessages;
		internal ToolStripMenuItem tsThreads;
		internal ToolStripMenuItem tsShowFirst;
		internal ToolStripMenuItem tsShowLast;
		internal ToolStripMenuItem ViewToolStripMenuItem;
		internal ToolStripMenuItem FdgToolStripMenuItem;
		internal ToolStripMenuItem ShowToolStripMenuItem;
		internal ToolStripMenuItem DddToolStripMenuItem;
		internal ToolStripMenuItem BToolStripMenuItem;
		internal ToolStripMenuItem AToolStripMenuItem;
		internal ToolStripLabel tsBlank;
		private MsgHistoryEditColumn Column1;
		private DataGridViewImageColumn colMsg1;
		private DataGridViewLinkColumn colMsg3;
		private DataGridViewLinkColumn colMsg4;
		private DataGridViewTextBoxColumn colMsg5;
		private DataGridViewTextBoxColumn selectedColumn;
		private MsgHistoryEditColumn msgHistoryEditColumn1;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;

		/// <summary>
		/// Rebinds the control to a device and reloads it. Calling it again with another device
		/// first detaches the old device's event handler, so events are never handled twice.
		/// </summary>
		public void Initialize(IDevice Device)
		{
		    if (m_Device != null)
		        m_Device.DeviceEvent -= Device_DeviceEvent;
		    m_Device = (IDeviceChat) Device;

            // The toolbar appears only when the branding setting "GroupMessaging" is true; it
            // falls back to "0" when the setting is absent.
            Toolbar.Visible = Common.IsTrue(libBranding.GetBrandingText("GroupMessaging", "0"));

		    InitializeGrid();

			grdDevice.Rows.Clear();
			grdDevice.Tag = m_Device;
            LoadCustom();

            // With a null device the grid stays empty and laid out, and no event subscription or
            // load takes place.
            if (m_Device == null) return;
			m_Device.DeviceEvent += Device_DeviceEvent;

			// Both calls pass null arguments: the first starts the asynchronous load of the
			// current page and the second sizes the search box.
			NavPage_TextChanged(null, null);
            MessageHistory_Resize(null, null);
		}

		void InitializeGrid()
		{
		    // The Font.Size check makes this run once: after the font becomes 12, a later
		    // Initialize does not double the column widths a second time.
		    if (UCClientUi.Touch && Font.Size != 12)
		    {
                Font = new Font(Font.FontFamily, 12, Font.Style);
		        grdDevice.ColumnHeadersHeight = 30;
		        RowHeightGroup = GroupUserControlEdit.ControlHeight;
                RowHeightLine = 40;
		        foreach (DataGridViewColumn Column in grdDevice.Columns)
		            Column.Width = Column.Width * 2;
		    }

		    // Restores the widths saved under "Message"; grdDevice_ColumnWidthChanged saves them
		    // back whenever a width changes.
		    UCClientUi.GetColumnWidths(grdDevice, sType: "Message");
		}

		/// <summary>
		/// Rebuilds the grid from a result packet, one row per subpacket, and adds a bold header
		/// row each time the local date changes. For packets dated D, D and D-1 the rows are:
		/// header D, row, row, header D-1, row.
		/// </summary>
		void Redraw(dbPacket Packet)
		{
            DateTime LastDate = new DateTime(1999, 1, 1);
            DateTime CurrDate;
            string sText = null;
            string sName = null;
            string sPhoto = null;
            Image oPicture = null;
            int n = 0;

            StyleGroup = new DataGridViewCellStyle(grdDevice.DefaultCellStyle);
            StyleGroup.Font = new Font(StyleGroup.Font, FontStyle.Bold);
            StyleGroup.SelectionBackColor = Color.White;
            StyleGroup.SelectionForeColor = Color.Black;
            StyleGroup.Alignment = DataGridViewContentAlignment.BottomLeft;

            StyleNew = new DataGridViewCellStyle(grdDevice.DefaultCellStyle);
            StyleNew.Font = new Font(StyleNew.Font, FontStyle.Italic);
            StyleNew.SelectionBackColor = Color.White;
            StyleNew.SelectionForeColor = Color.Black;

            grdDevice.Rows.Clear();

            // The top date is recorded before the empty check, so Messages_Update knows the newest
            // group even when nothing is drawn.
            takeTopDate(Packet);

            if (Packet.Count == 0)
                return;

            foreach (dbPacket oPacket in Packet.SubPackets)
            {
                // A packet with no ThreadChat SyncTime gets 0001-01-01, which still differs from
                // the 1999 start value, so it opens a header of its own.
                CurrDate = new DateTime(1, 1, 1);
                if (Strings.Len(oPacket.get_Value("ThreadChat\\SyncTime", null)) > 0)
                {
                    DateTime currentDateTime = Convert.ToDateTime(oPacket.get_Value("ThreadChat\\SyncTime", null));
                    CurrDate = currentDateTime.ToLocalTime();
                }

                if (LastDate != CurrDate.Date)
                {
                    sText = UCClientUi.gTranslate.TranslateDateTime(CurrDate, true);
                    // The header text goes into the second column and the open-tree icon into the
                    // first; Grid_CellMouseClick toggles that icon.
                    n = grdDevice.Rows.Add(Properties.Resources.TreeOpen, sText);
                    grdDevice.Rows[n].Height = RowHeightGroup;
                    grdDevice.Rows[n].DefaultCellStyle = StyleGroup;
                    // The Open=Y tag is what marks a row as a header for the click, key, delete
                    // and chat handlers, which all skip rows that have an Open value.
                    grdDevice.Rows[n].Tag = new UCClient.dbValues("Open=Y");
                    LastDate = CurrDate.Date;
                }

                // Each lookup falls back to the ThreadChat field when the OtherUser field is
                // missing: the photo to ThreadChat Photo and the name to ThreadChat Body.
                sPhoto = Convert.ToString(oPacket.get_Value("OtherUser\\Photo", oPacket.get_Value("ThreadChat\\Photo", null)));
                sName = Convert.ToString(oPacket.get_Value("OtherUser\\Name", oPacket.get_Value("ThreadChat\\Body", null)));

                oPicture = null;
                // A device picture is requested only when a photo key exists; if none is returned,
                // a 32-pixel thumbnail built from the name is used instead.
                if (Strings.Len(sPhoto) > 0)
                    oPicture = m_Device.GetPicture("Photo.32", sPhoto);
                if (object.ReferenceEquals(oPicture, null))
                    oPicture = UCClient.Pictures.GetBasicThumbnail(sName, 32);

                var body = (string)oPacket.get_Value("LastMessage", "");
                // Removes six marker tokens from the preview, every occurrence of each and
                // ignoring case, so only plain text is shown.
                body = Microsoft.VisualBasic.Strings.Replace(body, "#BD0#", "", 1, -1, (Microsoft.VisualBasic.CompareMethod)CompareMethod.Text);
                body = Microsoft.VisualBasic.Strings.Replace(body, "#BD1#", "", 1, -1, (Microsoft.VisualBasic.CompareMethod)CompareMethod.Text);
                body = Microsoft.VisualBasic.Strings.Replace(body, "#UL0#", "", 1, -1, (Microsoft.VisualBasic.CompareMethod)CompareMethod.Text);
                body = Microsoft.VisualBasic.Strings.Replace(body, "#UL1#", "", 1, -1, (Microsoft.VisualBasic.CompareMethod)CompareMethod.Text);
                body = Microsoft.VisualBasic.Strings.Replace(body, "#IT0#", "", 1, -1, (Microsoft.VisualBasic.CompareMethod)CompareMethod.Text);
                body = Microsoft.VisualBasic.Strings.Replace(body, "#IT1#", "", 1, -1, (Microsoft.VisualBasic.CompareMethod)CompareMethod.Text);

                n = grdDevice.Rows.Add(oPicture, sName, body, Common.NiceDateTime(CurrDate.TimeOfDay, false));

                // DateDiff returns the second date minus the first, so the row turns italic when
                // the packet's own SyncTime is at least one second later than the thread's
                // SyncTime.
                if (DateAndTime.DateDiff(DateInterval.Second, Convert.ToDateTime(oPacket.get_Value("ThreadChat\\SyncTime", DateTime.MinValue)), Convert.ToDateTime(oPacket.get_Value("SyncTime", DateTime.MinValue))) > 0)
                {
                    grdDevice.Rows[n].DefaultCellStyle = StyleNew;
                    grdDevice.Rows[n].Cells[0].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }

                grdDevice.Rows[n].Height = RowHeightLine;
                // The row Tag holds the packet itself, which the click, delete and double-click
                // handlers read back.
                grdDevice.Rows[n].Tag = oPacket;
            }
		}

	    void takeTopDate(dbPacket Packet)
	    {
	        // Reads the first subpacket's thread time; when it is missing, the midnight time
	        // string is parsed in its place.
	        var localTime = Convert.ToDateTime(Packet.get_Value("#1\\ThreadChat\\SyncTime", "00:00:00"));
	        var time = localTime.ToLocalTime();
	        m_TopDate = time.Date;
	    }

		/// <summary>
		/// Adds one incoming message to the top of page 1 without a full reload; other pages and
		/// any event other than ADD are ignored.
		/// </summary>
		void Messages_Update(string sCategory, string sEvent, dbPacket xPacket)
		{
            if (Conversion.Val(NavPage.Text) != 1d)
                return;

            if ((sEvent ?? "") != "ADD")
                return;

            if (InvokeRequired)
            {
                // Re-enters itself on the UI thread with the same arguments, because grid rows may
                // only be changed there.
                BeginInvoke(new Delegate_Event(Messages_Update), sCategory, sEvent, xPacket);
                return;
            }

			dbPacket oPacket = xPacket.get_SubPacket("Values", false);
			DateTime CurrDate = new DateTime();
			if (!oPacket.Valid())
				return;

			DataGridViewCellStyle StyleCursor = new DataGridViewCellStyle(grdDevice.DefaultCellStyle);
			StyleCursor.ForeColor = Color.White;

			CurrDate = Convert.ToDateTime(oPacket.get_Value("SyncTime", "00:00:00")).ToLocalTime();

			if (m_TopDate != CurrDate.Date)
			{
				// While the marker date is still set, the grid holds only a status row such as
				// "Loading...", so it is cleared before the first header goes in.
				if (m_TopDate == new DateTime(1999, 1, 1))
					grdDevice.Rows.Clear();

				grdDevice.Rows.Insert(0, Properties.Resources.TreeOpen, Resources.resBlank, Common.NiceDateTime(CurrDate, true));

				grdDevice.Rows[0].Height = RowHeightGroup;
				grdDevice.Rows[0].DefaultCellStyle = StyleGroup;
				grdDevice.Rows[0].Tag = new UCClient.dbValues("Open=Y");
				m_TopDate = CurrDate.Date;
			}

			// The new row always goes to index 1, directly below the top header, whether that
			// header was just inserted or was already there.
			grdDevice.Rows.Insert(1, Resources.GetPicture("message16"), "a", "b", "c");
			grdDevice.Rows[1].Height = RowHeightLine;
			grdDevice.Rows[1].Tag = oPacket;
			// The fade runs on a pool thread that posts colour steps back to the UI thread.
			ThreadPool.QueueUserWorkItem(RowFadeIn, grdDevice.Rows[1]);
		}

	    public event DoActionEventHandler DoAction;
            
	    public delegate void DoActionEventHandler(string sAction, dbPacket xValues);
            
	    public event SelectionChangeEventHandler SelectionChange;

	    public delegate void SelectionChangeEventHandler(string sAction, dbPacket xValues);

	    /// <summary>
	    /// Posts eleven steps, 0 through 100 in tens, 100 ms apart, so the fade lasts about a
	    /// second; it stops early once the control is disposed.
	    /// </summary>
	    void RowFadeIn(object state)
	    {
            for (int i = 0, loopTo = 100; i <= loopTo; i += 10)
            {
                if (IsDisposed)
                    return;
                var myDataGridViewRow = state as DataGridViewRow;
                BeginInvoke(new Delegate_RowFadeIn2(RowFadeIn2), i, myDataGridViewRow);
                Thread.Sleep(100);
            }
	    }

		delegate void Delegate_RowFadeIn2(int iFade, DataGridViewRow Row);

		void RowFadeIn2(int iFade, DataGridViewRow Row)
		{
			// Maps step 0 to 255 (white) and step 100 to 0 (black); step 50 gives 255 - 127.5,
			// which becomes about 128 (mid grey).
			iFade = Common.ConvertToInt32(255 - iFade * 2.55d);
			Row.DefaultCellStyle.ForeColor = Color.FromArgb(iFade, iFade, iFade);
		}

	    protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// Adds one extended window style bit to the flags the base class supplies for each
				// window handle created for the control.
				cp.ExStyle |= 0x2000000;
				return cp;
			}
		}

	    public delegate void Delegate_Initialize(IDevice Device);

	    #pragma warning disable IDE1006
	    private delegate void Delegate_DeviceEvent(dbPacket Packet);

	    void Device_DeviceEvent(dbPacket xValues)
		{
			// The event name is upper-cased, so the matches below ignore case; any other event is
			// ignored.
			switch (Strings.UCase(Convert.ToString(xValues.get_Value("Event", null))) ?? "")
			{
				case "READY":
					{
                        // READY always re-runs Initialize through BeginInvoke, even on the UI
                        // thread, so it runs after the current handler returns.
                        BeginInvoke(new Delegate_Initialize(Initialize), m_Device);
						break;
					}
				case "CHATNEW":
				case "CHATUPDATE":
					{
						if (InvokeRequired)
						{
							BeginInvoke(new Delegate_DeviceEvent(Device_DeviceEvent), xValues);
							break;
						}

						// Chat changes reload the whole current page instead of patching single
						// rows.
						NavPage_TextChanged(null, null);
						break;
					}
			}

		}

		void Nav_Click(object sender, EventArgs e)
		{
			// Left steps one page back and right steps one page forward; the text change then
			// triggers the reload, and a page below 1 snaps back to 1.
			if (Convert.ToString(((ToolStripButton)sender).Name) == "NavLeft")
				NavPage.Text = Convert.ToString(Conversion.Val(NavPage.Text) - 1d);
			else
				NavPage.Text = Convert.ToString(Conversion.Val(NavPage.Text) + 1d);
		}

		delegate void Delegate_NavPage_TextChanged(object sender, EventArgs e);

		void NavPage_TextChanged(object sender, EventArgs e)
		{
			if ((m_Device == null))
				return;
			// Setting the text to "1" raises TextChanged again, and that nested call performs the
			// load, so this call returns at once.
			if ((Conversion.Val(NavPage.Text) < 1d))
			{
				NavPage.Text = Convert.ToString(1);
				return;
			}

			m_Page = Common.ConvertToInt32(NavPage.Text);
			// An italic search box is showing its placeholder, so it counts as an empty search.
			m_Search = Convert.ToString(tsSearch.Font.Italic ? "" : tsSearch.Text);
			m_IsThreads = tsThreads.Checked;
			m_IsLast = tsShowLast.Checked;

			// A failed result carrying "Loading..." as its text makes GetMessages_Result paint a
			// single status row until the real data arrives.
			GetMessages_Result(new UCClient.dbResult("FAILURE", "", UCClientUi.QT("Loading", false, "", "") + "..."));

			ThreadPool.QueueUserWorkItem(GetMessages_Async, new object[] { Conversion.Val(NavPage.Text), tsSearch.Text });
		}

		/// <summary>
		/// Runs on a pool thread and reads only the copied fields; the state array it is queued
		/// with is not used.
		/// </summary>
		void GetMessages_Async(object state)
		{
			dbResult res = new dbResult();
		    dbFilter Search = new dbFilter();

			if (Strings.Len(m_Search) > 0)
			{
				Search.set_Value("Body", null, m_Search);
				Search.get_SubPacket("Body", false).set_Attribute("Operator", null, "LIKE");
			}
			else
				Search.set_Value("All", null, "1");

			// In thread mode a count of -50 asks for the last 50 and +50 for the first 50 of the
			// given page; message mode asks for 50 messages from the earliest date, with no search
			// and no page.
			if (m_IsThreads)
				res = m_Device.GetThreads3(m_Search, m_IsLast ? -50 : 50, m_Page);
			else
				res = m_Device.GetMessages3("", DateTime.MinValue, 50);
			// Results for a disposed control are dropped, because BeginInvoke would fail on it.
			if (!IsDisposed)
                BeginInvoke(new Delegate_GetMessages_Result(GetMessages_Result), res);
		}

#pragma warning restore IDE1006
		delegate void Delegate_GetMessages_Result(UCClient.dbResult res);

		void GetMessages_Result(UCClient.dbResult res)
		{
			int n = 0;

            // A successful result with entities is drawn in full; an empty success gets a "No
            // messages to display" description and then falls through to the single status row, as
            // a failure does.
            if ((res.Success))
			{
                if ((res.Entities.Count > 0))
                {
                    Redraw(res.Entities.Packet);
                    return;
                }
				else
                    res.Packet.set_Value("Description", null, UCClientUi.QT("No messages to display", false, "", ""));
            }

            grdDevice.Rows.Clear();
			n = grdDevice.Rows.Add(Resources.resBlank, "", res.ErrorText);
			grdDevice.Rows[n].Height = 40;
			grdDevice.Rows[n].DefaultCellStyle.SelectionBackColor = Color.White;
			// A null Tag makes every click and key handler ignore this status row.
			grdDevice.Rows[n].Tag = null;
		}

		void MessageHistory_Disposed(object sender, EventArgs e)
		{
			if (m_Device != null)
			{
				m_Device.DeviceEvent -= Device_DeviceEvent;
                m_Device = null;
			}
		}

		/// <summary>
		/// A left click on the first cell of a header row flips Open between Y and N, swaps in the
		/// hover icon because the pointer is still over it, and shows or hides the rows that
		/// follow. Rows whose Open value is neither Y nor N are left alone.
		/// </summary>
		void Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
            bool IsOpen = false;

			if (e.RowIndex < 0)
				return;
			dbPacket oPacket = (dbPacket)grdDevice.Rows[e.RowIndex].Tag;

			if (e.Button == MouseButtons.Left)
			{
				if (e.ColumnIndex == 0 && oPacket != null)
				{
					if (Convert.ToString(oPacket.get_Value("Open", null)) == "Y")
					{
						grdDevice.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Properties.Resources.TreeClosedHi;
						oPacket.set_Value("Open", null, "N");
						IsOpen = false;
					}
					else if (Convert.ToString(oPacket.get_Value("Open", null)) == "N")
					{
						grdDevice.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Properties.Resources.TreeOpenHi;
						oPacket.set_Value("Open", null, "Y");
						IsOpen = true;
					}
					else
						return;

					UCClientUi.GridRowsOpenClose(grdDevice, e.RowIndex + 1, IsOpen);
					return;
				}
			}
			else if (e.Button == MouseButtons.Right)
			{
				// A right click only selects the row; the display rectangle it computes is not
				// used.
				grdDevice.Rows[e.RowIndex].Selected = true;
				grdDevice.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
			}
		}

		/// <summary>
		/// The hover handlers swap the header icon for its highlighted version on enter and back to
		/// the plain one on leave, keeping the Y or N state.
		/// </summary>
		void Grid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
				return;

			dbPacket oPacket = (dbPacket)grdDevice.Rows[e.RowIndex].Tag;

			if (e.ColumnIndex == 0 && oPacket != null)
			{
				if (Convert.ToString(oPacket.get_Value("Open", null)) == "Y")
					grdDevice.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Properties.Resources.TreeOpenHi;
				else if (Convert.ToString(oPacket.get_Value("Open", null)) == "N")
					grdDevice.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Properties.Resources.TreeClosedHi;
			}
		}

		void Grid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
				return;

			dbPacket oPacket = (dbPacket)grdDevice.Rows[e.RowIndex].Tag;
			if (oPacket == null)
				return;

			if (e.ColumnIndex == 0)
			{
				if (Convert.ToString(oPacket.get_Value("Open", null)) == "Y")
					grdDevice.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Properties.Resources.TreeOpen;
				else if (Convert.ToString(oPacket.get_Value("Open", null)) == "N")
					grdDevice.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Properties.Resources.TreeClosed;
			}
		}

		public void Translate()
		{
			UCClientUi.Translate(this);
			UCClientUi.Translate(Toolbar);
			UCClientUi.Translate(Navigation);

            // The From/To header is built from two translated words rather than one phrase.
            this.colMsg3.HeaderText = UCClientUi.Translate("From", false, "", "") + "/" + UCClientUi.Translate("To", false, "", "");
			this.tsSearch.Text = UCClientUi.Translate(this.tsSearch.Text, false, "", "");
		}

		/// <summary>
		/// Applies the Columns layout. A third part of -1 hides the column, -2 shows it, and any
		/// other value sets the width with a floor of 10, so "colMsg5,3,5" gives width 10 and
		/// DisplayIndex 3. Each entry needs at least three comma-separated parts, and a name with
		/// no matching column is skipped.
		/// </summary>
		public void LoadCustom()
		{
			string[] Splits = Columns.Split(';');
			DataGridViewColumn Column = null;
			string[] Parameters = null;

			foreach (string Column1 in Splits)
			{
				if (Strings.Len(Column1) == 0)
					continue;
				Parameters = Column1.Split(',');

				Column = grdDevice.Columns[Parameters[0]];
				if ((Column != null))
				{
					if (Conversion.Val(Parameters[2]) == -1d)
						Column.Visible = false;
					else if (Conversion.Val(Parameters[2]) == -2d)
						Column.Visible = true;
					else
						Column.Width = Common.ConvertToInt32(Math.Max(Conversion.Val(Parameters[2]), 10d));

					// A display index of 0 or less leaves the column where it is.
					if (Conversion.Val(Parameters[1]) > 0d)
						Column.DisplayIndex = Common.ConvertToInt32(Parameters[1]);
				}
			}
		}

        private void grdDevice_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            dbPacket oPacket = (dbPacket)grdDevice.Rows[e.RowIndex].Tag;
            if ((oPacket is null) || !oPacket.Valid())
                return;

            // Header rows carry an Open value and open nothing; only message rows raise the Chat
            // action with their ThreadChatId.
            if (Strings.Len(oPacket.get_Value("Open", null)) > 0)
                return;

            dbPacket values = new dbPacket();
            values.set_Value("Id", null, oPacket.get_Value("ThreadChatId", null));
            DoAction?.Invoke("Chat", values);
        }

        private void tsNew_Click(object sender, EventArgs e)
        {
            DoAction?.Invoke("NewMessage", null);
        }

        private void ViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            switch (Strings.UCase(((ToolStripMenuItem)sender).Name))
            {
                case "TSTHREADS":
                    {
                        // CheckOnClick has already toggled the clicked item, so each pair is kept
                        // mutually exclusive by setting its partner to the opposite state.
                        tsMessages.Checked = !tsThreads.Checked;
                        break;
                    }
                case "TSMESSAGES":
                    {
                        tsThreads.Checked = !tsMessages.Checked;
                        break;
                    }
                case "TSSHOWFIRST":
                    {
                        tsShowLast.Checked = !tsShowFirst.Checked;
                        break;
                    }
                case "TSSHOWLAST":
                    {
                        tsShowFirst.Checked = !tsShowLast.Checked;
                        break;
                    }
            }

            // First and last only affect the thread query, so the Show submenu is enabled only in
            // thread mode.
            ShowToolStripMenuItem.Enabled = tsThreads.Checked;

            NavPage_TextChanged(null, null);
        }

        private void MessageHistory_Load(object sender, EventArgs e)
        {
        }

        private void MessageHistory_Resize(object sender, EventArgs e)
        {
            // With a single toolbar the search box has a fixed width of 100. Otherwise, for
            // example, 607 - 112 - 60 - 80 gives 355 pixels.
            if (m_SingleToolbar)
            {
                tsSearch.Width = 100;
            }
            else
            {
                // The search box fills the remaining toolbar width after the New and Delete buttons
                // and about 80 px of space for the other items.
                tsSearch.Width = Width - tsNew.Width - tsDelete.Width - 80;
            }
        }
        private void tsSearchButton_Click(object sender, EventArgs e)
        {
            NavPage_TextChanged(null, null);
            grdDevice.Focus();
        }
        /// <summary>
        /// The placeholder is recognised by its italic font; entering the box clears it and
        /// switches to normal text.
        /// </summary>
        private void tsSearch_Enter(object sender, EventArgs e)
        {
            if (tsSearch.Font.Italic)
            {
                tsSearch.Font = new Font(tsSearch.Font, FontStyle.Regular);
                tsSearch.ForeColor = Color.Black;
                tsSearch.Text = "";
            }
        }
        private void tsSearch_Leave(object sender, EventArgs e)
        {
            if (Strings.Len(tsSearch.Text) == 0)
            {
                tsSearch.Font = new Font(tsSearch.Font, FontStyle.Italic);
                tsSearch.ForeColor = Color.LightGray;
                tsSearch.Text = UCClientUi.Translate("(Enter search text)", false, "", "");
            }
        }

        /// <summary>
        /// Enter runs the search and is marked handled, so no further handling of the key follows.
        /// </summary>
        private void tsSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() == "\r")
            {
                tsSearchButton_Click(null, null);
                e.Handled = true;
            }
        }
	    
        private void tsDelete_Click(object sender, EventArgs e)
        {
            if ((grdDevice.SelectedRows.Count == 0)) return;
            if (grdDevice.SelectedRows[0].Index < 0) return;

            dbPacket oPacket = (dbPacket)grdDevice.SelectedRows[0].Tag;
            if ((oPacket is null) || !oPacket.Valid())
                return;

            // Header rows are not deletable; in thread mode the thread is deleted by its
            // ThreadMessageId, otherwise the single message is deleted by packet Id, and the page
            // reloads afterwards.
            if (Strings.Len(oPacket.get_Value("Open", null)) > 0)
                return;

            if (m_IsThreads)
                m_Device.Delete("THREAD", Convert.ToString(oPacket.get_Value("ThreadMessageId", null)));
            else
                m_Device.Delete("MESSAGE", oPacket.Id);

            NavPage_TextChanged(null, null);
        }
        public IntPtr GridHandle
        {
            get
            {
                return grdDevice.Handle;
            }
        }

        private void grdDevice_SelectionChanged(object sender, EventArgs e)
        {
            if ((grdDevice.SelectedRows.Count == 0)) return;
            dbPacket oSelected = (dbPacket)grdDevice.SelectedRows[0].Tag;
        }
        /// <summary>
        /// Left collapses and Right expands the selected header row and then shows or hides the
        /// rows below it. It uses the plain icons, since no pointer hover is involved.
        /// </summary>
        private void grdDevice_KeyUp(object sender, KeyEventArgs e)
        {
            bool IsOpen = false;

            var grid = (DataGridView)sender;

            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                    {
                        if (grid.SelectedRows.Count == 0) return;

                        dbPacket oSelected = (dbPacket)grid.SelectedRows[0].Tag;
                        if ((oSelected is null)) return;

                        if (Strings.Len(oSelected.get_Value("Open", null)) == 0)
                            return;

                        if (e.KeyCode == Keys.Left)
                        {
                            grid.SelectedRows[0].Cells[0].Value = Properties.Resources.TreeClosed;
                            oSelected.set_Value("Open", null, "N");
                            IsOpen = false;
                        }
                        else
                        {
                            grid.SelectedRows[0].Cells[0].Value = Properties.Resources.TreeOpen;
                            oSelected.set_Value("Open", null, "Y");
                            IsOpen = true;
                        }

                        UCClientUi.GridRowsOpenClose(grid, grid.SelectedRows[0].Index + 1, IsOpen);
                        break;
                    }
            }
        }

	    /// <summary>
	    /// Hiding the search box shows the empty tsBlank label in its place, and showing it hides
	    /// the label.
	    /// </summary>
	    public bool SearchVisible
	    {
		    get
		    {
                return tsSearch.Visible;
            }
            set
            {
                tsSearch.Visible = value;
                tsBlank.Visible = !value;
            }
        }
        /// <summary>
        /// When true, the toolbar is hidden and the New, Delete, search and blank items move onto
        /// the Navigation strip, with the grid resized to match; when false they move back under a
        /// 25-pixel toolbar.
        /// </summary>
        public bool SingleToolbar 
        {
            get
            {
                return m_SingleToolbar;
            }
            set
            {
                ToolStrip oToolbar;
                Toolbar.Visible = !value;
                m_SingleToolbar = value;

                if (value)
                {
                    oToolbar = Navigation;
                    Navigation.Height = 31;
                    grdDevice.Top = 0;
                    grdDevice.Height = Height - Navigation.Height;
                }
                else
                {
                    oToolbar = Toolbar;
                    Toolbar.Height = 25;
                    grdDevice.Top = Toolbar.Bottom;
                    grdDevice.Height = Height - Navigation.Height - Toolbar.Height;
                }
                tsNew.Owner = oToolbar;
                tsDelete.Owner = oToolbar;
                tsSearch.Owner = oToolbar;
                tsBlank.Owner = oToolbar;

                MessageHistory_Resize(null, null);
            }
        }

        /// <summary>
        /// Normal font is set first, so the Leave call keeps non-empty text and restores the
        /// placeholder only when the text is empty, before the search runs.
        /// </summary>
        public void DoSearch(string sText)
        {
            tsSearch.ForeColor = Color.Black;
            tsSearch.Font = new Font(tsSearch.Font, FontStyle.Regular);
            tsSearch.Text = sText;
            tsSearch_Leave(null, null);
            tsSearchButton_Click(null, null);
        }

        /// <summary>
        /// Returns the word in the selected row's body, held in its third cell, that starts at the
        /// first match of sStart, ignoring case. For body "call me at home" and sStart "me" it
        /// returns "me". When there is no match, InStr finds the copy of sStart appended to the
        /// body, and the result is "".
        /// </summary>
        public string GetSuggestionText(string sStart)
        {
            if (grdDevice.SelectedRows.Count == 0) return "";
            string sBody = Convert.ToString(grdDevice.SelectedRows[0].Cells[2].Value);
            string sText = Strings.Mid(sBody, Strings.InStr(sBody + sStart, sStart, (Microsoft.VisualBasic.CompareMethod)CompareMethod.Text));
            return Strings.Left(sText, Strings.InStr(sText + " ", " ") - 1);
        }

        public string GetSuggestionTel()
        {
            if (grdDevice.SelectedRows.Count == 0) return "";
            return "";
        }

        /// <summary>
        /// Simulates one press of the key code kUpDown on the grid window, a key-down then a
        /// key-up, so the grid moves its selection as the keyboard would; e is not read.
        /// </summary>
        public void MoveUpDown(int kUpDown, KeyEventArgs e)
        {
            int LParam = 0;

            const int WM_KEYDOWN = 0x100;
            const int WM_KEYUP = 0x101;

            Win32.SendMessage(Common.ConvertToInt32(GridHandle), WM_KEYDOWN, Convert.ToUInt16(kUpDown), LParam);
            // The key-up lParam sets its top two bits, the previous-state and transition flags a
            // key release carries.
            Win32.SendMessage(Common.ConvertToInt32(GridHandle), WM_KEYUP, Convert.ToUInt16(kUpDown), LParam + unchecked((int)0xC0000000));
        }

	    private void grdDevice_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            UCClientUi.SetColumnWidths(grdDevice, sType: "Message");
        }
        #region Grid Fade In / Out
        /// <summary>
        /// Hovering a fully visible cell selects it and starts editing so the column's editor
        /// appears under the pointer; this is skipped while the user types in the search box, and
        /// an InvalidOperationException from the grid is ignored.
        /// </summary>
        private void EnterGridItem(int RowIndex, int ColumnIndex)
        {
            try
            {
                if (ColumnIndex > -1 && RowIndex > -1)
                {
                    var IsFadeIn = false;
                    if ((grdDevice.Rows[RowIndex].Displayed) && (UserControlCommon.RowFullyDisplayed(grdDevice, RowIndex)))
                        IsFadeIn = true;

                    if (tsSearch.Focused && tsSearch.Text.Length > 0)
                        IsFadeIn = false;

                    if (IsFadeIn == true)
                    {
                        MonoWinForms.Select(grdDevice.Rows[RowIndex].Cells[ColumnIndex]);
                        grdDevice.BeginEdit(true);
                    }
                }
            }
            catch (InvalidOperationException)
            { }
        }

        private void grdDevice_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            EnterGridItem(e.RowIndex, e.ColumnIndex );
        }

        private void grdDevice_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Editing ends only when MonoWinForms reports that the pointer really left the cell.
            if (!MonoWinForms.LeftCell(grdDevice, e)) return;
            if (e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                grdDevice.EndEdit();
                grdDevice.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = false;
            }
        }

        #endregion

        private void grdDevice_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                dbPacket oPacket = (dbPacket)grdDevice.Rows[e.RowIndex].Tag;
                if ((oPacket is null) || !oPacket.Valid())
                    return;

                if (Strings.Len(oPacket.get_Value("Open", null)) > 0)
                    return;

                dbPacket values = new dbPacket();
                values.set_Value("Id", null, oPacket.get_Value("ThreadChatId", null));
                UCClientUi.gTrayMenu3.RaiseAction("Message", values);
            }
        }

        private void MessageHistory3_Load(object sender, EventArgs e)
        {
            // Needs the control to be on a form by the time Load fires, since it subscribes to
            // that form's activation events.
            ParentForm.Deactivate += ParentForm_Deactivate;
            ParentForm.Activated += ParentForm_Activated;
        }


        private void ParentForm_Activated(object sender, EventArgs e)
        {
            try
            {
                if (IsDisposed)
                    return;

                // The hover-to-edit handlers are attached only while the form is active and
                // removed again on deactivate.
                grdDevice.CellMouseEnter += grdDevice_CellMouseEnter;
                grdDevice.CellMouseLeave += grdDevice_CellMouseLeave;

                // Hit-tests the current pointer position so the row already under the pointer
                // starts editing without waiting for the mouse to move.
                var oLoc = grdDevice.PointToClient(Cursor.Position);
                var oHitTest = grdDevice.HitTest(oLoc.X, oLoc.Y);

                if (oHitTest.RowIndex != -1)
                    EnterGridItem(oHitTest.RowIndex, oHitTest.ColumnIndex);
            }
            catch (ObjectDisposedException)
            { }
        }

        /// <summary>
        /// Lets a host switch hover editing on or off directly, taking the same paths as form
        /// activation and deactivation.
        /// </summary>
        public void SetActive(bool IsActive)
        {
            if (IsActive)
                ParentForm_Activated(null, null);
            else
                ParentForm_Deactivate(null, null);
        }

        void ParentForm_Deactivate(object sender, EventArgs e)
        {
            try
            {
                if (IsDisposed)
                    return;

                // Editing is ended before the handlers are removed, so no editor stays open on an
                // inactive form.
                grdDevice.EndEdit();
                grdDevice.CellMouseEnter -= grdDevice_CellMouseEnter;
                grdDevice.CellMouseLeave -= grdDevice_CellMouseLeave;
            }
            catch (ObjectDisposedException)
            { }
        }

        /// <summary>
        /// Designer-built layout: the six grid columns, the bottom paging strip, the top toolbar
        /// with its View menu, and the default placeholder search text.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MessageHistory3));
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.grdDevice = new DataGridView();
            this.Column1 = new MsgHistoryEditColumn();
            this.colMsg1 = new DataGridViewImageColumn();
            this.colMsg3 = new DataGridViewLinkColumn();
            this.colMsg4 = new DataGridViewLinkColumn();
            this.colMsg5 = new DataGridViewTextBoxColumn();
            this.selectedColumn = new DataGridViewTextBoxColumn();
            this.Navigation = new ToolStrip();
            this.NavRight = new ToolStripButton();
            this.Nav2 = new ToolStripSeparator();
            this.NavPage = new ToolStripTextBox();
            this.NavLabel = new ToolStripLabel();
            this.Nav1 = new ToolStripSeparator();
            this.NavLeft = new ToolStripButton();
            this.Toolbar = new ToolStrip();
            this.tsLabel = new ToolStripLabel();
            this.tsNew = new ToolStripButton();
            this.tsDelete = new ToolStripButton();
            this.tsSearch = new ToolStripTextBox();
            this.tsBlank = new ToolStripLabel();
            this.tsView = new ToolStripDropDownButton();
            this.ViewToolStripMenuItem = new ToolStripMenuItem();
            this.tsThreads = new ToolStripMenuItem();
            this.tsMessages = new ToolStripMenuItem();
            this.ShowToolStripMenuItem = new ToolStripMenuItem();
            this.tsShowFirst = new ToolStripMenuItem();
            this.tsShowLast = new ToolStripMenuItem();
            this.FdgToolStripMenuItem = new ToolStripMenuItem();
            this.DddToolStripMenuItem = new ToolStripMenuItem();
            this.AToolStripMenuItem = new ToolStripMenuItem();
            this.BToolStripMenuItem = new ToolStripMenuItem();
            this.msgHistoryEditColumn1 = new MsgHistoryEditColumn();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)this.grdDevice).BeginInit();
            this.Navigation.SuspendLayout();
            this.Toolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdDevice
            // 
            this.grdDevice.AllowUserToAddRows = false;
            this.grdDevice.AllowUserToDeleteRows = false;
            this.grdDevice.AllowUserToOrderColumns = true;
            this.grdDevice.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(242, 250, 255);
            this.grdDevice.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grdDevice.BackgroundColor = Color.White;
            this.grdDevice.BorderStyle = BorderStyle.Fixed3D;
            this.grdDevice.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.grdDevice.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.grdDevice.ColumnHeadersHeight = 24;
            this.grdDevice.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdDevice.Columns.AddRange(new DataGridViewColumn[] { this.Column1, this.colMsg1, this.colMsg3, this.colMsg4, this.colMsg5, this.selectedColumn });
            this.grdDevice.Cursor = Cursors.Arrow;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 9f);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(179, 215, 243);
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.grdDevice.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdDevice.Dock = DockStyle.Fill;
            this.grdDevice.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.grdDevice.GridColor = Color.Black;
            this.grdDevice.Location = new Point(0, 31);
            this.grdDevice.MultiSelect = false;
            this.grdDevice.Name = "grdDevice";
            this.grdDevice.RowHeadersVisible = false;
            this.grdDevice.RowTemplate.Height = 18;
            this.grdDevice.ScrollBars = ScrollBars.Vertical;
            this.grdDevice.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdDevice.ShowCellErrors = false;
            this.grdDevice.ShowCellToolTips = false;
            this.grdDevice.ShowEditingIcon = false;
            this.grdDevice.ShowRowErrors = false;
            this.grdDevice.Size = new Size(607, 309);
            this.grdDevice.TabIndex = 2;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            // 
            // colMsg1
            // 
            this.colMsg1.HeaderText = "";
            this.colMsg1.Name = "colMsg1";
            this.colMsg1.Visible = false;
            this.colMsg1.Width = 30;
            // 
            // colMsg3
            // 
            this.colMsg3.ActiveLinkColor = Color.FromArgb(0, 0, 50);
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.colMsg3.DefaultCellStyle = dataGridViewCellStyle3;
            this.colMsg3.HeaderText = "From";
            this.colMsg3.LinkBehavior = LinkBehavior.HoverUnderline;
            this.colMsg3.LinkColor = Color.FromArgb(0, 0, 50);
            this.colMsg3.Name = "colMsg3";
            this.colMsg3.ReadOnly = true;
            this.colMsg3.TrackVisitedState = false;
            this.colMsg3.Visible = false;
            this.colMsg3.VisitedLinkColor = Color.FromArgb(0, 0, 50);
            this.colMsg3.Width = 90;
            // 
            // colMsg4
            // 
            this.colMsg4.ActiveLinkColor = Color.FromArgb(0, 0, 50);
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.colMsg4.DefaultCellStyle = dataGridViewCellStyle4;
            this.colMsg4.HeaderText = "Message";
            this.colMsg4.LinkBehavior = LinkBehavior.HoverUnderline;
            this.colMsg4.LinkColor = Color.FromArgb(0, 0, 50);
            this.colMsg4.MinimumWidth = 60;
            this.colMsg4.Name = "colMsg4";
            this.colMsg4.TrackVisitedState = false;
            this.colMsg4.Visible = false;
            this.colMsg4.VisitedLinkColor = Color.FromArgb(0, 0, 50);
            this.colMsg4.Width = 415;
            // 
            // colMsg5
            // 
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.colMsg5.DefaultCellStyle = dataGridViewCellStyle5;
            this.colMsg5.HeaderText = "Time";
            this.colMsg5.Name = "colMsg5";
            this.colMsg5.Resizable = DataGridViewTriState.True;
            this.colMsg5.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colMsg5.Visible = false;
            this.colMsg5.Width = 70;
            // 
            // selectedColumn
            // 
            this.selectedColumn.HeaderText = "Selected";
            this.selectedColumn.Name = "selectedColumn";
            this.selectedColumn.Visible = false;
            // 
            // Navigation
            // 
            this.Navigation.AutoSize = false;
            this.Navigation.Dock = DockStyle.Bottom;
            this.Navigation.GripStyle = ToolStripGripStyle.Hidden;
            this.Navigation.Items.AddRange(new ToolStripItem[] { this.NavRight, this.Nav2, this.NavPage, this.NavLabel, this.Nav1, this.NavLeft });
            this.Navigation.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.Navigation.Location = new Point(0, 340);
            this.Navigation.Name = "Navigation";
            this.Navigation.Padding = new Padding(0);
            this.Navigation.Size = new Size(607, 25);
            this.Navigation.Stretch = true;
            this.Navigation.TabIndex = 4;
            // 
            // NavRight
            // 
            this.NavRight.Alignment = ToolStripItemAlignment.Right;
            this.NavRight.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.NavRight.Image = (Image)resources.GetObject("NavRight.Image");
            this.NavRight.ImageTransparentColor = Color.Magenta;
            this.NavRight.Name = "NavRight";
            this.NavRight.Size = new Size(23, 22);
            this.NavRight.ToolTipText = "Page right";
            // 
            // Nav2
            // 
            this.Nav2.Alignment = ToolStripItemAlignment.Right;
            this.Nav2.Name = "Nav2";
            this.Nav2.Size = new Size(6, 25);
            // 
            // NavPage
            // 
            this.NavPage.Alignment = ToolStripItemAlignment.Right;
            this.NavPage.Name = "NavPage";
            this.NavPage.Size = new Size(46, 25);
            this.NavPage.Text = "1";
            this.NavPage.TextBoxTextAlign = HorizontalAlignment.Right;
            // 
            // NavLabel
            // 
            this.NavLabel.Alignment = ToolStripItemAlignment.Right;
            this.NavLabel.Name = "NavLabel";
            this.NavLabel.Size = new Size(33, 22);
            this.NavLabel.Text = "Page";
            // 
            // Nav1
            // 
            this.Nav1.Alignment = ToolStripItemAlignment.Right;
            this.Nav1.Name = "Nav1";
            this.Nav1.Size = new Size(6, 25);
            // 
            // NavLeft
            // 
            this.NavLeft.Alignment = ToolStripItemAlignment.Right;
            this.NavLeft.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.NavLeft.Image = (Image)resources.GetObject("NavLeft.Image");
            this.NavLeft.ImageTransparentColor = Color.Magenta;
            this.NavLeft.Name = "NavLeft";
            this.NavLeft.Size = new Size(23, 22);
            this.NavLeft.ToolTipText = "Page left";
            // 
            // Toolbar
            // 
            this.Toolbar.AutoSize = false;
            this.Toolbar.BackColor = Color.White;
            this.Toolbar.GripStyle = ToolStripGripStyle.Hidden;
            this.Toolbar.Items.AddRange(new ToolStripItem[] { this.tsLabel, this.tsNew, this.tsDelete, this.tsSearch, this.tsBlank, this.tsView });
            this.Toolbar.Location = new Point(0, 0);
            this.Toolbar.Name = "Toolbar";
            this.Toolbar.Size = new Size(607, 31);
            this.Toolbar.Stretch = true;
            this.Toolbar.TabIndex = 12;
            // 
            // tsLabel
            // 
            this.tsLabel.AutoSize = false;
            this.tsLabel.Name = "tsLabel";
            this.tsLabel.Size = new Size(2, 24);
            // 
            // tsNew
            // 
            this.tsNew.BackColor = Color.White;
            this.tsNew.Image = Properties.Resources.MessageHistory_NewGroupChat;
            this.tsNew.ImageAlign = ContentAlignment.MiddleLeft;
            this.tsNew.ImageTransparentColor = Color.Magenta;
            this.tsNew.Name = "tsNew";
            this.tsNew.Size = new Size(112, 28);
            this.tsNew.Text = "New group chat";
            this.tsNew.TextAlign = ContentAlignment.MiddleLeft;
            this.tsNew.ToolTipText = "New message";
            // 
            // tsDelete
            // 
            this.tsDelete.BackColor = Color.White;
            this.tsDelete.Image = Properties.Resources.Configuration_Remove;
            this.tsDelete.ImageAlign = ContentAlignment.MiddleLeft;
            this.tsDelete.ImageTransparentColor = Color.Magenta;
            this.tsDelete.Name = "tsDelete";
            this.tsDelete.Size = new Size(60, 28);
            this.tsDelete.Text = "Delete";
            this.tsDelete.TextAlign = ContentAlignment.MiddleLeft;
            this.tsDelete.ToolTipText = "Delete the selected conversation";
            // 
            // tsSearch
            // 
            this.tsSearch.AutoSize = false;
            this.tsSearch.Font = new Font("Segoe UI", 9f, FontStyle.Italic, GraphicsUnit.Point, 0);
            this.tsSearch.ForeColor = Color.LightGray;
            this.tsSearch.Name = "tsSearch";
            this.tsSearch.Size = new Size(420, 23);
            this.tsSearch.Text = "(Enter search text)";
            // 
            // tsBlank
            // 
            this.tsBlank.AutoSize = false;
            this.tsBlank.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsBlank.Name = "tsBlank";
            this.tsBlank.Size = new Size(0, 24);
            this.tsBlank.Visible = false;
            // 
            // tsView
            // 
            this.tsView.Alignment = ToolStripItemAlignment.Right;
            this.tsView.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsView.DropDownItems.AddRange(new ToolStripItem[] { this.ViewToolStripMenuItem, this.ShowToolStripMenuItem });
            this.tsView.Image = (Image)resources.GetObject("tsView.Image");
            this.tsView.ImageTransparentColor = Color.Magenta;
            this.tsView.Name = "tsView";
            this.tsView.Size = new Size(29, 28);
            this.tsView.Visible = false;
            // 
            // ViewToolStripMenuItem
            // 
            this.ViewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.tsThreads, this.tsMessages });
            this.ViewToolStripMenuItem.Name = "ViewToolStripMenuItem";
            this.ViewToolStripMenuItem.Size = new Size(103, 22);
            this.ViewToolStripMenuItem.Text = "&View";
            // 
            // tsThreads
            // 
            this.tsThreads.Checked = true;
            this.tsThreads.CheckOnClick = true;
            this.tsThreads.CheckState = CheckState.Checked;
            this.tsThreads.Name = "tsThreads";
            this.tsThreads.Size = new Size(125, 22);
            this.tsThreads.Text = "&Threads";
            // 
            // tsMessages
            // 
            this.tsMessages.CheckOnClick = true;
            this.tsMessages.Name = "tsMessages";
            this.tsMessages.Size = new Size(125, 22);
            this.tsMessages.Text = "&Messages";
            // 
            // ShowToolStripMenuItem
            // 
            this.ShowToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.tsShowFirst, this.tsShowLast });
            this.ShowToolStripMenuItem.Name = "ShowToolStripMenuItem";
            this.ShowToolStripMenuItem.Size = new Size(103, 22);
            this.ShowToolStripMenuItem.Text = "&Show";
            // 
            // tsShowFirst
            // 
            this.tsShowFirst.CheckOnClick = true;
            this.tsShowFirst.Name = "tsShowFirst";
            this.tsShowFirst.Size = new Size(145, 22);
            this.tsShowFirst.Text = "&First message";
            // 
            // tsShowLast
            // 
            this.tsShowLast.Checked = true;
            this.tsShowLast.CheckOnClick = true;
            this.tsShowLast.CheckState = CheckState.Checked;
            this.tsShowLast.Name = "tsShowLast";
            this.tsShowLast.Size = new Size(145, 22);
            this.tsShowLast.Text = "&Last message";
            // 
            // FdgToolStripMenuItem
            // 
            this.FdgToolStripMenuItem.Name = "FdgToolStripMenuItem";
            this.FdgToolStripMenuItem.Size = new Size(32, 19);
            // 
            // DddToolStripMenuItem
            // 
            this.DddToolStripMenuItem.Name = "DddToolStripMenuItem";
            this.DddToolStripMenuItem.Size = new Size(32, 19);
            // 
            // AToolStripMenuItem
            // 
            this.AToolStripMenuItem.Name = "AToolStripMenuItem";
            this.AToolStripMenuItem.Size = new Size(32, 19);
            // 
            // BToolStripMenuItem
            // 
            this.BToolStripMenuItem.Name = "BToolStripMenuItem";
            this.BToolStripMenuItem.Size = new Size(32, 19);
            // 
            // msgHistoryEditColumn1
            // 
            this.msgHistoryEditColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.msgHistoryEditColumn1.HeaderText = "";
            this.msgHistoryEditColumn1.Name = "msgHistoryEditColumn1";
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewTextBoxColumn1.HeaderText = "Time";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Resizable = DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn1.Visible = false;
            this.dataGridViewTextBoxColumn1.Width = 70;
            // 
            // MessageHistory3
            // 
            this.AutoScaleDimensions = new SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grdDevice);
            this.Controls.Add(this.Toolbar);
            this.Controls.Add(this.Navigation);
            this.Font = new Font("Segoe UI", 9f);
            this.Name = "MessageHistory3";
            this.RightToLeft = RightToLeft.No;
            this.Size = new Size(607, 365);
            this.Load += new EventHandler(this.MessageHistory3_Load);
            ((ISupportInitialize)this.grdDevice).EndInit();
            this.Navigation.ResumeLayout(false);
            this.Navigation.PerformLayout();
            this.Toolbar.ResumeLayout(false);
            this.Toolbar.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
