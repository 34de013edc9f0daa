/*
 * Panel that ORs one fixed extended window style bit into its creation parameters; painting and
 * disposal otherwise defer to Panel, apart from disposing the designer container.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace UCClientUI
{
    public class ctlCustomCompositedPanel : Panel
    {
        private IContainer components;

        public ctlCustomCompositedPanel()
        {
            InitializeComponent();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // CreateParams is read when the window handle is created, so the added style
                // applies from handle creation on.
                var cp = base.CreateParams;
                cp.ExStyle |= 33554432;
                return cp;
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
