// Stands in for the missing UC server that the core library talks to: an in-process server holding
// the directory (Directory.xml, embedded), the live calls between its extensions, chat threads and
// call history. Session, Device, Entities and Peer (this library) are its clients; other parties
// (tests, tries, the Office example) act through the public methods at the end of this file, as
// other clients of a real server would. It keeps no licence store and issues no licence.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;

namespace UCClient
{
	/// <summary>A client of the stand-in server that follows its changes (ADD, UPDATE, REMOVE of a
	/// table row, or, for the table "EVENT", a device event for the users listed in Changes).</summary>
	internal interface IWatcher
	{
		void Notify(string sTable, dbPacket xRow, string sKind, string sChanges);
	}

	public static class StandInServer
	{
		private class Note { public string Table, Kind, Changes = ""; public XmlElement Row; public dbPacket Snap; public Action Act; }
		private class Call { public string Id; public DateTime Start; public List<Leg> Legs = new List<Leg>(); }
		private class Leg
		{
			public string Id, Party, State, Dir, HeldId = "", Digits = "", OtherTel = "", OtherName = "";
			public XmlElement Dev; public Call Call; public DateTime Start, Answered;
		}

		internal static readonly object Lock = new object();
		private static XmlDocument m_Doc;
		private static int m_Seq = 1000;
		private static List<Note> m_Pending = new List<Note>();
		private static readonly List<IWatcher> m_Watchers = new List<IWatcher>();
		private static readonly List<Session> m_Sessions = new List<Session>();
		private static readonly List<Leg> m_Legs = new List<Leg>();
		private static readonly Dictionary<string, byte[]> m_Files = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
		private static readonly string[] m_Ignored = { "ALL", "FILTER", "MAXROWS", "ORIGIN", "PEERTYPE", "COUNTRYCALLINGCODE", "COUNTRYCODE", "LANGUAGECODE", "INTERNATIONALACCESS", "STDACCESS" };
		private static readonly string[] m_Secret = { "Password", "WindowsLogin" };

		// ---- plumbing: every entry point runs under the lock and raises its notes after it ----

		internal static T Run<T>(Func<T> f)
		{
			List<Note> lNotes;
			IWatcher[] aWatchers;
			T result;
			lock (Lock)
			{
				if (m_Doc == null)
					Load();
				result = f();
				lNotes = m_Pending;
				m_Pending = new List<Note>();
				foreach (Note n in lNotes)
					if (n.Snap == null && n.Row != null)
						n.Snap = Out(n.Row);
				aWatchers = m_Watchers.ToArray();
			}
			// Every client hears every change; a client's failing handler is rethrown after that, except
			// to a request from the program's thread-pool work (a timer, a queued command): a server does
			// not fail a request that it carried out, so there the failure is written to the error output.
			Exception xFirst = null;
			foreach (Note n in lNotes)
				foreach (IWatcher w in n.Act != null ? new IWatcher[1] : aWatchers)
					try { if (n.Act != null) n.Act(); else w.Notify(n.Table, n.Snap.Clone(), n.Kind, n.Changes); }
					catch (Exception x) { xFirst = xFirst ?? x; }
			if (xFirst != null && System.Threading.Thread.CurrentThread.IsThreadPoolThread)
				Console.Error.WriteLine("A client's event handler failed: " + xFirst);
			else if (xFirst != null)
				throw new InvalidOperationException("A client's event handler failed: " + xFirst.Message, xFirst);
			return result;
		}

		internal static void Run(Action a) { Run(() => { a(); return 0; }); }
		internal static void Watch(IWatcher w, bool bOn) { lock (Lock) { m_Watchers.Remove(w); if (bOn) m_Watchers.Add(w); } }
		private static void Later(Action a) { m_Pending.Add(new Note { Act = a }); }
		private static void Tell(string sKind, dbPacket xPacket, IEnumerable<string> sUserIds) { m_Pending.Add(new Note { Table = "EVENT", Kind = sKind, Snap = xPacket, Changes = string.Join(",", sUserIds) }); }
		private static dbPacket Snapshot(XmlElement x) { return new dbPacket((XmlElement)new XmlDocument().ImportNode(x, true)); }

		private static void Load()
		{
			m_Doc = new XmlDocument();
			using (var s = typeof(StandInServer).Assembly.GetManifestResourceStream("UCClient.Directory.xml"))
				m_Doc.Load(s);
			DateTime dNow = DateTime.UtcNow;
			foreach (XmlElement x in m_Doc.SelectNodes("//*[not(*)]"))
			{
				Match m = Regex.Match(x.InnerText, @"^([+-]\d+)([dm])(?: (\d\d):(\d\d))?$");
				if (!m.Success) continue;
				int n = int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
				x.InnerText = Time(m.Groups[2].Value == "m" ? dNow.AddMinutes(n) : dNow.Date.AddDays(n).AddHours(int.Parse(m.Groups[3].Value)).AddMinutes(int.Parse(m.Groups[4].Value)));
			}
			foreach (XmlElement u in Rows("USER"))
				Put(u, "UserState", "OFFLINE");
			foreach (XmlElement d in Rows("DEVICE"))
			{
				foreach (string s in new[] { "State=ONHOOK", "DndState=OFF", "ForwardState=OFF", "MessageState=OFF", "DirectionState=" })
					Put(d, s.Split('=')[0], s.Split('=')[1]);
				Sync(d);
			}
			m_Pending.RemoveAll(n => n.Act == null && n.Row != null && n.Row.OwnerDocument == m_Doc);
		}

		// ---- rows ----

		internal static string Time(DateTime d) { return d.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "Z"; }
		internal static DateTime ParseTime(string s)
		{
			DateTime d;
			return DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out d) ? d : DateTime.MinValue;
		}
		private static string NewId(string sPrefix) { return sPrefix + (++m_Seq).ToString(CultureInfo.InvariantCulture); }
		internal static string V(XmlElement x, string sPath) { return x == null ? "" : Convert.ToString(new dbPacket(x).get_Value(sPath)); }
		private static bool IsOn(string s) { return s.ToUpperInvariant() == "ON" || s == "1" || s.ToUpperInvariant() == "TRUE"; }
		private static string Digits(string s) { return new string((s ?? "").Where(char.IsDigit).ToArray()); }

		private static XmlElement Table(string sTable)
		{
			sTable = sTable.ToUpperInvariant();
			XmlElement x = m_Doc.DocumentElement[sTable];
			if (x == null)
				x = (XmlElement)m_Doc.DocumentElement.AppendChild(m_Doc.CreateElement(sTable));
			return x;
		}

		internal static List<XmlElement> Rows(string sTable) { return Table(sTable).ChildNodes.OfType<XmlElement>().ToList(); }
		private static XmlElement Row(string sTable, string sId) { return Rows(sTable).FirstOrDefault(r => string.Equals(V(r, "Id"), sId, StringComparison.OrdinalIgnoreCase)); }

		/// <summary>A copy of the row for a client (an "Entity" of its table's Type), without passwords and login names.</summary>
		internal static dbPacket Out(XmlElement x)
		{
			dbPacket p = Snapshot(x);
			p.Rename("Entity");
			foreach (string s in m_Secret)
				p.Remove(s);
			p.set_Attribute("Type", null, x.ParentNode != null ? x.ParentNode.Name : "");
			return p;
		}

		internal static void Touch(XmlElement xRow, string sField)
		{
			if (xRow.ParentNode == null) return;
			Note n = m_Pending.Find(x => x.Row == xRow);
			if (n == null)
				m_Pending.Add(n = new Note { Table = xRow.ParentNode.Name, Kind = "UPDATE", Row = xRow });
			if (!("," + n.Changes + ",").Contains("," + sField + ","))
				n.Changes += (n.Changes.Length > 0 ? "," : "") + sField;
		}

		private static void Put(XmlElement xRow, string sPath, object oValue)
		{
			dbPacket p = new dbPacket(xRow);
			string s = oValue is DateTime ? Time((DateTime)oValue) : Convert.ToString(oValue, CultureInfo.InvariantCulture) ?? "";
			if (p.HasSubPacket(sPath) && V(xRow, sPath) == s) return;
			p.set_Value(sPath, true, s);
			Touch(xRow, sPath);
		}

		private static void PutPacket(XmlElement xRow, string sPath, dbPacket xValue)
		{
			XmlElement xOld = new dbPacket(xRow).get_XmlElement(sPath);
			if (xOld != null && xOld.InnerXml == xValue.InnerXml) return;
			new dbPacket(xRow).set_SubPacket(sPath, true, xValue);
			Touch(xRow, sPath);
		}

		internal static XmlElement Insert(string sTable, string sTag, dbPacket xValues)
		{
			XmlElement x = (XmlElement)Table(sTable).AppendChild(m_Doc.CreateElement(sTag));
			if (xValues != null)
				x.InnerXml = xValues.InnerXml;
			if (V(x, "Id") == "")
				new dbPacket(x).set_Value("Id", null, NewId(sTag.Substring(0, 1)));
			m_Pending.Add(new Note { Table = sTable.ToUpperInvariant(), Kind = "ADD", Row = x });
			return x;
		}

		internal static void Delete(XmlElement xRow)
		{
			if (xRow.ParentNode == null) return;
			string sTable = xRow.ParentNode.Name;
			Note n = m_Pending.Find(x => x.Row == xRow);
			m_Pending.Remove(n);
			dbPacket xSnap = Out(xRow);
			xRow.ParentNode.RemoveChild(xRow);
			if (n == null || n.Kind != "ADD")
				m_Pending.Add(new Note { Table = sTable, Kind = "REMOVE", Row = xRow, Snap = xSnap });
		}

		// ---- queries: a filter child names a field (dots as path separators); repeated names and
		// "Condition.Or" children are alternatives; Operator="LIKE" or % means "contains";
		// Operator="GE"/"LE" compares numbers, of the field its Expression names or of
		// "DatePart(hh, field)" (the hour, UTC); "Day" is the day of the week of Start (UTC: 0
		// Sunday to 6 Saturday, 7 weekdays, 8 weekends) ----

		internal static bool Matches(dbPacket xRow, dbPacket xFilter)
		{
			if (xFilter == null) return true;
			foreach (var g in xFilter.SubPackets.GroupBy(c => c.Name, StringComparer.OrdinalIgnoreCase))
			{
				if (m_Ignored.Contains(g.Key.ToUpperInvariant())) continue;
				if (g.Key.StartsWith("Condition", StringComparison.OrdinalIgnoreCase))
				{
					if (!g.All(c => c.Count == 0 || c.SubPackets.Any(x => Test(xRow, x)))) return false;
				}
				else if (!g.Any(c => Test(xRow, c)))
					return false;
			}
			return true;
		}

		private static bool Test(dbPacket xRow, dbPacket xCond)
		{
			string sWant = xCond.InnerText, sName = xCond.Name.ToUpperInvariant();
			bool bLike = xCond.get_Attribute("Operator").ToUpperInvariant() == "LIKE" || sWant.Contains("%");
			sWant = sWant.Replace("%", "");
			string sOp = xCond.get_Attribute("Operator").ToUpperInvariant();
			if (sOp == "GE" || sOp == "LE")
			{
				Match m = Regex.Match(xCond.get_Attribute("Expression"), @"^DatePart\(\s*hh\s*,\s*([\w.]+)\s*\)$", RegexOptions.IgnoreCase);
				string sField = m.Success ? m.Groups[1].Value : xCond.get_Attribute("Expression").Length > 0 ? xCond.get_Attribute("Expression") : xCond.Name;
				double dHave, dWant;
				if (m.Success) dHave = ParseTime(Field(xRow, sField)).Hour;
				else if (!double.TryParse(Field(xRow, sField), NumberStyles.Float, CultureInfo.InvariantCulture, out dHave)) return false;
				return double.TryParse(sWant, NumberStyles.Float, CultureInfo.InvariantCulture, out dWant) && (sOp == "GE" ? dHave >= dWant : dHave <= dWant);
			}
			if (sName == "DAY")
			{
				int iDay = (int)ParseTime(Field(xRow, "Start")).DayOfWeek;
				return sWant == "7" ? iDay >= 1 && iDay <= 5 : sWant == "8" ? iDay == 0 || iDay == 6 : sWant == iDay.ToString(CultureInfo.InvariantCulture);
			}
			if (sName == "WHO" || sName == "SEARCH" || sName == "TEXT")
				return xRow.InnerText.IndexOf(sWant, StringComparison.OrdinalIgnoreCase) >= 0 || (Digits(sWant).Length > 2 && Tels(xRow).Any(t => t.Contains(Digits(sWant))));
			if (sName == "TELEPHONE" || sName == "TEL")
				return Tels(xRow).Any(t => t.Length > 0 && (t.EndsWith(Digits(sWant)) || Digits(sWant).EndsWith(t)));
			string sHave = Field(xRow, xCond.Name);
			return bLike ? sHave.IndexOf(sWant, StringComparison.OrdinalIgnoreCase) >= 0 : string.Equals(sHave, sWant, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>The value at the dotted path, else of its last part at the top of the row.</summary>
		private static string Field(dbPacket xRow, string sName)
		{
			string sPath = sName.Replace('.', '\\');
			return xRow.HasSubPacket(sPath) ? Convert.ToString(xRow.get_Value(sPath)) : Convert.ToString(xRow.get_Value(sPath.Substring(sPath.LastIndexOf('\\') + 1)));
		}

		private static IEnumerable<string> Tels(dbPacket xRow)
		{
			return xRow.get_SubPacket("Telephone").SubPackets.Select(t => Digits(t.InnerText))
				.Concat(new[] { "ShortName", "DeskDevice", "MobileDevice", "Ddi", "CurrentTel" }.Select(s => Digits(Convert.ToString(xRow.get_Value(s)))));
		}

		/// <summary>The matching rows as a result payload (Packet\Entities), sorted and paged.</summary>
		internal static dbResult Query(string sTable, dbPacket xFilter, dbPacket xSorts, dbPacket xOptions, Func<XmlElement, bool> fScope = null)
		{
			IEnumerable<dbPacket> rows = Rows(sTable).Where(r => fScope == null || fScope(r)).Select(Out).Where(r => Matches(r, xFilter));
			if (xSorts != null)
				foreach (dbPacket s in xSorts.SubPackets.Reverse())
				{
					Func<dbPacket, string> key = r => Convert.ToString(r.get_Value(s.Name.Replace('.', '\\')));
					rows = s.InnerText.ToUpperInvariant() == "DESC" ? rows.OrderByDescending(key, StringComparer.OrdinalIgnoreCase).ToList() : rows.OrderBy(key, StringComparer.OrdinalIgnoreCase).ToList();
				}
			if (xOptions != null)
			{
				foreach (dbPacket u in xOptions.get_SubPacket("Unique").SubPackets)
					rows = rows.GroupBy(r => Convert.ToString(r.get_Value(u.Name))).Select(g => g.First()).ToList();
				int iMax = Convert.ToInt32(xOptions.get_Value("MaxRows", "0")), iPage = Math.Max(1, Convert.ToInt32(xOptions.get_Value("PageNo", "1")));
				if (iMax > 0)
					rows = rows.Skip((iPage - 1) * iMax).Take(iMax);
			}
			return Result(rows);
		}

		internal static dbResult Result(IEnumerable<dbPacket> rows, dbPacket xPacket = null)
		{
			xPacket = xPacket ?? new dbPacket("Packet");
			dbPacket xEntities = xPacket.get_SubPacket("Entities", true);
			foreach (dbPacket r in rows)
				xEntities.Append(r);
			return new dbResult("SUCCESS", xPacket);
		}

		/// <summary>Sets the values on every matching row (or creates one with "CanCreate").</summary>
		internal static dbResult Set(string sTable, dbPacket xFilter, dbPacket xValues, dbPacket xOptions)
		{
			List<XmlElement> lRows = Rows(sTable).Where(r => Matches(new dbPacket(r), xFilter)).ToList();
			if (lRows.Count == 0 && xOptions != null && xOptions.HasSubPacket("CanCreate"))
			{
				XmlElement x = Insert(sTable, "Row", null);
				foreach (dbPacket c in xFilter.SubPackets.Where(c => c.Count == 0 && !m_Ignored.Contains(c.Name.ToUpperInvariant())))
					Put(x, c.Name, c.InnerText);
				lRows.Add(x);
			}
			if (lRows.Count == 0)
				return new dbResult("FAILURE", "NODATA");
			foreach (XmlElement x in lRows)
			{
				foreach (dbPacket v in xValues.SubPackets)
				{
					if (v.Count > 0) PutPacket(x, v.Name, v); else Put(x, v.Name, v.InnerText);
				}
				Sync(sTable.ToUpperInvariant() == "USER" ? DeskOf(x) : sTable.ToUpperInvariant() == "DEVICE" ? x : null);
			}
			return Result(lRows.Select(Out));
		}

		internal static dbResult Remove(string sTable, dbPacket xFilter)
		{
			List<XmlElement> lRows = Rows(sTable).Where(r => Matches(new dbPacket(r), xFilter)).ToList();
			foreach (XmlElement x in lRows)
			{
				if (sTable.ToUpperInvariant() == "SESSION")
					DropSession(m_Sessions.FirstOrDefault(s => s.Id == V(x, "Id")));
				Delete(x);
			}
			return lRows.Count > 0 ? new dbResult("SUCCESS") : new dbResult("FAILURE", "NODATA");
		}

		// ---- directory ----

		/// <summary>True when the server name is this machine (localhost, 127.0.0.1 or its name).</summary>
		internal static bool IsThisMachine(string sServer)
		{
			string s = (sServer ?? "").Trim();
			if (s.StartsWith("[") && s.Contains("]")) s = s.Substring(1, s.IndexOf(']') - 1);
			else if (s.Count(c => c == ':') == 1) s = s.Substring(0, s.IndexOf(':'));
			return new[] { "localhost", "127.0.0.1", "::1", Environment.MachineName, Dns.GetHostName() }.Any(m => string.Equals(s, m, StringComparison.OrdinalIgnoreCase));
		}

		internal static XmlElement FindUser(string sKey)
		{
			return Rows("USER").FirstOrDefault(u => new[] { "Id", "ShortName", "DeskDevice", "Email", "Upn", "Name" }.Any(f => sKey.Length > 0 && string.Equals(V(u, f), sKey, StringComparison.OrdinalIgnoreCase)));
		}

		internal static XmlElement FindDevice(string sKey)
		{
			return Rows("DEVICE").FirstOrDefault(d => sKey.Length > 0 && (string.Equals(V(d, "ShortName"), sKey, StringComparison.OrdinalIgnoreCase) || string.Equals(V(d, "Id"), sKey, StringComparison.OrdinalIgnoreCase)));
		}

		internal static XmlElement UserOf(XmlElement xDevice) { return xDevice == null ? null : Row("USER", V(xDevice, "UserId")); }
		internal static XmlElement DeskOf(XmlElement xUser) { return xUser == null ? null : FindDevice(V(xUser, "DeskDevice")); }

		/// <summary>The user for the credentials: "#","#" or an empty user is the integrated login of the
		/// machine's account (WindowsLogin), "$ext" the login of a telephone extension.</summary>
		internal static XmlElement Authenticate(string sUser, string sPassword)
		{
			sUser = sUser ?? ""; sPassword = sPassword ?? "";
			if ((sUser == "#" && sPassword == "#") || sUser.Length == 0)
			{
				string sMe = Environment.UserName;
				Func<string, IEnumerable<string>> logins = s => s.Split(',').Select(x => x.Trim());
				return Rows("USER").FirstOrDefault(u => logins(V(u, "WindowsLogin")).Contains(sMe, StringComparer.OrdinalIgnoreCase))
					?? Rows("USER").FirstOrDefault(u => logins(V(u, "WindowsLogin")).Contains("*"));
			}
			if (sUser.StartsWith("$"))
			{
				XmlElement d = FindDevice(sUser.Substring(1));
				return d != null && V(d, "Password") == sPassword ? UserOf(d) : null;
			}
			XmlElement xUser = Rows("USER").FirstOrDefault(u => new[] { "ShortName", "Email", "Upn" }.Any(f => string.Equals(V(u, f), sUser, StringComparison.OrdinalIgnoreCase)));
			return xUser != null && V(xUser, "Password") == sPassword ? xUser : null;
		}

		internal static string OpenSession(Session s, XmlElement xUser, string sApplication, string sResource)
		{
			m_Sessions.Add(s);
			XmlElement x = Insert("SESSION", "Session", new dbPacket("Session", "UserId=" + V(xUser, "Id")));
			foreach (var kv in new Dictionary<string, string> { { "Name", V(xUser, "Name") }, { "Application", sApplication }, { "Resource", sResource }, { "Computer", Environment.MachineName }, { "Start", Time(DateTime.UtcNow) } })
				Put(x, kv.Key, kv.Value);
			Put(xUser, "UserState", "ONLINE");
			Sync(DeskOf(xUser));
			return V(x, "Id");
		}

		internal static void CloseSession(Session s)
		{
			m_Sessions.Remove(s);
			XmlElement x = Row("SESSION", s.Id);
			if (x == null) return;
			XmlElement xUser = Row("USER", V(x, "UserId"));
			Delete(x);
			if (xUser != null && !Rows("SESSION").Any(r => V(r, "UserId") == V(xUser, "Id")))
			{
				Put(xUser, "UserState", "OFFLINE");
				Sync(DeskOf(xUser));
			}
		}

		private static void DropSession(Session s)
		{
			if (s == null) return;
			CloseSession(s);
			Later(() => s.Dropped());
		}

		/// <summary>Copies the user's presence onto the device and the device's telephone state onto the user.</summary>
		private static void Sync(XmlElement d)
		{
			if (d == null) return;
			XmlElement u = UserOf(d);
			Put(d, "CurrentTel", V(d, "ShortName"));
			if (u == null) return;
			foreach (string s in new[] { "Name", "Availability", "AbsenceText", "AvailabilityUntil", "Email", "Department", "UserState", "Photo" })
				Put(d, s, V(u, s));
			foreach (string s in new[] { "State", "DndState", "ForwardState", "MessageState", "DirectionState" })
				Put(u, s, V(d, s));
			Put(u, "CurrentTel", V(d, "ShortName"));
			Put(u, "RegisteredDevices", V(d, "ShortName"));
		}

		internal static void SetFeature(XmlElement d, string sFeature, string sValue)
		{
			sValue = (sValue ?? "").Trim();
			if (sFeature.ToUpperInvariant() == "DND")
				Put(d, "DndState", IsOn(sValue) ? "ON" : "OFF");
			else
				Put(d, "ForwardState", sValue.Length == 0 || sValue.ToUpperInvariant() == "OFF" ? "OFF" : sValue);
			Sync(d);
		}

		internal static void SetPresence(XmlElement u, string sField, string sValue)
		{
			string sOld = V(u, sField);
			Put(u, sField, sValue);
			if (sField.ToUpperInvariant() == "AVAILABILITY" && !string.Equals(sOld, sValue, StringComparison.OrdinalIgnoreCase))
			{
				AvailabilityActions(u, sOld + "Exit");
				AvailabilityActions(u, sValue + "Enter");
			}
			Sync(DeskOf(u));
		}

		/// <summary>Runs the user's actions (AVAILABILITYEVENTS, as the configuration saves them) for
		/// leaving or entering an availability, on the desk extension: Forward (Destination, blank
		/// cancels), Dnd (State), Absence (Text). Other actions and devices have nothing to act on here.</summary>
		private static void AvailabilityActions(XmlElement u, string sEvent)
		{
			XmlElement x = Rows("AVAILABILITYEVENTS").FirstOrDefault(r => V(r, "EntityId") == V(u, "Id")), d = DeskOf(u);
			if (x == null || d == null) return;
			foreach (dbPacket a in new dbPacket(x).get_SubPacket(sEvent).SubPackets)
			{
				string sDevice = Convert.ToString(a.get_Value("Device")).ToUpperInvariant();
				if (sDevice.Length > 0 && sDevice != "DESKPHONE") continue;
				switch (Convert.ToString(a.get_Value("Action")).ToUpperInvariant())
				{
					case "FORWARD": SetFeature(d, "FORWARD", Convert.ToString(a.get_Value("Destination"))); break;
					case "DND": SetFeature(d, "DND", Convert.ToString(a.get_Value("State"))); break;
					case "ABSENCE": Put(u, "AbsenceText", Convert.ToString(a.get_Value("Text"))); break;
				}
			}
		}

		internal static void StoreFile(string sName, byte[] aData) { m_Files[sName] = aData; }
		internal static byte[] GetFile(string sName) { byte[] a; return sName != null && m_Files.TryGetValue(sName, out a) ? a : null; }

		// ---- calls: legs of calls between parties (an extension of the directory or an outside number) ----

		private static string Resolve(string sDest)
		{
			string s = (sDest ?? "").Trim();
			XmlElement d = FindDevice(s);
			if (d != null) return V(d, "ShortName");
			XmlElement u = Rows("USER").FirstOrDefault(x => Digits(V(x, "Ddi")) == Digits(s) && Digits(s).Length > 0);
			return u != null ? V(u, "DeskDevice") : (s.StartsWith("+") ? "+" : "") + Digits(s);
		}

		private static Leg AddLeg(Call c, string sParty, string sState, string sDir)
		{
			Leg l = new Leg { Id = NewId("C"), Party = sParty, Dev = FindDevice(sParty), State = sState, Dir = sDir, Call = c, Start = DateTime.UtcNow };
			c.Legs.Add(l);
			m_Legs.Add(l);
			return l;
		}

		internal static string Place(string sFrom, string sDest)
		{
			Call c = new Call { Id = NewId("K"), Start = DateTime.UtcNow };
			Leg a = AddLeg(c, Resolve(sFrom), "DIALING", "O");
			Ring(c, a, sDest);
			return a.Id;
		}

		/// <summary>Adds the ringing leg for the destination (following its forwarding); DND gives BUSY.</summary>
		private static void Ring(Call c, Leg xFrom, string sDest)
		{
			string p = Resolve(sDest);
			XmlElement d = FindDevice(p);
			if (d != null && V(d, "ForwardState") != "OFF" && V(d, "ForwardState").Length > 0)
				d = FindDevice(p = Resolve(V(d, "ForwardState")));
			if (p.Length == 0 || (d != null && V(d, "DndState") == "ON"))
				xFrom.State = "BUSY";
			else
			{
				AddLeg(c, p, "RINGING", "I");
				xFrom.State = "RINGBACK";
			}
			Publish(c);
		}

		private static Leg Find(string sId) { return m_Legs.FirstOrDefault(l => l.Id == sId); }
		private static Leg Other(Leg l) { return l.Call.Legs.FirstOrDefault(x => x != l); }
		internal static bool IsLeg(string sId, XmlElement xDevice) { Leg l = Find(sId); return l != null && l.Dev == xDevice; }

		/// <summary>Suspends or resumes the recording of the leg's call, shown in its connection's
		/// RecordSuspended. Only calls with an outside party are recorded. Returns a failure code or "".</summary>
		internal static string Record(string sId, bool bSuspend)
		{
			Leg l = Find(sId);
			XmlElement x = Row("CONNECTION", sId);
			if (l == null || x == null) return "NODATA";
			if (l.Call.Legs.All(y => y.Dev != null)) return "NOTAVAILABLE";
			Put(x, "RecordSuspended", bSuspend ? "1" : "0");
			return "";
		}

		private static dbPacket Contact(Leg l)
		{
			dbPacket x = new dbPacket("Contact", "Tel=" + l.Party + ",DisplayTel=" + l.Party);
			XmlElement u = l.Dev != null ? UserOf(l.Dev) : Rows("USER").FirstOrDefault(r => Digits(V(r, "MobileDevice")) == Digits(l.Party) && l.Party.Length > 0);
			XmlElement k = l.Dev == null && u == null ? Rows("CONTACT").Concat(Rows("COMPANY")).FirstOrDefault(r => Tels(new dbPacket(r)).Contains(Digits(l.Party))) : null;
			XmlElement src = u ?? k ?? l.Dev;
			if (src != null)
				foreach (string s in new[] { "Id", "Name", "Department", "CompanyName", "Email", "Web", "Notes", "Photo", "Location" })
					if (V(src, s).Length > 0) x.set_Value(s, null, new dbPacket(src).get_SubPacket(s).Count > 0 ? (object)new dbPacket(src).get_SubPacket(s) : V(src, s));
			x.set_Value("DisplayName", null, src == null ? "" : V(src, src == k ? "DisplayName" : "Name"));
			x.set_Value("ClassType", null, u != null ? "CU" : l.Dev != null ? "CI" : k != null ? V(k, "ClassType") : "");
			return x;
		}

		private static dbPacket Actions(Leg l)
		{
			dbPacket x = new dbPacket("Actions");
			string c = "ConnectionId=" + l.Id, h = c + ",HeldConnectionId=" + l.HeldId;
			Action<string, string, string> add = (t, p, a) =>
			{
				dbPacket y = new dbPacket("Action");
				y.set_Value("Text", null, t); y.set_Value("Picture", null, p + "16"); y.set_Value("Action", null, a);
				x.Append(y);
			};
			if (l.State == "RINGING" && l.Dir == "I") { add("Answer", "Answer", "Answer(" + c + ")"); add("Deflect", "Deflect", "MakeCall(Deflect," + c + ")"); }
			// Hangup comes before a consultation's Transfer (Complete), which the call list shows in Hangup's place.
			if (l.State != "HELDXFER") add("Hangup", "Hangup", "Hangup(" + c + ")");
			if (l.HeldId.Length > 0 && l.State != "RINGING")
			{
				add("Transfer", "Complete", "Complete(" + h + ")");
				if (l.State == "CONNECTED") add("Conference", "Conference", "Conference(" + h + ")");
				add("Cancel", "Cancel", "Cancel(" + h + ")");
			}
			else if (l.State == "CONNECTED")
			{
				add("Hold", "Hold", "Hold(" + c + ")");
				add("Consult", "Consult", "MakeCall(Consult," + c + ")");
				add("Transfer", "Transfer", "MakeCall(Transfer," + c + ")");
			}
			if (l.State == "HELD") add("Unhold", "Unhold", "Unhold(" + c + ")");
			if (l.State == "CONNECTED" || l.State == "CONFERENCED") add("Send digits", "SendDigits", "SendDigits(" + c + ")");
			return x;
		}

		/// <summary>Writes the call's legs into the CONNECTION and CALL tables and the devices' states.</summary>
		private static void Publish(Call c)
		{
			Leg a = c.Legs.FirstOrDefault(l => l.Dir == "O") ?? c.Legs.FirstOrDefault();
			bool bExternal = c.Legs.Any(l => l.Dev == null);
			foreach (Leg l in c.Legs)
			{
				Leg o = Other(l);
				if (o != null) { l.OtherTel = o.Party; l.OtherName = Convert.ToString(Contact(o).get_Value("DisplayName")); }
				if (l.Dev == null) continue;
				Leg caller = l.Dir == "O" ? l : (o ?? a), called = l.Dir == "O" ? (o ?? l) : l;
				XmlElement x = Row("CONNECTION", l.Id) ?? Insert("CONNECTION", "Connection", new dbPacket("Connection", "Id=" + l.Id));
				foreach (var kv in new Dictionary<string, object> { { "DeviceId", V(l.Dev, "Id") }, { "CallId", c.Id }, { "Hash", l.Id }, { "State", l.State }, { "Direction", l.Dir },
					{ "Start", l.Start }, { "HeldConnectionId", l.HeldId }, { "SentDigits", l.Digits }, { "Additional", "0" }, { "Device\\ShortName", V(l.Dev, "ShortName") }, { "Device\\Name", V(l.Dev, "Name") },
					{ "Call\\Id", c.Id }, { "Call\\Start", c.Start }, { "Call\\Direction", bExternal ? l.Dir : "N" }, { "Call\\External", bExternal ? "1" : "0" }, { "Call\\Trunk", bExternal ? "T1" : "" },
					{ "Call\\DurationTotal", (int)(DateTime.UtcNow - c.Start).TotalSeconds } })
					Put(x, kv.Key, kv.Value);
				PutPacket(x, "Call\\CallerContact", Contact(caller));
				PutPacket(x, "Call\\CalledContact", Contact(called));
				PutPacket(x, "Actions", Actions(l));
			}
			XmlElement xCall = Row("CALL", c.Id) ?? Insert("CALL", "Call", new dbPacket("Call", "Id=" + c.Id));
			Put(xCall, "Start", c.Start);
			Put(xCall, "State", c.Legs.Any(l => l.State == "RINGING") ? "RINGING" : c.Legs.Select(l => l.State).FirstOrDefault() ?? "");
			Put(xCall, "External", bExternal ? "1" : "0");
			Put(xCall, "Devices", string.Join(",", c.Legs.Select(l => l.Party)));
			// Like any row, a call has a short name (its caller's number) and a name (its parties).
			Put(xCall, "ShortName", a == null ? "" : a.Party);
			Put(xCall, "Name", string.Join(", ", c.Legs.Select(l => new[] { Convert.ToString(Contact(l).get_Value("DisplayName")), l.Party }.First(s => s.Length > 0))));
			if (a != null) PutPacket(xCall, "CallerContact", Contact(a));
			if (a != null && Other(a) != null) PutPacket(xCall, "CalledContact", Contact(Other(a)));
			foreach (XmlElement d in c.Legs.Select(l => l.Dev).Where(d => d != null).Distinct())
				DeviceState(d);
		}

		private static void DeviceState(XmlElement d)
		{
			List<Leg> l = m_Legs.Where(x => x.Dev == d).ToList();
			Put(d, "State", l.Count == 0 ? "ONHOOK" : l.All(x => x.State == "RINGING") ? "RINGING" : l.All(x => x.State == "HELD") ? "HELD" : "OFFHOOK");
			Leg a = l.FirstOrDefault(x => x.State == "CONNECTED") ?? l.FirstOrDefault();
			Put(d, "DirectionState", a == null ? "" : a.Call.Legs.Any(x => x.Dev == null) ? a.Dir : "N");
			Sync(d);
		}

		/// <summary>Takes the leg out of its call, writing its history and removing its connection.</summary>
		private static void Detach(Leg l)
		{
			l.Call.Legs.Remove(l);
			m_Legs.Remove(l);
			foreach (Leg y in m_Legs.Where(y => y.HeldId == l.Id).ToList())
			{
				y.HeldId = "";
				if (y.Call != l.Call) Publish(y.Call);
			}
			if (l.Dev == null) return;
			XmlElement u = UserOf(l.Dev);
			bool bMissed = l.Answered == DateTime.MinValue && l.Dir == "I";
			int iDur = l.Answered == DateTime.MinValue ? 0 : (int)(DateTime.UtcNow - l.Answered).TotalSeconds;
			string sMe = V(l.Dev, "ShortName"), sName = u != null ? V(u, "Name") : V(l.Dev, "Name");
			dbPacket h = new dbPacket("History", "CallHistoryId=" + l.Call.Id + ",ClassType=XC,DeviceId=" + V(l.Dev, "Id") + ",UserId=" + V(u, "Id") + ",Direction=" + l.Dir + ",DurationTotal=" + iDur);
			h.set_Value("Start", null, Time(l.Start));
			h.set_Value("ContactTel", null, l.OtherTel);
			h.set_Value("Contact\\Name", null, l.OtherName);
			h.set_Value(l.Dir == "O" ? "CallerContact\\Name" : "CalledContact\\Name", null, sName);
			h.set_Value(l.Dir == "O" ? "CalledContact\\Name" : "CallerContact\\Name", null, l.OtherName);
			foreach (var kv in new Dictionary<string, string> { { "DurationTotal", iDur.ToString() }, { "CallerTel", l.Dir == "O" ? sMe : l.OtherTel }, { "CalledTel", l.Dir == "O" ? l.OtherTel : sMe },
				{ "Missed", bMissed ? "1" : "0" }, { "Recorded", "0" }, { "External", l.Call.Legs.Any(x => x.Dev == null) || l.OtherTel.Length > 0 && FindDevice(l.OtherTel) == null ? "1" : "0" } })
				h.set_Value("CallHistory\\" + kv.Key, true, kv.Value);
			Insert("CONNECTIONHISTORY", "History", h);
			XmlElement x = Row("CONNECTION", l.Id);
			if (x != null) { new dbPacket(x).set_Value("State", null, "COMPLETED"); Delete(x); }
			DeviceState(l.Dev);
		}

		/// <summary>Clears the leg; a call left with one party is cleared whole.</summary>
		private static void Drop(Leg l)
		{
			Call c = l.Call;
			Detach(l);
			if (c.Legs.Count < 2)
				foreach (Leg x in c.Legs.ToList())
					Detach(x);
			if (c.Legs.Count == 0) { XmlElement x = Row("CALL", c.Id); if (x != null) Delete(x); return; }
			foreach (Leg x in c.Legs.Where(x => x.State == "CONFERENCED" && c.Legs.Count == 2))
				x.State = "CONNECTED";
			Publish(c);
		}

		private static void Join(Call c, Call c2)
		{
			foreach (Leg l in c2.Legs.ToList()) { c2.Legs.Remove(l); l.Call = c; c.Legs.Add(l); }
			XmlElement x = Row("CALL", c2.Id);
			if (x != null) Delete(x);
		}

		/// <summary>A telephony command on a leg: Answer, Hangup, Hold, Unhold, Consult, Transfer,
		/// Deflect, Complete, Cancel, Conference, SendDTMF, TransferVM. Returns a failure code or "".</summary>
		internal static string Command(string sCommand, string sId, string sArg, string sHeldId = "")
		{
			Leg l = Find(sId), h = Find(sHeldId), o = l == null ? null : Other(l);
			if (l == null) return "NODATA";
			switch (sCommand.ToUpperInvariant())
			{
				case "ANSWER":
					if (l.State != "RINGING") return "WRONGSTATE";
					foreach (Leg x in l.Call.Legs.Where(x => x == l || x.State == "RINGBACK" || x.State == "DIALING"))
					{ x.State = l.Call.Legs.Count > 2 ? "CONFERENCED" : "CONNECTED"; x.Answered = DateTime.UtcNow; }
					break;
				case "HANGUP": Drop(l); return "";
				case "HOLD": if (l.State != "CONNECTED") return "WRONGSTATE"; l.State = "HELD"; break;
				case "UNHOLD": if (l.State != "HELD" && l.State != "HELDXFER") return "WRONGSTATE"; l.State = "CONNECTED"; break;
				case "CONSULT":
					if (l.State != "CONNECTED" && l.State != "HELD") return "WRONGSTATE";
					l.State = "HELDXFER";
					Publish(l.Call);
					Call c = new Call { Id = NewId("K"), Start = DateTime.UtcNow };
					Leg a = AddLeg(c, l.Party, "DIALING", "O");
					a.HeldId = l.Id;
					Ring(c, a, sArg);
					return "";
				case "TRANSFER":
				case "DEFLECT":
				case "TRANSFERVM":
					if (o == null || (sCommand.ToUpperInvariant() == "DEFLECT" ? l.State != "RINGING" : l.State == "RINGING")) return "WRONGSTATE";
					Detach(l);
					if (sCommand.ToUpperInvariant() != "TRANSFERVM") { Ring(o.Call, o, sArg); return ""; }
					XmlElement d = FindDevice(Resolve(sArg));
					if (d != null) { Put(d, "MessageState", "ON"); Sync(d); }
					AddLeg(o.Call, "VM" + Resolve(sArg), "CONNECTED", "I");
					o.State = "CONNECTED";
					break;
				case "COMPLETE":
				case "CONFERENCE":
				case "CANCEL":
					if (h == null || l.HeldId != h.Id) return "WRONGSTATE";
					if (sCommand.ToUpperInvariant() == "CANCEL") { Drop(l); h.State = "CONNECTED"; Publish(h.Call); return ""; }
					Call hc = h.Call;
					l.HeldId = "";
					Detach(h);
					if (sCommand.ToUpperInvariant() == "COMPLETE") Detach(l);
					Join(hc, l.Call);
					bool bRinging = hc.Legs.Any(x => x.State == "RINGING");
					foreach (Leg x in hc.Legs.Where(x => x.State != "RINGING" && x.State != "HELD"))
						x.State = bRinging ? "RINGBACK" : hc.Legs.Count > 2 ? "CONFERENCED" : "CONNECTED";
					if (hc.Legs.Count < 2) { Drop(hc.Legs[0]); return ""; }
					Publish(hc);
					return "";
				case "SENDDTMF":
					// Digits change no state of the connection: they are noted on it without an update.
					if (l.State != "CONNECTED" && l.State != "CONFERENCED") return "WRONGSTATE";
					l.Digits += sArg;
					new dbPacket(Row("CONNECTION", l.Id)).set_Value("SentDigits", null, l.Digits);
					return "";
				default: return "NOTAVAILABLE";
			}
			Publish(l.Call);
			return "";
		}

		/// <summary>Takes the ringing call at the destination (any ringing extension if empty) to the device.</summary>
		internal static string Pickup(XmlElement xDevice, string sDest)
		{
			Leg r = m_Legs.FirstOrDefault(l => l.State == "RINGING" && l.Dev != null && l.Dev != xDevice && (sDest.Length == 0 || l.Party == Resolve(sDest)));
			if (r == null) return "NODATA";
			Call c = r.Call;
			Detach(r);
			Leg n = AddLeg(c, V(xDevice, "ShortName"), "RINGING", "I");
			return Command("ANSWER", n.Id, "");
		}

		internal static void ResetDevice(XmlElement d)
		{
			foreach (Leg l in m_Legs.Where(l => l.Dev == d).ToList())
				if (m_Legs.Contains(l)) Drop(l);
			SetFeature(d, "DND", "OFF");
			SetFeature(d, "FORWARD", "OFF");
		}

		// ---- chat threads ----

		internal static XmlElement Thread(string sId) { return Row("THREAD", sId ?? ""); }
		private static IEnumerable<XmlElement> Members(XmlElement t) { return new dbPacket(t).get_SubPacket("Participants").SubPackets.Select(p => p.get_XmlElement("")); }
		internal static XmlElement Member(XmlElement t, XmlElement u) { return Members(t).FirstOrDefault(p => V(p, "UserId") == V(u, "Id")); }
		internal static IEnumerable<XmlElement> ThreadsOf(XmlElement u) { return Rows("THREAD").Where(t => Member(t, u) != null); }

		internal static dbPacket Person(XmlElement u, string sName = "User")
		{
			dbPacket p = new dbPacket(sName);
			foreach (string s in new[] { "Id", "Name", "ShortName", "Photo", "CurrentTel", "Email" })
				p.set_Value(s, null, V(u, s));
			return p;
		}

		/// <summary>The thread as the user sees it (subject, other user, participants, last message).</summary>
		internal static dbPacket ThreadView(XmlElement t, XmlElement u)
		{
			XmlElement m = new dbPacket(t).get_SubPacket("Messages").SubPackets.Select(x => x.get_XmlElement("")).LastOrDefault();
			XmlElement o = Members(t).Select(p => Row("USER", V(p, "UserId"))).FirstOrDefault(x => x != null && x != u);
			dbPacket v = new dbPacket("Thread", "Id=" + V(t, "Id") + ",ThreadChatId=" + V(t, "Id") + ",ThreadMessageId=" + V(t, "Id"));
			foreach (string s in new[] { "ClassType", "Body", "Photo" })
				v.set_Value(s, null, V(t, s));
			v.set_Value("SyncTime", null, m != null ? V(m, "SyncTime") : V(t, "SyncTime"));
			v.set_Value("LastMessage", null, V(m, "Body"));
			dbPacket tc = v.get_SubPacket("ThreadChat", true);
			tc.set_Value("Id", null, V(t, "Id")); tc.set_Value("ClassType", null, V(t, "ClassType")); tc.set_Value("Body", null, V(t, "Body"));
			tc.set_Value("Photo", null, V(t, "Photo")); tc.set_Value("ThreadPhoto", null, V(t, "Photo"));
			tc.set_Value("SyncTime", null, u != null && Member(t, u) != null && V(Member(t, u), "ReadTime").Length > 0 ? V(Member(t, u), "ReadTime") : V(t, "SyncTime"));
			XmlElement c = Row("USER", V(t, "CreatedBy"));
			v.set_Value("User", null, Person(c));
			v.set_Value("CreatedBy", null, Person(c, "CreatedBy"));
			if (V(t, "ClassType") == "MB" && o != null) v.set_Value("OtherUser", null, Person(o, "OtherUser"));
			dbPacket ps = v.get_SubPacket("Participants", true);
			foreach (XmlElement p in Members(t))
			{
				dbPacket x = Person(Row("USER", V(p, "UserId")), "Participant");
				x.set_Value("ClassType", null, V(p, "ClassType"));
				ps.Append(x);
			}
			return v;
		}

		internal static dbPacket MessageView(XmlElement t, XmlElement m, XmlElement u)
		{
			dbPacket v = ThreadView(t, u);
			v.Rename("Message");
			foreach (string s in new[] { "Participants", "CreatedBy", "Photo" })
				v.Remove(s);
			foreach (string s in new[] { "Id", "ClassType", "SyncTime", "Body", "Cause" })
				v.set_Value(s, null, V(m, s));
			v.set_Value("Hash", null, V(m, "Id"));
			v.set_Value("LastMessage", null, V(m, "Body"));
			v.set_Value("User", null, Person(Row("USER", V(m, "UserId"))));
			return v;
		}

		internal static XmlElement NewThread(XmlElement u, string sClass, string sSubject)
		{
			dbPacket t = new dbPacket("Thread", "ClassType=" + sClass + ",CreatedBy=" + V(u, "Id"));
			t.set_Value("Body", null, sSubject);
			t.set_Value("SyncTime", null, Time(DateTime.UtcNow));
			XmlElement x = Insert("THREAD", "Thread", t);
			AddMember(x, u, true);
			return x;
		}

		internal static void AddMember(XmlElement t, XmlElement u, bool bAdmin)
		{
			if (Member(t, u) == null)
				new dbPacket(t).get_SubPacket("Participants", true).Append(new dbPacket("Participant", "UserId=" + V(u, "Id") + ",ClassType=" + (bAdmin ? "MC" : "MD")));
			Touch(t, "Participants");
			Tell("CHATNEW", ThreadView(t, u), new[] { V(u, "Id") });
		}

		/// <summary>Adds a message (ClassType MM, or MN with a Cause) and raises CHATUPDATE to the participants.</summary>
		internal static XmlElement AddMessage(XmlElement t, XmlElement u, string sClass, string sBody, string sCause = "")
		{
			dbPacket m = new dbPacket("Message", "Id=" + NewId("M") + ",ClassType=" + sClass + ",UserId=" + V(u, "Id"));
			m.set_Value("SyncTime", null, Time(DateTime.UtcNow));
			m.set_Value("Body", null, sBody);
			m.set_Value("Cause", null, sCause);
			new dbPacket(t).get_SubPacket("Messages", true).Append(m);
			XmlElement x = new dbPacket(t).get_SubPacket("Messages").SubPackets.Last().get_XmlElement("");
			Put(t, "SyncTime", V(x, "SyncTime"));
			foreach (XmlElement p in Members(t))
				Tell("CHATUPDATE", MessageView(t, x, Row("USER", V(p, "UserId"))), new[] { V(p, "UserId") });
			return x;
		}

		internal static XmlElement UserThread(XmlElement u, XmlElement o)
		{
			XmlElement t = ThreadsOf(u).FirstOrDefault(x => V(x, "ClassType") == "MB" && Member(x, o) != null);
			if (t == null)
				AddMember(t = NewThread(u, "MB", ""), o, false);
			return t;
		}

		internal static XmlElement ChatUser(string sKey) { return FindUser(sKey) ?? UserOf(FindDevice(sKey)); }

		// ---- the public API for other parties ----

		/// <summary>Reloads the directory and clears all calls, sessions and files (sessions get DISCONNECTED).</summary>
		public static void Reset()
		{
			Run(() => { foreach (Session s in m_Sessions.ToList()) DropSession(s); m_Legs.Clear(); m_Files.Clear(); Load(); });
		}

		/// <summary>Drops every session as a server restart would (each gets the DISCONNECTED event).</summary>
		public static void DropSessions() { Run(() => { foreach (Session s in m_Sessions.ToList()) DropSession(s); }); }

		/// <summary>Places a call from an extension or an outside number; returns the caller's connection id.</summary>
		public static string PlaceCall(string sFrom, string sTo) { return Run(() => Place(sFrom, sTo)); }

		/// <summary>The state of the party's first connection (an extension or an outside number), "" if none.</summary>
		public static string PartyState(string sParty)
		{
			return Run(() => { Leg l = m_Legs.FirstOrDefault(x => x.Party == Resolve(sParty)); return l == null ? "" : l.State; });
		}

		/// <summary>Answers the call ringing at the party (an extension or an outside number).</summary>
		public static bool Answer(string sParty)
		{
			return Run(() => { Leg l = m_Legs.FirstOrDefault(x => x.Party == Resolve(sParty) && x.State == "RINGING"); return l != null && Command("ANSWER", l.Id, "") == ""; });
		}

		/// <summary>Hangs up the party's first connection.</summary>
		public static bool Hangup(string sParty)
		{
			return Run(() => { Leg l = m_Legs.FirstOrDefault(x => x.Party == Resolve(sParty)); if (l != null) Drop(l); return l != null; });
		}

		/// <summary>Sends a chat message from one user to another (login name, id or extension); returns the thread id.</summary>
		public static string SendChat(string sFrom, string sTo, string sText)
		{
			return Run(() =>
			{
				XmlElement u = ChatUser(sFrom), o = ChatUser(sTo);
				if (u == null || o == null) return "";
				XmlElement t = UserThread(u, o);
				AddMessage(t, u, "MM", sText);
				return V(t, "Id");
			});
		}

		/// <summary>Sets a user's availability (AVAILABLE, BUSY, AWAY, ...) and absence text.</summary>
		public static void SetAvailability(string sUser, string sAvailability, string sAbsenceText = "")
		{
			Run(() => { XmlElement u = ChatUser(sUser); if (u == null) return; SetPresence(u, "Availability", sAvailability.ToUpperInvariant()); SetPresence(u, "AbsenceText", sAbsenceText); });
		}

		/// <summary>Forwards an extension (or a user's desk extension) to the destination; "" or "OFF" cancels.</summary>
		public static void SetForward(string sExtension, string sDestination) { Run(() => { XmlElement d = FindDevice(sExtension) ?? DeskOf(FindUser(sExtension)); if (d != null) SetFeature(d, "FORWARD", sDestination); }); }

		public static void SetDnd(string sExtension, bool bOn) { Run(() => { XmlElement d = FindDevice(sExtension) ?? DeskOf(FindUser(sExtension)); if (d != null) SetFeature(d, "DND", bOn ? "ON" : "OFF"); }); }

		/// <summary>Pushes new user settings (a "User" packet) to the user's sessions (SETTINGSCHANGE).</summary>
		public static void PushSettings(string sUser, dbPacket xSettings)
		{
			Run(() => { foreach (Session s in SessionsOf(sUser)) { Session x = s; dbPacket p = xSettings.Clone(); Later(() => x.Raise("SETTINGS", "SETTINGSCHANGE", p)); } });
		}

		/// <summary>Offers a software package to the user's sessions (PACKAGEREQUEST); the file is then
		/// downloadable by name through Session.DownloadFile.</summary>
		public static void RequestPackage(string sUser, string sName, string sVersion, string sFileName, byte[] aData)
		{
			Run(() =>
			{
				StoreFile(sFileName, aData);
				dbPacket p = new dbPacket("Package", "UserId=" + V(ChatUser(sUser), "Id") + ",Size=" + aData.Length);
				p.set_Value("Name", null, sName); p.set_Value("Version", null, sVersion); p.set_Value("Filename", null, sFileName);
				dbPacket xRequest = new dbPacket("Packages");
				xRequest.Append(Out(Insert("linkComputerPackage", "Package", p)));
				foreach (Session s in SessionsOf(sUser)) { Session x = s; dbPacket r = xRequest.Clone(); Later(() => x.Raise("PACKAGE", "PACKAGEREQUEST", r)); }
			});
		}

		/// <summary>Sends a server message to the user's device (the INFO event, or ERROR).</summary>
		public static void Message(string sUser, string sText, bool bError = false)
		{
			Run(() => { dbPacket p = new dbPacket("Packet"); p.set_Value("Text", null, sText); Tell(bError ? "ERROR" : "INFO", p, new[] { V(ChatUser(sUser), "Id") }); });
		}

		private static IEnumerable<Session> SessionsOf(string sUser)
		{
			XmlElement u = ChatUser(sUser);
			return m_Sessions.Where(s => u != null && Rows("SESSION").Any(r => V(r, "Id") == s.Id && V(r, "UserId") == V(u, "Id"))).ToList();
		}
	}
}
