/*
 * Embeds a web browser that opens a fixed host at construction and, when given a contact packet,
 * goes to that contact's web address. ShowContact ignores null contacts and ones whose XML matches
 * the last one shown, keeps a copy, and lets a "Web" value in a "Data" sub-packet override the
 * top-level one. The last such sub-packet wins, and an empty address leaves the page as it is.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
using UCClient;
using UCClient.Interfaces;

namespace UCClientUI;

[DesignerGenerated]
public class ctlBrowser : WebBrowser
{
	private IDeviceTelephony m_Device;

	private dbPacket m_CurrContact;

	private string m_host = "www.google.com";

	public ctlBrowser()
	{
		base.Navigating += ctlBrowser_Navigating;
		InitializeComponent();
		Navigate(m_host);
		AllowWebBrowserDrop = false;
	}

	/// <summary>
	/// Stores the telephony device and always returns true.
	/// </summary>
	public bool Initialize(IDeviceTelephony _Device)
	{
		m_Device = _Device;
		return true;
	}

	private void ctlBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
	{
	}

	public void ShowContact(dbPacket xCont)
	{
		if (xCont == null)
		{
			return;
		}
		if (m_CurrContact != null && m_CurrContact.OuterXml == xCont.OuterXml)
		{
			return;
		}
		m_CurrContact = xCont.Clone("");
		string url = m_CurrContact.get_Value("Web", null).ToString();
		foreach (dbPacket subPacket in m_CurrContact.get_SubPacket("Data", false).SubPackets)
		{
			if (subPacket.HasValue("Web"))
			{
				url = Conversions.ToString(subPacket.get_Value("Web", null));
			}
		}
		if (Strings.Len(url) != 0)
		{
			Navigate(url);
		}
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		// 
		// ctlBrowser
		// 
		ScriptErrorsSuppressed = true;
		ResumeLayout(false);
	}
}
