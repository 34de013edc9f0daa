using System;
using System.Drawing;
using System.Windows.Forms;

namespace UCClientUI
{
    /// <summary>
    /// Two WinForms members the custom grid cells use that Mono's WinForms lacks. On .NET each call
    /// goes straight to the framework's own member.
    /// </summary>
    internal static class MonoWinForms
    {
        private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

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
        /// Control.DrawToBitmap. Mono's draws the control alone, without its child controls, so there
        /// the visible children are drawn over it, each at its place, the back of the z-order first.
        /// </summary>
        public static void DrawToBitmap(Control control, Bitmap bitmap, Rectangle targetBounds)
        {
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
