/*
 * Reads and writes one named attribute on a node found by XPath at construction. When no node
 * matched, Value reads as null and assignments are ignored; whether the node exists is decided
 * once and not rechecked.
 */
using System.Xml;

namespace TFSWrappers
{
	public class BuildTypePropertyAttribute
	{
		private XmlNode xmlNode;
		private bool exists;
		private string attributeName;

		public BuildTypePropertyAttribute(XmlDocument xmlDocument, XmlNamespaceManager xmlNamespaceManager, string NodeXPath, string attributeName)
		{
			xmlNode = xmlDocument.SelectSingleNode(NodeXPath, xmlNamespaceManager);
			if (xmlNode == null)
			{
				exists = false;
			}
			else
			{
				exists = true; 
			}
			this.attributeName = attributeName;
		}

		public bool Exists
		{
			get
			{
				return exists; 
			}
		}
		
		public string Value
		{
			get
			{ 
				if (exists)
				{
					return xmlNode.Attributes[attributeName].Value;
				}
				else
				{
					return null; 
				}
			}
			set
			{ 
				if (exists)
				{
					xmlNode.Attributes[attributeName].Value = value;  
				}
			}
		}
	}
}
