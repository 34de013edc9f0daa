// Part of the stand-in for the missing core library (namespace UCClient).
// Stands in for the library's dbPacketList: a live list of the child packets of a parent packet
// (optionally only those of one name), as returned by dbPacket.SubPackets and dbResult.Entities.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UCClient
{
	public class dbPacketList : IEnumerable<dbPacket>
	{
		protected dbPacket m_Packet;
		protected string m_Name;

		/// <summary>An empty list over a new "Rows" packet.</summary>
		public dbPacketList() : this(new dbPacket("Rows")) { }

		public dbPacketList(dbPacket xParent, string sName = null)
		{
			m_Packet = xParent ?? new dbPacket("Rows");
			m_Name = sName;
		}

		/// <summary>The parent packet whose children the list shows.</summary>
		public virtual dbPacket Packet
		{
			get { return m_Packet; }
		}

		protected virtual IEnumerable<dbPacket> Items()
		{
			return m_Packet.ChildPackets(m_Name);
		}

		public virtual int Count
		{
			get { return Items().Count(); }
		}

		/// <summary>0-based.</summary>
		public virtual dbPacket this[int iIndex]
		{
			get { return Items().Skip(iIndex).FirstOrDefault(); }
		}

		/// <summary>The entry whose Id is the given id, or null.</summary>
		public virtual dbPacket this[string sId]
		{
			get { return this["Id", sId]; }
		}

		/// <summary>The first entry whose value at sField equals sValue (case-insensitive), or null.</summary>
		public virtual dbPacket this[string sField, string sValue]
		{
			get { return Items().FirstOrDefault(p => string.Equals(Convert.ToString(p.get_Value(sField)), sValue ?? "", StringComparison.OrdinalIgnoreCase)); }
		}

		/// <summary>Removes the entries whose Id is the given id.</summary>
		public virtual void Remove(string sId)
		{
			foreach (dbPacket xItem in Items().Where(p => string.Equals(p.Id, sId, StringComparison.OrdinalIgnoreCase)).ToList())
				xItem.RemoveFromParent();
		}

		/// <summary>Puts a copy of the packet in place of the entry with the same Id; when there is
		/// none, appends it if bAddIfMissing.</summary>
		public virtual void Replace(dbPacket xPacket, bool bAddIfMissing)
		{
			dbPacket xOld = this[xPacket.Id];
			if (xOld != null)
				xOld.set_XmlElement("", xPacket.get_XmlElement(""));
			else if (bAddIfMissing)
				m_Packet.Append(xPacket);
		}

		public virtual IEnumerator<dbPacket> GetEnumerator()
		{
			return Items().ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
