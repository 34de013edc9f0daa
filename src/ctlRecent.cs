/*
 * Lists the presence entries for the numbers that most recently exchanged calls with a contact's
 * telephone number, and can show the legs of one call in a grid below that list. Search and
 * ShowRoute run their history queries on the thread pool. They hand each dbResult back to the UI
 * thread with BeginInvoke, where Search_Result fills PresenceView1 with items copied from a master
 * view and ShowRoute_Result resizes the bottom panel. m_Last and m_LastCallId hold the last
 * request. Clear empties both, and each result handler drops its result when its value is empty.
 * Initialize sets up the list with a device and then calls Clear.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using UCClient;
using UCClient.Interfaces;

namespace UCClientUI
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class ctlRecent : UserControl
    {
        #region Fields, Events, Constructor

        public ctlRecent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These delegates let BeginInvoke run the result handlers on the control's UI thread,
        /// because the thread-pool callbacks must not touch controls directly.
        /// </summary>
        public delegate void Delegate_Search_Result(dbResult res);
        public delegate void Delegate_ShowRoute_Result(dbResult res, DateTime dStart);

        /// <summary>
        /// Holds the department of the local packet from the last Search, and Search_Result copies
        /// master-view items of that department after the recent ones.
        /// </summary>
        private string m_Dept = "";
        /// <summary>
        /// Holds the last searched number. Search skips a repeat of it, and an empty value tells
        /// Search_Result that Clear ran in the meantime.
        /// </summary>
        private string m_Last = "";
        /// <summary>
        /// Starts as "x" so that an empty call id passed before any Clear still differs from it,
        /// which lets ShowRoute hide the route panel.
        /// </summary>
        private string m_LastCallId = "x";
        private PresenceView2 withEvents_m_MasterView;

        internal Label lRoute;
        internal DataGridView Grid;
        internal DataGridViewImageColumn colPicture;
        internal DataGridViewTextBoxColumn colStart;
        internal DataGridViewTextBoxColumn colTo;
        internal DataGridViewTextBoxColumn Column1;
        internal DataGridViewTextBoxColumn colDuration;
        internal PresenceView2 PresenceView1;

        /// <summary>
        /// The setter detaches ItemChanged from the old master before attaching it to the new one,
        /// so repeated Search calls with the same view never stack handlers.
        /// </summary>
        public PresenceView2 m_MasterView
        {
            get { return withEvents_m_MasterView; }
            set
            {
                if (withEvents_m_MasterView != null)
                {
                    withEvents_m_MasterView.ItemChanged -= m_MasterView_ItemChanged;
                }

                withEvents_m_MasterView = value;
                if (withEvents_m_MasterView != null)
                {
                    withEvents_m_MasterView.ItemChanged += m_MasterView_ItemChanged;
                }
            }
        }

        /// <summary>
        /// When false, Search runs no query and feeds Search_Result a failure result instead.
        /// </summary>
        public bool ShowHistory = true;

        #endregion

        /// <summary>
        /// Puts the route label and grid at the bottom, both hidden, above a presence list that
        /// fills the rest. ShowRoute_Result adds grid rows by position in this column order:
        /// picture, start offset, tel, direction, duration. That is why Cells[2] means the tel
        /// column.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            DataGridViewCellStyle styleAlternating = new DataGridViewCellStyle();
            DataGridViewCellStyle styleStart = new DataGridViewCellStyle();
            lRoute = new Label();
            Grid = new DataGridView();
            colPicture = new DataGridViewImageColumn();
            colStart = new DataGridViewTextBoxColumn();
            colTo = new DataGridViewTextBoxColumn();
            Column1 = new DataGridViewTextBoxColumn();
            colDuration = new DataGridViewTextBoxColumn();
            PresenceView1 = new PresenceView2();
            ((System.ComponentModel.ISupportInitialize)Grid).BeginInit();
            SuspendLayout();
            //
            // lRoute
            //
            lRoute.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lRoute.BackColor = SystemColors.Window;
            lRoute.Location = new Point(-2, 211);
            lRoute.Name = "lRoute";
            lRoute.Size = new Size(328, 15);
            lRoute.TabIndex = 17;
            lRoute.Visible = false;
            //
            // Grid
            //
            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;
            Grid.AllowUserToOrderColumns = true;
            Grid.AllowUserToResizeRows = false;
            styleAlternating.BackColor = Color.FromArgb(242, 250, 255);
            Grid.AlternatingRowsDefaultCellStyle = styleAlternating;
            Grid.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Grid.BackgroundColor = Color.White;
            Grid.BackgroundImageLayout = ImageLayout.None;
            Grid.BorderStyle = BorderStyle.Fixed3D;
            Grid.CellBorderStyle = DataGridViewCellBorderStyle.None;
            Grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            Grid.ColumnHeadersHeight = 25;
            Grid.Columns.AddRange(new DataGridViewColumn[] { colPicture, colStart, colTo, Column1, colDuration });
            Grid.EditMode = DataGridViewEditMode.EditProgrammatically;
            Grid.Location = new Point(-2, 228);
            Grid.MultiSelect = false;
            Grid.Name = "Grid";
            Grid.ReadOnly = true;
            Grid.RowHeadersVisible = false;
            Grid.ScrollBars = ScrollBars.Vertical;
            Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Grid.ShowCellErrors = false;
            Grid.ShowRowErrors = false;
            Grid.Size = new Size(330, 103);
            Grid.StandardTab = true;
            Grid.TabIndex = 16;
            //
            // colPicture
            //
            colPicture.DataPropertyName = "Picture";
            colPicture.HeaderText = "";
            colPicture.Name = "colPicture";
            colPicture.ReadOnly = true;
            colPicture.Width = 24;
            //
            // colStart
            //
            colStart.DataPropertyName = "Start";
            styleStart.Alignment = DataGridViewContentAlignment.MiddleLeft;
            colStart.DefaultCellStyle = styleStart;
            colStart.HeaderText = "Start";
            colStart.Name = "colStart";
            colStart.ReadOnly = true;
            colStart.SortMode = DataGridViewColumnSortMode.Programmatic;
            colStart.Width = 60;
            //
            // colTo
            //
            colTo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colTo.DataPropertyName = "Extension";
            colTo.HeaderText = "Tel";
            colTo.MinimumWidth = 90;
            colTo.Name = "colTo";
            colTo.ReadOnly = true;
            colTo.SortMode = DataGridViewColumnSortMode.Programmatic;
            //
            // Column1
            //
            Column1.DataPropertyName = "Direction";
            Column1.HeaderText = "Direction";
            Column1.Name = "Column1";
            Column1.ReadOnly = true;
            Column1.Width = 60;
            //
            // colDuration
            //
            colDuration.DataPropertyName = "DurationTotal";
            colDuration.HeaderText = "Duration";
            colDuration.Name = "colDuration";
            colDuration.ReadOnly = true;
            colDuration.SortMode = DataGridViewColumnSortMode.Programmatic;
            colDuration.Width = 60;
            //
            // PresenceView1
            //
            PresenceView1.AllowDrop = true;
            PresenceView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            PresenceView1.BorderStyle = BorderStyle.None;
            PresenceView1.Location = new Point(-2, -1);
            PresenceView1.ListView.MultiSelect = false;
            PresenceView1.Name = "PresenceView1";
            PresenceView1.Size = new Size(329, 210);
            PresenceView1.TabIndex = 15;
            PresenceView1.ListView.TileSize = new Size(140, 38);
            PresenceView1.TileWidth = 140;
            PresenceView1.ListView.UseCompatibleStateImageBehavior = false;
            //
            // ctlRecent
            //
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            Controls.Add(lRoute);
            Controls.Add(Grid);
            Controls.Add(PresenceView1);
            Font = new Font("Segoe UI", 9f);
            Name = "ctlRecent";
            Size = new Size(327, 331);
            ((System.ComponentModel.ISupportInitialize)Grid).EndInit();
            ResumeLayout(false);
        }

        public void Initialize(IDevice _Device)
        {
            PresenceView1.ToolbarVisible = false;
            PresenceView1.ShowDuration = 0;
            PresenceView1.Initialize(_Device, "CUSTOM", null, "OPERATOR");
            PresenceView1.ShowActions = true;
            // Starts with the grid and label hidden and the list at full height.
            Clear();
        }

        public void Clear()
        {
            PresenceView1.ListView.Items.Clear();
            Grid.Visible = false;
            lRoute.Visible = false;
            PresenceView1.Height = Height;
            // Emptying both values makes any history result still in flight discard itself on
            // arrival.
            m_LastCallId = "";
            m_Last = "";
        }

        public void Translate()
        {
            PresenceView1.Translate();
        }

        public PresenceView2 PresenceView
        {
            get { return PresenceView1; }
        }

        public void Search(dbPacket xContact, dbPacket xLocal, PresenceView2 MasterView)
        {
            string sTel;

            if (xContact == null || xContact.Valid() == false)
            {
                Clear();
                return;
            }

            // The master view is set before the duplicate check, so changing views alone still
            // takes effect even when the number repeats.
            m_MasterView = MasterView;

            sTel = Convert.ToString(xContact.get_Value("Tel"));
            // The same number as last time keeps the current list and sends no new query, until
            // Clear resets m_Last.
            if (sTel == m_Last)
            {
                return;
            }

            m_Last = sTel;
            if ((xLocal != null))
            {
                m_Dept = Convert.ToString(xLocal.get_Value("Department"));
            }
            else
            {
                // Without a local packet, m_Dept gets a fixed non-empty value, so the department
                // copy in Search_Result still runs with it.
                m_Dept = "@#@";
            }

            if (ShowHistory)
            {
                ThreadPool.QueueUserWorkItem(Search_Async, new object[] { sTel });
            }
            else
            {
                // BeginInvoke is used even though this is already the UI thread, so Search_Result
                // runs after Search returns, just as in the queued path.
                BeginInvoke(new Delegate_Search_Result(Search_Result), new dbResult("FAILURE", "NODATA"));
            }
        }

        public void Search_Async(object state)
        {
            string sTel = null;
            dbFilter filt = null;
            dbResult res = null;
            dbOptions opt = null;
            dbPacket packCond;

            // state is the one-element array built in Search, and its only item is the number.
            sTel = Convert.ToString(((object[])state)[0]);

            filt = new dbFilter("ClassType", "XC");
            // The Or sub-packet matches calls where the number was either the caller or the called
            // party.
            packCond = filt.get_SubPacket("Condition.Or", true);
            packCond.set_Value("CallHistory.CallerTel", null, sTel);
            packCond.set_Value("CallHistory.CalledTel", null, sTel);

            // Asks for at most 10 rows and one row per contact number.
            opt = new dbOptions("MaxRows=10");
            opt.set_Value("Unique\\ContactTel", true, "");

            res = UCClientUi.gSession.dbGet("CONNECTIONHISTORY", 
                filt, 
                new dbFields("Start,Direction,ContactTel"), 
                new dbSorts("Start", true), opt);
            BeginInvoke(new Delegate_Search_Result(Search_Result), res);
        }

        public void Search_Result(dbResult res)
        {
            dbPacket xDates = new dbPacket();
            dbPacket xConn = null;
            string sTels = "";
            string sDir = null;
            DateTime d = (new DateTime());

            foreach (dbPacket currentXConn in res.Entities)
            {
                xConn = currentXConn;
                sTels += "," + Convert.ToString(xConn.get_Value("ContactTel"));
                // Dates and direction icon names are kept in one packet under the keys "E"+tel and
                // "D"+tel, for the lookup by ShortName below.
                xDates.set_Value("E" + Convert.ToString(xConn.get_Value("ContactTel")), null, xConn.get_Value("Start"));
                switch (Convert.ToString(xConn.get_Value("Direction")))
                {
                    case "I":
                        sDir = "DirectionIn";
                        break;
                    case "O":
                        sDir = "DirectionOut";
                        break;
                    default:
                        sDir = "";
                        break;
                }

                xDates.set_Value("D" + Convert.ToString(xConn.get_Value("ContactTel")), null, sDir);
            }

            PresenceView1.ListView.Items.Clear();

            // A searched number that is empty means Clear ran since the search, so the list stays
            // empty even though the history query returned rows.
            if (Strings.Len(m_Last) == 0)
            {
                return;
            }

            // sTels starts with a comma. For example, rows with ContactTel 101 and 202 give
            // ",101,202", and Mid from position 2 passes "101,202".
            PresenceView1.CopyItems(m_MasterView, "ShortName", Strings.Mid(sTels, 2));

            foreach (ListViewItem li in PresenceView1.ListView.Items)
            {
                xConn = (dbPacket)li.Tag;
                // If an item's ShortName has no stored date, DateAndTime.Now is used as the
                // default.
                d = Convert.ToDateTime(xDates.get_Value("E" + Convert.ToString(xConn.get_Value("ShortName")), DateAndTime.Now));
                xConn.set_Value("Department", null, "(" + UCClientUi.QT("Recent", false) + ")");
                xConn.set_Value("LastSpoke", null, d.ToLocalTime());
                xConn.set_Value("SecondLine", null, Common.NiceDateTime(d.ToLocalTime(), false));
                xConn.set_Value("SecondPicture", null, xDates.get_Value("D" + Convert.ToString(xConn.get_Value("ShortName"))));
            }

            // Department colleagues are added after the recent entries. GroupAndSort then groups
            // by the "(Recent)" department label set above and orders by LastSpoke.
            if (Strings.Len(m_Dept) > 0)
            {
                PresenceView1.CopyItems(m_MasterView, "Department", m_Dept);
            }

            PresenceView1.Redraw();
            PresenceView1.GroupAndSort("Department", "LastSpoke");
        }


        /// <summary>
        /// A null packet is replaced by an empty one, so that path ends up hiding the route panel.
        /// </summary>
        public void ShowRoute(dbPacket xConn)
        {
            string sCallId;
            DateTime dStart = (new DateTime());
            string sInfo = null;

            if ((xConn == null))
            {
                xConn = new dbPacket();
            }

            // CallId falls back to the packet's own Id. A repeat of the last id returns without
            // requerying.
            sCallId = Convert.ToString(xConn.get_Value("CallId", xConn.Id));
            if (sCallId == m_LastCallId)
            {
                return;
            }

            dStart = Convert.ToDateTime(xConn.get_Value("Start"));
            // An empty id hides the panel here, yet the query is still queued. ShowRoute_Result
            // then sees the empty m_LastCallId and returns after clearing the rows.
            if (Strings.Len(sCallId) == 0)
            {
                Grid.Visible = false;
                lRoute.Visible = false;
                PresenceView1.Height = Height;
            }

            m_LastCallId = sCallId;

            sInfo = Convert.ToString(xConn.get_Value("Call\\ReasonDevice"));
            switch (Strings.UCase(Convert.ToString(xConn.get_Value("Call\\Reason"))))
            {
                case "DIRECT":
                    sInfo = "";
                    break;
                case "REDIRECT":
                    sInfo = UCClientUi.QT("Redirected from <1>", false, sInfo);
                    break;
                case "PICKUP":
                    sInfo = UCClientUi.QT("Pickup from <1>", false, sInfo);
                    break;
                case "TRANSFER":
                    sInfo = UCClientUi.QT("Transfered from <1>", false, sInfo);
                    break;
                default:
                    sInfo = "";
                    break;
            } // skip for normal and unkknown

            // Only redirect, pickup and transfer reasons produce text. Direct and other reasons
            // leave just the two leading spaces.
            lRoute.Text = "  " + sInfo;
            ThreadPool.QueueUserWorkItem(ShowRoute_Async, new object[] { sCallId, dStart });
        }

        public void ShowRoute_Async(object state)
        {
            object[] vp = (object[])state;
            string sCallId = Convert.ToString(vp[0]);
            DateTime dStart = Convert.ToDateTime(vp[1]);

            dbResult res = null;

            // Fetches every leg recorded under this call id, ordered by Start.
            res = UCClientUi.gSession.dbGet("CONNECTIONHISTORY", new dbFilter("CallHistoryId", sCallId), new dbFields("Start,Direction,DurationTotal,ContactTel,Contact\\Name"), new dbSorts("Start", true), null);
            BeginInvoke(new Delegate_ShowRoute_Result(ShowRoute_Result), res, dStart);
        }

        public void ShowRoute_Result(dbResult res, DateTime dStart)
        {
            dbPacket xConn = null;
            int l = 0;
            int iDur = 0;
            int iDurLast = -1;
            string sTels = "";
            int iPixelDur = -1;

            Grid.Rows.Clear();

            // An empty call id means Clear ran, or no call is selected, so the grid stays empty.
            if (Strings.Len(m_LastCallId) == 0)
            {
                return;
            }

            foreach (dbPacket currentXConn in res.Entities)
            {
                xConn = currentXConn;
                // Legs without a contact number are skipped entirely.
                if (Strings.Len(xConn.get_Value("ContactTel")) != 0)
                {
                    // The offset is in seconds from the call start. A missing Start defaults to
                    // dStart and gives 0, and a negative offset is raised to 0.
                    iDur = (int)Common.ConvertToInt32(DateAndTime.DateDiff(DateInterval.Second, dStart, Convert.ToDateTime(xConn.get_Value("Start", dStart))));
                    if (iDur < 0)
                    {
                        iDur = 0;
                    }

                    // Legs sharing the same offset are merged into the previous row, whose tel
                    // cell then lists only the numbers. iPixelDur is never -1 here, because
                    // iDurLast starts at -1 and every offset is at least 0.
                    if (iDur == iDurLast)
                    {
                        sTels += Convert.ToString(xConn.get_Value("ContactTel")) + ", ";
                        // Left cuts off the trailing ", " that each appended number carries.
                        Grid.Rows[iPixelDur].Cells[2].Value = Strings.Left(sTels, Strings.Len(sTels) - 2);
                    }
                    else
                    {
                        iPixelDur = Grid.Rows.Add(
                            new object[] { UCClientUi.EntityPicture("Direction", Convert.ToString(xConn.get_Value("Direction")), 0),
                                "+" + UCClientUi.gTranslate.TranslateDuration(iDur, 1, false),
                                Convert.ToString(xConn.get_Value("ContactTel")) + " " + Convert.ToString(xConn.get_Value("Contact\\Name")),
                                Direction(Convert.ToString(xConn.get_Value("Direction")), false),
                                UCClientUi.gTranslate.TranslateDuration(Common.ConvertToInt32(xConn.get_Value("DurationTotal", 0)), 1, false)
                                }
                            );
                        // The height of the first row is added for every new row.
                        l += Grid.Rows[0].Height;
                        sTels = Convert.ToString(xConn.get_Value("ContactTel")) + ", ";
                        iDurLast = iDur;
                    }
                }
            } // xConn

            if (l == 0)
            {
                Grid.Visible = false;
                lRoute.Visible = false;
                PresenceView1.Height = Height;
                return;
            }

            // For example, with 3 rows of 22 pixels, a header of 25 and a label of 15, l is 110.
            // It is capped at Height/2 (165 for 331). The label top is then 221, the grid is 93
            // high at 238, and the list shrinks to 220.
            l += Grid.ColumnHeadersHeight + lRoute.Height + 4;
            l = Common.ConvertToInt32(Math.Min(l, Height / 2));
            lRoute.Top = Height - l;
            Grid.Height = l - lRoute.Height - 2;
            Grid.Top = Height - l + lRoute.Height + 2;
            PresenceView1.Height = lRoute.Top - 1;
            Grid.Visible = true;
            lRoute.Visible = true;
        }

        /// <summary>
        /// a presenceview calls master presence to update
        /// master sees another presenceview has a new update, and calls its collegues to see what other items they have
        /// </summary>
        private void m_MasterView_ItemChanged(string sId, ListViewItem Item)
        {
            dbPacket xNew = null;

            // When an item in the master changes, each entry here with the same id is replaced by
            // a clone of the changed packet. Department and LastSpoke are blanked on the clone
            // before UpdateItem.
            foreach (ListViewItem li in PresenceView1.ListView.Items)
            {
                if ((li.Tag != null) && sId == ((dbPacket)li.Tag).Id)
                {
                    xNew = ((dbPacket)Item.Tag).Clone("");
                    xNew.set_Value("Department", null, "");
                    xNew.set_Value("LastSpoke", null, "");
                    PresenceView1.UpdateItem(xNew);
                }
            }
        }

        #region "Navigation"

        public void MoveUpDown(int kUpDown, KeyEventArgs e)
        {
            PresenceView1.MoveUpDown(Convert.ToUInt16(kUpDown), e);
        }

        public dbPacket GetSuggestionPeer()
        {
            return PresenceView1.GetSuggestionPeer();
        }

        public string GetSuggestionText(string sStart)
        {
            return PresenceView1.GetSuggestionText(sStart);
        }

        public string GetSuggestionTel()
        {
            return PresenceView1.GetSuggestionTel();
        }

        #endregion

        /// <summary>
        /// Only the first letter counts, in any case. For example, "out" gives "O" and "Outbound",
        /// or "No answer" when bMissed is true. The chosen word is then translated.
        /// </summary>
        public string Direction(string sDir, bool bMissed)
        {
            switch (Strings.UCase(Strings.Mid(sDir, 1, 1)))
            {
                case "I":
                    sDir = Convert.ToString(bMissed ? "Missed" : "Inbound");
                    break;
                case "N":
                    sDir = Convert.ToString(bMissed ? "Missed" : "Internal");
                    break;
                case "O":
                    sDir = Convert.ToString(bMissed ? "No answer" : "Outbound");
                    break;
                default:
                    sDir = Convert.ToString(bMissed ? "Missed" : "Unknown");
                    break;
            }

            return UCClientUi.Translate(sDir, false);
        }
    }
}
