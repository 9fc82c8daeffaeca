using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// A strings file as StringConfig loads it from the Localize bundle:
/// <c>&lt;strings&gt;&lt;string key="..."&gt;text&lt;/string&gt;...&lt;/strings&gt;</c>, in file order.
/// </summary>
[XmlRoot("strings")]
public class XMLStringCollection
{
	[XmlElement("string")]
	public List<XMLString> strings = new List<XMLString>();

	private static readonly XmlSerializer _serializer = new XmlSerializer(typeof(XMLStringCollection));

	public static XMLStringCollection LoadFromText(string text)
	{
		using (StringReader reader = new StringReader(text))
		{
			return (XMLStringCollection)_serializer.Deserialize(reader);
		}
	}
}
