/*
 * Subclasses DataGridView to draw header borders its own way. The top-left corner cell gets only
 * an outset bottom and a double outset right edge. Each column header drops its left border and
 * gets a single bottom line.
 */
using System;
using System.Windows.Forms;
namespace UCClientUI
{
    public class CustomDataGridView : DataGridView
    {
        public CustomDataGridView()
        {
            // Turns off themed header drawing so the headers use the grid's own styles and the
            // border overrides below.
            EnableHeadersVisualStyles = false;
        }
        public override DataGridViewAdvancedBorderStyle AdjustedTopLeftHeaderBorderStyle
        {
            get
            {
                return new DataGridViewAdvancedBorderStyle()
                {
                    Top = DataGridViewAdvancedCellBorderStyle.None,
                    Left = DataGridViewAdvancedCellBorderStyle.None,
                    Bottom = DataGridViewAdvancedCellBorderStyle.Outset,
                    Right = DataGridViewAdvancedCellBorderStyle.OutsetDouble
                };
            }
        }
        public override DataGridViewAdvancedBorderStyle AdjustColumnHeaderBorderStyle(DataGridViewAdvancedBorderStyle dataGridViewAdvancedBorderStyleInput, DataGridViewAdvancedBorderStyle dataGridViewAdvancedBorderStylePlaceHolder, bool firstDisplayedColumn, bool lastVisibleColumn)
        {
            // Writes into the placeholder instead of the input, keeping the input's top and right
            // edges; the column position flags are not used.
            dataGridViewAdvancedBorderStylePlaceHolder.Left = DataGridViewAdvancedCellBorderStyle.None;
            dataGridViewAdvancedBorderStylePlaceHolder.Bottom = DataGridViewAdvancedCellBorderStyle.Single;
            dataGridViewAdvancedBorderStylePlaceHolder.Right = dataGridViewAdvancedBorderStyleInput.Right;
            dataGridViewAdvancedBorderStylePlaceHolder.Top = dataGridViewAdvancedBorderStyleInput.Top;
            return dataGridViewAdvancedBorderStylePlaceHolder;
        }
    }
}
