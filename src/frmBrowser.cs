using System;
using System.Drawing;
using System.Windows.Forms;

namespace UCClientUI
{
    /// <summary>
    /// The help window: a browser (ctlBrowser) filling the form. Navigate opens a page and brings
    /// the window up.
    /// </summary>
    public class frmBrowser : Form
    {
        private ctlBrowser browser;

        public frmBrowser()
        {
            InitializeComponent();
        }

        public void Navigate(string url)
        {
            // The page is requested before the window is shown. A minimized window is restored so
            // Activate brings it forward.
            browser.Navigate(url);
            if (!Visible)
                Show();
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            Activate();
        }

        private void browser_DocumentTitleChanged(object sender, EventArgs e)
        {
            // An empty title leaves the caption as it was, "Help" at first.
            if (browser.DocumentTitle.Length > 0)
                Text = browser.DocumentTitle;
        }

        private void InitializeComponent()
        {
            browser = new ctlBrowser();
            SuspendLayout();
            //
            // browser
            //
            browser.Dock = DockStyle.Fill;
            browser.Name = "browser";
            browser.DocumentTitleChanged += browser_DocumentTitleChanged;
            //
            // frmBrowser
            //
            ClientSize = new Size(800, 600);
            Controls.Add(browser);
            Name = "frmBrowser";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Help";
            ResumeLayout(false);
        }
    }
}
