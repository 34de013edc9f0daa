/*
 * Shows a small borderless, always-on-top tray window holding one 16×16 picture label whose
 * coloured circle reflects a call state. Initialize must run first: it stores the caption and
 * menu, sets the starting image, places the window near the bottom-right of the primary screen and
 * subscribes to the ring timer. ShowState picks the image and tooltip and records the state. The
 * timer handler reads that recorded state to blink the image. Mouse events on the label raise
 * actions on the tray menu, and LocationChanged keeps the window on the primary screen.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using UCClient;

using static Microsoft.VisualBasic.Strings;

namespace UCClientUI
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class frmTray : Form
    {
        public frmTray()
        {
            LocationChanged += new EventHandler(frmTray_LocationChanged);
            InitializeComponent();
        }

        // Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components is object)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lblPic = new Label();
            lblPic.DoubleClick += new EventHandler(lblPic_DoubleClick);
            lblPic.MouseClick += new MouseEventHandler(lblPic_MouseClick);
            lblPic.MouseDown += new MouseEventHandler(lblPic_MouseDown);
            lblPic.Click += new EventHandler(lblPic_Click);
            lblPic.MouseMove += new MouseEventHandler(lblPic_MouseMove);
            ToolTip1 = new ToolTip(components);
            SuspendLayout();
            // 
            // lblPic
            // 
            lblPic.BackColor = Color.FromArgb(204, 204, 187);
            lblPic.Location = new Point(0, 0);
            lblPic.Name = "lblPic";
            lblPic.Size = new Size(16, 16);
            lblPic.TabIndex = 0;
            // 
            // frmTray
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(204, 204, 187);
            ClientSize = new Size(14, 14);
            ControlBox = false;
            Controls.Add(lblPic);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmTray";
            Opacity = 0.9d;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            TransparencyKey = Color.FromArgb(204, 204, 187);
            ResumeLayout(false);
        }

        private Label lblPic;
        internal ToolTip ToolTip1;

        /// <summary>
        /// Set only by Initialize; the double-click handler assumes it is non-null.
        /// </summary>
        private TrayMenu3 m_Traymenu;
        private string m_Caption = "";
        /// <summary>
        /// Holds the text exactly as passed to ShowState, not upper-cased, so RingTimer_Tick's
        /// case-sensitive checks only blink for "RINGING" and "HELD" spelled that way.
        /// </summary>
        private string m_State = "";
        public delegate void Delegate_ShowState(string sState);

        public void Initialize(string _Caption, TrayMenu3 _TrayMenu)
        {
            m_Caption = _Caption;
            m_Traymenu = _TrayMenu;
            ShowState("");
            // Places the window 8 pixels in from the right and bottom of the primary working area,
            // measured from the form's current size.
            Location = new Point(Screen.PrimaryScreen.WorkingArea.Width - Width - 8, Screen.PrimaryScreen.WorkingArea.Height - Height - 8);
            // The 16×16 size is set both before and after Show so the window is that size once
            // visible.
            Size = new Size(16, 16);
            Show();
            Size = new Size(16, 16);
            Win32.SetWindowPos(Common.ConvertToInt32(Handle), -1, 0, 0, 0, 0, 19);
            // Subscribes RingTimer_Tick, which drives the blinking for the ringing and held
            // states.
            UCClientUi.RingTimer.AttachEvent(new RingTimerClass.TickEventHandler(RingTimer_Tick));
        }

        /// <summary>
        /// Sends a new, empty packet with the "DoubleClick" action to the menu passed to
        /// Initialize.
        /// </summary>
        private void lblPic_DoubleClick(object sender, EventArgs e)
        {
            m_Traymenu.RaiseAction("DoubleClick", new UCClient.dbPacket());
        }

        private void lblPic_MouseClick(object sender, MouseEventArgs e)
        {
        }

        public void ShowState(string sState)
        {
            // Calls from other threads are queued to the UI thread with BeginInvoke and return at
            // once, before the image or state changes.
            if (InvokeRequired)
            {
                BeginInvoke(new Delegate_ShowState(ShowState), new object[] { sState });
                return;
            }

            // Matching is case-insensitive. Ringing and off-hook share red, and empty or unknown
            // states get grey, as with Initialize's empty call.
            switch (UCase(sState))
            {
                case "HELD":
                    {
                        lblPic.Image = libBranding.GetBrandingImage("CircleYellow16");
                        break;
                    }

                case "MISSING":
                    {
                        lblPic.Image = libBranding.GetBrandingImage("CircleTrans16");
                        break;
                    }

                case "OFFHOOK":
                    {
                        lblPic.Image = libBranding.GetBrandingImage("CircleRed16");
                        break;
                    }

                case "ONHOOK":
                    {
                        lblPic.Image = libBranding.GetBrandingImage("CircleGreen16");
                        break;
                    }

                case "RINGING":
                    {
                        lblPic.Image = libBranding.GetBrandingImage("CircleRed16");
                        break;
                    }

                default:
                    {
                        lblPic.Image = libBranding.GetBrandingImage("CircleGrey16");
                        break;
                    }
            }
            m_State = sState;
            // The tooltip is only updated when a caption exists. A caption ending in "+" gets a
            // space before the colon, so "Line+" gives "Line+ : " followed by the formatted state.
            if (Len(m_Caption) > 0)
            {
                ToolTip1.SetToolTip(lblPic, m_Caption + ((Microsoft.VisualBasic.Strings.Right(m_Caption, 1) == "+") ? " " : "") + ": " + UCClientUi.QT(Common.Proper(sState, false), false, "", ""));
            }
        }

        /// <summary>
        /// Only the left button triggers this: it releases mouse capture, then sends a message to
        /// the form's own handle.
        /// </summary>
        private void lblPic_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Win32.ReleaseCapture();
                Win32.SendMessage(Common.ConvertToInt32(Handle), 161, 2, 0);
            }
        }

        /// <summary>
        /// Quarter appears to cycle through 0 to 3. For ringing, red is drawn at 0 and transparent
        /// at 2, so it changes every two ticks. Held switches at every tick, which makes it blink
        /// twice as fast.
        /// </summary>
        private void RingTimer_Tick(int Quarter)
        {
            if (m_State == "RINGING")
            {
                switch (Quarter)
                {
                    case 0:
                        {
                            lblPic.Image = libBranding.GetBrandingImage("CircleRed16");
                            break;
                        }

                    case 2:
                        {
                            lblPic.Image = libBranding.GetBrandingImage("CircleTrans16");
                            break;
                        }
                }
                m_State = "RINGING";
            }
            else if (m_State == "HELD")
            {
                switch (Quarter)
                {
                    case 0:
                    case 2:
                        {
                            lblPic.Image = libBranding.GetBrandingImage("CircleYellow16");
                            break;
                        }

                    case 1:
                    case 3:
                        {
                            lblPic.Image = libBranding.GetBrandingImage("CircleTrans16");
                            break;
                        }
                }
            }
        }

        private void lblPic_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This uses the global tray menu rather than the one passed to Initialize, and passes no
        /// packet.
        /// </summary>
        private void lblPic_MouseMove(object sender, MouseEventArgs e)
        {
            UCClientUi.gTrayMenu3.RaiseAction("MOUSEMOVE", null);
        }

        /// <summary>
        /// Clamps the window inside the primary working area. The right and bottom checks run last,
        /// so they win. For example, on a 1920-wide area a 16-wide window at Left 1910 has Right
        /// 1926 and moves to 1904.
        /// </summary>
        private void frmTray_LocationChanged(object sender, EventArgs e)
        {
            if (Left < 0)
            {
                Left = 0;
            }

            if (Top < 0)
            {
                Top = 0;
            }

            if (Right > Screen.PrimaryScreen.WorkingArea.Right)
            {
                Left = Screen.PrimaryScreen.WorkingArea.Right - Width;
            }

            if (Bottom > Screen.PrimaryScreen.WorkingArea.Bottom)
            {
                Top = Screen.PrimaryScreen.WorkingArea.Bottom - Height;
            }
        }
    }
}
