// Part of the stand-in for the missing core library (namespace UCClient).
// Stands in for the library's query packets (dbFilter, dbFields, dbValues, dbOptions, dbSorts)
// and its row types (dbRow, dbRows). Each is a dbPacket whose children are the conditions,
// fields, values, options or sort keys.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace UCClient
{
	/// <summary>Conditions, one child per field; Add appends, so a repeated field gives alternatives.</summary>
	public class dbFilter : dbPacket
	{
		public dbFilter() : base("Filter") { }

		/// <summary>"K=V,K2=V2", or a flag such as "All".</summary>
		public dbFilter(string sValues) : base("Filter", sValues) { }

		public dbFilter(string sField, object oValue) : base("Filter")
		{
			set_Value(sField, true, oValue);
		}

		public void Add(string sField, object oValue)
		{
			AddChild(this, sField, oValue);
		}

		internal static void AddChild(dbPacket xPacket, string sName, object oValue)
		{
			dbPacket xChild = new dbPacket(sName);
			xChild.InnerText = ToText(oValue);
			xPacket.Append(xChild);
		}
	}

	/// <summary>The fields asked for, one child per field path ("Device\ShortName" gives Device\ShortName).</summary>
	public class dbFields : dbPacket
	{
		public dbFields() : base("Fields") { }

		public dbFields(string sFields) : base("Fields")
		{
			foreach (string sField in (sFields ?? "").Split(','))
				if (sField.Trim().Length > 0)
					set_Value(sField.Trim(), true, "");
		}

		/// <summary>A field computed by the expression.</summary>
		public void Add(string sName, object sExpression)
		{
			set_Value(sName, true, sExpression);
		}
	}

	public class dbValues : dbPacket
	{
		public dbValues() : base("Values") { }

		public dbValues(string sValues) : base("Values", sValues) { }

		public dbValues(XmlElement xElement) : base(xElement) { }

		public static implicit operator dbValues(XmlElement xElement)
		{
			return xElement == null ? null : new dbValues(xElement);
		}

		public void Add(string sName, object oValue)
		{
			dbFilter.AddChild(this, sName, oValue);
		}
	}

	/// <summary>Options such as "PageNo=1,MaxRows=50" or "CanCreate".</summary>
	public class dbOptions : dbPacket
	{
		public dbOptions() : base("Options") { }

		public dbOptions(string sValues) : base("Options", sValues) { }
	}

	/// <summary>Sort keys: one child per field whose value is "DESC" when bDescending, else "ASC".</summary>
	public class dbSorts : dbPacket
	{
		public dbSorts() : base("Sorts") { }

		public dbSorts(string sField, bool bDescending = false) : base("Sorts")
		{
			set_Value(sField, true, bDescending ? "DESC" : "ASC");
		}
	}

	public class dbRow : dbPacket
	{
		public dbRow(XmlElement xElement) : base(xElement) { }
	}

	/// <summary>The children of a packet, as rows.</summary>
	public class dbRows : IEnumerable<dbRow>
	{
		private readonly dbPacket m_Packet;

		public dbRows(dbPacket xParent)
		{
			m_Packet = xParent ?? new dbPacket("Rows");
		}

		public int Count
		{
			get { return m_Packet.Count; }
		}

		public IEnumerator<dbRow> GetEnumerator()
		{
			return m_Packet.ChildPackets(null).Select(p => new dbRow(p.get_XmlElement(""))).ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
