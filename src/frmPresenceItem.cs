/*
 * Shows a pop-up detail window for one user or device, with a header that shows status and a
 * photo, a Details tab of contact values and an optional call-history tab. The caller sets Class
 * and then Id. The Id setter loads either a first-party Peer or a session Entity and subscribes to
 * its Updated and Removed events. Each update goes through ReDraw, which marshals to the UI
 * thread, caches state, forward and do-not-disturb values, and rebuilds the header and details.
 * The shared ring timer reads the cached state to flash the status panel. Removal of the watched
 * object closes the form.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using UCClient;
using UCClientUI.CallHistory;

namespace UCClientUI
{
    public class frmPresenceItem : BaseForm
    {
        private System.ComponentModel.IContainer components;
        private Panel pnlTopPanel;
        private Panel pnlStatusColor;
        private PictureBox pictureBoxContact;
        private Panel panelMain;
        private CallHistory3 callHistory;
        private ctlPeer3 ctlPeer;
        private TabControl tabs;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;

        /// <summary>
        /// Hooks the shared ring timer so ringing or held peers flash, and turns availability on in
        /// the peer header control.
        /// </summary>
        public frmPresenceItem()
        {
            InitializeComponent();
            UCClientUi.Translate((Component)this);
            UCClientUi.RingTimer.AttachEvent(new RingTimerClass.TickEventHandler(RingTimer_Tick));
            ctlPeer.ShowAvailability = true;
        }

        private UCClient.Entity withEvents_m_Devices;
        /// <summary>
        /// Swaps event subscriptions whenever a new entity is assigned, so an entity that has been
        /// replaced can no longer redraw or close this form.
        /// </summary>
        private UCClient.Entity m_Device
        {
            get { return withEvents_m_Devices; }
            set
            {
                if (withEvents_m_Devices != null)
                {
                    withEvents_m_Devices.Removed -= m_Devices_Removed;
                    withEvents_m_Devices.Updated -= m_Devices_Updated;
                }

                withEvents_m_Devices = value;
                if (withEvents_m_Devices != null)
                {
                    withEvents_m_Devices.Removed += m_Devices_Removed;
                    withEvents_m_Devices.Updated += m_Devices_Updated;
                }
            }
        }

        private UCClient.Peer withEvents_m_Peer;
        /// <summary>
        /// Holds the first-party peer and uses the same unsubscribe-then-subscribe pattern as
        /// m_Device, so only the current peer drives ReDraw and Close.
        /// </summary>
        public UCClient.Peer m_Peer
        {
            get { return withEvents_m_Peer; }
            set
            {
                if (withEvents_m_Peer != null)
                {
                    withEvents_m_Peer.Removed -= PeerDevice_Removed;
                    withEvents_m_Peer.Updated -= PeerDevice_Updated;
                }
                withEvents_m_Peer = value;
                if (withEvents_m_Peer != null)
                {
                    withEvents_m_Peer.Removed += PeerDevice_Removed;
                    withEvents_m_Peer.Updated += PeerDevice_Updated;
                }
            }
        }

        /// <summary>
        /// Does not marshal here because ReDraw itself re-posts to the UI thread when called from
        /// another thread.
        /// </summary>
        private void m_Devices_Updated(string sEntityId, UCClient.dbPacket Packet, string sChanges)
        {
            ReDraw(m_Device);
        }

        /// <summary>
        /// Re-posts itself through BeginInvoke with the same three arguments, so ReDraw always runs
        /// on the UI thread for peer updates.
        /// </summary>
        private void PeerDevice_Updated(string sEntityId, dbPacket Packet, string sChanges)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Delegate_ItemUpdated(PeerDevice_Updated), sEntityId, Packet, sChanges);
                return;
            }
            ReDraw(m_Peer);
        }

        private void m_Devices_Removed(string sEntityId)
        {
            Close();
        }

        private void PeerDevice_Removed(string sEntityId)
        {
            Close();
        }

        public delegate void Delegate_ItemUpdated(string sEntityId, UCClient.dbPacket Packet, string sChanges);

        /// <summary>
        /// Sets the caption, header picture and visible tabs. It reads m_State, so ReDraw must
        /// assign that field before calling this method. The type word is chosen by precedence,
        /// with later tests winning: Device, then Extension when FirstPartyOnly, then Extension for
        /// class DE, then User for any class starting with U. A packet with no ClassType defaults
        /// to "U", so it is titled "User: name".
        /// </summary>
        private void PopulateForm(dbPacket PeerData)
        {
            string sType = "";
            string sClass = Convert.ToString(PeerData.get_Value("ClassType", "U"));
            sType = UCClientUi.QT("Device");
            if (UserControlCommon.FirstPartyOnly)
            {
                sType = UCClientUi.QT("Extension");
            }
            // Always say Extension for DE devices
            if (sClass == "DE")
                sType = UCClientUi.QT("Extension");
            if (Strings.Left(sClass, 1) == "U")
            {
                sType = UCClientUi.QT("User");
            }

            this.Text = sType + ": " + Convert.ToString(PeerData.get_Value("Name", ""));
            // Device view with third-party control: the status bar is hidden, the picture is
            // narrowed to 30 pixels at x 5, and the peer control moves to x 40 to fill the gap.
            // The picture then shows a state icon instead of a photo.
            if (Class == "DEVICE" && !UserControlCommon.FirstPartyOnly)
            {
                pnlStatusColor.Visible = false;
                // Image
                pictureBoxContact.BackColor = Color.Transparent;
                pictureBoxContact.Width = 30;
                pictureBoxContact.Left = 5;
                pnlStatusColor.Visible = false;
                ctlPeer.Left = 40;
                pictureBoxContact.Image = UCClientUi.PeerPicture("DEVICE", m_State, Convert.ToString(PeerData.get_Value("Availability", null)), Convert.ToString(PeerData.get_Value("DirectionState", null)), "", "", Convert.ToString(PeerData.get_Value("OpenUser", null)));
            }
            else if (PeerData.get_Value("Photo", null).ToString() != "")
            {
                pictureBoxContact.Image = ContactImageCache.Instance.GetImage(new Size(48, 48), Convert.ToString(PeerData.get_Value("Photo", null)));
            }
            else
            {
                pictureBoxContact.Image = Pictures.GetBasicThumbnail(PeerData.get_Value("Name", null).ToString(), 48);
            }
            // The history tab is dropped when only first-party control exists or the session lacks
            // the OtherHistory policy. The Location tab is always dropped.
            if (UserControlCommon.FirstPartyOnly || !UCClientUi.gSession.HasPolicy("OtherHistory"))
            {
                tabs.TabPages.Remove(tabPage2);
            }
            tabs.TabPages.Remove(tabPage3);
        }

        /// <summary>
        /// Builds a call-history filter from the bare id and loads it into the history grid.
        /// Classes other than device or user return early, leaving the grid as it was.
        /// </summary>
        private void PopulateOtherHistory()
        {

            dbFilter Filter = new dbFilter();
            string sId = _Id;
            // Strips a "User:" or "Device:" prefix using 1-based VB positions. For "User:1234",
            // InStr gives 1, plus 5 is 6, and Mid from 6 yields "1234". "Device:12" gives 1 + 7 =
            // 8, which yields "12".
            if (Strings.InStr(sId, "User:", CompareMethod.Text) > 0)
                sId = Strings.Mid(sId, Strings.InStr(sId + "User:", "User:", CompareMethod.Text) + 5);
            if (Strings.InStr(sId, "Device:", CompareMethod.Text) > 0)
                sId = Strings.Mid(sId, Strings.InStr(sId + "Device:", "Device:", CompareMethod.Text) + 7);
            switch (Class)
            {
                case "DEVICE":
                case "DEVUC.DEVICE":
                    {
                        Filter.set_Value("DeviceId", null, sId);
                        break;
                    }

                case "USER":
                case "DEVUC.USER":
                    {
                        Filter.set_Value("UserId", null, sId);
                        break;
                    }

                default:
                    {
                        return;
                    }
            }
            callHistory.Initialize("CONNECTION", Filter);
        }




        /// <summary>
        /// Must be set before Id, because the Id setter passes _Class to the entity lookup and
        /// compares it with "DEVICE".
        /// </summary>
        public string Class
        {
            get { return _Class; }
            set { _Class = value; }
        }

        /// <summary>
        /// Assigning Id triggers the whole load. The Capabilities packet decides between a
        /// first-party Peer and a session entity fetched with state, phone, photo and forwarding
        /// fields.
        /// </summary>
        public string Id
        {
            set
            {
                _Id = value;
                var oCapabilties = (dbPacket)UCClientUi.devCommon.GetProperty("Capabilities");
                if (oCapabilties == null)
                    oCapabilties = new dbPacket();
                if (Common.IsTrue(Convert.ToString(oCapabilties.get_Value("FirstParty", null))))
                {
                    m_Peer = new UCClient.Peer(_Id, true);
                    ReDraw(m_Peer);
                }
                else
                {
                    var Fields = new dbFields("All,State,CurrentTel,Photo,DirectionState,ContactState,ForwardState,DndState");
                    m_Device = UCClientUi.gSession.dbGetEntity(_Class, _Id, Fields, true);
                    // A failed lookup is replaced by an empty, session-less entity, so ReDraw
                    // still runs and shows blank values instead of receiving null.
                    if (m_Device == null)
                        m_Device = new UCClient.Entity(new dbPacket(), (UCClient.Session)null);
                    // A device without a current phone number shows its ShortName in that slot
                    // instead.
                    if (_Class == "DEVICE" && Convert.ToString(m_Device.get_Value("CurrentTel", "")) == "")
                    {
                        m_Device.set_Value("CurrentTel", null, m_Device.get_Value("ShortName", ""));
                    }
                    ReDraw(m_Device);
                }
            }
            get
            {
                return _Id;
            }
        }

        /// <summary>
        /// Single refresh point for every source. It returns early while the form is disposing,
        /// re-posts itself from worker threads and ignores null data. The cached state, forward and
        /// do-not-disturb values are stored first, so the status panel, PopulateForm and the ring
        /// timer all read the same values.
        /// </summary>
        private void ReDraw(dbPacket Data)
        {
            if (Disposing)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new Delegate_Redraw(ReDraw), Data);
                return;
            }
            if (Data == null)
                return;
            m_State = Convert.ToString(Data.get_Value("State", null));
            sForward = Convert.ToString(Data.get_Value("ForwardState", "OFF"));
            _DND = Common.IsTrue(Convert.ToString(Data.get_Value("DNDState", "OFF")));
            UserControlCommon.SetStatusPanel(m_State, pnlStatusColor, _FlashOn, _DND, sForward);
            PopulateForm(Data);
            ctlPeer.ShowPeer(Data);
            ShowDetail(Data);
        }
        public delegate void Delegate_Redraw(dbPacket Data);

        private bool _FlashOn = false;
        private bool _DND = false;
        /// <summary>
        /// Runs on each timer quarter, which takes values 0 to 3. RINGING turns the flash on at 0
        /// and off at 2, so it is lit for two quarters and dark for two. HELD toggles every
        /// quarter, blinking twice as fast. Other states leave the panel untouched, and other
        /// quarter values keep the previous flash flag.
        /// </summary>
        public void RingTimer_Tick(int Quarter)
        {
            if (m_State == "RINGING")
            {
                switch (Quarter)
                {
                    case 0:
                        {
                            _FlashOn = true;
                            break;
                        }
                    case 2:
                        {
                            _FlashOn = false;
                            break;
                        }
                }
                UserControlCommon.SetStatusPanel(m_State, pnlStatusColor, _FlashOn, _DND, sForward);
            }
            else if (m_State == "HELD")
            {
                switch (Quarter)
                {
                    case 0:
                    case 2:
                        {
                            _FlashOn = true;
                            break;
                        }
                    case 1:
                    case 3:
                        {
                            _FlashOn = false;
                            break;
                        }
                }
                UserControlCommon.SetStatusPanel(m_State, pnlStatusColor, _FlashOn, _DND, sForward);
            }
        }

        /// <summary>
        /// The call order sets the vertical order of rows on the first build. Later calls update
        /// existing rows in place, because AddUpdateDetail finds them by Tag.
        /// </summary>
        private void ShowDetail(dbPacket PeerData)
        {
            // Build the list of detail
            AddUpdateDetail(PeerData, "DDI", DetailType.Phone);
            AddUpdateDetail(PeerData, "Mobile", DetailType.Phone);
            AddUpdateDetail(PeerData, "Home", DetailType.Phone);
            AddUpdateDetail(PeerData, "Email", DetailType.Email);
            AddUpdateDetail(PeerData, "IM", DetailType.Other);
            AddUpdateDetail(PeerData, "Location", DetailType.Location);
            AddUpdateDetail(PeerData, "Room", DetailType.Other);
        }



        /// <summary>
        /// Decides how a value is shown. Phone values become links that dial, Email values become
        /// mailto links, Location reads its display name from a sub-key, and Other values become
        /// plain labels.
        /// </summary>
        public enum DetailType
        {
            Phone,
            Email,
            Location,
            Other
        }

        /// <summary>
        /// Adds a caption label and a value control for one packet field, or updates the text of an
        /// existing value control. An empty value returns before anything else, so an existing row
        /// keeps its old text.
        /// </summary>
        private void AddUpdateDetail(dbPacket PeerData, string Name, DetailType aType)
        {
            string sValue = Convert.ToString(PeerData.get_Value(Name, null));
            if (aType == DetailType.Location)
            {
                sValue = Convert.ToString(PeerData.get_Value("Location\\DisplayName", null));
            }
            if (string.IsNullOrEmpty(sValue))
                return;
            int yPos = 10;
            // Rows are stacked from the last control added. Both controls of a row share one Top,
            // so the next row sits 15 pixels lower: the first row at 10, the second at 25, and so
            // on.
            if (panelMain.Controls.Count > 0)
            {
                yPos = panelMain.Controls[panelMain.Controls.Count - 1].Top + 15;
            }
            Control aControl = null;
            // Only the value control carries the field name in Tag, and the caption label has
            // none. The search therefore finds the control whose text should change.
            foreach (Control ctl in panelMain.Controls)
            {
                if (Convert.ToString(ctl.Tag) == Name)
                {
                    aControl = ctl;
                    break;
                }
            }
            if (aControl is null)
            {
                {
                    // Create a label for the value
                    string labelValue = string.Concat(UCClientUi.QT(Name), ":");
                    var aLabel = new Label();
                    aLabel.Text = labelValue;
                    aLabel.AutoSize = true;
                    aLabel.Left = 10;
                    aLabel.Top = yPos;
                    panelMain.Controls.Add(aLabel);

                    switch (aType)
                    {
                        case DetailType.Phone:
                            {
                                var aLink = new LinkLabel();
                                aLink.Text = sValue;
                                aLink.Tag = Name;
                                aLink.AutoSize = true;
                                aLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
                                aLink.LinkColor = Color.FromArgb(52, 48, 115);
                                aLink.ActiveLinkColor = Color.FromArgb(52, 48, 115);
                                aLink.VisitedLinkColor = Color.FromArgb(52, 48, 115);
                                aLink.Left = 100;
                                aLink.Top = yPos;
                                aLink.Click += PhonelinkValue_Click;

                                panelMain.Controls.Add(aLink);
                                break;
                            }

                        case DetailType.Email:
                            {
                                var aLink = new LinkLabel();
                                aLink.Text = sValue;
                                aLink.Tag = Name;
                                aLink.AutoSize = true;
                                aLink.LinkColor = Color.FromArgb(52, 48, 115);
                                aLink.ActiveLinkColor = Color.FromArgb(52, 48, 115);
                                aLink.VisitedLinkColor = Color.FromArgb(52, 48, 115);
                                aLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
                                aLink.Left = 100;
                                aLink.Top = yPos;
                                aLink.Click += EmaillinkValue_Click;

                                panelMain.Controls.Add(aLink);
                                break;
                            }

                        case DetailType.Location:
                        case DetailType.Other:
                            {
                                var aNote = new Label();
                                aNote.Text = sValue;
                                aNote.Tag = Name;
                                aNote.AutoSize = true;
                                aNote.Left = 100;
                                aNote.Top = yPos;
                                panelMain.Controls.Add(aNote);
                                break;
                            }
                    }
                }
            }
            else
            {
                // We have found control to update, just change the value
                aControl.Text = sValue;
            }
        }

        /// <summary>
        /// Opens the system handler for a mailto URI built from the link text.
        /// </summary>
        private void EmaillinkValue_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("mailto:" + ((System.Windows.Forms.LinkLabel)sender).Text);
        }

        /// <summary>
        /// While the local device is off hook, clicking a number starts a transfer to it instead of
        /// placing a new call.
        /// </summary>
        private void PhonelinkValue_Click(object sender, EventArgs e)
        {
            if (UCClientUi.gDevice.State == "OFFHOOK")
            {
                ((UCClient.Interfaces.IDeviceTelephony)UCClientUi.gDevice).SetupTransfer("*", ((System.Windows.Forms.LinkLabel)sender).Text);
                return;
            }
            ((UCClient.Interfaces.IDeviceTelephony)UCClientUi.gDevice).MakeCall(((System.Windows.Forms.LinkLabel)sender).Text, "");
        }

        /// <summary>
        /// Draws a two-pixel frame inside the picture: a light gray outer edge and, one pixel in, a
        /// white edge with alpha 191.
        /// </summary>
        private void pictureBoxContact_Paint(object sender, PaintEventArgs e)
        {
            var r1 = new Rectangle(0, 0, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
            var r2 = new Rectangle(1, 1, e.ClipRectangle.Width - 3, e.ClipRectangle.Height - 3);
            e.Graphics.DrawRectangle(new Pen(Brushes.LightGray, 1), r1);
            e.Graphics.DrawRectangle(new Pen(Color.FromArgb(191, Color.White), 1), r2);
        }

        private void frmPresenceItem_Load(object sender, EventArgs e)
        {
            this.Icon = Resources.GetIcon("Form_ShowDetail");
        }

        /// <summary>
        /// State, forward and do-not-disturb values are cached by ReDraw and read again by
        /// RingTimer_Tick, so flashing uses the latest known status.
        /// </summary>
        private string sForward = "";
        private string m_State = "";

        private string _Class;
        private string _Id;
        /// <summary>
        /// The history tab is loaded when it is selected, and again on every reselection, instead
        /// of when the form opens.
        /// </summary>
        private void tabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tabs.SelectedIndex)
            {
                case 1:
                    {
                        PopulateOtherHistory();
                        break;
                    }
            }
        }

        /// <summary>
        /// Builds the layout. The header panel holds the status bar, the picture and the peer
        /// control, and the tab control holds Details, History and Location pages placed inside the
        /// base form's client area.
        /// </summary>
        private void InitializeComponent()
        {
            var historyFilter = new dbFilter();
            pnlTopPanel = new Panel();
            ctlPeer = new ctlPeer3();
            pnlStatusColor = new Panel();
            pictureBoxContact = new PictureBox();
            panelMain = new Panel();
            callHistory = new CallHistory3();
            tabs = new TabControl();
            tabPage1 = new TabPage();
            tabPage2 = new TabPage();
            tabPage3 = new TabPage();
            bfClient.SuspendLayout();
            pnlTopPanel.SuspendLayout();
            ((ISupportInitialize)pictureBoxContact).BeginInit();
            tabs.SuspendLayout();
            tabPage1.SuspendLayout();
            tabPage2.SuspendLayout();
            this.SuspendLayout();
            //
            // bfClient
            //
            bfClient.BackColor = Color.FromArgb(242, 248, 248);
            bfClient.Controls.Add(tabs);
            bfClient.Controls.Add(pnlTopPanel);
            bfClient.Size = new Size(321, 220);
            bfClient.Controls.SetChildIndex(pnlTopPanel, 0);
            bfClient.Controls.SetChildIndex(tabs, 0);
            //
            // pnlTopPanel
            //
            pnlTopPanel.BackColor = Color.FromArgb(242, 248, 248);
            pnlTopPanel.Controls.Add(ctlPeer);
            pnlTopPanel.Controls.Add(pnlStatusColor);
            pnlTopPanel.Controls.Add(pictureBoxContact);
            pnlTopPanel.Dock = DockStyle.Top;
            pnlTopPanel.Location = new Point(0, 1);
            pnlTopPanel.Name = "pnlTopPanel";
            pnlTopPanel.Size = new Size(321, 72);
            pnlTopPanel.TabIndex = 9;
            //
            // ctlPeer
            //
            ctlPeer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ctlPeer.BackColor = Color.FromArgb(242, 248, 248);
            ctlPeer.Location = new Point(76, -1);
            ctlPeer.Name = "ctlPeer";
            ctlPeer.ShowAvailability = true;
            ctlPeer.Size = new Size(245, 70);
            ctlPeer.TabIndex = 0;
            //
            // pnlStatusColor
            //
            pnlStatusColor.BackColor = Color.Transparent;
            pnlStatusColor.BackgroundImageLayout = ImageLayout.Center;
            pnlStatusColor.Location = new Point(10, 9);
            pnlStatusColor.Name = "pnlStatusColor";
            pnlStatusColor.Size = new Size(14, 52);
            pnlStatusColor.TabIndex = 13;
            //
            // pictureBoxContact
            //
            pictureBoxContact.BackColor = Color.White;
            pictureBoxContact.Cursor = Cursors.Arrow;
            pictureBoxContact.Location = new Point(24, 9);
            pictureBoxContact.Name = "pictureBoxContact";
            pictureBoxContact.Padding = new Padding(2, 2, 0, 0);
            pictureBoxContact.Size = new Size(52, 52);
            pictureBoxContact.TabIndex = 12;
            pictureBoxContact.TabStop = false;
            pictureBoxContact.Paint += pictureBoxContact_Paint;
            //
            // panelMain
            //
            panelMain.BackColor = Color.White;
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(3, 3);
            panelMain.Name = "panelMain";
            panelMain.Size = new Size(311, 105);
            panelMain.TabIndex = 10;
            //
            // callHistory
            //
            callHistory.Dock = DockStyle.Fill;
            historyFilter.Data = new byte[0];
            historyFilter.InnerText = "";
            historyFilter.ToStringName = "";
            callHistory.Filter = historyFilter;
            callHistory.Font = new Font("Segoe UI", 9F);
            callHistory.Location = new Point(3, 3);
            callHistory.m_Device = null;
            callHistory.m_Grid = null;
            callHistory.Name = "callHistory";
            callHistory.NavigationVisible = false;
            callHistory.Size = new Size(374, 156);
            callHistory.TabIndex = 0;
            //
            // tabs
            //
            tabs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabs.Controls.Add(tabPage1);
            tabs.Controls.Add(tabPage2);
            tabs.Controls.Add(tabPage3);
            tabs.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            tabs.Location = new Point(-1, 83);
            tabs.Name = "tabs";
            tabs.SelectedIndex = 0;
            tabs.Size = new Size(325, 139);
            tabs.TabIndex = 8;
            tabs.SelectedIndexChanged += tabs_SelectedIndexChanged;
            //
            // tabPage1
            //
            tabPage1.Controls.Add(panelMain);
            tabPage1.Location = new Point(4, 24);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(3);
            tabPage1.Size = new Size(317, 111);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Details";
            tabPage1.UseVisualStyleBackColor = true;
            //
            // tabPage2
            //
            tabPage2.Controls.Add(callHistory);
            tabPage2.Location = new Point(4, 24);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(3);
            tabPage2.Size = new Size(380, 162);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "History";
            tabPage2.UseVisualStyleBackColor = true;
            //
            // tabPage3
            //
            tabPage3.Location = new Point(4, 24);
            tabPage3.Name = "tabPage3";
            tabPage3.Padding = new Padding(3);
            tabPage3.Size = new Size(380, 162);
            tabPage3.TabIndex = 2;
            tabPage3.Text = "Location";
            tabPage3.UseVisualStyleBackColor = true;
            //
            // frmPresenceItem
            //
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(242, 248, 248);
            this.ClientSize = new Size(321, 220);
            this.MaximizeBox = false;
            this.MinimumSize = new Size(250, 111);
            this.Name = "frmPresenceItem";
            this.Text = "frmPresenceItem";
            this.TopMost = true;
            this.Load += frmPresenceItem_Load;
            bfClient.ResumeLayout(false);
            pnlTopPanel.ResumeLayout(false);
            ((ISupportInitialize)pictureBoxContact).EndInit();
            tabs.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
