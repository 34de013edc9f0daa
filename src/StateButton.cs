/*
 * Shows one device state (forward, DND or messages) as an icon and caption that act as a single
 * button. Initialize stores the uppercased type and subscribes to device events, and Redraw reads
 * the matching "<TYPE>State" property. Clicks toggle DND or dial voicemail, and hovering swaps the
 * background and border colour.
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
public partial class StateButton : UserControl
{
public StateButton()
{
	this.Paint += new PaintEventHandler(StateButton_Paint);
	this.MouseLeave += new System.EventHandler(StateButton_MouseLeave);
	this.MouseEnter += new System.EventHandler(StateButton_MouseEnter);
	this.Click += new System.EventHandler(StateButton_Click);
	InitializeComponent();
	// The child labels forward clicks and hover to the same handlers, so the whole tile behaves as
	// one button.
	Pic.Click += new System.EventHandler(StateButton_Click);
	Pic.MouseEnter += new System.EventHandler(StateButton_MouseEnter);
	Pic.MouseLeave += new System.EventHandler(StateButton_MouseLeave);
	Label1.Click += new System.EventHandler(StateButton_Click);
	Label1.MouseEnter += new System.EventHandler(StateButton_MouseEnter);
	Label1.MouseLeave += new System.EventHandler(StateButton_MouseLeave);
}

public delegate void Delegate_Redraw();

private string m_Type = "";
private string m_State = "";
private bool m_MouseOver = false;
private IDeviceTelephony col_IDeviceTelephony = null;
/// <summary>
/// Unsubscribes the old device before subscribing the new one, so at most one handler stays
/// attached.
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
/// Returns true and draws only for FORWARD, MESSAGE or DND; any other type returns false, yet the
/// device is already assigned and subscribed.
/// </summary>
public bool Initialize(IDeviceTelephony _Device, string sStateType)
{
	m_Device = _Device;
	m_Type = Strings.UCase(sStateType);
	switch (m_Type)
	{
		case "FORWARD":
		case "MESSAGE":
		case "DND":
			Redraw();
			return true;
	}
	return false;
}

public void Translate()
{
	UCClientUi.Translate(this);
}

private void m_Device_DeviceEvent(dbPacket Packet)
{
	// Only ACCOUNTUPDATE causes a redraw.
	if (Strings.UCase(Conversions.ToString(Packet.get_Value("Event"))) == "ACCOUNTUPDATE")
	{
		Redraw();
	}
}

/// <summary>
/// Re-posts to the UI thread when needed. The property name is built from the type, e.g. "DND"
/// gives "DNDState".
/// </summary>
public void Redraw()
{
	if (this.InvokeRequired)
	{
		this.BeginInvoke(new Delegate_Redraw(Redraw));
		return;
	}
	m_State = System.Convert.ToString(m_Device.GetProperty(m_Type + "State"));
	if (m_Type == "MESSAGE")
	{
		// A false message state is shown as the translated "(None)"; the icon is ON or OFF
		// according to whether the state is true.
		if (Common.IsFalse(m_State))
		{
			m_State = "(" + UCClientUi.QT("None") + ")";
		}
		Label1.Text = UCClientUi.QT("Messages") + ": " + m_State;
		Pic.Image = UCClientUi.EntityPicture(m_Type, Conversions.ToString(Common.IsTrue(m_State) == true ? "ON" : "OFF"));
	}
	else
	{
		Pic.Image = UCClientUi.EntityPicture(m_Type, m_State);
		Label1.Text = UCClientUi.QT(Common.Proper(m_Type, false)) + ": " + UCClientUi.QT(Common.Proper(m_State, false));
	}
}

private void StateButton_Click(object sender, EventArgs e)
{
	switch (m_Type)
	{
		case "FORWARD":
			break;
		case "DND":
			// Only an exact "ON" counts as on; any other state sends "ON".
			if (m_State == "ON")
				m_Device.Feature(m_Type, "OFF");
			else
				m_Device.Feature(m_Type, "ON");
			break;
		case "MESSAGE":
			m_Device.MakeCall("VM", "");
			break;
	}
}

private void StateButton_MouseEnter(object sender, EventArgs e)
{
	m_MouseOver = true;
	// Dropping the background image shows the plain BackColor while hovered; MouseLeave restores
	// it, and Invalidate repaints the border.
	this.BackgroundImage = null;
	this.Invalidate();
}

private void StateButton_MouseLeave(object sender, EventArgs e)
{
	m_MouseOver = false;
	this.BackgroundImage = global::UCClientUI.Properties.Resources.PanelBack;
	this.Invalidate();
}

private void StateButton_Paint(object sender, PaintEventArgs e)
{
	// Cornflower blue border while hovered, light blue otherwise.
	e.Graphics.DrawRectangle(m_MouseOver == true ? System.Drawing.Pens.CornflowerBlue : System.Drawing.Pens.LightBlue, new System.Drawing.Rectangle(0, 0, this.Width - 1, this.Height - 1));
}
} // class StateButton
}
