using System;
using System.Drawing;
using System.Windows.Forms;

namespace UCClientUI
{
    /// <summary>
    /// Stacking order of the windows kept by WindowManager: they are placed from the highest
    /// value down, so the lowest value ends up on top.
    /// </summary>
    public enum ManagedWindowPosition
    {
        VeryTopMost,
        TopMost
    }

    /// <summary>
    /// Base of the program's dialogs. Derived forms put their controls on bfClient, the panel
    /// that fills the client area. A form shown as TopMost is handed to WindowManager, which keeps
    /// all such windows stacked, until it closes.
    /// </summary>
    public class BaseForm : Form
    {
        protected internal Panel bfClient;
        private Image m_FormIcon;

        public BaseForm()
        {
            bfClient = new Panel();
            SuspendLayout();
            bfClient.Dock = DockStyle.Fill;
            bfClient.Location = new Point(0, 0);
            bfClient.Name = "bfClient";
            bfClient.TabIndex = 0;
            Controls.Add(bfClient);
            Shown += BaseForm_Shown;
            FormClosed += BaseForm_FormClosed;
            ResumeLayout(false);
        }

        /// <summary>
        /// The picture of the window's icon (title bar and task bar).
        /// </summary>
        public Image FormIcon
        {
            get { return m_FormIcon; }
            set
            {
                m_FormIcon = value;
                if (value != null)
                {
                    using (Bitmap bmp = new Bitmap(value, 32, 32))
                    {
                        Icon = Icon.FromHandle(bmp.GetHicon());
                    }
                }
            }
        }

        private void BaseForm_Shown(object sender, EventArgs e)
        {
            if (TopMost)
                WindowManager.AddWindow(this, ManagedWindowPosition.TopMost);
        }

        private void BaseForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            WindowManager.RemoveWindow(this);
        }
    }
}
