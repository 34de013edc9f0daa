/*
 * Grid column whose editable cells are made from a PresenceEditCell template.
 */
using System.Windows.Forms;

namespace UCClientUI
{
    public class PresenceEditColumn : DataGridViewColumn
    {

        public PresenceEditColumn() : base()
        {
            ReadOnly = false;
            CellTemplate = (DataGridViewCell)new PresenceEditCell();
        }
    }
}
