// Part of the stand-in for the missing core library (namespace UCClient).
// Stands in for the library's server-backed rows: Entities (a list of a server table's rows that
// matches a filter and, kept updated, follows the server's changes), Entity (one row), Peer (a
// watched extension or user) and Peers.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using UCClient.Interfaces;

namespace UCClient
{
	public delegate void EntityAddedEventHandler(string sEntityId, Entity xEntity);
	public delegate void EntityUpdatedEventHandler(string sEntityId, Entity xEntity, string sChanges);
	public delegate void EntityRemovedEventHandler(string sEntityId);
	public delegate void PeerUpdatedEventHandler(string sEntityId, Peer xPeer, string sChanges);

	public class Entities : dbPacketList, IDisposable, IWatcher
	{
		public event EntityAddedEventHandler Added;
		public event EntityUpdatedEventHandler Updated;
		public event EntityRemovedEventHandler Removed;

		private readonly string m_Table = "";
		private readonly dbPacket m_Filter, m_Fields;

		/// <summary>An empty list that follows nothing.</summary>
		public Entities() : base(new dbPacket("Entities")) { }

		/// <summary>The rows of the table that match the filter; kept updated, a change is reported
		/// with the changed fields that were asked for (all with "All" or no fields), if any.</summary>
		internal Entities(string sTable, dbPacket xFilter, dbPacket xFields, bool bKeepUpdated) : this()
		{
			m_Table = sTable;
			m_Filter = xFilter;
			m_Fields = xFields == null || xFields.HasSubPacket("All") ? null : xFields;
			StandInServer.Run(() =>
			{
				foreach (dbPacket r in StandInServer.Query(sTable, xFilter, null, null).Entities)
					m_Packet.Append(r);
				if (bKeepUpdated)
					StandInServer.Watch(this, true);
			});
		}

		protected override System.Collections.Generic.IEnumerable<dbPacket> Items()
		{
			return base.Items().Select(p => (dbPacket)new Entity(p));
		}

		public new Entity this[string sId] { get { return (Entity)base[sId]; } }
		public new Entity this[string sField, string sValue] { get { return (Entity)base[sField, sValue]; } }

		public void Dispose()
		{
			StandInServer.Watch(this, false);
		}

		void IWatcher.Notify(string sTable, dbPacket xRow, string sKind, string sChanges)
		{
			if (!string.Equals(sTable, m_Table, StringComparison.OrdinalIgnoreCase))
				return;
			string sId = xRow.Id;
			bool bKeep = sKind != "REMOVE" && StandInServer.Matches(xRow, m_Filter);
			if (m_Fields != null)
				sChanges = string.Join(",", sChanges.Split(',').Where(s => m_Fields.HasSubPacket(s)));
			Entity xOld;
			lock (m_Packet)
			{
				xOld = this[sId];
				if (!bKeep && xOld == null)
					return;
				if (bKeep && xOld != null && sChanges.Length == 0)
					return;
				if (!bKeep)
					xOld.RemoveFromParent();
				else if (xOld != null)
					xOld.Load(xRow);
				else
					m_Packet.Append(xRow);
			}
			if (!bKeep)
				Removed?.Invoke(sId);
			else if (xOld != null)
				Updated?.Invoke(sId, xOld, sChanges);
			else
				Added?.Invoke(sId, this[sId]);
		}
	}

	public class Entity : dbPacket, IWatcher
	{
		public event EntityUpdatedEventHandler Updated;
		public event EntityRemovedEventHandler Removed;

		private readonly string m_Table;

		/// <summary>A live view of the packet's element.</summary>
		public Entity(dbPacket xPacket) : base(xPacket == null ? null : xPacket.get_XmlElement("")) { }

		public Entity(dbPacket xPacket, Session xSession) : this(xPacket) { }

		/// <summary>A copy of the row that follows the server table's changes to it.</summary>
		internal Entity(dbPacket xPacket, string sTable) : this(xPacket.Clone())
		{
			m_Table = sTable;
			if (sTable != null)
				StandInServer.Watch(this, true);
		}

		/// <summary>Replaces the contents with those of the packet, keeping this element (so views see it).</summary>
		internal void Load(dbPacket xRow)
		{
			XmlElement x = (XmlElement)m_Element.OwnerDocument.ImportNode(xRow.get_XmlElement(""), true);
			m_Element.RemoveAll();
			foreach (XmlAttribute a in x.Attributes.Cast<XmlAttribute>().ToList())
				m_Element.SetAttribute(a.Name, a.Value);
			while (x.FirstChild != null)
				m_Element.AppendChild(x.FirstChild);
		}

		void IWatcher.Notify(string sTable, dbPacket xRow, string sKind, string sChanges)
		{
			if (!string.Equals(sTable, m_Table, StringComparison.OrdinalIgnoreCase) || xRow.Id != Id)
				return;
			if (sKind == "REMOVE")
			{
				StandInServer.Watch(this, false);
				Removed?.Invoke(xRow.Id);
				return;
			}
			Load(xRow);
			Updated?.Invoke(Id, this, sChanges);
		}
	}

	/// <summary>An extension (DEVICE) or user (USER) of the directory, by id (also as a peer id,
	/// "device:table:id") or short name. Its Id stays the id it was given; its events carry it.
	/// Disposed, it stops following the row.</summary>
	public class Peer : dbPacket, IWatcher, IDisposable
	{
		public event PeerUpdatedEventHandler Updated;
		public event EntityRemovedEventHandler Removed;

		private readonly bool m_Found;
		private readonly string m_Id;
		private string m_Table = "", m_RowId = "";

		public Peer(string sId, bool bMonitor) : this(null, sId, bMonitor) { }

		public Peer(IDevicePeers xDevice, string sId, bool bMonitor) : base("Peer")
		{
			m_Id = sId ?? "";
			sId = m_Id.Substring(m_Id.LastIndexOf(':') + 1);
			StandInServer.Run(() =>
			{
				foreach (string sTable in new[] { "DEVICE", "USER" })
				{
					XmlElement x = StandInServer.Rows(sTable).FirstOrDefault(r => StandInServer.V(r, "Id") == sId)
						?? StandInServer.Rows(sTable).FirstOrDefault(r => sId.Length > 0 && StandInServer.V(r, "ShortName") == sId);
					if (x == null) continue;
					Load(StandInServer.Out(x));
					m_Table = sTable;
					m_RowId = StandInServer.V(x, "Id");
					return;
				}
			});
			m_Found = m_Table.Length > 0;
			if (m_Found && bMonitor)
				StandInServer.Watch(this, true);
		}

		public new bool Valid { get { return m_Found; } }

		/// <summary>The photo stored on the server, or null.</summary>
		public Image Photo
		{
			get
			{
				byte[] a = StandInServer.Run(() => StandInServer.GetFile(Convert.ToString(get_Value("Photo"))));
				return a == null ? null : Image.FromStream(new MemoryStream(a));
			}
		}

		private void Load(dbPacket xRow)
		{
			m_Element.InnerXml = xRow.InnerXml;
			set_Attribute("Type", null, "PEER");
			set_Value("Id", null, m_Id);
		}

		public void Dispose()
		{
			StandInServer.Watch(this, false);
		}

		void IWatcher.Notify(string sTable, dbPacket xRow, string sKind, string sChanges)
		{
			if (!string.Equals(sTable, m_Table, StringComparison.OrdinalIgnoreCase) || xRow.Id != m_RowId)
				return;
			if (sKind == "REMOVE")
			{
				StandInServer.Watch(this, false);
				Removed?.Invoke(Id);
				return;
			}
			Load(xRow);
			Updated?.Invoke(Id, this, sChanges);
		}
	}

	/// <summary>A list of peers with change events (the UI declares one but never creates it).</summary>
	public class Peers : IDisposable
	{
		public event EntityAddedEventHandler Added;
		public event EntityUpdatedEventHandler Updated;
		public event EntityRemovedEventHandler Removed;

		public void Dispose() { }
	}
}
