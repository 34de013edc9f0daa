/*
 * Paints and edits a DataGridView column whose rows show call history entries, group headers, or
 * "more results" rows, each drawn by one of three user controls. Paint decides the row kind from
 * the row's Tag and cell values, copies fixed cell indices into a shared painting control, and
 * blits that control's rendering from a cached static bitmap into the cell. EditType makes the
 * same decision from the first selected row, so the grid creates a matching editing control. The
 * grid then calls PrepareEditingControlForEdit, which reloads those cells, then
 * PositionEditingControl, and finally DetachEditingControl, which empties a history control. The
 * painting controls and bitmaps are static and shared by every cell, so each paint must set all of
 * a control's fields before rendering.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace UCClientUI
{
    public class HistoryEditColumn : DataGridViewColumn
    {
        /// <summary>
        /// Sets the cell template that the grid clones for every cell in this column, and leaves
        /// the column editable so the grid can host the editing controls.
        /// </summary>
        public HistoryEditColumn()
        {
            this.ReadOnly = false;
            this.CellTemplate = new HistoryEditCell();
        }
    }

    public class HistoryEditCell : DataGridViewTextBoxCell
    {
        // We reuse a single rendering bitmap belonging to the thread. This allows us to redraw
        // it only when the size changes.
        [ThreadStatic] private static Bitmap renderingBitmapHistory;
        /// <summary>
        /// Shared by every cell; replaced in Paint whenever the group cell size differs from its
        /// current size.
        /// </summary>
        private static Bitmap renderingBitmapGroup;
        private static Bitmap renderingBitmapMoreResults;
        /// <summary>
        /// One control per thread that is re-filled with each row's values just before it is
        /// rendered, so it never keeps one row's state between paints.
        /// </summary>
        [ThreadStatic] private static HistoryUserControlEdit paintingHistoryUserControl;
        private static GroupUserControlEdit paintingGroupUserControl;
        private static MoreResultsUserControl paintingMoreResultsUserControl;

        /// <summary>
        /// Each shared control and bitmap is created only when still null, so the first
        /// construction (per thread for the ThreadStatic fields) allocates them and later cells
        /// reuse them. The bitmaps start at the control's default size, and Paint replaces them on
        /// the first size mismatch.
        /// </summary>
        public HistoryEditCell()
        {

            if (paintingHistoryUserControl == null) 
            {
                paintingHistoryUserControl = new HistoryUserControlEdit();
            }
            if (paintingGroupUserControl == null)
            {
                paintingGroupUserControl = new GroupUserControlEdit();
            }
            if (paintingMoreResultsUserControl == null)
            { 
                paintingMoreResultsUserControl = new MoreResultsUserControl();
            }

            // The size of the bitmap doesn't change too often, so we will remake it only when
            // we have to.
            if (renderingBitmapHistory == null)
            {
                renderingBitmapHistory = new Bitmap(paintingHistoryUserControl.Width, paintingHistoryUserControl.Height);
            }
            if (renderingBitmapGroup == null)
            {
                renderingBitmapGroup = new Bitmap(paintingGroupUserControl.Width, paintingGroupUserControl.Height);
            }
            if (renderingBitmapMoreResults == null)
            {
                renderingBitmapMoreResults = new Bitmap(paintingMoreResultsUserControl.Width, paintingMoreResultsUserControl.Height);
            }
        }

        /// <summary>
        /// Returns the base clone, so a copied cell is set up only by the constructor and base
        /// copying; this class adds no instance state to copy.
        /// </summary>
        public override object Clone()
        {
            return base.Clone() as DataGridViewTextBoxCell;
        }

        /// <summary>
        /// A row is a group when its Tag is a UCClient.dbPacket whose "Open" value exists and is
        /// not an empty string. For example, "Open" = "N" still counts as a group, because only
        /// presence and non-emptiness are tested. A null Tag gives false, and a Tag of any other
        /// type throws InvalidCastException on the cast.
        /// </summary>
        public static bool IsGroup(DataGridView aGrid, int RowIndex)
        {
            // The cell will hold a reference to the associated node in the item panel as the tag
            UCClient.dbPacket Node;
                
            Node = (UCClient.dbPacket)aGrid.Rows[RowIndex].Tag;

            bool IsGroup;
                
            IsGroup = false;                
            if (Node != null)
            {
                if (Node.get_Value("Open", null) != null)
                {
                    if (Node.get_Value("Open", null).ToString() != "")
                    {
                        IsGroup = true;
                    }
                }
            }
            return IsGroup;
        }

        /// <summary>
        /// Same Tag lookup as IsGroup, but true only when the "MoreResults" value's text is exactly
        /// "Y", compared case-sensitively; "y" or "Yes" give false.
        /// </summary>
        public static bool IsMoreResults(DataGridView aGrid, int RowIndex)
        {
            // The cell will hold a reference to the associated node in the item panel as the tag
            UCClient.dbPacket Node;

            Node = (UCClient.dbPacket)aGrid.Rows[RowIndex].Tag;

            bool IsGroup;

            IsGroup = false;
            if (Node != null)
            {
                if (Node.get_Value("MoreResults", null) != null)
                {
                    if (Node.get_Value("MoreResults", null).ToString() == "Y")
                    {
                        IsGroup = true;
                    }
                }
            }
            return IsGroup;
        }

        /// <summary>
        /// Draws the cell background through the base class, then, unless this cell is being
        /// edited, renders the right user control over it. The control is rendered into a static
        /// bitmap sized to the cell and copied pixel for pixel onto the cell, so the grid shows a
        /// picture of a control rather than a live control for each row.
        /// </summary>
        protected override void Paint(Graphics graphics,
                                      Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                                      DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
                                      DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
                                      DataGridViewPaintParts paintParts)
        {
            // Let the DataGridViewCell handle the painting of cell background
            base.Paint(graphics, clipBounds, cellBounds, rowIndex,
                       cellState, value, formattedValue, errorText,
                       cellStyle, advancedBorderStyle, paintParts);

            // Determine if the cell is in editing mode
            Point currentCell = DataGridView.CurrentCellAddress;
            // True only when this cell is the grid's current cell and an editing control exists;
            // in that case the live editing control covers the cell, so nothing is drawn over the
            // background.
            bool userControlBeingEdited = (currentCell.X == ColumnIndex && currentCell.Y == rowIndex &&
                        DataGridView.EditingControl != null);

            // Draw the user control that normally shows the control
            CompositingMode cm = graphics.CompositingMode;
            // Nearest-neighbour and SourceCopy make DrawImage copy the bitmap pixels straight over
            // the background without blending or smoothing; the compositing mode is saved in cm
            // first and put back at the end.
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;

            if (!userControlBeingEdited)
            {
                // If the cell is in editing mode, there is no need to render anything
                // so i draw the user control in edit mode only when the cell is not in edit mode

                // Calculate the area in which to draw the editing control
                Rectangle border = BorderWidths(advancedBorderStyle);
                Rectangle cellRect = cellBounds;

                // BorderWidths gives a Rectangle with X = left, Y = top, Width = right and Height
                // = bottom, so border.Right is left+right and border.Bottom is top+bottom.
                // Example: cellBounds (0,40,200,30) with borders left 1, top 0, right 1, bottom 1
                // gives border (1,0,1,1), Right 2, Bottom 1, and cellRect (1,40,198,29).
                cellRect.Offset(border.X, border.Y);
                cellRect.Width -= border.Right;
                cellRect.Height -= border.Bottom;

                // Adjust the maximum area that the editing control can occupy in order
                // to provide a margin around the control
                cellRect = GetAdjustedEditingControlBounds(cellRect, cellStyle);

                // The order matters: a group row is drawn as a group even if it also matches the
                // more-results test, which is reached only for non-group rows.
                if (!IsGroup(DataGridView, rowIndex))
                {
                    if (PresenceEditCell.IsMoreResultsOrSearchingNode(DataGridView, rowIndex))
                    {
                        // Only the width is set from the cell; the height used for rendering comes
                        // from cellRect through srcRect, and the bitmap is resized to match it.
                        paintingMoreResultsUserControl.Width = (int)cellRect.Width;

                        paintingMoreResultsUserControl.Title = (String)DataGridView.Rows[rowIndex].Cells[5].Value;
                        paintingMoreResultsUserControl.Action = (String)DataGridView.Rows[rowIndex].Cells[6].Value;

                        Rectangle srcRect = new Rectangle(0, 0, (int)cellRect.Width, (int)cellRect.Height);
                        // A zero or negative width or height is skipped, because a Bitmap cannot
                        // be constructed with such a size; a collapsed cell therefore shows only
                        // its background.
                        if (srcRect.Width > 0 && srcRect.Height > 0)
                        {
                            // The old bitmap is disposed before being replaced so its GDI+
                            // resources are released, and the new one matches the cell exactly so
                            // srcRect covers the whole bitmap.
                            if (renderingBitmapMoreResults.Size != cellRect.Size)
                            {
                                renderingBitmapMoreResults.Dispose();
                                renderingBitmapMoreResults = new Bitmap(cellRect.Width, cellRect.Height);
                            }

                            // MonoWinForms.DrawToBitmap is given the control, the target bitmap
                            // and srcRect, and DrawImage then copies the same srcRect onto the
                            // cell's location at a 1:1 pixel scale.
                            MonoWinForms.DrawToBitmap(paintingMoreResultsUserControl, renderingBitmapMoreResults, srcRect);
                            graphics.DrawImage(renderingBitmapMoreResults, new Rectangle(cellRect.Location, cellRect.Size), srcRect, GraphicsUnit.Pixel);
                        }
                    }
                    else
                    {
                        // Will need to reference the grid for the visible and invisible space of the function table list
                        if (paintingHistoryUserControl.UCGridRef != DataGridView)
                        {
                            // Assigned only when the grid differs, so repeated paints for the same
                            // grid leave the property as it is.
                            paintingHistoryUserControl.UCGridRef = DataGridView;
                        }
 
                        paintingHistoryUserControl.Width = (int)cellRect.Width;

                        // History rows use a fixed cell layout: 0 direction image, 1 contact
                        // image, 2 date/time text, 3 number, 4 name, 5 duration. The casts throw
                        // if a cell holds a different type.
                        paintingHistoryUserControl.ContactName   = (String)DataGridView.Rows[rowIndex].Cells[4].Value;
                        paintingHistoryUserControl.ContactNumber = (String)DataGridView.Rows[rowIndex].Cells[3].Value;

                        // Placeholder rows whose name starts with "Loading" or "No calls to
                        // display" never get a contact image. Ordinary rows get one only when cell
                        // 1 really holds a Bitmap; because the control is shared, every other case
                        // must explicitly set null.
                        if (!paintingHistoryUserControl.ContactName.StartsWith("Loading") && !paintingHistoryUserControl.ContactName.StartsWith("No calls to display"))
                        {
                            if (DataGridView.Rows[rowIndex].Cells[1].Value is Bitmap)
                            {
                                paintingHistoryUserControl.ContactImage = (Bitmap)DataGridView.Rows[rowIndex].Cells[1].Value;
                            }
                            else
                            {
                                paintingHistoryUserControl.ContactImage = null;
                            }
                        }
                        else
                        {
                            paintingHistoryUserControl.ContactImage = null;
                        }

                        paintingHistoryUserControl.DirectionImage = (Image)DataGridView.Rows[rowIndex].Cells[0].Value;

                        paintingHistoryUserControl.DateTime = (String)DataGridView.Rows[rowIndex].Cells[2].Value;
                        paintingHistoryUserControl.Duration      = (String)DataGridView.Rows[rowIndex].Cells[5].Value;

                        // The row index goes to the control along with the other values; every
                        // field is set on each paint, because the control still holds the
                        // previously painted row's data.
                        paintingHistoryUserControl.RowIndex = rowIndex;

                        Rectangle srcRect = new Rectangle(0, 0, (int)cellRect.Width, (int)cellRect.Height);
                        if (srcRect.Width > 0 && srcRect.Height > 0)
                        {
                            if (renderingBitmapHistory.Size != cellRect.Size)
                            {
                                renderingBitmapHistory.Dispose();
                                renderingBitmapHistory = new Bitmap(cellRect.Width, cellRect.Height);
                            }

                            MonoWinForms.DrawToBitmap(paintingHistoryUserControl, renderingBitmapHistory, srcRect);
                            graphics.DrawImage(renderingBitmapHistory, new Rectangle(cellRect.Location, cellRect.Size), srcRect, GraphicsUnit.Pixel);
                        }
                    }
                }
                else
                {
                    // Will need to reference the grid for the visible and invisible space of the function table list
                    if (paintingGroupUserControl.UCGridRef != DataGridView)
                    {
                        // Group rows read the arrow image from cell 0 and the name from cell 2,
                        // the same layout GroupEditCellEditingControl uses when its parent is
                        // neither PresenceList3, Panel nor MessageHistory3.
                        paintingGroupUserControl.UCGridRef = DataGridView;
                    }

                    paintingGroupUserControl.Width = (int)cellRect.Width;

                    paintingGroupUserControl.GroupName  = (String)DataGridView.Rows[rowIndex].Cells[2].Value;
                    paintingGroupUserControl.GroupArrowImage = (Image)DataGridView.Rows[rowIndex].Cells[0].Value;

                    paintingGroupUserControl.RowIndex = rowIndex;

                    Rectangle srcRect = new Rectangle(0, 0, (int)cellRect.Width, (int)cellRect.Height);
                    if (srcRect.Width > 0 && srcRect.Height > 0)
                    {
                        if (renderingBitmapGroup.Size != cellRect.Size)
                        {
                            renderingBitmapGroup.Dispose();
                            renderingBitmapGroup = new Bitmap(cellRect.Width, cellRect.Height);
                        }

                        MonoWinForms.DrawToBitmap(paintingGroupUserControl, renderingBitmapGroup, srcRect);
                        graphics.DrawImage(renderingBitmapGroup, new Rectangle(cellRect.Location, cellRect.Size), srcRect, GraphicsUnit.Pixel);
                    }
                }
            }

            // Only the compositing mode is restored; the graphics object belongs to the grid and
            // is used for painting after this cell.
            graphics.CompositingMode = cm;
        }

        /// <summary>
        /// Typed view of the grid's current editing control; it is null when the grid is not
        /// editing or the control is a group or more-results control.
        /// </summary>
        HistoryEditCellEditingControl EditingControl
        {
            get { return DataGridView.EditingControl as HistoryEditCellEditingControl; }
        }

        // Override the PositionEditingControl method to position the editing panel.
        // The standard adjusting will not work correctly because the editing control
        // is a control that combines a text box with a panel.
        public override void PositionEditingControl(bool setLocation,
                                                    bool setSize,
														    Rectangle cellBounds,
														    Rectangle cellClip,
														    DataGridViewCellStyle cellStyle,
														    bool singleVerticalBorderAdded,
														    bool singleHorizontalBorderAdded,
														    bool isFirstDisplayedColumn,
														    bool isFirstDisplayedRow)
        {
            // Replaces the base positioning entirely. The bounds come from
            // MonoWinForms.PositionEditingPanel, which receives this cell's BorderWidths method,
            // and then both location and size are written straight to the grid's EditingControl.
            Rectangle editingControlBounds;
	
          // Let the DataGridViewCell compute the default location                                             
            editingControlBounds = MonoWinForms.PositionEditingPanel(this, BorderWidths, cellBounds, 
												            cellClip, 
												            cellStyle, 
												            singleVerticalBorderAdded,
												            singleHorizontalBorderAdded, 
												            isFirstDisplayedColumn, 
												            isFirstDisplayedRow); 
    						
	          // Adjust the maximum, minimum area that the editing control can occupy
            // to provide a margin around the control       
            editingControlBounds = GetAdjustedEditingControlBounds(editingControlBounds, cellStyle);
    						
	          // Because the panel is being positioned on top of the text box we need
            // to move the editing control to position it accordingly.
            DataGridView.EditingControl.Location = new Point(editingControlBounds.X, editingControlBounds.Y);
            DataGridView.EditingControl.Size = new Size(editingControlBounds.Width, editingControlBounds.Height);
        }

        /// <summary>
        /// Throws InvalidOperationException when the cell has no grid or the grid has no editing
        /// control. A history editing control has its display fields cleared before the base detach
        /// runs.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public override void DetachEditingControl()
        {
		        DataGridView dataGridView = DataGridView;

		        if (dataGridView == null || dataGridView.EditingControl == null)
		        {
			        throw new InvalidOperationException("Cell is detached or its grid has no editing control.");
		        }

            if (dataGridView.EditingControl is HistoryUserControlEdit)
            {
                HistoryUserControlEdit HistoryUserControl;
                HistoryUserControl = dataGridView.EditingControl as HistoryUserControlEdit;
                if (HistoryUserControl != null)
                    ClearUserControl(HistoryUserControl);
            }
            
            if (dataGridView.EditingControl is GroupUserControlEdit)
            {
                GroupUserControlEdit GroupUserControl;
                GroupUserControl = dataGridView.EditingControl as GroupUserControlEdit;
            }

		        base.DetachEditingControl();
        }

        /// <summary>
        /// Sets the text fields to empty strings, the images to null and RowIndex to -1, so the
        /// control carries no data from the row it was editing.
        /// </summary>
        private void ClearUserControl(HistoryUserControlEdit PresenceUserControlEdit)
        {
            PresenceUserControlEdit.ContactName = "";        
            PresenceUserControlEdit.ContactNumber = "";        
            PresenceUserControlEdit.ContactImage = null;
            PresenceUserControlEdit.DirectionImage = null;        
            PresenceUserControlEdit.DateTime = "";
            PresenceUserControlEdit.Duration = "";        
            PresenceUserControlEdit.RowIndex = -1;
        }
        
        // Adjust a cell to adapt better against the background
        private Rectangle GetAdjustedEditingControlBounds(Rectangle editingControlBounds, DataGridViewCellStyle cellStyle)
        {
            // Returns the bounds unchanged, so both Paint and PositionEditingControl use the
            // unadjusted rectangle.
            return editingControlBounds;
        }

        // Return the type of the editing control that HistoryEditCell uses.
        public override Type EditType
        {
            // The type is chosen from the first selected row, not from this cell's own row index;
            // with no selected row it returns null. The checks run group first, then
            // more-results/searching, and history is the fallback, the same order Paint uses.
            get { 
                // Make sure we have a selected row
                if (DataGridView.SelectedRows.Count > 0)
                {            
                    if (HistoryEditCell.IsGroup(DataGridView, DataGridView.SelectedRows[0].Index) == false)
                    {
                        // Need to check if the last row is a moreResults or Searching node

                        if (PresenceEditCell.IsMoreResultsOrSearchingNode(DataGridView, DataGridView.SelectedRows[0].Index) == true)
                        {
                            return typeof(MoreResultsCellEditingControl);
                        }
                        else
                        {
                            return typeof(HistoryEditCellEditingControl);
                        }
                    }
                    else
                    {
                        return typeof(GroupEditCellEditingControl);
                    }                    
                }
                else
                {
                    return null;
                }
            }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // The base initialization, which sets up the default editing control from the
            // formatted value, runs only when MonoWinForms.TextBoxCellKeepsEditingControl is true;
            // otherwise the editing control is left as created.
            if (MonoWinForms.TextBoxCellKeepsEditingControl) base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
        {
            // When MonoWinForms.CommitsEdit(this) is false, the cell's current Value is returned,
            // so ending an edit leaves the stored value as it was; otherwise the base parsing
            // applies.
            return MonoWinForms.CommitsEdit(this) ? base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter) : Value;
        }
    
    }

    // Because it would be quite complicated to write a control that handled all the editing and validation
    // myself, I decided to leverage an existing control by deriving from HistoryUserControlEdit and adding the 
    // requierd methods and properties

    public class HistoryEditCellEditingControl : HistoryUserControlEdit, IDataGridViewEditingControl
    {

        /// <summary>
        /// The grid hosting this control, set by the grid through EditingControlDataGridView before
        /// PrepareEditingControlForEdit reads rows from it.
        /// </summary>
        DataGridView dataGridView;
        private bool valueChanged = false;
        /// <summary>
        /// Row index the grid assigns through EditingControlRowIndex; PrepareEditingControlForEdit
        /// reads every cell from this row.
        /// </summary>
        int rowIndex;

        public virtual DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                // Also hands the grid to the base control's UCGridRef, the same reference Paint
                // gives the painting control, so the live and painted versions refer to the same
                // grid.
                dataGridView = value;
                UCGridRef    = dataGridView;      
            }
        }

        /// <summary>
        /// Loads the same cells with the same placeholder rule as HistoryEditCell.Paint, so the
        /// live control matches the picture it replaces; selectAll is not used.
        /// </summary>
        public virtual void PrepareEditingControlForEdit(bool selectAll)
        {
            ContactName    = (String)dataGridView.Rows[rowIndex].Cells[4].Value;
            ContactNumber  = (String)dataGridView.Rows[rowIndex].Cells[3].Value;

            if (!ContactName.StartsWith("Loading") && !ContactName.StartsWith("No calls to display"))
            {
                if (dataGridView.Rows[rowIndex].Cells[1].Value is Bitmap)
                {
                    ContactImage = (Bitmap)dataGridView.Rows[rowIndex].Cells[1].Value;
                }
                else
                {
                    ContactImage = null;
                }
            }
            else
            {
                ContactImage = null;
            }

            DirectionImage = (Image)dataGridView.Rows[rowIndex].Cells[0].Value;

            DateTime = (String)dataGridView.Rows[rowIndex].Cells[2].Value;
            Duration = (String)dataGridView.Rows[rowIndex].Cells[5].Value;
            
            this.RowIndex = rowIndex;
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

        /// <summary>
        /// Returning false leaves every key to the grid, so arrow keys, Tab and Enter keep moving
        /// between cells while this control is shown.
        /// </summary>
        public virtual bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            return false;
        }

        public virtual object GetEditingControlFormattedValue(
            DataGridViewDataErrorContexts context)
        {
            // The formatted value is always an empty string, whatever Text holds, so this control
            // has no text value of its own to hand back.
            return "";
        }


        private void NotifyDataGridViewOfValueChange()
        {
            if (!valueChanged)
            {
                valueChanged = true;
                dataGridView.NotifyCurrentCellDirty(true);
            }
        }

        /// <summary>
        /// False tells the grid not to re-run PositionEditingControl when the value changes.
        /// </summary>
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
            // Example: a cell BackColor with alpha 128 becomes the same red, green and blue at
            // alpha 255, and the grid's EditingPanel behind the control gets that colour too, so
            // no mismatched edge shows around the control.
            Font = dataGridViewCellStyle.Font;
            // Because the user control inherits from panel it cannot have a transparent backcolor.
            // So to work around that the editing panel's backcolor must be synced with the control.
            if (dataGridViewCellStyle.BackColor.A < 255)
            {
                // The editing control does not support transparent back colors
                Color opaqueBackColor = Color.FromArgb(255, dataGridViewCellStyle.BackColor);
                BackColor = opaqueBackColor;
                dataGridView.EditingPanel.BackColor = opaqueBackColor;
            }
            else
            {
                BackColor = dataGridViewCellStyle.BackColor;
            }
            ForeColor = dataGridViewCellStyle.ForeColor;
        }

        public virtual object EditingControlFormattedValue
        {
            get
            {
                return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting);
            }
            set
            {
                // The value is cast to string, so any non-string, non-null value throws
                // InvalidCastException; null gives a null Text.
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
    }

    public class GroupEditCellEditingControl : GroupUserControlEdit, IDataGridViewEditingControl
    {

        /// <summary>
        /// Same role as in HistoryEditCellEditingControl: the hosting grid, needed by
        /// PrepareEditingControlForEdit and ApplyCellStyleToEditingControl.
        /// </summary>
        DataGridView dataGridView;
        private bool valueChanged = false;
        int rowIndex;

        public virtual DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                dataGridView = value;
                // Keeps the base group control's UCGridRef pointing at the grid that hosts it.
                UCGridRef    = dataGridView;      
            }
        }

        /// <summary>
        /// The cell layout depends on the exact runtime type of the grid's parent, using GetType
        /// equality, so a subclass of Panel or PresenceList3 falls through to the later branches.
        /// PresenceList3 or a plain Panel read arrow cell 3 and name cell 5, MessageHistory3 reads
        /// 0 and 1, and any other parent reads 0 and 2, which is the layout HistoryEditCell.Paint
        /// uses for groups.
        /// </summary>
        public virtual void PrepareEditingControlForEdit(bool selectAll)
        {
            // Check if the parent is a presence list or chat history tab
            if (dataGridView.Parent.GetType() == typeof(PresenceList3) || dataGridView.Parent.GetType() == typeof(Panel))
            {
                GroupArrowImage    = (Image)dataGridView.Rows[rowIndex].Cells[3].Value;
                GroupName          = (String)dataGridView.Rows[rowIndex].Cells[5].Value;
            }
            else
            {
                if (dataGridView.Parent.GetType() == typeof(MessageHistory3))
                {
                    GroupArrowImage = (Image)dataGridView.Rows[rowIndex].Cells[0].Value;
                    GroupName = (String)dataGridView.Rows[rowIndex].Cells[1].Value;
                }
                else
                {
                    GroupArrowImage = (Image)dataGridView.Rows[rowIndex].Cells[0].Value;
                    GroupName = (String)dataGridView.Rows[rowIndex].Cells[2].Value;
                }
            }
            // Stores the row index on the control, as the history editing control does at the end
            // of its preparation.
            this.RowIndex = rowIndex;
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

        /// <summary>
        /// Returns false so the grid keeps handling every key while a group row is being edited.
        /// </summary>
        public virtual bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            return false;
        }

        public virtual object GetEditingControlFormattedValue(
            DataGridViewDataErrorContexts context)
        {
            // Like the history control, it always reports an empty formatted value.
            return "";
        }


        private void NotifyDataGridViewOfValueChange()
        {
            if (!valueChanged)
            {
                valueChanged = true;
                dataGridView.NotifyCurrentCellDirty(true);
            }
        }

        /// <summary>
        /// False tells the grid not to re-run PositionEditingControl when the value changes.
        /// </summary>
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
            // Applies the same opacity rule as the history control: a translucent cell BackColor
            // is forced to alpha 255 on both the control and the grid's EditingPanel.
            Font = dataGridViewCellStyle.Font;
            // Because the user control inherits from panel it cannot have a transparent backcolor.
            // So to work around that the editing panel's backcolor must be synced with the control.
            if (dataGridViewCellStyle.BackColor.A < 255)
            {
                // The editing control does not support transparent back colors
                Color opaqueBackColor = Color.FromArgb(255, dataGridViewCellStyle.BackColor);
                BackColor = opaqueBackColor;
                dataGridView.EditingPanel.BackColor = opaqueBackColor;
            }
            else
            {
                BackColor = dataGridViewCellStyle.BackColor;
            }
            ForeColor = dataGridViewCellStyle.ForeColor;
        }

        public virtual object EditingControlFormattedValue
        {
            get
            {
                return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting);
            }
            set
            {
                // The cast throws InvalidCastException for a non-string value; null gives a null
                // Text.
                this.Text = (string)value;
            }
        }

        /// <summary>
        /// The grid sets this before PrepareEditingControlForEdit, which uses it to pick the row
        /// whose cells are read.
        /// </summary>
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
    }

}
