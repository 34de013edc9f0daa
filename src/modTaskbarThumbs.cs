/*
 * Adds thumbnail-toolbar buttons to a form's Windows taskbar preview, one per availability option,
 * when the system is 6.1 or later and desktop composition is on. The first qualifying call only
 * records the form as frmMaster, whose setter hooks its Shown event. When that form is shown,
 * frm_Shown calls ShowThumbs again, and this time it builds the buttons. Each option bitmap goes
 * into a 16x16 image list in button order, so a button's index is both its id and its image index.
 * The image list is set before the buttons are added. All of this goes through one shared
 * ITaskbarList3 COM object declared here.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Drawing;
using System;

namespace UCClientUI
{
    public static partial class modTaskbarThumbs
    {

        /// <summary>
        /// Values for THUMBBUTTON.dwFlags; they are bit flags and can be combined.
        /// </summary>
        internal enum THUMBBUTTONSTYLE
        {
            THBS_ENABLED = 0x0,
            THBS_DISABLED = 0x1,
            THBS_DISMISSONCLICK = 0x2,
            THBS_NOBACKGROUND = 0x4,
            THBS_HIDDEN = 0x8,
            THBS_NONINTERACTIVE = 0x10
        }
        /// <summary>
        /// Bits for THUMBBUTTON.dwMask saying which of its fields hold valid data.
        /// </summary>
        internal enum THUMBBUTTONMASK
        {
            THB_BITMAP = 0x1,
            THB_ICON = 0x2,
            THB_TOOLTIP = 0x4,
            THB_FLAGS = 0x8
        }

        // Win32 API data structure used to define a thumbnail button (defined in shobjidl.h.)
        // For more info, see http://msdn.microsoft.com/en-us/library/dd391559(VS.85).aspx
        [StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct THUMBBUTTON
        {
            /// <summary>
            /// Marshaled as a 4-byte unsigned value to match the native layout, with fields in
            /// declaration order.
            /// </summary>
            [MarshalAs(UnmanagedType.U4)]
            public int dwMask;
            public uint iId;
            public uint iBitmap;
            public System.IntPtr hIcon;
            /// <summary>
            /// Inlined as a fixed 260-character buffer; the marshaler cuts longer tooltips to fit.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szTip;
            [MarshalAs(UnmanagedType.U4)]
            public int dwFlags;
        }

        //The Win32 COM interface used to interact with the taskbar thumbnail buttons (defined in shobjidl.h.)
        //For more info, see http://msdn.microsoft.com/en-us/library/dd391692(VS.85).aspx
        [ComImport()]
        [Guid("ea1afb91-9e28-4b86-90e9-9e9f8a5eefaf")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface ITaskbarList3
        {
            // On Windows 7, we also have to call HrInit() first to do some initialization of the thumbnail buttons
            void HrInit();

            /// <summary>
            /// With InterfaceIsIUnknown, each declared method maps to the next vtable slot by
            /// position. Adding, removing or reordering any line here shifts every later call to
            /// the wrong native method.
            /// </summary>
            void AddTab(System.IntPtr hWnd);
            void DeleteTab(System.IntPtr hWnd);
            void ActivateTab(System.IntPtr hWnd);
            void SetActiveAlt(System.IntPtr hWnd);
            void MarkFullscreenWindow(System.IntPtr hWnd, int fFullscreen);
            void SetProgressValue(System.IntPtr hWnd, ulong ullCompleted, ulong ullTotal);
            void SetProgressState(System.IntPtr hWnd, int tbpFlags);
            void RegisterTab(System.IntPtr hWndTab, System.IntPtr hWndMDI);
            void UnregisterTab(System.IntPtr hWndTab);
            void SetTabOrder(System.IntPtr hWndTab, System.IntPtr hWndInsertBefore);
            void SetTabActive(System.IntPtr hWndTab, System.IntPtr hWndMDI, uint tbatFlags);
            void ThumbBarAddButtons(System.IntPtr hWnd, uint cButtons, [MarshalAs(UnmanagedType.LPArray)] THUMBBUTTON[] pButton);
            void ThumbBarUpdateButtons(System.IntPtr hWnd, uint cButtons, [MarshalAs(UnmanagedType.LPArray)] THUMBBUTTON[] pButton);
            void ThumbBarSetImageList(System.IntPtr hWnd, System.IntPtr himl);
            void SetOverlayIcon(System.IntPtr hWnd, System.IntPtr hIcon, string pszDescription);
            void SetThumbnailTooltip(System.IntPtr hWnd, string pszTip);
            void SetThumbnailClip(System.IntPtr hWnd, System.IntPtr prcClip);
        }


        /// <summary>
        /// Created once on the first call that passes the version check; every form shares this one taskbar object.
        /// </summary>
        private static ITaskbarList3 m_taskbar = null;

        public static void ShowThumbs(System.Windows.Forms.Form frm)
        {

            // Conversion.Val reads the leading number of the version string and stops at the
            // second dot, so "6.1.7601.0" gives 6.1 and "10.0.19045.0" gives 10.0.
            if (Conversion.Val(Environment.OSVersion.Version.ToString()) < 6.1d)
                return;

            // Created before the composition check, so it exists even when no buttons are added.
            if (m_taskbar == null)
                m_taskbar = (ITaskbarList3)new CLSID_TaskbarList();

            // Check if Aero is enabled
            if (!Win32.DwmIsCompositionEnabled())
            {
                return;
            }
            // Records the first form and returns. The setter subscribes to its Shown event, and
            // that later call finds frmMaster set and continues.
            if (frmMaster == null)
            {
                frmMaster = frm;
                return;
            }

            // Without the tray menu, or with no availability options, no buttons are added.
            if (UCClientUi.gTrayMenu3 == null)
                return;

            {
                var options = UCClientUi.gTrayMenu3.GetAvailabilityOptions();
                if (options.Count == 0)
                    return;

                // Bitmaps are added in the same order as buttons, so iBitmap i points at the i-th
                // image.
                ImageList imLBlank = new ImageList();
                imLBlank.ImageSize = new Size(16, 16);


                //' Thumbnail toolbar buttons
                THUMBBUTTON[] thumbButtons = new THUMBBUTTON[(1)];

                int i = 0;
                foreach (Bitmap bt in options)
                {
                    Array.Resize(ref thumbButtons, i + 1);

                    thumbButtons[i].dwMask = Convert.ToInt32(THUMBBUTTONMASK.THB_BITMAP | THUMBBUTTONMASK.THB_TOOLTIP | THUMBBUTTONMASK.THB_FLAGS);
                    thumbButtons[i].iId = Convert.ToUInt32(i);
                    thumbButtons[i].iBitmap = Convert.ToUInt32(i); //' Index of the button's image in the image list
                    // Each option's Tag must hold a string for this cast; every "&" is removed
                    // from the tooltip text.
                    thumbButtons[i].szTip = Strings.Replace((string)bt.Tag, "&", "", 1, -1, CompareMethod.Binary);// These are the on-hover tooltips for each button
                    thumbButtons[i].dwFlags = (int)THUMBBUTTONSTYLE.THBS_ENABLED;

                    imLBlank.Images.Add(bt);

                    i++;

                    // Caps the toolbar at six buttons; any further options are left out.
                    if (i >= 6)
                        break;
                }
                // ' Add the ImageList of button images to the toolbar,
                // ' and add the buttons
                m_taskbar.ThumbBarSetImageList(frm.Handle, imLBlank.Handle);
                // The image list is set first so the buttons' bitmap indexes resolve against it.
                m_taskbar.ThumbBarAddButtons(frm.Handle, Convert.ToUInt32(thumbButtons.Length), thumbButtons);



            }

        }


        private static void frm_Shown(object sender, EventArgs e)
        {
            ShowThumbs((Form)sender);
        }


        /// <summary>
        /// Backing field for frmMaster. The setter unhooks Shown from the old form before hooking
        /// the new one, so only the current form triggers ShowThumbs, and assigning null unhooks
        /// it.
        /// </summary>
        private static Form withEvents_frmMaster = null;
        private static Form frmMaster
        {
            get
            {
                return withEvents_frmMaster;
            }
            set
            {
                if (withEvents_frmMaster != null)
                {
                    withEvents_frmMaster.Shown -= frm_Shown;
                }

                withEvents_frmMaster = value;
                if (withEvents_frmMaster != null)
                {
                    withEvents_frmMaster.Shown += frm_Shown;
                }
            }
        }
    }
}
