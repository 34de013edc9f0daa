/*
 * Runs a modal peer picker: the user searches by text and peer type, the results fill a grid, and
 * the rows whose checkbox is ticked come back as an "Entities" packet. AttemptSelect sets up the
 * OK button for chat or plain mode, fills the type combo through Init, refuses to open when the
 * session is disconnected, then shows the dialog. Showing the dialog fires Load, which sets
 * FirstPartyOnly before any search can run. Search_Click fills the rows and then fetches live
 * entity lists. Update events from those lists find rows by DeviceId and refresh each row's state
 * text and presence icon.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.MyServices;
using UCClient;

namespace UCClientUI
{
    partial class frmSelectPeers3 : Form
    {

        /// <summary>
        /// Every peer query, capability lookup and peer-type list goes through this object, which
        /// starts out as UCClientUi.devCommon.
        /// </summary>
        public UCClient.Interfaces.IDevicePeers Device = UCClientUi.devCommon;
        private dbPacket m_Filter;
        private bool m_Multiple;
        /// <summary>
        /// Set in Load from the device's FirstParty capability. When true, Search_Click skips the
        /// USER entity query.
        /// </summary>
        private bool FirstPartyOnly;
        /// <summary>
        /// Combo index of the type whose translated name uppercases to USER, or -1 if there is
        /// none. AttemptSelect uses it in chat mode to lock the combo to that type.
        /// </summary>
        private int ComboUserIndex = -1;
        /// <summary>
        /// Backing fields for m_Devices2 and m_Devices. Assign through those properties so the
        /// event handlers move with the value.
        /// </summary>
        private Entities withEvents_m_Devices2;
        private Entities withEvents_m_Devices;

        public frmSelectPeers3()
        {
            Load += frmSelectPeers3_Load;
            InitializeComponent();
            Cancel.Click += Cancel_Click;
            btnOK.Click += OK_Click;
            Search.Click += Search_Click;
            grdPeerResults.CellDoubleClick += Grid_CellDoubleClick;
        }

        private void Search_Click(object sender, EventArgs e)
        {
            // Both ShortName and Name go under Condition.Or with the Like operator, so a peer
            // matches if either field matches the typed text.
            dbPacket p = new dbPacket("Filter");
            p.set_Value("Condition.Or\\ShortName", true, txtName.Text);
            p.get_SubPacket("Condition.Or\\ShortName").set_Attribute("Operator", null, "Like");
            p.set_Value("Condition.Or\\Name", true, txtName.Text);
            p.get_SubPacket("Condition.Or\\Name").set_Attribute("Operator", null, "Like");
            // The type restriction comes from the selected packet's ShortName. With nothing
            // selected, the query is not limited by type.
            if (cmbType.SelectedItem != null)
                p.set_Value("PeerType", null, ((dbPacket)cmbType.SelectedItem).get_Value("ShortName"));


            // Results are sorted by Name, and the grid is cleared, so each search replaces the
            // previous rows instead of adding to them.
            var PeerList = Device.GetPeers(p);
            PeerList.Sort("Name", true);
            grdPeerResults.Rows.Clear();
            foreach (var Peer in PeerList.SubPackets)
            {
                Bitmap img;
                // A peer with a photo value gets a cached 32x32 image. Otherwise a 32-pixel
                // thumbnail is made from its name.
                if (Convert.ToString(Peer.get_Value("photo")) != "")
                    img = ContactImageCache.Instance.GetImage(new Size(32, 32), Convert.ToString(Peer.get_Value("photo")));
                else
                    img = (Bitmap)Pictures.GetBasicThumbnail(Convert.ToString(Peer.get_Value("Name")), 32);
                // Values fill the columns by position. Index 7 holds State, and index 3 holds the
                // picture; these are the cells Devices_Updated later rewrites, so reordering the
                // designer columns changes what gets updated.
                int idx = grdPeerResults.Rows.Add(null, "", img, img, Peer.get_Value("CurrentTel"), Peer.get_Value("Name"), "", Convert.ToString(Peer.get_Value("State")), "", "", "", "", "", "", "", "", "", "", "", "", "", "", Convert.ToString(Peer.get_Value("State")), "");
                grdPeerResults.Rows[idx].Cells[7].Tag = Convert.ToString(Peer.get_Value("State"));
                // DeviceId is the last part of ID when ID splits on ':' into two or three parts,
                // otherwise the whole ID. So "a:42" and "a:b:42" both give "42", "42" stays "42",
                // and "a:b:c:d" stays unchanged.
                switch (Convert.ToString(Peer.get_Value("ID")).Split(':').Length)
                {
                    case 2:
                        {
                            Peer.set_Value("DeviceId", null, Convert.ToString(Peer.get_Value("ID")).Split(':')[1]);
                            break;
                        }
                    case 3:
                        {
                            Peer.set_Value("DeviceId", null, Convert.ToString(Peer.get_Value("ID")).Split(':')[2]);
                            break;
                        }

                    default:
                        {
                            Peer.set_Value("DeviceId", null, Peer.get_Value("ID"));
                            break;
                        }
                }

                // The row's Tag holds the peer packet, now carrying DeviceId. AttemptSelect
                // returns this packet for ticked rows, and Devices_Updated matches rows by it.
                grdPeerResults.Rows[idx].Tag = Peer;
            }
            // After the rows are filled, live entity lists are requested so that later state
            // changes reach the grid. The extra hide field passes sObjectType, so its name is
            // "sp_DEVICE_Hide" with the value "''".
            dbFilter fltCondition = new dbFilter("Filter");
            string sObjectType = "DEVICE";
            dbFields Fields = new dbFields("Id,ShortName,Name,Department,State,Availability,UserState,AgentState,DirectionState,ContactState,DndState,ForwardState,MessageState,DDI,CurrentTel,Location,AbsenceText,Hide,Privacy,Email");
            string sSelectType = "";
            // The USER query uses the still-empty condition. The DEVICE query below reuses the
            // same filter object after ClassType has been added.
            if (!FirstPartyOnly)
            {
                Fields.Add("sp_" + sObjectType + "_Hide", "''");
                sSelectType = "USER";
                m_Devices = UCClientUi.gSession.dbGetEntities(sSelectType, fltCondition, Fields, true);
            }

            // set_Value followed by three Add calls leaves four ClassType entries: DE, DA, DV and
            // DP.
            fltCondition.set_Value("ClassType", null, "DE");
            fltCondition.Add("ClassType", "DA");
            fltCondition.Add("ClassType", "DV");
            fltCondition.Add("ClassType", "DP");
            Fields.Add("sp_" + sObjectType + "_Hide", "''");
            sSelectType = "DEVICE";
            m_Devices2 = UCClientUi.gSession.dbGetEntities(sSelectType, fltCondition, Fields, true);
        }

        /// <summary>
        /// The setter detaches the three handlers from the old list before attaching them to the
        /// new one. Without this, replacing the list on each search would leave the earlier list's
        /// events reaching this form.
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
        /// Same event wiring as m_Devices2. Both lists feed the same three handlers.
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
        /// Additions and removals do not touch the grid; rows change only on a new search.
        /// </summary>
        private void Devices_Added(string sEntityId, dbPacket EntityOrPeer)
        {
        }

        private void Devices_Removed(string sEntityId)
        {
        }


        /// <summary>
        /// Entity events may arrive off the UI thread. BeginInvoke re-posts the call to the form's
        /// thread without waiting, and this call returns at once.
        /// </summary>
        private void Devices_Updated(string sEntityId, dbPacket EntityOrPeer, string sChanges)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UCClientUi.Delegate_ListUpdated(Devices_Updated), sEntityId, EntityOrPeer, sChanges);
                return;
            }
            foreach (DataGridViewRow Row in grdPeerResults.Rows)
            {
                if (Row.Tag != null)
                {
                    string rowId = Convert.ToString(((dbPacket)Row.Tag).get_Value("DeviceId"));
                    if (rowId != "")
                    {
                        // rowId is checked for non-empty first, and a row is updated only for
                        // the entity whose id is its DeviceId, so a row whose DeviceId is "12" is
                        // not updated for "123".
                        if (rowId == sEntityId)
                        {
                            // The state goes into both the cell value and its Tag, keeping them
                            // the same as Search_Click set them.
                            Row.Cells[7].Value = Convert.ToString(EntityOrPeer.get_Value("State"));
                            Row.Cells[7].Tag = Convert.ToString(EntityOrPeer.get_Value("State"));
                            // The icon is built from ViewType, State, ForwardState, DndState and
                            // OpenUser, with two empty arguments. It replaces the picture in cell
                            // 3, and invalidating the row makes it repaint.
                            Bitmap imgPresenceIcon = UCClientUi.PeerPicture(Convert.ToString(EntityOrPeer.get_Value("ViewType")), Convert.ToString(EntityOrPeer.get_Value("State")), "", "", Convert.ToString(EntityOrPeer.get_Value("ForwardState")), Convert.ToString(EntityOrPeer.get_Value("DndState")), Convert.ToString(EntityOrPeer.get_Value("OpenUser")));
                            Row.Cells[3].Value = imgPresenceIcon;
                            grdPeerResults.InvalidateRow(Row.Index);
                        }
                    }
                }
            }
        }

        private void InitaliseGrid(DataGridView aGrid)
        {
            // For some reason doesn't work in designer, so it is moved here.
            aGrid.RowHeadersVisible = false;
            aGrid.ColumnHeadersVisible = false;
            aGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            aGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            aGrid.AllowUserToResizeRows = false;
            aGrid.AllowUserToResizeColumns = false;
            aGrid.AllowUserToAddRows = false;
            aGrid.MultiSelect = false;
            aGrid.BackgroundColor = Color.White;
            aGrid.ScrollBars = ScrollBars.Vertical;
            aGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // A row height of 40 leaves room for the 32-pixel images added by Search_Click.
            aGrid.RowTemplate.Height = 40;
            aGrid.CellBorderStyle = DataGridViewCellBorderStyle.None;
            // DoubleBuffered is not public on DataGridView, so reflection sets it to cut flicker
            // while rows repaint.
            typeof(DataGridView).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty, null, aGrid, new object[] { true });
        }

        /// <summary>
        /// Called by AttemptSelect before ShowDialog. It builds the type combo from the device's
        /// PeerTypes property.
        /// </summary>
        private void Init()
        {
            InitaliseGrid(grdPeerResults);

            dbPacket PeerTypes = null;
            dbPacket Type = new dbPacket("PeerType");
            // When the NoUsers branding text is true (default "0"), the "All" entry is left out
            // and USER types are skipped.
            bool UsersOnly = Common.IsTrue(libBranding.GetBrandingText("NoUsers", "0"));
            Search.Image = libBranding.GetBrandingImage("Search16");
            UCClientUi.Translate(this);

            // The "All" entry is a packet with only a translated Name.
            Type.set_Value("Name", null, UCClientUi.QT("All"));
            cmbType.Items.Clear();
            PeerTypes = (dbPacket)Device.GetProperty("PeerTypes");
            Tag = null;
            if (UsersOnly == false)
                cmbType.Items.Add(Type);
            // With no PeerTypes the method returns before SelectedIndex is set. The combo then has
            // no selection, and searches do not filter by type.
            if (PeerTypes == null)
                return;
            foreach (var PeerType in PeerTypes.SubPackets)
            {

                // This test uses the raw name, while the ComboUserIndex test below uses the
                // translated name. ComboUserIndex is therefore set only if the translation still
                // uppercases to USER.
                if (UsersOnly && Strings.UCase(PeerType.get_Value("Name").ToString()) == "USER")
                    continue;

                PeerType.set_Value("Name", null, UCClientUi.QT(Convert.ToString(PeerType.get_Value("Name"))));
                PeerType.ToStringName = "Name";
                int i = cmbType.Items.Add(PeerType);
                if (Strings.UCase(PeerType.get_Value("Name").ToString()) == "USER")
                    ComboUserIndex = i;
            }
            // Index 0 is "All", or the first listed type when NoUsers removed it.
            cmbType.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns FAILURE/UNDERLYING without showing the dialog, FAILURE/ABORTED on cancel, or
        /// SUCCESS with the ticked peers under "Entities". When ChatUser is true, the result also
        /// carries Admin. The Filter and bAllowMultiple arguments are stored in fields.
        /// </summary>
        public dbResult AttemptSelect(string Caption, string sPeerType, dbFilter Filter, bool bAllowMultiple, bool ChatUser = false)
        {
            Text = Caption;

            // In chat mode the OK button shows an image on its right. OK_Click treats clicks on
            // that image as a request for the add-type menu.
            if (ChatUser)
            {
                btnOK.ContextMenuStrip = cMnuAddType;
                btnOK.Image = Properties.Resources.PanelOpen;
                btnOK.ImageAlign = ContentAlignment.MiddleRight;
                btnOK.TextAlign = ContentAlignment.MiddleRight;
            }
            else
            {
                btnOK.TextAlign = ContentAlignment.MiddleCenter;
                btnOK.ContextMenuStrip = null;
                btnOK.Image = null;
            }
            m_Filter = Filter;
            m_Multiple = bAllowMultiple;
            if (m_Filter == null)
                m_Filter = new dbFilter("Filter");
            m_Filter.set_Value("PeerType", null, sPeerType);
            Init();
            // This runs after Init, so ComboUserIndex reflects the combo just built.
            if (ChatUser && ComboUserIndex != -1)
            {
                cmbType.SelectedItem = cmbType.Items[ComboUserIndex];
                cmbType.Enabled = false;
            }

            // A missing Capabilities packet counts as empty. The dialog is refused only when
            // FirstParty is false and a session exists that is not connected; a null session lets
            // it open.
            if (Common.IsFalse(Convert.ToString(((dbPacket)Device.GetProperty("Capabilities") ?? new dbPacket()).get_Value("FirstParty"))) && UCClientUi.gSession != null && UCClientUi.gSession.Connected == false)
            {
                return new dbResult("FAILURE", "UNDERLYING");
            }

            // ShowDialog fires Load, which sets FirstPartyOnly before the user can search.
            if (ShowDialog() == DialogResult.OK)
            {
                dbPacket Packet = new dbPacket();
                dbPacket Peers = Packet.get_SubPacket("Entities", true);
                foreach (DataGridViewRow r in grdPeerResults.Rows)
                {
                    // Only ticked rows are returned. A checkbox never touched holds null, which
                    // Convert.ToBoolean turns into false. A row that is only highlighted or
                    // double-clicked is not included.
                    if (Convert.ToBoolean(r.Cells[0].Value))
                        Peers.Append((dbPacket)r.Tag);
                }

                if (ChatUser)
                    Packet.set_Value("Admin", null, AdminChat);

                return new dbResult("SUCCESS", Packet);
            }
            // Cancel, Escape or closing the window all end here.
            return new dbResult("FAILURE", "ABORTED");
        }

        private void OK_Click(object sender, EventArgs e)
        {
            // The screen mouse position is converted to button coordinates. With an 87-pixel
            // button and a 16-pixel image, any X of 71 or more opens the menu. Only the horizontal
            // position is checked.
            Point relativeMousePos = btnOK.PointToClient(new Point(MousePosition.X, MousePosition.Y));
            //check if the mouse is on the chat Image
            if (btnOK.Image != null && relativeMousePos.X >= btnOK.Width - btnOK.Image.Width)
            {
                ShowMenuUnderControl();
            }
            else
            {
                AddStandardUser();
            }
            return;
        }

        public void ShowMenuUnderControl()
        {
            // The menu opens at the button's lower-left corner.
            cMnuAddType.Show(this, new Point(btnOK.Left, btnOK.Top + btnOK.Height), ToolStripDropDownDirection.BelowRight);
            return;
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row, so double-clicks there are ignored.
            if (e.RowIndex < 0)
                return;
            OK_Click(null, null);
        }

        private void frmSelectPeers3_Load(object sender, EventArgs e)
        {
            // A missing capability packet is treated as empty, so FirstPartyOnly then depends on
            // what IsTrue returns for the empty packet's FirstParty value.
            dbPacket Capabilities = (dbPacket)Device.GetProperty("Capabilities");
            if ((Capabilities == null))
                Capabilities = new dbPacket();
            FirstPartyOnly = Common.IsTrue(Convert.ToString(Capabilities.get_Value("FirstParty")));
        }

        /// <summary>
        /// Stays false unless the administrator menu item was chosen. AttemptSelect copies it into
        /// the result only in chat mode.
        /// </summary>
        private bool AdminChat = false;

        private void addAsStandardUserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddStandardUser();
        }

        private void addAsAdministratorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Set before closing so that AttemptSelect, which reads it after ShowDialog returns,
            // sees true.
            AdminChat = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void AddStandardUser()
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The cell is focused and put into edit only when its row is fully on screen. Failures
        /// from BeginEdit, and InvalidOperationException from the whole attempt, are swallowed.
        /// </summary>
        private void EnterGridItem(int RowIndex, int ColumnIndex)
        {
            try
            {
                if (ColumnIndex > -1 && RowIndex > -1)
                {
                    bool SetCellFocus = false;

                    if (grdPeerResults.Rows[RowIndex].Displayed)
                    {
                        if (UserControlCommon.RowFullyDisplayed(grdPeerResults, RowIndex))
                        {
                            SetCellFocus = true;
                        }
                    }

                    if (SetCellFocus)
                    {
                        MonoWinForms.Select(grdPeerResults.Rows[RowIndex].Cells[ColumnIndex]);
                        try
                        {
                            grdPeerResults.BeginEdit(true);
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
            catch (InvalidOperationException)
            {
            }
        }

        private void grdSearchResults_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void grdSearchResults_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex > -1)
                {
                    int iRow = e.RowIndex;
                }
            }
            catch
            {
            }
        }

        private void pnlBorder_Paint(object sender, PaintEventArgs e)
        {
            // Width and height are reduced by 1 so the right and bottom lines fall inside the
            // panel. The grid sits at (1,1) and is 2 pixels smaller than the panel, leaving this
            // 1-pixel frame visible.
            var borderRect = new Rectangle(0, 0, pnlBorder.Width - 1, pnlBorder.Height - 1);
            e.Graphics.DrawRectangle(new Pen(StyleProvider.BorderColorFocused, 1), borderRect);
        }

        private void grdPeerResults_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Column 0 is the checkbox column. It is drawn on white with a line just above and
            // just below its bounds, then its content. Setting Handled stops the default painting.
            if (e.ColumnIndex == 0)
            {
                e.Graphics.FillRectangle(Brushes.White, e.CellBounds);
                e.Graphics.DrawLine(new Pen(StyleProvider.RowBottomBorderColor, 1), new Point(e.CellBounds.Left, e.CellBounds.Top - 1), new Point(e.CellBounds.Width, e.CellBounds.Top - 1));
                e.Graphics.DrawLine(new Pen(StyleProvider.RowBottomBorderColor, 1), new Point(e.CellBounds.Left, e.CellBounds.Height + e.CellBounds.Top - 1), new Point(e.CellBounds.Width, e.CellBounds.Height + e.CellBounds.Top - 1));
                e.PaintContent(e.CellBounds);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Mouse handlers are attached on each activation and detached in Leave. The cell under the
        /// cursor is hit-tested in grid coordinates and handed to EnterGridItem.
        /// </summary>
        private void frmSelectPeers3_Activated(object sender, EventArgs e)
        {
            grdPeerResults.CellMouseEnter += grdSearchResults_CellMouseEnter;
            grdPeerResults.CellMouseLeave += grdSearchResults_CellMouseLeave;

            var CursorLocation = grdPeerResults.PointToClient(Cursor.Position);
            var mouseLocation = grdPeerResults.HitTest(CursorLocation.X, CursorLocation.Y);

            if (mouseLocation.RowIndex != -1)
                EnterGridItem(mouseLocation.RowIndex, mouseLocation.ColumnIndex);
        }

        private void frmSelectPeers3_Leave(object sender, EventArgs e)
        {
            // Pending edits are committed only when the mouse is outside the form's client area.
            // The mouse handlers are removed either way.
            if (!ClientRectangle.Contains(PointToClient(MousePosition)))
            {
                grdPeerResults.EndEdit();
            }

            grdPeerResults.CellMouseEnter -= grdSearchResults_CellMouseEnter;
            grdPeerResults.CellMouseLeave -= grdSearchResults_CellMouseLeave;
        }
    }
}
