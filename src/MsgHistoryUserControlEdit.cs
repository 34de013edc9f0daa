/*
 * Draws one row of a chat message history list hosted in a DataGridView: a subject, the message
 * text, a time, a contact picture, and a rollover panel of action buttons. The host sets UCGridRef
 * and then RowIndex. The row's dbPacket comes from the grid row's Tag, the selected flag from cell
 * 5, and the device from the grid's own Tag. Hovering starts a 400 ms timer, after which a
 * background thread keeps posting AnimatePanel to the UI thread so the panel slides in from the
 * right edge; HideRollover stops it. Link clicks, double-clicks and the send button raise a
 * "Message" action for the chat thread, and the remove button asks the device to drop the current
 * user from that thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using UCClient;
using UCClient.Interfaces;

namespace UCClientUI
{
    public class MsgHistoryUserControlEdit : UserControl
    {
        public MsgHistoryUserControlEdit()
        {
            InitializeComponent();
            DoubleBuffered = true;

            lblSubject.Font = StyleProvider.HistoryContactFont;
            lblMessage.Font = StyleProvider.HistoryPhoneNumberFont;
            lblDateTime.Font = StyleProvider.HistoryContactFont;

            try
            {
                // Only direct children are wired here, so the labels, picture and rollover panel
                // forward mouse-down, enter and double-click to the row; the buttons nested inside
                // the rollover panel keep only their own designer click handlers.
                foreach (Control control in Controls)
                {
                    control.MouseDown += MsgHistoryUserControlEdit_MouseDown;
                    control.MouseEnter += MsgHistoryUserControlEdit_MouseEnter;
                    //add double click handler for showing the chat message details
                    control.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(AControl_MouseDoubleClick);
                }
            }
            catch (Exception ex)
            {
                Common.DealError(ex.Message + "  @  MsgHistoryUserControlEdit.MsgHistoryUserControlEdit");
            }
            toolTip.SetToolTip(pbSendMessage, UCClientUi.QT("Send message"));
            toolTip.SetToolTip(pbChatRemoveParticipant, UCClientUi.QT("Leave group"));
        }

        /// <summary>
        /// Reads the device from the grid's Tag, so it is null until UCGridRef is set; a failed
        /// cast is reported through Common.DealError and also yields null.
        /// </summary>
        private IDeviceTelephony m_Device
        {
            get
            {
                try
                {
                    if (UCGridRef != null)
                    {
                        return (IDeviceTelephony)UCGridRef.Tag;
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    Common.DealError(ex.Message + "  @  MsgHistoryUserControlEdit.m_Device");
                    return null;
                }
            }
        }



        public void OrderControlsForPainting()
        {
            // Raises the message label to the top of the z-order so it draws above any overlapping
            // sibling.
            lblMessage.BringToFront();
        }

        private void AControl_MouseDoubleClick(object? sender, MouseEventArgs e)
        {
            ShowMessage();
        }

        public string NameOrSubject
        {
            get
            {
                return lblSubject.Text;
            }

            set
            {
                lblSubject.Text = value;
            }
        }

        public int RowIndex
        {
            set
            {
                // Stored before the calls below because every one of them reads _RowIndex; -1
                // stands for no row.
                _RowIndex = value;
                HideRollover();
                SetBackGroundColour();

                // A row with a packet shows subject and picture, with the message at 18 under the
                // subject; without one, the message alone is moved up to 9.
                if (ValidRow())
                {
                    lblMessage.Top = 18;
                    lblSubject.Visible = true;
                    pictureBoxContact.Visible = true;
                }
                else
                {
                    lblMessage.Top = 9;
                    lblSubject.Visible = false;
                    pictureBoxContact.Visible = false;
                }

                if (UCGridRef != null && _RowIndex != -1)
                {
                    dbPacket Entry = (dbPacket)UCGridRef.Rows[_RowIndex].Tag;
                    // Shown by default, then hidden when the packet has a non-empty OtherUser\Id
                    // or when there is no packet at all.
                    pbChatRemoveParticipant.Visible = true;
                    if (Entry != null)
                    {
                        if (Convert.ToString(Entry.get_Value("OtherUser\\Id", "")).Length > 0)
                        {
                            pbChatRemoveParticipant.Visible = false;
                        }
                    }
                    else
                    {
                        pbChatRemoveParticipant.Visible = false;
                    }
                }
            }
        }

        private void HideRollover()
        {
            panelRollOver.Visible = false;
            rollOverVisible = false;
            timerAnimDelay.Enabled = false;
            AnimationCancelled = true;
            panelRollOver.Left = Width;
        }

        private void SetBackGroundColour()
        {
            if (UCGridRef != null &&  _RowIndex != -1 && UCGridRef.Rows.Count > _RowIndex && UCGridRef.Rows[_RowIndex].Cells[0] != null)
            {
                // Cell 5 holds the string "1" for the selected row, as set by
                // MsgHistoryUserControlEdit_MouseDown; any other value gets the normal row colour.
                if (UCGridRef.Rows[_RowIndex].Cells[5].Value != null && (string)Conversions.ToString(UCGridRef.Rows[_RowIndex].Cells[5].Value) == "1")
                {
                    BackColor = StyleProvider.RowSelectedColour;
                }
                else
                {
                    BackColor = StyleProvider.RowColor;
                }
            }
        }

        public string DateTime
        {
            set
            {
                lblDateTime.Text = value;
            }
        }

        public string Message
        {
            get
            {
                return lblMessage.Text;
            }

            set
            {
                lblMessage.Text = value;
            }
        }

        public Image ContactImage
        {
            set
            {
                pictureBoxContact.Image = value;
            }
        }

        private void lblName_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowMessage();
        }

        private bool ValidRow()
        {
            // Valid means the index is not -1 and the grid row carries a dbPacket in its Tag;
            // UCGridRef is read without a null test, so it must be set before a real index is
            // used.
            if (_RowIndex != -1)
            {
                if ((dbPacket)UCGridRef.Rows[_RowIndex].Tag != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        private void pictureBoxContact_Paint(object? sender, PaintEventArgs e)
        {
            if (ValidRow() && pictureBoxContact.Image != null)
            {
                // Outer frame in light gray and an inner frame in white at alpha 191; widths
                // shrink by 1 and 3 so both lines stay inside the clip area.
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
                System.Drawing.Rectangle rect2 = new System.Drawing.Rectangle(1, 1, e.ClipRectangle.Width - 3, e.ClipRectangle.Height - 3);
                e.Graphics.DrawRectangle(new Pen(Brushes.LightGray, 1.0f), rect);
                e.Graphics.DrawRectangle(new Pen(Color.FromArgb(191, Color.White), 1.0f), rect2);
            }
        }

        private void MsgHistoryUserControlEdit_MouseEnter(object? sender, EventArgs e)
        {
            // Show rollover for row
            if (!(rollOverVisible || !UserControlCommon.ParentFormActive(this) || !ValidRow()))
            {
                // Set at once so that further MouseEnter events from child controls do not restart
                // the delay; the slide itself starts when timerAnimDelay ticks.
                rollOverVisible = true;
                timerAnimDelay.Enabled = true;
            }
        }

        /// <summary>
        /// A new thread is started for each slide. It runs until AnimatePanel reaches the end,
        /// HideRollover cancels or a newer slide starts.
        /// </summary>
        private void AnimateRollOver()
        {
            int col;

            rollOverVisible = true;
            panelRollOver.Top = 0;
            panelRollOver.Height = Height - 1;
            panelRollOver.Visible = true;
            col = UserControlCommon.GetRolloverWidth(rollIOverFlowLayout);
            panelRollOver.Width = col;
            // Starts just past the right edge; AnimatePanel then moves it left.
            panelRollOver.Left = Width;
            // Must be cleared before the thread starts, or its loop would exit at once; assigning
            // AnimationThread makes the loop condition of any older thread fail.
            AnimationCancelled = false;
            AnimationThread = new System.Threading.Thread(new System.Threading.ThreadStart(AnimatePanelThread));
            AnimationThread.Start();
        }

        private delegate void Delegate_AnimatePanel();
        
        private void AnimatePanelThread()
        {
            // Ends when the slide finishes or is cancelled, or when another thread has replaced
            // this one in AnimationThread.
            while(!AnimationCancelled && AnimationThread == System.Threading.Thread.CurrentThread)
            {
                System.Threading.Thread.Sleep(3); // in milliseconds
                AnimatePanel();
            }
        }

        private void AnimatePanel()
        {
            int col;

            if(InvokeRequired)
            {
                try
                {
                    // Re-enters AnimatePanel on the UI thread; posts are asynchronous, so several
                    // steps can be queued, and each one checks the position again.
                    BeginInvoke(new Delegate_AnimatePanel(AnimatePanel));
                }
                catch (InvalidOperationException)
                {
                    // BeginInvoke fails this way when the control has no window handle, for
                    // example after disposal; cancelling ends the loop.
                    AnimationCancelled = true;
                }
            }
            else
            {
                // Target left edge, e.g. Width 322 and panel width 62 give 260; from 322 the panel
                // steps 4 px to 262, then to 258, which fails the test, so it snaps to 260 and the
                // animation stops.
                col = Width - panelRollOver.Width;

                if (panelRollOver.Left > col)
                {
                    panelRollOver.Left = panelRollOver.Left - 4; // pixels
                }
                else
                {
                    panelRollOver.Left = col;
                    AnimationCancelled = true;
                }
            }
        }

        private void timerAnimDelay_Tick(object? sender, EventArgs e)
        {
            // Turned off first so one hover yields a single slide.
            timerAnimDelay.Enabled = false;
            AnimateRollOver();
        }

        private void ShowContact()
        {
            dbPacket Entry;
            dbPacket Contact;

            Entry = (dbPacket)UCGridRef.Rows[_RowIndex].Tag;
            Contact = Entry.get_SubPacket("!Contact");

            if (Contact != null)
            {
                string s = "";

                //not internal contact
                if (!(Conversions.ToString(Contact.get_Value("ClassType")) == "CI" | Conversions.ToString(Contact.get_Value("ClassType")) == "CU"))
                {
                    // A contact with a ForeignId is opened on the entry's account; otherwise a new
                    // contact is offered only when branding neither hides nor locks the address
                    // book.
                    if (Contact != null & Strings.Len(Contact.get_Value("ForeignId")) > 0)
                    {
                        s = "DeviceAction(Action=ShowContact,DeviceId=" + Conversions.ToString(Entry.get_Value("AccountId")) + ",ContactId=" + Conversions.ToString(Contact.get_Value("ForeignId")) + ")";
                    }
                    else if (libBranding.GetBrandingInteger("HideInternalAb") == 0 && libBranding.GetBrandingInteger("ReadOnlyAb") == 0)
                    {
                        // No contact, add new
                        s = "DeviceAction(Action=CreateContact,Tel=" + Conversions.ToString(Entry.get_Value("DialTel")) + ",Town=" + Conversions.ToString(Entry.get_Value("DialName")) + ")";
                    }
                    else
                    {
                        // No action is possible, so DeviceAction is not called.
                        return;
                    }
                }

                UCClientUi.DeviceAction(s);
            }

        }

        private void MsgHistoryUserControlEdit_Paint(object? sender, PaintEventArgs e)
        {
            if (BackColor != StyleProvider.RowSelectedColour && ValidRow())
            {
                e.Graphics.DrawLine(new Pen(StyleProvider.RowBottomBorderColor), new Point(0, ClientRectangle.Height - 1), new Point(ClientRectangle.Width, ClientRectangle.Height - 1));
                e.Graphics.DrawLine(new Pen(StyleProvider.RowTopBorderColor), new Point(0, 0), new Point(ClientRectangle.Width, 0));
            }
        }

        private void MsgHistoryUserControlEdit_MouseLeave(object? sender, EventArgs e)
        {
            // MouseLeave also fires when the pointer moves onto a child control, so the rollover
            // is hidden only once the pointer is outside the row's bounds.
            if (!ClientRectangle.Contains(PointToClient(Control.MousePosition)))
            {
                HideRollover();
            }
        }

        private void MsgHistoryUserControlEdit_MouseDown(object? sender, MouseEventArgs e)
        {
            int i2;


            try
            {
                // Rows in the grid named "grdRecentCalls" are not marked as selected.
                if (UCGridRef.Name != "grdRecentCalls")
                {
                    BackColor = StyleProvider.RowSelectedColour;
                    // Clears the flag on every other selected row and invalidates it so its colour
                    // repaints; this row is then flagged "1".
                    for (i2 = 0; i2 <= UCGridRef.Rows.Count - 1; i2++)
                    {
                        if ((i2 != _RowIndex && UCGridRef.Rows[i2].Cells[5].Value != null && (string)Conversions.ToString(UCGridRef.Rows[i2].Cells[5].Value) == "1"))
                        {
                            UCGridRef.Rows[i2].Cells[5].Value = "0";
                            UCGridRef.InvalidateRow(i2);
                        }
                    }

                    UCGridRef.Rows[_RowIndex].Cells[5].Value = "1";
                }
            }
            catch (Exception ex)
            {
                Common.DealError(ex.Message + "  @  MsgHistoryUserControlEdit.MsgHistoryUserControlEdit_MouseDown");
            }
        }

        private void lblMessage_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowMessage();
        }

        private void ShowMessage()
        {
            dbPacket Entry;

            Entry = (dbPacket)UCGridRef.Rows[_RowIndex].Tag;
            if (Entry != null && Entry.Valid())
            {
                // A non-empty "Open" value means the message is already showing, so no second
                // action is raised.
                if (Strings.Len(Entry.get_Value("Open", null)) > 0)
                {
                    // Already showing the Message
                    return;
                }

                dbPacket Params;

                Params = new dbPacket();
                // The action receives only the chat thread id, stored under "Id".
                Params.set_Value("Id", null, Entry.get_Value("ThreadChatId", null));

                UCClientUi.gTrayMenu3.RaiseAction("Message", Params);
            }
        }

        private void pbSendMessage_Click(object? sender, EventArgs e)
        {
            ShowMessage();
        }

        private void panelRollOver_Paint(object? sender, PaintEventArgs e)
        {
            // Vertical separator along the left edge of the repainted area, running to the bottom
            // of the row.
            e.Graphics.DrawLine(new Pen(StyleProvider.RowBottomBorderColor), new Point(e.ClipRectangle.Left, e.ClipRectangle.Top), new Point(e.ClipRectangle.Left, ClientRectangle.Bottom));
        }

        /// <summary>
        /// Host grid; it supplies the row packets, the selection flags in cell 5 and the device in
        /// its Tag.
        /// </summary>
        public DataGridView UCGridRef;

        private int _RowIndex;
        private bool rollOverVisible;
        /// <summary>
        /// Volatile because the UI thread writes these and the animation thread reads them in its
        /// loop condition.
        /// </summary>
        private volatile bool AnimationCancelled;
        private volatile System.Threading.Thread AnimationThread;

        private System.ComponentModel.IContainer components;
        private PictureBox pictureBoxContact;
        private Label lblDateTime;
        private LinkLabel lblMessage;
        private LinkLabel lblSubject;
        private Panel panelRollOver;
        private PictureBoxRollover pbSendMessage;
        private ToolTip toolTip;
        private Timer timerAnimDelay;
        private FlowLayoutPanel rollIOverFlowLayout;
        private PictureBoxRollover pbChatRemoveParticipant;

        //remove participant from chat thread
        private void pbChatRemoveParticipant_Click(object? sender, System.EventArgs e)
        {
            try
            {
                // The telephony device must also be a chat device; if it is not, the cast throws
                // and the catch shows the failure message.
                IDeviceChat device = (IDeviceChat)m_Device;
                if (UCGridRef != null)
                {
                    string threadUri = Convert.ToString(((dbPacket)UCGridRef.Rows[_RowIndex].Tag).get_Value("THREADCHATID"));
                    // The participant removed is the device's current user, taken from its "User"
                    // property.
                    string participant = Convert.ToString(((dbPacket)((IComponent)m_Device).GetProperty("User")).get_Value("ID"));
                    dbResult result = device.RemoveThread3(threadUri, participant);
                    // Failure is an unsuccessful result or a "0" RowsAffected; only otherwise is
                    // the row removed from the grid.
                    if (!result.Success || Convert.ToString(result.get_Value("RowsAffected")) == "0")
                    {
                        MessageBox.Show("Failed to leave group chat.");
                    }
                    else if (_RowIndex != -1)
                    {
                        UCGridRef.Rows.RemoveAt(_RowIndex);
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Failed to leave group chat.");
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip and timerAnimDelay, so disposing it releases both.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for a 322 by 40 row; the rollover panel's position and size here are
        /// replaced by AnimateRollOver and HideRollover at run time.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lblDateTime = new Label();
            lblMessage = new LinkLabel();
            lblSubject = new LinkLabel();
            panelRollOver = new Panel();
            rollIOverFlowLayout = new FlowLayoutPanel();
            pbSendMessage = new PictureBoxRollover();
            toolTip = new ToolTip(components);
            pictureBoxContact = new PictureBox();
            timerAnimDelay = new Timer(components);
            pbChatRemoveParticipant = new PictureBoxRollover();
            panelRollOver.SuspendLayout();
            rollIOverFlowLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbSendMessage).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxContact).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pbChatRemoveParticipant).BeginInit();
            SuspendLayout();
            //
            // lblDateTime
            //
            lblDateTime.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblDateTime.Font = new Font("Segoe UI", 10f);
            lblDateTime.Location = new Point(248, 1);
            lblDateTime.Name = "lblDateTime";
            lblDateTime.Size = new Size(69, 19);
            lblDateTime.TabIndex = 5;
            lblDateTime.TextAlign = ContentAlignment.TopRight;
            //
            // lblMessage
            //
            lblMessage.ActiveLinkColor = Color.FromArgb(52, 48, 115);
            lblMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblMessage.BackColor = Color.Transparent;
            lblMessage.Font = new Font("Segoe UI", 10f);
            lblMessage.ForeColor = Color.FromArgb(52, 48, 115);
            lblMessage.LinkBehavior = LinkBehavior.HoverUnderline;
            lblMessage.LinkColor = Color.FromArgb(52, 48, 115);
            lblMessage.Location = new Point(48, 18);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(169, 21);
            lblMessage.TabIndex = 7;
            lblMessage.TabStop = true;
            lblMessage.Text = "linkLabel1";
            lblMessage.LinkClicked += new LinkLabelLinkClickedEventHandler(lblMessage_LinkClicked);
            //
            // lblSubject
            //
            lblSubject.ActiveLinkColor = Color.Black;
            lblSubject.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblSubject.BackColor = Color.Transparent;
            lblSubject.Font = new Font("Segoe UI", 10f);
            lblSubject.ForeColor = Color.Black;
            lblSubject.LinkBehavior = LinkBehavior.HoverUnderline;
            lblSubject.LinkColor = Color.Black;
            lblSubject.Location = new Point(48, 1);
            lblSubject.Name = "lblSubject";
            lblSubject.Size = new Size(169, 21);
            lblSubject.TabIndex = 8;
            lblSubject.TabStop = true;
            lblSubject.Text = "linkLabel1";
            lblSubject.LinkClicked += new LinkLabelLinkClickedEventHandler(lblName_LinkClicked);
            //
            // panelRollOver
            //
            panelRollOver.BackColor = Color.White;
            panelRollOver.Controls.Add(rollIOverFlowLayout);
            panelRollOver.Location = new Point(136, 1);
            panelRollOver.Margin = new Padding(0, 0, 0, 1);
            panelRollOver.Name = "panelRollOver";
            panelRollOver.Size = new Size(50, 39);
            panelRollOver.TabIndex = 18;
            panelRollOver.Visible = false;
            panelRollOver.Paint += new PaintEventHandler(panelRollOver_Paint);
            //
            // rollIOverFlowLayout
            //
            rollIOverFlowLayout.Controls.Add(pbSendMessage);
            rollIOverFlowLayout.Controls.Add(pbChatRemoveParticipant);
            rollIOverFlowLayout.Location = new Point(4, 4);
            rollIOverFlowLayout.Name = "rollIOverFlowLayout";
            rollIOverFlowLayout.Size = new Size(101, 30);
            rollIOverFlowLayout.TabIndex = 3;
            //
            // pbSendMessage
            //
            pbSendMessage.Image = UCClientUI.Properties.Resources.Presence_Chat;
            pbSendMessage.Location = new Point(3, 3);
            pbSendMessage.Name = "pbSendMessage";
            pbSendMessage.RolloverImage = UCClientUI.Properties.Resources.Presence_Chat_Hover;
            pbSendMessage.Size = new Size(24, 24);
            pbSendMessage.TabIndex = 2;
            pbSendMessage.TabStop = false;
            pbSendMessage.Click += new EventHandler(pbSendMessage_Click);
            //
            // pictureBoxContact
            //
            pictureBoxContact.Location = new Point(9, 4);
            pictureBoxContact.Name = "pictureBoxContact";
            pictureBoxContact.Size = new Size(32, 32);
            pictureBoxContact.TabIndex = 0;
            pictureBoxContact.TabStop = false;
            pictureBoxContact.Paint += new PaintEventHandler(pictureBoxContact_Paint);
            //
            // timerAnimDelay
            //
            timerAnimDelay.Interval = 400;
            timerAnimDelay.Tick += new EventHandler(timerAnimDelay_Tick);
            //
            // pbChatRemoveParticipant
            //
            pbChatRemoveParticipant.Image = UCClientUI.Properties.Resources.ChatAction_Ignore;
            pbChatRemoveParticipant.Location = new Point(33, 3);
            pbChatRemoveParticipant.Name = "pbChatRemoveParticipant";
            pbChatRemoveParticipant.RolloverImage = UCClientUI.Properties.Resources.ChatAction_Ignore_Hover;
            pbChatRemoveParticipant.Size = new Size(24, 24);
            pbChatRemoveParticipant.TabIndex = 11;
            pbChatRemoveParticipant.TabStop = false;
            pbChatRemoveParticipant.Click += new EventHandler(pbChatRemoveParticipant_Click);
            //
            // MsgHistoryUserControlEdit
            //
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            Controls.Add(lblSubject);
            Controls.Add(lblMessage);
            Controls.Add(panelRollOver);
            Controls.Add(lblDateTime);
            Controls.Add(pictureBoxContact);
            DoubleBuffered = true;
            Font = new Font("Segoe UI", 9f);
            Name = "MsgHistoryUserControlEdit";
            Size = new Size(322, 40);
            Paint += new PaintEventHandler(MsgHistoryUserControlEdit_Paint);
            MouseDown += new MouseEventHandler(MsgHistoryUserControlEdit_MouseDown);
            MouseEnter += new EventHandler(MsgHistoryUserControlEdit_MouseEnter);
            MouseLeave += new EventHandler(MsgHistoryUserControlEdit_MouseLeave);
            panelRollOver.ResumeLayout(false);
            rollIOverFlowLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pbSendMessage).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxContact).EndInit();
            ((System.ComponentModel.ISupportInitialize)pbChatRemoveParticipant).EndInit();
            ResumeLayout(false);
        }
    }
}
