using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using UCClient;
using static UCClientUI.UCClientUi;
using UCClientUI.Properties;

namespace UCClientUI
{
    [DesignerGenerated()]
    public class CallList : System.Windows.Forms.UserControl
    {
        public CallList()
        {
            Resize += CallList_Resize;
            Disposed += CallList2_Disposed;
            InitializeComponent();
            Grid.Click += Grid_Click;
            Grid.SelectionChanged += Grid_SelectionChanged;
            Grid.MouseClick += Grid_MouseClick;
            Grid.MouseMove += Grid_MouseMove;
            Grid.DataError += Grid_DataError;
            Timer1.Tick += Timer1_Tick;
            tsAnswer.Click += tsAction_Click;
            tsHangup.Click += tsAction_Click;
            tsHold.Click += tsAction_Click;
            txtContactName.GotFocus += txtContactName_GotFocus;
            txtContactName.KeyPress += txtContactName_KeyPress;
            txtContactName.LostFocus += txtContactName_LostFocus;
            tsMakeCalls.Click += tsAction_Click;
            tsMakeCall.Click += tsAction_Click;
            tsConsult.Click += tsAction_Click;
            tsTransfer.Click += tsAction_Click;
            tsDeflect.Click += tsAction_Click;
            tsDigits.Enter += tsDigits_Enter;
            tsDigits.KeyPress += tsDigits_KeyPress;
            tsDigits.Leave += tsDigits_Leave;
            tsDigits.TextChanged += tsDigits_TextChanged;
            tsPickup.Click += tsAction_Click;
            tsContact1.Click += tsAction_Click;
            tsContact2.Click += tsAction_Click;
            tsContact3.Click += tsAction_Click;
            tsContact4.Click += tsAction_Click;
            m_ActionWidth[1] = tsMakeCalls.Width;
            m_ActionWidth[2] = tsAnswer.Width;
            m_ActionWidth[3] = tsHangup.Width;
            m_ActionWidth[4] = tsHold.Width;
            m_ActionWidth[5] = tsSendDtmf.Width;
            m_ActionWidth[6] = 0;
            m_ActionWidth[7] = 0;
            m_ActionWidth[8] = 0;
            m_ActionWidth[9] = 0;
            m_tsContacts[0] = tsContact1;
            m_tsContacts[1] = tsContact2;
            m_tsContacts[2] = tsContact3;
            m_tsContacts[3] = tsContact4;
            ShowCall(new dbPacket());
        }

        public bool SupportDtmf; // set true to include send digit functionality

        public bool AllowDrag;

        // Internal variables to track Connections from UCServer
        private Entities withEvents_m_Connections;
        private Entities m_Connections
        {
            get
            {
                return withEvents_m_Connections;
            }

            set
            {
                if (withEvents_m_Connections is not null)
                {
                    withEvents_m_Connections.Added -= Connections_Added;
                    withEvents_m_Connections.Updated -= Connections_Updated;
                    withEvents_m_Connections.Removed -= Connections_Removed;
                }

                withEvents_m_Connections = value;
                if (withEvents_m_Connections is not null)
                {
                    withEvents_m_Connections.Added += Connections_Added;
                    withEvents_m_Connections.Updated += Connections_Updated;
                    withEvents_m_Connections.Removed += Connections_Removed;
                }
            }
        }

        // Internal variables to track Connections from IDevice
        private UCClient.Interfaces.IDeviceTelephony withEvents_m_Device;
        private UCClient.Interfaces.IDeviceTelephony m_Device
        {
            get
            {
                return withEvents_m_Device;
            }

            set
            {
                if (withEvents_m_Device is not null)
                {
                    withEvents_m_Device.DeviceEvent -= m_Device_DeviceEvent;
                    withEvents_m_Device.PendingEvent -= m_Device_PendingEvent;
                }

                withEvents_m_Device = value;
                if (withEvents_m_Device is not null)
                {
                    withEvents_m_Device.DeviceEvent += m_Device_DeviceEvent;
                    withEvents_m_Device.PendingEvent += m_Device_PendingEvent;
                }
            }
        }

        // Internal variables and constants
        private int m_Mode = ModeConnection;
        private const int ModeConnection = 0;
        private const int ModeCall = 1;
        private const int ModeDevice = 2;
        private const int ModeCallConnection = 3;
        private dbPacket m_ActiveConn;
        private dbPacket m_LastContact;
        private int m_DurTotal;
        private int m_DurWait;
        private int m_ContactLeft;
        private int m_ContactTop;
        private dbPacket m_CurrContact = null;
        private bool m_Blank = false;

        // Public properties
        private string m_SelectedId = "";
        public string Columns = "";
        public bool ShowActions = true;
        public bool ShowPanel = true;
        public bool ShowHeaders = true;
        public bool ShowMakeCall = true;
        private string m_CallPrefix = "";
        private int[] m_ActionWidth = new int[10];
        private ToolStripButton[] m_tsContacts = new ToolStripButton[4];

        // Public events
        public delegate void ClickEventHandler(object sender, EventArgs e);
        public new event ClickEventHandler Click;

        public delegate void UpdatedEventHandler(object sender, EventArgs e);
        public event UpdatedEventHandler Updated;

        public delegate void ContactChangeEventHandler(dbPacket xContact, bool bConnected);
        public event ContactChangeEventHandler ContactChange;

        // Initialize with Connections
        public bool Initialize(string sEntityType, dbFilter Filter)
        {
            if (gSession is null)
                return false;
            colDevice.Visible = false;
            tsConsult.Text = Conversions.ToString(trConsult);
            tsSendDtmf.Visible = SupportDtmf;
            tsDigits.Visible = ShowMakeCall;
            tsMakeCalls.Visible = ShowMakeCall;
            if (Strings.InStr(Environment.CommandLine, "-TenantMaster", CompareMethod.Text) > 0 && Grid.Columns["colTenant"] is null)
            {
                var colTenant = new DataGridViewTextBoxColumn();
                colTenant.Name = "colTenant";
                colTenant.DataPropertyName = "Tenant\\Name";
                colTenant.HeaderText = Conversions.ToString(QT("Tenant"));
                Grid.Columns.Add(colTenant);
            }

            LoadCustom();
            switch (Strings.UCase(sEntityType) ?? "")
            {
                case "CONNECTION":
                case "CALLCONNECTION":
                    {
                        m_Connections = gSession.dbGetEntities("CONNECTION", Filter, new dbFields("All,Call\\All,Device\\ShortName,Device\\Name,Tenant\\Name"), true);
                        m_CallPrefix = "Call\\";
                        colDevice.Visible = true;
                        if (Conversions.ToBoolean(sEntityType == "CONNECTION"))
                        {
                            colDevice.HeaderText = Conversions.ToString(QT("Device"));
                            m_Mode = ModeConnection;
                        }
                        else
                        {
                            colDevice.HeaderText = Conversions.ToString(QT("Devices"));
                            m_Mode = ModeCallConnection;
                        }

                        break;
                    }

                case "CALL":
                    {
                        m_Connections = gSession.dbGetEntities("CALL", Filter, new dbFields("All"), true);
                        m_Mode = ModeCall;
                        m_CallPrefix = "";
                        break;
                    }

                default:
                    {
                        return false;
                    }
            }

            ShowActions = false;
            lblBorder.Visible = false;
            ClearGrid();
            if (m_Connections is null)
                return false;
            foreach (dbPacket _Connection in m_Connections)
                Connections_Updated(_Connection.Id, new Entity(_Connection), "");
            CallList_Resize(null, null);
            return true;
        }

        // Initialize with Device
        public void Initialize(UCClient.Interfaces.IDeviceTelephony Device)
        {
            colDevice.Visible = false;
            tsSendDtmf.Visible = SupportDtmf;
            tsDigits.Visible = ShowMakeCall;
            tsMakeCalls.Visible = ShowMakeCall;
            LoadCustom();
            m_Mode = ModeDevice;
            m_Device = Device;
            m_CallPrefix = "Call\\";
            ClearGrid();
            tsActions.Visible = true;
            lblBorder.Visible = true;
            foreach (dbPacket _Connection in ((dbPacket)m_Device.GetProperty("Connections")).SubPackets)
                Connections_Updated(_Connection.Id, new Entity(_Connection), "");
            Grid_SelectionChanged(null, null);
            CallList_Resize(null, null);
        }

        private void ClearGrid() // add a default entry in the grid to prompt for no calls
        {
            Grid.Rows.Clear();
            Grid.Rows.Add(new object[] { Resources.resBlank, "", "", Resources.resBlank, Conversions.ToString(QT("(No calls to display)")) });
            m_Blank = true;
        }

        // events from UCServer for Connections
        private void Connections_Added(string sEntityId, Entity _Entity)
        {
            Connections_Updated(sEntityId, _Entity, "");
        }

        private void Connections_Updated(string sEntityId, dbPacket _Entity, string sChanges)
        {
            DataGridViewRow Row = null;
            string sId = sEntityId;
            int nIndex = 0;
            if (InvokeRequired)
            {
                BeginInvoke(new Delegate_ListUpdated(Connections_Updated), sEntityId, _Entity, sChanges);
                return;
            }

            if (m_Mode == ModeCallConnection)
            {
                sEntityId = Conversions.ToString(_Entity.get_Value("CallId"));
            }

            _Entity.set_Value("_Time", null, DateAndTime.Now);
            if (m_Blank)
                Grid.Rows.Clear();
            m_Blank = false;
            bool bFound = false;
            foreach (DataGridViewRow row in Grid.Rows)
            {
                Row = row;
                if (Row.Tag is not null && ((dbPacket)Row.Tag).Id == sEntityId)
                {
                    Row.Tag = _Entity.Clone();
                    ((dbPacket)Row.Tag).set_Value("Id", null, sEntityId);
                    RedrawRow(Row);
                    if (m_Mode == ModeCallConnection)
                    {
                        bFound = true;
                        break;
                    }

                    return;
                }
            }

            if (bFound == false)
            {
                Row = new DataGridViewRow();
                Row.CreateCells(Grid);
                Row.Tag = _Entity.Clone();
                ((dbPacket)Row.Tag).set_Value("Id", null, sEntityId);
                nIndex = Grid.Rows.Add(Row);
                RedrawRow(Grid.Rows[nIndex]);
                Row = Grid.Rows[nIndex]; // Fix for some columns not redrawn correctly
            }

            if (m_Mode == ModeCallConnection | bFound == true)
            {
                if (Strings.InStr(Conversions.ToString(Row.Cells[2].Tag), sId + "=", CompareMethod.Binary) == 0)
                {
                    Row.Cells[2].Tag = Conversions.ToString(Row.Cells[2].Tag) + sId + "=" + _Entity.get_Value("Device\\ShortName").ToString() + ",";
                    Row.Cells[2].Value = Conversions.ToString(Row.Cells[2].Value + Conversions.ToString(_Entity.get_Value("Device\\ShortName") + ", "));
                }

                string sDup = null;
                foreach (DataGridViewRow loopRow in Grid.Rows)
                {
                    Row = loopRow;
                    if (((dbPacket)Row.Tag).Id != sEntityId && Strings.InStr(Conversions.ToString(Row.Cells[2].Tag), _Entity.Id + "=", CompareMethod.Binary) > 0)
                    {
                        sDup = Strings.Mid(Conversions.ToString(Row.Cells[2].Tag), Strings.InStr(Conversions.ToString(Row.Cells[2].Tag), _Entity.Id + "=", CompareMethod.Binary));
                        sDup = Strings.Left(sDup, Strings.InStr(sDup + ",", ",", CompareMethod.Binary));
                        Row.Cells[2].Tag = Strings.Replace(Conversions.ToString(Row.Cells[2].Tag), sDup, "", 1, -1, CompareMethod.Binary);
                        sDup = Strings.Mid(sDup, Strings.InStr(sDup, "=", CompareMethod.Binary) + 1);
                        sDup = Strings.Left(sDup, Strings.InStr(sDup + ",", ",", CompareMethod.Binary) - 1);
                        Row.Cells[2].Value = Strings.Mid(Strings.Replace(", " + Row.Cells[2].Value.ToString(), ", " + sDup + ", ", ", ", 1, -1, CompareMethod.Binary), 3);
                        if (Strings.Len(Row.Cells[2].Tag) > 0)
                        {
                            if (Updated is not null)
                                Updated(this, null);
                            return;
                        }
                        else
                        {
                            if (((dbPacket)Row.Tag).Id == m_SelectedId)
                            {
                                m_SelectedId = "";
                                ShowCall(new dbPacket());
                            }

                            Grid.Rows.Remove(Row);
                            break;
                        }
                    }
                }
            }

            if (Updated is not null)
                Updated(this, null);
        }

        private delegate void Delegate_PendingEvent(dbResult Result);

        // Remove events from UCServer for Connections
        private void Connections_Removed(string sEntityId)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Delegate_Removed(Connections_Removed), sEntityId);
                return;
            }

            string sNumber = null;
            bool bRecheck = true;
            while (bRecheck)
            {
                bRecheck = false;
                foreach (DataGridViewRow loopRow in Grid.Rows)
                {
                    if (loopRow.Tag is null)
                    {
                        Grid.Rows.Remove(loopRow);
                        bRecheck = true; // for grid error - recheck complete GRID
                        break;
                    }
                    else if (((dbPacket)loopRow.Tag).Id == sEntityId)
                    {
                        Grid.Rows.Remove(loopRow);
                        break;
                    }
                    else if (m_Mode == ModeCallConnection && Strings.InStr(Conversions.ToString(loopRow.Cells[2].Tag), sEntityId + "=", CompareMethod.Binary) > 0)
                    {
                        sNumber = Strings.Mid(Conversions.ToString(loopRow.Cells[2].Tag), Strings.InStr(Conversions.ToString(loopRow.Cells[2].Tag), sEntityId + "=", CompareMethod.Binary));
                        sNumber = Strings.Left(sNumber, Strings.InStr(sNumber + ",", ",", CompareMethod.Binary));
                        loopRow.Cells[2].Tag = Strings.Replace(Conversions.ToString(loopRow.Cells[2].Tag), sNumber, "", 1, -1, CompareMethod.Binary);
                        sNumber = Strings.Mid(sNumber, Strings.InStr(sNumber, "=", CompareMethod.Binary) + 1);
                        sNumber = Strings.Left(sNumber, Strings.InStr(sNumber + ",", ",", CompareMethod.Binary) - 1);
                        loopRow.Cells[2].Value = Strings.Mid(Strings.Replace(", " + loopRow.Cells[2].Value.ToString(), ", " + sNumber + ", ", ", ", 1, -1, CompareMethod.Binary), 3);
                        if (Strings.Len(loopRow.Cells[2].Tag) > 0)
                        {
                            if (Updated is not null)
                                Updated(this, null);
                            return;
                        }
                        else
                        {
                            sEntityId = ((dbPacket)loopRow.Tag).Id;
                            Grid.Rows.Remove(loopRow);
                            break;
                        }
                    }
                }
            }

            if (sEntityId == m_SelectedId)
            {
                m_SelectedId = "";
                ShowCall(new dbPacket());
            }

            if (Grid.Rows.Count == 0)
                ClearGrid();
            if (Updated is not null)
                Updated(this, null);
        }

        private bool RedrawRow(DataGridViewRow Row)
        {
            int col = 0;
            string sDur = null;
            DateTime dStart;
            bool RedrawRow = false;

            if (Row is null)
                return RedrawRow;
            if (Row.Tag is null)
                Row.Tag = new dbPacket("");

            // Populate each cell with the appropriate data
            col = 0;
            var Connection = (dbPacket)Row.Tag;

            foreach (DataGridViewColumn Column in Grid.Columns)
            {
                dStart = Conversions.ToDate("00:00:00");
                dStart = Conversions.ToDate(Connection.get_Value("Start", dStart)).ToLocalTime();
                switch (Strings.UCase(Column.DataPropertyName) ?? "")
                {
                    case "PICTURE":
                        {
                            Row.Cells[col].Value = Resources.resBlank;
                            _ = (Bitmap)EntityPicture("Direction", Conversions.ToString(Connection.get_Value("Direction")));
                            Row.Cells[col].Value = EntityPicture("Direction", Conversions.ToString(Connection.get_Value("Direction")));
                            break;
                        }

                    case "START":
                        {
                            Row.Cells[col].Value = Strings.Format(dStart, "HH:mm:ss");
                            break;
                        }

                    case "DEVICE":
                        {
                            if (m_Mode != ModeConnection)
                                break;
                            Row.Cells[col].Value = Strings.Trim(Connection.get_Value("Device\\ShortName").ToString() + " " + Connection.get_Value("Device\\Name").ToString());
                            break;
                        }

                    case "DIRECTION":
                        {
                            switch (Strings.UCase(Connection.get_Value("Direction").ToString()) ?? "")
                            {
                                case "O":
                                    {
                                        Row.Cells[col].Value = UCClientUi.Translate("Out");
                                        break;
                                    }

                                case "I":
                                    {
                                        Row.Cells[col].Value = UCClientUi.Translate("In");
                                        break;
                                    }

                                case "N":
                                    {
                                        Row.Cells[col].Value = UCClientUi.Translate("Internal");
                                        break;
                                    }

                                case "":
                                    {
                                        Row.Cells[col].Value = "";
                                        break;
                                    }
                            }
                            break;
                        }

                    case "STATE":
                        {
                            Row.Cells[col].Value = UCClientUi.Translate(Common.Proper(Conversions.ToString(Connection.get_Value(Column.DataPropertyName))));
                            break;
                        }

                    case "CONTACTICON":
                        {
                            string sContact = null;
                            string sIcon = null;
                            sContact = m_CallPrefix + "CallerContact";
                            if (Strings.UCase(Connection.get_Value("Direction").ToString()) == "O")
                                sContact = m_CallPrefix + "CalledContact";
                            sIcon = Conversions.ToString(Connection.get_Value(sContact + "\\Icon"));
                            if (Strings.Len(sIcon) > 0)
                            {
                                if (Conversions.ToString(Row.Cells[col].Tag) != sIcon)
                                {
                                    Row.Cells[col].Tag = sIcon;
                                    Row.Cells[col].Value = m_Device?.GetPicture("Icon", sIcon);
                                }
                            }
                            else
                            {
                                switch (Connection.get_Value(sContact + "\\ClassType").ToString() ?? "")
                                {
                                    case "CI":
                                        {
                                            Row.Cells[col].Value = Properties.Resources.DeviceDE16;
                                            break;
                                        }

                                    case "CU":
                                        {
                                            Row.Cells[col].Value = Properties.Resources.Contact16;
                                            break;
                                        }

                                    case "CE":
                                        {
                                            Row.Cells[col].Value = Properties.Resources.ContactAdd16;
                                            break;
                                        }

                                    default:
                                        {
                                            Row.Cells[col].Value = Properties.Resources.Contact16;
                                            break;
                                        }
                                }
                            }

                            if (Row.Cells[col].Value is null)
                            {
                                Row.Cells[col].Value = Resources.resBlank;
                            }

                            break;
                        }

                    case "CONTACT":
                        {
                            string sContact = null;
                            string sNumber = null;
                            string sName = null;
                            sContact = m_CallPrefix + "CallerContact";
                            if (Strings.UCase(Connection.get_Value("Direction").ToString()) == "O")
                                sContact = m_CallPrefix + "CalledContact";
                            sNumber = Strings.Trim(Conversions.ToString(Connection.get_Value(sContact + "\\DisplayTel", Connection.get_Value("CalledContact\\Tel"))));
                            sName = Strings.Trim(Conversions.ToString(Connection.get_Value(sContact + "\\DisplayName", Connection.get_Value("CalledContact\\Name"))));
                            if (Strings.Len(sName) > 0 & Strings.Left(sName, 1) != "(" && sName != Conversions.ToString(QT("Unknown")))
                            {
                                Row.Cells[col].Value = sName;
                            }
                            else if (Strings.Len(sNumber) > 0)
                            {
                                Row.Cells[col].Value = sNumber;
                            }
                            else
                            {
                                Row.Cells[col].Value = QT("Unknown");
                            }

                            break;
                        }

                    case "CALLERCONTACT":
                        {
                            Row.Cells[col].Value = Strings.Trim(Connection.get_Value(m_CallPrefix + "CallerContact\\DisplayTel").ToString() + " " + Connection.get_Value(m_CallPrefix + "CallerContact\\DisplayName").ToString());
                            break;
                        }

                    case "CALLEDCONTACT":
                        {
                            Row.Cells[col].Value = Strings.Trim(Connection.get_Value(m_CallPrefix + "CalledContact\\DisplayTel").ToString() + " " + Connection.get_Value(m_CallPrefix + "CalledContact\\DisplayName").ToString());
                            break;
                        }

                    case "DURATIONTOTAL":
                        {
                            int lDur = Conversions.ToInteger(DateAndTime.DateDiff(DateInterval.Second, Conversions.ToDate(Connection.get_Value("_Time", DateAndTime.Now)), DateAndTime.Now, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1));
                            lDur = lDur + Common.ConvertToInt32(Connection.get_Value("DurationTotal"));
                            sDur = Conversions.ToString(gTranslate.TranslateDuration(lDur, 2, true));
                            Row.Cells[col].Value = sDur;
                            break;
                        }

                    case "TRUNK":
                        {
                            Row.Cells[col].Value = Strings.Trim(Conversions.ToString(Connection.get_Value(m_CallPrefix + "Trunk")));
                            break;
                        }

                    default:
                        {
                            if (Strings.Len(Column.DataPropertyName) > 0)
                            {
                                Row.Cells[col].Value = Connection.get_Value(Column.DataPropertyName);
                            }

                            break;
                        }
                }

                col = col + 1;
            }

            if (m_Mode == ModeDevice)
            {
                switch (Connection.get_Value("State").ToString() ?? "")
                {
                    case "CONNECTED":
                    case "DIALTONE":
                    case "RINGBACK":
                        {
                            Row.Selected = true;
                            break;
                        }
                }
            }

            if (Row.Selected & Strings.Len(m_SelectedId) == 0)
            {
                m_SelectedId = Connection.Id;
            }

            if (Connection.Id == m_SelectedId)
            {
                ShowCall(Connection);
            }

            return false;
        }

        private void Timer1_Tick(object sender, EventArgs e)
        {
            string sDur = null;
            if (m_Blank)
                return;
            foreach (DataGridViewRow Row in Grid.Rows)
            {
                int lDur = 0;
                if (!((dbPacket)Row.Tag).HasValue("_Time"))
                {
                    ((dbPacket)Row.Tag).set_Value("_Time", null, DateAndTime.Now);
                }

                lDur = Conversions.ToInteger(DateAndTime.DateDiff(DateInterval.Second, Conversions.ToDate(((dbPacket)Row.Tag).get_Value("_Time", DateAndTime.Now)), DateAndTime.Now, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1));
                lDur = lDur + Common.ConvertToInt32(((dbPacket)Row.Tag).get_Value("DurationTotal"));
                sDur = Conversions.ToString(gTranslate.TranslateDuration(lDur, 2, true));
                Row.Cells[colDuration.Index].Value = sDur;
                if (m_SelectedId == ((dbPacket)Row.Tag).Id)
                {
                    lblDuration.Text = sDur;
                }
            }
        }

        // events from DEVICE for connections

        private void m_Device_DeviceEvent(dbPacket Packet)
        {
            string sId = null; // Incoming UCServer ConnectionId
            string sHash = null; // Incoming device ConnectionId
            string sEvent = null;
            int nIndex = 0;
            if (InvokeRequired)
            {
                BeginInvoke(new Delegate_DeviceEvent(m_Device_DeviceEvent), Packet);
                return;
            }

            sEvent = Strings.UCase(Packet.get_Value("Event").ToString());
            switch (sEvent ?? "")
            {
                case "CONNECTIONUPDATE":
                    {
                        if (m_Blank)
                            Grid.Rows.Clear();
                        break;
                    }

                case "CONNECTIONREMOVE":
                    {
                        break;
                    }

                default:
                    {
                        return;
                    }
            }

            sId = Conversions.ToString(Packet.get_Value("Id"));
            sHash = Conversions.ToString(Packet.get_Value("Hash"));
            nIndex = -1;
            Packet.set_Value("_Time", null, DateAndTime.Now);
            for (int i = 0, loopTo = Grid.RowCount - 1; i <= loopTo; i++)
            {
                if (Grid.Rows[i].Tag is not null)
                {
                    if (((dbPacket)Grid.Rows[i].Tag).Id == sId)
                    {
                        if (sEvent == "CONNECTIONREMOVE")
                        {
                            Grid.Rows.RemoveAt(i);
                            if (Grid.Rows.Count == 0)
                                ClearGrid();
                        }
                        else
                        {
                            Grid.Rows[i].Tag = Packet;
                            RedrawRow(Grid.Rows[i]);
                        }

                        if (Updated is not null)
                            Updated(this, null);
                        return;
                    }
                    else if (Strings.Len(sHash) > 0 && Conversions.ToString(((dbPacket)Grid.Rows[i].Tag).get_Value("Hash")) == sHash)
                    {
                        nIndex = i;
                    }
                }
            }

            if (sEvent == "CONNECTIONREMOVE")
            {
                if (Grid.Rows.Count == 0)
                    ClearGrid();
                return;
            }

            if (nIndex >= 0)
                return;
            m_Blank = false;
            nIndex = Grid.Rows.Add();
            Grid.Rows[nIndex].Tag = Packet;
            RedrawRow(Grid.Rows[nIndex]);
            if (Updated is not null)
                Updated(this, null);
        }

        private void m_Device_PendingEvent(dbResult Result)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Delegate_PendingEvent(m_Device_PendingEvent), Result);
                return;
            }

            if (Result.Success | Result.Pending)
                return;
            string sMsg = Conversions.ToString(Result.get_Value("Description", UCDatabase.GetText("ErrorText", Result.get_Value("ErrorCode"))));
            if (Strings.Len(sMsg) == 0)
                return;
            pnlTransparent.Init(sMsg);
        }

        private void Grid_Click(object sender, EventArgs e)
        {
            Grid_SelectionChanged(null, null);
            if (Click is not null)
                Click(sender, e);
        }

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            if (Grid.SelectedRows.Count > 0 && Grid.SelectedRows[0].Tag is not null)
            {
                m_SelectedId = ((dbPacket)Grid.SelectedRows[0].Tag).Id;
                ShowCall((dbPacket)Grid.SelectedRows[0].Tag);
            }
            else
            {
                m_SelectedId = "";
                ShowCall(new dbPacket());
            }
        }

        private void ShowCall(dbPacket xCall)
        {
            dbPacket xLocal = null;
            string sDir = null;
            DateTime dStart;
            m_ActiveConn = xCall;
            m_DurTotal = Common.ConvertToInt32(xCall.get_Value("Call\\DurationTotal", 0));
            m_DurWait = Common.ConvertToInt32(xCall.get_Value("Call\\DurationHeld", 0));
            sDir = Conversions.ToString(xCall.get_Value("Direction"));
            picDirection.Image = EntityPicture("Direction", sDir);
            switch (sDir ?? "")
            {
                case "O":
                    {
                        ToolTip1.SetToolTip(picDirection, Conversions.ToString(UCClientUi.Translate("Direction") + ": " + UCClientUi.Translate("Out")));
                        break;
                    }

                case "I":
                    {
                        ToolTip1.SetToolTip(picDirection, Conversions.ToString(UCClientUi.Translate("Direction") + ": " + UCClientUi.Translate("In")));
                        break;
                    }

                case "N":
                    {
                        ToolTip1.SetToolTip(picDirection, Conversions.ToString(UCClientUi.Translate("Direction") + ": " + UCClientUi.Translate("Internal")));
                        break;
                    }

                case "":
                    {
                        ToolTip1.SetToolTip(picDirection, "");
                        break;
                    }
            }

            switch (sDir ?? "")
            {
                case "I":
                    {
                        {
                            m_CurrContact = xCall.get_SubPacket(m_CallPrefix + "CallerContact");
                            xLocal = xCall.get_SubPacket(m_CallPrefix + "CalledContact");
                            ToolTip1.SetToolTip(picState, Conversions.ToString(UCClientUi.Translate("Inbound")));
                            break;
                        }
                    }

                case "N":
                    {
                        if (xCall.get_Value(m_CallPrefix + "CallerTel").ToString() == xCall.get_Value("Contact\\Tel").ToString())
                        {
                            xLocal = xCall.get_SubPacket(m_CallPrefix + "CallerContact");
                            m_CurrContact = xCall.get_SubPacket(m_CallPrefix + "CalledContact");
                        }
                        else
                        {
                            m_CurrContact = xCall.get_SubPacket(m_CallPrefix + "CallerContact");
                            xLocal = xCall.get_SubPacket(m_CallPrefix + "CalledContact");
                        }

                        ToolTip1.SetToolTip(picState, Conversions.ToString(UCClientUi.Translate("Internal")));
                        break;
                    }

                default:
                    {
                        {
                            xLocal = xCall.get_SubPacket(m_CallPrefix + "CallerContact");
                            m_CurrContact = xCall.get_SubPacket(m_CallPrefix + "CalledContact");
                            ToolTip1.SetToolTip(picState, Conversions.ToString(UCClientUi.Translate("Outbound")));
                            break;
                        }
                    }
            }

            lblContactTel.Text = Conversions.ToString(m_CurrContact.get_Value("DisplayTel"));
            pnlContactName.Left = lblContactTel.Right + 4;
            m_ContactLeft = pnlContactName.Left;
            m_ContactTop = pnlContactName.Top;
            txtContactName.Text = Conversions.ToString(m_CurrContact.get_Value("DisplayName"));
            txtContactName.Tag = m_CurrContact;
            pnlContactName.Width = Width - pnlContactName.Left - 8;
            lblLocal.Text = xLocal.get_Value("DisplayTel").ToString() + "  " + xLocal.get_Value("DisplayName").ToString();

            dStart = Conversions.ToDate(xCall.get_Value("Start", Conversions.ToDate("00:00:00"))).ToLocalTime();
            if (dStart == Conversions.ToDate("00:00:00").ToLocalTime())
            {
                lblDuration.Text = "";
                picDur.Visible = false;
            }
            else
            {
                lblDuration.Text = Conversions.ToString(gTranslate.TranslateDuration(Conversions.ToInteger(DateAndTime.DateDiff(DateInterval.Second, dStart, DateAndTime.Now, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)), 2, true));
                picDur.Visible = true;
            }

            picState.Image = EntityPicture("Connection", Conversions.ToString(xCall.get_Value("State")));
            ToolTip1.SetToolTip(picState, Conversions.ToString(UCClientUi.Translate(Common.Proper(Conversions.ToString(xCall.get_Value("State"))))));
            tsAnswer.Tag = "";
            tsHangup.Tag = "";
            tsHold.Tag = "";
            tsSendDtmf.Tag = "";
            tsTransfer.Tag = "";
            tsDeflect.Tag = "";
            tsConsult.Tag = "";
            tsContact1.Tag = "";
            tsContact2.Tag = "";
            tsContact3.Tag = "";
            tsContact4.Tag = "";
            foreach (dbPacket xAction in xCall.get_SubPacket("Actions").SubPackets)
            {
                if (Conversions.ToBoolean(Strings.UCase(xAction.Name) == "ACTION"))
                {
                    // a transfer that completes a consultation is shown as complete
                    string sText = Strings.UCase(xAction.get_Value("Text").ToString());
                    if (sText == "TRANSFER" && Strings.UCase(Strings.Left(Conversions.ToString(xAction.get_Value("Action")), 9)) == "COMPLETE(")
                        sText = "COMPLETE";
                    switch (sText ?? "")
                    {
                        case "ANSWER":
                            {
                                tsAnswer.Enabled = true;
                                tsAnswer.Tag = xAction.get_Value("Action").ToString();
                                break;
                            }

                        case "HANGUP":
                            {
                                tsHangup.Enabled = true;
                                tsHangup.Tag = xAction.get_Value("Action").ToString();
                                tsHangup.Text = Conversions.ToString(UCClientUi.Translate("Hangup"));
                                tsHangup.ToolTipText = tsHangup.Text;
                                tsHangup.Tag = xAction.get_Value("Action").ToString();
                                break;
                            }

                        case "COMPLETE":
                            {
                                tsHangup.Enabled = true;
                                tsHangup.Text = Conversions.ToString(UCClientUi.Translate("Complete"));
                                tsHangup.ToolTipText = tsHangup.Text;
                                tsHangup.Tag = xAction.get_Value("Action").ToString();
                                break;
                            }

                        case "HOLD":
                            {
                                tsHold.Enabled = true;
                                tsHold.Text = Conversions.ToString(UCClientUi.Translate("Hold"));
                                tsHold.Image = Properties.Resources.Hold16;
                                tsHold.ToolTipText = tsHold.Text;
                                tsHold.Tag = xAction.get_Value("Action").ToString();
                                break;
                            }

                        case "UNHOLD":
                            {
                                tsHold.Enabled = true;
                                tsHold.Text = Conversions.ToString(UCClientUi.Translate("Unhold"));
                                tsHold.Image = Properties.Resources.Unhold16;
                                tsHold.ToolTipText = tsHold.Text;
                                tsHold.Tag = xAction.get_Value("Action").ToString();
                                break;
                            }

                        case "CANCEL":
                            {
                                tsHold.Enabled = true;
                                tsHold.Text = Conversions.ToString(UCClientUi.Translate("Cancel"));
                                tsHold.Image = Properties.Resources.Unhold16;
                                tsHold.ToolTipText = tsHold.Text;
                                tsHold.Tag = xAction.get_Value("Action").ToString();
                                break;
                            }

                        case "DEFLECT":
                            {
                                tsDeflect.Visible = true;
                                tsDeflect.Tag = Strings.Replace(xAction.get_Value("Action").ToString(), "MakeCall(Deflect", "Deflect(", 1, -1, CompareMethod.Text);
                                break;
                            }

                        case "CONSULT":
                            {
                                tsConsult.Visible = true;
                                tsConsult.Tag = xAction.get_Value("Action").ToString();
                                break;
                            }

                        case "TRANSFER":
                            {
                                tsTransfer.Visible = true;
                                tsTransfer.Tag = xAction.get_Value("Action").ToString();
                                break;
                            }

                        case "SEND DIGITS":
                            {
                                tsSendDtmf.Enabled = true;
                                tsSendDtmf.Tag = xAction.get_Value("Action").ToString();
                                break;
                            }
                    }
                }
            }

            // Contact actions, up to four buttons
            int nContacts = 0;
            foreach (dbPacket xData in m_CurrContact.get_SubPacket("Data").SubPackets)
            {
                foreach (dbPacket xContactAction in xData.get_SubPacket("Actions").SubPackets)
                {
                    if (Strings.Len(xContactAction.get_Value("Picture")) == 0)
                    {
                        xContactAction.set_Value("Picture", null, "MultiContact16");
                    }

                    m_tsContacts[nContacts].Text = Conversions.ToString(QT(Conversions.ToString(xContactAction.get_Value("Text"))));
                    m_tsContacts[nContacts].Image = (Image)Resources.GetPicture(Conversions.ToString(xContactAction.get_Value("Picture")));
                    if (m_tsContacts[nContacts].Image is null)
                    {
                        m_tsContacts[nContacts].Image = Properties.Resources.Contact16;
                    }

                    m_tsContacts[nContacts].Tag = xContactAction.get_Value("Action");
                    nContacts = nContacts + 1;
                    if (nContacts >= 4)
                        break;
                }

                if (nContacts >= 4)
                    break;
            }

            if (nContacts == 0 & m_CurrContact is not null && m_CurrContact.Valid())
            {
                tsContact1.Text = Conversions.ToString(QT("New contact"));
                tsContact1.Image = Properties.Resources.ContactAdd16;
                tsContact1.Tag = "DeviceAction(Action=CreateContact)";
                nContacts = nContacts + 1;
            }

            // Custom application buttons
            if (xCall.Valid())
            {
                foreach (dbPacket xApp in Common.xCombinedSettings.get_SubPacket("User\\Events\\Applications").SubPackets)
                {
                    if (nContacts >= 4)
                        break;
                    if (Strings.UCase(xApp.get_Value("Id").ToString()) == "BUTTON")
                    {
                        var tsButton = m_tsContacts[nContacts];
                        tsButton.Text = Conversions.ToString(xApp.get_Value("Text"));
                        tsButton.Image = (Image)Resources.GetPicture("CustomEvent16");
                        tsButton.Tag = "Custom(" + xApp.Name + ",ConnectionId=" + xCall.Id + ")";
                        tsButton.Visible = true;
                        nContacts = nContacts + 1;
                    }
                }
            }

            for (int i = 0; i <= nContacts - 1; i++)
                m_tsContacts[i].Visible = true;
            for (int i = nContacts; i <= 3; i++)
                m_tsContacts[i].Visible = false;
            CallList_Resize(null, null);

            ToolStripMenuItem tsDefault = null;
            if (Strings.Len(tsConsult.Tag) > 0)
            {
                tsDefault = tsConsult;
            }
            else if (Strings.Len(tsTransfer.Tag) > 0)
            {
                tsDefault = tsTransfer;
            }
            else if (Strings.Len(tsDeflect.Tag) > 0)
            {
                tsDefault = tsDeflect;
            }
            else
            {
                tsDefault = tsMakeCall;
            }

            tsMakeCalls.Text = tsDefault.Text;
            tsMakeCalls.Image = tsDefault.Image;
            tsMakeCalls.Tag = tsDefault.Tag;
            tsAnswer.Enabled = Strings.Len(tsAnswer.Tag) > 0;
            tsHangup.Enabled = Strings.Len(tsHangup.Tag) > 0;
            tsHold.Enabled = Strings.Len(tsHold.Tag) > 0;
            tsSendDtmf.Enabled = Strings.Len(tsSendDtmf.Tag) > 0;
            tsTransfer.Visible = Strings.Len(tsTransfer.Tag) > 0;
            tsDeflect.Visible = Strings.Len(tsDeflect.Tag) > 0;
            tsConsult.Visible = Strings.Len(tsConsult.Tag) > 0;
            tsMakeCall.Visible = true;
            tsContact1.Visible = Strings.Len(tsContact1.Tag) > 0;
            tsContact2.Visible = Strings.Len(tsContact2.Tag) > 0;
            tsContact3.Visible = Strings.Len(tsContact3.Tag) > 0;
            tsContact4.Visible = Strings.Len(tsContact4.Tag) > 0;
            RaiseContact(m_CurrContact, Strings.UCase(m_ActiveConn.get_Value("State").ToString()) == "CONNECTED");
            CallList_Resize(null, null);
        }

        private void Grid_MouseClick(object sender, MouseEventArgs e)
        {
            ToolStripMenuItem Item = null;
            if (e.Button != MouseButtons.Right)
                return;
            mnuActions.Items.Clear();
            foreach (ToolStripItem itmInput in tsActions.Items)
            {
                if (itmInput.Enabled)
                {
                    switch (Strings.UCase(itmInput.Name) ?? "")
                    {
                        case "TSDIGITS":
                            {
                                continue;
                            }

                        case "TSCONTACT1":
                        case "TSCONTACT2":
                        case "TSCONTACT3":
                        case "TSCONTACT4":
                            {
                                if (Strings.Len(itmInput.Tag) == 0)
                                    continue;
                                break;
                            }
                    }

                    Item = new ToolStripMenuItem(itmInput.Text, itmInput.Image, tsAction_Click);
                    Item.Tag = itmInput.Tag;
                    mnuActions.Items.Add(Item);
                }
            }

            if (mnuActions.Items.Count > 0)
            {
                mnuActions.Show(Grid, e.Location);
            }
        }

        public void ConnectionCommand(string sCommand)
        {
            var Value = "";
            if (Strings.Len(sCommand) == 0)
                return;
            if (m_Device is null)
                return;
            string sAction = sCommand;
            string sConnection = GetParam(sCommand, "ConnectionId");
            sConnection = Strings.Left(sConnection, Strings.InStr(sConnection + ",", ",", CompareMethod.Binary) - 1);
            if (Strings.UCase(Strings.Left(sAction, 16)) == "MAKECALL(CONSULT")
                sAction = "Consult";
            if (Strings.UCase(Strings.Left(sAction, 17)) == "MAKECALL(TRANSFER")
                sAction = "Transfer";
            if (Strings.UCase(Strings.Left(sAction, 16)) == "MAKECALL(DEFLECT")
                sAction = "Deflect";
            Value = Strings.Mid(sAction, Strings.InStr(sAction + "(", "(", CompareMethod.Binary) + 1);
            Value = Strings.Left(Value, Strings.InStr(Value + ",", ",", CompareMethod.Binary) - 1);
            sAction = Strings.Left(sAction, Strings.InStr(sAction + "(", "(", CompareMethod.Binary) - 1);
            string sHeldConnection = GetParam(sCommand, "HeldConnectionId");
            switch (Strings.UCase(sAction) ?? "")
            {
                case "MAKECALL":
                    {
                        m_Device.MakeCall(Value);
                        break;
                    }

                case "CONSULT":
                    {
                        m_Device.SetupTransfer(sConnection, Value);
                        break;
                    }

                case "DEFLECT":
                    {
                        m_Device.Deflect(sConnection, Value);
                        break;
                    }

                case "TRANSFER":
                    {
                        m_Device.TransferBlind(sConnection, Value);
                        break;
                    }

                case "PICKUP":
                    {
                        m_Device.Pickup(Value);
                        break;
                    }

                case "ANSWER":
                    {
                        m_Device.Answer(sConnection);
                        break;
                    }

                case "HANGUP":
                    {
                        m_Device.Hangup(sConnection);
                        break;
                    }

                case "HOLD":
                    {
                        m_Device.Hold(sConnection);
                        break;
                    }

                case "UNHOLD":
                    {
                        m_Device.Unhold(sConnection);
                        break;
                    }

                case "COMPLETE":
                    {
                        m_Device.TransferComplete(sHeldConnection, sConnection);
                        break;
                    }

                case "CANCEL":
                    {
                        m_Device.TransferCancel(sHeldConnection, sConnection);
                        break;
                    }

                case "CUSTOM":
                    {
                        var ButtonNode = Common.xCombinedSettings.get_SubPacket("User\\Events\\Applications\\" + Strings.Replace(Value, ")", "", 1, -1, CompareMethod.Binary));
                        if (ButtonNode is null || !ButtonNode.Valid())
                            break;
                        DoAppAction(Conversions.ToString(ButtonNode.get_Value("Text")), ButtonNode, ((Device)m_Device).GetConnection(sConnection));
                        break;
                    }

                case "DEVICEACTION":
                    {
                        UCClient.Interfaces.IDevice Device = UCClient.AccountManagementGlobal.GetDevice(GetParam(sCommand, "DeviceId"));
                        if ((Device is null))
                            Device = gDevice;
                        ((UCClient.Interfaces.IDeviceContacts)Device).DoAction(GetParam(sCommand, "Action"), GetParam(sCommand, "ContactId"), m_CurrContact);
                        break;
                    }

                case "MULTIACTION":
                    {
                        gTrayMenu3.RaiseAction(sCommand, new dbPacket());
                        break;
                    }

                case "CONTACT":
                    {
                        break;
                    }

                case "SENDDIGITS":
                    {
                        m_Device.SendDTMF(sConnection, GetParam(sCommand, "Digits"));
                        break;
                    }
            }
        }

        private void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            var HitTestInfo = Grid.HitTest(e.X, e.Y);
            if (HitTestInfo.RowIndex == -1)
                return;
            Grid.Rows[HitTestInfo.RowIndex].Selected = true;
            if (Grid.Rows[HitTestInfo.RowIndex].Tag is null)
                return;
            DoDragDrop(Grid.Rows[HitTestInfo.RowIndex].Tag, DragDropEffects.Move | DragDropEffects.Scroll);
        }

        public dbPacket ActiveConnection
        {
            get
            {
                return m_ActiveConn;
            }
        }

        public void RaiseContact(dbPacket xContact, bool bConnected)
        {
            if (m_LastContact is null & xContact is not null)
            {
                if (ContactChange is not null)
                    ContactChange(xContact, bConnected);
            }
            else if (m_LastContact is not null & xContact is null)
            {
                if (ContactChange is not null)
                    ContactChange(xContact, bConnected);
            }
            else if (m_LastContact is null)
            {
                if (ContactChange is not null)
                    ContactChange(null, false);
            }
            else if (xContact.OuterXml != m_LastContact.OuterXml && ContactChange is not null)
            {
                ContactChange(xContact, bConnected);
            }

            m_LastContact = xContact;
        }

        private void txtContactName_GotFocus(object sender, EventArgs e)
        {
            if ((txtContactName.Tag as dbPacket) is null || !((dbPacket)txtContactName.Tag).Valid())
            {
                tsActions.Focus();
                return;
            }

            if (m_Mode != ModeDevice)
            {
                Grid.Focus();
                return;
            }

            pnlContactName.BorderStyle = BorderStyle.FixedSingle;
            pnlContactName.Location = new Point(m_ContactLeft - 1, m_ContactTop - 1);
            pnlContactName.BackColor = Color.White;
            txtContactName.BackColor = Color.White;
        }

        private void txtContactName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13 | e.KeyChar == 27)
            {
                lblContactTel.Focus();
            }
        }

        private void txtContactName_LostFocus(object sender, EventArgs e)
        {
            if ((txtContactName.Tag as dbPacket) is null || !((dbPacket)txtContactName.Tag).Valid())
            {
                return;
            }

            pnlContactName.BorderStyle = BorderStyle.None;
            pnlContactName.Location = new Point(m_ContactLeft, m_ContactTop);
            pnlContactName.BackColor = Color.Transparent;
            txtContactName.BackColor = Color.FromArgb(240, 240, 245);
            if (m_Device is null)
                return;
            SetContactName((dbPacket)txtContactName.Tag, txtContactName.Text);
        }

        private void tsAction_Click(object sender, EventArgs e)
        {
            string sAction = Conversions.ToString(((ToolStripItem)sender).Tag);
            if (Strings.Len(sAction) == 0)
                return;
            if (m_Device is null)
                return;
            if (Strings.UCase(((ToolStripItem)sender).Name) == "TSMAKECALLS" & tsMakeCalls.DropDownButtonPressed)
                return;
            string sConnection = Strings.Mid(sAction, Strings.InStr(sAction + "ConnectionId=", "ConnectionId=", CompareMethod.Text) + 13);
            sConnection = Strings.Mid(sConnection, 1, Strings.InStr(sConnection + ")", ")", CompareMethod.Binary) - 1);
            if (Strings.UCase(Strings.Mid(sAction, 1, 16)) == "MAKECALL(CONSULT")
                sAction = "Consult";
            if (Strings.UCase(Strings.Mid(sAction, 1, 17)) == "MAKECALL(TRANSFER")
                sAction = "Transfer";
            sAction = Strings.Mid(sAction, 1, Strings.InStr(sAction + "(", "(", CompareMethod.Binary) - 1);
            string sHeldConnection = Strings.Mid(sConnection, Strings.InStr(sConnection + "HeldConnectionId=", "HeldConnectionId=", CompareMethod.Text) + 17);
            sConnection = Strings.Mid(sConnection, 1, Strings.InStr(sConnection + ",", ",", CompareMethod.Binary) - 1);
            switch (Strings.UCase(sAction) ?? "")
            {
                case "MAKECALL":
                    {
                        m_Device.MakeCall(Strings.Trim(tsDigits.Text));
                        break;
                    }

                case "CONSULT":
                    {
                        m_Device.SetupTransfer(sConnection, Strings.Trim(tsDigits.Text));
                        break;
                    }

                case "DEFLECT":
                    {
                        m_Device.Deflect(sConnection, Strings.Trim(tsDigits.Text));
                        break;
                    }

                case "TRANSFER":
                    {
                        m_Device.TransferBlind(sConnection, Strings.Trim(tsDigits.Text));
                        break;
                    }

                case "PICKUP":
                    {
                        m_Device.Pickup(Strings.Trim(tsDigits.Text));
                        break;
                    }

                case "ANSWER":
                    {
                        m_Device.Answer(sConnection);
                        break;
                    }

                case "HANGUP":
                    {
                        m_Device.Hangup(sConnection);
                        break;
                    }

                case "HOLD":
                    {
                        if (Strings.InStr(Environment.CommandLine, "-HoldAsAccount", CompareMethod.Text) > 0)
                        {
                            m_Device.Feature("AccountCode", "1234");
                        }
                        else
                        {
                            m_Device.Hold(sConnection);
                        }

                        break;
                    }

                case "UNHOLD":
                    {
                        m_Device.Unhold(sConnection);
                        break;
                    }

                case "COMPLETE":
                    {
                        m_Device.TransferComplete(sHeldConnection, sConnection);
                        break;
                    }

                case "CONFERENCE":
                    {
                        m_Device.ConferenceComplete(sHeldConnection, sConnection);
                        break;
                    }

                case "CANCEL":
                    {
                        m_Device.TransferCancel(sHeldConnection, sConnection);
                        break;
                    }

                case "DEVICEACTION":
                    {
                        UCClient.Interfaces.IDevice Device = UCClient.AccountManagementGlobal.GetDevice(GetParam(Conversions.ToString(((ToolStripItem)sender).Tag), "DeviceId"));
                        if ((Device is null))
                            Device = gDevice;
                        ((UCClient.Interfaces.IDeviceContacts)Device).DoAction(GetParam(Conversions.ToString(((ToolStripItem)sender).Tag), "Action"), GetParam(Conversions.ToString(((ToolStripItem)sender).Tag), "ContactId"), m_CurrContact);
                        break;
                    }

                default:
                    {
                        gTrayMenu3.RaiseAction(Conversions.ToString(((ToolStripItem)sender).Tag), m_CurrContact);
                        break;
                    }
            }

            tsDigits.Text = "";
            if (Strings.UCase(((ToolStripItem)sender).Name) == "TSMAKECALLS")
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(tsDigitsClear));
            }
            else
            {
                tsDigits_Leave(null, null);
            }
        }

        private void SetContactName(dbPacket xContact, string sName)
        {
            if ((xContact is null) || !xContact.Valid())
                return;
            gSession.dbSet("CONTACT", new dbFilter("Id", xContact.Id), new dbValues("Name=" + sName), null, "IGNORE");
        }

        private void CallList2_Disposed(object sender, EventArgs e)
        {
            if (m_Connections is not null)
            {
                m_Connections.Dispose();
                m_Connections = null;
            }

            if (m_Device is not null)
            {
                m_Device = null;
            }
        }

        private void CallList_Resize(object sender, EventArgs e)
        {
            int total = 0;
            int max = 0;
            int colspan = 0;
            int i = 0;
            int cols = 0;
            pnlContact.Visible = ShowPanel;
            Grid.ColumnHeadersVisible = ShowHeaders;
            tsActions.Visible = ShowActions;
            if (ShowPanel)
            {
                pnlContact.Top = Height - pnlContact.Height + 3;
                Grid.Height = Height - Grid.Top - pnlContact.Height + 4;
            }
            else
            {
                Grid.Height = Height - Grid.Top - Common.ConvertToInt32(ShowActions ? tsActions.Height : 0);
                tsActions.Parent = this;
                tsActions.Top = Height - tsActions.Height;
            }

            if ((m_Device is null))
                return;
            if (!ShowActions)
                return;
            cols = 5; // relative into array sorted by widths
            i = 0;
            while (i <= 3)
            {
                if (Strings.Len(m_tsContacts[i].Tag) > 0)
                {
                    m_ActionWidth[i + 6] = m_tsContacts[i].Width;
                    cols = cols + 1;
                }
                else
                {
                    m_ActionWidth[i + 6] = 0;
                }

                i = i + 1;
            }

            colspan = cols;
            i = cols;
            while (i >= 0)
            {
                max = 100;
                total = (cols - i) * 20;
                var loopTo = i;
                for (int c = loopTo; c >= 1; c += -1)
                    total = total + m_ActionWidth[c];
                if (total <= tsActions.Width - max)
                {
                    var loopTo1 = i;
                    for (int c = 1; c <= loopTo1; c++)
                    {
                        tsActions.Items[c].Width = m_ActionWidth[c];
                        tsActions.Items[c].DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    }

                    var loopTo2 = cols;
                    for (int c = i + 1; c <= loopTo2; c++)
                    {
                        tsActions.Items[c].Width = 20;
                        tsActions.Items[c].DisplayStyle = ToolStripItemDisplayStyle.Image;
                    }

                    return;
                }

                i = i - 1;
            }

            var loopTo3 = cols;
            for (int c = 1; c <= loopTo3; c++)
            {
                tsActions.Items[c].Width = 20;
                tsActions.Items[c].DisplayStyle = ToolStripItemDisplayStyle.Image;
            }
        }

        private void tsDigits_Enter(object sender, EventArgs e)
        {
            if (tsDigits.Font.Italic)
            {
                tsDigits.Font = new Font(tsDigits.Font, FontStyle.Regular);
                tsDigits.ForeColor = Color.Black;
                tsDigits.Text = "";
            }
        }

        private void tsDigits_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                tsAction_Click(tsMakeCalls, null);
                Grid.Focus();
            }
            else if (e.KeyChar == 27)
            {
                tsDigits.Text = "";
                Grid.Focus();
            }
        }

        private void tsDigits_Leave(object sender, EventArgs e)
        {
            if (Strings.Len(tsDigits.Text) == 0)
            {
                tsDigits.Font = new Font(tsDigits.Font, FontStyle.Italic);
                tsDigits.ForeColor = Color.LightGray;
                tsDigits.Text = Conversions.ToString(UCClientUi.Translate("(Enter number)"));
            }
        }

        private void tsDigitsClear(object state)
        {
            Thread.Sleep(10);
            try
            {
                BeginInvoke(new EventHandler(tsDigits_Leave), new object[2]);
            }
            catch (InvalidOperationException)
            {
            }
        }

        private void tsDigits_TextChanged(object sender, EventArgs e)
        {
            bool bEnabled = false;
            bEnabled = tsDigits.ForeColor != Color.LightGray;
            tsMakeCalls.Enabled = bEnabled;
        }

        public void Translate()
        {
            UCClientUi.Translate(this);
            UCClientUi.Translate(tsActions);
            tsDigits.Text = Conversions.ToString(UCClientUi.Translate(tsDigits.Text));
        }

        public void LoadCustom()
        {
            string colcustom = Columns;
            DataGridViewColumn Column = null;
            string[] Item;
            foreach (string s in new[] { colcustom })
            {
                if (Strings.Len(s) == 0)
                    continue;
                Item = s.Split(',');
                Column = Grid.Columns[Item[0]];
                if (Column is not null)
                {
                    if (Conversion.Val(Item[2]) == -1d)
                    {
                        Column.Visible = false;
                    }
                    else if (Conversion.Val(Item[2]) == -2d)
                    {
                        Column.Visible = true;
                    }
                    else
                    {
                        Column.Width = Conversions.ToInteger(Math.Max(Conversion.Val(Item[2]), 10d));
                    }

                    if (Conversion.Val(Item[1]) > 0d)
                    {
                        Column.DisplayIndex = Conversions.ToInteger(Item[1]);
                    }
                }
            }
        }

        public int CallCount
        {
            get
            {
                int i = 0;
                for (int r = 0, loopTo = Grid.RowCount - 1; r <= loopTo; r++)
                {
                    if (Grid.Rows[r].Tag is not null && Strings.Len(((dbPacket)Grid.Rows[r].Tag).Id) > 0)
                    {
                        i = i + 1;
                    }
                }

                return i;
            }
        }

        private void Grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }

        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components is not null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private IContainer components;
        public DataGridView Grid;
        internal System.Windows.Forms.Timer Timer1;
        internal Panel pnlContact;
        internal Label lblLocal;
        internal Label picDirection;
        internal Label lblBorder2;
        internal Label picState;
        internal ToolStrip tsActions;
        internal ToolStripButton tsAnswer;
        internal Label lblContactTel;
        internal Label lblBorder;
        internal Label lblWait;
        internal Label picWait;
        internal Label lblDuration;
        internal Label picDur;
        internal ToolStripButton tsHangup;
        internal ToolStripButton tsHold;
        internal ToolTip ToolTip1;
        internal Panel pnlContactName;
        internal TextBox txtContactName;
        internal ToolStripSplitButton tsMakeCalls;
        internal ToolStripMenuItem tsMakeCall;
        internal ToolStripMenuItem tsConsult;
        internal ToolStripMenuItem tsTransfer;
        internal ToolStripMenuItem tsDeflect;
        internal ToolStripTextBox tsDigits;
        internal ToolStripDropDownButton tsSendDtmf;
        internal ToolStripMenuItem tsPickup;
        internal ctlTransparent pnlTransparent;
        internal ContextMenuStrip mnuActions;
        internal ToolStripButton tsContact1;
        internal ToolStripButton tsContact2;
        internal ToolStripButton tsContact3;
        internal ToolStripButton tsContact4;
        internal DataGridViewImageColumn colPicture;
        internal DataGridViewTextBoxColumn colStart;
        internal DataGridViewTextBoxColumn colDevice;
        internal DataGridViewImageColumn colContactIcon;
        internal DataGridViewTextBoxColumn colContact;
        internal DataGridViewTextBoxColumn colFrom;
        internal DataGridViewTextBoxColumn colTo;
        internal DataGridViewTextBoxColumn colState;
        internal DataGridViewTextBoxColumn colDirection;
        internal DataGridViewTextBoxColumn colDuration;
        internal DataGridViewTextBoxColumn colTrunk;

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new Container();
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new DataGridViewCellStyle();
            var dataGridViewCellStyle3 = new DataGridViewCellStyle();
            Grid = new DataGridView();
            colPicture = new DataGridViewImageColumn();
            colStart = new DataGridViewTextBoxColumn();
            colDevice = new DataGridViewTextBoxColumn();
            colContactIcon = new DataGridViewImageColumn();
            colContact = new DataGridViewTextBoxColumn();
            colFrom = new DataGridViewTextBoxColumn();
            colTo = new DataGridViewTextBoxColumn();
            colState = new DataGridViewTextBoxColumn();
            colDirection = new DataGridViewTextBoxColumn();
            colDuration = new DataGridViewTextBoxColumn();
            colTrunk = new DataGridViewTextBoxColumn();
            Timer1 = new System.Windows.Forms.Timer(components);
            pnlContact = new Panel();
            pnlContactName = new Panel();
            txtContactName = new TextBox();
            lblContactTel = new Label();
            lblWait = new Label();
            picWait = new Label();
            lblDuration = new Label();
            picDur = new Label();
            lblLocal = new Label();
            picDirection = new Label();
            lblBorder2 = new Label();
            tsActions = new ToolStrip();
            tsDigits = new ToolStripTextBox();
            tsMakeCalls = new ToolStripSplitButton();
            tsConsult = new ToolStripMenuItem();
            tsTransfer = new ToolStripMenuItem();
            tsDeflect = new ToolStripMenuItem();
            tsMakeCall = new ToolStripMenuItem();
            tsPickup = new ToolStripMenuItem();
            tsAnswer = new ToolStripButton();
            tsHangup = new ToolStripButton();
            tsHold = new ToolStripButton();
            tsSendDtmf = new ToolStripDropDownButton();
            tsContact1 = new ToolStripButton();
            tsContact2 = new ToolStripButton();
            tsContact3 = new ToolStripButton();
            tsContact4 = new ToolStripButton();
            lblBorder = new Label();
            picState = new Label();
            pnlTransparent = new ctlTransparent();
            ToolTip1 = new ToolTip(components);
            mnuActions = new ContextMenuStrip(components);
            ((ISupportInitialize)Grid).BeginInit();
            pnlContact.SuspendLayout();
            pnlContactName.SuspendLayout();
            tsActions.SuspendLayout();
            SuspendLayout();
            // 
            // Grid
            // 
            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;
            Grid.AllowUserToOrderColumns = true;
            Grid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(242, 250, 255);
            Grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            Grid.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Grid.BackgroundColor = Color.White;
            Grid.BackgroundImageLayout = ImageLayout.None;
            Grid.BorderStyle = BorderStyle.Fixed3D;
            Grid.CellBorderStyle = DataGridViewCellBorderStyle.None;
            Grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            Grid.Columns.AddRange(new DataGridViewColumn[] { colPicture, colStart, colDevice, colContactIcon, colContact, colFrom, colTo, colState, colDirection, colDuration, colTrunk });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 9f);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(170, 210, 245);
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            Grid.DefaultCellStyle = dataGridViewCellStyle2;
            Grid.EditMode = DataGridViewEditMode.EditProgrammatically;
            Grid.Location = new Point(0, 0);
            Grid.MultiSelect = false;
            Grid.Name = "Grid";
            Grid.ReadOnly = true;
            Grid.RowHeadersVisible = false;
            Grid.ScrollBars = ScrollBars.Vertical;
            Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Grid.ShowCellErrors = false;
            Grid.ShowRowErrors = false;
            Grid.Size = new Size(661, 156);
            Grid.StandardTab = true;
            Grid.TabIndex = 11;
            // 
            // colPicture
            // 
            colPicture.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colPicture.DataPropertyName = "Picture";
            colPicture.HeaderText = "";
            colPicture.Name = "colPicture";
            colPicture.ReadOnly = true;
            colPicture.Resizable = DataGridViewTriState.False;
            colPicture.Width = 24;
            // 
            // colStart
            // 
            colStart.DataPropertyName = "Start";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            colStart.DefaultCellStyle = dataGridViewCellStyle3;
            colStart.HeaderText = "Time";
            colStart.Name = "colStart";
            colStart.ReadOnly = true;
            colStart.SortMode = DataGridViewColumnSortMode.Programmatic;
            colStart.Width = 50;
            // 
            // colDevice
            // 
            colDevice.DataPropertyName = "Device";
            colDevice.HeaderText = "Device";
            colDevice.Name = "colDevice";
            colDevice.ReadOnly = true;
            colDevice.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // colContactIcon
            // 
            colContactIcon.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colContactIcon.DataPropertyName = "ContactIcon";
            colContactIcon.HeaderText = "";
            colContactIcon.Name = "colContactIcon";
            colContactIcon.ReadOnly = true;
            colContactIcon.Resizable = DataGridViewTriState.False;
            colContactIcon.Visible = false;
            colContactIcon.Width = 16;
            // 
            // colContact
            // 
            colContact.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colContact.DataPropertyName = "Contact";
            colContact.HeaderText = "Contact";
            colContact.MinimumWidth = 120;
            colContact.Name = "colContact";
            colContact.ReadOnly = true;
            colContact.Resizable = DataGridViewTriState.False;
            colContact.SortMode = DataGridViewColumnSortMode.Programmatic;
            colContact.Visible = false;
            // 
            // colFrom
            // 
            colFrom.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colFrom.DataPropertyName = "CallerContact";
            colFrom.FillWeight = 50f;
            colFrom.HeaderText = "Caller";
            colFrom.MinimumWidth = 120;
            colFrom.Name = "colFrom";
            colFrom.ReadOnly = true;
            colFrom.Resizable = DataGridViewTriState.False;
            colFrom.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // colTo
            // 
            colTo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colTo.DataPropertyName = "CalledContact";
            colTo.FillWeight = 50f;
            colTo.HeaderText = "Called";
            colTo.MinimumWidth = 120;
            colTo.Name = "colTo";
            colTo.ReadOnly = true;
            colTo.Resizable = DataGridViewTriState.False;
            colTo.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // colState
            // 
            colState.DataPropertyName = "State";
            colState.HeaderText = "State";
            colState.Name = "colState";
            colState.ReadOnly = true;
            colState.SortMode = DataGridViewColumnSortMode.Programmatic;
            colState.Width = 80;
            // 
            // colDirection
            // 
            colDirection.DataPropertyName = "Direction";
            colDirection.HeaderText = "Direction";
            colDirection.Name = "colDirection";
            colDirection.ReadOnly = true;
            colDirection.SortMode = DataGridViewColumnSortMode.Programmatic;
            colDirection.Width = 60;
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
            // colTrunk
            // 
            colTrunk.DataPropertyName = "Trunk";
            colTrunk.HeaderText = "Trunk";
            colTrunk.Name = "colTrunk";
            colTrunk.ReadOnly = true;
            colTrunk.SortMode = DataGridViewColumnSortMode.Programmatic;
            colTrunk.Width = 60;
            // 
            // Timer1
            // 
            Timer1.Enabled = true;
            Timer1.Interval = 1000;
            // 
            // pnlContact
            // 
            pnlContact.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlContact.BackgroundImage = Properties.Resources.PresencePanel;
            pnlContact.BorderStyle = BorderStyle.Fixed3D;
            pnlContact.Controls.Add(pnlContactName);
            pnlContact.Controls.Add(lblContactTel);
            pnlContact.Controls.Add(lblWait);
            pnlContact.Controls.Add(picWait);
            pnlContact.Controls.Add(lblDuration);
            pnlContact.Controls.Add(picDur);
            pnlContact.Controls.Add(lblLocal);
            pnlContact.Controls.Add(picDirection);
            pnlContact.Controls.Add(lblBorder2);
            pnlContact.Controls.Add(tsActions);
            pnlContact.Controls.Add(lblBorder);
            pnlContact.Controls.Add(picState);
            pnlContact.Controls.Add(pnlTransparent);
            pnlContact.Location = new Point(-1, 155);
            pnlContact.Name = "pnlContact";
            pnlContact.Size = new Size(664, 106);
            pnlContact.TabIndex = 13;
            // 
            // pnlContactName
            // 
            pnlContactName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlContactName.BackColor = Color.Transparent;
            pnlContactName.Controls.Add(txtContactName);
            pnlContactName.Location = new Point(162, 10);
            pnlContactName.Margin = new Padding(1);
            pnlContactName.Name = "pnlContactName";
            pnlContactName.Size = new Size(374, 33);
            pnlContactName.TabIndex = 16;
            // 
            // txtContactName
            // 
            txtContactName.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtContactName.BackColor = Color.FromArgb(240, 240, 245);
            txtContactName.BorderStyle = BorderStyle.None;
            txtContactName.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtContactName.Location = new Point(2, 2);
            txtContactName.Margin = new Padding(0);
            txtContactName.Name = "txtContactName";
            txtContactName.Size = new Size(369, 22);
            txtContactName.TabIndex = 3;
            txtContactName.Text = "(Contact name)";
            // 
            // lblContactTel
            // 
            lblContactTel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblContactTel.AutoEllipsis = true;
            lblContactTel.AutoSize = true;
            lblContactTel.BackColor = Color.Transparent;
            lblContactTel.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblContactTel.Location = new Point(47, 13);
            lblContactTel.Name = "lblContactTel";
            lblContactTel.Size = new Size(91, 21);
            lblContactTel.TabIndex = 1;
            lblContactTel.Text = "(contact tel)";
            // 
            // lblWait
            // 
            lblWait.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblWait.AutoEllipsis = true;
            lblWait.BackColor = Color.Transparent;
            lblWait.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblWait.Location = new Point(600, 20);
            lblWait.Name = "lblWait";
            lblWait.Size = new Size(52, 17);
            lblWait.TabIndex = 15;
            lblWait.Text = "(wait)";
            lblWait.Visible = false;
            // 
            // picWait
            // 
            picWait.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            picWait.AutoEllipsis = true;
            picWait.BackColor = Color.Transparent;
            picWait.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            picWait.Image = Properties.Resources.WaitTime16;
            picWait.Location = new Point(580, 20);
            picWait.Name = "picWait";
            picWait.Size = new Size(19, 18);
            picWait.TabIndex = 14;
            ToolTip1.SetToolTip(picWait, "Wait time");
            picWait.Visible = false;
            // 
            // lblDuration
            // 
            lblDuration.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblDuration.AutoEllipsis = true;
            lblDuration.BackColor = Color.Transparent;
            lblDuration.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblDuration.Location = new Point(587, 46);
            lblDuration.Name = "lblDuration";
            lblDuration.Size = new Size(62, 17);
            lblDuration.TabIndex = 13;
            lblDuration.Text = "(duration)";
            // 
            // picDur
            // 
            picDur.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            picDur.AutoEllipsis = true;
            picDur.BackColor = Color.Transparent;
            picDur.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            picDur.Image = Properties.Resources.Duration16;
            picDur.Location = new Point(567, 45);
            picDur.Name = "picDur";
            picDur.Size = new Size(19, 18);
            picDur.TabIndex = 12;
            ToolTip1.SetToolTip(picDur, "Duration");
            // 
            // lblLocal
            // 
            lblLocal.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblLocal.AutoEllipsis = true;
            lblLocal.AutoSize = true;
            lblLocal.BackColor = Color.Transparent;
            lblLocal.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblLocal.Location = new Point(47, 45);
            lblLocal.Name = "lblLocal";
            lblLocal.Size = new Size(40, 15);
            lblLocal.TabIndex = 11;
            lblLocal.Text = "(local)";
            // 
            // picDirection
            // 
            picDirection.AutoEllipsis = true;
            picDirection.BackColor = Color.Transparent;
            picDirection.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            picDirection.Location = new Point(19, 46);
            picDirection.Name = "picDirection";
            picDirection.Size = new Size(19, 18);
            picDirection.TabIndex = 10;
            // 
            // lblBorder2
            // 
            lblBorder2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            lblBorder2.AutoEllipsis = true;
            lblBorder2.BackColor = Color.Gray;
            lblBorder2.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblBorder2.Location = new Point(659, 0);
            lblBorder2.Name = "lblBorder2";
            lblBorder2.Size = new Size(1, 104);
            lblBorder2.TabIndex = 8;
            // 
            // tsActions
            // 
            tsActions.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tsActions.AutoSize = false;
            tsActions.Dock = DockStyle.None;
            tsActions.GripStyle = ToolStripGripStyle.Hidden;
            tsActions.Items.AddRange(new ToolStripItem[] { tsDigits, tsMakeCalls, tsAnswer, tsHangup, tsHold, tsSendDtmf, tsContact1, tsContact2, tsContact3, tsContact4 });
            tsActions.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            tsActions.Location = new Point(0, 70);
            tsActions.Name = "tsActions";
            tsActions.Size = new Size(663, 29);
            tsActions.Stretch = true;
            tsActions.TabIndex = 4;
            // 
            // tsDigits
            // 
            tsDigits.AutoSize = false;
            tsDigits.Font = new Font("Segoe UI", 9f, FontStyle.Italic, GraphicsUnit.Point, 0);
            tsDigits.ForeColor = Color.LightGray;
            tsDigits.Name = "tsDigits";
            tsDigits.Size = new Size(104, 23);
            tsDigits.Text = " (Enter number)";
            // 
            // tsMakeCalls
            // 
            tsMakeCalls.AutoSize = false;
            tsMakeCalls.DropDownItems.AddRange(new ToolStripItem[] { tsConsult, tsTransfer, tsDeflect, tsMakeCall, tsPickup });
            tsMakeCalls.Image = Properties.Resources.MakeCall16;
            tsMakeCalls.ImageTransparentColor = Color.Magenta;
            tsMakeCalls.Name = "tsMakeCalls";
            tsMakeCalls.Size = new Size(90, 22);
            tsMakeCalls.Text = "Make call";
            // 
            // tsConsult
            // 
            tsConsult.Image = Properties.Resources.Consult16;
            tsConsult.Name = "tsConsult";
            tsConsult.Size = new Size(124, 22);
            tsConsult.Text = "Consult";
            // 
            // tsTransfer
            // 
            tsTransfer.Image = Properties.Resources.Transfer16;
            tsTransfer.Name = "tsTransfer";
            tsTransfer.Size = new Size(124, 22);
            tsTransfer.Text = "Transfer";
            // 
            // tsDeflect
            // 
            tsDeflect.Image = Properties.Resources.Deflect16;
            tsDeflect.Name = "tsDeflect";
            tsDeflect.Size = new Size(124, 22);
            tsDeflect.Tag = "Deflect()";
            tsDeflect.Text = "Deflect";
            // 
            // tsMakeCall
            // 
            tsMakeCall.Image = Properties.Resources.MakeCall16;
            tsMakeCall.Name = "tsMakeCall";
            tsMakeCall.Size = new Size(124, 22);
            tsMakeCall.Tag = "MakeCall()";
            tsMakeCall.Text = "Make call";
            // 
            // tsPickup
            // 
            tsPickup.Image = Properties.Resources.Pickup16;
            tsPickup.Name = "tsPickup";
            tsPickup.Size = new Size(124, 22);
            tsPickup.Tag = "Pickup()";
            tsPickup.Text = "Pickup";
            // 
            // tsAnswer
            // 
            tsAnswer.AutoSize = false;
            tsAnswer.Image = Properties.Resources.Answer16;
            tsAnswer.ImageScaling = ToolStripItemImageScaling.None;
            tsAnswer.ImageTransparentColor = Color.Magenta;
            tsAnswer.Name = "tsAnswer";
            tsAnswer.Size = new Size(66, 22);
            tsAnswer.Text = "Answer";
            // 
            // tsHangup
            // 
            tsHangup.AutoSize = false;
            tsHangup.Image = Properties.Resources.Hangup16;
            tsHangup.ImageScaling = ToolStripItemImageScaling.None;
            tsHangup.ImageTransparentColor = Color.Magenta;
            tsHangup.Name = "tsHangup";
            tsHangup.Size = new Size(80, 22);
            tsHangup.Text = "Hangup";
            // 
            // tsHold
            // 
            tsHold.AutoSize = false;
            tsHold.Image = Properties.Resources.Hold16;
            tsHold.ImageScaling = ToolStripItemImageScaling.None;
            tsHold.ImageTransparentColor = Color.Magenta;
            tsHold.Name = "tsHold";
            tsHold.Size = new Size(65, 19);
            tsHold.Text = "Hold";
            // 
            // tsSendDtmf
            // 
            tsSendDtmf.AutoSize = false;
            tsSendDtmf.AutoToolTip = false;
            tsSendDtmf.Image = Properties.Resources.SendDigits16;
            tsSendDtmf.ImageScaling = ToolStripItemImageScaling.None;
            tsSendDtmf.ImageTransparentColor = Color.Magenta;
            tsSendDtmf.Margin = new Padding(0);
            tsSendDtmf.Name = "tsSendDtmf";
            tsSendDtmf.ShowDropDownArrow = false;
            tsSendDtmf.Size = new Size(80, 19);
            tsSendDtmf.Text = "Send digit";
            // 
            // tsContact1
            // 
            tsContact1.Image = Properties.Resources.Contact16;
            tsContact1.ImageScaling = ToolStripItemImageScaling.None;
            tsContact1.ImageTransparentColor = Color.Magenta;
            tsContact1.Name = "tsContact1";
            tsContact1.Size = new Size(23, 26);
            tsContact1.Visible = false;
            // 
            // tsContact2
            // 
            tsContact2.Image = Properties.Resources.Contact16;
            tsContact2.ImageScaling = ToolStripItemImageScaling.None;
            tsContact2.ImageTransparentColor = Color.Magenta;
            tsContact2.Name = "tsContact2";
            tsContact2.Size = new Size(23, 26);
            tsContact2.Visible = false;
            // 
            // tsContact3
            // 
            tsContact3.Image = Properties.Resources.Contact16;
            tsContact3.ImageScaling = ToolStripItemImageScaling.None;
            tsContact3.ImageTransparentColor = Color.Magenta;
            tsContact3.Name = "tsContact3";
            tsContact3.Size = new Size(23, 26);
            tsContact3.Visible = false;
            // 
            // tsContact4
            // 
            tsContact4.Image = Properties.Resources.Contact16;
            tsContact4.ImageScaling = ToolStripItemImageScaling.None;
            tsContact4.ImageTransparentColor = Color.Magenta;
            tsContact4.Name = "tsContact4";
            tsContact4.Size = new Size(23, 26);
            tsContact4.Visible = false;
            // 
            // lblBorder
            // 
            lblBorder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblBorder.AutoEllipsis = true;
            lblBorder.BackColor = Color.Gray;
            lblBorder.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblBorder.Location = new Point(0, 69);
            lblBorder.Name = "lblBorder";
            lblBorder.Size = new Size(663, 1);
            lblBorder.TabIndex = 5;
            // 
            // picState
            // 
            picState.AutoEllipsis = true;
            picState.BackColor = Color.Transparent;
            picState.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            picState.Location = new Point(5, 3);
            picState.Name = "picState";
            picState.Size = new Size(47, 46);
            picState.TabIndex = 7;
            // 
            // pnlTransparent
            // 
            pnlTransparent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlTransparent.BackColor = Color.FromArgb(240, 240, 245);
            pnlTransparent.Font = new Font("Segoe UI", 9f);
            pnlTransparent.ForeColor = Color.Black;
            pnlTransparent.Location = new Point(3, 9);
            pnlTransparent.Name = "pnlTransparent";
            pnlTransparent.ShowLine = false;
            pnlTransparent.Size = new Size(652, 58);
            pnlTransparent.TabIndex = 17;
            pnlTransparent.Visible = false;
            // 
            // mnuActions
            // 
            mnuActions.Name = "mnuContext";
            mnuActions.Size = new Size(61, 4);
            // 
            // CallList
            // 
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlContact);
            Controls.Add(Grid);
            Font = new Font("Segoe UI", 9f);
            Name = "CallList";
            Size = new Size(661, 257);
            ((ISupportInitialize)Grid).EndInit();
            pnlContact.ResumeLayout(false);
            pnlContact.PerformLayout();
            pnlContactName.ResumeLayout(false);
            pnlContactName.PerformLayout();
            tsActions.ResumeLayout(false);
            tsActions.PerformLayout();
            ResumeLayout(false);
        }
    }
}
