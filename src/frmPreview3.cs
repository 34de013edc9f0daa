/*
 * Shows a borderless, topmost popup that stacks call and chat preview controls in one panel,
 * keeping one item open and the rest collapsed into short strips. UpdatePreview and RemovePreview
 * branch on the upper-cased entity type, find a child control by Id or create one, and decide
 * which child is open; calls in a listed state take priority. Each update or removal ends in
 * ResizePreviewItems, which sets the form height from the open child plus the collapsed ones.
 * While the form is shown, a message filter restarts the hide timer whenever the mouse moves, and
 * the timer hides the form once the mouse is outside it and a single connected call is left.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;

using UCClient;
using UCClient.Interfaces;

namespace UCClientUI
{
    public class frmPreview3 : Form
    {
        /// <summary>
        /// Handed to every preview control this form creates; its PreviewHideDelay, in seconds,
        /// sets the hide timer, and while it is null ResetTimer keeps the timer's current interval.
        /// </summary>
        internal TrayMenu3 oTrayMenu;
        /// <summary>
        /// Set by the Activated and Deactivate handlers and read only by the Paint handler, which
        /// picks the border colour from it.
        /// </summary>
        private bool _Activated = false;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panelItems;
        private System.Windows.Forms.Timer FadeTimer;

        // Strings we uses as a basis to know what preview to prioritize when expanding
        // a preview window automatically.
        string[] priorityStates = { "Connected", "Dialing", "Ringback", "Network", "Conference", "Dialtone", "Dialback" };

        /// <summary>
        /// Dock style for a child that is shown open: the first item, a priority call, or the one
        /// ResizePreviewItems opens when none is open.
        /// </summary>
        public DockStyle DockFillType = DockStyle.Top;

        private IDeviceTelephony withEvents_m_Device;
        /// <summary>
        /// The setter detaches the handler from the previous device before attaching it to the new
        /// one, so swapping devices leaves no old subscription; assigning null only detaches.
        /// </summary>
        public IDeviceTelephony m_Device
        {
            get { return withEvents_m_Device; }
            set
            {
                if (withEvents_m_Device != null)
                    withEvents_m_Device.DeviceEvent -= WithEvents_m_Device_DeviceEvent;
                withEvents_m_Device = value;
                if (withEvents_m_Device != null)
                    withEvents_m_Device.DeviceEvent += WithEvents_m_Device_DeviceEvent;
            }
        }

        private void WithEvents_m_Device_DeviceEvent(dbPacket Packet) { }

        /// <summary>
        /// Gate for frmPreview3_Move; while it is false, moving the form saves no position code to
        /// settings.
        /// </summary>
        public bool Moving = false;

        public frmPreview3()
        {
            InitializeComponent();
            // The filter is built once here but only added to the application in OnShown and
            // removed in Hide, so mouse tracking runs only while the form is visible.
            mf = new MouseMoveFilter(this);
            mf.MouseMove += mf_MouseMove;
        }

        void mf_MouseMove(object sender, EventArgs e)
        {
            ResetTimer();
        }

        private MouseMoveFilter mf;


        /// <summary>
        /// The device is assigned before the thread check, so a call from a worker thread sets it
        /// once here and again when the queued call runs on the UI thread.
        /// </summary>
        public void Initialize(Point pPosition, IDevice Device)
        {
            m_Device = (IDeviceTelephony)Device;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Delegate_Initialize(Initialize), new Object[] { pPosition, Device });
                return;
            }

            // There is a bug in C# Sometimes the form will show and steal focus
            // This will prevent it from happening
            Win32.ShowWindow(this.Handle, Win32.SW_SHOWNOACTIVATE);

			Location = pPosition;
		}

        /// <summary>
        /// Only connection packets can take priority: the State value, which falls back to
        /// "Unknown" when missing, is passed through Common.Proper and must then equal one of
        /// priorityStates exactly.
        /// </summary>
        private bool ItemTakesPrefence(string sEntityType, dbPacket Packet)
        {
            switch (Strings.UCase(sEntityType))
            {
                case "CONNECTION":
                    string State = Common.Proper( Convert.ToString( Packet.get_Value("State",Convert.ToString("Unknown"))), false);

                    if (priorityStates.Contains(State))
                    {                        
                        return true;
                    }
                    break;
            }

            return false;
        }

        public int ItemCount()
        {
            return panelItems.Controls.Count;
        }

        public void UpdatePreview(string sId, string sEntityType, dbPacket Packet, bool SupportDTMF)
        {
            switch (Strings.UCase(sEntityType))
            {
                case "CONNECTION":
                    ctlCallPreview3 ctlCall = null;
                    ResetTimer();

                    // PreviousId lets a call whose Id has changed reuse its existing control. The
                    // loop below keeps scanning after a PreviousId match and stops at an exact Id
                    // match, so the exact Id wins when both are present.
                    String OldSID = Convert.ToString( Packet.get_Value("PreviousId",Convert.ToString("")) );

                    // Look For Previous
                    foreach (Control ctlControl in panelItems.Controls)
                    {
                        if (ctlControl is ctlCallPreview3)
                        {
                            if ((ctlControl as ctlCallPreview3).Id == OldSID)
                            {
                                ctlCall = ctlControl as ctlCallPreview3;
                            }

                            if ((ctlControl as ctlCallPreview3).Id == sId)
                            {
                                ctlCall = ctlControl as ctlCallPreview3;
                                break;
                            }
                        }
                    }

                    if (ctlCall == null)
                    {
                        // The size cap is lifted before a new call is added, so the heights
                        // ResizePreviewItems sets later are not clipped.
                        MaximumSize = new Size(int.MaxValue, int.MaxValue);
                        ctlCall = new ctlCallPreview3(this);
                        ctlCall.oTrayMenu = oTrayMenu;
                        ctlCall.SupportDtmf = SupportDTMF;
                        ctlCall.Width = panelItems.Width;

                        // With other items present, a new call stays collapsed at the top if a
                        // call preview already exists and its state is not a priority one.
                        // Otherwise every other item is collapsed and the new call takes
                        // DockFillType. For example, with one call already listed, a packet in
                        // state "Dialing" pops the new call open.
                        if (ItemCount() > 0)
                        {
                            bool ProcessedPreview = false;

                            // See if we have any call events
                            foreach (var ctlControl in panelItems.Controls)
                            {
                                if (ctlControl is ctlCallPreview3)
                                {
                                    ProcessedPreview = true;
                                    break;
                                }
                            }

                            bool PriorityCall = ItemTakesPrefence(sEntityType, Packet);

                            if (ProcessedPreview && !PriorityCall)
                            {
                                // Not the first one
                                panelItems.Controls.Add(ctlCall);
                                ctlCall.ItemState = PreviewItemState.Collapsed;
                                ctlCall.Dock = DockStyle.Top;
                            }
                            else
                            {
                                // Popup otherwise
                                CollapseAllOthers(ctlCall);
                                ctlCall.Dock = DockFillType;
                                panelItems.Controls.Add(ctlCall);
                                ctlCall.BringToFront();
                            }
                        }
                        else
                        {
                            panelItems.Controls.Add(ctlCall);
                            ctlCall.Dock = DockFillType;
                            ctlCall.BringToFront();
                        }

                        // Initialize and the first Render run only for a newly created control; an
                        // existing control skips Initialize and is only re-rendered in the branch
                        // below.
                        ctlCall.Initialize(m_Device, sId);
                        ctlCall.Render(sEntityType, Packet);
                    }
                    else
                    {
                        // An existing call is opened when its packet moves into a priority state,
                        // or when it is the only item left.
                        if (ctlCall.ItemState != PreviewItemState.Expanded && ItemTakesPrefence(sEntityType, Packet))
                        {
                            ExpandPreviewItem(ctlCall);
                        }

                        if (ItemCount() == 1)
                        {
                            ExpandPreviewItem(ctlCall);
                        }

                        ctlCall.Render(sEntityType, Packet);
                    }
                    break;
                // A new chat item starts collapsed if anything else is listed. The form then grows
                // 15 pixels and moves up 15, so its bottom edge stays where it was.
                case "CHATNEW":
                case "CHATUPDATE":
                    ctlMessagePreview ctlMessage = null;
                    bool bExisting = false;

                    foreach (Control ctlControl in panelItems.Controls)
                    {
                        if (ctlControl is ctlMessagePreview && (ctlControl as ctlMessagePreview).Id == sId)
                        {
                            ctlMessage = ctlControl as ctlMessagePreview;
                            bExisting = true;
                            break;
                        }
                    }

                    if (ctlMessage == null)
                    {
                        ctlMessage = new ctlMessagePreview(this);
                        ctlMessage.oTrayMenu = oTrayMenu;

                        if (ItemCount() > 0)
                        {
                            ctlMessage.Dock = DockStyle.Top;
                            ctlMessage.ItemState = PreviewItemState.Collapsed;
                        }
                        else
                        {
                            ctlMessage.Dock = DockFillType;
                            ctlMessage.BringToFront();
                        }

                        ctlMessage.Initialize(m_Device, sId);
                        panelItems.Controls.Add(ctlMessage);
                        Height += 15;
                        Top -= 15;
                    }

                    // bExisting tells Render whether this packet updates a chat item that was
                    // already listed.
                    ctlMessage.Render(sEntityType, Packet, bExisting);
                    break;
            }

            // This runs for every entity type, including types neither branch handles.
            ResizePreviewItems();
        }

        /// <summary>
        /// Collapses the other items first, so after this call only aControl of the two known
        /// preview types is open.
        /// </summary>
        public void ExpandPreviewItem(Control aControl)
        {
            CollapseAllOthers(aControl);

            if (aControl is ctlCallPreview3) (aControl as ctlCallPreview3).ItemState = PreviewItemState.Expanded;
            if (aControl is ctlMessagePreview) (aControl as ctlMessagePreview).ItemState = PreviewItemState.Expanded;

            aControl.BringToFront();
            ResizePreviewItems();
        }

        /// <summary>
        /// Only call and chat preview controls are changed; any other child control keeps its state
        /// and dock.
        /// </summary>
        private void CollapseAllOthers(Control aItemPreview)
        {
            foreach (var ctlControl in panelItems.Controls)
            {
                if (ctlControl != aItemPreview)
                {
                    if (ctlControl is ctlCallPreview3)
                    {
                        (ctlControl as ctlCallPreview3).ItemState = PreviewItemState.Collapsed;
                        (ctlControl as ctlCallPreview3).Dock = DockStyle.Top;
                    }
                    if (ctlControl is ctlMessagePreview)
                    {
                        (ctlControl as ctlMessagePreview).ItemState = PreviewItemState.Collapsed;
                        (ctlControl as ctlMessagePreview).Dock = DockStyle.Top;
                    }
                }
            }
        }

        /// <summary>
        /// The matched control is closed, taken out of the panel and then disposed. Once the panel
        /// is empty, the form hides itself through the private Hide, which also drops the mouse
        /// filter.
        /// </summary>
        public void RemovePreview(string sId, string sEntityType)
        {
            switch (Strings.UCase(sEntityType))
            {
                case "CONNECTION":
                    ctlCallPreview3 ctlCall = null;

                    foreach (Control ctlControl in panelItems.Controls)
                    {
                        if (ctlControl is ctlCallPreview3 && (ctlControl as ctlCallPreview3).Id == sId)
                        {
                            ctlCall = ctlControl as ctlCallPreview3;
                            break;
                        }
                    }

                    if (ctlCall != null)
                    {
                        ctlCall.ForceClose();
                        panelItems.Controls.Remove(ctlCall);
                        ctlCall.Dispose();
                    }
                    break;
                case "CHATNEW":
                case "CHATUPDATE":
                    ctlMessagePreview ctlMessage = null;

                    foreach (Control ctlControl in panelItems.Controls)
                    {
                        if (ctlControl is ctlMessagePreview && (ctlControl as ctlMessagePreview).Id == sId)
                        {
                            ctlMessage = ctlControl as ctlMessagePreview;
                            break;
                        }
                    }

                    if (ctlMessage != null)
                    {
                        ctlMessage.ForceClose();
                        panelItems.Controls.Remove(ctlMessage);
                        ctlMessage.Dispose();

                        // The count is taken after removal. Removing a chat from four items leaves
                        // three and shrinks the form 15 pixels, while removing one from three
                        // items leaves two and does not.
                        if (ItemCount() > 2)
                        {
                            Height -= 15;
                        }                        
                    }
                    break;
            }

            ResizePreviewItems();

            if (ItemCount() == 0)
            {
                Hide();
            }
        }

        /// <summary>
        /// In the first pass, a collapsed call counts 24 pixels and a collapsed chat counts its own
        /// Height. If an open item exists, the form height becomes that item's height plus this
        /// total plus 2. For example, two collapsed calls (48) and an open item reached first at
        /// 150 give 200. Controls met before the open one in the second pass add their Height to
        /// the total.
        /// </summary>
        private void ResizePreviewItems()
        {
            // Method 1: Based on how many non expanded items we have
            int NonExpanded = 0;
            bool foundExpanded = false;

            foreach (Control ctlControl in panelItems.Controls)
            {
                if (ctlControl is ctlCallPreview3)
                {
                    if ((ctlControl as ctlCallPreview3).ItemState == PreviewItemState.Collapsed)
                    {
                        NonExpanded += 24;
                    }
                    else
                    {
                        foundExpanded = true;
                    }
                }

                if (ctlControl is ctlMessagePreview)
                {
                    ctlMessagePreview ctlMessage = ctlControl as ctlMessagePreview;

                    if (ctlMessage.ItemState == PreviewItemState.Collapsed)
                    {
                        NonExpanded += ctlMessage.Height;
                    }
                    else
                    {
                        foundExpanded = true;
                    }
                }
            }

            if (foundExpanded)
            {
                foreach (Control ctlControl in panelItems.Controls)
                {
                    bool IsExpanded = false;

                    if (ctlControl is ctlCallPreview3)
                    {
                        IsExpanded = (ctlControl as ctlCallPreview3).ItemState == PreviewItemState.Expanded;
                    }

                    if (ctlControl is ctlMessagePreview)
                    {
                        IsExpanded = (ctlControl as ctlMessagePreview).ItemState == PreviewItemState.Expanded;
                    }

                    if (IsExpanded)
                    {
                        // The dock is cleared while the form height and the control's width are
                        // set, then set back to Top.
                        ctlControl.Dock = DockStyle.None;

                        int CorrectHeight = ctlControl.Height + NonExpanded + 2;

                        // Lowers the form's MinimumSize to the computed height when that height is
                        // below it, so the Height assignment is not pushed back up. For example, a
                        // minimum of 100 and a computed 80 give a minimum and height of 80.
                        if (CorrectHeight <= MinimumSize.Height)
                        {
                            MinimumSize = new Size(MinimumSize.Width, ctlControl.Height + NonExpanded + 2);
                        }

                        Height = CorrectHeight;
                        ctlControl.Width = panelItems.Width;
                        ctlControl.Dock = DockStyle.Top;
                        break;
                    }
                    else
                    {
                        NonExpanded += ctlControl.Height;
                    }
                }
            }
            else
            {
                // When nothing is open, the last control in the panel's collection is opened with
                // DockFillType. The height is that control's height alone, or plus 24 per item
                // including itself; for example, three items with a 120-pixel control give 192.
                if (ItemCount() > 0)
                {
                    Control ctlControl = panelItems.Controls[panelItems.Controls.Count - 1];

                    if (ctlControl is ctlCallPreview3)
                    {
                        (ctlControl as ctlCallPreview3).ItemState = PreviewItemState.Expanded;
                        (ctlControl as ctlCallPreview3).BringToFront();
                        (ctlControl as ctlCallPreview3).Dock = DockFillType;
                    }

                    if (ctlControl is ctlMessagePreview)
                    {
                        (ctlControl as ctlMessagePreview).ItemState = PreviewItemState.Expanded;
                        (ctlControl as ctlMessagePreview).BringToFront();
                        (ctlControl as ctlMessagePreview).Dock = DockFillType;
                    }

                    if (ItemCount() == 1)
                    {
                        Height = ctlControl.Height;
                    }
                    else
                    {
                        Height = ctlControl.Height + (24 * ItemCount());
                    }
                }
            }
        }

        /// <summary>
        /// Re-posts itself to the UI thread when called from another thread, so Close always runs
        /// on the thread that owns the form.
        /// </summary>
        public void ForceClose()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Delegate_ForceClose(this.ForceClose));
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Saves a position code: screen index times 4 for a screen other than the primary one,
        /// plus 2 for the right half, plus 1 for the bottom half. Both halves are measured against
        /// the primary screen's working area. For example, the bottom-right of the screen at index
        /// 1 saves 7, and the top-left of the primary screen saves 0.
        /// </summary>
        private void frmPreview3_Move(object sender, EventArgs e)
        {
            if (!Moving) return;

            int Multiplier = 0;

            try
            {
                Screen oScreen = Screen.FromControl(this);

                if (oScreen.DeviceName != Screen.PrimaryScreen.DeviceName)
                {
                    for (int nLoop = 0; nLoop <= Screen.AllScreens.Length - 1; nLoop++)
                    {
                        if (oScreen.DeviceName == Screen.AllScreens[nLoop].DeviceName)
                        {
                            Multiplier += nLoop * 4;
                            break;
                        }
                    }
                }
            }
            catch (Exception) { }

            if ((Left + this.Width / 2 > Screen.PrimaryScreen.WorkingArea.Width / 2))
            {
                // Right side
                Multiplier += 2;
            }

            if ((Top + this.Height / 2 > Screen.PrimaryScreen.WorkingArea.Height / 2))
            {
                // Bottom Side
                Multiplier += 1;
            }            
                        
            My.Settings.Default["PreviewLoc"] = Multiplier;
            My.Settings.Default.Save();
        }

        /// <summary>
        /// Draws a one-pixel frame; Width - 1 and Height - 1 put the right and bottom edges on the
        /// last visible pixels. The panel sits at (1,1), one pixel smaller on each side, so the
        /// frame stays visible.
        /// </summary>
        private void frmPreview3_Paint(object sender, PaintEventArgs e)
        {
            if (_Activated)
            {
                using (Pen p = new Pen(StyleProvider.BorderColorFocused))
                {
                    e.Graphics.DrawRectangle(p, new Rectangle(0, 0, Width - 1, Height - 1));
                }
            }
            else
            {
                using (Pen p = new Pen(StyleProvider.BorderColorUnfocused))
                {
                    e.Graphics.DrawRectangle(p, new Rectangle(0, 0, Width - 1, Height - 1));
                }
            }
        }
        
        private  delegate void Delegate_ForceClose();
        private  delegate void Delegate_Initialize(Point pPosition, IDevice Device);

        /// <summary>
        /// A close by the user is cancelled and the form is only hidden, so the same instance can
        /// be shown again for later previews.
        /// </summary>
        private void frmPreview3_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                Hide();
                e.Cancel = true;
            }
        }

        private void frmPreview3_Deactivate(object sender, EventArgs e)
        {
            _Activated = false;
            Invalidate();
        }

        private void frmPreview3_Activated(object sender, EventArgs e)
        {
            _Activated = true;
            Invalidate();
        }

        private void InvalidateControls()
        {
        }

        private void frmPreview3_Resize(object sender, EventArgs e)
        {
            InvalidateControls();
        }

        private void frmPreview3_ResizeEnd(object sender, EventArgs e)
        {
            InvalidateControls();
        }

        /// <summary>
        /// Sees every message posted to the application's thread before it is dispatched. It raises
        /// MouseMove only for mouse-move messages while the watched form is the active form, and
        /// always returns false, so no message is consumed.
        /// </summary>
        public class MouseMoveFilter : IMessageFilter
        {
            [DllImport("user32.dll", EntryPoint = "IsChild")]
            public static extern bool IsChild(IntPtr hWndParent, IntPtr hWnd);

            public event EventHandler MouseMove;

            private int WM_MOUSEMOVE = 0x0200;
            private Form form;

            public MouseMoveFilter(Form f)
            {
                form = f;
            }

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg == WM_MOUSEMOVE)
                {
                    // Mouse was moved
                    try
                    {
                        // Errors while checking the active form are swallowed, so the filter never
                        // throws into the message loop.
                        if (Form.ActiveForm != null && Form.ActiveForm.Equals(form))
                        {
                            this.OnMouseMouse();
                        }
                    }
                    catch { }
                }

                return false;
            }

            protected void OnMouseMouse()
            {
                if (MouseMove != null)
                {
                    MouseMove(form, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Each tick returns early while the cursor is over the form. The form hides only when
        /// exactly one item remains and it is a call reporting CallConnected; in any other case it
        /// stays up and the check repeats on the next tick.
        /// </summary>
        private void FadeTimer_Tick(System.Object sender, EventArgs e)
        {
            bool bHide = false;

            if (ClientRectangle.Contains(PointToClient(System.Windows.Forms.Control.MousePosition)))
            {
                return;
            }

            if (ItemCount() == 1)
            {
                if (panelItems.Controls[0] is ctlCallPreview3 && (panelItems.Controls[0] as ctlCallPreview3).CallConnected)
                {
                    bHide = true;
                }
            }

            if (bHide)
            {
                Hide();
                // Restarts the countdown after hiding, so the timer stays armed for the next time
                // the form is shown.
                ResetTimer();
            }
        }

        /// <summary>
        /// Hides the window as well as removing it from WindowManager and detaching the mouse
        /// filter. Because it is declared new and private, only calls made inside this class reach
        /// it.
        /// </summary>
        private new void Hide()
        {
            WindowManager.RemoveWindow(this);
            base.Hide();
            Application.RemoveMessageFilter(mf);
        }

        /// <summary>
        /// TopMost is set again each time the form is shown, and the mouse filter is added after
        /// the base handler runs.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            TopMost = true;
            base.OnShown(e);
            Application.AddMessageFilter(mf);
        }

        /// <summary>
        /// A delay of 0 disables the timer. Any other delay stops and restarts it, so the countdown
        /// begins again from zero; for example, a delay of 5 becomes an interval of 5000 ms.
        /// </summary>
        public void ResetTimer()
        {
            if (oTrayMenu != null && oTrayMenu.PreviewHideDelay == 0)
            {
                FadeTimer.Enabled = false;
            }
            else
            {
                FadeTimer.Enabled = false;

                if (oTrayMenu != null) FadeTimer.Interval = oTrayMenu.PreviewHideDelay * 1000;
                FadeTimer.Enabled = true;
            }
        }

        /// <summary>
        /// The tooltip and the timer were created with the components container, so disposing it
        /// here disposes both.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel is anchored on all sides at (1,1) with size 352x98 inside a 354x100 client
        /// area, leaving the one-pixel painted frame. The timer is enabled with a 10-second
        /// interval from construction.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelItems = new System.Windows.Forms.Panel();
            this.FadeTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // panelItems
            // 
            this.panelItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.panelItems.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelItems.BackColor = System.Drawing.Color.White;
            this.panelItems.Location = new System.Drawing.Point(1, 1);
            this.panelItems.Name = "panelItems";
            this.panelItems.Size = new System.Drawing.Size(352, 98);
            this.panelItems.TabIndex = 0;
            // 
            // FadeTimer
            // 
            this.FadeTimer.Enabled = true;
            this.FadeTimer.Interval = 10000;
            this.FadeTimer.Tick += new System.EventHandler(this.FadeTimer_Tick);
            // 
            // frmPreview3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.ClientSize = new System.Drawing.Size(354, 100);
            this.ControlBox = false;
            this.Controls.Add(this.panelItems);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimumSize = new System.Drawing.Size(200, 100);
            this.Name = "frmPreview3";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Activated += new System.EventHandler(this.frmPreview3_Activated);
            this.Deactivate += new System.EventHandler(this.frmPreview3_Deactivate);
            this.ResizeEnd += new System.EventHandler(this.frmPreview3_ResizeEnd);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmPreview3_Paint);
            this.Move += new System.EventHandler(this.frmPreview3_Move);
            this.Resize += new System.EventHandler(this.frmPreview3_Resize);
            this.ResumeLayout(false);
        }
    }
}
