/*
 * Shows a user or device row of the grid in place as an editing control built on
 * PresenceUserControlEdit. PrepareEditingControlForEdit uses PresenceEditCell.GetEntityType to
 * choose between user and device. It then copies the packet's short name and largely the same
 * cells that PresenceEditCell.Paint reads into the inherited properties, so the edited row matches
 * the painted one. Assigning the grid also passes it on to UCGridRef. Nothing is edited: the
 * formatted value is always empty and the grid keeps every key.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using UCClient;

namespace UCClientUI
{
    public class PresenceEditCellEditingControl : PresenceUserControlEdit, IDataGridViewEditingControl
    {
        #region IDataGridViewEditingControl Members

        DataGridView dataGridView;

        #region Implemented Interface Properties

        public virtual DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                dataGridView = value;
                // Keeps the inherited control's grid reference in step with the hosting grid.
                UCGridRef = dataGridView;
            }
        }

        public virtual void PrepareEditingControlForEdit(bool selectAll)
        {
            // Only "DEVICE" makes the control a device; "USER", "DEVICECHILD" or an empty type all
            // set IsUser true.
            var entityType = PresenceEditCell.GetEntityType(dataGridView, rowIndex);
            if (entityType == "DEVICE")
            {
                IsUser = false;
            }
            else
            {
                IsUser = true;
            }

            if (dataGridView.Rows[rowIndex].Tag != null)
            {
                // Reads ShortName from the row's packet; column 24, when present and non-null,
                // overwrites it further down.
                Shortname = ((dataGridView.Rows[rowIndex].Tag as dbPacket).get_Value("ShortName", null)).ToString();
            }
            this.ContactName = (string)dataGridView.Rows[rowIndex].Cells[5].Value;
            this.ContactNumber = (string)dataGridView.Rows[rowIndex].Cells[4].Value;

            // Device rows take their picture from cell 3 and user rows from cell 2, and
            // placeholder rows starting with these prefixes get none. When the cell holds no
            // Bitmap, the previous ContactImage is kept.
            if (!ContactName.StartsWith("Loading") && !ContactName.StartsWith("No calls to display"))
            {
                if (entityType == "DEVICE")
                {
                    if (dataGridView.Rows[rowIndex].Cells[3].Value is Bitmap)
                    {
                        this.ContactImage = (Bitmap)dataGridView.Rows[rowIndex].Cells[3].Value;
                    }
                }
                else
                {
                    if (dataGridView.Rows[rowIndex].Cells[2].Value is Bitmap)
                    {
                        this.ContactImage = (Bitmap)dataGridView.Rows[rowIndex].Cells[2].Value;
                    }
                }

            }
            else
            {
                this.ContactImage = null;
            }

            if (dataGridView.Rows[rowIndex].Cells[3].Tag != null)
                this.FlashOn = ((string)dataGridView.Rows[rowIndex].Cells[3].Tag) == "1" ? true : false;

            this.State = (string)dataGridView.Rows[rowIndex].Cells[7].Tag;
            // An empty status text in cell 20 falls back to cell 9.
            if ((string)dataGridView.Rows[rowIndex].Cells[20].Value != "")
            {
                this.Message = (string)dataGridView.Rows[rowIndex].Cells[20].Value;
            }
            else
            {
                this.Message = (string)dataGridView.Rows[rowIndex].Cells[9].Value;
            }



            if (Convert.ToString(dataGridView.Rows[rowIndex].Cells[21].Value) != "")
            {
                // Every "null " substring is removed before parsing. A value that
                // Convert.ToDateTime still rejects leaves AvailabilityUntil at DateTime.MinValue,
                // as an empty cell does.
                string availUntil = dataGridView.Rows[rowIndex].Cells[21].Value.ToString().Replace("null ", "");
                try
                {
                    this.AvailabilityUntil = Convert.ToDateTime(availUntil);
                }
                catch
                {
                    this.AvailabilityUntil = DateTime.MinValue;
                }
            }
            else
            {
                this.AvailabilityUntil = DateTime.MinValue;
            }

            // With CommPilot enabled or not first-party-only, the available state comes from cell
            // 9's tag. Otherwise the agent state comes from cell 13's tag, and the other property
            // is left untouched.
            if (UserControlCommon.CommPilotEnabled || !UserControlCommon.FirstPartyOnly)
            {
                if (dataGridView.Rows[rowIndex].Cells[9].Tag != null)
                {
                    this.AvailableState = (string)dataGridView.Rows[rowIndex].Cells[9].Tag;
                }
                else
                {
                    this.AvailableState = "";
                }
            }
            else
            {
                if (dataGridView.Rows[rowIndex].Cells[13].Tag != null)
                {
                    this.AgentState = (string)dataGridView.Rows[rowIndex].Cells[13].Tag;
                }
                else
                {
                    this.AgentState = "";
                }
            }
            if (dataGridView.Rows[rowIndex].Cells[12].Tag != null)
            {
                this.UserState = Convert.ToString(dataGridView.Rows[rowIndex].Cells[12].Tag);
            }
            else
            {
                this.UserState = "";
            }

            if (dataGridView.Rows[rowIndex].Cells[15].Value != null)
            {
                // The tag is compared case-insensitively against "on", and is read only when cell
                // 15 has a Value.
                this.DND = Convert.ToString(dataGridView.Rows[rowIndex].Cells[15].Tag).ToLower() == "on" ? true : false;
            }
            else
            {
                this.DND = false;
            }

            // Forward is set only when cell 16 has a Value; otherwise the previous forward target
            // stays.
            if (dataGridView.Rows[rowIndex].Cells[16].Value != null)
            {
                this.Forward = Convert.ToString(dataGridView.Rows[rowIndex].Cells[16].Tag);
            }

            if (dataGridView.ColumnCount > 24)
            {
                if (dataGridView.Rows[rowIndex].Cells[24].Value != null)
                {
                    Shortname = Convert.ToString(dataGridView.Rows[rowIndex].Cells[24].Value);

                }

            }

            // Guard so grids without column 23 skip search terms instead of throwing.
            if (dataGridView.ColumnCount > 23)
            {
                if (dataGridView.Rows[rowIndex].Cells[23].Value != null)
                {
                    SearchTerms = Convert.ToString(dataGridView.Rows[rowIndex].Cells[23].Value);

                }

            }

            // Passes the row index to the inherited RowIndex.
            RowIndex = rowIndex;
        }

        public virtual bool EditingControlValueChanged
        {
            get
            {
                return valueChanged;
            }
            set
            {
                valueChanged = value;
            }
        }

        public virtual bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            return false;
        }

        public virtual object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return "";
        }
        #endregion
        #endregion

        #region Miscelaneous Implementation Details

        private void NotifyDataGridViewOfValueChange()
        {
            if (!valueChanged)
            {
                valueChanged = true;
                // The valueChanged check means the grid is marked dirty only on the first change
                // after the flag was reset.
                dataGridView.NotifyCurrentCellDirty(true);
            }
        }

        #endregion

        #region Implemented Interface Properties
        public virtual bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }

        public virtual Cursor EditingPanelCursor
        {
            get
            {
                return Cursors.Default;
            }
        }
        public virtual void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
        }

        private bool valueChanged = false;
        private int rowIndex;


        public virtual object EditingControlFormattedValue
        {
            get
            {
                return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting);
            }
            set
            {
                this.Text = (string)value;
            }
        }

        public virtual int EditingControlRowIndex
        {
            get
            {
                return rowIndex;
            }
            set
            {
                rowIndex = value;
            }
        }


        #endregion
    }
}
