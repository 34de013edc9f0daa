using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;

namespace UCClientUI
{
    /// <summary>
    /// Windows API declarations (user32, secur32, winmm, shell32, dwmapi) and a few helpers built
    /// on them.
    /// </summary>
    public class Win32
    {
        public const int SW_SHOWNOACTIVATE = 4;
        public const int SWP_NOSIZE = 0x1;
        public const int SWP_NOMOVE = 0x2;
        public const int SWP_NOACTIVATE = 0x10;
        public const int WM_APPCOMMAND = 0x319;
        // The command goes in the high word of lParam.
        public const int APPCOMMAND_VOLUME_MUTE = 8 << 16;

        private const int KEYEVENTF_KEYUP = 0x2;
        private const byte VK_SHIFT = 0x10;
        private const byte VK_CONTROL = 0x11;
        private const byte VK_MENU = 0x12;
        private const byte VK_LWIN = 0x5B;

        public enum Messages
        {
            BCM_SETSHIELD = 0x160C
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct Win32Rect
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        public delegate int HookProc(int nCode, int wParam, IntPtr lParam);

        // ----- user32 -----

        [DllImport("user32.dll")]
        public static extern int SendMessage(int hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessageW(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(int hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, int uFlags);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll", SetLastError = true)]
        public static extern int RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, int vk);

        [DllImport("user32.dll")]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(int hWnd);

        [DllImport("user32.dll")]
        public static extern int GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern bool DestroyIcon(IntPtr hIcon);

        [DllImport("user32.dll")]
        public static extern IntPtr WindowFromPoint(Point Point);

        [DllImport("user32.dll")]
        public static extern IntPtr GetParent(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, ref Win32Rect lpRect);

        [DllImport("user32.dll")]
        public static extern int GetClipboardSequenceNumber();

        [DllImport("user32.dll")]
        public static extern int SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, int dwThreadId);

        [DllImport("user32.dll")]
        public static extern bool UnhookWindowsHookEx(int hHook);

        [DllImport("user32.dll")]
        public static extern int CallNextHookEx(int hHook, int nCode, int wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int GetWindowTextLength(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll")]
        private static extern int GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);

        [DllImport("user32.dll")]
        private static extern void keybd_event(byte bVk, byte bScan, int dwFlags, IntPtr dwExtraInfo);

        // ----- secur32 -----

        [DllImport("secur32.dll", CharSet = CharSet.Auto)]
        public static extern int GetUserNameEx(int nameFormat, StringBuilder userName, ref int userNameSize);

        // ----- winmm -----

        [DllImport("winmm.dll")]
        public static extern int waveOutGetVolume(int hwo, ref int dwVolume);

        [DllImport("winmm.dll")]
        private static extern int waveOutSetVolume(int hwo, int dwVolume);

        // ----- shell32 -----

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr ExtractIcon(IntPtr hInst, string lpszExeFileName, int nIconIndex);

        // ----- dwmapi -----

        [DllImport("dwmapi.dll")]
        private static extern int DwmIsCompositionEnabled(out bool pfEnabled);

        // ----- helpers -----

        /// <summary>
        /// Sets the volume; the level is passed by value to the API.
        /// </summary>
        public static int waveOutSetVolume(int hwo, ref int dwVolume)
        {
            return waveOutSetVolume(hwo, dwVolume);
        }

        /// <summary>
        /// True when desktop composition is on (false also when the call fails).
        /// </summary>
        public static bool DwmIsCompositionEnabled()
        {
            bool enabled = false;
            return DwmIsCompositionEnabled(out enabled) == 0 && enabled;
        }

        /// <summary>
        /// The window class name of hWnd.
        /// </summary>
        public static string GetClassName(IntPtr hWnd)
        {
            StringBuilder sb = new StringBuilder(256);
            GetClassName(hWnd, sb, sb.Capacity);
            return sb.ToString();
        }

        /// <summary>
        /// The caption (or text) of hWnd.
        /// </summary>
        public static string GetWindowText(IntPtr hWnd)
        {
            StringBuilder sb = new StringBuilder(GetWindowTextLength(hWnd) + 1);
            GetWindowText(hWnd, sb, sb.Capacity);
            return sb.ToString();
        }

        /// <summary>
        /// The full path of the program that owns hWnd, or "" when it can't be read.
        /// </summary>
        public static string GetApplication(IntPtr hWnd)
        {
            int pid = 0;
            GetWindowThreadProcessId(hWnd, out pid);
            if (pid == 0)
                return "";
            try
            {
                return Process.GetProcessById(pid).MainModule.FileName;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Brings hWnd to the front and types sKeys into it with the given modifier keys held
        /// down (e.g. "c" with bCtrl for Ctrl+C).
        /// </summary>
        public static void SendDosKeys(int hWnd, string sKeys, bool bCtrl, bool bAlt, bool bShift, bool bWin)
        {
            SetForegroundWindow(hWnd);
            if (bCtrl) keybd_event(VK_CONTROL, 0, 0, IntPtr.Zero);
            if (bAlt) keybd_event(VK_MENU, 0, 0, IntPtr.Zero);
            if (bShift) keybd_event(VK_SHIFT, 0, 0, IntPtr.Zero);
            if (bWin) keybd_event(VK_LWIN, 0, 0, IntPtr.Zero);
            foreach (char c in sKeys)
            {
                // Letters and digits: the virtual-key code is the upper-case character.
                byte vk = (byte)char.ToUpperInvariant(c);
                keybd_event(vk, 0, 0, IntPtr.Zero);
                keybd_event(vk, 0, KEYEVENTF_KEYUP, IntPtr.Zero);
            }
            if (bWin) keybd_event(VK_LWIN, 0, KEYEVENTF_KEYUP, IntPtr.Zero);
            if (bShift) keybd_event(VK_SHIFT, 0, KEYEVENTF_KEYUP, IntPtr.Zero);
            if (bAlt) keybd_event(VK_MENU, 0, KEYEVENTF_KEYUP, IntPtr.Zero);
            if (bCtrl) keybd_event(VK_CONTROL, 0, KEYEVENTF_KEYUP, IntPtr.Zero);
        }
    }
}
