using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using UCClient;

namespace UCClientUI
{
    /// <summary>
    /// Dialing wizard, the twin of frmRecDetect. The first page asks where numbers are to be
    /// dialled from: the clipboard, links in web pages, a text box in a web page or in a Windows
    /// application. The result packet holds Modify\ClipboardOn, Modify\InternetOn and
    /// Modify\InternetLinkOn, or Modify\ApplicationOn with one rule under Add (Type Internet or
    /// Windows, Application, Form, Textbox, Exclude), as frmConfig3 reads it.
    /// </summary>
    public partial class frmDialDetect : Form
    {
        public string m_Page = "INIT";
        /// <summary>
        /// Stays FAILURE/ABORTED unless a last page sets it on Close, so cancelling or closing the
        /// window returns it unchanged.
        /// </summary>
        private dbResult m_Result = new dbResult("FAILURE", "ABORTED");
        /// <summary>
        /// Set only between MouseDown and MouseUp on the icon, so hovering without a press changes
        /// nothing.
        /// </summary>
        private bool m_Dragging;

        public frmDialDetect()
        {
            Load += frmDialDetect_Load;
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            btnNext.Click += btnNext_Click;
            btnBack.Click += btnBack_Click;
            btnCancel.Click += btnCancel_Click;
            List.SelectedIndexChanged += List_SelectedIndexChanged;
            setDialAppDrag.MouseDown += setDialAppDrag_MouseDown;
            setDialAppDrag.MouseMove += setDialAppDrag_MouseMove;
            setDialAppDrag.MouseUp += setDialAppDrag_MouseUp;
        }

        public dbResult AttemptConfigure(string sCaption, dbPacket xConfig)
        {
            // Strings.Len counts a null caption as 0, so null and empty both get the default
            // caption.
            if (Strings.Len(sCaption) == 0)
                sCaption = UCClientUi.QT("Configure dialing");
            Text = sCaption;
            if (UCClientUi.gTranslate != null)
            {
                RightToLeft = UCClientUi.gTranslate.RightToLeft;
                RightToLeftLayout = Conversions.ToBoolean(UCClientUi.gTranslate.RightToLeft);
            }
            // Modal; m_Result is read only after the window has closed.
            ShowDialog();
            return m_Result;
        }

        private void frmDialDetect_Load(object sender, EventArgs e)
        {
            UCClientUi.Translate(this);
            // A choice is preselected on every load, so Next on INIT always leads somewhere; the
            // last else covers iniRadio5.
            iniRadio1.Checked = true;
            DrawPage();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            dbPacket xPacket;
            switch (m_Page)
            {
                case "INIT":
                    if (iniRadio1.Checked)
                        m_Page = "CLIPBOARD";
                    else if (iniRadio2.Checked)
                        m_Page = "WEBLINK";
                    else if (iniRadio3.Checked)
                    {
                        m_Page = "INTERNET";
                        // The open pages are listed on an STA thread, as in frmRecDetect.
                        List.Items.Clear();
                        // AsyncDetectWeb matches ParameterizedThreadStart, and Start() with no
                        // argument passes null as state, which the method never reads.
                        Thread T = new Thread(AsyncDetectWeb);
                        T.SetApartmentState(ApartmentState.STA);
                        T.Start();
                    }
                    else if (iniRadio4.Checked)
                        m_Page = "STANDARD";
                    else
                        m_Page = "NONE";
                    // Only INIT falls through to DrawPage; every other page ends the wizard and
                    // returns.
                    break;
                case "CLIPBOARD":
                    xPacket = new dbPacket("DialDetect");
                    xPacket.set_Value("Modify\\ClipboardOn", null, "1");
                    Finish(xPacket);
                    return;
                case "WEBLINK":
                    xPacket = new dbPacket("DialDetect");
                    xPacket.set_Value("Modify\\InternetOn", null, "1");
                    xPacket.set_Value("Modify\\InternetLinkOn", null, "1");
                    Finish(xPacket);
                    return;
                case "INTERNET":
                    xPacket = new dbPacket("DialDetect");
                    xPacket.set_Value("Add\\Internet\\Type", null, "Internet");
                    xPacket.set_Value("Add\\Internet\\Application", null, txtDomain.Text);
                    xPacket.set_Value("Add\\Internet\\Form", null, txtPage.Text);
                    xPacket.set_Value("Add\\Internet\\Textbox", null, txtWebBox.Text);
                    // The Internet rule has the same keys as the Windows rule and differs only in
                    // Type and in the key under Add.
                    xPacket.set_Value("Add\\Internet\\Exclude", null, "0");
                    xPacket.set_Value("Modify\\ApplicationOn", null, "1");
                    Finish(xPacket);
                    return;
                case "STANDARD":
                    xPacket = new dbPacket("DialDetect");
                    xPacket.set_Value("Add\\Windows\\Type", null, "Windows");
                    xPacket.set_Value("Add\\Windows\\Application", null, txtApp.Text);
                    xPacket.set_Value("Add\\Windows\\Form", null, txtForm.Text);
                    xPacket.set_Value("Add\\Windows\\Textbox", null, txtTextbox.Text);
                    xPacket.set_Value("Add\\Windows\\Exclude", null, "0");
                    xPacket.set_Value("Modify\\ApplicationOn", null, "1");
                    Finish(xPacket);
                    return;
                case "NONE":
                    // Nothing to change: SUCCESS with an empty packet.
                    Finish(new dbPacket("DialDetect"));
                    return;
            }
            DrawPage();
        }

        private void Finish(dbPacket xPacket)
        {
            // The result is set before Close, because ShowDialog returns as soon as the window
            // closes.
            m_Result = new dbResult("SUCCESS", xPacket);
            Close();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Every later page is one step from INIT, so Back always goes there.
            m_Page = "INIT";
            DrawPage();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // m_Result is left as FAILURE/ABORTED.
            Close();
        }

        /// <summary>
        /// Shows the panel of m_Page. Every page after the first ends the wizard with Close.
        /// </summary>
        private void DrawPage()
        {
            // All four panels share one location and size, so all are hidden before one is shown.
            pnlInit.Visible = false;
            pnlInfo.Visible = false;
            pnlInternet.Visible = false;
            pnlStandard.Visible = false;
            btnBack.Enabled = m_Page != "INIT";
            // On every page after INIT the button ends the wizard, so it reads Close.
            btnNext.Text = UCClientUi.QT(m_Page == "INIT" ? "&Next" : "&Close", true);
            switch (m_Page)
            {
                case "INIT":
                    pnlInit.Visible = true;
                    lblHead.Text = UCClientUi.QT("Set up dialing");
                    iniLabel.Text = UCClientUi.QT("Select where you want to dial telephone numbers from:");
                    iniRadio1.Text = UCClientUi.QT("Numbers that I copy to the &clipboard", true);
                    iniRadio2.Text = UCClientUi.QT("Telephone &links in web pages", true);
                    iniRadio3.Text = UCClientUi.QT("A text box in a web &browser page", true);
                    iniRadio4.Text = UCClientUi.QT("A text box in any other &Windows application", true);
                    iniRadio5.Text = UCClientUi.QT("N&one of the above", true);
                    break;
                case "CLIPBOARD":
                    pnlInfo.Visible = true;
                    lblHead.Text = UCClientUi.QT("Dialing") + ": " + UCClientUi.QT("Clipboard");
                    infLabel.Text = UCClientUi.QT("When you copy a telephone number to the clipboard, a message appears next to the tray icon. Click the message to dial the number.") + "\r\n\r\n" + UCClientUi.QT("Press 'Close' to save these settings.");
                    break;
                case "WEBLINK":
                    pnlInfo.Visible = true;
                    lblHead.Text = UCClientUi.QT("Dialing") + ": " + UCClientUi.QT("Web links");
                    infLabel.Text = UCClientUi.QT("Telephone links (tel: and callto:) in web pages are dialled when you click them.") + "\r\n\r\n" + UCClientUi.QT("Press 'Close' to save these settings.");
                    break;
                case "INTERNET":
                    pnlInternet.Visible = true;
                    lblHead.Text = UCClientUi.QT("Dialing") + ": " + UCClientUi.QT("Internet application");
                    intLabel.Text = UCClientUi.QT("Select the page that holds the telephone number, or enter its domain and page. Enter the name of the text box that holds the number.");
                    resDomain.Text = UCClientUi.QT("&Domain:", true);
                    resPage.Text = UCClientUi.QT("&Page:", true);
                    resWebBox.Text = UCClientUi.QT("&Textbox:", true);
                    break;
                case "STANDARD":
                    pnlStandard.Visible = true;
                    lblHead.Text = UCClientUi.QT("Dialing") + ": " + UCClientUi.QT("Standard application");
                    detLabel.Text = UCClientUi.QT("A detection process is used to learn the application.") + "\r\n\r\n" + UCClientUi.QT("1)") + " " + UCClientUi.QT("Click on the target icon below ") + "\r\n" + UCClientUi.QT("2)") + " " + UCClientUi.QT("Drag the target icon to the text box that holds the telephone number") + "\r\n" + UCClientUi.QT("3)") + " " + UCClientUi.QT("Release the mouse button when the target is above the text box");
                    detDrag.Text = UCClientUi.QT("(Drag the target icon to the text box to detect)");
                    Label4.Text = UCClientUi.QT("&Application:", true);
                    Label7.Text = UCClientUi.QT("&Form:", true);
                    Label5.Text = UCClientUi.QT("&Textbox:", true);
                    // Restores the icon in case a drag left the Tick or Unknown image.
                    setDialAppDrag.Image = Properties.Resources.Target16;
                    break;
                case "NONE":
                    pnlInfo.Visible = true;
                    lblHead.Text = UCClientUi.QT("Dialing") + ": " + UCClientUi.QT("Alternative methods");
                    infLabel.Text = UCClientUi.QT("Numbers can still be dialled with the hot keys, from the call history and from the address book.") + "\r\n\r\n" + UCClientUi.QT("Please contact the support team for further guidance.");
                    break;
            }
        }

        public delegate void Delegate_UpdateList(dbPacket xItem);

        public void UpdateList(dbPacket xItem)
        {
            List.Items.Add(xItem);
        }

        /// <summary>
        /// Runs on its own STA thread and lists every page of the shell windows, frames included.
        /// Any failure is logged; the list keeps what was added and the boxes can be filled by
        /// hand.
        /// </summary>
        public void AsyncDetectWeb(object state)
        {
            try
            {
                const string CLSID_ShellWindows = "9BA05972-F6A8-11CF-A442-00A0C90A8F39";
                Type T = Marshal.GetTypeFromCLSID(new Guid(CLSID_ShellWindows));
                object shellWindows = Activator.CreateInstance(T);
                foreach (SHDocVw.InternetExplorer IE in (SHDocVw.ShellWindows)shellWindows)
                {
                    // A busy browser is skipped rather than waited for, so a page still loading
                    // may be missing from the list.
                    if (!IE.Busy)
                    {
                        mshtml.HTMLDocument HTML = IE.Document as mshtml.HTMLDocument;
                        // Documents whose url starts with "outlook:" in any case are left out.
                        if (HTML != null && Strings.UCase(Strings.Left(HTML.url, 8)) != "OUTLOOK:")
                            GetInternetChildren(HTML, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.DealError(ex.Message + " @ frmDialDetect.AsyncDetectWeb");
            }
        }

        /// <summary>
        /// One list item per document (Name, Domain, Page), then its frames, at most 10 deep.
        /// </summary>
        public void GetInternetChildren(mshtml.HTMLDocument doc, int iDepth)
        {
            try
            {
                if (doc == null)
                    return;
                dbPacket xItem = new dbPacket("Item");
                xItem.ToStringName = "Name";
                // For example "url (title)", or just the url when the title is empty.
                xItem.set_Value("Name", null, doc.url + (Strings.Len(doc.title) > 0 ? " (" + doc.title + ")" : ""));
                xItem.set_Value("Domain", null, doc.location.hostname);
                xItem.set_Value("Page", null, doc.location.pathname);
                // This runs on the worker thread, so the item is posted to the list's UI thread.
                // BeginInvoke also keeps the walk from waiting on the UI.
                List.BeginInvoke(new Delegate_UpdateList(UpdateList), new object[] { xItem });
                // The item is added before this check. A document at depth 11 is still listed, but
                // its frames are not visited, so the levels listed are 0 to 11.
                if (iDepth > 10 || doc.body == null)
                    return;
                mshtml.IHTMLFramesCollection2 colFrames = doc.frames;
                if (colFrames == null)
                    return;
                for (int I = 0, loopTo = colFrames.length - 1; I <= loopTo; I++)
                {
                    // Each frame has its own try, so one frame that throws is logged and the rest
                    // are still walked.
                    try
                    {
                        // item takes its index by ref as an object, so the index is boxed into a
                        // local first.
                        object var_2 = I;
                        mshtml.HTMLWindow2 window = (mshtml.HTMLWindow2)colFrames.item(ref var_2);
                        if (window != null)
                            GetInternetChildren((mshtml.HTMLDocument)window.document, iDepth + 1);
                    }
                    catch (Exception ex)
                    {
                        Common.DealError(ex.Message + " @ frmDialDetect.GetInternetChildren Iterating Frames");
                    }
                }
            }
            catch (Exception ex)
            {
                Common.DealError(ex.Message + " @ frmDialDetect.GetInternetChildren");
            }
        }

        private void List_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (List.SelectedItem == null)
                return;
            // The items are the packets built in GetInternetChildren. The text box name is never
            // filled from the list and must be typed in.
            txtDomain.Text = Conversions.ToString(((dbPacket)List.SelectedItem).get_Value("Domain"));
            txtPage.Text = Conversions.ToString(((dbPacket)List.SelectedItem).get_Value("Page"));
        }

        private void setDialAppDrag_MouseDown(object sender, MouseEventArgs e)
        {
            m_Dragging = true;
            setDialAppDrag.Cursor = Cursors.Cross;
            // While dragging, MouseMove sets a Tick or Unknown image. MouseUp puts Target16 back.
            setDialAppDrag.Image = null;
            // The owner is hidden during the drag so it cannot be picked.
            if (Owner != null)
                Owner.Visible = false;
        }

        /// <summary>
        /// The control under the target is the text box; its top-level window gives the
        /// application (program file name) and the form (window class). The text box is kept by
        /// its window class.
        /// </summary>
        private void setDialAppDrag_MouseMove(object sender, MouseEventArgs e)
        {
            IntPtr hWnd;
            IntPtr hWndTop;
            IntPtr hWndParent;
            if (!m_Dragging)
                return;
            // MousePosition is in screen coordinates, which is what WindowFromPoint takes.
            hWnd = Win32.WindowFromPoint(Control.MousePosition);
            // At the start of a drag the target icon is under the cursor. It is ignored so the
            // wizard never picks itself.
            if (hWnd == setDialAppDrag.Handle)
                hWnd = IntPtr.Zero;
            if (hWnd == IntPtr.Zero)
                return;
            // At most 50 parent levels, so a broken parent chain cannot loop forever.
            hWndTop = hWnd;
            for (int I = 1; I <= 50; I++)
            {
                hWndParent = Win32.GetParent(hWndTop);
                if (hWndParent == IntPtr.Zero)
                    break;
                hWndTop = hWndParent;
            }
            txtApp.Text = Common.FileEnd(Win32.GetApplication(hWndTop));
            txtForm.Text = Win32.GetClassName(hWndTop);
            // When the window under the cursor is itself top-level, no control was hit and the
            // text box stays empty.
            txtTextbox.Text = hWnd != hWndTop ? Win32.GetClassName(hWnd) : "";
            // The tick shows that a control inside a window was found.
            setDialAppDrag.Image = hWnd != hWndTop ? Properties.Resources.Tick16 : Properties.Resources.Unknown16;
        }

        private void setDialAppDrag_MouseUp(object sender, MouseEventArgs e)
        {
            // This runs on every mouse up and so always undoes the hide in MouseDown.
            if (Owner != null)
                Owner.Visible = true;
            if (m_Dragging)
            {
                m_Dragging = false;
                setDialAppDrag.Cursor = Cursors.Default;
                setDialAppDrag.Image = Properties.Resources.Target16;
            }
        }
    }
}
