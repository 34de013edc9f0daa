/*
 * A WinForms row control that shows one contact's status image, number link and name, and sits in
 * a DataGridView whose Tag may hold the telephony device. A click selects the row by writing "1"
 * into cell 23 of its grid row and "0" into every other row. Link clicks, double-clicks on child
 * controls and certain window messages place a call through Dial. Dial uses the grid's device when
 * there is one, else the global device. RowIndex should be set after UCGridRef, because its setter
 * reads the grid to pick the background colour.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using UCClient;
using UCClient.Interfaces;

namespace UCClientUI
{
    public class PresenceChildUserControlEdit : UserControl
    {
        /// <summary>
        /// Host grid for this row: its Tag supplies the device, and cell 23 of Rows[_RowIndex]
        /// holds the selection flag.
        /// </summary>
        public DataGridView UCGridRef = null;
        public static bool WidePresence = false;
        private string _Shortname;
        private string _State;
        private bool _DND;
        private int _RowIndex;
        private string _UserState;
        private bool _FlashOn;
        private string _Forward = "";
        private IContainer components;
        private PictureBox pictureBoxContact;
        private Label lblName;
        private LinkLabel lblNumber;
        private ToolTip toolTip1;

        /// <summary>
        /// Casts the grid's Tag to the device, or gives null when there is no grid. If the cast
        /// throws, the error goes to Common.DealError and null comes back, so callers fall back to
        /// UCClientUi.gDevice.
        /// </summary>
        private IDeviceTelephony m_Device
        {
            get
            {
                try
                {
                    if ((UCGridRef != null))
                        return ((IDeviceTelephony)(UCGridRef.Tag));
                    else
                        return null;
                }
                catch (Exception ex)
                {
                    Common.DealError(ex.Message + "  @  PresenceUserControlEdit.m_Device");
                    return null;
                }
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // Adds the WS_EX_COMPOSITED extended style so the control and its children paint
                // together, which works with DoubleBuffered to cut flicker.
                createParams.ExStyle = createParams.ExStyle | 0x02000000;
                return createParams;
            }
        }

        public PresenceChildUserControlEdit()
        {
            InitializeComponent();
            DoubleBuffered = true;
            lblName.Font = StyleProvider.PresenceChildFont;
            lblNumber.Font = StyleProvider.PresenceChildFont;
            // Wires click and double-click on children up to three levels deep, so a click on the
            // label or picture acts like a click on the row itself.
            foreach (Control ctrl1 in Controls)
            {
                ctrl1.MouseClick += new MouseEventHandler(this.PresenceUserControlEdit_MouseClick);
                ctrl1.MouseDoubleClick += new MouseEventHandler(this.PresenceUserControlEdit_MouseDoubleClick);
                foreach (Control ctrl2 in ctrl1.Controls)
                {
                    ctrl2.MouseClick += new MouseEventHandler(this.PresenceUserControlEdit_MouseClick);
                    ctrl2.MouseDoubleClick += new MouseEventHandler(this.PresenceUserControlEdit_MouseDoubleClick);
                    foreach (Control ctrl3 in ctrl2.Controls)
                    {
                        ctrl3.MouseClick += new MouseEventHandler(this.PresenceUserControlEdit_MouseClick);
                        ctrl3.MouseDoubleClick += new MouseEventHandler(this.PresenceUserControlEdit_MouseDoubleClick);
                    }
                }
            }
        }

        public void UpdateRingHeld(bool Flash)
        {
        }

        protected override void WndProc(ref Message m)
        {
            int SingleClick = 515;
            // Dial runs when message 528 carries WParam 515, when message 515 arrives, or when any
            // other message has WParam 515. base.WndProc always runs afterwards, so normal
            // handling goes on.
            if (m.Msg == 528)
            {
                if (m.WParam.ToInt32() == SingleClick)
                    Dial();
            }
            else if (m.Msg == 515)
                Dial();
            else if (m.WParam.ToInt32() == SingleClick)
                Dial();
            base.WndProc(ref m);
        }

        public string ContactName
        {
            get { return lblName.Text; } set { lblName.Text = value; }
        }

        public string Shortname
        {
            get { return _Shortname; } set { _Shortname = value; }
        }

        public string State
        {
            get { return _State; } set { _State = value; }
        }

        public bool DND
        {
            get { return _DND; } set { _DND = value; }
        }

        public string Forward
        {
            get { return _Forward; } set { _Forward = value; }
        }

        public int RowIndex
        {
            get { return _RowIndex; }
            set
            {
                // Sets the index before recolouring, because SetBackGroundColour reads _RowIndex.
                _RowIndex = value;
                SetBackGroundColour();
            }
        }

        private void SetBackGroundColour()
        {
            // Shows the selected colour only when the grid exists, the index is not -1 and is
            // below the row count, and cell 23 holds "1". For example, RowIndex 5 in a 3-row grid
            // gives WhiteSmoke.
            if ((UCGridRef != null) && (_RowIndex != -1) && (UCGridRef.Rows.Count > _RowIndex) && (UCGridRef.Rows[_RowIndex].Cells[0] != null) && (UCGridRef.Rows[_RowIndex].Cells[23].Value != null) && (UCGridRef.Rows[_RowIndex].Cells[23].Value.ToString() == "1"))
                BackColor = StyleProvider.RowSelectedColour;
            else
                BackColor = Color.WhiteSmoke;
        }

        public string ContactNumber
        {
            get { return lblNumber.Text; }
            set
            {
                if (value != null)
                {
                    // Only the first line of a multi-line value is shown. On Windows, "101\r\n102"
                    // displays "101". A null value leaves the text as it was.
                    string[] arrNumber = value.Split((string[])(new string[] { Environment.NewLine }), StringSplitOptions.None);
                    if (arrNumber.Length > 1)
                    {
                        lblNumber.Text = arrNumber[0];
                    }
                    else
                    {
                        lblNumber.Text = value;
                    }
                }

                // Runs even for null, moving the name two pixels right of the auto-sized number
                // label so the two never overlap.
                lblName.Left = lblNumber.Right + 2;
            }
        }

        public string UserState
        {
            get { return _UserState; } set { _UserState = value; }
        }

        public bool FlashOn
        {
            get { return _FlashOn; } set { _FlashOn = value; }
        }

        public Image StateImage
        {
            set
            {
                pictureBoxContact.Image = value;
            }
        }

        private void lblNumber_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Dial();
            }
        }

        /// <summary>
        /// Prefers the grid's device, then the global device, and returns "UNKNOWN" when neither
        /// exists.
        /// </summary>
        private string GetLocalState()
        {
            if (m_Device == null)
            {
                if (UCClientUi.gDevice != null)
                    return UCClientUi.gDevice.State;
                else
                    return "UNKNOWN";
            }
            else if (m_Device != null)
            {
                return m_Device.State;
            }
            else
            {
                return "UNKNOWN";
            }
        }

        /// <summary>
        /// Calls lblNumber.Text. When the chosen device reports "OFFHOOK" it sets up a transfer
        /// with "*" instead of making a new call. Afterwards it resets gTrayMenu3's view. Without a
        /// grid device, UCClientUi.gDevice must be set.
        /// </summary>
        private void Dial()
        {
            if (m_Device == null)
            {
                if (UCClientUi.gDevice.State == "OFFHOOK")
                    ((IDeviceTelephony)UCClientUi.gDevice).SetupTransfer("*", lblNumber.Text);
                else
                    ((IDeviceTelephony)UCClientUi.gDevice).MakeCall(lblNumber.Text, "");
            }
            else
            {
                if (m_Device.State == "OFFHOOK")
                    m_Device.SetupTransfer("*", lblNumber.Text);
                else
                    m_Device.MakeCall(lblNumber.Text, "");
            }
            UCClientUi.gTrayMenu3.ResetView();
        }

        /// <summary>
        /// Same device fallback as Dial, but always transfers blind with "*" to the shown number.
        /// </summary>
        private void BlindTransfer()
        {
            if (m_Device == null)
            {
                ((IDeviceTelephony)UCClientUi.gDevice).TransferBlind("*", lblNumber.Text);
            }
            else
            {
                m_Device.TransferBlind("*", lblNumber.Text);
            }
        }

        private bool InTrayMenuSearchResults
        {
            // Tells which host grid this is only by the grid's Name.
            get { return ((UCGridRef != null) && (UCGridRef.Name == "grdSearchResults")); }
        }

        private bool InSelectPeers
        {
            get { return ((UCGridRef != null) && (UCGridRef.Name == "grdPeerResults")); }
        }

        private void PresenceUserControlEdit_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel separator on the last pixel row, spanning the full width.
            e.Graphics.DrawLine(new Pen(StyleProvider.RowBottomBorderColor, 1), new Point(0, ClientRectangle.Height - 1),
            new Point(ClientRectangle.Width, ClientRectangle.Height - 1));
        }

        private bool ValidRow()
        {
            // Needs UCGridRef to be non-null, because only the index is checked.
            return ((_RowIndex != -1) && _RowIndex < UCGridRef.Rows.Count);
        }

        private void pbCall_Click(object sender, EventArgs e)
        {
            Dial();
        }

        private void PresenceUserControlEdit_MouseClick(object sender, MouseEventArgs e)
        {
            // With RowIndex -1 the click does nothing. Otherwise UCGridRef must be set.
            if ((_RowIndex != -1))
            {
                BackColor = StyleProvider.RowSelectedColour;
                for (int Row = 0; Row <= UCGridRef.Rows.Count - 1; Row++)
                {
                    // Clears the flag on every other selected row and invalidates it so it
                    // repaints unselected. For example, if row 2 held "1" and row 1 is clicked,
                    // row 2 becomes "0" and row 1 becomes "1".
                    if ((Row != _RowIndex) && (UCGridRef.Rows[Row].Cells[23].Value != null) && (UCGridRef.Rows[Row].Cells[23].Value.ToString() == "1"))
                    {
                        UCGridRef.Rows[Row].Cells[23].Value = "0";
                        UCGridRef.InvalidateRow(Row);
                    }
                }
                UCGridRef.Rows[_RowIndex].Cells[23].Value = "1";
            }
        }

        private void PresenceUserControlEdit_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only double-clicks raised by child controls dial here. The control's own
            // double-clicks are left to WndProc.
            if (sender != this)
                Dial();
        }

        private void ShowAction(dbPacket xRow)
        {
            string DeviceId = Convert.ToString(xRow.get_Value("DeviceId", null));
            string Id = Convert.ToString(xRow.get_Value("Id", null));
            // An empty Id returns quietly. A missing DeviceId, or a device that can't be found,
            // shows a message instead.
            if (Strings.Len(Id) == 0)
                return;
            if (Strings.Len(DeviceId) == 0)
            {
                Interaction.MsgBox(UCClientUi.QT("Could not show contact"));
                return;
            }
            var xDevice = (IDeviceContacts)AccountManagementGlobal.GetDevice(DeviceId);
            if ((xDevice == null))
            {
                Interaction.MsgBox(UCClientUi.QT("Could not show contact"));
                return;
            }
            // Hands the whole packet to the contacts device so it can show the contact.
            xDevice.DoAction("ShowContact", Id, xRow);
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing && components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the picture at x 15, the number at 46 and the name at 135. The ContactNumber
        /// setter later moves the name, and the default size is 420 by 26.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            lblNumber = new LinkLabel();
            lblName = new Label();
            toolTip1 = new ToolTip(components);
            pictureBoxContact = new PictureBox();
            ((ISupportInitialize)pictureBoxContact).BeginInit();
            SuspendLayout();
            lblNumber.ActiveLinkColor = Color.FromArgb(52, 48, 115);
            lblNumber.AutoEllipsis = true;
            lblNumber.AutoSize = true;
            lblNumber.BackColor = Color.Transparent;
            lblNumber.Font = new Font("Segoe UI", 10f);
            lblNumber.ForeColor = Color.FromArgb(52, 48, 115);
            lblNumber.LinkBehavior = LinkBehavior.HoverUnderline;
            lblNumber.LinkColor = Color.FromArgb(52, 48, 115);
            lblNumber.Location = new Point(46, 2);
            lblNumber.Margin = new Padding(0, 0, 3, 0);
            lblNumber.Name = "lblNumber";
            lblNumber.Size = new Size(73, 19);
            lblNumber.TabIndex = 9;
            lblNumber.TabStop = true;
            lblNumber.Text = "lblNumber";
            lblNumber.LinkClicked += new LinkLabelLinkClickedEventHandler(lblNumber_LinkClicked);
            lblName.AutoEllipsis = true;
            lblName.BackColor = Color.Transparent;
            lblName.Font = new Font("Segoe UI", 10f);
            lblName.ForeColor = Color.Black;
            lblName.Location = new Point(135, 2);
            lblName.Margin = new Padding(0, 0, 3, 0);
            lblName.Name = "lblName";
            lblName.Size = new Size(282, 23);
            lblName.TabIndex = 10;
            lblName.TabStop = true;
            lblName.Text = "lblName";
            pictureBoxContact.Location = new Point(15, 2);
            pictureBoxContact.Name = "pictureBoxContact";
            pictureBoxContact.Size = new Size(30, 23);
            pictureBoxContact.TabIndex = 0;
            pictureBoxContact.TabStop = false;
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.WhiteSmoke;
            Controls.Add(lblName);
            Controls.Add(lblNumber);
            Controls.Add(pictureBoxContact);
            DoubleBuffered = true;
            Font = new Font("Segoe UI", 9f);
            MinimumSize = new Size(243, 0);
            Name = "PresenceChildUserControlEdit";
            Size = new Size(420, 26);
            Paint += new PaintEventHandler(PresenceUserControlEdit_Paint);
            MouseClick += new MouseEventHandler(PresenceUserControlEdit_MouseClick);
            MouseDoubleClick += new MouseEventHandler(PresenceUserControlEdit_MouseDoubleClick);
            ((ISupportInitialize)pictureBoxContact).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
