/*
 * Column whose new cells are DataGridViewCustomCell instances, created from its template.
 */
using System.Windows.Forms;

namespace UCClientUI
{
    public class DataGridViewCustomColumn : DataGridViewColumn
    {
        public DataGridViewCustomColumn()
        {
            CellTemplate = new DataGridViewCustomCell();
        }
    }
}
