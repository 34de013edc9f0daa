/*
 * Collapsible section with a caption, a one-pixel header line and a toggle image, hosting one
 * configuration control. SetConfigControl places that control, sizes the panel to it and pushes
 * the config into it by reflection; Initialize shows the gap and toggle and sets the starting
 * state. Toggle clicks, Expand and Collapse all end in ResizeHeight, which raises ExpandCollapse
 * so a container can relayout its sections.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using UCClient;

namespace UCClientUI
{
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design")]
    [DesignerGenerated]
    public class ctlConfigPanel : UserControl
    {
        /// <summary>
        /// Raised after every height change made by ResizeHeight.
        /// </summary>
        public delegate void ExpandCollapseEventHandler();

        public event ExpandCollapseEventHandler ExpandCollapse;

        public bool Expanded = true;

        internal Label HLabel;

        internal Label Label;

        internal Panel Panel1;

        internal Label lblGap;

        internal Label Pic;

        public ctlConfigPanel()
        {
            Resize += ctl_Resize;
            InitializeComponent();
            Pic.Click += lblPic_Click;
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            HLabel = new Label();
            Label = new Label();
            Panel1 = new Panel();
            lblGap = new Label();
            Pic = new Label();
            SuspendLayout();
            HLabel.BackColor = Color.Silver;
            HLabel.Dock = DockStyle.Top;
            HLabel.Font = new Font("Segoe UI", 9f);
            HLabel.Location = new Point(0, 0);
            HLabel.Name = "HLabel";
            HLabel.Size = new Size(546, 1);
            HLabel.TabIndex = 55;
            Label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Label.Font = new Font("Segoe UI", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Label.Location = new Point(5, 5);
            Label.Name = "Label";
            Label.Size = new Size(515, 20);
            Label.TabIndex = 56;
            Panel1.Location = new Point(0, 0);
            Panel1.Name = "Panel1";
            Panel1.Size = new Size(200, 100);
            Panel1.TabIndex = 0;
            lblGap.Dock = DockStyle.Top;
            lblGap.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblGap.Location = new Point(0, 1);
            lblGap.Name = "lblGap";
            lblGap.Size = new Size(546, 30);
            lblGap.TabIndex = 57;
            lblGap.Visible = false;
            Pic.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Pic.Font = new Font("Segoe UI", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Pic.Location = new Point(549, 6);
            Pic.Name = "Pic";
            Pic.Size = new Size(20, 20);
            Pic.TabIndex = 58;
            Pic.Visible = false;
            BackColor = Color.Transparent;
            Controls.Add(Pic);
            Controls.Add(Label);
            Controls.Add(lblGap);
            Controls.Add(HLabel);
            Font = new Font("Segoe UI", 9f);
            Name = "ctlConfigPanel";
            Size = new Size(546, 121);
            ResumeLayout(false);
        }

        /// <summary>
        /// The hosted control must have a public instance method named SetValues (matched ignoring
        /// case) taking one argument, or InvokeMember throws; the panel height becomes the
        /// control's height plus 54, so a 200-pixel control gives 254.
        /// </summary>
        public void SetConfigControl(string sSection, Control ctl, dbPacket xConfig)
        {
            Label.Text = sSection;
            ctl.Parent = this;
            ctl.Location = new Point(7, 38);
            Visible = true;
            ctl.Visible = true;
            ctl.Width = Width - 19;
            Size = new Size(Width, ctl.Height + 54);
            Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ctl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Visible = true;
            ctl.Visible = true;
            // Resizes of the hosted control also reposition the toggle.
            ctl.Resize += ctl_Resize;
            UCClientUi.gTranslate.TranslateComponent(ctl);
            ctl.GetType().InvokeMember("SetValues", BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, ctl, new object[1] {
                xConfig
            });
        }

        private void ctl_Resize(object sender, EventArgs e)
        {
            // The toggle sits 4 pixels from the left in right-to-left layout, otherwise 24 pixels
            // from the right edge, its 20-pixel width plus a 4-pixel margin.
            if (Convert.ToBoolean(RightToLeft))
            {
                Pic.Left = 4;
            }
            else
            {
                Pic.Left = Width - 24;
            }
        }

        public void Initialize(string sCaption)
        {
            Initialize(sCaption, bExpanded: true);
        }

        public void Initialize(string sCaption, bool bExpanded)
        {
            lblGap.Visible = true;
            lblGap.SendToBack();
            HLabel.SendToBack();
            Label.Text = UCClientUi.QT(sCaption);
            Pic.Visible = true;
            Pic.Image = (bExpanded ? Properties.Resources.PanelClose : Properties.Resources.PanelOpen);
            Expanded = bExpanded;
            // Re-assigning the property runs the overridden setter, reapplying the right-to-left
            // placement of label and toggle.
            RightToLeft = RightToLeft;
            ResizeHeight();
        }

        /// <summary>
        /// Collapsed height is 30, enough for the caption row; expanded height is the lowest bottom
        /// of any child, visible or not, plus 10, so a control ending at 254 gives 264.
        /// </summary>
        public void ResizeHeight()
        {
            int num = 0;
            if (!Expanded)
            {
                Height = 30;
            }
            else
            {
                foreach (Control control in Controls)
                {
                    if (control.Bottom > num)
                    {
                        num = control.Bottom;
                    }
                }
                Height = num + 10;
            }
            if (ExpandCollapse != null)
            {
                ExpandCollapse();
            }
        }

        private void lblPic_Click(object sender, EventArgs e)
        {
            Expanded = !Expanded;
            if (Expanded)
            {
                Pic.Image = Properties.Resources.PanelClose;
            }
            else
            {
                Pic.Image = Properties.Resources.PanelOpen;
            }
            ResizeHeight();
        }

        public void Expand()
        {
            Expanded = true;
            Pic.Image = Properties.Resources.PanelClose;
            ResizeHeight();
        }

        public void Collapse()
        {
            Expanded = false;
            Pic.Image = Properties.Resources.PanelOpen;
            ResizeHeight();
        }

        public override RightToLeft RightToLeft
        {
            get
            {
                return base.RightToLeft;
            }
            set
            {
                // Label and toggle are only moved when switching to Yes; other values leave their
                // positions unchanged.
                if (value == RightToLeft.Yes)
                {
                    Label.Left = Width - Label.Width - 5;
                    Label.RightToLeft = value;
                    Pic.Left = 4;
                }
                base.RightToLeft = value;
            }
        }
    }
}
