using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace TorvoNix.AuditDesktop.Tickmarks
{
    /// <summary>An audit tickmark: a code, the symbols put in the document and what they mean.</summary>
    [XmlType(Namespace = Tickmarks.Namespace)]
    public class Tickmark
    {
        public string Code { get; set; }
        public string Symbols { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// A tickmark list, read and written with XmlSerializer. A document's tickmark part is found by its
    /// namespace, DefaultNS.
    /// </summary>
    [XmlRoot("Tickmarks", Namespace = Namespace)]
    public class Tickmarks : List<Tickmark>
    {
        internal const string Namespace = "urn:torvonix:auditdesktop:tickmarks";

        public static readonly XNamespace DefaultNS = Namespace;
    }
}
