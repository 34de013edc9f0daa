/*
 * Hosts a more-results row inside the DataGridView as its editing control. The grid hands it the
 * grid and a row index, and PrepareEditingControlForEdit copies that row's title from cell 5 into
 * the inherited display properties. It also copies the action text from cell 6, unless the grid's
 * parent is exactly PresenceList3. Nothing is edited: the formatted value is always an empty
 * string and every key is left to the grid.
 */
using System;
using System.Windows.Forms;

namespace UCClientUI
{
    public class MoreResultsCellEditingControl : MoreResultsUserControl, IDataGridViewEditingControl
    {
        #region IDataGridViewEditingControl Members

        /// <summary>
        /// Grid that hosts this control, kept so PrepareEditingControlForEdit can read the current
        /// row's cells.
        /// </summary>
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
            }
        }

        public virtual void PrepareEditingControlForEdit(bool selectAll)
        {
            // Rows are read at rowIndex, so EditingControlRowIndex must already hold the row. The
            // type test is exact, so a subclass of PresenceList3 takes the else branch and also
            // gets Action.
            if (dataGridView.Parent.GetType() == typeof(PresenceList3))
            {
                this.Title = (string)dataGridView.Rows[rowIndex].Cells[5].Value;
            }
            else
            {
                this.Title = (string)dataGridView.Rows[rowIndex].Cells[5].Value;
                this.Action = (string)dataGridView.Rows[rowIndex].Cells[6].Value;
            }
            // Copies the row index into the inherited RowIndex so the user control knows which row
            // it shows.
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
            // Returning false leaves every key, including arrows and Enter, to the grid.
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
                // Only a string or null can be assigned; any other type throws
                // InvalidCastException on the cast.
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
