using System.Xml.Serialization;

/// <summary>
/// One localized string: <c>&lt;string key="LabelOK"&gt;OK&lt;/string&gt;</c>.
/// </summary>
public class XMLString
{
	[XmlAttribute("key")]
	public string key;

	[XmlText]
	public string value = "";
}
