/*
 * Draws message history rows in a DataGridView by filling one shared off-screen user control per
 * row kind with that row's cell values, rendering it into a cached bitmap and copying the bitmap
 * into the cell. The column installs the cell as its template. The cell's Paint picks a group,
 * more-results or history layout from the row's dbPacket Tag and from PresenceEditCell, and
 * EditType makes the same choice from the first selected row to pick the editing control type. The
 * painting controls and bitmaps are static, so each paint must set every field it shows before
 * drawing. MsgHistoryEditCellEditingControl reads cells 0 to 3 of its row the same way Paint does
 * and returns an empty formatted value to the grid.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using UCClient;
using UCClientUI;
using System.Drawing.Drawing2D;

namespace UCClientUI
{
    /// <summary>
    /// Column whose cells are all MsgHistoryEditCell, so every row in it is custom painted.
    /// </summary>
    public class MsgHistoryEditColumn : DataGridViewColumn
    {
        public MsgHistoryEditColumn()
		{
            // Left writable so the grid can put these cells into edit mode and host an editing
            // control over them.
            this.ReadOnly = false;
            // New rows copy this template, which is how each row gets a MsgHistoryEditCell.
            CellTemplate = new MsgHistoryEditCell();
        }
    }

    /// <summary>
    /// A text box cell whose Paint draws one of three user controls instead of text, chosen per
    /// row.
    /// </summary>
    public class MsgHistoryEditCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// One cached bitmap per row kind, reused across paints and replaced only when the drawn
        /// size changes.
        /// </summary>
        [ThreadStatic]
        private static Bitmap renderingBitmapHistory;
        private static Bitmap renderingBitmapGroup;
        private static Bitmap renderingBitmapMoreResults;

        /// <summary>
        /// Off-screen controls used only as rendering stamps; they are never shown, and each paint
        /// overwrites their properties for the row being drawn.
        /// </summary>
        [ThreadStatic]
        private static MsgHistoryUserControlEdit paintingHistoryUserControl;
        private static GroupUserControlEdit paintingGroupUserControl;
        private static MoreResultsUserControl paintingMoreResultsUserControl;

		/// <summary>
		/// Creates the shared controls on first use, then sizes each bitmap to its control's
		/// current size; Paint resizes them later to fit the cell.
		/// </summary>
		public MsgHistoryEditCell() : base()
        {
            //[ThreadStatic] variables may be NULL on some threads so check and init.
            if (MsgHistoryEditCell.paintingHistoryUserControl == null)
                MsgHistoryEditCell.paintingHistoryUserControl = new MsgHistoryUserControlEdit();

            if (MsgHistoryEditCell.paintingGroupUserControl == null)
                MsgHistoryEditCell.paintingGroupUserControl = new GroupUserControlEdit();

            if (MsgHistoryEditCell.paintingMoreResultsUserControl == null)
                MsgHistoryEditCell.paintingMoreResultsUserControl = new MoreResultsUserControl();


            //[ThreadStatic] variables may be NULL on some threads so check and init.
            if (MsgHistoryEditCell.renderingBitmapHistory == null)
                MsgHistoryEditCell.renderingBitmapHistory = new Bitmap(paintingHistoryUserControl.Width, paintingHistoryUserControl.Height);

            if (MsgHistoryEditCell.renderingBitmapGroup == null)
                MsgHistoryEditCell.renderingBitmapGroup = new Bitmap(paintingGroupUserControl.Width, paintingGroupUserControl.Height);

            if (MsgHistoryEditCell.renderingBitmapMoreResults == null)
                MsgHistoryEditCell.renderingBitmapMoreResults = new Bitmap(paintingMoreResultsUserControl.Width, paintingMoreResultsUserControl.Height);

        }

		/// <summary>
		/// All of this cell's fields are static, so base.Clone copies everything a clone needs.
		/// </summary>
		public override object Clone()
		{
			DataGridViewTextBoxCell dataGridViewCell = base.Clone() as DataGridViewTextBoxCell;
			return dataGridViewCell;
		}

        /// <summary>
        /// A row is a group when its Tag is a dbPacket whose "Open" value is non-null and not
        /// empty; any text counts, so "Y" and "N" both mark a group. A row with no Tag is never a
        /// group.
        /// </summary>
        public static bool IsGroup(DataGridView aGrid, int RowIndex)
        {
            // The cast throws InvalidCastException when the Tag holds something other than a
            // dbPacket.
            dbPacket aPacket = (dbPacket)aGrid.Rows[RowIndex].Tag;
            bool isGroup = false;
            if (aPacket != null)
            {
                if (aPacket.get_Value("Open", null) != null
                 && aPacket.get_Value("Open", null).ToString() != "")
                {
                    isGroup = true;
                }
            }
            return isGroup;
        }

        /// <summary>
        /// Unlike IsGroup, this needs the exact text "Y" in "MoreResults"; "y" or "Yes" give false.
        /// </summary>
        public static bool IsMoreResults(DataGridView aGrid, int RowIndex)
        {
            dbPacket aPacket = (dbPacket)aGrid.Rows[RowIndex].Tag;
            bool isMoreResults = false;
            if (aPacket != null)
            {
                if (aPacket.get_Value("MoreResults", null) != null
                 && aPacket.get_Value("MoreResults", null).ToString() == "Y")
                {
                    isMoreResults = true;
                }
            }
            return isMoreResults;
        }        

		protected override void Paint(Graphics graphics,
									 Rectangle clipBounds,
									 Rectangle cellBounds,
									 int rowIndex,
									 DataGridViewElementStates cellState,
									 object value, object formattedValue,
									 string errorText,
									 DataGridViewCellStyle cellStyle,
									 DataGridViewAdvancedBorderStyle advancedBorderStyle,
									 DataGridViewPaintParts paintParts)
		{
			// The base text box paint draws background, borders and selection first; the user
			// control bitmap is then drawn over the content area.
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
			Point cellAddress = DataGridView.CurrentCellAddress;
			// When this cell is the current cell and the grid hosts an editing control, that
			// control covers the cell, so no bitmap is drawn beneath it.
			bool cellCurrentlyInEditMode =
				cellAddress.X == ColumnIndex &&
				cellAddress.Y == rowIndex &&
				DataGridView.EditingControl != null;

			//store the current graphics CompositingMode for later restore
			CompositingMode origGraphicsCompositingMode = graphics.CompositingMode;

			//set the graphics CompositingMode to SourceCopy for best bitmap drawing performance
			graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
			// SourceCopy writes bitmap pixels without blending, so the drawn bitmap fully replaces
			// what base.Paint drew in that area.
			graphics.CompositingMode = CompositingMode.SourceCopy;

			//If the cell is not in edit mode, paint user rendered cell content.
			if (!cellCurrentlyInEditMode)
			{
                // BorderWidths returns left and top in X and Y and right and bottom in Width and
                // Height, so Right is left plus right and Bottom is top plus bottom.
                Rectangle bordersWidthRect = this.BorderWidths(advancedBorderStyle); 

                Rectangle renderRect = cellBounds;
                // Example: cellBounds (10, 40, 200, 30) with 1-pixel borders on all sides becomes
                // (11, 41, 198, 28).
                renderRect.Offset(bordersWidthRect.X, bordersWidthRect.Y);
                renderRect.Width -= bordersWidthRect.Right;
                renderRect.Height -= bordersWidthRect.Bottom;
                renderRect = this.GetAdjustedEditingControlBounds(renderRect, cellStyle);
				if (!IsGroup(this.DataGridView, rowIndex))
				{
					if (PresenceEditCell.IsMoreResultsOrSearchingNode(this.DataGridView, rowIndex))
					{
						MsgHistoryEditCell.paintingMoreResultsUserControl.Width = renderRect.Width;

                        // For more-results rows, cells 5 and 6 must hold strings or null; any
                        // other type throws InvalidCastException.
                        MsgHistoryEditCell.paintingMoreResultsUserControl.Title = (string)this.DataGridView.Rows[rowIndex].Cells[5].Value;
                        MsgHistoryEditCell.paintingMoreResultsUserControl.Action = (string)this.DataGridView.Rows[rowIndex].Cells[6].Value;

                        //render control with double-buffered drawing to bitmap
                        Rectangle drawingBounds = new Rectangle(0, 0, renderRect.Width, renderRect.Height);
                        // Skipped when the cell is clipped to zero or negative size, because a
                        // Bitmap can't be created with a zero width or height.
                        if (drawingBounds.Width > 0 && drawingBounds.Height > 0)
                        {
                            // The old bitmap is disposed before it is replaced, so only one bitmap
                            // per row kind is held at a time.
                            if (MsgHistoryEditCell.renderingBitmapMoreResults.Size != renderRect.Size)
                            {
                                renderingBitmapMoreResults.Dispose();
                                renderingBitmapMoreResults = new Bitmap(renderRect.Width, renderRect.Height);
                            }

                            MonoWinForms.DrawToBitmap(MsgHistoryEditCell.paintingMoreResultsUserControl, MsgHistoryEditCell.renderingBitmapMoreResults, drawingBounds);

                            //draw cached bitmap to graphics
                            graphics.DrawImage(MsgHistoryEditCell.renderingBitmapMoreResults,
                                               new Rectangle(renderRect.Location, renderRect.Size),
                                               drawingBounds, GraphicsUnit.Pixel);
                        }
					}
					else //userControl is a MsgHistoryUserControl
					{
                        // Assigned only when the grid differs, so painting many rows of one grid
                        // doesn't reassign it each time.
                        if (MsgHistoryEditCell.paintingHistoryUserControl.UCGridRef != this.DataGridView)
                        {
                            MsgHistoryEditCell.paintingHistoryUserControl.UCGridRef = this.DataGridView;
                        }
						MsgHistoryEditCell.paintingHistoryUserControl.Width = renderRect.Width;

						// Cell 1 must hold a non-null string: the StartsWith checks below would
						// throw on null.
						MsgHistoryEditCell.paintingHistoryUserControl.NameOrSubject = (string)this.DataGridView.Rows[rowIndex].Cells[1].Value;
                        MsgHistoryEditCell.paintingHistoryUserControl.Message = (string)this.DataGridView.Rows[rowIndex].Cells[2].Value;

						// The "Loading" and "No calls to display" placeholder rows show no contact
						// image, whatever cell 0 holds.
						if (!MsgHistoryEditCell.paintingHistoryUserControl.NameOrSubject.StartsWith("Loading") &&
							!MsgHistoryEditCell.paintingHistoryUserControl.NameOrSubject.StartsWith("No calls to display"))
						{
							// Any non-Bitmap value in cell 0 also clears the image, so an image
							// left from the previously painted row is never reused.
							if (this.DataGridView.Rows[rowIndex].Cells[0].Value is System.Drawing.Bitmap)
							{
								MsgHistoryEditCell.paintingHistoryUserControl.ContactImage = (System.Drawing.Bitmap)
									this.DataGridView.Rows[rowIndex].Cells[0].Value;
							}
							else 
							{
								MsgHistoryEditCell.paintingHistoryUserControl.ContactImage = null;
							}
						}
						else 
						{
							paintingHistoryUserControl.ContactImage = null;
						}

						MsgHistoryEditCell.paintingHistoryUserControl.DateTime = (string)this.DataGridView.Rows[rowIndex].Cells[3].Value;

						// The row index stays on the shared control after drawing, so its value
						// always belongs to the most recently painted history row.
						MsgHistoryEditCell.paintingHistoryUserControl.RowIndex = rowIndex;

						//render control with double-buffered drawing to bitmap
						Rectangle drawingBounds = new Rectangle(0, 0, renderRect.Width, renderRect.Height);
						if (drawingBounds.Width > 0 && drawingBounds.Height > 0)
						{
							if (MsgHistoryEditCell.renderingBitmapHistory.Size != renderRect.Size)
							{
                                renderingBitmapHistory.Dispose();
								renderingBitmapHistory = new Bitmap(renderRect.Width, renderRect.Height);
							}
							
                            // Called before each render, once every field for this row has been
                            // assigned.
                            MsgHistoryEditCell.paintingHistoryUserControl.OrderControlsForPainting();
                            MonoWinForms.DrawToBitmap(MsgHistoryEditCell.paintingHistoryUserControl, MsgHistoryEditCell.renderingBitmapHistory, drawingBounds);
							
							//draw cached bitmap to graphics
							graphics.DrawImage(MsgHistoryEditCell.renderingBitmapHistory, 
											   new Rectangle(renderRect.Location, renderRect.Size),
											   drawingBounds, GraphicsUnit.Pixel);
						}
					}
				}
				else //render userControl as GroupNode
				{
                    if (paintingGroupUserControl.UCGridRef != this.DataGridView)
                    {
                        paintingGroupUserControl.UCGridRef = this.DataGridView;
                    }
					paintingGroupUserControl.Width = renderRect.Width;

					paintingGroupUserControl.GroupName = (string)this.DataGridView.Rows[rowIndex].Cells[1].Value;
					// Cell 0 must hold an Image or null here; other types throw
					// InvalidCastException.
					paintingGroupUserControl.GroupArrowImage = (System.Drawing.Image)
						this.DataGridView.Rows[rowIndex].Cells[0].Value;

					//remember this node`s rowIndex for when we click on it, we know where we clicked
					paintingGroupUserControl.RowIndex = rowIndex;

					//render control with double-buffered drawing to bitmap
					Rectangle drawingBounds = new Rectangle(0, 0, renderRect.Width, renderRect.Height);
					if (drawingBounds.Width > 0 && drawingBounds.Height > 0)
					{						
						if (MsgHistoryEditCell.renderingBitmapGroup.Size != renderRect.Size)
						{
							MsgHistoryEditCell.renderingBitmapGroup.Dispose();
                            renderingBitmapGroup = new Bitmap(renderRect.Width, renderRect.Height);
						}

                        MonoWinForms.DrawToBitmap(MsgHistoryEditCell.paintingGroupUserControl, MsgHistoryEditCell.renderingBitmapGroup, drawingBounds);

						//draw cached bitmap to graphics
						graphics.DrawImage(MsgHistoryEditCell.renderingBitmapGroup, 
										   new Rectangle(renderRect.Location, renderRect.Size),
										   drawingBounds, GraphicsUnit.Pixel);
					}
				}
			}

			//restore graphics CompositingMode
			graphics.CompositingMode = origGraphicsCompositingMode;
		}

        /// <summary>
        /// Null when the grid's editing control is a group or more-results control rather than a
        /// history one.
        /// </summary>
        private MsgHistoryEditCellEditingControl EditingControl
        {
            get
            {
                return DataGridView.EditingControl as MsgHistoryEditCellEditingControl;
            }
        }

        public override void PositionEditingControl(bool setLocation, bool setSize,
                                             Rectangle cellBounds, Rectangle cellClip,
                                             DataGridViewCellStyle cellStyle,
                                             bool singleVerticalBorderAdded,
                                             bool singleHorizontalBorderAdded,
                                             bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
        {
            // BorderWidths is passed as a method, not a result, so PositionEditingPanel can
            // compute the borders itself.
            Rectangle editingPanelBounds = MonoWinForms.PositionEditingPanel(this, BorderWidths, cellBounds, cellClip, cellStyle,
                                                               singleVerticalBorderAdded, singleHorizontalBorderAdded,
                                                               isFirstDisplayedColumn, isFirstDisplayedRow);

            // Returns its input unchanged, so the editing control takes exactly the panel bounds.
            editingPanelBounds = this.GetAdjustedEditingControlBounds(editingPanelBounds, cellStyle);
            DataGridView.EditingControl.Location = new Point(editingPanelBounds.X, editingPanelBounds.Y);
            DataGridView.EditingControl.Size = new Size(editingPanelBounds.Width, editingPanelBounds.Height);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public override void DetachEditingControl()
        {
            DataGridView dataGridView = this.DataGridView;
            // Throws rather than returning, so callers must only detach while the grid holds an
            // editing control.
            if (dataGridView == null || dataGridView.EditingControl == null)
            {
                throw new InvalidOperationException("Cell is detached or its grid has no editing control.");
            }

            // MsgHistoryEditCellEditingControl derives from MsgHistoryUserControlEdit, so a
            // history editor is cleared here; group and more-results editors pass straight to the
            // base.
            if (dataGridView.EditingControl is MsgHistoryUserControlEdit)
            {
                MsgHistoryUserControlEdit presenceUserControl = dataGridView.EditingControl as MsgHistoryUserControlEdit;
                if (presenceUserControl != null)
                {
                    this.ClearUserControl(presenceUserControl);
                }
            }

            base.DetachEditingControl();
        }
        /// <summary>
        /// Empties every row field and sets RowIndex to -1 so a reused editor shows nothing from
        /// its last row.
        /// </summary>
        private void ClearUserControl(MsgHistoryUserControlEdit PresenceUserControlEdit)
        {
            PresenceUserControlEdit.NameOrSubject = "";
            PresenceUserControlEdit.Message = "";
            PresenceUserControlEdit.ContactImage = null;
            PresenceUserControlEdit.DateTime = "";
            PresenceUserControlEdit.RowIndex = -1;
        }


        private Rectangle GetAdjustedEditingControlBounds(Rectangle editingControlBounds,
                                                  DataGridViewCellStyle cellStyle)
        {
            return editingControlBounds;
        }


        /// <summary>
        /// The type depends on the first selected row, not on this cell's own row, using the same
        /// group, more-results and history order as Paint. With no selected rows it returns null.
        /// </summary>
        public override Type EditType
        {
            get
            {
                if (this.DataGridView.SelectedRows.Count > 0)
                {
                    if (!MsgHistoryEditCell.IsGroup(this.DataGridView, this.DataGridView.SelectedRows[0].Index))
                    {
                    	if (PresenceEditCell.IsMoreResultsOrSearchingNode(this.DataGridView, this.DataGridView.SelectedRows[0].Index))
                    	{
                    		return typeof(MoreResultsCellEditingControl);
                    	}else{
                        	return typeof(MsgHistoryEditCellEditingControl);
                   		}
                    }
                    else
                    {
                        return typeof(GroupEditCellEditingControl);
                    }
                }
                return null;
            }
        }

		/// <summary>
		/// When MonoWinForms.TextBoxCellKeepsEditingControl is false, the base text box setup is
		/// skipped and the editor is filled only by PrepareEditingControlForEdit.
		/// </summary>
		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue,
													  DataGridViewCellStyle dataGridViewCellStyle)
		{
			if (MonoWinForms.TextBoxCellKeepsEditingControl) base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
		}

		public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
		{
			// When MonoWinForms.CommitsEdit is false the cell keeps its current Value, whatever
			// formattedValue holds.
			return MonoWinForms.CommitsEdit(this) ? base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter) : Value;
		}
    }

    /// <summary>
    /// Editing control for history rows; it shows the row's data but edits no value, so its
    /// formatted value is always empty.
    /// </summary>
    public class MsgHistoryEditCellEditingControl : MsgHistoryUserControlEdit, IDataGridViewEditingControl
    {
        /// <summary>
        /// Grid and row set by the DataGridView before editing; PrepareEditingControlForEdit reads
        /// both, so they must be assigned first.
        /// </summary>
        private DataGridView dataGridView;
        /// <summary>
        /// Reset by the grid through EditingControlValueChanged; while true, further changes send
        /// no new dirty notice.
        /// </summary>
        private bool valueChanged = false;
        private int rowIndex;
		
		#region IDataGridViewEditingControl Members

		public virtual DataGridView EditingControlDataGridView
        {
            get
            {
                return this.dataGridView;
            }
            set
            {
                this.dataGridView = value;
                // The grid is also passed to the base control's UCGridRef, as Paint does for the
                // shared painting control.
                this.UCGridRef = dataGridView;
            }
        }

        public virtual void PrepareEditingControlForEdit(bool selectAll)
        {
            // Same cell layout and placeholder rules as the history branch of Paint: cell 1 name
            // or subject, 2 message, 0 image, 3 date and time. A null cell 1 throws at StartsWith.
            this.NameOrSubject = (string)this.dataGridView.Rows[this.rowIndex].Cells[1].Value;
            this.Message = (string)this.dataGridView.Rows[this.rowIndex].Cells[2].Value;

            if (!this.NameOrSubject.StartsWith("Loading") &&
                !this.NameOrSubject.StartsWith("No calls to display"))
            {
                if (this.dataGridView.Rows[this.rowIndex].Cells[0].Value is System.Drawing.Bitmap)
                {
                    this.ContactImage = (System.Drawing.Bitmap)
                        this.dataGridView.Rows[this.rowIndex].Cells[0].Value;
                }
                else //pinwheel or something else?
                {
                    this.ContactImage = null;
                }
            }
            else //pinwheel or something else?
            {
                this.ContactImage = null;
            }
            
            this.DateTime = (string)this.dataGridView.Rows[this.rowIndex].Cells[3].Value;

            this.RowIndex = this.rowIndex;
        }

        public virtual bool EditingControlValueChanged
        {
            get
            {
                return this.valueChanged;
            }
            set
            {
                this.valueChanged = value;
            }
        }

        public virtual bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            //the DataGridView handles every key stroke
            return false;
        }

        /// <summary>
        /// Always empty, whatever the context, so ParseFormattedValue receives "" when an edit
        /// commits.
        /// </summary>
        public virtual object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return "";
        }


        /// <summary>
        /// Marks the current cell dirty on the first change only; later calls do nothing until the
        /// grid clears valueChanged.
        /// </summary>
        private void NotifyDataGridViewOfValueChange()
        {
            if (!this.valueChanged)
            {
                this.valueChanged = true;
                this.dataGridView.NotifyCurrentCellDirty(true);
            }
        }
        
        /// <summary>
        /// The editor's size never depends on its content, so the grid need not reposition it.
        /// </summary>
        public virtual bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }

        public virtual System.Windows.Forms.Cursor EditingPanelCursor
        {
            get
            {
                return Cursors.Default;
            }
        }

        
        /// <summary>
        /// The editor can't be translucent, so any alpha below 255 is raised to 255. Example: ARGB
        /// (128, 240, 240, 240) becomes (255, 240, 240, 240), applied to both the control and the
        /// grid's editing panel. An opaque color goes to the control only.
        /// </summary>
        public virtual void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {

            this.Font = dataGridViewCellStyle.Font;
            if (dataGridViewCellStyle.BackColor.A < 255)
            {
                System.Drawing.Color backColor =
                    System.Drawing.Color.FromArgb(255, dataGridViewCellStyle.BackColor);
                this.BackColor = backColor;
                this.dataGridView.EditingPanel.BackColor = backColor;
            }
            else
            {
                this.BackColor = dataGridViewCellStyle.BackColor;
            }
            this.ForeColor = dataGridViewCellStyle.ForeColor;
        }

        public virtual object EditingControlFormattedValue
        {
            get
            {
                return this.GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting);
            }
            // The value must be a string or null; any other type throws InvalidCastException.
            set
            {
                this.Text = (string)value;
            }
        }

        /// <summary>
        /// PrepareEditingControlForEdit reads the row through this index, so it must be set before
        /// that call.
        /// </summary>
        public virtual int EditingControlRowIndex
        {
            get
            {
                return this.rowIndex;
            }
            set
            {
                this.rowIndex = value;
            }
        }

		#endregion
	}
}
