// Part of the stand-in for the missing core library (namespace UCClient).
// Stands in for the library's dbPacket: a named tree of values over an XML element, addressed by
// backslash paths ("A\B", "#n" = n-th child, "!x" = child whose id attribute is x), with names
// matched case-insensitively.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;

namespace UCClient
{
	public class dbPacket
	{
		protected XmlElement m_Element;
		protected bool m_Valid = true;
		private string m_ToStringName = "";

		/// <summary>An empty packet that means "nothing": not valid until something is written to it.</summary>
		public dbPacket() : this("Packet")
		{
			m_Valid = false;
		}

		public dbPacket(string sName)
		{
			m_Element = new XmlDocument().CreateElement(EncodeName(sName));
		}

		/// <summary>"K=V,K2=V2" gives child values K and K2; an item without "=" gives an empty child.</summary>
		public dbPacket(string sName, string sValues) : this(sName)
		{
			AppendValues(sValues);
		}

		/// <summary>Wraps the element itself (a live view); null gives an empty packet that is not valid.</summary>
		public dbPacket(XmlElement xElement)
		{
			if (xElement == null)
			{
				m_Element = new XmlDocument().CreateElement("Packet");
				m_Valid = false;
			}
			else
				m_Element = xElement;
		}

		public static implicit operator dbPacket(XmlElement xElement)
		{
			return xElement == null ? null : new dbPacket(xElement);
		}

		// ---- paths ----

		protected static string EncodeName(string sName)
		{
			return XmlConvert.EncodeLocalName(string.IsNullOrEmpty(sName) ? "Packet" : sName);
		}

		protected static bool SameName(XmlElement e, string sName)
		{
			return string.Equals(XmlConvert.DecodeName(e.LocalName), sName, StringComparison.OrdinalIgnoreCase);
		}

		protected static IEnumerable<XmlElement> Children(XmlElement e)
		{
			return e.ChildNodes.OfType<XmlElement>();
		}

		protected static XmlElement FindChild(XmlElement xParent, string sSegment)
		{
			if (sSegment.StartsWith("#"))
			{
				int n;
				if (!int.TryParse(sSegment.Substring(1), out n) || n < 1)
					return null;
				return Children(xParent).Skip(n - 1).FirstOrDefault();
			}
			if (sSegment.StartsWith("!"))
			{
				string sId = sSegment.Substring(1);
				return Children(xParent).FirstOrDefault(c => c.Attributes.Cast<XmlAttribute>().Any(a =>
					string.Equals(a.Name, "id", StringComparison.OrdinalIgnoreCase) && string.Equals(a.Value, sId, StringComparison.OrdinalIgnoreCase)));
			}
			return Children(xParent).FirstOrDefault(c => SameName(c, sSegment));
		}

		protected static string[] Segments(string sPath)
		{
			return (sPath ?? "").Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>The element at the path ("" = this one); with bCreate, missing named nodes are added.</summary>
		protected XmlElement FindNode(string sPath, bool bCreate)
		{
			XmlElement xCur = m_Element;
			foreach (string sSegment in Segments(sPath))
			{
				XmlElement xNext = FindChild(xCur, sSegment);
				if (xNext == null)
				{
					if (!bCreate || sSegment.StartsWith("#") || sSegment.StartsWith("!"))
						return null;
					xNext = xCur.OwnerDocument.CreateElement(EncodeName(sSegment));
					xCur.AppendChild(xNext);
				}
				xCur = xNext;
			}
			return xCur;
		}

		protected static string ToText(object oValue)
		{
			if (oValue == null || oValue is DBNull)
				return "";
			if (oValue is DateTime)
				return ((DateTime)oValue).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
			if (oValue is IFormattable)
				return ((IFormattable)oValue).ToString(null, CultureInfo.InvariantCulture);
			return oValue.ToString();
		}

		protected static bool IsTrue(object oFlag)
		{
			if (oFlag == null || oFlag is DBNull)
				return false;
			try { return Convert.ToBoolean(oFlag, CultureInfo.InvariantCulture); }
			catch (FormatException) { return false; }
		}

		protected static XmlElement Import(XmlElement xTarget, XmlElement xSource)
		{
			return (XmlElement)xTarget.OwnerDocument.ImportNode(xSource, true);
		}

		// ---- values ----

		/// <summary>The node's text; a missing node gives the default, or "" when the default is null.</summary>
		public virtual object get_Value(string sPath, object oDefault = null)
		{
			XmlElement xNode = FindNode(sPath, false);
			if (xNode != null)
				return xNode.InnerText;
			return oDefault ?? "";
		}

		/// <summary>Creates the path and sets its text. A blank value removes the node (or creates none)
		/// unless bAllowBlank is true. An empty path names no node.</summary>
		public virtual void set_Value(string sPath, object bAllowBlank, object oValue)
		{
			if (oValue is dbPacket)
			{
				set_SubPacket(sPath, true, (dbPacket)oValue);
				return;
			}
			string sValue = ToText(oValue);
			if (Segments(sPath).Length == 0)
				return;
			if (sValue.Length == 0 && !IsTrue(bAllowBlank))
			{
				Remove(sPath);
				return;
			}
			XmlElement xNode = FindNode(sPath, true);
			if (xNode != null)
				xNode.InnerText = sValue;
		}

		public object this[string sPath]
		{
			get { return get_Value(sPath); }
			set { set_Value(sPath, null, value); }
		}

		public bool HasValue(string sPath)
		{
			XmlElement xNode = FindNode(sPath, false);
			return xNode != null && xNode.InnerText.Length > 0;
		}

		public bool HasSubPacket(string sPath)
		{
			return FindNode(sPath, false) != null;
		}

		public virtual string Id
		{
			get { return Convert.ToString(get_Value("Id")); }
		}

		public string Name
		{
			get { return XmlConvert.DecodeName(m_Element.LocalName); }
		}

		public string InnerText
		{
			get { return m_Element.InnerText; }
			set { m_Element.InnerText = value ?? ""; }
		}

		public string InnerXml
		{
			get { return m_Element.InnerXml; }
			set { m_Element.InnerXml = value ?? ""; }
		}

		public string OuterXml
		{
			get { return m_Element.OuterXml; }
		}

		/// <summary>The text as Base64.</summary>
		public byte[] Data
		{
			get
			{
				string s = m_Element.InnerText.Trim();
				return s.Length == 0 ? new byte[0] : Convert.FromBase64String(s);
			}
			set { m_Element.InnerText = Convert.ToBase64String(value ?? new byte[0]); }
		}

		/// <summary>False for a miss or an empty packet until something is written to it.</summary>
		public bool Valid()
		{
			return m_Valid || m_Element.HasChildNodes || m_Element.HasAttributes;
		}

		public int Count
		{
			get { return Children(m_Element).Count(); }
		}

		/// <summary>The child whose value ToString() returns (e.g. for ComboBox items).</summary>
		public string ToStringName
		{
			get { return m_ToStringName; }
			set { m_ToStringName = value ?? ""; }
		}

		public override string ToString()
		{
			if (m_ToStringName.Length > 0)
				return Convert.ToString(get_Value(m_ToStringName));
			return m_Element.InnerText;
		}

		// ---- attributes ----

		protected XmlAttribute FindAttribute(string sName)
		{
			return m_Element.Attributes.Cast<XmlAttribute>().FirstOrDefault(a => string.Equals(a.Name, sName, StringComparison.OrdinalIgnoreCase));
		}

		public string get_Attribute(string sName, object oDefault = null)
		{
			XmlAttribute xAttr = FindAttribute(sName);
			return xAttr != null ? xAttr.Value : ToText(oDefault);
		}

		public void set_Attribute(string sName, object bAllowBlank, object oValue)
		{
			string sValue = ToText(oValue);
			XmlAttribute xAttr = FindAttribute(sName);
			if (sValue.Length == 0 && !IsTrue(bAllowBlank))
			{
				if (xAttr != null)
					m_Element.Attributes.Remove(xAttr);
			}
			else if (xAttr != null)
				xAttr.Value = sValue;
			else
				m_Element.SetAttribute(EncodeName(sName), sValue);
		}

		// ---- sub-packets ----

		/// <summary>A live view of the node at the path; on a miss (without bCreate) an empty packet
		/// with Valid() false.</summary>
		public dbPacket get_SubPacket(string sPath, bool bCreate = false)
		{
			XmlElement xNode = FindNode(sPath, bCreate);
			if (xNode != null)
				return new dbPacket(xNode);
			string[] saSegments = Segments(sPath);
			dbPacket xMiss = new dbPacket(saSegments.Length > 0 && !saSegments.Last().StartsWith("#") && !saSegments.Last().StartsWith("!") ? saSegments.Last() : "Packet");
			xMiss.m_Valid = false;
			return xMiss;
		}

		/// <summary>The n-th child (1-based).</summary>
		public dbPacket get_SubPacket(int iIndex)
		{
			return get_SubPacket("#" + iIndex.ToString(CultureInfo.InvariantCulture), false);
		}

		/// <summary>Puts a copy of the packet's attributes and children at the path (created if
		/// missing); the node keeps the path's name. Null removes the node.</summary>
		public void set_SubPacket(string sPath, bool bCreate, dbPacket xValue)
		{
			if (xValue == null)
			{
				Remove(sPath);
				return;
			}
			XmlElement xNode = FindNode(sPath, true);
			if (xNode == null || xNode == xValue.m_Element)
				return;
			XmlElement xCopy = Import(xNode, xValue.m_Element);
			xNode.RemoveAll();
			foreach (XmlAttribute xAttr in xCopy.Attributes.Cast<XmlAttribute>().ToList())
				xNode.Attributes.Append((XmlAttribute)xCopy.Attributes.Remove(xAttr));
			while (xCopy.FirstChild != null)
				xNode.AppendChild(xCopy.FirstChild);
		}

		public dbPacketList SubPackets
		{
			get { return new dbPacketList(this); }
		}

		public dbPacketList get_SubPackets(string sName)
		{
			return new dbPacketList(this, sName);
		}

		internal IEnumerable<dbPacket> ChildPackets(string sName)
		{
			foreach (XmlElement xChild in Children(m_Element).ToList())
				if (string.IsNullOrEmpty(sName) || SameName(xChild, sName))
					yield return new dbPacket(xChild);
		}

		public XmlElement get_XmlElement(string sPath)
		{
			return FindNode(sPath, false);
		}

		/// <summary>Replaces the node at the path ("" = this packet) with a copy of the element.</summary>
		public void set_XmlElement(string sPath, XmlElement xElement)
		{
			if (xElement == null)
			{
				Remove(sPath);
				return;
			}
			XmlElement xNode = FindNode(sPath, true);
			if (xNode == null)
				return;
			XmlElement xCopy = Import(xNode, xElement);
			if (xNode.ParentNode != null)
				xNode.ParentNode.ReplaceChild(xCopy, xNode);
			if (xNode == m_Element)
			{
				m_Element = xCopy;
				m_Valid = true;
			}
		}

		// ---- structure ----

		/// <summary>A deep copy in a document of its own; a non-empty name renames the copy.</summary>
		public dbPacket Clone(string sNewName = "")
		{
			dbPacket xClone = new dbPacket((XmlElement)new XmlDocument().ImportNode(m_Element, true));
			xClone.m_Valid = m_Valid;
			if (!string.IsNullOrEmpty(sNewName))
				xClone.Rename(sNewName);
			return xClone;
		}

		/// <summary>Adds a copy of the packet as the last child.</summary>
		public void Append(dbPacket xChild)
		{
			if (xChild != null)
				m_Element.AppendChild(Import(m_Element, xChild.m_Element));
		}

		public void Remove(string sPath)
		{
			XmlElement xNode = FindNode(sPath, false);
			if (xNode != null && xNode != m_Element && xNode.ParentNode != null)
				xNode.ParentNode.RemoveChild(xNode);
		}

		public void RemoveFromParent()
		{
			if (m_Element.ParentNode != null)
				m_Element.ParentNode.RemoveChild(m_Element);
		}

		public void Rename(string sNewName)
		{
			XmlElement xNew = m_Element.OwnerDocument.CreateElement(EncodeName(sNewName));
			while (m_Element.Attributes.Count > 0)
				xNew.Attributes.Append(m_Element.Attributes.Remove(m_Element.Attributes[0]));
			while (m_Element.FirstChild != null)
				xNew.AppendChild(m_Element.FirstChild);
			if (m_Element.ParentNode != null)
				m_Element.ParentNode.ReplaceChild(xNew, m_Element);
			m_Element = xNew;
		}

		/// <summary>Copies the source's attributes and values in, matching children by name (the k-th
		/// of a name with the k-th); nothing is removed. Returns the changed paths, "" if none.</summary>
		public string Merge(dbPacket xSource, bool bFlag)
		{
			if (xSource == null)
				return "";
			List<string> lChanges = new List<string>();
			MergeElement(m_Element, xSource.m_Element, "", lChanges);
			return string.Join(",", lChanges);
		}

		private static void MergeElement(XmlElement xDest, XmlElement xSource, string sPath, List<string> lChanges)
		{
			foreach (XmlAttribute xAttr in xSource.Attributes)
			{
				if (xDest.GetAttribute(xAttr.Name) != xAttr.Value)
				{
					xDest.SetAttribute(xAttr.Name, xAttr.Value);
					lChanges.Add(sPath + "@" + xAttr.Name);
				}
			}
			List<XmlElement> lSourceChildren = Children(xSource).ToList();
			if (lSourceChildren.Count == 0)
			{
				if ((!Children(xDest).Any() || xSource.InnerText.Length > 0) && xDest.InnerText != xSource.InnerText)
				{
					xDest.InnerText = xSource.InnerText;
					lChanges.Add(sPath.Length > 0 ? sPath : XmlConvert.DecodeName(xDest.LocalName));
				}
				return;
			}
			if (!Children(xDest).Any() && xDest.InnerText.Length > 0)
				xDest.InnerText = "";
			Dictionary<string, int> dSeen = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
			foreach (XmlElement xChild in lSourceChildren)
			{
				string sName = XmlConvert.DecodeName(xChild.LocalName);
				int k;
				dSeen.TryGetValue(sName, out k);
				dSeen[sName] = k + 1;
				string sChildPath = sPath.Length > 0 ? sPath + "\\" + sName : sName;
				XmlElement xMatch = Children(xDest).Where(c => SameName(c, sName)).Skip(k).FirstOrDefault();
				if (xMatch == null)
				{
					xDest.AppendChild(Import(xDest, xChild));
					lChanges.Add(sChildPath);
				}
				else
					MergeElement(xMatch, xChild, sChildPath, lChanges);
			}
		}

		/// <summary>Reorders the children by the value at sField (numbers and dates by value).</summary>
		public void Sort(string sField, bool bAscending = true)
		{
			List<XmlElement> lChildren = Children(m_Element).ToList();
			List<KeyValuePair<string, XmlElement>> lKeyed = lChildren
				.Select(c => new KeyValuePair<string, XmlElement>(Convert.ToString(new dbPacket(c).get_Value(sField)), c)).ToList();
			IOrderedEnumerable<KeyValuePair<string, XmlElement>> lSorted = bAscending
				? lKeyed.OrderBy(p => p.Key, SortComparer.Instance)
				: lKeyed.OrderByDescending(p => p.Key, SortComparer.Instance);
			foreach (KeyValuePair<string, XmlElement> p in lSorted.ToList())
				m_Element.AppendChild(p.Value);
		}

		private class SortComparer : IComparer<string>
		{
			public static readonly SortComparer Instance = new SortComparer();

			public int Compare(string a, string b)
			{
				double da, db;
				if (double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out da) && double.TryParse(b, NumberStyles.Float, CultureInfo.InvariantCulture, out db))
					return da.CompareTo(db);
				DateTime ta, tb;
				if (DateTime.TryParse(a, CultureInfo.InvariantCulture, DateTimeStyles.None, out ta) && DateTime.TryParse(b, CultureInfo.InvariantCulture, DateTimeStyles.None, out tb))
					return ta.CompareTo(tb);
				return string.Compare(a, b, StringComparison.OrdinalIgnoreCase);
			}
		}

		// ---- readable dumps ----

		/// <summary>One line per value ("Name: value"), children indented below their parent.</summary>
		public string DebugOutput(string sIndent)
		{
			StringBuilder sb = new StringBuilder();
			foreach (XmlElement xChild in Children(m_Element))
			{
				dbPacket xSub = new dbPacket(xChild);
				if (xSub.Count > 0)
					sb.Append(sIndent + xSub.Name + ":\r\n" + xSub.DebugOutput(sIndent + "  "));
				else
					sb.Append(sIndent + xSub.Name + ": " + xChild.InnerText + "\r\n");
			}
			return sb.ToString();
		}

		/// <summary>One line, "Name: value, Name2: value2", with the names translated.</summary>
		public string TranslatedDebugOutput(Translation xTranslation)
		{
			List<string> lItems = new List<string>();
			foreach (XmlElement xChild in Children(m_Element))
			{
				dbPacket xSub = new dbPacket(xChild);
				string sName = xTranslation != null ? xTranslation.Translate(xSub.Name) : xSub.Name;
				string sInner = xSub.Count > 0 ? xSub.TranslatedDebugOutput(xTranslation) : "";
				if (sInner.Length > 0)
					lItems.Add(sName + " (" + sInner + ")");
				else if (xChild.InnerText.Length > 0)
					lItems.Add(sName + ": " + xChild.InnerText);
			}
			return string.Join(", ", lItems);
		}

		/// <summary>"K=V,K2=V2": appends a child K with text V for each item (a repeated K gives
		/// several children); an item without "=" gives an empty child; a path K is set instead.</summary>
		public void AppendValues(string sValues)
		{
			foreach (string sItem in (sValues ?? "").Split(','))
			{
				if (sItem.Trim().Length == 0)
					continue;
				int i = sItem.IndexOf('=');
				string sName = (i < 0 ? sItem : sItem.Substring(0, i)).Trim();
				string sValue = i < 0 ? "" : sItem.Substring(i + 1);
				if (sName.IndexOf('\\') >= 0)
					set_Value(sName, true, sValue);
				else
					m_Element.AppendChild(m_Element.OwnerDocument.CreateElement(EncodeName(sName))).InnerText = sValue;
			}
		}
	}
}
