// Part of the stand-in for the missing core library (namespace UCClient).
// Stands in for the library's UCDatabase: display texts for availability codes, error codes and
// languages (from the small table UCDatabase.txt embedded in this assembly), and XML-to-packet parsing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace UCClient
{
	public static class UCDatabase
	{
		private static Dictionary<string, string> m_Texts;

		private static Dictionary<string, string> Texts
		{
			get
			{
				if (m_Texts == null)
				{
					Dictionary<string, string> dTexts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
					using (Stream s = typeof(UCDatabase).Assembly.GetManifestResourceStream("UCClient.UCDatabase.txt"))
					using (StreamReader r = new StreamReader(s, System.Text.Encoding.UTF8))
					{
						string sLine;
						while ((sLine = r.ReadLine()) != null)
						{
							string[] sa = sLine.Split('|');
							if (sa.Length == 3 && !sLine.StartsWith("#"))
								dTexts[sa[0] + "|" + sa[1]] = sa[2];
						}
					}
					m_Texts = dTexts;
				}
				return m_Texts;
			}
		}

		/// <summary>The display text for the id in the category; an id not in the table comes back as given.</summary>
		public static string GetText(string sCategory, object oId)
		{
			string sId = Convert.ToString(oId) ?? "";
			string sText;
			return Texts.TryGetValue(sCategory + "|" + sId, out sText) ? sText : sId;
		}

		/// <summary>Never null: empty or bad XML gives an empty packet with Valid() false.</summary>
		public static dbPacket StringToPacket(string sXml)
		{
			return new dbPacket(XmlHelper.StringToElement(sXml));
		}
	}
}
