/*
 * Draws a compact volume control for a speaker or a microphone out of picture boxes. Collapsed, a
 * single icon shows a mute, low or high level. Expanded, a white track with a draggable ball sets
 * the level. The level is stored as a pixel width m_Value from 0 to Range and converted to and
 * from a percent at the public members. Every change ends in RedrawLeft, which lays out the images
 * and raises VolumeChanged or ExpandedChanged only when the value differs from the one last
 * reported. Timer5 collapses the expanded slider once it has been idle for a while.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Linq;

namespace UCClientUI
{
    [DesignerGenerated()]
    public class ctlVolume : UserControl
    {
        /// <summary>
        /// Width of the slider track in pixels; m_Value runs from 0 to this value, and percents are
        /// scaled by it.
        /// </summary>
        private const int Range = 65;

        /// <summary>
        /// Pixels of track to the left of the zero point; the white bar is m_Value plus this width.
        /// </summary>
        private const int Offset = 12;
        /// <summary>
        /// Either SPK or MIC, and selects which icon set RedrawLeft uses.
        /// </summary>
        private string m_Mode = "SPK";

        public delegate void VolumeChangedEventHandler(string sMode, int iNewVolume);

        public event VolumeChangedEventHandler VolumeChanged;

        public delegate void ExpandedChangedEventHandler(bool bExpanded);

        public event ExpandedChangedEventHandler ExpandedChanged;

        private bool m_Expanded = false;
        private bool m_Dragging;
        /// <summary>
        /// The last m_Value reported through VolumeChanged. It starts at 0, so the first redraw at
        /// the default value 50 raises the event with 50*100/65 = 76.
        /// </summary>
        private int m_NotifiedValue;
        /// <summary>
        /// The last state reported through ExpandedChanged; it starts false.
        /// </summary>
        private bool m_LastExpanded;

        private System.ComponentModel.IContainer components;
        internal PictureBox VolumeBall;
        internal PictureBox VolumeWhite;
        internal PictureBox VolumeRight;
        internal PictureBox VolumeLeft;
        internal Timer Timer5;

        public void Initialize(string sMode, int iPerc)
        {
            // The math is integer: 50 percent gives 50*65/100 = 32 pixels, which Volume reads back
            // as 32*100/65 = 49.
            m_Value = Common.ConvertToInt32(iPerc * Range / 100);
            // A mode whose first three letters are MIC, in any case, selects MIC; any other mode
            // leaves m_Mode unchanged.
            if (Strings.UCase(Strings.Mid(sMode, 1, 3)) == "MIC")
            {
                m_Mode = "MIC";
            }
            RedrawLeft();
        }

        private void Button_MouseHover(object sender, EventArgs e)
        {
            VolumeRight.Image = UCClientUI.Properties.Resources.VolumeRightHover;
        }

        private void VolumeRight_MouseLeave(object sender, EventArgs e)
        {
            VolumeRight.Image = UCClientUI.Properties.Resources.VolumeRight;
        }

        private void VolumeLeft_MouseHover(object sender, EventArgs e)
        {
            if (m_Expanded)
                return;
            // No hover icon is swapped in while expanded, because the icon then shows the black
            // track.
            VolumeLeft.Image = (Image)((m_Mode == "MIC") ? UCClientUI.Properties.Resources.VolumeMicHover : UCClientUI.Properties.Resources.VolumeSpkHover);
        }

        private void VolumeLeft_MouseLeave(object sender, EventArgs e)
        {
            RedrawLeft();
        }

        private void VolumeRight_Click(object sender, EventArgs e)
        {
            m_Expanded = !m_Expanded;
            RedrawLeft();
        }

        private void VolumeLeft_Click(object sender, EventArgs e)
        {
            // When expanded, a click on the icon counts as a click on the track at the cursor.
            // When collapsed, it toggles mute, saving the level in m_LastValue and restoring it on
            // the next click.
            if (m_Expanded)
            {
                VolumeWhite_Click(VolumeLeft, null);
            }
            else if (m_Value == 0)
            {
                m_Value = m_LastValue;
            }
            else
            {
                m_LastValue = m_Value;
                m_Value = 0;
            }
            RedrawLeft();
        }

        private void Volume_Load(object sender, EventArgs e)
        {
            // Reparents the track and the ball into the icon box, so their positions are relative
            // to it and they draw on top of it, with the ball topmost.
            VolumeWhite.Parent = VolumeLeft;
            VolumeBall.Parent = VolumeLeft;
            VolumeBall.BringToFront();
            RedrawLeft();
        }

        public void RedrawLeft()
        {
            if (m_Expanded)
            {
                VolumeLeft.Image = UCClientUI.Properties.Resources.VolumeBlack;
                VolumeLeft.Left = 0;
                VolumeWhite.Visible = true;
                VolumeBall.Visible = true;
                // With VolumeLeft at x 0, the white bar ends at m_Value + Offset and the ball is
                // centred on that end. For m_Value 32 and a 14-pixel ball, the width is 44 and the
                // ball's left is 44 - 7 = 37.
                VolumeWhite.Width = m_Value + Offset;
                VolumeBall.Left = Common.ConvertToInt32(VolumeWhite.Width - VolumeBall.Width / 2);
                // Toggling Enabled restarts Timer5's 5000 ms countdown, so the slider stays open
                // five seconds after each change.
                Timer5.Enabled = false;
                Timer5.Enabled = true;
            }
            else
            {
                VolumeWhite.Visible = false;
                VolumeBall.Visible = false;
                if (m_Mode == "MIC")
                {
                    // Icon thresholds: 0 is off, 1 to 32 is low, and 33 to 65 is high.
                    if (m_Value == 0)
                    {
                        VolumeLeft.Image = UCClientUI.Properties.Resources.VolumeMicOff;
                    }
                    else if (m_Value <= 32)
                    {
                        VolumeLeft.Image = UCClientUI.Properties.Resources.VolumeMicLow;
                    }
                    else
                    {
                        VolumeLeft.Image = UCClientUI.Properties.Resources.VolumeMicHigh;
                    }
                }
                else if (m_Value == 0)
                {
                    VolumeLeft.Image = UCClientUI.Properties.Resources.VolumeSpkOff;
                }
                else if (m_Value <= 32)
                {
                    VolumeLeft.Image = UCClientUI.Properties.Resources.VolumeSpkLow;
                }
                else
                {
                    VolumeLeft.Image = UCClientUI.Properties.Resources.VolumeSpkHigh;
                }
                // Shifts the icon right by Range; a 20-pixel icon then ends at x 85, where
                // VolumeRight starts.
                VolumeLeft.Left = Range;
            }
            if (m_Value != m_NotifiedValue)
            {
                m_NotifiedValue = m_Value;
                if (VolumeChanged != null)
                {
                    // Reports the level as a percent: 65 pixels gives 100 and 32 gives 49.
                    VolumeChanged(m_Mode, Common.ConvertToInt32(m_Value * 100 / Range));
                }
            }

            if (m_Expanded != m_LastExpanded)
            {
                m_LastExpanded = m_Expanded;
                if (ExpandedChanged != null)
                {
                    ExpandedChanged(m_Expanded);
                }
            }
        }

        private void VolumeBall_MouseCaptureChanged(object sender, EventArgs e)
        {
            // Losing mouse capture ends the drag the same way a button release does.
            VolumeBall_MouseUp(null, null);
        }

        private void VolumeBall_MouseDown(object sender, MouseEventArgs e)
        {
            // Stores the cursor's screen X minus the value, so later moves add the cursor's
            // travel. At value 20 and X 500, m_LastX is 480, and moving to 530 gives 50.
            m_LastX = Cursor.Position.X - m_Value;
            m_Dragging = true;
            // Capture keeps move events coming while the cursor is off the ball.
            VolumeBall.Capture = true;
        }

        private void VolumeBall_MouseMove(object sender, MouseEventArgs e)
        {
            if (!m_Dragging)
                return;
            // Guards against re-entry while an earlier move is still redrawing or running
            // VolumeChanged handlers.
            if (bInRout)
                return;
            bInRout = true;
            Timer5.Enabled = false;
            Timer5.Enabled = true;
            m_Value = Cursor.Position.X - m_LastX;
            // Clamps the value to the track, so moving far right gives 65 and far left gives 0.
            m_Value = Math.Max(Math.Min(m_Value, Range), 0);
            RedrawLeft();
            bInRout = false;
        }

        private void VolumeBall_MouseUp(object sender, MouseEventArgs e)
        {
            m_Dragging = false;
            VolumeBall.Capture = false;
        }

        private void Timer5_Tick(object sender, EventArgs e)
        {
            // Does not collapse during a drag; the timer stays enabled, so a later tick collapses
            // the slider once the drag has ended.
            if (m_Dragging)
                return;
            m_Expanded = false;
            RedrawLeft();
            Timer5.Enabled = false;
        }

        public void DealError(string sText)
        {
            // Shows the text in a modal message box with only an OK button.
            Interaction.MsgBox(sText, MsgBoxStyle.OkOnly, null);
        }

        private void VolumeWhite_Click(object sender, EventArgs e)
        {
            Timer5.Enabled = false;
            Timer5.Enabled = true;
            // The control's client X minus Offset becomes the value. Because VolumeLeft sits at x
            // 0 when expanded, the bar's end lands under the cursor; for example, X 40 gives 28.
            m_Value = (int)PointToClient(Cursor.Position).X - Offset;
            m_Value = Math.Max(Math.Min(m_Value, Range), 0);
            RedrawLeft();
        }

        /// <summary>
        /// Current level in track pixels, from 0 to Range.
        /// </summary>
        private int m_Value = 50;
        /// <summary>
        /// Level restored when the icon click unmutes.
        /// </summary>
        private int m_LastValue = 50;
        /// <summary>
        /// Screen X that corresponds to value 0 during a drag.
        /// </summary>
        private int m_LastX = -1;

        public int Volume
        {
            get
            {
                return Common.ConvertToInt32(m_Value * 100 / Range);
            }

            set
            {
                // Converts the percent to pixels with integer truncation, then redraws, which may
                // raise VolumeChanged.
                m_Value = Common.ConvertToInt32(value * Range / 100);
                RedrawLeft();
            }
        }

        public bool Expanded
        {
            get
            {
                return m_Expanded;
            }

            set
            {
                // Redraws at once, so setting true also restarts the collapse timer.
                m_Expanded = value;
                RedrawLeft();
            }
        }
        public ctlVolume() : base()
        {
            // The child-control handlers are attached after InitializeComponent, because the
            // picture boxes and the timer exist only once it has run.
            Load += Volume_Load;
            InitializeComponent();
            VolumeBall.MouseCaptureChanged += VolumeBall_MouseCaptureChanged;
            VolumeBall.MouseDown += VolumeBall_MouseDown;
            VolumeBall.MouseMove += VolumeBall_MouseMove;
            VolumeBall.MouseUp += VolumeBall_MouseUp;
            VolumeWhite.Click += VolumeWhite_Click;
            VolumeRight.MouseHover += Button_MouseHover;
            VolumeRight.MouseLeave += VolumeRight_MouseLeave;
            VolumeRight.Click += VolumeRight_Click;
            VolumeLeft.MouseHover += VolumeLeft_MouseHover;
            VolumeLeft.MouseLeave += VolumeLeft_MouseLeave;
            VolumeLeft.Click += VolumeLeft_Click;
            Timer5.Tick += Timer5_Tick;
        }

        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Re-entry flag for VolumeBall_MouseMove.
        /// </summary>
        private Boolean bInRout;
        /// <summary>
        /// Builds the four picture boxes and Timer5, which has a 5000 ms interval, and adds them to
        /// the control.
        /// </summary>
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            VolumeBall = new PictureBox();
            VolumeWhite = new PictureBox();
            VolumeRight = new PictureBox();
            VolumeLeft = new PictureBox();
            Timer5 = new Timer(components);
            ((System.ComponentModel.ISupportInitialize)VolumeBall).BeginInit();
            ((System.ComponentModel.ISupportInitialize)VolumeWhite).BeginInit();
            ((System.ComponentModel.ISupportInitialize)VolumeRight).BeginInit();
            ((System.ComponentModel.ISupportInitialize)VolumeLeft).BeginInit();
            SuspendLayout();
            VolumeBall.BackColor = Color.Transparent;
            VolumeBall.Image = UCClientUI.Properties.Resources.VolumeSlider;
            VolumeBall.Location = new Point(49, 2);
            VolumeBall.Name = "VolumeBall";
            VolumeBall.Size = new Size(14, 14);
            VolumeBall.SizeMode = PictureBoxSizeMode.AutoSize;
            VolumeBall.TabIndex = 31;
            VolumeBall.TabStop = false;
            VolumeWhite.Image = UCClientUI.Properties.Resources.VolumeWhite;
            VolumeWhite.Location = new Point(0, 0);
            VolumeWhite.Name = "VolumeWhite";
            VolumeWhite.Size = new Size(85, 21);
            VolumeWhite.TabIndex = 30;
            VolumeWhite.TabStop = false;
            VolumeWhite.Visible = false;
            VolumeRight.Image = UCClientUI.Properties.Resources.VolumeRight;
            VolumeRight.Location = new Point(85, 0);
            VolumeRight.Name = "VolumeRight";
            VolumeRight.Size = new Size(14, 18);
            VolumeRight.SizeMode = PictureBoxSizeMode.AutoSize;
            VolumeRight.TabIndex = 28;
            VolumeRight.TabStop = false;
            VolumeLeft.Image = UCClientUI.Properties.Resources.VolumeSpkLow;
            VolumeLeft.Location = new Point(62, 0);
            VolumeLeft.Name = "VolumeLeft";
            VolumeLeft.Size = new Size(20, 18);
            VolumeLeft.SizeMode = PictureBoxSizeMode.AutoSize;
            VolumeLeft.TabIndex = 29;
            VolumeLeft.TabStop = false;
            Timer5.Interval = 5000;
            AutoScaleDimensions = new SizeF(7.0f, 15.0f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(VolumeBall);
            Controls.Add(VolumeWhite);
            Controls.Add(VolumeRight);
            Controls.Add(VolumeLeft);
            Font = new Font("Segoe UI", 9.0f);
            Name = "ctlVolume";
            Size = new Size(100, 18);
            ((System.ComponentModel.ISupportInitialize)VolumeBall).EndInit();
            ((System.ComponentModel.ISupportInitialize)VolumeWhite).EndInit();
            ((System.ComponentModel.ISupportInitialize)VolumeRight).EndInit();
            ((System.ComponentModel.ISupportInitialize)VolumeLeft).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
