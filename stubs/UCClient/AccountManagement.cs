// Part of the stand-in for the missing core library (namespace UCClient).
// Stands in for the library's account management: the devices (accounts) loaded in this client,
// listed by the interface they serve. With the stand-in server the common device serves every
// device interface (contacts, calendar, telephony, ...); the other telephones of its Devices
// configuration (the mobile, say) are telephony accounts, that the common device dials from.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UCClient.Interfaces;

namespace UCClient
{
	public class AccountManagement : IEnumerable
	{
		private readonly List<IDevice> m_Devices;

		/// <summary>The devices serving the interface (e.g. "IDeviceContacts"); "" gives all.</summary>
		public AccountManagement(string sInterface = "")
		{
			m_Devices = new List<IDevice> { Device.GetInstance() }
				.Where(d => string.IsNullOrEmpty(sInterface) || d.GetType().GetInterfaces().Any(i => string.Equals(i.Name, sInterface, StringComparison.OrdinalIgnoreCase)))
				.Concat(string.Equals(sInterface, "IDeviceTelephony", StringComparison.OrdinalIgnoreCase) ? Device.GetInstance().Telephones : new IDevice[0]).ToList();
		}

		public int Count { get { return m_Devices.Count; } }
		public IDevice this[int iIndex] { get { return iIndex >= 0 && iIndex < m_Devices.Count ? m_Devices[iIndex] : null; } }
		public IDevice this[string sId] { get { return m_Devices.FirstOrDefault(d => string.Equals(d.Id, sId, StringComparison.OrdinalIgnoreCase)); } }
		public IEnumerator GetEnumerator() { return m_Devices.GetEnumerator(); }
	}

	public static class AccountManagementGlobal
	{
		/// <summary>The loaded device with the id, or null.</summary>
		public static IDevice GetDevice(string sDeviceId) { return new AccountManagement()[sDeviceId ?? ""]; }

		/// <summary>An instance of the class from the device DLL beside the application, or null if it is not there.</summary>
		public static IDevice CreateDevice(string sDll, string sClass)
		{
			string sPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sDll);
			if (!File.Exists(sPath)) return null;
			Type t = Assembly.LoadFrom(sPath).GetType(sClass, false, true);
			return t == null ? null : Activator.CreateInstance(t) as IDevice;
		}
	}
}
