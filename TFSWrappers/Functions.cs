using System;
using System.Xml;
using System.Xml.XPath;
namespace TFSWrappers
{
    /// <summary>
    /// 	This class consists of internal functions which provide the
    /// 	required functionality to edit the properties of TFS Team 
    /// 	Build type. 
    /// </summary>
    /// <remarks>
    /// 	All the functions are static methods as the class serves as an 
    /// 	internal assembly for carrying out functions which are repetetive 
    /// 	i.e. modifying or reading the XML nodes of the TFS Build Type 
    /// 	configuration file, no instance is needed of this class as it has 
    /// 	no state.
    /// </remarks>
    internal static class Functions
    {
        #region Internal Methods
        internal static void SetXmlNodeInnerText(XmlDocument xmlDocument, string XPath,
            XmlNamespaceManager xmlNamespaceManager, string innerText, string fileName)
        {
            // A missing node is created only when the text is non-empty, so clearing a missing
            // value adds nothing to the file.
            XmlNode xmlNode = xmlDocument.SelectSingleNode(XPath, xmlNamespaceManager);

            if (xmlNode != null)
            {
                xmlNode.InnerText = innerText;
            }
            else
            {
                if (innerText != null && innerText != string.Empty)
                {
                    // Splits the path at the last '/'. Skipping 4 characters drops the "/ns:"
                    // prefix, for example "/ns:Project/ns:PropertyGroup/ns:RunTest" gives the
                    // parent "/ns:Project/ns:PropertyGroup" and the node "RunTest". This only
                    // works when the last step has the "ns:" prefix.
                    string parentPath = XPath.Substring(0, XPath.LastIndexOf('/'));
                    string nodeName = XPath.Substring(XPath.LastIndexOf('/') + 4);

                    // When several PropertyGroup elements exist, SelectSingleNode picks the first,
                    // so the new element goes into the first group.
                    XmlNode ParentNode = xmlDocument.SelectSingleNode(parentPath, xmlNamespaceManager);

                    // The new element is created in the MSBuild namespace so that the prefixed
                    // XPath finds it on the next read.
                    XmlNode newNode = xmlDocument.CreateNode(XmlNodeType.Element, nodeName,
                        Constants.NamespaceUri);
                    newNode.InnerText = innerText;
                    ParentNode.AppendChild(newNode);

                }
            }
        }
        /// <summary>
        /// A missing node and an empty node both return string.Empty, so callers cannot tell them
        /// apart.
        /// </summary>
        internal static string GetXmlNodeInnerText(XmlDocument xmlDocument, string XPath,
            XmlNamespaceManager xmlNamespaceManager)
        {
            XmlNode xmlNode = xmlDocument.SelectSingleNode(XPath, xmlNamespaceManager);

            if (xmlNode != null)
            {
                return xmlNode.InnerText;
            }
            else
                return string.Empty;
        }
        internal static void RemoveXmlNode(XmlDocument xmlDocument, string XPath, 
            XmlNamespaceManager xmlNamespaceManager, string fileName)
        {
            // Unlike setting a value, removing a node that is not there throws
            // ApplicationException.
            XmlNode xmlNode = xmlDocument.SelectSingleNode(XPath, xmlNamespaceManager);

            if (xmlNode != null)
            {
                xmlNode.ParentNode.RemoveChild(xmlNode);
            }
            else
            {
                throw new ApplicationException(string.Format("Error removing xml node. Node {0} does not exist.",XPath));
            }
        }
        #endregion
    }
    #region Other Classes
    /// <summary>
    /// 	Class representing item groups in the build type configuration 
    /// 	file.
    /// </summary>
    /// <remarks>
    /// 	Specifically created for TFS Team Build type configuration file. 
    /// 	Used for Files to be built, Configurations to build.
    /// </remarks>
    public class BuildTypeItemGroup
    {
        private XmlNodeList xmlNodeList;
        private System.Collections.Generic.List<BuildTypeItemGroupItem> items;
        public BuildTypeItemGroup(XmlDocument xmlDocument, XmlNamespaceManager xmlNamespaceManager, string xPath)
        {
            // Holds one item for each matching node in document order; an XPath with no match
            // gives an empty list.
            xmlNodeList = xmlDocument.SelectNodes(xPath, xmlNamespaceManager);
            items = new System.Collections.Generic.List<BuildTypeItemGroupItem>();

            foreach (XmlNode xmlNode in xmlNodeList)
            {
                items.Add(new BuildTypeItemGroupItem(xmlNode));
            }
        }
        #region Public Properties
        public System.Collections.Generic.List<BuildTypeItemGroupItem> Items
        {
            get
            {
                return items;
            }
            set
            {
                items = value;
            }
        }
        #endregion
    }
    #endregion
}
