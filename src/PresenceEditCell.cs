/*
 * Paints every row of the presence grid by filling one of four shared user controls with that
 * row's cell values, rendering it into a matching shared bitmap and copying the bitmap onto the
 * cell. IsGroup, IsMoreResultsOrSearchingNode and GetEntityType classify a row from the packet in
 * its Tag. EditType applies the same checks to the first selected row to pick the editing control
 * type. The cell being edited is not painted, so the hosted editing control shows there instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using UCClient;

namespace UCClientUI
{
    public class PresenceEditCell : DataGridViewTextBoxCell
    {
        //The following object reference fields are made static to share the same object over all cells.
        //That avoids having to create an object for each cell and doesn't lose any info because the same object will be drawn repeatedly to the dataGridView.
        [ThreadStatic]
        private static Bitmap renderingBitmapPresence;
        /// <summary>
        /// Shared by all cells; replaced in Paint whenever a cell's drawing size differs from the
        /// bitmap's size.
        /// </summary>
        private static Bitmap renderingBitmapGroup;
        private static Bitmap renderingBitmapMoreResults;
        private static Bitmap renderingBitmapPresenceChild;
        [ThreadStatic]
        static public PresenceUserControlEdit paintingPresenceUserControl;
        /// <summary>
        /// One shared control per row kind, refilled for each painted row, so any property not set
        /// for a row keeps the value from the previous row.
        /// </summary>
        private static GroupUserControlEdit paintingGroupUserControl;
        private static MoreResultsUserControl paintingMoreResultsUserControl;
        private static PresenceChildUserControlEdit paintingPresenceChildUserControl;

        /// <summary>
        /// The controls are created before the bitmaps because each bitmap takes its first size
        /// from its control's Width and Height; later cells find them non-null and reuse them.
        /// </summary>
        public PresenceEditCell()
        {
            // Singleton pattern for sharing a References.
            if (paintingPresenceUserControl == null)
            {
                paintingPresenceUserControl = new PresenceUserControlEdit();
            }

            if (paintingGroupUserControl == null)
            {
                paintingGroupUserControl = new GroupUserControlEdit();
            }

            if (paintingMoreResultsUserControl == null)
            {
                paintingMoreResultsUserControl = new MoreResultsUserControl();
            }

            if (paintingPresenceChildUserControl == null)
            {
                paintingPresenceChildUserControl = new PresenceChildUserControlEdit();
            }

            if (renderingBitmapPresence == null)
            {
                renderingBitmapPresence = new Bitmap(paintingPresenceUserControl.Width, paintingPresenceUserControl.Height);
            }
            if (renderingBitmapGroup == null)
            {
                renderingBitmapGroup = new Bitmap(paintingGroupUserControl.Width, paintingGroupUserControl.Height);
            }
            if (renderingBitmapMoreResults == null)
            {
                renderingBitmapMoreResults = new Bitmap(paintingMoreResultsUserControl.Width, paintingMoreResultsUserControl.Height);
            }
            if (renderingBitmapPresenceChild == null)
            {
                renderingBitmapPresenceChild = new Bitmap(paintingPresenceChildUserControl.Width, paintingPresenceChildUserControl.Height);
            }
        }

        public override object Clone()
        {
            // Returns the base copy; every field of this class is static, so there is no per-cell
            // state to copy.
            return base.Clone() as DataGridViewTextBoxCell;
        }

        public static bool IsMoreResultsOrSearchingNode(DataGridView aGrid, int RowIndex)
        {
            // The Tag is cast directly, so a tag of another type throws InvalidCastException; a
            // null tag classifies the row as neither more-results nor searching.
            dbPacket packet = (dbPacket)aGrid.Rows[RowIndex].Tag;
            bool moreResults = false;
            bool searching = false;
            if (packet != null)
            {
                // Only the exact string "Y" counts; any other value, or a missing key, leaves the
                // flag false.
                if (packet.get_Value("MoreResults", null) != null)
                {
                    if (packet.get_Value("MoreResults", null).ToString() == "Y")
                    {
                        moreResults = true;
                    }
                }

                if (packet.get_Value("Searching", null) != null)
                {
                    if (packet.get_Value("Searching", null).ToString() == "Y")
                    {
                        searching = true;
                    }
                }
            }

            // True when either flag is set, e.g. MoreResults "N" with Searching "Y" gives true.
            return moreResults || searching;
        }

        public static bool IsGroup(DataGridView aGrid, int RowIndex)
        {
            dbPacket packet = (dbPacket)aGrid.Rows[RowIndex].Tag;
            bool rv = false;
            if (packet != null)
            {
                if (packet.get_Value("Open", null) != null)
                {
                    // Any non-empty Open value marks a group, so both "Y" and "N" return true;
                    // only a missing or empty value does not.
                    if (packet.get_Value("Open", null).ToString() != "")
                    {
                        rv = true;
                    }
                }
            }
            return rv;
        }

        public static string GetEntityType(DataGridView aGrid, int RowIndex)
        {
            string rv = "";
            dbPacket packet = (dbPacket)aGrid.Rows[RowIndex].Tag;
            if (packet != null)
            {
                // Starts from the packet's Type attribute, which survives only when ViewType is
                // "COMBINED".
                rv = Convert.ToString(packet.get_Attribute("Type", null));

                // ViewType "DEVICE" gives "DEVICE" and "COMBINED" keeps the Type attribute. Any
                // other value gives "USER", including a missing one, which Convert.ToString turns
                // into "".
                if (Convert.ToString(packet.get_Value("ViewType", null)) == "DEVICE")
                {
                    rv = "DEVICE";
                }
                else if (Convert.ToString(packet.get_Value("ViewType", null)) != "COMBINED")
                {
                    rv = "USER";
                }
            }//end of if

            // A device whose OpenUser converts to 3 becomes "DEVICECHILD". With OpenUser "3" the
            // result is "DEVICECHILD"; with OpenUser "" the empty check short-circuits before
            // Convert.ToInt16 and the result stays "DEVICE".
            if (rv == "DEVICE" && Convert.ToString(packet.get_Value("OpenUser", null)) != "" && Convert.ToInt16(packet.get_Value("OpenUser", null)) == 3)
            {
                rv = "DEVICECHILD";
            }
            return rv;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Base painting draws background, borders and text first; the rendered user control is
            // then drawn over the content area.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            // For some reason the DataGridView will use this type to attempt to paint the edit control in the grid.

            // Determine whether the cell is in editmode
            Point cl = DataGridView.CurrentCellAddress;
            // True only for the current cell while an editing control exists; that cell is skipped
            // below, leaving its area to the hosted editing control.
            bool cellEdit = cl.X == ColumnIndex && cl.Y == rowIndex && DataGridView.EditingControl != null;

            System.Drawing.Drawing2D.CompositingMode prevCM = graphics.CompositingMode;
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            // SourceCopy makes DrawImage replace the cell's pixels instead of blending with what
            // the base drew; the previous mode is saved and restored at the end.
            graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;

            if (!cellEdit)
            {
                // Worked example: cellBounds (10, 20, 200, 40) with border X=0, Y=0, Right=1,
                // Bottom=1 gives rectCell (10, 20, 199, 39).
                Rectangle borders = this.BorderWidths(advancedBorderStyle);
                Rectangle rectCell = cellBounds;
                rectCell.Offset(borders.X, borders.Y);
                rectCell.Width -= borders.Right;
                rectCell.Height -= borders.Bottom;
                // GetAdjustedEditingControlBounds returns its input unchanged, so rectCell stays
                // as computed above.
                rectCell = this.GetAdjustedEditingControlBounds(rectCell, cellStyle);

                // The group check comes first, so a row with both Open and MoreResults set is
                // painted as a group.
                if (!IsGroup(DataGridView, rowIndex))
                {
                    if (IsMoreResultsOrSearchingNode(DataGridView, rowIndex))
                    {
                        // Only the control's width follows the cell; the bitmap and drawing
                        // rectangle use the cell's height.
                        paintingMoreResultsUserControl.Width = rectCell.Width;
                        paintingMoreResultsUserControl.Title = (string)DataGridView.Rows[rowIndex].Cells[5].Value;
                        paintingMoreResultsUserControl.Action = (string)DataGridView.Rows[rowIndex].Cells[6].Value;

                        var drawingRec = new Rectangle(0, 0, rectCell.Width, rectCell.Height);
                        // Empty sizes are skipped because a Bitmap cannot be created with a zero
                        // dimension and there is nothing to draw.
                        if (drawingRec.Width > 0 && drawingRec.Height > 0)
                        {
                            // The shared bitmap is reallocated only when the size changes, for
                            // example after a column resize. The old bitmap is disposed first so
                            // its GDI+ memory is released.
                            if (renderingBitmapMoreResults.Size != rectCell.Size)
                            {
                                renderingBitmapMoreResults.Dispose();
                                renderingBitmapMoreResults = new Bitmap(rectCell.Width, rectCell.Height);
                            }

                            // The control is rendered into the bitmap at origin (0,0), and that
                            // rectangle is then copied pixel for pixel to the cell's location.
                            MonoWinForms.DrawToBitmap(paintingMoreResultsUserControl, renderingBitmapMoreResults, drawingRec);
                            graphics.DrawImage(renderingBitmapMoreResults, new Rectangle(rectCell.Location, rectCell.Size), drawingRec, GraphicsUnit.Pixel);
                        }
                    }
                    else
                    {
                        // An entity type other than the three cases, such as a raw Type attribute
                        // kept for "COMBINED" views, matches no case and paints nothing over the
                        // base cell.
                        var entityType = GetEntityType(DataGridView, rowIndex);
                        switch (entityType)
                        {
                            case "DEVICECHILD":
                                // The grid reference is reassigned only when a different grid
                                // paints, since one control serves every cell.
                                if (paintingPresenceChildUserControl.UCGridRef != DataGridView)
                                {
                                    paintingPresenceChildUserControl.UCGridRef = DataGridView;
                                }
                                paintingPresenceChildUserControl.Width = rectCell.Width;
                                paintingPresenceChildUserControl.ContactName = (string)DataGridView.Rows[rowIndex].Cells[5].Value;
                                paintingPresenceChildUserControl.ContactNumber = (string)DataGridView.Rows[rowIndex].Cells[4].Value;


                                // A null tag leaves FlashOn as set by the previously painted row,
                                // because the control is shared.
                                if (DataGridView.Rows[rowIndex].Cells[3].Tag != null)
                                    paintingPresenceChildUserControl.FlashOn = ((string)DataGridView.Rows[rowIndex].Cells[3].Tag) == "1" ? true : false;

                                paintingPresenceChildUserControl.State = (string)DataGridView.Rows[rowIndex].Cells[7].Tag;
                                // The state image comes from cell 3's value; a non-Image value
                                // throws InvalidCastException.
                                paintingPresenceChildUserControl.StateImage = (Image)DataGridView.Rows[rowIndex].Cells[3].Value;
                                var presChildDrawingRec = new Rectangle(0, 0, rectCell.Width, rectCell.Height);

                                if (presChildDrawingRec.Width > 0 && presChildDrawingRec.Height > 0)
                                {
                                    if (renderingBitmapPresenceChild.Size != rectCell.Size)
                                    {
                                        renderingBitmapPresenceChild.Dispose();
                                        renderingBitmapPresenceChild = new Bitmap(rectCell.Width, rectCell.Height);
                                    }

                                    MonoWinForms.DrawToBitmap(paintingPresenceChildUserControl, renderingBitmapPresenceChild, presChildDrawingRec);
                                    graphics.DrawImage(renderingBitmapPresenceChild, new Rectangle(rectCell.Location, rectCell.Size), presChildDrawingRec, GraphicsUnit.Pixel);
                                }
                                break;
                            case "DEVICE":
                            case "USER":
                                if (paintingPresenceUserControl.UCGridRef != DataGridView)
                                {
                                    paintingPresenceUserControl.UCGridRef = DataGridView;
                                }

                                // One control draws both devices and users; IsUser tells it which.
                                if (entityType == "DEVICE")
                                {
                                    paintingPresenceUserControl.IsUser = false;
                                }
                                else
                                {
                                    paintingPresenceUserControl.IsUser = true;
                                }
                                paintingPresenceUserControl.Width = rectCell.Width;
                                paintingPresenceUserControl.ContactName = (string)DataGridView.Rows[rowIndex].Cells[5].Value;
                                paintingPresenceUserControl.ContactNumber = (string)DataGridView.Rows[rowIndex].Cells[4].Value;


                                if (DataGridView.Rows[rowIndex].Cells[3].Tag != null)
                                    paintingPresenceUserControl.FlashOn = ((string)DataGridView.Rows[rowIndex].Cells[3].Tag) == "1" ? true : false;

                                paintingPresenceUserControl.State = (string)DataGridView.Rows[rowIndex].Cells[7].Tag;

                                // Placeholder rows whose name starts with one of these prefixes
                                // are painted without a picture.
                                if (!paintingPresenceUserControl.ContactName.StartsWith("Loading")
                                    && !paintingPresenceUserControl.ContactName.StartsWith("No calls to display")
                                    && !paintingPresenceUserControl.ContactName.StartsWith("(None found)")
                                    && !paintingPresenceUserControl.ContactName.StartsWith("(No more entries)")
                                    && !paintingPresenceUserControl.ContactName.StartsWith("Searching..."))
                                {
                                    // Devices take their picture from cell 3 and users from cell
                                    // 2. A cell without a Bitmap clears the picture so the
                                    // previous row's image is not drawn.
                                    if (entityType == "DEVICE")
                                    {
                                        if (DataGridView.Rows[rowIndex].Cells[3].Value is Bitmap)
                                        {
                                            paintingPresenceUserControl.ContactImage = (Bitmap)DataGridView.Rows[rowIndex].Cells[3].Value;
                                        }
                                        else
                                        {
                                            paintingPresenceUserControl.ContactImage = null;
                                        }

                                    }
                                    else
                                    {
                                        if (DataGridView.Rows[rowIndex].Cells[2].Value is Bitmap)
                                        {
                                            paintingPresenceUserControl.ContactImage = (Bitmap)DataGridView.Rows[rowIndex].Cells[2].Value;
                                        }
                                        else
                                        {
                                            paintingPresenceUserControl.ContactImage = null;
                                        }
                                    }
                                }
                                else
                                {
                                    paintingPresenceUserControl.ContactImage = null;
                                }

                                // Status text comes from cell 20, or from cell 9 when cell 20
                                // holds an empty string.
                                paintingPresenceUserControl.Message = (string)DataGridView.Rows[rowIndex].Cells[20].Value;
                                if (paintingPresenceUserControl.Message == "")
                                {
                                    paintingPresenceUserControl.Message = (string)DataGridView.Rows[rowIndex].Cells[9].Value;
                                }

                                if (Convert.ToString(DataGridView.Rows[rowIndex].Cells[21].Value) != "")
                                {
                                    // Every "null " substring is removed before parsing. If
                                    // TryParse fails, availDate becomes default(DateTime), which
                                    // equals DateTime.MinValue.
                                    string availUntil = DataGridView.Rows[rowIndex].Cells[21].Value.ToString().Replace("null ", "");
                                    try
                                    {
                                        DateTime availDate = DateTime.MinValue;
                                        DateTime.TryParse(availUntil, out availDate);
                                        paintingPresenceUserControl.AvailabilityUntil = availDate;
                                    }
                                    catch
                                    {
                                        paintingPresenceUserControl.AvailabilityUntil = DateTime.MinValue;
                                    }
                                }
                                else
                                {
                                    paintingPresenceUserControl.AvailabilityUntil = DateTime.MinValue;
                                }

                                // The flag pair picks one source: available state from cell 9's
                                // tag, or agent state from cell 13's tag. The property not chosen
                                // keeps its value from the last row painted.
                                if (UserControlCommon.CommPilotEnabled || !UserControlCommon.FirstPartyOnly)
                                {
                                    if (DataGridView.Rows[rowIndex].Cells[9].Tag != null)
                                    {
                                        paintingPresenceUserControl.AvailableState = (string)DataGridView.Rows[rowIndex].Cells[9].Tag;
                                    }
                                    else
                                    {
                                        paintingPresenceUserControl.AvailableState = "";
                                    }
                                }
                                else
                                {
                                    if (DataGridView.Rows[rowIndex].Cells[13].Tag != null)
                                    {
                                        paintingPresenceUserControl.AgentState = (string)DataGridView.Rows[rowIndex].Cells[13].Tag;
                                    }
                                    else
                                    {
                                        paintingPresenceUserControl.AgentState = "";
                                    }
                                }
                                if (DataGridView.Rows[rowIndex].Cells[12].Tag != null)
                                {
                                    paintingPresenceUserControl.UserState = (string)DataGridView.Rows[rowIndex].Cells[12].Tag;
                                }
                                else
                                {
                                    paintingPresenceUserControl.UserState = "";
                                }

                                if (DataGridView.Rows[rowIndex].Cells[15].Tag != null)
                                {
                                    // The tag is compared case-insensitively, so "ON" and "On"
                                    // count as on; a null tag turns DND off.
                                    paintingPresenceUserControl.DND = Convert.ToString(DataGridView.Rows[rowIndex].Cells[15].Tag).ToLower() == "on" ? true : false;
                                }
                                else
                                {
                                    paintingPresenceUserControl.DND = false;
                                }

                                if (DataGridView.Rows[rowIndex].Cells[16].Tag != null)
                                {
                                    paintingPresenceUserControl.Forward = (string)DataGridView.Rows[rowIndex].Cells[16].Tag;
                                }
                                else
                                {
                                    paintingPresenceUserControl.Forward = "";
                                }

                                // ColumnCount > 23 means column 23 exists. A null value keeps the
                                // previous row's search terms on the shared control.
                                if (DataGridView.ColumnCount > 23)
                                {
                                    if (DataGridView.Rows[rowIndex].Cells[23].Value != null)
                                    {
                                        paintingPresenceUserControl.SearchTerms = Convert.ToString(DataGridView.Rows[rowIndex].Cells[23].Value);
                                    }

                                }


                                // Same guard for column 24; a null value keeps the previous row's
                                // short name.
                                if (DataGridView.ColumnCount > 24)
                                {
                                    if (DataGridView.Rows[rowIndex].Cells[24].Value != null)
                                    {
                                        paintingPresenceUserControl.Shortname = Convert.ToString(DataGridView.Rows[rowIndex].Cells[24].Value);
                                    }

                                }

                                // RowIndex is updated only for rows that carry a packet tag.
                                if (DataGridView.Rows[rowIndex].Tag != null)
                                {
                                    paintingPresenceUserControl.RowIndex = rowIndex;
                                }

                                var presDrawingRec = new Rectangle(0, 0, rectCell.Width, rectCell.Height);
                                if (presDrawingRec.Width > 0 && presDrawingRec.Height > 0)
                                {
                                    if (renderingBitmapPresence.Size != rectCell.Size)
                                    {
                                        renderingBitmapPresence.Dispose();
                                        renderingBitmapPresence = new Bitmap(rectCell.Width, rectCell.Height);
                                    }

                                    // Moves the pbOpenGroup child, when present, to the back of
                                    // the z-order before rendering, so overlapping children draw
                                    // over it in the image.
                                    if (paintingPresenceUserControl.Controls["pbOpenGroup"] != null)
                                    {
                                        paintingPresenceUserControl.Controls["pbOpenGroup"].SendToBack();
                                    }


                                    MonoWinForms.DrawToBitmap(paintingPresenceUserControl, renderingBitmapPresence, presDrawingRec);
                                    graphics.DrawImage(renderingBitmapPresence, new Rectangle(rectCell.Location, rectCell.Size), presDrawingRec, GraphicsUnit.Pixel);
                                }
                                break;

                        }
                    }
                }
                else
                {
                    // Group rows take their name from cell 5 and their arrow image from cell 3.
                    if (paintingGroupUserControl.UCGridRef != DataGridView)
                    {
                        paintingGroupUserControl.UCGridRef = DataGridView;
                    }

                    paintingGroupUserControl.Width = rectCell.Width;
                    paintingGroupUserControl.GroupName = (string)DataGridView.Rows[rowIndex].Cells[5].Value;
                    paintingGroupUserControl.GroupArrowImage = (Image)DataGridView.Rows[rowIndex].Cells[3].Value;
                    paintingGroupUserControl.RowIndex = rowIndex;

                    var drawingRec = new Rectangle(0, 0, rectCell.Width, rectCell.Height);
                    if (drawingRec.Width > 0 && drawingRec.Height > 0)
                    {
                        if (renderingBitmapGroup.Size != rectCell.Size)
                        {
                            renderingBitmapGroup.Dispose();
                            renderingBitmapGroup = new Bitmap(rectCell.Width, rectCell.Height);
                        }

                        MonoWinForms.DrawToBitmap(paintingGroupUserControl, renderingBitmapGroup, drawingRec);
                        graphics.DrawImage(renderingBitmapGroup, new Rectangle(rectCell.Location, rectCell.Size), drawingRec, GraphicsUnit.Pixel);
                    }

                }

            }

            // Restores the compositing mode so later painting on the same Graphics blends as
            // before.
            graphics.CompositingMode = prevCM;

        }

        /// <summary>
        /// The grid's current editing control when it is a PresenceEditCellEditingControl,
        /// otherwise null.
        /// </summary>
        private PresenceEditCellEditingControl EditingControl
        {
            get { return DataGridView.EditingControl as PresenceEditCellEditingControl; }
        }

        public override void PositionEditingControl(bool setLocation, bool setSize, Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
        {
            // MonoWinForms.PositionEditingPanel computes the rectangle from the cell bounds and
            // border data; the editing control is then moved and sized to it directly.
            Rectangle p = MonoWinForms.PositionEditingPanel(this, BorderWidths, cellBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
            p = this.GetAdjustedEditingControlBounds(p, cellStyle);
            DataGridView.EditingControl.Location = new Point(p.X, p.Y);
            DataGridView.EditingControl.Size = new Size(p.Width, p.Height);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public override void DetachEditingControl()
        {
            DataGridView dataGridView = this.DataGridView;
            // Detaching needs both a grid and a live editing control; otherwise
            // InvalidOperationException is thrown before the base runs.
            if (dataGridView == null || dataGridView.EditingControl == null)
            {
                throw new InvalidOperationException("Cell is detached or its grid has no editing control.");
            }

            // Only a PresenceUserControlEdit is cleared; any other control type goes straight to
            // the base detach.
            if (dataGridView.EditingControl is PresenceUserControlEdit)
            {
                PresenceUserControlEdit ctl = dataGridView.EditingControl as PresenceUserControlEdit;
                if (ctl != null) ClearUserControl(ctl);
            }

            base.DetachEditingControl();
        }

        private void ClearUserControl(PresenceUserControlEdit PresenceUserControlEdit)
        {
            // Shortname is cleared on the shared painting control. Name, number, picture and row
            // index are cleared on the control passed in, with -1 meaning it shows no row.
            paintingPresenceUserControl.Shortname = "";
            PresenceUserControlEdit.ContactName = "";
            PresenceUserControlEdit.ContactNumber = "";
            PresenceUserControlEdit.ContactImage = null;
            PresenceUserControlEdit.RowIndex = -1;
        }

        private Rectangle GetAdjustedEditingControlBounds(Rectangle editingControlBounds, DataGridViewCellStyle cellStyle)
        {
            return editingControlBounds;
        }

        public override Type EditType
        {
            get
            {
                // The type is chosen from the first selected row rather than this cell's own row
                // index; with no selected rows null is returned.
                if (DataGridView.SelectedRows.Count > 0)
                {
                    if (!IsGroup(DataGridView, DataGridView.SelectedRows[0].Index))
                    {
                        // Same order as Paint: group first, then more-results or searching, then
                        // entity type.
                        if (IsMoreResultsOrSearchingNode(DataGridView, DataGridView.SelectedRows[0].Index))
                        {
                            return typeof(MoreResultsCellEditingControl);

                        }

                        else
                        {
                            var entityType = GetEntityType(DataGridView, DataGridView.SelectedRows[0].Index);
                            switch (entityType)
                            {
                                case "DEVICE":
                                    return typeof(PresenceEditCellEditingControl);
                                case "DEVICECHILD":
                                    return typeof(PresenceChildEditCellEditingControl);
                                case "USER":
                                    return typeof(PresenceEditCellEditingControl);
                                // Any other entity type, including "" for a row without a packet,
                                // also edits with the presence control.
                                default:
                                    return typeof(PresenceEditCellEditingControl);
                            }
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
            // The base initialisation runs only when MonoWinForms.TextBoxCellKeepsEditingControl
            // is true; otherwise the base never sets the editing control's initial value or style.
            if (MonoWinForms.TextBoxCellKeepsEditingControl) base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
        {
            // When MonoWinForms.CommitsEdit is false, the cell's current Value is returned, so the
            // empty formatted value the editing controls report does not replace it.
            return MonoWinForms.CommitsEdit(this) ? base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter) : Value;
        }
    }

}
