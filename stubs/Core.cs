// Stand-in for the Office shared library (Microsoft.Office.Core), which cannot be had here: the custom
// XML parts and document properties the add-in calls, held in memory.
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Microsoft.Office.Core
{
    public enum MsoDocProperties { msoPropertyTypeNumber = 1, msoPropertyTypeBoolean = 2, msoPropertyTypeDate = 3, msoPropertyTypeString = 4, msoPropertyTypeFloat = 5 }

    public enum MsoTextOrientation { msoTextOrientationHorizontal = 1 }

    public class _CustomXMLPart
    {
        internal List<CustomXMLPart> Owner;

        public string XML { get; private set; }

        public string NamespaceURI { get { return XDocument.Parse(XML).Root.Name.NamespaceName; } }

        /// <summary>Replaces the part's XML; malformed XML throws and leaves the part as it was.</summary>
        public bool LoadXML(string XML)
        {
            XDocument.Parse(XML);
            this.XML = XML;
            return true;
        }

        public void Delete()
        {
            Owner.Remove((CustomXMLPart)this);
        }
    }

    public class CustomXMLPart : _CustomXMLPart { }

    public class CustomXMLSchemaCollection { }

    public class CustomXMLSchemaCollectionClass : CustomXMLSchemaCollection { }

    /// <summary>The parts of a workbook or document; SelectByNamespace gives a filtered view whose parts still belong to it.</summary>
    public class CustomXMLParts : IEnumerable
    {
        private readonly List<CustomXMLPart> parts;

        public CustomXMLParts() : this(new List<CustomXMLPart>()) { }

        private CustomXMLParts(List<CustomXMLPart> parts) { this.parts = parts; }

        public int Count { get { return parts.Count; } }

        public CustomXMLPart this[object Index] { get { return parts[(int)Index - 1]; } }

        public CustomXMLPart Add(string XML = "", object SchemaCollection = null)
        {
            CustomXMLPart part = new CustomXMLPart { Owner = parts };
            part.LoadXML(XML);
            parts.Add(part);
            return part;
        }

        public CustomXMLParts SelectByNamespace(string NamespaceURI)
        {
            return new CustomXMLParts(parts.Where(p => p.NamespaceURI == NamespaceURI).ToList());
        }

        /// <summary>Reads the custom XML parts of an Office Open XML file (a zip package); other files hold none.</summary>
        internal void Load(string fileName)
        {
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(fileName))
                    foreach (ZipArchiveEntry entry in zip.Entries.Where(e => Regex.IsMatch(e.FullName, @"^customXml/item\d+\.xml$")))
                        using (StreamReader reader = new StreamReader(entry.Open()))
                            Add(reader.ReadToEnd());
            }
            catch (Exception e) when (e is IOException || e is InvalidDataException) { }
        }

        public IEnumerator GetEnumerator() { return parts.ToList().GetEnumerator(); }
    }

    public class DocumentProperty
    {
        public string Name { get; set; }
        public MsoDocProperties Type { get; set; }
        public object Value { get; set; }
    }

    public class DocumentProperties : IEnumerable
    {
        private readonly List<DocumentProperty> properties = new List<DocumentProperty>();

        public DocumentProperty Add(string Name, bool LinkToContent, object Type, object Value, object LinkSource)
        {
            DocumentProperty property = new DocumentProperty { Name = Name, Type = (MsoDocProperties)Type, Value = Value };
            properties.Add(property);
            return property;
        }

        public IEnumerator GetEnumerator() { return properties.GetEnumerator(); }
    }
}
