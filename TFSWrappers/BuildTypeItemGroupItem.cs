/*
 * Wraps one MSBuild item element inside an item group and exposes its Include attribute for
 * reading and writing. For an element that already exists, it also builds a name-to-text
 * collection of the element's children. The second constructor instead creates a new element in
 * the MSBuild namespace and appends it to the given item group.
 */
using System.Collections.Specialized;
using System.Xml;
using System.Xml.XPath;

namespace TFSWrappers
{
    public class BuildTypeItemGroupItem
	{
		private XmlNode xmlNode;
		private XmlNodeList childXmlNodeList;
		private NameValueCollection childProperties;

		public BuildTypeItemGroupItem(XmlNode xmlNode)
		{
			this.xmlNode = xmlNode;
			childXmlNodeList = xmlNode.ChildNodes;
			childProperties = new NameValueCollection();
			// The collection is filled once, so later edits to the XML are not reflected in it,
			// and repeated child names are added under the same key.
			foreach (XmlNode n in childXmlNodeList)
			{
				childProperties.Add(n.Name, n.InnerText);
			}
		}

		public BuildTypeItemGroupItem(XmlDocument xmlDocument, XmlNamespaceManager xmlNamespaceManager, XmlNode itemGroupNode, string itemGroupName, string include)
		{
			this.xmlNode = xmlDocument.CreateNode(XmlNodeType.Element, itemGroupName, Constants.NamespaceUri);
			XmlAttribute xa = xmlDocument.CreateAttribute("Include");
			xa.Value = include;
			xmlNode.Attributes.Append(xa);
			itemGroupNode.AppendChild(xmlNode);
		}

		public string Include
		{
			get
			{
				return xmlNode.Attributes["Include"].Value;
			}
			set
			{
				xmlNode.Attributes["Include"].Value = value; 
			}
		}

		/// <summary>
		/// Stays null for items created by the second constructor.
		/// </summary>
		public NameValueCollection ChildProperties
		{
			get
			{
				return childProperties;
			}
		}
	}
}
