using System.IO;
using System.Text;
using System.Xml.Serialization;

/// <summary>
/// Turns objects into XML text and back, and keeps that text in plain UTF-8 files.
/// </summary>
public class XmlSaver
{
	public string SerializeObject(object pObject, System.Type ty)
	{
		XmlSerializer xs = new XmlSerializer(ty);
		// Written through a UTF-8 stream so the XML declaration names the encoding of the file.
		using (MemoryStream ms = new MemoryStream())
		{
			xs.Serialize(new StreamWriter(ms, new UTF8Encoding(false)), pObject);
			return new UTF8Encoding(false).GetString(ms.ToArray());
		}
	}

	public object DeserializeObject(string pXmlizedString, System.Type ty)
	{
		XmlSerializer xs = new XmlSerializer(ty);
		using (StringReader sr = new StringReader(pXmlizedString))
		{
			return xs.Deserialize(sr);
		}
	}

	public void CreateXML(string fileName, string thisData)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
		File.WriteAllText(fileName, thisData, new UTF8Encoding(false));
	}

	public string LoadXML(string fileName)
	{
		return File.ReadAllText(fileName, Encoding.UTF8);
	}

	public bool hasFile(string fileName)
	{
		return File.Exists(fileName);
	}
}
