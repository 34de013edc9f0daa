/*
 * A WebBrowser that shows embedded map pages built from m_host plus a query string. Initialize
 * attaches a telephony device; the m_Device setter moves the DeviceEvent subscription from the old
 * device to the new one, and a READY event centres the map on the device's location. ShowContact
 * centres the map on a contact's coordinates and skips packets whose XML matches the one already
 * shown.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace UCClientUI
{
	public class ctlMap : WebBrowser
	{
		public ctlMap()
		{
			this.Navigating += ctlMap_Navigating;
			ScriptErrorsSuppressed = true;
			// Field initializers run before the constructor body, so m_host is already set here.
			Navigate(m_host);
			AllowWebBrowserDrop = false;
		}
		private UCClient.Interfaces.IDeviceTelephony withEvents_m_Device;
		public UCClient.Interfaces.IDeviceTelephony m_Device
		{
			get
			{
				return withEvents_m_Device;
			}
			set
			{
				if (withEvents_m_Device != null)
				{
					// Unsubscribing the previous device stops events from a replaced device from
					// reaching this map.
					withEvents_m_Device.DeviceEvent -= m_Device_DeviceEvent;
				}
				withEvents_m_Device = value;
				if (withEvents_m_Device != null)
				{
					withEvents_m_Device.DeviceEvent += m_Device_DeviceEvent;
				}
			}
		}
		private string m_host = "maps.google.com";
		public bool Initialize(UCClient.Interfaces.IDeviceTelephony _Device)
		{
			m_Device = _Device;
			return true;
		}
		public void SearchLatLong(string dLatitude, string dLongitude, int iZoom = 10)
		{
			// For example, "52.5", "13.4" and zoom 10 produce
			// "maps.google.com?output=embed&z=10&ll=52.5,13.4".
			Navigate(m_host + "?output=embed&z=" + iZoom + "&ll=" + dLatitude + "," + dLongitude);
		}
		public void SearchPostcode(string sPostCode)
		{
			Navigate(m_host + "?output=embed&z=15&g=" + sPostCode);
		}
		private void ctlMap_Navigating(System.Object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
		{
		}

		private UCClient.dbPacket m_CurrContact;
		public void ShowContact(UCClient.dbPacket xCont)
		{
			int iZoom = 10;
			if (xCont == null)
			{
				return;
			}
			// Comparing OuterXml skips navigation when the same contact content is shown again.
			if (!(m_CurrContact == null) && m_CurrContact.OuterXml == xCont.OuterXml)
			{
				return;
			}
			m_CurrContact = xCont.Clone("");
			string dLatitude = Convert.ToString(m_CurrContact.get_Value("Location\\Area\\Latitude", null));
			string dLongitude = Convert.ToString(m_CurrContact.get_Value("Location\\Area\\Longitude", null));

			// Any Data sub-entry with a Latitude overrides the area coordinates and sets zoom 17.
			// If several match, the last one wins.
			foreach (UCClient.dbPacket xSub in m_CurrContact.get_SubPacket("Data", false).SubPackets)
			{
				if (xSub.HasValue("Latitude"))
				{
					dLatitude = Convert.ToString(xSub.get_Value("Latitude", dLatitude));
					dLongitude = Convert.ToString(xSub.get_Value("Longitude", dLongitude));
					iZoom = 17;
				}
			}
			// The method returns only when both coordinates are empty; a single value is still
			// sent.
			if (Strings.Len(dLatitude) == 0 & Strings.Len(dLongitude) == 0)
			{
				return;
			}
			SearchLatLong(dLatitude, dLongitude, iZoom);
		}

		private void m_Device_DeviceEvent(UCClient.dbPacket Packet)
		{
			if (Strings.UCase(Packet.get_Value("Event", null).ToString()) == "READY")
			{
				UCClient.dbPacket xLoc = (UCClient.dbPacket)m_Device.GetProperty("Location");
				// No zoom is passed, so the device location uses the default zoom of 10.
				SearchLatLong(Convert.ToString(xLoc.get_Value("Area\\Latitude", "")), Convert.ToString(xLoc.get_Value("Area\\Longitude", "")));
			}
		}
	}
}
