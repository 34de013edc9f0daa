using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace UCClientUI
{
    /// <summary>
    /// The WinForms behaviour the custom grid cells and their hover editing rely on, where Mono's
    /// WinForms lacks it or differs from .NET's. On .NET each member leaves it to the framework.
    /// </summary>
    internal static class MonoWinForms
    {
        private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>Mono's XplatUI.SetVisible(handle, visible, activate), used by DrawToBitmap.</summary>
        private static readonly MethodInfo HideWindow = IsMono ? typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("SetVisible", BindingFlags.NonPublic | BindingFlags.Static) : null;

        /// <summary>
        /// Whether a cell derived from DataGridViewTextBoxCell may hand InitializeEditingControl on
        /// to it when its EditType is not a text box. Mono's puts a text box of its own in the grid
        /// in place of the cell's editing control (disposing that one); the DataGridViewCell one
        /// under it only checks that the grid has an editing control, so on Mono the call is left out.
        /// </summary>
        public static readonly bool TextBoxCellKeepsEditingControl = !IsMono;

        /// <summary>
        /// Whether a LinkLabel's link stays enabled where the code disables it. .NET's LinkLabel
        /// takes the focus itself when none of its links can; Mono's hands it on to the next control
        /// of its parent, and when the label is the only control there that can take the focus,
        /// round to itself again without end (a stack overflow that ends the program, when the form
        /// it is on is shown or the label is clicked). So on Mono the link stays enabled.
        /// </summary>
        public static readonly bool LinkStaysEnabled = IsMono;

        /// <summary>
        /// Whether the value parsed from the cell's editing control may replace the cell's value.
        /// .NET's grid commits an edit only when it made the current cell dirty; Mono's EndEdit
        /// commits every edit, which would put the editing control's empty text in place of the
        /// value (a group's arrow picture, a contact picture, a sort key), so there a clean edit
        /// keeps the value.
        /// </summary>
        public static bool CommitsEdit(DataGridViewCell cell)
        {
            return !IsMono || !cell.IsInEditMode || cell.DataGridView.IsCurrentCellDirty;
        }

        /// <summary>
        /// DataGridViewCell.Selected = true. In a grid without MultiSelect .NET also makes the cell
        /// the grid's current cell, the one BeginEdit then edits; Mono's only marks it selected, so
        /// there the cell is made current as well.
        /// </summary>
        public static void Select(DataGridViewCell cell)
        {
            cell.Selected = true;
            if (IsMono && !cell.DataGridView.MultiSelect)
            {
                cell.DataGridView.CurrentCell = cell;
            }
        }

        /// <summary>
        /// Whether a CellMouseLeave means the pointer has left the cell. .NET's grid raises it only
        /// when the pointer is over another cell or off the grid; Mono's raises it as well when the
        /// pointer moves onto the editing control shown over that same cell, which is no leave.
        /// </summary>
        public static bool LeftCell(DataGridView grid, DataGridViewCellEventArgs e)
        {
            if (!IsMono)
            {
                return true;
            }

            Point point = grid.PointToClient(Control.MousePosition);
            DataGridView.HitTestInfo hit = grid.HitTest(point.X, point.Y);
            return hit.RowIndex != e.RowIndex || hit.ColumnIndex != e.ColumnIndex;
        }

        /// <summary>
        /// DataGridViewCell.PositionEditingPanel: the bounds of the editing control in its parent.
        /// Mono does not implement it and has no editing panel (its editing control sits on the
        /// grid itself, and the clip it passes is the grid's own bounds), so there the bounds are
        /// the cell less its borders and padding, where .NET puts the panel for a whole cell.
        /// borderWidths is the cell's own BorderWidths.
        /// </summary>
        public static Rectangle PositionEditingPanel(DataGridViewCell cell, Func<DataGridViewAdvancedBorderStyle, Rectangle> borderWidths, Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
        {
            if (!IsMono)
            {
                return cell.PositionEditingPanel(cellBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
            }

            DataGridViewAdvancedBorderStyle borderStyle = cell.AdjustCellBorderStyle(cell.DataGridView.AdvancedCellBorderStyle, new DataGridViewAdvancedBorderStyle(), singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
            Rectangle borders = borderWidths(borderStyle);
            return new Rectangle(cellBounds.X + borders.X + cellStyle.Padding.Left,
                                 cellBounds.Y + borders.Y + cellStyle.Padding.Top,
                                 cellBounds.Width - borders.X - borders.Width - cellStyle.Padding.Horizontal,
                                 cellBounds.Height - borders.Y - borders.Height - cellStyle.Padding.Vertical);
        }

        /// <summary>
        /// DataGridViewRowCollection.RemoveAt of the clicked row, from inside a CellMouseClick
        /// handler. .NET's grid raises CellMouseClick last; Mono's goes on to the clicked cell
        /// afterwards (for CellContentClick), which fails when its row is gone, so there the row is
        /// removed once the click has been handled.
        /// </summary>
        public static void RemoveClickedRow(DataGridView grid, int index)
        {
            if (!IsMono)
            {
                grid.Rows.RemoveAt(index);
                return;
            }

            DataGridViewRow row = grid.Rows[index];
            grid.BeginInvoke((Action)(() => { if (row.DataGridView == grid) grid.Rows.Remove(row); }));
        }

        /// <summary>
        /// RichTextBox.Rtf = rtf, a whole document. .NET's takes the document's last paragraph mark
        /// (\par) for the end of the text it always has; Mono's reads that mark as a line break
        /// too, so there the text gets a "\n" the document does not have ("\n" for an empty one,
        /// "hi\n" for "hi"), which is taken away again.
        /// </summary>
        public static void SetRtf(RichTextBox box, string rtf)
        {
            box.Rtf = rtf;
            if (IsMono && box.Text.EndsWith("\n"))
            {
                box.Select(box.TextLength - 1, 1);
                box.SelectedText = "";
            }
        }

        /// <summary>
        /// Control.DrawToBitmap. Mono's draws the control alone, without its child controls, and
        /// does not create the control's handle first as .NET's does (a LinkLabel without one draws
        /// no text), so there the handle is created and the visible children are drawn over the
        /// control, each at its place, the back of the z-order first. .NET parks the window of a
        /// control without a parent in a hidden window, so it gets no paint messages; Mono's counts
        /// it as shown and paints it from the message loop, when the row it was last set to may be
        /// gone from its grid (and a control may have a handle before it is first drawn), so there
        /// that window is hidden at each drawing by the call Control.Visible makes
        /// (XplatUI.SetVisible; a no-op once hidden), the control itself staying Visible.
        /// </summary>
        public static void DrawToBitmap(Control control, Bitmap bitmap, Rectangle targetBounds)
        {
            if (IsMono && !control.IsHandleCreated)
            {
                control.CreateControl();
            }

            if (IsMono && control.Parent == null)
            {
                HideWindow.Invoke(null, new object[] { control.Handle, false, false });
            }

            control.DrawToBitmap(bitmap, targetBounds);
            if (!IsMono)
            {
                return;
            }

            for (int i = control.Controls.Count - 1; i >= 0; i--)
            {
                Control child = control.Controls[i];
                if (child.Visible)
                {
                    DrawToBitmap(child, bitmap, new Rectangle(targetBounds.X + child.Left, targetBounds.Y + child.Top, child.Width, child.Height));
                }
            }
        }
    }
}
