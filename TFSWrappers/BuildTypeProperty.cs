/*
 * Binds one MSBuild property element, found by an XPath, to a value that callers can read and set.
 * If the element is missing, the value reads as empty, and setting it to anything other than the
 * default creates the element and appends it under the parent path. Once the element is present,
 * edits go straight into its text. Remove detaches an existing element and marks the property
 * absent.
 */
using System;
using System.Xml;

namespace TFSWrappers
{
	public class BuildTypeProperty
	{
		private const string msBuild = Constants.NamespaceUri;
		private XmlDocument xmlDocument;
		private XmlNamespaceManager xmlNamespaceManager;
		private XmlNode xmlNode;
		private string xmlNodeName;
		private string xmlNodeParentXPath;
		private string title;
		private bool exists;
		private string propertyValue;
		private string defaultValue;
		private string helpString;

		public BuildTypeProperty()
		{
		}

		public BuildTypeProperty(XmlDocument xmlDocument, XmlNamespaceManager xmlNamespaceManager, string xPath, string defaultValue, string title, string helpString)
		{
			this.xmlDocument = xmlDocument;
			this.xmlNamespaceManager = xmlNamespaceManager;

			xmlNode = xmlDocument.SelectSingleNode(xPath, xmlNamespaceManager);
			if (xmlNode == null)
			{
				exists = false;
			}
			else
			{
				exists = true; 
			}
			if (exists)
			{
				propertyValue = xmlNode.InnerText;
			}
			else
			{
				propertyValue = string.Empty;
			}
			// The name is taken after the last slash, skipping that slash and the next three
			// characters; for example, a final step /ms:DropLocation gives DropLocation. The
			// parent path is everything before that slash.
			xmlNodeName = xPath.Substring(xPath.LastIndexOf('/')+4);
			xmlNodeParentXPath = xPath.Substring(0, xPath.LastIndexOf('/'));
			this.defaultValue = defaultValue;
			this.helpString = helpString;
			this.title = title;
		}

		public string Title
		{
			get
			{
				return title;
			}
		}

		public bool Exists
		{
			get
			{
				return exists; 
			}
		}

		public string PropertyValue
		{
			get
			{ 
				return propertyValue;
			}
			set
			{ 
				if (exists)
				{
					if (propertyValue != value)
					{
						xmlNode.InnerText = value;
						propertyValue = value;
					}
				}
				else
				{
					// Setting a missing property to its default value adds no element.
					if (defaultValue != value)
					{
						propertyValue = value;
						xmlNode = xmlDocument.CreateNode(XmlNodeType.Element, xmlNodeName, msBuild);
						xmlNode.InnerText = value;
						XmlNode parentNode = xmlDocument.SelectSingleNode(xmlNodeParentXPath, xmlNamespaceManager);
						parentNode.AppendChild(xmlNode);
						exists = true;
					}
				}
			}
		}

		public string DefaultValue
		{
			set
			{
				defaultValue = value;
			}
			get
			{
				return defaultValue;
			}
		}
		
		public void Remove()
		{
			if (exists)
			{
				XmlNode parentNode = xmlNode.ParentNode;
				parentNode.RemoveChild(xmlNode);
				exists = false;
			}
		}

		public string HelpString
		{
			set
			{
				helpString = value;
			}
			get
			{
				return helpString;
			}
		}
	}
}
