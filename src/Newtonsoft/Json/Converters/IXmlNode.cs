/*
 * Internal abstraction over XML used by the JSON converters. IXmlNode exposes the node type, local
 * name, value, parent, child and attribute lists, and appending. Elements add attribute setting
 * and namespace prefix lookup. Declarations add version, encoding and standalone values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Newtonsoft.Json.Converters
{
    internal interface IXmlNode
    {
        XmlNodeType NodeType { get; }

        string LocalName { get; }

        IList<IXmlNode> ChildNodes { get; }

        IList<IXmlNode> Attributes { get; }

        IXmlNode ParentNode { get; }

        string Value { get; set; }

        IXmlNode AppendChild(IXmlNode newChild);
    }

    internal interface IXmlElement : IXmlNode
    {
        void SetAttributeNode(IXmlNode attribute);

        string GetPrefixOfNamespace(string namespaceURI);
    }

    internal interface IXmlDeclaration : IXmlNode
    {
        string Version { get; }

        string Encoding { get; set; }

        string Standalone { get; set; }
    }
}
