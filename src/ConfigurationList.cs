/*
 * Shows the entities of one type in a grid under a toolbar and keeps the grid in step with a live
 * entity collection. Setting EntityType chooses which toolbar items show, names the first task,
 * and rebuilds the grid columns. Initialize then sets the type, builds a field list from those
 * columns, loads the collection through the session, draws the rows and sorts them. After that,
 * the collection's Added, Updated and Removed events drive RedrawRow and RemoveRow, which move
 * themselves onto the UI thread when needed. Toolbar, task and custom clicks all reach
 * tsButton_Click, which acts on the item's Tag or name; search hides and deselects rows that don't
 * match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using UCClient;
using System.ComponentModel;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace UCClientUI
{
    public partial class ConfigurationList
    {
        /// <summary>
        /// Holds the type in upper case: the EntityType setter stores it that way, and Initialize
        /// sets it again from its argument.
        /// </summary>
        public string m_EntityType;
        private Entities withEvents_m_Entities;
        private dbPacket m_Filter;

        /// <summary>
        /// Swapping the collection unhooks the old one's events before hooking the new one's.
        /// Without that, a replaced collection would keep redrawing or removing rows in this grid.
        /// Assigning null only unhooks.
        /// </summary>
        public Entities m_Entities
        {
            get
            {
                return withEvents_m_Entities;
            }
            set
            {
                if (withEvents_m_Entities != null)
                {
                    withEvents_m_Entities.Added -= this.m_Entities_Added;
                    withEvents_m_Entities.Removed -= this.m_Entities_Removed;
                    withEvents_m_Entities.Updated -= this.m_Entities_Updated;
                }

                withEvents_m_Entities = value;

                if (withEvents_m_Entities != null)
                {
                    withEvents_m_Entities.Added += this.m_Entities_Added;
                    withEvents_m_Entities.Removed += this.m_Entities_Removed;
                    withEvents_m_Entities.Updated += this.m_Entities_Updated;
                }
            }
        }
        [Browsable(true)]
        public string EntityType
        {
            get
            {
                return m_EntityType;
            }

            set
            {
                // Each entry is separated by ';' and reads "Field" or "Field,Header". With no
                // header part, the field name is used as the header. The cases below may replace
                // this default.
                string xList = "ShortName,Short name;Name";
                string xHeader = null;
                DataGridViewTextBoxColumn xColumn = null;

                // Visibility is reset to a baseline before the switch, so a type set earlier
                // leaves nothing behind. Only the items each case lists change afterwards.
                m_EntityType = Strings.UCase(value);
                tsAdd.Visible = true;
                tsDuplicate.Visible = false;
                tsEdit.Visible = true;
                tsRemove.Visible = true;
                tsPrint.Visible = false;
                tsTasks.Visible = true;
                tsTask1.Visible = true;
                tsTask2.Visible = false;
                tsTask3.Visible = false;
                tsTask4.Visible = false;
                tsCustom1.Visible = false;
                tsCustom2.Visible = false;

                switch (Strings.UCase(m_EntityType) ?? "")
                {

                    case "USER":
                        {
                            tsTask1.Text = "Apply user settings";
                            // The Tag, not the menu text, is what tsButton_Click matches. The text
                            // can therefore be translated without changing the action.
                            tsTask1.Tag = "SendSettings";

                            xList = "ShortName,Short name;Name;State";
                            break;
                        }

                    case "COMPUTER":
                        {
                            tsTask1.Text = "Send software package";
                            tsTask1.Tag = "SendPackage";
                            break;
                        }

                    case "PACKAGE":
                        {
                            tsTask1.Text = "Import package";
                            tsTask1.Tag = "ImportPackage";
                            break;
                        }

                    case "USERPROFILE":
                        {
                            tsTask1.Text = "Create new settings from user";
                            tsTask1.Tag = "CreateProfile";
                            break;
                        }

                    case "DEVICE":
                        {
                            tsTask1.Text = "Reset";
                            tsTask1.Tag = "Reset";
                            xList = "ShortName,Short name;Name;Department;State";
                            break;
                        }

                    // Calls are view-only here: add, edit, remove and the task menu are all
                    // hidden.
                    case "CALL":
                        {
                            tsAdd.Visible = false;
                            tsEdit.Visible = false;
                            tsRemove.Visible = false;
                            tsTasks.Visible = false;
                            break;
                        }

                    case "SESSION":
                        {
                            tsAdd.Visible = false;
                            tsEdit.Visible = false;
                            tsRemove.Visible = false;
                            tsTask1.Text = "Reset";
                            tsTask1.Tag = "Reset";
                            break;
                        }

                    // Uses the first custom button in place of the task menu. Its Tag reaches
                    // tsButton_Click through tsTask_Click.
                    case "ADRECOMMENDATION":
                        {
                            tsAdd.Visible = false;
                            tsEdit.Visible = false;
                            tsRemove.Visible = true;
                            tsTasks.Visible = false;
                            tsCustom1.Visible = true;
                            tsCustom2.Visible = true;

                            tsCustom1.Text = "Do recommendation";
                            tsCustom1.Tag = "DoSelected";
                            break;
                        }

                    case "MATCHING":
                        {
                            tsSearch.Visible = false;
                            tsLabel.Visible = false;
                            tsTasks.Visible = false;
                            break;
                        }

                    case "EQUIPMENT":
                        {
                            tsTasks.Visible = false;
                            xList = "Name;State";
                            break;
                        }

                    default:
                        {
                            tsTasks.Visible = false;
                            break;
                        }
                }
                // Rebuilds the columns from scratch. The hidden Id column and the icon column
                // always come first at index 0 and 1, so the first listed field lands at index 2,
                // which Initialize sorts by.
                Grid.Columns.Clear();
                Grid.Columns.Add(colId);
                Grid.Columns.Add(colIcon);

                foreach (string xItem in xList.Split(';'))
                {
                    string xField = xItem;
                    if (Strings.Len(xField) != 0)
                    {
                        // Splits an entry at its first comma. Appending "," makes an entry without
                        // one split too: for "ShortName,Short name", InStr gives 10, so the header
                        // is "Short name" and the field "ShortName". For "Name", InStr gives 5, so
                        // the header is "" and falls back to "Name".
                        xHeader = Strings.Mid(xField, Strings.InStr(xField + ",", ",", CompareMethod.Binary) + 1);
                        xField = Strings.Left(xField, Strings.InStr(xField + ",", ",", CompareMethod.Binary) - 1);
                        if (Strings.Len(xHeader) == 0)
                            xHeader = xField;
                        switch (Strings.UCase(xField) ?? "")
                        {
                            // Id and Icon are already in place, so listing them again adds
                            // nothing.
                            case "ID":
                                {
                                    continue;
                                }

                            case "ICON":
                                {
                                    continue;
                                }

                            // The designer's column objects are reused for known fields, which
                            // keeps their widths, such as 75 for the short name and fill for the
                            // name.
                            case "SHORTNAME":
                                {
                                    xColumn = colShortName;
                                    break;
                                }

                            case "NAME":
                                {
                                    xColumn = colName;
                                    break;
                                }

                            case "STATE":
                                {
                                    xColumn = colState;
                                    break;
                                }

                            // Any other field, such as Department for devices, gets a fresh
                            // 120-wide column that sorts when its header is clicked.
                            default:
                                {
                                    xColumn = new DataGridViewTextBoxColumn();
                                    xColumn.Width = 120;
                                    xColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                                    break;
                                }
                        }

                        // The data property name is what RedrawRow and Initialize read to decide
                        // which entity value fills the column and which fields to request. The
                        // header goes through QT before display.
                        xColumn.DataPropertyName = xField;
                        xColumn.HeaderText = UCClientUi.QT(xHeader);
                        Grid.Columns.Add(xColumn);
                    }
                }
            }
        }

        private void tsButton_Click(object sender, EventArgs e)
        {
            // Drops the two-character "ts" prefix from the item name, e.g. "tsRemove" gives
            // "Remove", which is then matched upper-cased below. A task item names its task in its
            // Tag (e.g. "Reset").
            string xButton = Convert.ToString(((ToolStripItem)sender).Tag ?? Strings.Mid(((ToolStripItem)sender).Name, 3));
            // Only selected rows still visible after a search go into the Id filter.
            // tsSearch_TextChanged also deselects hidden rows, so the two agree.
            var xFilter = new dbFilter();
            foreach (DataGridViewRow xRow in Grid.SelectedRows)
            {
                if (xRow.Visible)
                    xFilter.Add("Id", Convert.ToString(xRow.Tag));
            }

            switch (Strings.UCase(xButton) ?? "")
            {
                case "ADD":
                    {
                        break;
                    }

                case "EDIT":
                    {
                        if (Grid.SelectedRows.Count == 0)
                        {
                            Interaction.MsgBox(UCClientUi.QT("No items are selected"), MsgBoxStyle.Exclamation, Common.gAppDisplayName);
                            break;
                        }

                        break;
                    }

                case "REMOVE":
                    {
                        if (Grid.SelectedRows.Count == 0)
                        {
                            Interaction.MsgBox(UCClientUi.QT("No items are selected"), MsgBoxStyle.Exclamation, Common.gAppDisplayName);
                            break;
                        }

                        // Deletes only when the user picks OK. DefaultButton2 makes Cancel the
                        // default answer. The grid isn't changed here; rows leave the grid through
                        // RemoveRow.
                        if (Interaction.MsgBox(UCClientUi.QT("Are you sure you want to delete these items?"), MsgBoxStyle.OkCancel | MsgBoxStyle.Question | MsgBoxStyle.DefaultButton2, Common.gAppDisplayName) != MsgBoxResult.Ok)
                            break;
                        UCClientUi.gSession.dbDelete(EntityType, xFilter);
                        break;
                    }

                case "LOGIN":
                    {
                        if (Grid.SelectedRows.Count != 1)
                        {
                            Interaction.MsgBox(UCClientUi.QT("You must select one user only"), MsgBoxStyle.Exclamation, Common.gAppDisplayName);
                            break;
                        }

                        break;
                    }

                // Sends one Reset command per selected row, each with a packet holding "Id=" and
                // that row's entity id.
                case "RESET":
                    {
                        foreach (DataGridViewRow xRow in Grid.SelectedRows)
                            UCClientUi.gSession.dbCommand(EntityType, "Reset", new dbPacket("Packet", "Id=" + Convert.ToString(xRow.Tag)));
                        break;
                    }

                case "CREATEPROFILE":
                    {
                        break;
                    }

                case "SENDSETTINGS":
                    {
                        break;
                    }

                case "IMPORTPACKAGE":
                    {
                        break;
                    }

                case "SENDPACKAGE":
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Task menu items and the custom buttons share the main handler. They are told apart by
        /// the Tag that EntityType gave them.
        /// </summary>
        private void tsTask_Click(object sender, EventArgs e)
        {
            tsButton_Click(sender, e);
        }

        private void tsSearch_Enter(object sender, EventArgs e)
        {
            // Italic marks the placeholder state set by the designer and by tsSearch_Leave. On
            // first entry the hint is cleared and normal text begins. Setting Text here raises
            // TextChanged with an empty search, which shows every row.
            if (tsSearch.Font.Italic)
            {
                tsSearch.Font = new Font(tsSearch.Font, FontStyle.Regular);
                tsSearch.ForeColor = Color.Black;
                tsSearch.Text = "";
            }
        }

        private void tsSearch_Leave(object sender, EventArgs e)
        {
            // Restores the hint only when the box was left empty. ForeColor is set to LightGray
            // before Text, so the TextChanged this raises treats the hint as an empty search and
            // doesn't filter on it.
            if (Strings.Len(tsSearch.Text) == 0)
            {
                tsSearch.Font = new Font(tsSearch.Font, FontStyle.Italic);
                tsSearch.ForeColor = Color.LightGray;
                tsSearch.Text = UCClientUi.QT("(Enter search text)");
            }
        }

        private void tsSearch_TextChanged(object sender, EventArgs e)
        {
            string xSearch = null;
            bool bVis = false;
            // The gray color is the marker that the box shows the hint rather than real search
            // text.
            if (tsSearch.ForeColor == Color.LightGray)
            {
                xSearch = "";
            }
            else
            {
                xSearch = tsSearch.Text;
            }

            foreach (DataGridViewRow xRow in Grid.Rows)
            {
                if (Strings.Len(xSearch) == 0)
                {
                    xRow.Visible = true;
                }
                else
                {
                    bVis = false;
                    // A row stays visible if any visible column contains the text, ignoring case
                    // (CompareMethod.Text). The hidden Id column is never matched. InStr returns a
                    // 1-based position or 0, so a hit converts to true.
                    for (int i = 0, loopTo = Grid.ColumnCount - 1; i <= loopTo; i++)
                    {
                        if (Grid.Columns[i].Visible && Convert.ToBoolean(Strings.InStr(xRow.Cells[i].Value.ToString(), xSearch, CompareMethod.Text)))
                        {
                            bVis = true;
                            break;
                        }
                    }

                    xRow.Visible = bVis;
                }

                // Hidden rows are deselected so that actions and the button state in
                // Grid_SelectionChanged only count rows the user can see.
                if (!xRow.Visible)
                    xRow.Selected = false;
            }
        }

        public void Initialize(string sEntityType, dbPacket xFilter)
        {
            string xFields = "";
            // Must run first: the setter rebuilds the columns, and the loop below reads them to
            // decide which fields to fetch.
            EntityType = sEntityType;
            m_Filter = xFilter;

            // Collects each column's data property except the icon, which RedrawRow works out from
            // State. For a user list this gives "Id,ShortName,Name,State," and the trailing comma
            // is then cut.
            foreach (DataGridViewColumn xColumn in Grid.Columns)
            {
                if (Strings.Len(xColumn.DataPropertyName) != 0)
                {
                    if (Strings.UCase(xColumn.DataPropertyName) == "ICON")
                    {
                    }
                    else
                    {
                        xFields += xColumn.DataPropertyName + ",";
                    }
                }
            }

            xFields = Strings.Left(xFields, Strings.Len(xFields) - 1);
            m_EntityType = Strings.UCase(sEntityType);
            // These types ask for all fields instead of only the columns shown.
            switch (m_EntityType)
            {
                case "PACKAGE_PC":
                case "COMPUTER":
                case "CHANNEL":
                case "RULE":
                case "FEDERATION":
                case "ADDRESSBOOK":
                    {
                        xFields = "All";
                        break;
                    }
            }

            // Assigning through the property hooks the new collection's events, so later changes
            // reach RedrawRow and RemoveRow. Old rows are cleared after loading. A null result
            // leaves the grid empty.
            m_Entities = UCClientUi.gSession.dbGetEntities(m_EntityType, (dbFilter)(object)m_Filter, new dbFields(xFields), true);
            Grid.Rows.Clear();
            if (m_Entities is null)
                return;
            Redraw();
            // Index 2 is the first column taken from the type's field list: the short name by
            // default, and the name for equipment.
            Grid.Sort(Grid.Columns[2], System.ComponentModel.ListSortDirection.Ascending);
            // Called directly so the Edit, Remove and Tasks buttons match the selection after
            // reloading.
            Grid_SelectionChanged(null, null);
        }

        /// <summary>
        /// Walks the whole collection. Rows already in the grid are updated in place, and missing
        /// ones are appended.
        /// </summary>
        public void Redraw()
        {
            foreach (dbPacket xEntity in (dbPacketList)m_Entities)
            {
                RedrawRow(xEntity);
            }
        }

        public delegate void Delegate_RedrawRow(dbPacket e);
        /// <summary>
        /// Collection events may arrive off the UI thread. BeginInvoke queues the same call onto
        /// the control's thread and returns without waiting, so the redraw happens later.
        /// </summary>
        public void RedrawRow(dbPacket e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Delegate_RedrawRow(RedrawRow), new object[] { e });
                return;
            }

            bool bNew = true;
            DateTime xTime = default;
            DataGridViewRow xRow = null;

            string xText = null;
            // Finds the row by its Tag, which holds the entity id. If none matches, bNew stays
            // true and a fresh row is built below, whatever xRow was left at.
            foreach (DataGridViewRow tempLoopVar_xRow in Grid.Rows)
            {
                xRow = tempLoopVar_xRow;
                if (Conversions.ToString(xRow.Tag) == e.Id)
                {
                    bNew = false;
                    break;
                }
            }

            // CreateCells needs the grid's columns, so nothing is drawn until EntityType has built
            // them.
            if (Grid.Columns.Count == 0)
                return;
            if (bNew)
            {
                xRow = new DataGridViewRow();
                xRow.CreateCells(Grid);
            }

            xRow.Tag = e.Id;
            foreach (DataGridViewColumn xColumn in Grid.Columns)
            {
                xText = "";
                switch (Strings.UCase(xColumn.DataPropertyName))
                {
                    case "ID":
                        {
                            xText = e.Id;
                            break;
                        }

                    case "START":
                        {
                            // Start shows only the local time for an entry from today, and only
                            // the short date otherwise.
                            xTime = Conversions.ToDate(e["Start"]).ToLocalTime();
                            if (xTime.Date == DateAndTime.Now.Date)
                            {
                                xText += xTime.ToLongTimeString();
                            }
                            else
                            {
                                xText += xTime.ToShortDateString();
                            }

                            break;
                        }

                    // The icon cell gets an image chosen from the entity type and state, or a
                    // blank image when none is found. continue skips the text assignment at the
                    // end of the loop.
                    case "ICON":
                        {
                            xRow.Cells[xColumn.Index].Value = UCClientUi.EntityPicture(m_EntityType, Conversions.ToString(e["State"]));
                            if (xRow.Cells[xColumn.Index].Value != null)
                                continue;
                            xRow.Cells[xColumn.Index].Value = Resources.resBlank;
                            continue;
                        }

                    case "STATE":
                        {
                            // The raw state is passed through Proper and then QT before display.
                            xText += UCClientUi.QT(Common.Proper(Conversions.ToString(e["State"])));
                            break;
                        }

                    default:
                        {
                            xText += e[xColumn.DataPropertyName].ToString();
                            break;
                        }
                }

                xRow.Cells[xColumn.Index].Value = xText;
            }

            // Existing rows were already changed in place. Only a new row has to be added.
            if (bNew)
            {
                Grid.Rows.Add(xRow);
            }
        }

        public delegate void Delegate_RemoveRow(string sEntityId);
        /// <summary>
        /// Also marshals to the UI thread, like RedrawRow. Removes the first row whose Tag equals
        /// the id, and does nothing when no row matches.
        /// </summary>
        public void RemoveRow(string sEntityId)
        {
            DataGridViewRow xRow = null;
            if (InvokeRequired)
            {
                BeginInvoke(new Delegate_RemoveRow(RemoveRow), new object[] { sEntityId });
                return;
            }

            foreach (DataGridViewRow tempLoopVar_xRow in Grid.Rows)
            {
                xRow = tempLoopVar_xRow;
                if (Convert.ToString(xRow.Tag) == sEntityId)
                {
                    Grid.Rows.Remove(xRow);
                    break;
                }
            }
        }

        /// <summary>
        /// Additions and updates both go through RedrawRow, which adds or updates the row as
        /// needed. The change list passed with an update isn't used.
        /// </summary>
        private void m_Entities_Added(string sEntityId, Entity _Entity)
        {
            RedrawRow(_Entity);
        }

        private void m_Entities_Removed(string sEntityId)
        {
            RemoveRow(sEntityId);
        }

        private void m_Entities_Updated(string sEntityId, Entity _Entity, string sChanges)
        {
            RedrawRow(_Entity);
        }

        /// <summary>
        /// Translates the toolbar items, then the search box text, which the toolbar call leaves
        /// alone.
        /// </summary>
        public void Translate()
        {
            UCClientUi.Translate(tsTools);
            tsSearch.Text = UCClientUi.Translate(tsSearch.Text);
        }

        /// <summary>
        /// Cells become editable with F2. Once an edit ends, the new value is written back as one
        /// field, named by the column's data property, on the entity whose id is in the row's Tag.
        /// </summary>
        private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string xId = Convert.ToString(Grid.Rows[e.RowIndex].Tag);
            string xText = Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            var xValues = new dbValues();
            xValues.Add(Grid.Columns[e.ColumnIndex].DataPropertyName, xText);
            UCClientUi.gSession.dbSet(EntityType, new dbFilter("Id", xId), xValues);
        }

        /// <summary>
        /// Edit, Remove and the task menu are enabled only while at least one row is selected. Add
        /// and the custom buttons stay as they are.
        /// </summary>
        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            if (Grid.SelectedRows.Count == 0)
            {
                tsEdit.Enabled = false;
                tsRemove.Enabled = false;
                tsTasks.Enabled = false;
            }
            else
            {
                tsEdit.Enabled = true;
                tsRemove.Enabled = true;
                tsTasks.Enabled = true;
            }
        }

        /// <summary>
        /// Connects the toolbar items to their handlers in code. The grid's handlers are connected
        /// in InitializeComponent.
        /// </summary>
        public ConfigurationList()
        {

            // This call is required by the designer.
            InitializeComponent();

            // Add any initialization after the InitializeComponent() call
            tsAdd.Click += this.tsButton_Click;
            tsEdit.Click += this.tsButton_Click;
            tsDuplicate.Click += this.tsButton_Click;
            tsRemove.Click += this.tsButton_Click;
            tsPrint.Click += this.tsButton_Click;
            tsTask1.Click += this.tsTask_Click;
            tsTask2.Click += this.tsTask_Click;
            tsTask3.Click += this.tsTask_Click;
            tsTask4.Click += this.tsTask_Click;
            tsSearch.Enter += this.tsSearch_Enter;
            tsSearch.Leave += this.tsSearch_Leave;
            tsSearch.TextChanged += this.tsSearch_TextChanged;
            tsCustom1.Click += this.tsTask_Click;
            tsCustom2.Click += this.tsTask_Click;
        }

        private void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }
    }
}
