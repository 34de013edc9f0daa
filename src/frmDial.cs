/*
 * Shows a small borderless, always-on-top strip of dial, hang-up and hide buttons around a
 * rectangle of another window, and runs hotkey and clipboard dialing for the telephony device.
 * MoveWindow places the strip and records the target rectangle. A one-second timer then hides it
 * when the cursor leaves or the target moves, counts down the number menu's timeout and polls the
 * clipboard. Global hotkeys registered from configuration arrive as WM_HOTKEY in WndProc, which
 * either calls the device directly or queues HotKeyDial. HotKeyDial and ClipTimer_Tick share the
 * clipboard sequence number and the hotkey timestamps in modDialing to decide when new clipboard
 * text becomes a call, a choice menu or a tray balloon.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using UCClient.Interfaces;

namespace UCClientUI
{
    /// <summary>
    /// HideWindow, MoveWindow, HotKeyDial, SendMute and RegisterHotkeys can be called from any
    /// thread: when InvokeRequired, each re-posts itself to the UI thread with BeginInvoke and
    /// returns at once.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class frmDial : System.Windows.Forms.Form
    {
        /// <summary>
        /// These delegate types match the methods that re-post themselves through BeginInvoke.
        /// </summary>
        delegate void Delegate_HideWindow();
        public delegate void Delegate_MoveWindow(IntPtr hWnd, System.Drawing.Rectangle Rect, bool bFocus);
        public delegate void Delegate_RegisterHotkeys(UCClient.dbPacket xConfig);
        public delegate void Delegate_SendMute();

        /// <summary>
        /// When true, the timer skips the cursor-outside check, so the strip stays up until the
        /// target window moves or HideWindow runs.
        /// </summary>
        private bool m_Focus;
        /// <summary>
        /// The target window. Its text is parsed by the dial button and its rectangle is watched by
        /// the timer.
        /// </summary>
        private System.IntPtr m_Hwnd;
        /// <summary>
        /// These four fields hold the target rectangle as passed to MoveWindow. The timer compares
        /// them with the live window rectangle and hides the strip on any difference.
        /// </summary>
        private int m_Top;
        private int m_Left;
        private int m_Height;
        private int m_width;
        /// <summary>
        /// Gates the timer's cursor and position checks; only MoveWindow sets it and only
        /// HideWindow clears it.
        /// </summary>
        private bool m_Visible;
        /// <summary>
        /// In this copy-key mode, the dial hotkey only sends a copy keystroke to the foreground
        /// window and stamps gHotClip. ClipTimer_Tick, when it runs, then dials the resulting
        /// clipboard change.
        /// </summary>
        public bool gDalmetroDial;

        /// <summary>
        /// Timer ticks left before the form and the number menu are hidden; 0 means no countdown is
        /// running. HotKeyDial sets it to 7, about seven seconds at the 1000 ms timer interval.
        /// </summary>
        private int m_HideTimer;
        /// <summary>
        /// These ids are passed to RegisterHotKey and come back as the WParam of WM_HOTKEY.
        /// </summary>
        public const int hkDial = 121;
        public const int hkAnswer = 122;
        public const int hkHangup = 123;
        public const int hkHold = 124;

        const int WM_SETTINGCHANGE = 0x1A;
        const int WM_HOTKEY = 0x312;
        const int WM_DRAWCLIPBOARD = 0x308;
        const int WM_CHANGECBCHAIN = 0x30D;
        /// <summary>
        /// The clipboard text seen on the last copy-hotkey pass, so the same text copied again
        /// within five seconds is not dialed a second time.
        /// </summary>
        private string lastHotNum;
        /// <summary>
        /// Guards frmDial_Resize against re-entry, because it sets Height itself.
        /// </summary>
        private bool bInRout_frmDial_Resize;

        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "SetClipboardViewer", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern System.IntPtr SetClipboardViewer(System.IntPtr HWnd);

        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "ChangeClipboardChain", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern bool ChangeClipboardChain(System.IntPtr HWnd, System.IntPtr HWndNext);

        [System.Runtime.InteropServices.DllImport("User32", EntryPoint = "SendMessage", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern long SendMessage(System.IntPtr HWnd, int Msg, System.IntPtr wParam, System.IntPtr lParam);

        /// <summary>
        /// Time of the last dial hotkey in copy-key mode, separate from modDialing.gHotClip. It
        /// starts at noon of year 1, so ClipTimer_Tick's six-second direct-call window stays closed
        /// until a hotkey sets it.
        /// </summary>
        public DateTime gHotClip = new DateTime(1, 1, 1, 12, 0, 0);

        /// <summary>
        /// Wires the event handlers and swaps the designer button images for those from
        /// Resources.GetPicture.
        /// </summary>
        public frmDial()
        {
            InitializeComponent();
            // Either the -dedial switch (any case) or the PartnerId DALMETRO enables the copy-key
            // dial mode.
            this.gDalmetroDial = Strings.InStr(Environment.CommandLine, "-dedial", Microsoft.VisualBasic.CompareMethod.Text) > 0;
            if ((Strings.UCase((string)libBranding.GetBrandingText("PartnerId", "")) == "DALMETRO")) {
                this.gDalmetroDial = true;
            }
            this.Resize += new System.EventHandler(frmDial_Resize);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmDial_FormClosing);
            this.btnDial.Click += new System.EventHandler(btnDial_Click);
            this.btnHangup.Click += new System.EventHandler(btnHangup_Click);
            this.Timer500.Tick += new System.EventHandler(Timer500_Tick);
            this.btnDelete.Click += new System.EventHandler(btnDelete_Click);
            this.btnDial.Image = (System.Drawing.Image)Resources.GetPicture("MakeCall16");
            this.btnHangup.Image = (System.Drawing.Image)Resources.GetPicture("Hangup16");
            this.btnDelete.Image = (System.Drawing.Image)Resources.GetPicture("Hide16");
        }

        /// <summary>
        /// WM_SETTINGCHANGE hands the tray icon refresh to the thread pool, so the two-second wait
        /// in DelaySettingChange does not block the message loop.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg) {
            case WM_SETTINGCHANGE:
                System.Threading.ThreadPool.QueueUserWorkItem(DelaySettingChange);
                break;
            case WM_HOTKEY:
                switch (m.WParam.ToInt32()) {
                case hkDial:
                    // DIAL HOTKEY
                    modDialing.gHotClip = new System.DateTime(1, 1, 1, 0, 0, 0);
                    // The midnight-of-year-1 value just stored marks a direct key press, which
                    // HotKeyDial reads as "take the number from the clipboard or GetFocusNumber".
                    // This case returns without passing the message to base.WndProc.
                    this.BeginInvoke(new UCClientUi.Delegate_NoArgs(HotKeyDial));
                    return;
                case hkAnswer:
                    // ANSWER HOTKEY
                    ((IDeviceTelephony)UCClientUi.gDevice).Answer("*");
                    break;
                case hkHangup:
                    // HANGUP HOTKEY
                    ((IDeviceTelephony)UCClientUi.gDevice).Hangup("*");
                    break;
                case hkHold:
                    // HOLD HOTKEY
                    ((IDeviceTelephony)UCClientUi.gDevice).Hold("*");
                    break;
                }
                break;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Runs on a thread-pool thread. It waits two seconds, then asks the tray menu, if one
        /// exists, to show its icon again.
        /// </summary>
        public void DelaySettingChange(object state)
        {
            System.Threading.Thread.Sleep(2000);
            if (UCClientUi.gTrayMenu3 != null) {
                UCClientUi.gTrayMenu3.ShowTrayIcon();
            }
        }
        
        /// <summary>
        /// Chooses the source of the number by the state of modDialing.gHotClip. It makes the call
        /// when there is one number and shows a menu at the cursor when there are several.
        /// </summary>
        public void HotKeyDial()
        {
            if (this.InvokeRequired) {
                this.BeginInvoke(new UCClientUi.Delegate_NoArgs(HotKeyDial));
                return;
            }
            
            if (this.gDalmetroDial) {
                this.gHotClip = DateTime.Now;
                // Try to send the user's hotkey for copy to the clipboard
                Win32.SendDosKeys(Win32.GetForegroundWindow(), "c", true, false, false, false);
                return;
            }

            string[] sTelNo = null;

            // The sentinel means the call came straight from WndProc. Any other value means the
            // timer saw a clipboard change shortly after modDialing.gHotClip was stamped.
            if (modDialing.gHotClip == new DateTime(1, 1, 1, 0, 0, 0)) {
                // ----- THIS WAS A CLIP CHANGED HOTKEY     -----
                // ----- GET NUMBER FROM CLIPBOARD OR FOCUS -----
                sTelNo = modDialing.GetClipboardNumber(true);
                if (sTelNo == null)
                    sTelNo = modDialing.GetFocusNumber();

            } else {
                // ----- THIS WAS A COPY C HOTKEY  -----
                // ----- GET NUMBER FROM CLIPBOARD -----
                string s = Clipboard.GetText();
                if (Strings.Len(Common.DigitsOnly(s)) > 0) {
                    // Example: the same text arriving three seconds after the stamp gives no call,
                    // but different text, or a stamp more than five seconds old, dials it. In both
                    // cases the stamp is reset to the sentinel once the text holds a digit.
                    if ((DateAndTime.DateDiff(DateInterval.Second, modDialing.gHotClip, DateAndTime.Now, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1) > 5 | this.lastHotNum != s)) {
                        sTelNo = new string[] { s };
                    }
                    UCClientUI.modDialing.gHotClip = new System.DateTime(1, 1, 1, 0, 0, 0);
                }
                // This is updated even when the text has no digits.
                this.lastHotNum = s;
            }

            if (sTelNo == null)
                return;

            // Each menu item calls mnuDial_Click. Clearing the items first drops the earlier items
            // together with their handlers.
            if (sTelNo.Length > 1) {
                // ----- MORE THAN 1 ENTRY : SHOW OPTIONS -----
                mnuDial.Items.Clear();
                foreach ( string tel in sTelNo ) {
                    mnuDial.Items.Add(tel).Click += mnuDial_Click;
                }
                // Starts the seven-tick countdown that hides the menu and form if no number is
                // picked.
                m_HideTimer = 7;
                mnuDial.Show(Cursor.Position);
            } else {
                // ----- 1 ENTRY : JUST MAKE CALL -----
                ((IDeviceTelephony)UCClientUi.gDevice).MakeCall(sTelNo[0], "");
                // Clearing the clipboard after dialing keeps the same text from being picked up
                // again.
                Clipboard.Clear();
            }
        }

        /// <summary>
        /// Sends WM_APPCOMMAND with the volume-mute command to the foreground window, giving
        /// UCClientUi.gfrmDial's handle as the source window.
        /// </summary>
        public void SendMute()
        {
            if (this.InvokeRequired) {
                this.BeginInvoke(new Delegate_SendMute(SendMute));
                return;
            }
            // use this when we need registered hotkeys low lewel support but application window does not support MS-Windows default hotkeys
            Win32.SendMessageW((System.IntPtr)Win32.GetForegroundWindow(), Win32.WM_APPCOMMAND, UCClientUi.gfrmDial.Handle, (System.IntPtr)Win32.APPCOMMAND_VOLUME_MUTE);
        }

        /// <summary>
        /// Re-registers all four hotkeys from the config. HotKeyDialing is true only when a Dial
        /// key is set, and that flag lets the timer run ClipTimer_Tick.
        /// </summary>
        public void RegisterHotkeys(UCClient.dbPacket xConfig)
        {
            if (this.InvokeRequired) {
                this.BeginInvoke(new Delegate_RegisterHotkeys(RegisterHotkeys), new object[] { xConfig });
                return;
            }

            RegisterHotkey(hkDial, System.Convert.ToString(xConfig.get_Value("Dial", null)));
            RegisterHotkey(hkAnswer, System.Convert.ToString(xConfig.get_Value("Answer", null)));
            RegisterHotkey(hkHangup, System.Convert.ToString(xConfig.get_Value("Hangup", null)));
            RegisterHotkey(hkHold, System.Convert.ToString(xConfig.get_Value("Hold", null)));
            UCClientUI.modDialing.HotKeyDialing = Strings.Len(System.Convert.ToString(xConfig.get_Value("Dial", null))) > 0;
        }

        /// <summary>
        /// The id is always unregistered first, so a changed key replaces the old one and an empty
        /// key leaves none registered.
        /// </summary>
        public void RegisterHotkey(int iId, string sKey)
        {
            int hk = 0;
            int fs = 0;
            string sLabel = "";

            SetHotkey(sKey, ref hk, ref fs, ref sLabel);
            Win32.UnregisterHotKey(UCClientUi.gfrmDial.Handle, iId);
            if ((hk != 0)) {
                int result = Win32.RegisterHotKey(UCClientUi.gfrmDial.Handle, iId, fs, hk);
                // A hint is shown only when registration fails with last Win32 error 1409; other
                // failures pass silently.
                if (result == 0 & System.Runtime.InteropServices.Marshal.GetLastWin32Error() == 1409) {
                    UCClientUi.gTrayMenu3.ShowHint("HotkeyUsed", UCClientUi.QT("This hotkey is already registered by another application") + ": " + sLabel);
                }
            }
        }

        /// <summary>
        /// Parses keys whose first character is a modifier (space for none, A, C or S) followed by
        /// an F-key number. For example, "C5" gives fs 2, label "Ctrl-F5" and hk 112+5-1=116. Any
        /// other first character leaves fs and sLabel unchanged but still sets hk. An empty key
        /// leaves hk at 0.
        /// </summary>
        public void SetHotkey(string sKey, ref int hk, ref int fs, ref string sLabel)
        {
            if (Strings.Len(sKey) == 0) {
                return;
            }

            switch (Strings.Mid(sKey, 1, 1)) {
            case " ":
                // ----- NONE -----
                fs = 0;
                sLabel = "F" + Strings.Mid(sKey, 2);
                break;
            case "A":
                // ----- ALT -----
                fs = 1;
                sLabel = UCClientUi.QT("Alt") + "-F" + Strings.Mid(sKey, 2);
                break;
            case "C":
                // ----- CTRL -----
                fs = 2;
                sLabel = UCClientUi.QT("Ctrl") + "-F" + Strings.Mid(sKey, 2);
                break;
            case "S":
                // ----- SHIFT -----
                fs = 4;
                sLabel = UCClientUi.QT("Shift") + "-F" + Strings.Mid(sKey, 2);
                break;
            }

            // F1 IS VIRTUAL KEY 112
            hk = 112 + (int)Conversion.Val(Strings.Mid(sKey, 2)) - 1;
        }

        /// <summary>
        /// Covers the target rectangle with the strip, with the buttons extending to its right, and
        /// records the window and rectangle for the timer.
        /// </summary>
        public void MoveWindow(IntPtr hWnd, System.Drawing.Rectangle Rect, bool bFocus)
        {
            if (this.InvokeRequired == true) {
                this.BeginInvoke(new Delegate_MoveWindow(MoveWindow), new object[] { hWnd, Rect, bFocus });
            } else {
                // A zero handle, or a rectangle at top or left 0, hides the strip instead.
                if ((hWnd.ToInt64() == 0 | Rect.Top == 0 | Rect.Left == 0)) {
                    this.HideWindow();
                    return;
                }
                m_Hwnd = hWnd;
                m_Focus = bFocus;
                m_Visible = true;
                this.ShowInTaskbar = false;
                // Shows the form without activating it and makes it topmost without moving, sizing
                // or activating it, so the target window keeps focus.
                Win32.ShowWindow(this.Handle, 4);
                Win32.SetWindowPos(this.Handle.ToInt32(), -1, 0, 0, 0, 0, Win32.SWP_NOSIZE | Win32.SWP_NOMOVE | Win32.SWP_NOACTIVATE);

                // The form sits 2 px outside the rectangle on each side, plus the button span
                // (138-72=66 in the designer layout). Example: a rectangle at (100,200) of 80x20
                // gives Location (98,198) and Size 150x24. frmDial_Resize then raises the height
                // to 25.
                this.Location = new System.Drawing.Point(Rect.Left - 2, Rect.Top - 2);
                this.Size = new System.Drawing.Size(Rect.Width + 4 + (this.btnDelete.Right - this.btnDial.Left), Rect.Height + 4);

                // LIMIT WIDTH TO PRIMARY SCREEN WIDTH
                int maxWidth = Screen.FromControl(this).WorkingArea.Left + Screen.FromControl(this).WorkingArea.Width;
                this.Width = Math.Min(maxWidth, this.Right) - this.Left;

                m_Top = Rect.Top;
                m_Left = Rect.Left;
                m_Height = Rect.Height;
                m_width = Rect.Width;

                // A handle of -1 also hides the strip, after the geometry has been stored.
                if ((this.m_Hwnd.ToInt64() == -1L)) {
                    this.HideWindow();
                    return;
                } else {
                    btnDial.Enabled = true;
                    // Hang-up is enabled only while the device reports a non-empty connection id.
                    btnHangup.Enabled = Strings.Len(((IDeviceTelephony)UCClientUi.gDevice).GetConnectionId("*")) > 0;
                }
            }
        }

        /// <summary>
        /// Besides hiding, it clears modDialing's last dial and focus window handles.
        /// </summary>
        public void HideWindow()
        {
            if (this.InvokeRequired == true) {
                this.BeginInvoke(new Delegate_HideWindow(HideWindow));
            } else {
                modDialing.gLastDialWindow = 0;
                modDialing.gLastFocusWindow = 0;
                this.Hide();
                m_Visible = false;
                m_Focus = false;
            }
        }

        void frmDial_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// The buttons are 22 px tall at top 1, so the form needs at least btnDial.Bottom+2 = 25
        /// px. A shorter form is grown, and LabelB fills the added strip below the old height.
        /// LabelC is sized to the area above it.
        /// </summary>
        void frmDial_Resize(object sender, System.EventArgs e)
        {
            if (this.bInRout_frmDial_Resize) {
                return;
            }

            this.bInRout_frmDial_Resize = true;

            // ----- ANCHOR FIXER -----
            this.LabelBR.Left = btnDial.Left + 1;
            this.LabelBR.Width = this.Width - LabelBR.Left;
            if ((this.Height < btnDial.Bottom + 2)) {
                this.LabelB.Top = this.Height;
                this.Height = btnDial.Bottom + 2;
                this.LabelB.Visible = true;
                this.LabelC.Height = LabelB.Top - 4;
            } else {
                this.LabelB.Visible = false;
                this.LabelC.Height = this.Height - 4;
            }

            this.bInRout_frmDial_Resize = false;
        }

        /// <summary>
        /// Parses numbers from the target window's text. With none it disables the button, with
        /// several it shows a menu just below the button, and with one it dials at once.
        /// </summary>
        void btnDial_Click(object sender, System.EventArgs e)
        {
            string[] sTelNo = modDialing.GetTelephoneNumbers(UCClientUI.Win32.GetWindowText(this.m_Hwnd), true);

            if ((sTelNo == null)) {
                btnDial.Enabled = false;
            } else if (sTelNo.Length > 1) {
                mnuDial.Items.Clear();
                foreach ( string tel in sTelNo) {
                    mnuDial.Items.Add(tel).Click += mnuDial_Click;
                }
                mnuDial.Show(btnDial, new System.Drawing.Point(0, btnDelete.Height));
            } else {
                ((IDeviceTelephony)UCClientUi.gDevice).MakeCall(sTelNo[0], "");
            }
        }

        /// <summary>
        /// sender is the clicked menu item, whose ToString returns its text, which is the number.
        /// </summary>
        public void mnuDial_Click(object sender, EventArgs e)
        {
            ((IDeviceTelephony)UCClientUi.gDevice).MakeCall(sender.ToString(), "");
        }

        void btnHangup_Click(object sender, EventArgs e)
        {
            ((IDeviceTelephony)UCClientUi.gDevice).Hangup("*");
        }

        /// <summary>
        /// Each tick runs in order: the menu countdown, the hotkey clipboard follow-up, clipboard
        /// polling, and the checks that hide the strip.
        /// </summary>
        void Timer500_Tick(object sender, EventArgs e)
        {
            DateAndTime.DateDiff(DateInterval.Second, gHotClip, DateTime.Now, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1);
            UCClientUI.Win32.Win32Rect r = default(UCClientUI.Win32.Win32Rect);
            int hWnd = 0;

            Timer_Tick_iCount += 1;
            if (Timer_Tick_iCount >= 3) {
                Timer_Tick_iCount = 0;
            }

            // When the countdown reaches zero, both the form and the number menu are hidden.
            if (m_HideTimer > 0) {
                m_HideTimer -= 1;
                if (m_HideTimer == 0) {
                    this.Hide();
                    mnuDial.Hide();
                }
            }

            // ----- HANDLE HOT KEYS -----
            if (!this.gDalmetroDial && modDialing.gHotClip != new DateTime(1, 1, 1, 0, 0, 0)) {
                // Within six seconds of the stamp, any clipboard sequence change reruns
                // HotKeyDial. After six seconds the stamp goes back to the sentinel.
                if (DateAndTime.DateDiff(DateInterval.Second, UCClientUI.modDialing.gHotClip, DateAndTime.Now, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1) <= 6L)
                {
                    if (modDialing.gLastClipNumber != UCClientUI.Win32.GetClipboardSequenceNumber()) {
                        HotKeyDial();
                    }
                    // Recording the sequence number here means ClipTimer_Tick, later in the same
                    // tick, sees no change and does not handle the same copy again.
                    modDialing.gLastClipNumber = UCClientUI.Win32.GetClipboardSequenceNumber();
                } else {
                    modDialing.gHotClip = new System.DateTime(1, 1, 1, 0, 0, 0);
                }
            }

            if (modDialing.ClipDialing || modDialing.HotKeyDialing) {
                ClipTimer_Tick();
            }

            // ----- HIDE IF OUTSIDE WINDOW -----
            if (m_Visible == true) {
                // Unless in focus mode, the strip hides once the cursor is over any window other
                // than the target, the form or its dial and hang-up buttons.
                if (m_Focus == false) {
                    hWnd = (int)UCClientUI.Win32.WindowFromPoint(Cursor.Position);
                    if ((System.IntPtr)hWnd != this.m_Hwnd & (System.IntPtr)hWnd != this.Handle & (System.IntPtr)hWnd != this.btnDial.Handle & (System.IntPtr)hWnd != this.btnHangup.Handle) {
                        this.HideWindow();
                        return;
                    }
                }

                // Any move or resize of the target window hides the strip.
                UCClientUI.Win32.GetWindowRect(this.m_Hwnd, ref r);
                if ((m_Top != r.Top | m_Left != r.Left | m_Height != r.Bottom - r.Top | m_width != r.Right - r.Left)) {
                    this.HideWindow();
                    return;
                }

                btnHangup.Enabled = Strings.Len(((IDeviceTelephony)UCClientUi.gDevice).GetConnectionId("*")) > 0;
            }
        }

        /// <summary>
        /// Acts only once per clipboard change, and only on short text. It calls at once inside the
        /// copy-key window, and otherwise shows a tray balloon when clipboard dialing is on.
        /// </summary>
        void ClipTimer_Tick()
        {
            // True only within six seconds of a copy-key hotkey. Otherwise gHotClip lies far in
            // the past and this is false.
            bool directMake = (DateAndTime.DateDiff(DateInterval.Second, gHotClip, DateTime.Now, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1) <= 6L);
            try {
                if (!UCClientUI.My.Computer.Clipboard.ContainsText()) {
                    return;
                }
            } catch (Exception) {
                return;
            }

            int ssn = Win32.GetClipboardSequenceNumber();
            if (modDialing.gLastClipNumber == ssn) {
                return;
            }

            // When the stored number is -1, the current sequence number is only recorded, so text
            // already on the clipboard is not acted on.
            if (modDialing.gLastClipNumber == -1) {
                modDialing.gLastClipNumber = ssn;
                return;
            }
            modDialing.gLastClipNumber = ssn;

            // ----- GET TEXT FROM CLIPBOARD -----
            string sText = null;
            try {
                sText = UCClientUI.My.Computer.Clipboard.GetText();
            } catch (Exception) {
            }

            // ----- STEP 1: REJECT EMPTY CHANGES -----
            if ((sText == null || sText.Length == 0 || sText.Length > 50))
                return;

            // ----- POSSIBLE UC: REDIRECT. CALL THIS TO NOT REMOVE INTL PREFIXES
            if (Strings.Left(sText, 3) == "UC:" & UCClientUi.gTrayMenu3 != null) {
                // Text after "UC:" goes to RaiseAction, and processing continues with the full
                // text.
                UCClientUi.gTrayMenu3.RaiseAction(Strings.Mid(sText, 4), null);
            }

            if (!directMake) {
                // Outside the direct window, any letter rejects the text; for example, "Call 555"
                // is ignored.
                for (int i = 1; i <= Strings.Len(sText); i++) {
                    if (Strings.InStr("abcdefghijklmnopqrstuvwxyz", Strings.Mid(sText, i, 1), CompareMethod.Text) > 0)
                        return;
                }
            }

            // Only the first line is kept; for example, "0123\r\nabc" becomes "0123".
            if (Strings.InStr(sText, Conversions.ToString( '\r'), Microsoft.VisualBasic.CompareMethod.Binary) > 0) {
                sText = Strings.Left(sText, Strings.InStr(sText, Conversions.ToString( '\r'), CompareMethod.Binary) - 1);
            }

            // ----- STEP 2: PICK OUT NUMBER FROM OTHER (E-MAIL, WEB) TEXTS -----
            sText = UCClientUI.modDialing.DialValidTel(sText);
            // If DialValidTel finds no number, nothing happens.
            if (Strings.Len(sText) == 0)
                return;

            if (directMake) {
                (UCClientUi.gDevice as IDeviceTelephony).MakeCall(sText, "");
            } else {
                // ----- STEP 3: VALID TEL FOUND -----
                if (modDialing.ClipDialing) {
                    ShowTrayTelNo("Clipboard dialing", sText);
                }
            }
        }

        /// <summary>
        /// Shows the number in a five-second balloon and stores "Dial(number)" in the tray icon's
        /// Tag.
        /// </summary>
        void ShowTrayTelNo(string sCaption, string sText)
        {
            UCClientUi.gTrayMenu3.TrayIcon.ShowBalloonTip(5000, UCClientUi.QT(sCaption), "\r\n" + UCClientUi.QT("Click here to dial:") + " " + sText + "       ", System.Windows.Forms.ToolTipIcon.None);
            UCClientUi.gTrayMenu3.TrayIcon.Tag = "Dial(" + sText + ")";
        }

        /// <summary>
        /// Disposes the designer container, and with it the timer, tooltip and menu, before the
        /// base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try {
                if (disposing && components != null) {
                    components.Dispose();
                }
            } finally {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Hides the form directly, so m_Visible stays true and the timer keeps checking until
        /// HideWindow runs.
        /// </summary>
        void btnDelete_Click(object sender, System.EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Magenta labels are see-through because the form's TransparencyKey is magenta. LabelC
        /// leaves a hole over the target rectangle, framed by the form's back colour.
        /// </summary>
        internal System.Windows.Forms.Label LabelLR;
        internal System.Windows.Forms.Label LabelTR;
        internal System.Windows.Forms.Label LabelBL;
        internal System.Windows.Forms.Label LabelBR;
        internal System.Windows.Forms.Button btnDial;
        internal System.Windows.Forms.Label LabelC;
        internal System.Windows.Forms.Button btnHangup;
        internal System.Windows.Forms.Timer Timer500;
        internal System.Windows.Forms.ToolTip ToolTip1;
        internal System.Windows.Forms.Button btnDelete;
        internal System.Windows.Forms.Label LabelBR2;
        internal System.Windows.Forms.Label LabelBR1;
        internal System.Windows.Forms.Label LabelB;
        internal System.Windows.Forms.ContextMenuStrip mnuDial;
        /// <summary>
        /// The timer cycles this counter through 0, 1 and 2.
        /// </summary>
        private int Timer_Tick_iCount;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Builds a 139x28 borderless topmost form with three 22 px buttons on the right and a
        /// timer that starts enabled at 1000 ms.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.LabelLR = new System.Windows.Forms.Label();
            this.LabelTR = new System.Windows.Forms.Label();
            this.LabelBL = new System.Windows.Forms.Label();
            this.LabelBR = new System.Windows.Forms.Label();
            this.btnDial = new System.Windows.Forms.Button();
            this.LabelC = new System.Windows.Forms.Label();
            this.btnHangup = new System.Windows.Forms.Button();
            this.Timer500 = new System.Windows.Forms.Timer(this.components);
            this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnDelete = new System.Windows.Forms.Button();
            this.LabelBR2 = new System.Windows.Forms.Label();
            this.LabelBR1 = new System.Windows.Forms.Label();
            this.LabelB = new System.Windows.Forms.Label();
            this.mnuDial = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            //
            //LabelLR
            //
            this.LabelLR.BackColor = System.Drawing.Color.Magenta;
            this.LabelLR.Location = new System.Drawing.Point(0, 0);
            this.LabelLR.Name = "LabelLR";
            this.LabelLR.Size = new System.Drawing.Size(1, 1);
            this.LabelLR.TabIndex = 0;
            //
            //LabelTR
            //
            this.LabelTR.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.LabelTR.BackColor = System.Drawing.Color.Magenta;
            this.LabelTR.Location = new System.Drawing.Point(138, 0);
            this.LabelTR.Name = "LabelTR";
            this.LabelTR.Size = new System.Drawing.Size(1, 1);
            this.LabelTR.TabIndex = 1;
            //
            //LabelBL
            //
            this.LabelBL.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.LabelBL.BackColor = System.Drawing.Color.Magenta;
            this.LabelBL.Location = new System.Drawing.Point(0, 27);
            this.LabelBL.Name = "LabelBL";
            this.LabelBL.Size = new System.Drawing.Size(1, 1);
            this.LabelBL.TabIndex = 2;
            //
            //LabelBR
            //
            this.LabelBR.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.LabelBR.BackColor = System.Drawing.Color.Magenta;
            this.LabelBR.Location = new System.Drawing.Point(73, 24);
            this.LabelBR.Name = "LabelBR";
            this.LabelBR.Size = new System.Drawing.Size(66, 4);
            this.LabelBR.TabIndex = 3;
            //
            //btnDial
            //
            this.btnDial.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnDial.Image = (System.Drawing.Image)UCClientUI.Properties.Resources.MakeCall16;
            this.btnDial.Location = new System.Drawing.Point(72, 1);
            this.btnDial.Name = "btnDial";
            this.btnDial.Size = new System.Drawing.Size(22, 22);
            this.btnDial.TabIndex = 4;
            this.ToolTip1.SetToolTip(this.btnDial, "Dial");
            this.btnDial.UseVisualStyleBackColor = true;
            //
            //LabelC
            //
            this.LabelC.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.LabelC.BackColor = System.Drawing.Color.Magenta;
            this.LabelC.Location = new System.Drawing.Point(2, 2);
            this.LabelC.Name = "LabelC";
            this.LabelC.Size = new System.Drawing.Size(69, 24);
            this.LabelC.TabIndex = 5;
            //
            //btnHangup
            //
            this.btnHangup.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnHangup.Image = (System.Drawing.Image)UCClientUI.Properties.Resources.Hangup16;
            this.btnHangup.Location = new System.Drawing.Point(94, 1);
            this.btnHangup.Name = "btnHangup";
            this.btnHangup.Size = new System.Drawing.Size(22, 22);
            this.btnHangup.TabIndex = 6;
            this.ToolTip1.SetToolTip(this.btnHangup, "Hangup");
            this.btnHangup.UseVisualStyleBackColor = true;
            //
            //Timer500
            //
            this.Timer500.Enabled = true;
            this.Timer500.Interval = 1000;
            //
            //btnDelete
            //
            this.btnDelete.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnDelete.Image = (System.Drawing.Image)UCClientUI.Properties.Resources.Hide16;
            this.btnDelete.Location = new System.Drawing.Point(116, 1);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(22, 22);
            this.btnDelete.TabIndex = 7;
            this.ToolTip1.SetToolTip(this.btnDelete, "Hide");
            this.btnDelete.UseVisualStyleBackColor = true;
            //
            //LabelBR2
            //
            this.LabelBR2.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.LabelBR2.BackColor = System.Drawing.Color.Magenta;
            this.LabelBR2.Location = new System.Drawing.Point(138, 23);
            this.LabelBR2.Name = "LabelBR2";
            this.LabelBR2.Size = new System.Drawing.Size(1, 1);
            this.LabelBR2.TabIndex = 8;
            //
            //LabelBR1
            //
            this.LabelBR1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.LabelBR1.BackColor = System.Drawing.Color.Magenta;
            this.LabelBR1.Location = new System.Drawing.Point(72, 27);
            this.LabelBR1.Name = "LabelBR1";
            this.LabelBR1.Size = new System.Drawing.Size(1, 1);
            this.LabelBR1.TabIndex = 9;
            //
            //LabelB
            //
            this.LabelB.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.LabelB.BackColor = System.Drawing.Color.Magenta;
            this.LabelB.Location = new System.Drawing.Point(0, 5);
            this.LabelB.Name = "LabelB";
            this.LabelB.Size = new System.Drawing.Size(71, 21);
            this.LabelB.TabIndex = 10;
            this.LabelB.Visible = false;
            //
            //mnuDial
            //
            this.mnuDial.Name = "mnuDial";
            this.mnuDial.Size = new System.Drawing.Size(61, 4);
            //
            //frmDial
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(Common.ConvertToInt32(Convert.ToByte(242)), Common.ConvertToInt32(Convert.ToByte(215)), Common.ConvertToInt32(Convert.ToByte(118)));
            this.ClientSize = new System.Drawing.Size(139, 28);
            this.Controls.Add(this.LabelB);
            this.Controls.Add(this.LabelBR1);
            this.Controls.Add(this.LabelBR2);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnHangup);
            this.Controls.Add(this.LabelC);
            this.Controls.Add(this.btnDial);
            this.Controls.Add(this.LabelBR);
            this.Controls.Add(this.LabelBL);
            this.Controls.Add(this.LabelTR);
            this.Controls.Add(this.LabelLR);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmDial";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.Magenta;
            this.ResumeLayout(false);
        }
    }
}
