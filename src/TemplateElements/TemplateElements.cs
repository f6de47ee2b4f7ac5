using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace TorvoNix.AuditDesktop.TemplateElements
{
    /// <summary>
    /// The type of a template item. Each value is the index of the item's image in the add-in's image
    /// lists, so the order follows their key names.
    /// </summary>
    public enum ItemType
    {
        None = 0,
        Boolean3 = 1,
        Boolean = 2,
        Date = 3,
        Time = 4,
        Numeric = 5,
        Percent = 6,
        Currency = 7,
        Message = 8,
        Report = 9,
        Picture = 10,
        File = 11,
        wdXMLElement = 12
    }

    /// <summary>
    /// A field that can be inserted. AvailableIn tells the hosts that offer it: 1 Word, 2 Excel, 3 both.
    /// Data holds the XML schema that an XML-element item maps in Excel.
    /// </summary>
    [XmlType(Namespace = TemplateElements.MenuNamespace)]
    public class TemplateItem
    {
        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public string Label { get; set; }
        [XmlAttribute] public ItemType ItemType { get; set; }
        [XmlAttribute] public int AvailableIn { get; set; } = 3;
        [XmlAttribute] public bool ReadOnly { get; set; }
        [XmlAttribute] public bool AcceptParams { get; set; }
        public string Data { get; set; }
    }

    [XmlType(Namespace = TemplateElements.MenuNamespace)]
    public class TemplateCollection
    {
        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public string Label { get; set; }
        [XmlElement("TemplateItem")] public List<TemplateItem> TemplateItems { get; set; } = new List<TemplateItem>();

        /// <summary>
        /// The XPath of the item's element in the template data part, for example
        /// /t:Template/t:Customer/t:Name, with the prefix that PreffixedDefaultNS declares.
        /// </summary>
        public string ItemXMLMappingString(TemplateItem item)
        {
            string p = TemplateElements.Prefix + ":";
            return "/" + p + "Template/" + p + Name + "/" + p + item.Name;
        }
    }

    /// <summary>
    /// The templates: collections of items, read from the templates XML (namespace MenuDefaultNS). The
    /// values of a document's fields are kept in a data part (namespace DefaultNS): a Template root with a
    /// child per collection and a grandchild per item, named by their Name.
    /// </summary>
    [XmlRoot(Namespace = MenuNamespace)]
    public class TemplateElements
    {
        internal const string MenuNamespace = "urn:torvonix:auditdesktop:templates:menu";
        internal const string Prefix = "t";

        public static readonly XNamespace DefaultNS = "urn:torvonix:auditdesktop:templates:data";
        public static readonly XNamespace MenuDefaultNS = MenuNamespace;

        [XmlElement("TemplateCollection")] public List<TemplateCollection> TemplateCollections { get; set; } = new List<TemplateCollection>();

        /// <summary>The prefix mapping that content controls take with ItemXMLMappingString.</summary>
        public string PreffixedDefaultNS { get { return "xmlns:" + Prefix + "='" + DefaultNS.NamespaceName + "'"; } }

        public string ToEmptyXMLString()
        {
            return MergeXMLPartString(null);
        }

        /// <summary>
        /// The data part for the current templates, keeping the content that the given part holds for
        /// elements still present; elements no longer in the templates are dropped.
        /// </summary>
        public string MergeXMLPartString(string xml)
        {
            XElement old = xml == null ? null : XDocument.Parse(xml).Root;
            return new XElement(DefaultNS + "Template",
                TemplateCollections.Select(c => new XElement(DefaultNS + c.Name,
                    c.TemplateItems.Select(i => new XElement(DefaultNS + i.Name,
                        old?.Element(DefaultNS + c.Name)?.Element(DefaultNS + i.Name)?.Nodes()))))).ToString();
        }
    }
}
