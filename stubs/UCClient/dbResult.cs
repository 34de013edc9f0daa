// Part of the stand-in for the missing core library (namespace UCClient).
// Stands in for the library's dbResult: the outcome of a request ("SUCCESS", "FAILURE" or
// "PENDING") with an error code and text, or a payload packet whose "Entities" child holds rows.
using System;

namespace UCClient
{
	public class dbResult
	{
		private readonly string m_Result;
		private readonly string m_ErrorCode = "";
		private readonly string m_ErrorText;
		private readonly string m_Description;
		private readonly dbPacket m_Packet;

		public dbResult() : this("SUCCESS") { }

		/// <summary>The second argument is an error code or the payload packet.</summary>
		public dbResult(string sResult, object oErrorCodeOrPacket = null, string sErrorText = null, string sDescription = "")
		{
			m_Result = (sResult ?? "").ToUpperInvariant();
			if (oErrorCodeOrPacket is dbPacket)
				m_Packet = (dbPacket)oErrorCodeOrPacket;
			else
			{
				m_ErrorCode = Convert.ToString(oErrorCodeOrPacket) ?? "";
				m_Packet = new dbPacket("Result");
			}
			m_ErrorText = sErrorText;
			m_Description = sDescription ?? "";
		}

		public bool Success
		{
			get { return m_Result == "SUCCESS"; }
		}

		public bool Pending
		{
			get { return m_Result == "PENDING"; }
		}

		public string ErrorCode
		{
			get { return m_ErrorCode; }
		}

		/// <summary>The text given, else the description (the packet's Description, as a caller may set
		/// it, or the result's own), else the display text of the error code.</summary>
		public string ErrorText
		{
			get
			{
				if (!string.IsNullOrEmpty(m_ErrorText))
					return m_ErrorText;
				if (m_Packet.HasValue("Description") || m_Description.Length > 0)
					return m_Packet.HasValue("Description") ? Convert.ToString(m_Packet.get_Value("Description")) : m_Description;
				return m_ErrorCode.Length > 0 ? UCDatabase.GetText("ErrorText", m_ErrorCode) : "";
			}
		}

		public dbPacket Packet
		{
			get { return m_Packet; }
		}

		/// <summary>The rows: children of the payload's "Entities" packet.</summary>
		public dbPacketList Entities
		{
			get { return new dbPacketList(m_Packet.get_SubPacket("Entities", false)); }
		}

		/// <summary>The first row, or an empty packet that is not valid.</summary>
		public dbPacket FirstEntity
		{
			get { return m_Packet.get_SubPacket("Entities\\#1", false); }
		}

		/// <summary>The children of the payload's packet of that name.</summary>
		public dbRows get_Rows(string sName)
		{
			return new dbRows(m_Packet.get_SubPacket(sName, false));
		}

		/// <summary>A payload value; Description, ErrorCode and ErrorText fall back to the result's own.</summary>
		public object get_Value(string sPath, object oDefault = null)
		{
			if (m_Packet.HasSubPacket(sPath))
				return m_Packet.get_Value(sPath, oDefault);
			switch ((sPath ?? "").ToUpperInvariant())
			{
				case "DESCRIPTION":
					if (m_Description.Length > 0)
						return m_Description;
					break;
				case "ERRORCODE":
					if (m_ErrorCode.Length > 0)
						return m_ErrorCode;
					break;
				case "ERRORTEXT":
					if (ErrorText.Length > 0)
						return ErrorText;
					break;
			}
			return oDefault ?? "";
		}
	}
}
