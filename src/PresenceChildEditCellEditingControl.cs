/*
 * Shows a device-child row of the grid in place as an editing control. When the grid assigns
 * itself, the setter also passes the grid to the inherited UCGridRef. PrepareEditingControlForEdit
 * then reads the row given by EditingControlRowIndex and copies its name, number, flash flag,
 * state, user state, DND, forward target and, when column 24 exists, its short name into the
 * inherited properties. Nothing is edited: the formatted value is always empty and the control
 * wants no keys.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using UCClient;

namespace UCClientUI
{
    public class PresenceChildEditCellEditingControl : PresenceChildUserControlEdit, IDataGridViewEditingControl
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

            // Cells 5 and 4 are cast to string, so a non-string value there throws
            // InvalidCastException.
            this.ContactName = (string)dataGridView.Rows[rowIndex].Cells[5].Value;
            this.ContactNumber = (string)dataGridView.Rows[rowIndex].Cells[4].Value;

            // Placeholder rows whose name starts with these prefixes get no image. Otherwise a
            // Bitmap in cell 2 is used, and a non-Bitmap value leaves the previous image.
            if (!ContactName.StartsWith("Loading") && !ContactName.StartsWith("No calls to display"))
            {

                if (dataGridView.Rows[rowIndex].Cells[2].Value is Bitmap)
                {
                    this.StateImage = (Bitmap)dataGridView.Rows[rowIndex].Cells[2].Value;
                }

            }
            else
            {
                this.StateImage = null;
            }

            if (dataGridView.Rows[rowIndex].Cells[3].Tag != null)
                this.FlashOn = ((string)dataGridView.Rows[rowIndex].Cells[3].Tag) == "1" ? true : false;

            this.State = (string)dataGridView.Rows[rowIndex].Cells[7].Tag;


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
                // The tag is compared case-insensitively, so "On" or "ON" counts as on; whether
                // the tag is read at all depends on the cell's Value being non-null.
                this.DND = Convert.ToString(dataGridView.Rows[rowIndex].Cells[15].Tag).ToLower() == "on" ? true : false;
            }
            else
            {
                this.DND = false;
            }

            if (dataGridView.Rows[rowIndex].Cells[16].Value != null)
            {
                this.Forward = Convert.ToString(dataGridView.Rows[rowIndex].Cells[16].Tag);
            }

            // ColumnCount > 24 means index 24 exists, so grids with 24 or fewer columns skip the
            // short name instead of throwing.
            if (dataGridView.ColumnCount > 24)
            {
                if (dataGridView.Rows[rowIndex].Cells[24].Value != null)
                {
                    Shortname = Convert.ToString(dataGridView.Rows[rowIndex].Cells[24].Value);

                }

            }

            // This assignment runs last, so the image shown comes from cell 3 and replaces
            // whatever the branch above set; a non-Image value throws InvalidCastException.
            this.StateImage = (Image)dataGridView.Rows[rowIndex].Cells[3].Value;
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
            // Returning false leaves all keys to the grid.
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
