// Part of the stand-in for the missing core library (namespace UCClient).
// Stands in for the library's XmlHelper: parsing a string into an XML element.
using System.Xml;

namespace UCClient
{
	public static class XmlHelper
	{
		/// <summary>The root element of the XML, or null when the text is empty or not XML.</summary>
		public static XmlElement StringToElement(string sXml)
		{
			if (string.IsNullOrWhiteSpace(sXml))
				return null;
			XmlDocument xDoc = new XmlDocument();
			try
			{
				xDoc.LoadXml(sXml);
			}
			catch (XmlException)
			{
				return null;
			}
			return xDoc.DocumentElement;
		}
	}
}
