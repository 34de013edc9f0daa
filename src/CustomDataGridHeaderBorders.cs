/*
 * Holds a components container that its private InitializeComponent method creates.
 */
using System.ComponentModel;
using System.Windows.Forms;


namespace UCClientUI
{
    class CustomDataGridHeaderBorders
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

    }
}
