/*
 * Fills an identity from an XML file by reading it node by node. It remembers the latest element
 * name and takes the text under _identityKey, _name and _note. Fields stay null when their element
 * is absent.
 */
using System;
using System.Xml;

namespace Stuf
{
	/// <summary>
	/// Another user of a shared clipboard, as stored in the clipboard's identities folder.
	/// </summary>
	public class Stuf2UserIdentity
	{
		string _identityKey;
		string _name;
		string _note;

		public void initFromXMLFile(String path_to_xml)
		{
			XmlTextReader xml = new XmlTextReader(path_to_xml);
			// Keeps the reader from fetching external DTDs or entities.
			xml.XmlResolver = null;

			string current_element = "";

			while(xml.Read())
			{
				switch(xml.NodeType)
				{
					case System.Xml.XmlNodeType.Element:
						current_element = xml.Name;
						break;

					case System.Xml.XmlNodeType.Text:
						if(current_element == "_identityKey")
							_identityKey = xml.Value;
						if(current_element == "_name")
							_name = xml.Value;
						if(current_element == "_note")
							_note = xml.Value;

						break;
				}
			}

			xml.Close();
		}
	}
}
