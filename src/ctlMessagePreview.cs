/*
 * Shows one chat notification inside the preview window. Render fills the caption, photo, subject
 * and message text from a packet according to its Cause, then restarts the fade timer. Initialize
 * attaches a telephony device whose DeviceEvent triggers ReDraw, which picks the current
 * connection by state priority. The action buttons and the close box forward commands to the tray
 * menu and then remove this preview by Id and entity type. Mouse-downs on the panels and labels
 * hand dragging and resizing to Windows through the preview window's handle. Initialize, Render
 * and ForceClose re-post themselves to the UI thread with BeginInvoke when called from another
 * thread.
 */
using System;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Drawing;
using UCClient;
namespace UCClientUI
{
	public partial class ctlMessagePreview
	{
		internal TrayMenu3 oTrayMenu;
		internal string Hash;
		public bool Permanent;

		private dbPacket m_xContact = null;

		/// <summary>
		/// Upper-cased entity type from the last Render call; btnActions_Click compares it with
		/// "MESSAGE".
		/// </summary>
		private string m_Type = "";
		private bool m_DialOnly = false;

		private enum ChatType
		{
			TwoParty,
			Group
		}
		/// <summary>
		/// Render resets this to Group on every chat packet and switches to TwoParty only for class
		/// type "MB".
		/// </summary>
		private ChatType m_ChatType = ChatType.Group;
		/// <summary>
		/// Translated once, when the control is constructed.
		/// </summary>
		private string trUnknown = UCClientUi.QT("Unknown", false, "", "");


		/// <summary>
		/// Backing field for m_Device. The setter detaches the handler from the old device before
		/// attaching it to the new one, so assigning the same device twice leaves exactly one
		/// subscription.
		/// </summary>
		UCClient.Interfaces.IDeviceTelephony withEvents_m_Device;
		public UCClient.Interfaces.IDeviceTelephony m_Device {
			get { return withEvents_m_Device; }
			set {
				if ((withEvents_m_Device != null)) {
					withEvents_m_Device.DeviceEvent -= WithEvents_m_Device_DeviceEvent;
				}
				withEvents_m_Device = value;
				if ((withEvents_m_Device != null)) {
					withEvents_m_Device.DeviceEvent += WithEvents_m_Device_DeviceEvent;
				}
			}
		}

		private dbPacket m_CurrConn = null;
		private dbPacket m_CurrContact = null;
		private string m_CurrState = "";
		private string m_CurrConnId = "";
		private string m_ActiveConnId = "";
		private string m_ThreadId = "";

		/// <summary>
		/// Ten slots, but the Load handler fills only indices 1 to 7; slots 0, 8 and 9 stay null,
		/// and btnAction8 is not stored here.
		/// </summary>
		public PictureBoxRollover[] btnActions = new PictureBoxRollover[10];
		frmPreview3 _ParentForm;

		private PreviewItemState _ItemState = PreviewItemState.Expanded;

		/// <summary>
		/// The designer already wires btnAction1_Click and btnAction2_Click, so a click on those
		/// buttons runs the specific handler first and then btnActions_Click, which raises the
		/// button's Tag.
		/// </summary>
		public ctlMessagePreview(frmPreview3 ParentForm)
		{
			this.InitializeComponent();
			this._ParentForm = ParentForm;

			btnAction1.Click += btnActions_Click;
			btnAction2.Click += btnActions_Click;
			btnAction3.Click += btnActions_Click;
			btnAction4.Click += btnActions_Click;
			btnAction5.Click += btnActions_Click;
			btnAction6.Click += btnActions_Click;
			btnAction7.Click += btnActions_Click;

			// ResizeRedraw repaints the whole control on every size change; double buffering keeps
			// that repaint from flickering.
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		private string _Id;
		public string Id { get { return _Id; } }

		private string _EntityType;

		/// <summary>
		/// m_Device is assigned before the thread check, so on a worker thread the device is hooked
		/// there and assigned again on the UI thread; the setter's detach-then-attach keeps that to
		/// one subscription. The caller returns before Id and the tooltips are set.
		/// </summary>
		public void Initialize(UCClient.Interfaces.IDevice Device, string Id)
		{
			m_Device = (UCClient.Interfaces.IDeviceTelephony)Device;
			if ((this.InvokeRequired)) {
				this.BeginInvoke(new Delegate_Initialize(Initialize), Device, Id);
				return;
			}

			this._Id = Id;

			// The branding integer is turned into a string so Common.IsTrue can read it; the
			// default 0 applies when the key is absent.
			m_DialOnly = Common.IsTrue(Convert.ToString(libBranding.GetBrandingInteger("DialOnly", 0)));

			toolTip1.SetToolTip(btnAction1, UCClientUi.QT("Reply", false, "", ""));
			toolTip1.SetToolTip(btnAction2, UCClientUi.QT("Dismiss", false, "", ""));
		}

		/// <summary>
		/// Tries the states RINGING, DIALBACK, CONNECTED, HELD and then "*", keeping the first
		/// non-empty id. For example, with no ringing call but one held call, the HELD id wins.
		/// Runs on whatever thread raised the device event.
		/// </summary>
		private void ReDraw()
		{
			m_CurrConnId = m_Device.GetConnectionId("RINGING");
			if (Microsoft.VisualBasic.Strings.Len(m_CurrConnId) == 0) {
				m_CurrConnId = m_Device.GetConnectionId("DIALBACK");
			}
			if (Microsoft.VisualBasic.Strings.Len(m_CurrConnId) == 0) {
				m_CurrConnId = m_Device.GetConnectionId("CONNECTED");
			}
			if (Microsoft.VisualBasic.Strings.Len(m_CurrConnId) == 0) {
				m_CurrConnId = m_Device.GetConnectionId("HELD");
			}
			if (Microsoft.VisualBasic.Strings.Len(m_CurrConnId) == 0) {
				m_CurrConnId = m_Device.GetConnectionId("*");
			}

			if (Microsoft.VisualBasic.Strings.Len(m_CurrConnId) > 0) {
				// Needs m_Device to be a concrete UCClient.Device; any other IDeviceTelephony
				// fails this cast.
				m_CurrConn = ((UCClient.Device)m_Device).GetConnection(m_CurrConnId);
				if ((m_CurrConn != null)) {
					m_CurrConn.Valid();
					return;
				}
			}
		}

		private void WithEvents_m_Device_DeviceEvent(dbPacket Packet)
		{
			ReDraw();
		}


		public void Render(string sEntityType, dbPacket xValues, bool Add)
		{
			if ((this.InvokeRequired)) {
				this.BeginInvoke(new Delegate_Render(Render), sEntityType, xValues, Add);
				return;
			}

			this._EntityType = sEntityType;

			picIcon.Image = Resources.GetPicture("Chat_Icon");

			// The entity type and icon are already set when a null packet returns here, so the
			// caption text, photo and timer stay as they were.
			if ((xValues == null)) {
				return;
			}
			xValues.get_SubPacket("Actions", true).Clone("");

			// Zero means the user's fade setting, so every rendered packet restarts the fade
			// countdown.
			SetTimer(0);

			// Shows the control without activating it, so the notification does not take focus
			// from the user's current window.
			Win32.ShowWindow(this.Handle, Win32.SW_SHOWNOACTIVATE);

			m_Type = Strings.UCase(sEntityType);

			// Only CHATNEW and CHATUPDATE change the display; CHATNEW falls through to the
			// CHATUPDATE branch. Any other type still reaches ReDraw.
			switch (Strings.UCase(sEntityType)) {
				case "CHATNEW":

				case "CHATUPDATE":
					string sCause = System.Convert.ToString(xValues.get_Value("Cause", null));
					// The name falls back to User\ShortName when User\Name is absent.
					string sFirstName = System.Convert.ToString( xValues.get_Value("User\\Name", xValues.get_Value("User\\ShortName", null)));
					string sThreadName = "";
					string sThreadChat = System.Convert.ToString(xValues.get_Value("ThreadChat\\Body", ""));
					if (sFirstName.Trim() != "")
					{
						// With a name "A" and a chat body "B", the title reads "A (B)".
						sThreadName = string.Format("{0} ({1})", sFirstName, sThreadChat);
					}
					else
					{
						sThreadName = sThreadChat;
					}
					string sThreadMessage = System.Convert.ToString(xValues.get_Value("Body", ""));
					string sThreadPhoto = System.Convert.ToString(xValues.get_Value("ThreadChat\\ThreadPhoto", ""));


					m_ThreadId = System.Convert.ToString(xValues.get_Value("ThreadChatId", null));
					m_ChatType = ChatType.Group;
					// For two-party chats the title is just the sender's name and the photo key
					// comes from the sender, not the thread.
					if (System.Convert.ToString(xValues.get_Value("ThreadChat\\ClassType", null)) == "MB")
					{
						this.m_ChatType = ChatType.TwoParty;
						sThreadName = sFirstName;
						sThreadPhoto = System.Convert.ToString(xValues.get_Value("User\\Photo", null));
					}
					// An unlisted Cause leaves Caption holding the previous text, while the
					// message body still comes from Body.
					switch (sCause) {
						case "NEWUSERTHREAD":
							Caption.Text = UCClientUi.QT("New chat", false, "", "");
							sThreadMessage = (string)xValues.get_Value("User\\Name", "");
							break;
						case "NEWINFO":
							Caption.Text = UCClientUi.QT("New information", false, "", "");
							break;
						case "NEWFILE":
							Caption.Text = UCClientUi.QT("New file", false, "", "");
							break;
						case "NEWPICTURE":
							Caption.Text = UCClientUi.QT("New picture", false, "", "");
							break;
						case "NEWMESSAGE":
							Caption.Text = UCClientUi.QT("New message", false, "", "");
							break;
						case "NEWADMIN":
							Caption.Text = UCClientUi.QT("New administrator", false, "", "");
							sThreadMessage = UCClientUi.QT("Invited to chat group", false, "", "");
							break;
						case "NEWMEMBER":
							Caption.Text = UCClientUi.QT("New member", false, "", "");
							sThreadMessage = UCClientUi.QT("Invited to chat group", false, "", "");
							break;
						case "PREVIOUSMEMBER":
							Caption.Text = UCClientUi.QT("Removed from chat group", false, "", "");
							sThreadMessage = UCClientUi.QT("Removed from chat group", false, "", "");
							break;
						case "RESYNC":
							Caption.Text = UCClientUi.QT("New messages", false, "", "");
							sThreadMessage = UCClientUi.QT("You have new messages.", false, "", "");
							break;
						case "NEWSUBJECT":
							Caption.Text = UCClientUi.QT("New group subject", false, "", "");
							// A subject change shows the old subject as the title and the body
							// prefixed with "> ".
							sThreadName = System.Convert.ToString(xValues.get_Value("OldSubject", null));
							sThreadMessage = "> " + sThreadMessage;
							break;
						case "NEWPHOTO":
							Caption.Text = UCClientUi.QT("New photo", false, "", "");
							sThreadMessage = UCClientUi.QT("New photo", false, "", "");
							break;
					}

					Image oContactPicture = null;
					// Asks the device for the 48-pixel photo; when there is no key or the lookup
					// returns null, a thumbnail generated from the title text is used.
					if ((Strings.Len(sThreadPhoto) > 0)) {
						oContactPicture = this.m_Device.GetPicture("Photo.48", sThreadPhoto);
					}
					if ((oContactPicture == null)) {
						oContactPicture = (Bitmap)UCClient.Pictures.GetBasicThumbnail(sThreadName, 48);
					}

					m_xContact = xValues;
					calPhoto.Image = oContactPicture;
					calSubject.Text = sThreadName;

					// In Add mode each new message goes on its own line under the earlier ones;
					// otherwise the text is replaced.
					if (Add) {
						if (calMessage.Text.Length == 0) {
							calMessage.Text = sThreadMessage;
						} else {
							calMessage.Text = calMessage.Text + "\r\n" + sThreadMessage;
						}
					} else {
						calMessage.Text = sThreadMessage;
					}


					// Stores the mark-read command for this thread; both pbClose_Click and
					// IgnoreChat raise it.
					pbClose.Tag = "setread(message,Id=" + Convert.ToString(xValues.get_Value("ThreadChat\\Id", null)) + ")";
					Permanent = true;
					break;
			}

			ReDraw();

		}

		/// <summary>
		/// Draws Icon centred onto Background and returns that same bitmap, which is changed in
		/// place. A 48x48 background with a 16x16 icon puts it at (16,16); odd sizes round down
		/// through integer division.
		/// </summary>
		private Bitmap GetCRMIcon(Bitmap Background, Bitmap Icon)
		{
			Bitmap functionReturnValue = default(Bitmap);
			using (Graphics graphICs = Graphics.FromImage(Background)) {
				graphICs.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
				int iX = Background.Width / 2 - Icon.Width / 2;
				int iY = Background.Height / 2 - Icon.Height / 2;
				graphICs.DrawImage(Icon, new Point(iX, iY));
			}
			functionReturnValue = Background;
			return functionReturnValue;
		}

		private void btnActions_Click(object sender, EventArgs e)
		{
			// Raises the clicked button's Tag with the last rendered packet as its parameter.
			oTrayMenu.RaiseAction(Convert.ToString(((Control)sender).Tag), m_xContact);
			if (m_Type == "MESSAGE") {
				oTrayMenu.RemovePreviewMulti(Convert.ToString(this.Tag), "MESSAGE");
			}
		}


		private void frmPreview3_MouseMove(object sender, EventArgs e)
		{
			SetTimer(0, false);
			pbClose.Visible = true;
		}

		public void SetTimer(int iDuration)
		{
			SetTimer(iDuration, true);
		}
		/// <summary>
		/// Zero means use User\FadeTimer, defaulting to 5000 ms. The timer restarts only when the
		/// interval changes or bReset is true, so SetTimer(0, false) with an unchanged 5000 ms
		/// setting lets the running countdown continue.
		/// </summary>
		public void SetTimer(int iDuration, bool bReset)
		{
			if (iDuration == 0)
			{
				iDuration = Common.ConvertToInt32( Common.xCombinedSettings.get_Value("User\\FadeTimer", "5000"));

			}

			if ((FadeTimer.Interval != iDuration) | bReset)
			{
				FadeTimer.Enabled = false;
				FadeTimer.Interval = iDuration;
				FadeTimer.Enabled = true;
			}
		}

		public void ForceClose()
		{
			if ((this.InvokeRequired)) {
				this.BeginInvoke(new Delegate_ForceClose(ForceClose));
				return;
			}
		}

		private void calPicture_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if ((calPhoto.Image != null)) {
				// DrawRectangle covers width+1 pixels, so a 48-pixel box uses 0..47; the inner
				// frame is one pixel inside in semi-transparent white (alpha 191).
				Rectangle border = new Rectangle(0, 0, calPhoto.Width - 1, calPhoto.Height - 1);
				Rectangle border1 = new Rectangle(1, 1, calPhoto.Width - 3, calPhoto.Height - 3);
				e.Graphics.DrawRectangle(new Pen(System.Drawing.Brushes.LightGray), border);
				e.Graphics.DrawRectangle(new Pen(Color.FromArgb(191, System.Drawing.Color.White)), border1);
			}
		}

		/// <summary>
		/// Acts only when the state changes, so a repeated Collapsed cannot overwrite the height
		/// saved before the first collapse.
		/// </summary>
		public PreviewItemState ItemState
		{
			get { return _ItemState; }
			set
			{
				if (_ItemState != value) {
					_ItemState = value;
					switch (_ItemState) {
						case PreviewItemState.Collapsed:
							CollapseForm();
							break;
						case PreviewItemState.Expanded:
							ExpandForm();
							break;
					}
				}
			}
		}

		/// <summary>
		/// Height before collapsing; zero means never collapsed, and ExpandForm then uses the
		/// designer height of 129.
		/// </summary>
		private int PreCollapseSize;

		private void CollapseForm()
		{
			this.PreCollapseSize = this.Height;
			// Leaves only the caption strip, 24 + 2 = 26 pixels.
			this.Height = panelCaption.Height + 2;
			pbResizeGroup.Visible = false;
		}

		private void ExpandForm()
		{
			if (PreCollapseSize != 0) {
				this.Height = PreCollapseSize;
			} else {
				this.Height = 129;
			}
			pbResizeGroup.Visible = true;
		}

		private void pbClose_Click(object sender, EventArgs e)
		{
			oTrayMenu.RaiseAction(Convert.ToString(((Control)sender).Tag), null);
			oTrayMenu.RemovePreviewMulti(this.Id, this._EntityType);
		}

		private void ctlCallPreview3_Load(object sender, EventArgs e)
		{
			btnActions[1] = btnAction1;
			btnActions[2] = btnAction2;
			btnActions[3] = btnAction3;
			btnActions[4] = btnAction4;
			btnActions[5] = btnAction5;
			btnActions[6] = btnAction6;
			btnActions[7] = btnAction7;
		}

		/// <summary>
		/// Releasing capture and sending a caption hit to the preview window's handle makes Windows
		/// drag the whole window, not this control. Also wired to MouseMove on the caption, so
		/// moving with the left button held starts a drag.
		/// </summary>
		private void MouseDownMove(object sender, MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left) {
				ReleaseCapture();
				UCClientUi.gTrayMenu3.PreviewWindow.Moving = true;
				SendMessage(UCClientUi.gTrayMenu3.PreviewWindow.Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
			}
		}

		private void MouseDownResize(object sender, MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left) {
				ReleaseCapture();
				// HTRIGHT lets the drag change only the window width, although the grip sits at
				// the bottom-right corner.
				SendMessage(UCClientUi.gTrayMenu3.PreviewWindow.Handle, WM_NCLBUTTONDOWN, HTRIGHT, 0);
			}
		}

		bool m_Moving = false;

		private void frmPreview3_Deactivate(object sender, System.EventArgs e)
		{
			this.Invalidate(true);
		}

		private void frmPreview3_Activated(object sender, System.EventArgs e)
		{
			this.Invalidate(true);
		}

		/// <summary>
		/// Called from Resize so the docked panels and the corner images repaint at their new
		/// positions.
		/// </summary>
		private void InvalidateControls()
		{
			panelBottom.Invalidate(true);
			panelCaption.Invalidate(true);
			panelContact.Invalidate(true);

			pbResizeGroup.Invalidate(true);
			pbClose.Invalidate(true);
		}

		private void frmPreview3_Resize(object sender, System.EventArgs e)
		{
			InvalidateControls();
		}

		private void frmPreview3_ResizeEnd(object sender, System.EventArgs e)
		{
			InvalidateControls();
		}

		private void pbHelp_Click(object sender, System.EventArgs e)
		{
			UCClientUI.Help.ShowHelp(1007);
		}

		private void panelCaption_Click(object sender, EventArgs e)
		{
			// The tray menu decides how this item expands among the other previews.
			UCClientUi.gTrayMenu3.ExpandPreviewItem(this);
		}

		private void btnAction1_Click(object sender, System.EventArgs e)
		{
			ReplyChat();
		}

		private void btnAction2_Click(object sender, System.EventArgs e)
		{
			IgnoreChat();
		}

		/// <summary>
		/// Opens the thread by raising "MESSAGE" with the thread id, then removes this preview.
		/// </summary>
		private void ReplyChat()
		{
			dbPacket xParams = new dbPacket();
			xParams.set_Value("Id", null, m_ThreadId);

			UCClientUi.gTrayMenu3.RaiseAction("MESSAGE", xParams);
			oTrayMenu.RemovePreviewMulti(this.Id, this._EntityType);
		}

		/// <summary>
		/// Marks the thread read up to the current UTC time, which requires the device to implement
		/// IDeviceChat. It then raises the close command and removes the preview.
		/// </summary>
		private void IgnoreChat()
		{
			((UCClient.Interfaces.IDeviceChat)m_Device).SetRead3(m_ThreadId, System.DateTime.Now.ToUniversalTime());
			oTrayMenu.RaiseAction(Convert.ToString(this.pbClose.Tag), null);
			oTrayMenu.RemovePreviewMulti(this.Id, this._EntityType);
		}

		/// <summary>
		/// Signatures used to re-post calls to the UI thread with BeginInvoke.
		/// </summary>
		private delegate void Delegate_ForceClose();
		private delegate void Delegate_Initialize(UCClient.Interfaces.IDevice Device, string Id);
		private delegate void Delegate_Render(string sEntityType, dbPacket xValues, bool Add);
	}
}
