// Part of the stand-in for the missing core library (namespace UCClient).
// Stands in for the library's common device: the signed-in user's extension, presence, chat,
// address book, calendar and tasks as served by the UC server (here the in-process stand-in).
// Events are raised on the thread whose call caused them (the UI's own commands, or the thread of
// the party acting through StandInServer); the UI's handlers marshal to their controls themselves.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using UCClient.Interfaces;

namespace UCClient
{
	public class Device : IDeviceTelephony, IDevicePeers, IDeviceChat, IDeviceContacts, IDeviceCalendar, IDeviceTasks, IDeviceVideo, IWatcher
	{
		private static Device m_Instance;
		private static readonly string[] m_Presence = { "AVAILABILITY", "ABSENCETEXT", "AVAILABILITYUNTIL" };

		public static Device GetInstance()
		{
			lock (typeof(Device))
				return m_Instance ?? (m_Instance = new Device());
		}

		/// <summary>The entry of the Devices configuration this account stands for (see Telephones); null for the common device.</summary>
		private readonly dbPacket m_Telephone;

		private Device(dbPacket xTelephone = null) { m_Telephone = xTelephone; }

		/// <summary>The other telephones of the Devices configuration (the mobile, say), as accounts whose
		/// Id the common device takes as its DialDeviceId to dial from them (see DialFrom).</summary>
		internal IEnumerable<IDevice> Telephones
		{
			get { return m_Config.SubPackets.Where(c => c.Name != "MainDevice" && c.HasValue("Id") && c.HasValue("Device")).Select(c => new Device(c)).ToList(); }
		}

		public event IDevice.DeviceEventEventHandler DeviceEvent;
		public event IDevice.PendingEventEventHandler PendingEvent;
		public event IDevicePeers.PeerEventEventHandler PeerEvent;

		private dbPacket m_Config = new dbPacket("Devices");
		private readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		private Session m_Session;
		private string m_DeviceId = "", m_DialDeviceId = "";
		private bool m_Loaded;

		public bool gShortDdi { get; set; }
		public string Id { get { return m_Telephone == null ? "CommonDevice" : m_Telephone.Id; } }
		public string State { get { return m_Loaded ? Convert.ToString(Read(d => StandInServer.V(d, "State"))) : "INITIALIZING"; } }

		private Session Sess { get { return m_Session ?? Session.Current; } }
		private XmlElement Dev { get { return StandInServer.FindDevice(m_DeviceId); } }
		private XmlElement Me { get { return Sess == null ? null : Sess.UserRow; } }
		private object Read(Func<XmlElement, object> f) { return StandInServer.Run(() => f(Dev)); }

		private void Raise(dbPacket xPacket, string sEvent)
		{
			xPacket.set_Value("Event", null, sEvent);
			IDevice.DeviceEventEventHandler h = DeviceEvent;
			if (h != null)
				h(xPacket);
		}

		/// <summary>A failure is returned and also reported through PendingEvent, as the server's answer.</summary>
		private dbResult Done(string sError, dbPacket xPacket = null, string sCommand = "")
		{
			if (sError.Length == 0)
				return new dbResult("SUCCESS", xPacket ?? new dbPacket("Packet"));
			dbResult r = new dbResult("FAILURE", sError, sError == "WRONGSTATE" ? "The call is not in a state that allows this" : null);
			if (sCommand.Length > 0)
				r.Packet.set_Attribute("Command", null, sCommand);
			PendingEvent?.Invoke(r);
			return r;
		}

		// ---- component ----

		public object GetProperty(string sName)
		{
			string s = (sName ?? "").ToUpperInvariant();
			if (s.StartsWith("AVAILABILITYTEXT:"))
				return s == "AVAILABILITYTEXT:AVAILABILITY" ? "Availability" : UCDatabase.GetText("Availability", sName.Substring(17));
			switch (s)
			{
				case "CAPABILITIES":
					return new dbPacket("Capabilities", "Dnd=1,Forward=1,Email=1,VoiceMail=1,Agents=0,Availability=1,UserState=1,AbsenceText=1,Location=1,Departments=1,Extensions=1,Users=1,Equipment=0,"
						+ "Direction=1,Pickup=1,PickupHold=0,PickupFirst=0,Transfer=1,BlindTransfer=1,Consult=1,Deflect=1,Answer=1,Dtmf=1,Live=1,Cache=0,FirstParty=0");
				case "SHORTNAME": return "UCClient.CommonDevice";
				case "NAME": return "Common device";
				case "CACHED": return "0";
				case "DIALDEVICEID": return m_DialDeviceId.Length > 0 ? m_DialDeviceId : Id;
				case "ABNAME": return StandInServer.Run(() => StandInServer.V(StandInServer.Rows("ADDRESSBOOK").FirstOrDefault(), "Name"));
				case "DISPLAYNAME": return m_Telephone != null ? m_Telephone.get_Value("Device") : Read(d => (StandInServer.V(d, "ShortName") + " " + StandInServer.V(d, "Name")).Trim());
				case "DATA": return Read(d => d == null ? null : StandInServer.Out(d));
				case "USER": return StandInServer.Run(() => Me == null ? null : StandInServer.Out(Me));
				case "AVAILABILITY": case "ABSENCETEXT": case "AVAILABILITYUNTIL": return StandInServer.Run(() => StandInServer.V(Me, sName));
				case "STATE": case "DNDSTATE": case "FORWARDSTATE": case "MESSAGESTATE": return Read(d => StandInServer.V(d, sName));
				case "CONNECTIONS":
					dbPacket x = new dbPacket("Connections");
					foreach (dbPacket c in Conns()) x.Append(c);
					return x;
				case "PEERTYPES":
					dbPacket p = new dbPacket("PeerTypes");
					p.Append(new dbPacket("PeerType", "Name=Extension,ShortName=DEVICE"));
					p.Append(new dbPacket("PeerType", "Name=User,ShortName=USER"));
					return p;
				case "LOCATION":
					return StandInServer.Run(() =>
					{
						dbPacket l = StandInServer.Out(StandInServer.Rows("SITE").First()).Clone("Location");
						l.set_Value("DisplayName", null, StandInServer.V(Me, "Location\\DisplayName"));
						return l;
					});
				case "LOCKEDSTATES": case "SIPLOG": return "";
			}
			object o;
			return m_Properties.TryGetValue(sName ?? "", out o) ? o : null;
		}

		public void SetProperty(string sName, object oValue)
		{
			string s = (sName ?? "").ToUpperInvariant();
			if (m_Presence.Contains(s))
				StandInServer.Run(() => { if (Me != null) StandInServer.SetPresence(Me, sName, s == "AVAILABILITY" ? Convert.ToString(oValue).ToUpperInvariant() : oValue is DateTime ? StandInServer.Time((DateTime)oValue) : Convert.ToString(oValue)); });
			else if (s == "DIALDEVICEID")
			{
				m_DialDeviceId = Convert.ToString(oValue);
				Raise(new dbPacket("Packet", "DialDeviceId=" + m_DialDeviceId), "DIALDEVICE");
			}
			else if (s == "SESSION")
				m_Session = oValue as Session;
			else
				m_Properties[sName] = oValue;
		}

		/// <summary>"Photo", "Photo.32" or "Photo.48" of a file stored on the server; null otherwise.</summary>
		public Image GetPicture(string sType, string sId = "")
		{
			byte[] a = StandInServer.Run(() => StandInServer.GetFile(sId));
			if (a == null || !(sType ?? "").StartsWith("Photo", StringComparison.OrdinalIgnoreCase)) return null;
			Image i = Image.FromStream(new MemoryStream(a));
			int n = sType.EndsWith(".32") ? 32 : sType.EndsWith(".48") ? 48 : 0;
			return n == 0 ? i : new Bitmap(i, n, n);
		}

		// ---- device ----

		public dbResult Initialize(dbPacket xDevicesConfig)
		{
			m_Config = xDevicesConfig ?? new dbPacket("Devices");
			return new dbResult("SUCCESS");
		}

		/// <summary>Binds to the main device of the configuration (else the user's desk extension) and raises READY.</summary>
		public dbResult Load()
		{
			Session s = Sess;
			if (s == null || !s.Connected)
				return new dbResult("FAILURE", "NOSESSION");
			string sExt = Convert.ToString(m_Config.get_Value("MainDevice\\Device"));
			string sError = StandInServer.Run(() =>
			{
				XmlElement d = StandInServer.FindDevice(sExt) ?? StandInServer.DeskOf(Me);
				if (d == null) return "NOTAVAILABLE";
				m_DeviceId = StandInServer.V(d, "Id");
				return "";
			});
			if (sError.Length > 0)
				return new dbResult("FAILURE", sError, "The telephone device " + sExt + " was not found on the server");
			m_Loaded = true;
			StandInServer.Watch(this, true);
			Raise(new dbPacket(), "READY");
			Raise(new dbPacket(), "STATEUPDATE");
			return new dbResult("SUCCESS");
		}

		public void Unload()
		{
			StandInServer.Watch(this, false);
			m_Loaded = false;
		}

		void IWatcher.Notify(string sTable, dbPacket xRow, string sKind, string sChanges)
		{
			switch (sTable.ToUpperInvariant())
			{
				case "CONNECTION":
					if (Convert.ToString(xRow.get_Value("DeviceId")) == m_DeviceId)
						Raise(xRow, sKind == "REMOVE" ? "CONNECTIONREMOVE" : "CONNECTIONUPDATE");
					break;
				case "DEVICE":
					if (xRow.Id == m_DeviceId)
						Raise(new dbPacket("Packet", "Changes=" + sChanges.Replace(",", ";")), "STATEUPDATE");
					PeerEvent?.Invoke(xRow);
					break;
				case "USER":
					PeerEvent?.Invoke(xRow);
					break;
				case "EVENT":
					string sMe = StandInServer.Run(() => StandInServer.V(Me, "Id"));
					if (!sChanges.Split(',').Contains(sMe)) break;
					Raise(xRow, sKind);
					if (sKind == "CHATUPDATE" && Convert.ToString(xRow.get_Value("User\\Id")) != sMe)
						Raise(new dbPacket(), "MESSAGEUPDATE");
					break;
			}
		}

		// ---- address book: the stand-in server's contacts and companies ----

		public dbResult Search(string sType, dbPacket xFilter)
		{
			int iMax = Convert.ToInt32(xFilter == null ? 0 : Convert.ToDouble(xFilter.get_Value("MaxRows", "0")));
			string sBook = Convert.ToString(GetProperty("AbName"));
			// A search text (Who, Search, Text) shorter than the MinSearchLength property finds nothing.
			int iMin = Convert.ToInt32(GetProperty("MinSearchLength"));
			if (xFilter != null && xFilter.SubPackets.Any(c => new[] { "WHO", "SEARCH", "TEXT" }.Contains(c.Name.ToUpperInvariant()) && c.InnerText.Replace("%", "").Trim().Length < iMin))
				return StandInServer.Result(new dbPacket[0]);
			return StandInServer.Run(() =>
			{
				IEnumerable<dbPacket> rows = StandInServer.Rows("CONTACT").Concat(StandInServer.Rows("COMPANY")).Select(StandInServer.Out).Where(r => StandInServer.Matches(r, xFilter)).ToList();
				foreach (dbPacket r in rows) { r.set_Value("DeviceId", null, Id); r.set_Value("DeviceName", null, sBook); }
				return StandInServer.Result(iMax > 0 ? rows.Take(iMax) : rows);
			});
		}

		public dbResult SearchCache(string sDeviceId, string sType, dbPacket xFilter) { return Search(sType, xFilter); }

		/// <summary>CreateContact and CreateAppointment add a row from the data. ShowContact asks the host
		/// to show the address-book entry: the SHOWCONTACT device event carries the contact card
		/// (FromAB, with the entry as Data\#1: the row as searched, or the caller's row of it).</summary>
		public dbResult DoAction(string sAction, string sId, dbPacket xData = null)
		{
			xData = xData ?? new dbPacket();
			dbResult xResult = StandInServer.Run(() =>
			{
				switch ((sAction ?? "").ToUpperInvariant())
				{
					case "SHOWCONTACT":
						XmlElement c = StandInServer.Rows("CONTACT").Concat(StandInServer.Rows("COMPANY")).FirstOrDefault(r => StandInServer.V(r, "Id") == sId);
						if (c == null) return new dbResult("FAILURE", "NODATA");
						dbPacket xEntry = xData.Id == sId ? xData.Clone() : StandInServer.Out(c);
						xEntry.set_Value("DeviceId", null, Id);
						xEntry.set_Value("DeviceName", null, StandInServer.V(StandInServer.Rows("ADDRESSBOOK").FirstOrDefault(), "Name"));
						if (!xEntry.HasValue("Dial1"))
							xEntry.set_Value("Dial1", null, xEntry.get_SubPacket("Telephone").SubPackets.Select(t => t.InnerText).FirstOrDefault(t => t.Length > 0));
						dbPacket xCard = new dbPacket("Contact", "FromAB=1");
						xCard.get_SubPacket("Data", true).Append(xEntry);
						return new dbResult("SUCCESS", xCard);
					case "CREATECONTACT":
						dbPacket k = new dbPacket("Contact", "ClassType=CK,AddressBookId=" + StandInServer.V(StandInServer.Rows("ADDRESSBOOK").FirstOrDefault(), "Id"));
						k.set_Value("DisplayName", null, xData.get_Value("DisplayName", xData.get_Value("Name", xData.get_Value("Tel"))));
						k.set_Value("Telephone\\Phone", null, xData.get_Value("Tel"));
						k.set_Value("Email", null, xData.get_Value("Email"));
						return new dbResult("SUCCESS", StandInServer.Out(StandInServer.Insert("CONTACT", "Contact", k)));
					case "CREATEAPPOINTMENT":
						DateTime d = Convert.ToDateTime(xData.get_Value("Date", DateTime.Now));
						dbPacket a = new dbPacket("Appointment", "Title=New appointment,Profile=BUSY,UserId=" + StandInServer.V(Me, "Id"));
						a.set_Value("DateStart", null, StandInServer.Time(d));
						a.set_Value("DateEnd", null, StandInServer.Time(d.AddHours(1)));
						return new dbResult("SUCCESS", StandInServer.Out(StandInServer.Insert("APPOINTMENT", "Appointment", a)));
				}
				return new dbResult("FAILURE", "NOTAVAILABLE");
			});
			if (xResult.Success && (sAction ?? "").ToUpperInvariant() == "SHOWCONTACT")
				Raise(xResult.Packet.Clone(), "SHOWCONTACT");
			return xResult;
		}

		// ---- calendar and tasks ----

		/// <summary>The user's appointments overlapping the window; Packet\Profile, Until and AbsenceText
		/// come from the appointment in progress now.</summary>
		public dbResult GetAppointments(DateTime dFrom, DateTime dTo, int iMax)
		{
			return StandInServer.Run(() =>
			{
				List<XmlElement> l = Mine("APPOINTMENT").Where(r => Start(r, "DateStart") < dTo.ToUniversalTime() && Start(r, "DateEnd") > dFrom.ToUniversalTime())
					.OrderBy(r => Start(r, "DateStart")).Take(iMax).ToList();
				dbPacket p = new dbPacket("Packet");
				XmlElement n = Mine("APPOINTMENT").FirstOrDefault(r => Start(r, "DateStart") <= DateTime.UtcNow && Start(r, "DateEnd") > DateTime.UtcNow);
				if (n != null)
				{
					p.set_Value("Profile", null, StandInServer.V(n, "Profile"));
					p.set_Value("Until", null, StandInServer.V(n, "DateEnd"));
					p.set_Value("AbsenceText", null, StandInServer.V(n, "Title"));
				}
				return StandInServer.Result(l.Select(StandInServer.Out), p);
			});
		}

		public dbResult GetTasks(DateTime dFrom, DateTime dTo, int iMax)
		{
			return StandInServer.Run(() => StandInServer.Result(Mine("TASK").Where(r => Start(r, "Date") >= dFrom.ToUniversalTime() && Start(r, "Date") <= dTo.ToUniversalTime())
				.OrderBy(r => Start(r, "Date")).Take(iMax).Select(StandInServer.Out)));
		}

		private IEnumerable<XmlElement> Mine(string sTable) { string s = StandInServer.V(Me, "Id"); return StandInServer.Rows(sTable).Where(r => StandInServer.V(r, "UserId") == s); }
		private static DateTime Start(XmlElement r, string sField) { return StandInServer.ParseTime(StandInServer.V(r, sField)); }

		/// <summary>What the softphone was last asked to do through Feature("Softphone"), e.g. SHOW, for other parties to see.</summary>
		public string Softphone { get; private set; } = "";

		/// <summary>The connection whose video BeginVideo last started, for other parties to see.</summary>
		public string VideoConnectionId { get; private set; } = "";

		/// <summary>Starts video on one of the device's connections ("" or "*": the current call).</summary>
		public void BeginVideo(string sConnectionId)
		{
			string sId = string.IsNullOrEmpty(sConnectionId) || sConnectionId == "*" ? GetConnectionId("CONNECTED,CONFERENCED") : sConnectionId;
			string sError = StandInServer.Run(() => StandInServer.IsLeg(sId, Dev) ? "" : "NODATA");
			if (sError.Length == 0)
				VideoConnectionId = sId;
			Done(sError);
		}

		// ---- telephony ----

		private List<dbPacket> Conns()
		{
			return StandInServer.Run(() => StandInServer.Rows("CONNECTION").Where(r => StandInServer.V(r, "DeviceId") == m_DeviceId).Select(StandInServer.Out).ToList());
		}

		public int ConnectionsCount { get { return Conns().Count; } }

		/// <summary>1-based; 0 if the device has no such connection.</summary>
		public int get_ConnectionIndex(string sConnectionId) { return Conns().FindIndex(c => c.Id == sConnectionId) + 1; }

		/// <summary>A copy of the connection; a packet with Valid() false if there is none.</summary>
		public dbPacket GetConnection(string sConnectionId) { return Conns().FirstOrDefault(c => c.Id == sConnectionId) ?? new dbPacket((XmlElement)null); }

		public dbPacket GetConnection(ref int iIndex)
		{
			List<dbPacket> l = Conns();
			return iIndex >= 1 && iIndex <= l.Count ? l[iIndex - 1] : new dbPacket((XmlElement)null);
		}

		public object GetConnectionValue(string sConnectionId, string sPath) { return GetConnection(sConnectionId).get_Value(sPath); }

		/// <summary>Keeps a client value on the connection (no event is raised for it).</summary>
		public void SetConnectionValue(string sConnectionId, string sPath, object oValue)
		{
			StandInServer.Run(() =>
			{
				XmlElement x = StandInServer.Rows("CONNECTION").FirstOrDefault(r => StandInServer.V(r, "Id") == sConnectionId && StandInServer.V(r, "DeviceId") == m_DeviceId);
				if (x != null) new dbPacket(x).set_Value(sPath, null, oValue);
			});
		}

		/// <summary>The first connection in one of the comma-separated states (case-insensitive, in the
		/// order given); "*" is any connection, the current call. "" if none.</summary>
		public string GetConnectionId(string sStateList)
		{
			List<dbPacket> l = Conns();
			foreach (string s in (sStateList ?? "").Split(',').Select(x => x.Trim().ToUpperInvariant()))
			{
				dbPacket c = s == "*" ? l.FirstOrDefault() : l.FirstOrDefault(x => Convert.ToString(x.get_Value("State")).ToUpperInvariant() == s);
				if (c != null) return c.Id;
			}
			return "";
		}

		private dbResult Leg(string sCommand, string sId, string sArg = "", string sHeldId = "")
		{
			if (sId == "*" || string.IsNullOrEmpty(sId))
				sId = GetConnectionId(sCommand == "ANSWER" ? "RINGING" : "CONNECTED,CONFERENCED,RINGBACK,DIALING,BUSY,RINGING,HELD,*");
			if (sHeldId == "*" || (sHeldId == "" && new[] { "COMPLETE", "CANCEL", "CONFERENCE" }.Contains(sCommand)))
				sHeldId = GetConnectionId("HELDXFER");
			return Done(StandInServer.Run(() => !StandInServer.IsLeg(sId, Dev) ? "NODATA" : StandInServer.Command(sCommand, sId, sArg, sHeldId)));
		}

		public dbResult MakeCall(string sDestination, string sOptions = "")
		{
			if (!m_Loaded || string.IsNullOrEmpty((sDestination ?? "").Trim())) return Done(m_Loaded ? "NODATA" : "NOTREADY");
			string sFrom = DialFrom();
			string sId = StandInServer.Run(() => StandInServer.Place(sFrom.Length > 0 ? sFrom : StandInServer.V(Dev, "ShortName"), sDestination));
			return Done("", new dbPacket("Packet", "ConnectionId=" + sId));
		}

		/// <summary>The telephone that dials: the number (Device) of the entry of the Devices
		/// configuration whose Id is the DialDeviceId; "" for the desk extension.</summary>
		private string DialFrom()
		{
			dbPacket x = m_DialDeviceId.Length == 0 ? null : m_Config.SubPackets.FirstOrDefault(c => string.Equals(Convert.ToString(c.get_Value("Id")), m_DialDeviceId, StringComparison.OrdinalIgnoreCase));
			return x == null ? "" : Convert.ToString(x.get_Value("Device"));
		}

		public dbResult Answer(string sConnectionId) { return Leg("ANSWER", sConnectionId); }
		public dbResult Hangup(string sConnectionId) { return Leg("HANGUP", sConnectionId); }
		public dbResult Hold(string sConnectionId) { return Leg("HOLD", sConnectionId); }
		public dbResult Unhold(string sConnectionId) { return Leg("UNHOLD", sConnectionId == "*" ? GetConnectionId("HELD,HELDXFER") : sConnectionId); }
		public dbResult Deflect(string sConnectionId, string sDestination) { return Leg("DEFLECT", sConnectionId == "*" ? GetConnectionId("RINGING") : sConnectionId, sDestination); }
		public dbResult SetupTransfer(string sConnectionId, string sDestination) { return Leg("CONSULT", sConnectionId, sDestination); }
		public dbResult SetupConference(string sConnectionId, string sDestination) { return Leg("CONSULT", sConnectionId, sDestination); }
		public dbResult TransferBlind(string sConnectionId, string sDestination) { return Leg("TRANSFER", sConnectionId, sDestination); }
		public dbResult TransferVM(string sConnectionId, string sDestination) { return Leg("TRANSFERVM", sConnectionId, sDestination); }
		public dbResult TransferComplete(string sHeldConnectionId, string sConnectionId) { return Leg("COMPLETE", sConnectionId, "", sHeldConnectionId); }
		public dbResult TransferCancel(string sHeldConnectionId, string sConnectionId) { return Leg("CANCEL", sConnectionId, "", sHeldConnectionId); }
		public dbResult ConferenceComplete(string sHeldConnectionId, string sConnectionId) { return Leg("CONFERENCE", sConnectionId, "", sHeldConnectionId); }
		public dbResult SendDTMF(string sConnectionId, string sDigits) { return Leg("SENDDTMF", sConnectionId, sDigits); }

		/// <summary>Takes the call ringing at the extension (any ringing extension if empty).</summary>
		public dbResult Pickup(string sDestination)
		{
			return Done(StandInServer.Run(() => Dev == null ? "NOTREADY" : StandInServer.Pickup(Dev, sDestination ?? "")));
		}

		/// <summary>DND (ON/OFF), Forward (destination or OFF), MakeCall (destination), AccountCode (on the current call),
		/// RecordSuspend/RecordResume (connection id; a failure names its Command), Softphone (e.g. SHOW).</summary>
		public dbResult Feature(string sFeature, string sValue)
		{
			switch ((sFeature ?? "").ToUpperInvariant())
			{
				case "DND":
				case "FORWARD":
					return Done(StandInServer.Run(() => { if (Dev == null) return "NOTREADY"; StandInServer.SetFeature(Dev, sFeature, sValue); return ""; }));
				case "MAKECALL":
					return MakeCall(sValue);
				case "ACCOUNTCODE":
					string sId = GetConnectionId("*");
					if (sId.Length == 0) return Done("WRONGSTATE");
					SetConnectionValue(sId, "Call\\AccountCode", sValue);
					return Done("");
				case "SOFTPHONE":
					if (!m_Loaded) return Done("NOTREADY");
					Softphone = (sValue ?? "").ToUpperInvariant();
					return Done("");
				case "RECORDSUSPEND":
				case "RECORDRESUME":
					return Done(StandInServer.Run(() => !StandInServer.IsLeg(sValue, Dev) ? "NODATA" : StandInServer.Record(sValue, sFeature.ToUpperInvariant() == "RECORDSUSPEND")), null, sFeature);
			}
			return Done("NOTAVAILABLE");
		}

		// ---- peers: the directory's extensions and users ----

		/// <summary>PeerType DEVICE/EXTENSION or USER (else both), narrowed by the other filter values.
		/// A peer's Id is "device:table:row id" (as the chat invite and the peer picker read it).</summary>
		public dbPacket GetPeers(dbPacket xFilter)
		{
			string sType = xFilter == null ? "" : Convert.ToString(xFilter.get_Value("PeerType")).ToUpperInvariant();
			dbPacket x = new dbPacket("Peers");
			StandInServer.Run(() =>
			{
				foreach (string t in new[] { "DEVICE", "USER" })
					if (sType.Length == 0 || sType == t || (t == "DEVICE" && sType == "EXTENSION") || !new[] { "DEVICE", "EXTENSION", "USER" }.Contains(sType))
						foreach (dbPacket r in StandInServer.Rows(t).Select(StandInServer.Out).Where(r => StandInServer.Matches(r, xFilter)))
						{
							r.set_Value("Id", null, Id + ":" + t + ":" + r.Id);
							x.Append(r);
						}
			});
			return x;
		}

		// ---- chat threads ----

		private dbResult Chat(Func<XmlElement, dbResult> f)
		{
			return StandInServer.Run(() => Me == null ? new dbResult("FAILURE", "NOSESSION") : f(Me));
		}

		private static dbResult ThreadResult(XmlElement t) { return new dbResult("SUCCESS", new dbPacket("Packet", "ThreadChatId=" + StandInServer.V(t, "Id"))); }

		public dbResult CreateThread3(string sSubject, string sBody) { return Chat(u => ThreadResult(StandInServer.NewThread(u, "MG", sSubject))); }

		/// <summary>The two-party thread with the user named by the destination (login, extension or id).</summary>
		public dbResult CreateUserThread3(string sDestination, ref string sUserId)
		{
			string sOther = sUserId;
			dbResult r = Chat(u =>
			{
				XmlElement o = StandInServer.ChatUser(sDestination ?? "") ?? StandInServer.ChatUser(sOther ?? "");
				if (o == null || o == u) return new dbResult("FAILURE", "NODATA");
				sOther = StandInServer.V(o, "Id");
				return ThreadResult(StandInServer.UserThread(u, o));
			});
			sUserId = sOther;
			return r;
		}

		private dbResult InThread(string sThreadId, Func<XmlElement, XmlElement, dbResult> f)
		{
			return Chat(u =>
			{
				XmlElement t = StandInServer.Thread(sThreadId);
				return t == null || StandInServer.Member(t, u) == null ? new dbResult("FAILURE", "NODATA") : f(u, t);
			});
		}

		public dbResult GetThread3(string sThreadId) { return InThread(sThreadId, (u, t) => new dbResult("SUCCESS", StandInServer.ThreadView(t, u))); }

		/// <summary>The user's threads by last activity: a negative count gives the latest first.</summary>
		public dbResult GetThreads3(string sSearch, int iMax, int iPage)
		{
			return Chat(u =>
			{
				IEnumerable<dbPacket> l = StandInServer.ThreadsOf(u).Where(t => string.IsNullOrEmpty(sSearch) || t.InnerText.IndexOf(sSearch, StringComparison.OrdinalIgnoreCase) >= 0)
					.Select(t => StandInServer.ThreadView(t, u)).OrderBy(v => Convert.ToString(v.get_Value("SyncTime")), StringComparer.Ordinal);
				if (iMax < 0) l = l.Reverse();
				int n = Math.Max(1, Math.Abs(iMax));
				return StandInServer.Result(l.Skip((Math.Max(1, iPage) - 1) * n).Take(n));
			});
		}

		/// <summary>Messages before the time, newest first; an empty thread id gives all the user's threads.</summary>
		public dbResult GetMessages3(string sThreadId, DateTime dBefore, int iMax)
		{
			return Chat(u => StandInServer.Result(StandInServer.ThreadsOf(u).Where(t => string.IsNullOrEmpty(sThreadId) || StandInServer.V(t, "Id") == sThreadId)
				.SelectMany(t => new dbPacket(t).get_SubPacket("Messages").SubPackets.Select(m => StandInServer.MessageView(t, m.get_XmlElement(""), u)))
				.Where(m => dBefore == DateTime.MinValue || StandInServer.ParseTime(Convert.ToString(m.get_Value("SyncTime"))) < dBefore.ToUniversalTime())
				.Reverse().OrderByDescending(m => Convert.ToString(m.get_Value("SyncTime")), StringComparer.Ordinal).Take(Math.Max(0, iMax))));
		}

		public dbResult SendMessage3(string sThreadId, string sText, string sBody)
		{
			return InThread(sThreadId, (u, t) => new dbResult("SUCCESS", StandInServer.Out(StandInServer.AddMessage(t, u, "MM", sText))));
		}

		public dbResult InviteThread3(string sThreadId, string sUserId, bool bAdmin)
		{
			return InThread(sThreadId, (u, t) =>
			{
				XmlElement o = StandInServer.ChatUser(sUserId ?? "");
				if (o == null) return new dbResult("FAILURE", "NODATA");
				StandInServer.AddMember(t, o, bAdmin);
				StandInServer.AddMessage(t, o, "MN", StandInServer.V(o, "Name"), bAdmin ? "NEWADMIN" : "NEWMEMBER");
				return new dbResult("SUCCESS");
			});
		}

		public dbResult RemoveThread3(string sThreadId, string sUserId)
		{
			return InThread(sThreadId, (u, t) =>
			{
				XmlElement o = StandInServer.ChatUser(sUserId ?? ""), p = o == null ? null : StandInServer.Member(t, o);
				if (p == null) return new dbResult("FAILURE", "NODATA");
				StandInServer.AddMessage(t, o, "MN", StandInServer.V(o, "Name"), "PREVIOUSMEMBER");
				p.ParentNode.RemoveChild(p);
				StandInServer.Touch(t, "Participants");
				return new dbResult("SUCCESS");
			});
		}

		/// <summary>Sets the subject and, from a picture file, the thread's photo.</summary>
		public dbResult RenameThread3(string sThreadId, string sSubject, string sBody, string sPictureFile)
		{
			byte[] a = string.IsNullOrEmpty(sPictureFile) || !File.Exists(sPictureFile) ? null : File.ReadAllBytes(sPictureFile);
			return InThread(sThreadId, (u, t) =>
			{
				if (a != null)
				{
					string sName = Guid.NewGuid().ToString("N") + Path.GetExtension(sPictureFile);
					StandInServer.StoreFile(sName, a);
					new dbPacket(t).set_Value("Photo", null, sName);
					StandInServer.AddMessage(t, u, "MN", "", "NEWPICTURE");
				}
				if (!string.IsNullOrEmpty(sSubject) && sSubject != StandInServer.V(t, "Body"))
				{
					new dbPacket(t).set_Value("Body", null, sSubject);
					StandInServer.AddMessage(t, u, "MN", sSubject, "NEWSUBJECT");
				}
				return new dbResult("SUCCESS");
			});
		}

		public void SetRead3(string sThreadId, DateTime dUtc)
		{
			InThread(sThreadId, (u, t) => { new dbPacket(StandInServer.Member(t, u)).set_Value("ReadTime", null, StandInServer.Time(dUtc)); return new dbResult("SUCCESS"); });
		}

		/// <summary>"THREAD": the user leaves the thread (it goes when nobody is left); "MESSAGE": the user's own message.</summary>
		public void Delete(string sType, string sId)
		{
			Chat(u =>
			{
				if ((sType ?? "").ToUpperInvariant() == "THREAD")
				{
					XmlElement t = StandInServer.Thread(sId), p = t == null ? null : StandInServer.Member(t, u);
					if (p == null) return new dbResult("FAILURE", "NODATA");
					p.ParentNode.RemoveChild(p);
					if (new dbPacket(t).get_SubPacket("Participants").Count == 0) StandInServer.Delete(t);
					return new dbResult("SUCCESS");
				}
				XmlElement m = StandInServer.ThreadsOf(u).SelectMany(t => new dbPacket(t).get_SubPacket("Messages").SubPackets).Select(x => x.get_XmlElement(""))
					.FirstOrDefault(x => StandInServer.V(x, "Id") == sId && StandInServer.V(x, "UserId") == StandInServer.V(u, "Id"));
				if (m == null) return new dbResult("FAILURE", "NODATA");
				m.ParentNode.RemoveChild(m);
				return new dbResult("SUCCESS");
			});
		}
	}
}
