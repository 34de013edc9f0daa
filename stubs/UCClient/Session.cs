// Part of the stand-in for the missing core library (namespace UCClient).
// Stands in for the library's Session: the client's connection to the UC server. Here the server
// is the in-process stand-in (StandInServer.cs), reached only when the server name is this machine.
// The session resource (CLIENT, OPERATOR, ADMINISTRATOR, ...) only names what the session is opened
// for; ADMINISTRATOR needs the user's Administrator policy. No licence is granted or checked here.
using System;
using System.IO;
using System.Linq;
using System.Xml;
using UCClient.Interfaces;

namespace UCClient
{
	public class Session
	{
		public delegate void AsyncEventEventHandler(string sEventCategory, string sEventName, dbPacket xPacket);
		public event AsyncEventEventHandler AsyncEvent;

		private bool m_Connected;
		private string m_Id = "", m_UserId = "";

		internal static Session Current;

		/// <summary>True once the server is reached (Connect), until Disconnect or a server drop.</summary>
		public bool Connected { get { return m_Connected; } }
		public string Id { get { return m_Id; } }

		/// <summary>The signed-in user's directory record (a copy), or null before login.</summary>
		public dbPacket User
		{
			get { return m_UserId.Length == 0 ? null : StandInServer.Run(() => { XmlElement u = UserRow; return u == null ? null : StandInServer.Out(u); }); }
		}

		internal XmlElement UserRow { get { return m_UserId.Length == 0 ? null : StandInServer.FindUser(m_UserId); } }
		public IDevice CommonDevice { get { return Device.GetInstance(); } }

		public dbResult Connect(string sServer)
		{
			if (!StandInServer.IsThisMachine(sServer))
				return new dbResult("FAILURE", "NOTAVAILABLE", "The server could not be reached: " + sServer);
			m_Connected = true;
			return new dbResult("SUCCESS");
		}

		public dbResult Login(string sApplication, string sUser, string sPassword)
		{
			return Login(sApplication, sUser, sPassword, "");
		}

		private dbResult Login(string sApplication, string sUser, string sPassword, string sResource)
		{
			if (!m_Connected)
				return new dbResult("FAILURE", "NOSESSION");
			return StandInServer.Run(() =>
			{
				XmlElement u = StandInServer.Authenticate(sUser, sPassword);
				if (u == null)
					return new dbResult("FAILURE", "INVALIDUSER");
				if (string.Equals(sResource, "ADMINISTRATOR", StringComparison.OrdinalIgnoreCase) && !Policies(u).Contains("ADMINISTRATOR"))
					return new dbResult("FAILURE", "NOPERMISSION", "The user may not open an administrator session");
				if (m_Id.Length > 0)
					StandInServer.CloseSession(this);
				m_UserId = StandInServer.V(u, "Id");
				m_Id = StandInServer.OpenSession(this, u, sApplication, sResource);
				Current = this;
				return new dbResult("SUCCESS", StandInServer.Out(u));
			});
		}

		public dbResult AutoConnect(string sServer, string sApplication, string sUser, string sPassword, string sResource)
		{
			dbResult r = Connect(sServer);
			if (r.Success)
				r = Login(sApplication, sUser, sPassword, sResource ?? "");
			if (!r.Success)
				m_Connected = false;
			return r;
		}

		public void Disconnect()
		{
			if (m_Id.Length > 0)
				StandInServer.Run(() => StandInServer.CloseSession(this));
			m_Connected = false;
			m_Id = m_UserId = "";
		}

		/// <summary>Called by the server when it drops the session.</summary>
		internal void Dropped()
		{
			m_Connected = false;
			m_Id = m_UserId = "";
			Raise("SESSION", "DISCONNECTED", new dbPacket());
		}

		internal void Raise(string sCategory, string sName, dbPacket xPacket)
		{
			AsyncEventEventHandler h = AsyncEvent;
			if (h != null)
				h(sCategory, sName, xPacket);
		}

		private static string[] Policies(XmlElement u)
		{
			return StandInServer.V(u, "Policies").ToUpperInvariant().Split(',').Select(s => s.Trim()).ToArray();
		}

		public bool HasPolicy(string sPolicy)
		{
			XmlElement u = m_Connected ? StandInServer.Run(() => UserRow) : null;
			return u != null && Policies(u).Contains((sPolicy ?? "").ToUpperInvariant());
		}

		private dbResult NoSession() { return new dbResult("FAILURE", "NOSESSION"); }

		public dbResult dbGet(string sEntity, dbFilter xFilter, dbFields xFields = null, dbSorts xSorts = null, dbOptions xOptions = null)
		{
			if (m_Id.Length == 0) return NoSession();
			return StandInServer.Run(() =>
			{
				XmlElement u = UserRow, d = StandInServer.DeskOf(u);
				Func<XmlElement, bool> fScope = null;
				// Call history is the user's own unless the filter names another user or device.
				if (sEntity.ToUpperInvariant() == "CONNECTIONHISTORY" && (xFilter == null || !xFilter.HasSubPacket("UserId") && !xFilter.HasSubPacket("DeviceId")))
					fScope = r => StandInServer.V(r, "UserId") == StandInServer.V(u, "Id") || (d != null && StandInServer.V(r, "DeviceId") == StandInServer.V(d, "Id"));
				return StandInServer.Query(sEntity, xFilter, xSorts, xOptions, fScope);
			});
		}

		public Entities dbGetEntities(string sEntity, dbFilter xFilter, dbFields xFields, bool bKeepUpdated)
		{
			if (m_Id.Length == 0) return null;
			return new Entities(sEntity, xFilter == null ? null : xFilter.Clone(), xFields == null ? null : xFields.Clone(), bKeepUpdated);
		}

		public Entity dbGetEntity(string sEntity, string sId, dbFields xFields, bool bKeepUpdated)
		{
			if (m_Id.Length == 0) return null;
			// A PEER (a row of a peer list, by its row id) is the extension or else the user with the id.
			if (string.Equals(sEntity, "PEER", StringComparison.OrdinalIgnoreCase))
				sEntity = StandInServer.Run(() => StandInServer.Rows("DEVICE").Any(r => StandInServer.V(r, "Id") == sId)) ? "DEVICE" : "USER";
			Entities x = new Entities(sEntity, new dbFilter("Id", sId), null, false);
			return x.Count == 0 ? null : new Entity(x[0], bKeepUpdated ? sEntity : null);
		}

		public dbResult dbSet(string sEntity, dbFilter xFilter, dbPacket xValues, dbOptions xOptions = null, string sOnError = null)
		{
			if (m_Id.Length == 0) return NoSession();
			return StandInServer.Run(() => StandInServer.Set(sEntity, xFilter, xValues ?? new dbPacket(), xOptions));
		}

		public dbResult dbDelete(string sEntity, dbFilter xFilter)
		{
			if (m_Id.Length == 0) return NoSession();
			return StandInServer.Run(() => StandInServer.Remove(sEntity, xFilter));
		}

		/// <summary>("DEVICE", "Feature", {Id, Feature=DND|FORWARD, State}) sets a device's feature;
		/// ("DEVICE"|"SESSION", "Reset", {Id}) clears a device's calls and features or ends a session.</summary>
		public dbResult dbCommand(string sEntity, string sCommand, dbPacket xParameters)
		{
			if (m_Id.Length == 0) return NoSession();
			string sId = Convert.ToString(xParameters.get_Value("Id"));
			return StandInServer.Run(() =>
			{
				XmlElement d = StandInServer.FindDevice(sId) ?? StandInServer.DeskOf(StandInServer.FindUser(sId));
				switch ((sEntity + "." + sCommand).ToUpperInvariant())
				{
					case "DEVICE.FEATURE":
						if (d == null) return new dbResult("FAILURE", "NODATA");
						StandInServer.SetFeature(d, Convert.ToString(xParameters.get_Value("Feature")), Convert.ToString(xParameters.get_Value("State")));
						return new dbResult("SUCCESS");
					case "DEVICE.RESET":
						if (d == null) return new dbResult("FAILURE", "NODATA");
						StandInServer.ResetDevice(d);
						return new dbResult("SUCCESS");
					case "SESSION.RESET":
						return StandInServer.Remove("SESSION", new dbFilter("Id", sId));
				}
				return new dbResult("FAILURE", "NOTAVAILABLE");
			});
		}

		/// <summary>A file from the server's store: its bytes in Packet\Data (Base64).</summary>
		public dbResult DownloadFile(string sName, ref string sLocalFile)
		{
			if (m_Id.Length == 0) return NoSession();
			byte[] a = StandInServer.Run(() => StandInServer.GetFile(sName));
			if (a == null) return new dbResult("FAILURE", "NOTAVAILABLE");
			dbPacket p = new dbPacket("Packet");
			p.set_Value("Filename", null, sName);
			p.get_SubPacket("Data", true).Data = a;
			return new dbResult("SUCCESS", p);
		}

		/// <summary>Stores the file on the server; Packet\Filename is the name it is stored under.</summary>
		public dbResult UploadFile(string sFile, bool bFlag)
		{
			if (m_Id.Length == 0) return NoSession();
			if (!File.Exists(sFile)) return new dbResult("FAILURE", "NODATA");
			string sName = Guid.NewGuid().ToString("N") + Path.GetExtension(sFile);
			byte[] a = File.ReadAllBytes(sFile);
			StandInServer.Run(() => StandInServer.StoreFile(sName, a));
			dbPacket p = new dbPacket("Packet");
			p.set_Value("Filename", null, sName);
			return new dbResult("SUCCESS", p);
		}
	}
}
