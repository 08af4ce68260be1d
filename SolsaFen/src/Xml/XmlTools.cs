using System;
using System.Linq;
using System.Text;
using System.Xml;

namespace SolsaFen.Xml
{
    /// <summary>
    /// Thin helpers over System.Xml. Most do nothing, or return null, when a node has no owner
    /// document.
    /// </summary>
    public static class XmlTools
    {
        /// <summary>
        /// Create a new XmlDocument and defines a Version and Encoding.
        /// </summary>
        public static XmlDocument CreateXmlDocument()
        {
            // Gives the declaration version "1.0" and encoding "utf-8".
            return CreateXmlDocument(new Version(1, 0), Encoding.UTF8);
        }

        /// <summary>
        /// Creates a new XmlDocument with the given Version and Encoding.
        /// </summary>
        /// <param name="version">Version of the used xml technology</param>
        /// <param name="encoding">Encoding to use.</param>
        public static XmlDocument CreateXmlDocument(Version version, Encoding encoding)
        {
            var document = new XmlDocument();

            // an optional Declaration that I set with the given parameters
            document.AppendChild(document.CreateXmlDeclaration(version.ToString(), encoding.BodyName, string.Empty));

            // The following comment describe it self, i think :-)
            XmlComment comment = document.CreateComment("Don´t change anything here if you don´t know what you are doing.");
            // No element exists yet, so root is null. InsertBefore with a null reference appends,
            // placing the comment right after the declaration.
            XmlElement root = document.DocumentElement;
            document.InsertBefore(comment, root);

            return document;
        }

        /// <summary>
        /// Create a new XML-Comment.
        /// </summary>
        /// <param name="beforeXmlNode">first node before which the comment should be placed.</param>
        /// <param name="text">Text of the comment.</param>
        public static void CreateComment(XmlNode beforeXmlNode, string text)
        {
            // OwnerDocument is null only when the node is itself a document. In that case nothing
            // is inserted.
            XmlDocument xmlDocument = beforeXmlNode.OwnerDocument;
            if (xmlDocument == null)
            {
                return;
            }
            XmlComment comment = xmlDocument.CreateComment(text);

            // In CreateFile this places the comment inside GlobalSettings, just before
            // RecentProjects.
            if (beforeXmlNode.ParentNode != null)
            {
                beforeXmlNode.ParentNode.InsertBefore(comment, beforeXmlNode);
            }
            else
            {
                xmlDocument.InsertBefore(comment, beforeXmlNode);
            }
        }

        /// <summary>
        /// Create the root element of the document.
        /// </summary>
        /// <param name="xmlDocument">Document to append the root element to.</param>
        /// <param name="name">Name of the root element.</param>
        /// <returns>The created root element.</returns>
        public static XmlNode CreateRootNode(XmlDocument xmlDocument, string name)
        {
            // A document holds only one element child, so calling this a second time on the same
            // document throws.
            XmlElement nodeElement = xmlDocument.CreateElement(name);
            xmlDocument.AppendChild(nodeElement);
            return nodeElement;
        }

        /// <summary>
        /// Create a new XmlElement (Node).
        /// </summary>
        /// <param name="xmlParent">The node to use for the parent.</param>
        /// <param name="name">Name of the node to create.</param>
        /// <returns>XmlNode which has been created.</returns>
        public static XmlNode CreateXmlNode(this XmlNode xmlParent, string name)
        {
            // Null when xmlParent is a document. Use CreateRootNode for the top element instead.
            if (xmlParent.OwnerDocument != null)
            {
                XmlElement xmlNode = xmlParent.OwnerDocument.CreateElement(name);

                xmlParent.AppendChild(xmlNode);
                return xmlNode;
            }
            return null;
        }

        public static XmlNode CreateXmlNode(XmlNode xmlParent, string name, string value)
        {
            if (xmlParent.OwnerDocument != null)
            {
                XmlElement xmlNode = xmlParent.OwnerDocument.CreateElement(name);
                xmlNode.InnerText = value;
                xmlParent.AppendChild(xmlNode);
                return xmlNode;
            }
            return null;
        }

        /// <summary>
        /// Create a new XmlAttribute and insert it to the given Node.
        /// </summary>
        /// <param name="xmlNode">Node to use for insert the attribute.</param>
        /// <param name="name">Name of the attribute to create.</param>
        /// <param name="value">Innertext of the attribute to create.</param>
        public static void AddAttribXmlNode(XmlNode xmlNode, string name, string value)
        {
            if (xmlNode.OwnerDocument == null)
            {
                return;
            }
            XmlAttribute xmlAttribute = xmlNode.OwnerDocument.CreateAttribute(name);
            xmlAttribute.Value = value;
            // Only elements have an attribute collection. For any other node type the attribute is
            // silently not added.
            if (xmlNode.Attributes != null)
            {
                xmlNode.Attributes.Append(xmlAttribute);
            }
        }


        /// <summary>
        /// Walks a slash-separated path of child names, creating each missing element, and returns
        /// the last one. For example "Database/Type" on an empty root adds Database and then Type.
        /// Each segment is also passed to CreateElement, so segments must be plain element names.
        /// </summary>
        private static XmlNode makeXPath(XmlDocument doc, XmlNode parent, string xpath)
        {
            string trimXpath = xpath.Trim('/');
            string[] parts = trimXpath.Split('/');
            string first = parts.First();
            // An empty path ends the recursion, and the current parent is returned.
            if (string.IsNullOrEmpty(first))
            {
                return parent;
            }
            // If several children match, the first is reused and extended.
            XmlNode next = parent.SelectSingleNode(first) ?? parent.AppendChild(doc.CreateElement(first));

            string rest = String.Join("/", parts.Skip(1).ToArray());
            return makeXPath(doc, next, rest);
        }

        public static XmlNode ChangeNodeText(XmlDocument xmlDoc, string xpath, string text)
        {
            if (xmlDoc != null)
            {
                // Missing nodes are created below the root element, so xpath should be relative to
                // it.
                XmlNode node = xmlDoc.DocumentElement.SelectSingleNode(xpath) ??
                               makeXPath(xmlDoc, xmlDoc.DocumentElement, xpath);
                // A null text only makes sure the path exists and leaves the node's content
                // unchanged.
                if (text != null)
                {
                    node.InnerText = text;
                }
                return node;
            }
            return null;
        }

        public static XmlNode ChangeNodeText(this XmlDocument xmlDoc, XmlNode parentNnode, string xpath, string text = null)
        {
            if (parentNnode != null)
            {
                // Lookup and creation are relative to parentNnode, not to the document root.
                XmlNode node = parentNnode.SelectSingleNode(xpath) ?? makeXPath(xmlDoc, parentNnode, xpath);
                if (text != null)
                {
                    node.InnerText = text;
                }
                return node;
            }
            return null;
        }

        /// <summary>
        /// Change the Innertext of a Xml-Attribute.
        /// </summary>
        /// <param name="xmlDoc">XmlDocument where xpath can be found</param>
        /// <param name="xpath">XPath to select</param>
        /// <param name="attribute">Name of the attribute</param>
        /// <param name="text">String to set or change the InnerText to.</param>
        /// <returns>The node with the changed InnerText</returns>
        public static XmlNode ChangeAttribText(XmlDocument xmlDoc, string xpath, string attribute, string text)
        {
            if (xmlDoc != null)
            {
                XmlNode node = xmlDoc.DocumentElement.SelectSingleNode(xpath) ??
                               makeXPath(xmlDoc, xmlDoc.DocumentElement, xpath);
                // Adds the attribute when it is absent, otherwise replaces its value.
                if (node.Attributes[attribute] == null)
                {
                    AddAttribXmlNode(node, attribute, text);
                }
                else
                {
                    node.Attributes[attribute].InnerText = text;
                }
                return node;
            }
            return null;
        }

        /// <summary>
        /// Change the Innertext of a Xml-Attribute.
        /// </summary>
        /// <param name="xmlDoc">XmlDocument where xpath can be found</param>
        /// <param name="node">Node with the attribute</param>
        /// <param name="attribute">Name of the attribute</param>
        /// <param name="text">String to set or change the InnerText to.</param>
        /// <returns>The node with the changed InnerText</returns>
        public static XmlNode ChangeAttribText(this XmlDocument xmlDoc, XmlNode node, string attribute, string text)
        {
            if (xmlDoc != null && node != null)
            {
                if (node.Attributes[attribute] == null)
                {
                    AddAttribXmlNode(node, attribute, text);
                }
                else
                {
                    node.Attributes[attribute].InnerText = text;
                }
                return node;
            }
            return null;
        }

        /// <summary>
        /// Null when the node is null or has no such attribute. An attribute that is present but
        /// empty gives an empty string.
        /// </summary>
        public static string ReadAttribute(this XmlNode node, string attribute)
        {
            if (node != null)
            {
                if (node.Attributes != null && node.Attributes[attribute] != null)
                {
                    return node.Attributes[attribute].InnerText;
                }
            }
            return null;
        }

        /// <summary>
        /// Overwrites any existing file with that name.
        /// </summary>
        public static void SaveXmlToFile(XmlDocument xmlDoc, string filename)
        {
            xmlDoc.Save(filename);
        }
    }
}
