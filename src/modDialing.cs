using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using UCClient;
using UCClient.Interfaces;

namespace UCClientUI
{
    //modDialing: finds telephone numbers on screen and in the clipboard, and pauses call recording
    //while a configured window or web page is shown
    public static class modDialing
    {
        /// <summary>
        /// Time of the last copy hotkey; the zero date (year 1, 00:00) means none.
        /// </summary>
        public static DateTime gHotClip;
        /// <summary>
        /// Clipboard sequence number already handled by frmDial's clipboard timer; -1 means unset.
        /// </summary>
        public static int gLastClipNumber = -1;
        /// <summary>
        /// Last window under the cursor and last focused window that were looked at. Each is only
        /// looked at again when it changes; frmDial.HideWindow sets both back to 0.
        /// </summary>
        public static int gLastDialWindow;
        public static int gLastFocusWindow;
        public static bool ClipDialing;
        public static bool HotKeyDialing;
        /// <summary>
        /// True while a configured application window (App) or web page (Web) is on screen.
        /// gMuteRecConnId is the connection whose recording was suspended, "" for none.
        /// </summary>
        public static bool gMuteRecordingApp;
        public static bool gMuteRecordingWeb;
        public static string gMuteRecConnId = "";
        /// <summary>
        /// The User\Dialing settings.
        /// </summary>
        public static dbPacket m_DialOptions = new dbPacket("Dialing");

        public delegate void Delegate_DialFromArray(int x, int y, string[] sNumbers);

        private static dbPacket m_RecOptions = new dbPacket("Recording");
        private static Thread m_Thread;
        private static object mrRecording = new object();
        private static List<string> m_Errors = new List<string>();
        private static int m_RecWindow;
        private static string m_RecTitle = "";
        private static bool m_RecApp;
        private static bool m_RecWeb;
        private static DateTime m_RecLeft;

        /// <summary>
        /// A number as written: an optional "+", then digits and bracketed groups such as "(0)" or
        /// "(020)", with at most one space, ".", "-" or "/" between them. It may not start or end
        /// inside a word or a decimal such as "1,234.56".
        /// </summary>
        private static readonly Regex m_TelPattern = new Regex(@"(?<![\w.,+])\+?(?:\([0-9]+\)|[0-9])(?:[ .\-/]?(?:\([0-9]+\)|[0-9]))*(?!\w|[.,][0-9])");

        [StructLayout(LayoutKind.Sequential)]
        private struct GUITHREADINFO
        {
            public int cbSize;
            public int flags;
            public IntPtr hwndActive;
            public IntPtr hwndFocus;
            public IntPtr hwndCapture;
            public IntPtr hwndMenuOwner;
            public IntPtr hwndMoveSize;
            public IntPtr hwndCaret;
            public Win32.Win32Rect rcCaret;
        }

        [DllImport("user32.dll")]
        private static extern bool GetGUIThreadInfo(int idThread, ref GUITHREADINFO lpgui);

        /// <summary>
        /// Writes the web-page dialing switch where the browser helpers read their dialing settings
        /// (frmConfig3 writes ValidMin, ValidMax and ValidStart to the same key). False when it
        /// cannot be written.
        /// </summary>
        public static bool SetFirefox(bool bOn)
        {
            try
            {
                Microsoft.Win32.Registry.SetValue(@"HKEY_CURRENT_USER\Software\AppDataLow\Software\UCClient\Dialing", "InternetOn", bOn ? "1" : "0");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static void SetDialOptions(dbPacket xConfig)
        {
            m_DialOptions = xConfig;
            ClipDialing = Common.IsTrue(xConfig.get_Value("ClipboardOn", null));
            gLastDialWindow = 0;
            gLastFocusWindow = 0;
        }

        /// <summary>
        /// Starts the watcher that places the dial bar (ApplicationOn, FocusOn) and switches
        /// recording (SetRecOptions). It runs once for the life of the program and reads the
        /// current options on every pass.
        /// </summary>
        public static void StartDialing()
        {
            lock (mrRecording)
            {
                if (m_Thread != null)
                    return;
                // The web-page check uses the browser's COM objects, which need an STA thread.
                m_Thread = new Thread(DialLoop);
                m_Thread.IsBackground = true;
                m_Thread.SetApartmentState(ApartmentState.STA);
                m_Thread.Start();
            }
        }

        /// <summary>
        /// Takes the User\Recording settings. Turning Mute off while recording is suspended resumes
        /// it at once.
        /// </summary>
        public static void SetRecOptions(dbPacket xConfig)
        {
            m_RecOptions = xConfig;
            m_RecWindow = -1;
            if (!Common.IsTrue(xConfig.get_Value("Mute", null)) && (gMuteRecordingApp || gMuteRecordingWeb))
            {
                gMuteRecordingApp = false;
                gMuteRecordingWeb = false;
                RecordingChange();
            }
            StartDialing();
        }

        /// <summary>
        /// Suspends recording of the current call while a configured window or page is on screen,
        /// and resumes it once neither is. Called when either flag changes and on connection
        /// events. A failed suspend comes back as the device's PendingEvent (TrayMenu3 shows
        /// "Could not mute recording").
        /// </summary>
        public static void RecordingChange()
        {
            lock (mrRecording)
            {
                IDeviceTelephony oDevice = UCClientUi.gDevice as IDeviceTelephony;
                if (oDevice == null)
                    return;
                string sConnId = oDevice.GetConnectionId("Connected,Conferenced,Held");
                if ((gMuteRecordingApp || gMuteRecordingWeb) && Strings.Len(sConnId) > 0)
                {
                    if (sConnId != gMuteRecConnId)
                    {
                        gMuteRecConnId = sConnId;
                        oDevice.Feature("RecordSuspend", sConnId);
                    }
                }
                else if (Strings.Len(gMuteRecConnId) > 0)
                {
                    // A call that has ended needs no resume.
                    if (sConnId == gMuteRecConnId)
                        oDevice.Feature("RecordResume", sConnId);
                    gMuteRecConnId = "";
                }
            }
        }

        /// <summary>
        /// The recording rule of type Internet that matches a page (Domain, Page, and Title or
        /// Input), or null when no rule knows it.
        /// </summary>
        public static dbPacket GetInternetKnown(dbPacket xPacket)
        {
            string sTitle = Convert.ToString(xPacket.get_Value("Title", null));
            if (Strings.Len(sTitle) == 0)
                sTitle = Convert.ToString(xPacket.get_Value("Input", null));
            return GetRecordingRule("INTERNET", Convert.ToString(xPacket.get_Value("Domain", null)), Convert.ToString(xPacket.get_Value("Page", null)), sTitle);
        }

        /// <summary>
        /// The numbers found by the automatic settings alone (ValidMin, ValidMax, ValidStart).
        /// </summary>
        public static string[] TestTelephoneNumbers(string sText)
        {
            return GetTelephoneNumbers(sText, false);
        }

        /// <summary>
        /// True when a telephony driver is installed: one of the registered TAPI providers is a
        /// file that ships in the program folder.
        /// </summary>
        public static bool GetTapi()
        {
            using (Microsoft.Win32.RegistryKey pKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64).OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Telephony\Providers"))
            {
                if (pKey == null)
                    return false;
                foreach (string sName in pKey.GetValueNames())
                {
                    string sFile = Convert.ToString(pKey.GetValue(sName, ""));
                    if (sName.StartsWith("ProviderFileName", StringComparison.OrdinalIgnoreCase) && Strings.Len(sFile) > 0 && File.Exists(Path.Combine(My.Application.Info.DirectoryPath, Common.FileEnd(sFile))))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The distinct numbers in sText, cleaned for dialing ("+44 (0)20 7946 0000" gives
        /// "+442079460000"), or null when there are none.
        /// Without bRules only the automatic settings count. With bRules the Rules apply as the
        /// rule editor (frmEdit) tests them: numbers come from the automatic settings unless
        /// Manual is set, plus every match of an include rule's expression, and a number that an
        /// exclude rule's expression matches is dropped.
        /// </summary>
        public static string[] GetTelephoneNumbers(string sText, bool bRules)
        {
            if (Strings.Len(sText) == 0)
                return null;
            var sFound = new List<string>();
            dbPacket xRules = m_DialOptions.get_SubPacket("Rules", false);
            if (!bRules || !Common.IsTrue(xRules.get_Value("Manual", null)))
            {
                foreach (Match m in m_TelPattern.Matches(sText))
                {
                    if (IsAutoNumber(CleanNumber(m.Value)))
                        sFound.Add(m.Value);
                }
            }

            var sExclude = new List<string>();
            if (bRules)
            {
                foreach (dbPacket xRule in xRules.SubPackets)
                {
                    string sExpression = Convert.ToString(xRule.get_Value("Expression", null));
                    if (Strings.Len(Strings.Trim(sExpression)) == 0)
                        continue;
                    if (Common.IsTrue(xRule.get_Value("Exclude", null)))
                    {
                        sExclude.Add(sExpression);
                        continue;
                    }
                    try
                    {
                        foreach (Match m in Regex.Matches(sText, sExpression))
                            sFound.Add(m.Value);
                    }
                    catch (Exception)
                    {
                        // An invalid expression is skipped, as in the rule editor.
                    }
                }
            }

            var sNumbers = new List<string>();
            foreach (string sCandidate in sFound)
            {
                string sNumber = CleanNumber(sCandidate);
                if (Strings.Len(sNumber) == 0 || sNumbers.Contains(sNumber) || sExclude.Exists(s => IsMatch(sCandidate, s)))
                    continue;
                sNumbers.Add(sNumber);
            }
            return sNumbers.Count == 0 ? null : sNumbers.ToArray();
        }

        /// <summary>
        /// The numbers in the clipboard text (see GetTelephoneNumbers), or null.
        /// </summary>
        public static string[] GetClipboardNumber(bool bRules)
        {
            string sText = null;
            try
            {
                if (My.Computer.Clipboard.ContainsText())
                    sText = My.Computer.Clipboard.GetText();
            }
            catch (Exception)
            {
                // The clipboard may be held by another program.
            }
            return GetTelephoneNumbers(sText, bRules);
        }

        /// <summary>
        /// The numbers in the text of the focused control of the foreground window, or null.
        /// </summary>
        public static string[] GetFocusNumber()
        {
            IntPtr hWnd = GetFocusWindow();
            if (hWnd == IntPtr.Zero)
                return null;
            return GetTelephoneNumbers(Win32.GetWindowText(hWnd), true);
        }

        /// <summary>
        /// The first number in sText that may be dialled (see GetTelephoneNumbers), or "".
        /// </summary>
        public static string DialValidTel(string sText)
        {
            string[] sNumbers = GetTelephoneNumbers(sText, true);
            return sNumbers == null ? "" : sNumbers[0];
        }

        /// <summary>
        /// Lists sNumbers in the dial menu at screen point (x, y); clicking an entry dials the
        /// number in it. Entries without a number (such as "Loading...") are shown disabled. A
        /// null list, as in (-1, -1, null), only hides the menu.
        /// </summary>
        public static void DialFromArray(int x, int y, string[] sNumbers)
        {
            frmDial frm = UCClientUi.gfrmDial;
            if (frm.InvokeRequired)
            {
                frm.BeginInvoke(new Delegate_DialFromArray(DialFromArray), new object[] { x, y, sNumbers });
                return;
            }
            frm.mnuDial.Hide();
            if (sNumbers == null)
                return;
            frm.mnuDial.Items.Clear();
            foreach (string sItem in sNumbers)
            {
                if (Strings.Len(sItem) == 0)
                    continue;
                ToolStripItem oItem = frm.mnuDial.Items.Add(sItem);
                oItem.Tag = CleanNumber(sItem);
                oItem.Enabled = Strings.Len(Convert.ToString(oItem.Tag)) > 0;
                oItem.Click += DialFromArray_Click;
            }
            if (frm.mnuDial.Items.Count > 0)
                frm.mnuDial.Show(new Point(x, y));
        }

        private static void DialFromArray_Click(object sender, EventArgs e)
        {
            ((IDeviceTelephony)UCClientUi.gDevice).MakeCall(Convert.ToString(((ToolStripItem)sender).Tag), "");
        }

        /// <summary>
        /// From the first "+" or digit on: digits, "*" and "#", with a leading "+" kept. After a
        /// "+" the trunk prefix "(0)" is dropped. "" when there is no digit.
        /// </summary>
        private static string CleanNumber(string sText)
        {
            int i = sText.IndexOfAny("+0123456789".ToCharArray());
            if (i < 0)
                return "";
            sText = sText.Substring(i);
            bool bPlus = sText.StartsWith("+");
            if (bPlus)
                sText = sText.Replace("(0)", "");
            string sDigits = Common.DigitsOnly(sText);
            return Strings.Len(sDigits) == 0 ? "" : (bPlus ? "+" : "") + sDigits;
        }

        /// <summary>
        /// The automatic settings: ValidMin to ValidMax digits (3 to 20 when blank), and when
        /// ValidStart is set, a start from its list (separated by commas, semicolons or spaces).
        /// </summary>
        private static bool IsAutoNumber(string sNumber)
        {
            int iDigits = 0;
            foreach (char c in sNumber)
            {
                if (c >= '0' && c <= '9')
                    iDigits += 1;
            }
            if (iDigits < GetOption("ValidMin", 3) || iDigits > GetOption("ValidMax", 20))
                return false;
            string sStart = Strings.Trim(Convert.ToString(m_DialOptions.get_Value("ValidStart", null)));
            if (Strings.Len(sStart) == 0)
                return true;
            foreach (string s in sStart.Split(new char[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (sNumber.StartsWith(s))
                    return true;
            }
            return false;
        }

        private static int GetOption(string sName, int iDefault)
        {
            string sValue = Strings.Trim(Convert.ToString(m_DialOptions.get_Value(sName, null)));
            return Strings.Len(sValue) == 0 ? iDefault : (int)Conversion.Val(sValue);
        }

        private static bool IsMatch(string sText, string sExpression)
        {
            try
            {
                return Regex.IsMatch(sText, sExpression);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Each pass runs the dial-bar and recording checks separately, so a failing one does not
        /// stop the others. Each distinct error is reported once.
        /// </summary>
        private static void DialLoop()
        {
            while (true)
            {
                Thread.Sleep(500);
                if (UCClientUi.gfrmDial != null && Common.IsTrue(m_DialOptions.get_Value("ApplicationOn", null)))
                    Guard(CheckPointWindow);
                if (UCClientUi.gfrmDial != null && Common.IsTrue(m_DialOptions.get_Value("FocusOn", null)))
                    Guard(CheckFocusWindow);
                if (Common.IsTrue(m_RecOptions.get_Value("Mute", null)))
                    Guard(CheckRecording);
            }
        }

        private static void Guard(ThreadStart oCheck)
        {
            try
            {
                oCheck();
            }
            catch (Exception ex)
            {
                string sError = ex.Message + " @ modDialing." + oCheck.Method.Name;
                if (!m_Errors.Contains(sError))
                {
                    m_Errors.Add(sError);
                    Common.DealError(sError);
                }
            }
        }

        /// <summary>
        /// ApplicationOn: a text box under the cursor that an include rule of ApplicationTextboxes
        /// names gets the dial bar while it holds a number. The bar hides itself when the cursor
        /// leaves (bFocus false).
        /// </summary>
        private static void CheckPointWindow()
        {
            IntPtr hWnd = Win32.WindowFromPoint(Cursor.Position);
            if (hWnd.ToInt32() == gLastDialWindow)
                return;
            gLastDialWindow = hWnd.ToInt32();
            if (hWnd == IntPtr.Zero || IsDialBar(hWnd))
                return;
            dbPacket xRule = GetWindowRule(hWnd);
            if (xRule != null && !Common.IsTrue(xRule.get_Value("Exclude", null)))
                ShowDialBar(hWnd, false);
        }

        /// <summary>
        /// FocusOn: the focused control gets the dial bar while it holds a number, unless an
        /// exclude rule names it. The bar stays until it is hidden or the control moves.
        /// </summary>
        private static void CheckFocusWindow()
        {
            IntPtr hWnd = GetFocusWindow();
            if (hWnd.ToInt32() == gLastFocusWindow)
                return;
            gLastFocusWindow = hWnd.ToInt32();
            if (hWnd == IntPtr.Zero || IsDialBar(hWnd))
                return;
            dbPacket xRule = GetWindowRule(hWnd);
            if (xRule == null || !Common.IsTrue(xRule.get_Value("Exclude", null)))
                ShowDialBar(hWnd, true);
        }

        private static void ShowDialBar(IntPtr hWnd, bool bFocus)
        {
            if (GetTelephoneNumbers(Win32.GetWindowText(hWnd), true) == null)
                return;
            Win32.Win32Rect r = default(Win32.Win32Rect);
            if (Win32.GetWindowRect(hWnd, ref r))
                UCClientUi.gfrmDial.MoveWindow(hWnd, Rectangle.FromLTRB(r.Left, r.Top, r.Right, r.Bottom), bFocus);
        }

        /// <summary>
        /// The ApplicationTextboxes rule of type Windows for a text box: Application is the
        /// program file of its top-level window, Form that window's class and Textbox the box's
        /// own class; an empty value matches anything. An exclude rule wins over include rules.
        /// </summary>
        private static dbPacket GetWindowRule(IntPtr hWnd)
        {
            IntPtr hTop = TopWindow(hWnd);
            string sApp = Common.FileEnd(Win32.GetApplication(hTop));
            string sForm = Win32.GetClassName(hTop);
            string sBox = Win32.GetClassName(hWnd);
            dbPacket xFound = null;
            foreach (dbPacket xRule in m_DialOptions.get_SubPacket("ApplicationTextboxes", false).SubPackets)
            {
                if (Strings.UCase(Convert.ToString(xRule.get_Value("Type", null))) == "WINDOWS" && IsSame(sApp, xRule.get_Value("Application", null)) && IsSame(sForm, xRule.get_Value("Form", null)) && IsSame(sBox, xRule.get_Value("Textbox", null)))
                {
                    if (Common.IsTrue(xRule.get_Value("Exclude", null)))
                        return xRule;
                    if (xFound == null)
                        xFound = xRule;
                }
            }
            return xFound;
        }

        /// <summary>
        /// The recording rule (User\Recording\Applications) of sType whose Application, Form and
        /// Title equal the given values, ignoring case; an empty value matches anything. The title
        /// is compared on its first 100 characters, as the detection wizard stores it.
        /// </summary>
        private static dbPacket GetRecordingRule(string sType, string sApp, string sForm, string sTitle)
        {
            foreach (dbPacket xRule in m_RecOptions.get_SubPacket("Applications", false).SubPackets)
            {
                if (Strings.UCase(Convert.ToString(xRule.get_Value("Type", null))) == sType && IsSame(sApp, xRule.get_Value("Application", null)) && IsSame(sForm, xRule.get_Value("Form", null)) && IsSame(Strings.Left(sTitle, 100), xRule.get_Value("Title", null)))
                    return xRule;
            }
            return null;
        }

        private static bool IsSame(string sValue, object oRule)
        {
            string sRule = Convert.ToString(oRule);
            return Strings.Len(sRule) == 0 || string.Equals(sValue, sRule, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Sets gMuteRecordingApp/Web from the foreground window and calls RecordingChange when
        /// they change. Once nothing matches any more, the flags wait ResumeDelay seconds before
        /// they clear.
        /// </summary>
        private static void CheckRecording()
        {
            int hWnd = Win32.GetForegroundWindow();
            string sTitle = Win32.GetWindowText((IntPtr)hWnd);
            if (hWnd != m_RecWindow || sTitle != m_RecTitle)
            {
                m_RecWindow = hWnd;
                m_RecTitle = sTitle;
                m_RecApp = GetRecordingRule("WINDOWS", Common.FileEnd(Win32.GetApplication((IntPtr)hWnd)), Win32.GetClassName((IntPtr)hWnd), sTitle) != null;
                m_RecWeb = HasInternetRules() && IsKnownPageShown(sTitle);
            }

            if (m_RecApp || m_RecWeb)
            {
                m_RecLeft = DateTime.MinValue;
            }
            else if (gMuteRecordingApp || gMuteRecordingWeb)
            {
                if (m_RecLeft == DateTime.MinValue)
                    m_RecLeft = DateTime.Now;
                if ((DateTime.Now - m_RecLeft).TotalSeconds < Conversion.Val(m_RecOptions.get_Value("ResumeDelay", null)))
                    return;
            }

            if (m_RecApp != gMuteRecordingApp || m_RecWeb != gMuteRecordingWeb)
            {
                gMuteRecordingApp = m_RecApp;
                gMuteRecordingWeb = m_RecWeb;
                RecordingChange();
            }
        }

        private static bool HasInternetRules()
        {
            foreach (dbPacket xRule in m_RecOptions.get_SubPacket("Applications", false).SubPackets)
            {
                if (Strings.UCase(Convert.ToString(xRule.get_Value("Type", null))) == "INTERNET")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True when a browser page, or a frame in it, that GetInternetKnown knows is the one on
        /// screen: the foreground caption starts with the page title, which tells it from pages in
        /// other windows and tabs.
        /// </summary>
        private static bool IsKnownPageShown(string sCaption)
        {
            foreach (SHDocVw.InternetExplorer IE in new SHDocVw.ShellWindows())
            {
                mshtml.HTMLDocument HTML = IE.Busy ? null : IE.Document as mshtml.HTMLDocument;
                if (HTML != null && Strings.Len(HTML.title) > 0 && sCaption.StartsWith(HTML.title) && IsKnownPage(HTML, 0))
                    return true;
            }
            return false;
        }

        private static bool IsKnownPage(mshtml.HTMLDocument doc, int iDepth)
        {
            var xPage = new dbPacket("Item");
            xPage.set_Value("Domain", null, doc.location.hostname);
            xPage.set_Value("Page", null, doc.location.pathname);
            xPage.set_Value("Title", null, doc.title);
            if (GetInternetKnown(xPage) != null)
                return true;
            mshtml.IHTMLFramesCollection2 colFrames = doc.frames;
            if (iDepth > 10 || colFrames == null)
                return false;
            for (int I = 0; I < colFrames.length; I++)
            {
                try
                {
                    object var_2 = I;
                    mshtml.HTMLWindow2 window = (mshtml.HTMLWindow2)colFrames.item(ref var_2);
                    if (window != null && IsKnownPage((mshtml.HTMLDocument)window.document, iDepth + 1))
                        return true;
                }
                catch (Exception)
                {
                    // A frame from another site refuses access; the others are still checked.
                }
            }
            return false;
        }

        /// <summary>
        /// The focused control of the foreground thread, else the foreground window.
        /// </summary>
        private static IntPtr GetFocusWindow()
        {
            GUITHREADINFO gi = new GUITHREADINFO();
            gi.cbSize = Marshal.SizeOf(gi);
            if (GetGUIThreadInfo(0, ref gi) && gi.hwndFocus != IntPtr.Zero)
                return gi.hwndFocus;
            return (IntPtr)Win32.GetForegroundWindow();
        }

        /// <summary>
        /// Climbs at most 50 parent levels, as the detection wizard does.
        /// </summary>
        private static IntPtr TopWindow(IntPtr hWnd)
        {
            for (int I = 1; I <= 50; I++)
            {
                IntPtr hWndParent = Win32.GetParent(hWnd);
                if (hWndParent == IntPtr.Zero)
                    break;
                hWnd = hWndParent;
            }
            return hWnd;
        }

        private static bool IsDialBar(IntPtr hWnd)
        {
            return TopWindow(hWnd).ToInt32() == UCClientUi.ghfrmDial;
        }
    }
}
