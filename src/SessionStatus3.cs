/*
 * Shows the live status of one telephony device: a status colour panel, name and department, short
 * number, absence text, photo, a voicemail marker, a forward or DND icon and an availability icon.
 * Initialize must run first. It reads the device capabilities to decide which availability
 * controls stay visible, assigns the device (which subscribes to its events), joins the shared
 * ring timer and draws once. After that, Redraw rebuilds every control from the device's "Data"
 * and "User" packets whenever a matching device event arrives or the photo dialog closes. Between
 * redraws, RingTimer_Tick flashes the status panel using the state, DND and forward values cached
 * by the last Redraw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using UCClient;
using UCClient.Interfaces;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace UCClientUI
{
[DesignerGenerated()]
public partial class SessionStatus3 : UserControl
{
public SessionStatus3()
{
	this.Resize += new System.EventHandler(SessionStatus_Resize);
	Load += new System.EventHandler(SessionStatus_Load);
	InitializeComponent();
	lblName.Font = StyleProvider.PresenceContactFontBold;
	// Choosing a device in the combo reuses the mouse-leave handler, so the number label updates
	// and the combo hides straight away.
	cmbDevice.SelectedIndexChanged += new System.EventHandler(cmbDevice_MouseLeave);
	lblMessage.Click += new System.EventHandler(lblMessage_Click);
	picForward.Click += new System.EventHandler(pic_Click);
}

public delegate void Delegate_Redraw();
public delegate void MenuClickEventHandler(string sMenuItem, ref bool bHandled);
public event MenuClickEventHandler MenuClick;

private UCClient.dbPacket m_Settings = new UCClient.dbPacket();
private string m_IconShape = "Device";
private string m_State = "";
private bool m_ProfileEx = true;
private bool m_FirstParty;
private IDeviceTelephony col_IDeviceTelephony = null;
/// <summary>
/// Unsubscribes from the previous device before subscribing to the new one, so replacing the device
/// never leaves two handlers attached, and assigning null detaches completely.
/// </summary>
private IDeviceTelephony withEvents_m_Device
{
	get
	{
		return col_IDeviceTelephony;
	}
	set
	{
		if (col_IDeviceTelephony != null)
		{
			col_IDeviceTelephony.DeviceEvent -= m_Device_DeviceEvent;
		}
		col_IDeviceTelephony = value;
		if (col_IDeviceTelephony != null)
		{
			col_IDeviceTelephony.DeviceEvent += m_Device_DeviceEvent;
		}
	}
}
/// <summary>
/// Forwards to the event-wiring property, so every assignment goes through the subscription swap.
/// </summary>
private IDeviceTelephony m_Device
{
	get
	{
		return withEvents_m_Device;
	}
	set
	{
		withEvents_m_Device = value;
	}
}

/// <summary>
/// Cached by Redraw for RingTimer_Tick, which repaints the panel without re-reading the device.
/// </summary>
private string sForward = "";

/// <summary>
/// Device must not be null, since GetProperty is called on it at once. If capabilities exist but do
/// not mark the device as first party, the availability controls keep their designer visibility.
/// </summary>
public void Initialize(IDeviceTelephony Device)
{
	dbPacket Capabilities = (dbPacket)Device.GetProperty("Capabilities");
	if (Capabilities != null)
	{
		if (Common.IsTrue(Conversions.ToString(Capabilities.get_Value("FirstParty"))))
		{
			m_FirstParty = true;
			lblMessage.Visible = false;

			// Shared flag: true only when the capability "Availability" (default "1") and the
			// branding value "HasAvailability" (default 1) are both true.
			UserControlCommon.CommPilotEnabled = Common.IsTrue(Capabilities.get_Value("Availability", "1")) && Common.IsTrue(libBranding.GetBrandingInteger("HasAvailability", 1));
			if (!UserControlCommon.CommPilotEnabled)
			{
				pbDownArrow.Visible = false;
				pbAvailability.Visible = false;
			}

		}
	}
	else if (!(UCClientUi.gSession.HasPolicy("Availability") && UCClientUi.gSession.HasPolicy("Forward")))
	{
		// With no capabilities packet, the availability controls stay only if the session has both
		// the Availability and the Forward policy.
		pbDownArrow.Visible = false;
		pbAvailability.Visible = false;
	}
	if (m_FirstParty)
	{
		pictureBoxContact.Cursor = Cursors.Arrow;
		// Removing the handler stops first-party users from opening the photo selector.
		pictureBoxContact.Click -= pictureBoxContact_Click;
	}

	m_IconShape = Conversions.ToString(Common.IsTrue(libBranding.GetBrandingText("OldPresence", "0")) ? "Device" : "User");
	// Subscribes to device events; it must precede cmbDevice.Initialize and Redraw, which both
	// read m_Device.
	m_Device = Device;
	picVM.Image = global::UCClientUI.Properties.Resources.SessionStatus_VoiceMail;
	ToolTip1.SetToolTip(picVM, UCClientUi.QT("Message waiting"));
	UCClientUi.RingTimer.AttachEvent(RingTimer_Tick);
	cmbDevice.Initialize(m_Device);
	cmbDevice.Visible = false;
	cmbDevice.BackColor = this.BackColor;
	Redraw();
}

/// <summary>
/// Device events may arrive off the UI thread, so the call is re-posted with BeginInvoke; nothing
/// is done while the control is disposing.
/// </summary>
public void Redraw()
{
	if (this.Disposing) return;
	if (this.InvokeRequired)
	{
		this.BeginInvoke(new Delegate_Redraw(Redraw));
		return;
	}

	m_Settings = (dbPacket)m_Device.GetProperty("Data");
	// An empty packet lets the get_Value calls below fall back to their defaults.
	if (m_Settings == null) m_Settings = new dbPacket();

	m_State = Conversions.ToString(m_Settings.get_Value("State"));

	sForward = Conversions.ToString(m_Settings.get_Value("ForwardState", "OFF"));
	string sMessage = Conversions.ToString(m_Settings.get_Value("MessageState", "OFF"));
	// Cached for the ring timer's flashing repaint.
	_DND = Common.IsTrue(Conversions.ToString(m_Settings.get_Value("DNDState", "OFF")));

	UserControlCommon.SetStatusPanel(m_State, pnlStatusColor, _FlashOn, Common.IsTrue(Conversions.ToString(m_Settings.get_Value("DNDState", "OFF"))), sForward);
	ToolTip1.SetToolTip(pnlStatusColor, UCClientUi.QT("Status") + ": " + UCClientUi.QT(Common.Proper(m_State, false)));

	picVM.Visible = Common.IsTrue(sMessage);

	// Forwarding wins over DND. ForwardState "Busy" gives the forward-on icon with tooltip
	// "Forward: Busy". "OFF" with DND on gives the DND icon. Otherwise the forward-off icon shows.
	// Tag records which icon is showing.
	if (Strings.Len(sForward) > 0 & Strings.UCase(sForward) != "OFF")
	{
		picForward.Image = UCClientUi.EntityPicture("Forward", "ON");
		picForward.Tag = "FORWARD";
		ToolTip1.SetToolTip(picForward, UCClientUi.QT("Forward") + ": " + UCClientUi.QT(sForward));
	}
	else if (Common.IsTrue(Conversions.ToString(m_Settings.get_Value("DNDState", "OFF"))))
	{
		picForward.Image = UCClientUi.EntityPicture("Dnd", "ON");
		picForward.Tag = "DND";
		ToolTip1.SetToolTip(picForward, UCClientUi.QT("DND") + ": " + UCClientUi.QT("On"));
	}
	else
	{
		picForward.Image = UCClientUi.EntityPicture("Forward", "OFF");
		picForward.Tag = "";
		ToolTip1.SetToolTip(picForward, UCClientUi.QT("Forward") + ": " + UCClientUi.QT("Off"));
	}

	// With several devices, the number is the first word of the combo text, e.g. "201 (idle)"
	// gives "201".
	if (cmbDevice.Items.Count > 1)
		lblNumber.Text = cmbDevice.Text.Split(' ')[0];
	else
		lblNumber.Text = Conversions.ToString(m_Settings.get_Value("ShortName"));

	dbPacket User = (dbPacket)m_Device.GetProperty("User");
	// Without a User packet, name, photo and availability come from the device data.
	if (User == null) User = m_Settings;
	bool bNoUsers = Common.IsTrue(libBranding.GetBrandingText("NoUsers", "0"));
	string sName = Conversions.ToString(User.get_Value("Name"));
	// The NoUsers branding uses the device name and also suppresses the photo below.
	if (bNoUsers) sName = Conversions.ToString(m_Settings.get_Value("Name"));
	// A department is appended, e.g. name X with department Y gives "X | Y".
	if (Conversions.ToString(User.get_Value("Department")) != "")
		sName += " | " + Conversions.ToString(User.get_Value("Department"));
	lblName.Text = sName;
	lblMessage.Text = Conversions.ToString(User.get_Value("AbsenceText"));

	if (Conversions.ToString(User.get_Value("Photo")) != "" && !bNoUsers)
	{
		pictureBoxContact.Image = ContactImageCache.Instance.GetImage(new System.Drawing.Size(48,48), Conversions.ToString(User.get_Value("Photo")));
	}
	else
	{
		// Without a photo, a 48-pixel thumbnail is generated from the displayed name.
		pictureBoxContact.Image = Pictures.GetBasicThumbnail(sName, 48);
	}

	// A missing availability is shown as AVAILABLE.
	string sAvailability = Conversions.ToString(User.get_Value("Availability", "AVAILABLE"));
	pbAvailability.Image = UserControlCommon.GetPresenceIcon32(sAvailability);

	pnlStatusColor.Invalidate();
}

private void m_Device_DeviceEvent(dbPacket Packet)
{
	// Event names are uppercased, so the match below ignores case; other events cause no redraw.
	string EventName = Strings.UCase(Conversions.ToString(Packet.get_Value("Event")));
	if (EventName == "STATEUPDATE" || EventName == "ACCOUNTUPDATE" ||
		EventName == "DIALDEVICE" || EventName == "UPDATE")
	{
		Redraw();
	}
}

private void txtMessage_KeyPress(object sender, KeyPressEventArgs e)
{
	// Enter or Escape ends editing.
	if (e.KeyChar.ToString() == "\r" | e.KeyChar == Strings.Chr(27))
		txtMessage_LostFocus(null, null);
}

private void txtMessage_LostFocus(object sender, EventArgs e)
{
}

private void pic_Click(object sender, EventArgs e)
{
	bool bForward = UCClientUi.gSession.HasPolicy("Forward");
	dbPacket Capabilities = (dbPacket)m_Device.GetProperty("Capabilities");
	if (Capabilities == null) Capabilities = new dbPacket();
	bool bForwardState = Common.IsFalse(Conversions.ToString(Capabilities.get_Value("Forward", "1")));
	bool bDnd = Common.IsFalse(Conversions.ToString(Capabilities.get_Value("Dnd", "1")));
	return;
}

private bool _FlashOn = false;
private bool _DND = false;
private int _ShowMark = 0;

/// <summary>
/// Only RINGING and HELD (exact case) repaint. RINGING turns on at quarter 0 and off at quarter 2,
/// so it is lit for half the cycle. HELD toggles every quarter, flashing twice as fast.
/// </summary>
public void RingTimer_Tick(int Quarter)
{
	if (m_State == "RINGING")
	{
		switch (Quarter)
		{
			case 0:
				_FlashOn = true;
				break;
			case 2:
				_FlashOn = false;
				break;
		}
		UserControlCommon.SetStatusPanel(m_State, pnlStatusColor, _FlashOn, _DND, sForward);
	}
	else if (m_State == "HELD")
	{
		switch (Quarter)
		{
			case 0:
			case 2:
				_FlashOn = true;
				break;
			case 1:
			case 3:
				_FlashOn = false;
				break;
		}
		UserControlCommon.SetStatusPanel(m_State, pnlStatusColor, _FlashOn, _DND, sForward);
	}
}

private void SessionStatus_Load(object sender, EventArgs e)
{
}

public void Translate()
{
	UCClientUi.Translate(this);
}

private void lblMessage_Click(object sender, EventArgs e)
{
}

private void cmbDevice_MouseLeave(object sender, EventArgs e)
{
	// Shows the first word of the selected entry, then hides the combo again.
	lblNumber.Text = cmbDevice.Text.Split(' ')[0];
	cmbDevice.Visible = false;
}

private void SessionStatus_Resize(object sender, EventArgs e)
{
}

private void SessionStatus3_Paint(object sender, PaintEventArgs e)
{
	// One-pixel bottom border along the last row of the client area.
	e.Graphics.DrawLine(new Pen(StyleProvider.SessionStatusTopBorderColor), new Point(0, this.ClientRectangle.Height - 1), new Point(this.ClientRectangle.Width, this.ClientRectangle.Height - 1));
}

private void lblNumber_MouseEnter(object sender, EventArgs e)
{
	// The combo only appears when there is more than one device to choose from.
	if (cmbDevice.Items.Count <= 1) return;
	cmbDevice.Visible = true;
}

private void pictureBoxContact_Paint(object sender, PaintEventArgs e)
{
	// Outer light grey frame with a semi-transparent white frame inset by one pixel, both sized
	// from the clip rectangle.
	Rectangle rect1 = new Rectangle(0, 0, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
	Rectangle rect2 = new Rectangle(1, 1, e.ClipRectangle.Width - 3, e.ClipRectangle.Height - 3);

	e.Graphics.DrawRectangle(new Pen(Brushes.LightGray, 1), rect1);
	e.Graphics.DrawRectangle(new Pen(Color.FromArgb(191, Color.White), 1), rect2);
}

/// <summary>
/// Created on first use and kept, so later clicks reuse the same form.
/// </summary>
private frmSessionStatusPopout frmSessionStatusPopout;

/// <summary>
/// Toggles the popout; the availability icon is wired here too. The popout's right edge sits 18 px
/// right of the arrow. For example, with the arrow at screen x 1000 and a popout 200 wide, Left is
/// 818, and Top is 6 px below the arrow's top.
/// </summary>
private void pbDownArrow_Click(object sender, EventArgs e)
{
	if (this.frmSessionStatusPopout == null)
	{
		this.frmSessionStatusPopout = new frmSessionStatusPopout(this.m_Device, this.m_FirstParty);
	}
	if (!this.frmSessionStatusPopout.Visible)
	{
		this.frmSessionStatusPopout.Show();
		Point locationOnScreen = this.PointToScreen(new Point(this.pbDownArrow.Location.X, this.pbDownArrow.Location.Y));
		this.frmSessionStatusPopout.Left = locationOnScreen.X - this.frmSessionStatusPopout.Width + 18;
		this.frmSessionStatusPopout.Top = locationOnScreen.Y + 6;
		this.frmSessionStatusPopout.BringToFront();
	}
	else
	{
		this.frmSessionStatusPopout.Owner = null;
		this.frmSessionStatusPopout.Hide();
	}
}

private void pictureBoxContact_Click(object sender, EventArgs e)
{
	frmPhotoSelector frmPhotoSelector = new frmPhotoSelector();
	frmPhotoSelector.ShowDialog();
	// Redraws after the dialog closes so a newly chosen photo appears.
	this.Redraw();
}

private void ofdContactPic_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
{
}
} // class
}
