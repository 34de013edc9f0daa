using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using UCClient;
using UCClient.Interfaces;

namespace UCClientUI.CallHistory
{
    /// <summary>
    /// Call-history list: the calls of CONNECTIONHISTORY that match Filter, newest first, under a
    /// header per day, one page at a time. The rows are drawn by HistoryEditColumn, whose hover
    /// control (HistoryUserControlEdit) dials, transfers, shows the contact or the call. The
    /// Filter button opens frmCallFilter and its conditions are added to Filter.
    /// Grid columns, as HistoryEditCell reads them: 0 direction (group: arrow), 1 contact picture,
    /// 2 time (group: date), 3 number, 4 name, 5 duration, 6 action, 7 call id, 8 selected flag.
    /// </summary>
    public partial class CallHistory3 : UserControl
    {
        /// <summary>
        /// The device the row buttons use (kept in the grid's Tag); null means the global device.
        /// </summary>
        public IDeviceTelephony m_Device;
        /// <summary>
        /// The grid the history is drawn in; left null, Initialize uses the control's own grid.
        /// </summary>
        public DataGridView m_Grid;

        private const int PageRows = 50;
        private string m_Entity = "";
        private dbFilter m_Filter;
        private dbPacket m_UserFilter;
        private bool m_NavigationVisible = true;

        public CallHistory3()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            tsFilter.Click += tsFilter_Click;
            NavLeft.Click += Nav_Click;
            NavRight.Click += Nav_Click;
            NavPage.TextChanged += NavPage_TextChanged;
            grdHistory.CellMouseClick += Grid_CellMouseClick;
            grdHistory.CellMouseEnter += Grid_CellMouseEnter;
            grdHistory.CellMouseLeave += Grid_CellMouseLeave;
        }

        public dbFilter Filter
        {
            get { return m_Filter; }
            set
            {
                m_Filter = value;
                if (Strings.Len(m_Entity) > 0)
                    LoadPage();
            }
        }

        public bool NavigationVisible
        {
            get { return m_NavigationVisible; }
            set
            {
                m_NavigationVisible = value;
                Navigation.Visible = value;
            }
        }

        /// <summary>
        /// Only CONNECTION is known: its history is CONNECTIONHISTORY. Returns false with no
        /// session or for another type; nothing is loaded then.
        /// </summary>
        public bool Initialize(string sEntityType, dbFilter Filter)
        {
            if (UCClientUi.gSession == null)
                return false;
            switch (Strings.UCase(sEntityType))
            {
                case "CONNECTION":
                    m_Entity = "CONNECTIONHISTORY";
                    break;
                default:
                    return false;
            }

            if (m_Grid == null)
                m_Grid = grdHistory;
            m_Grid.Tag = m_Device;
            tsFilter.Text = UCClientUi.QT("Filter");
            NavLabel.Text = UCClientUi.QT("Page");
            if (m_UserFilter == null)
                tsFilterText.Text = UCClientUi.QT("(None)");
            m_Filter = Filter;
            LoadPage();
            return true;
        }

        /// <summary>
        /// Filter plus the conditions chosen in frmCallFilter; a condition without a value (a "No
        /// filter" choice) is left out.
        /// </summary>
        private dbFilter BuildFilter()
        {
            dbFilter xFilter = new dbFilter();
            if (m_Filter != null)
            {
                foreach (dbPacket xCond in m_Filter.SubPackets)
                    xFilter.Append(xCond);
            }
            if (m_UserFilter != null)
            {
                foreach (dbPacket xCond in m_UserFilter.SubPackets)
                {
                    if (Strings.Len(xCond.InnerText) > 0)
                        xFilter.Append(xCond);
                }
            }
            return xFilter;
        }

        private void LoadPage()
        {
            // Any page text below 1, also text that is not a number, reads as page 1.
            int iPage = Common.ConvertToInt32(Math.Max(Conversion.Val(NavPage.Text), 1d));
            ShowMessage(UCClientUi.QT("Loading") + "...");
            object[] oState = new object[] { BuildFilter(), iPage };
            // The query runs on a pool thread once the control has a window to post the result
            // to; before that it runs here.
            if (IsHandleCreated)
                ThreadPool.QueueUserWorkItem(GetHistory_Async, oState);
            else
                GetHistory_Result(GetHistory(oState));
        }

        private dbResult GetHistory(object[] oState)
        {
            dbFields xFields = new dbFields("Start,Direction,ContactTel,CallHistoryId,AccountId,CallerContact\\Id,CallerContact\\Name,CallerContact\\ClassType,CallerContact\\ForeignId,CalledContact\\Id,CalledContact\\Name,CalledContact\\ClassType,CalledContact\\ForeignId,CallHistory\\DurationTotal,CallHistory\\CallerTel,CallHistory\\CalledTel,CallHistory\\Missed");
            return UCClientUi.gSession.dbGet(m_Entity, (dbFilter)oState[0], xFields, new dbSorts("Start", true), new dbOptions("PageNo=" + Conversions.ToString(oState[1]) + ",MaxRows=" + PageRows));
        }

        private void GetHistory_Async(object state)
        {
            dbResult res = GetHistory((object[])state);
            // The control may be disposed while the query runs; the result then has nowhere to go.
            if (!IsDisposed)
                BeginInvoke(new Delegate_GetHistory_Result(GetHistory_Result), res);
        }

        private delegate void Delegate_GetHistory_Result(dbResult res);

        private void GetHistory_Result(dbResult res)
        {
            if (res.Success)
            {
                if (res.Entities.Count > 0)
                {
                    Redraw(res);
                    return;
                }
                ShowMessage(UCClientUi.QT("No calls to display"));
                return;
            }
            ShowMessage(res.ErrorText + "");
        }

        /// <summary>
        /// One placeholder row; a null Tag makes the row buttons ignore it. The text goes in column
        /// 4, which HistoryEditCell needs as a string.
        /// </summary>
        private void ShowMessage(string sText)
        {
            m_Grid.Rows.Clear();
            int n = m_Grid.Rows.Add(Properties.Resources.Blank1, null, "", "", sText, "", "", "", "0");
            m_Grid.Rows[n].Height = 40;
            m_Grid.Rows[n].Tag = null;
        }

        private void Redraw(dbResult res)
        {
            DateTime dLastDate = new DateTime(1999, 1, 1);
            DateTime dStart;
            string sPrevId = "#";
            string sDir;
            string sWho;
            string sTel;
            string sName;
            bool bMissed;
            dbPacket xContact;
            Image oPicture;
            int n = -1;

            DataGridViewCellStyle oStyleGroup = new DataGridViewCellStyle(m_Grid.DefaultCellStyle);
            oStyleGroup.Font = new Font(oStyleGroup.Font, FontStyle.Bold);
            oStyleGroup.SelectionBackColor = Color.White;
            oStyleGroup.SelectionForeColor = Color.Black;

            m_Grid.Rows.Clear();
            foreach (dbPacket xRow in res.Entities)
            {
                dStart = Conversions.ToDate(xRow.get_Value("Start", "00:00:00")).ToLocalTime();
                // Rows come newest first; a header row starts each local day.
                if (dLastDate != dStart.Date)
                {
                    n = m_Grid.Rows.Add(Properties.Resources.TreeOpen, null, UCClientUi.gTranslate.TranslateDateTime(dStart, true));
                    m_Grid.Rows[n].Height = GroupUserControlEdit.ControlHeight;
                    m_Grid.Rows[n].DefaultCellStyle = oStyleGroup;
                    m_Grid.Rows[n].Tag = new dbValues("Open=Y");
                    dLastDate = dStart.Date;
                    sPrevId = "#";
                }

                // Several legs of one call share the CallHistoryId; their numbers are added to the
                // row already drawn.
                if (sPrevId == Conversions.ToString(xRow.get_Value("CallHistoryId")))
                {
                    m_Grid.Rows[n].Cells[3].Value = Conversions.ToString(m_Grid.Rows[n].Cells[3].Value) + ", " + Conversions.ToString(xRow.get_Value("ContactTel"));
                    continue;
                }
                sPrevId = Conversions.ToString(xRow.get_Value("CallHistoryId"));

                bMissed = Common.IsTrue(Conversions.ToString(xRow.get_Value("CallHistory\\Missed")));
                switch (Strings.UCase(Strings.Left(Conversions.ToString(xRow.get_Value("Direction")), 1)))
                {
                    case "I":
                        sDir = bMissed ? "Missed" : "In";
                        sWho = "Caller";
                        break;
                    case "O":
                        sDir = bMissed ? "Noans" : "Out";
                        sWho = "Called";
                        break;
                    default:
                        // Internal: the other party is the one whose number is the contact number.
                        sDir = bMissed ? "Noans" : "Int";
                        sWho = Conversions.ToString(xRow.get_Value("CallHistory\\CallerTel")) == Conversions.ToString(xRow.get_Value("ContactTel")) ? "Caller" : "Called";
                        break;
                }

                sTel = Conversions.ToString(xRow.get_Value("ContactTel"));
                if (Strings.Len(sTel) == 0)
                    sTel = Conversions.ToString(xRow.get_Value("CallHistory\\" + sWho + "Tel"));
                sName = Conversions.ToString(xRow.get_Value(sWho + "Contact\\Name"));

                // What the row buttons read: the number and name to dial, and the other party as
                // the "!Contact" sub-packet.
                xRow.set_Value("DialTel", null, sTel);
                xRow.set_Value("DialName", null, sName);
                xRow.set_Value("DialClassType", null, xRow.get_Value(sWho + "Contact\\ClassType", "CK"));
                xContact = xRow.get_SubPacket(sWho + "Contact", false);
                if (xContact.Valid())
                    xContact.set_Attribute("id", null, "Contact");

                oPicture = Pictures.GetBasicThumbnail(Strings.Len(sName) > 0 ? sName : sTel, 32);
                n = m_Grid.Rows.Add(Properties.Resources.ResourceManager.GetObject("CallHistory_Direction" + sDir), oPicture, Common.NiceDateTime(dStart.TimeOfDay, false), sTel, sName, UCClientUi.gTranslate.TranslateDuration(Common.ConvertToInt32(xRow.get_Value("CallHistory\\DurationTotal", 0)), 2, true), "", sPrevId, "0");
                m_Grid.Rows[n].Height = 40;
                m_Grid.Rows[n].Tag = xRow;
            }
        }

        private void tsFilter_Click(object sender, EventArgs e)
        {
            dbResult res = new frmCallFilter().ConfigureFilter("", m_UserFilter);
            if (!res.Success)
                return;
            m_UserFilter = res.Packet.get_SubPacket("Filter", false).Clone("");
            tsFilterText.Text = Conversions.ToString(res.Packet.get_Value("FilterText"));
            if (Conversion.Val(NavPage.Text) != 1d)
                NavPage.Text = "1";
            else if (Strings.Len(m_Entity) > 0)
                LoadPage();
        }

        private void Nav_Click(object sender, EventArgs e)
        {
            if (sender == NavLeft)
                NavPage.Text = Conversions.ToString(Math.Max(Conversion.Val(NavPage.Text) - 1d, 1d));
            else
                NavPage.Text = Conversions.ToString(Conversion.Val(NavPage.Text) + 1d);
        }

        private void NavPage_TextChanged(object sender, EventArgs e)
        {
            if (Strings.Len(m_Entity) > 0)
                LoadPage();
        }

        /// <summary>
        /// A click on a header's arrow opens or closes the day below it.
        /// </summary>
        private void Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView oGrid = (DataGridView)sender;
            if (e.RowIndex < 0 || e.ColumnIndex != 0 || e.Button != MouseButtons.Left)
                return;
            dbPacket oPacket = (dbPacket)oGrid.Rows[e.RowIndex].Tag;
            if (oPacket == null)
                return;
            bool bOpen;
            if (Conversions.ToString(oPacket.get_Value("Open")) == "Y")
                bOpen = false;
            else if (Conversions.ToString(oPacket.get_Value("Open")) == "N")
                bOpen = true;
            else
                return;
            oGrid.EndEdit();
            oPacket.set_Value("Open", null, bOpen ? "Y" : "N");
            oGrid.Rows[e.RowIndex].Cells[0].Value = bOpen ? Properties.Resources.TreeOpen : Properties.Resources.TreeClosed;
            UCClientUi.GridRowsOpenClose(oGrid, e.RowIndex + 1, bOpen);
        }

        /// <summary>
        /// Hovering a fully shown row puts its cell in edit mode, which shows the row's buttons.
        /// </summary>
        private void Grid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView oGrid = (DataGridView)sender;
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;
            try
            {
                if (oGrid.Rows[e.RowIndex].Displayed && UserControlCommon.RowFullyDisplayed(oGrid, e.RowIndex))
                {
                    MonoWinForms.Select(oGrid.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                    oGrid.BeginEdit(true);
                }
            }
            catch (InvalidOperationException)
            {
            }
        }

        private void Grid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView oGrid = (DataGridView)sender;
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;
            if (!MonoWinForms.LeftCell(oGrid, e))
                return;
            oGrid.EndEdit();
            oGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = false;
        }
    }
}
