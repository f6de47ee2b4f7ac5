// Stand-in for Word's object model (Microsoft.Office.Interop.Word), which cannot be had here: documents
// with their body, content controls, form fields, fields, document properties, text boxes, comments and
// custom XML parts held in memory, in the COM shapes the add-in calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveFormat { wdFormatDocument = 0, wdFormatXMLDocument = 12, wdFormatXMLDocumentMacroEnabled = 13, wdFormatXMLTemplate = 14, wdFormatXMLTemplateMacroEnabled = 15 }
    public enum WdFieldType { wdFieldFormCheckBox = 71, wdFieldDocProperty = 85 }
    public enum WdContentControlType { wdContentControlRichText = 0, wdContentControlText = 1, wdContentControlPicture = 2, wdContentControlDate = 6 }
    public enum WdRelativeHorizontalPosition { wdRelativeHorizontalPositionCharacter = 3 }
    public enum WdRelativeVerticalPosition { wdRelativeVerticalPositionLine = 3 }
    public enum WdWrapType { wdWrapTight = 1 }
    public enum WdCollapseDirection { wdCollapseEnd = 0 }

    public class _Application
    {
        internal readonly int MajorVersion;

        public _Application(int majorVersion)
        {
            MajorVersion = majorVersion;
            Documents = new Documents((Application)this);
        }

        public Documents Documents { get; }
        public Document ActiveDocument { get; private set; }
        public Selection Selection { get { return ActiveDocument?.Selection; } }
        public string Version { get { return MajorVersion + ".0"; } }

        public event Action DocumentChange;
        public event Action<Document> DocumentBeforeClose;
        /// <summary>
        /// The second argument of WindowActivate and WindowDeactivate is always null in this stub,
        /// while Word passes the window the document is shown in.
        /// </summary>
        public event Action<Document, object> WindowActivate, WindowDeactivate;

        internal void Activate(Document document)
        {
            if (document == ActiveDocument)
                return;
            if (ActiveDocument != null)
                WindowDeactivate?.Invoke(ActiveDocument, null);
            ActiveDocument = document;
            DocumentChange?.Invoke();
            if (document != null)
                WindowActivate?.Invoke(document, null);
        }

        internal void Close(Document document)
        {
            DocumentBeforeClose?.Invoke(document);
            Documents.List.Remove(document);
            if (document == ActiveDocument)
                Activate(Documents.List.LastOrDefault());
        }
    }

    public class Application : _Application
    {
        public Application(int majorVersion) : base(majorVersion) { }
    }

    public class Documents : IEnumerable
    {
        private readonly Application application;
        internal readonly List<Document> List = new List<Document>();

        internal Documents(Application application) { this.application = application; }

        public int Count { get { return List.Count; } }

        /// <summary>Opens the document at the path (a new one when no file is there); its extension gives its format.</summary>
        public Document Open(string FileName)
        {
            // A path with no file behind it gives an empty new document in this stub, unlike Word,
            // whose Documents.Open raises an error when the file cannot be found.
            Document document = new Document(application, System.IO.Path.GetFullPath(FileName));
            document.CustomXMLParts.Load(FileName);
            List.Add(document);
            document.Activate();
            return document;
        }

        public IEnumerator GetEnumerator() { return List.ToList().GetEnumerator(); }
    }

    public class _Document
    {
        private static readonly string[] xmlFormats = { ".docx", ".docm", ".dotx", ".dotm" };

        /// <summary>The document's content in order: text, fields, form fields and content controls.</summary>
        internal readonly List<object> Body = new List<object>();

        internal _Document(Application application, string fullName)
        {
            Application = application;
            FullName = fullName;
            int format = Array.IndexOf(xmlFormats, System.IO.Path.GetExtension(fullName).ToLowerInvariant());
            // Any extension outside the four listed, such as .dot or .rtf, reports
            // wdFormatDocument here, while Word reports templates, RTF and other formats by their
            // own save format values.
            SaveFormat = format < 0 ? (int)WdSaveFormat.wdFormatDocument : (int)WdSaveFormat.wdFormatXMLDocument + format;
            Selection = new Selection((Document)this);
            Fields = new Fields((Document)this);
            FormFields = new FormFields((Document)this);
            ContentControls = new ContentControls((Document)this);
        }

        public Application Application { get; }
        public string FullName { get; }
        public int SaveFormat { get; }
        public Fields Fields { get; }
        public FormFields FormFields { get; }
        public ContentControls ContentControls { get; }
        public Shapes Shapes { get; } = new Shapes();
        public Comments Comments { get; } = new Comments();
        public object CustomDocumentProperties { get; } = new DocumentProperties();
        public PageSetup PageSetup { get; } = new PageSetup();
        public CustomXMLParts CustomXMLParts { get; } = new CustomXMLParts();
        public bool FormsDesign { get; private set; }
        internal Selection Selection { get; }

        public void ToggleFormsDesign() { FormsDesign = !FormsDesign; }

        public void Activate() { Application.Activate((Document)this); }

        public void Close() { Application.Close((Document)this); }

        internal static string TextOf(object item)
        {
            return (item as ContentControl)?.Text ?? (item as Field)?.Text ?? (item as FormField)?.Text ?? (string)item;
        }

        /// <summary>The document's state as text, for the host window.</summary>
        public string Describe()
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine((SaveFormat == 0 ? "Classic document" : "XML document") + (FormsDesign ? ", forms design mode" : ""));
            text.AppendLine("Body: " + string.Concat(Body.Select(TextOf)));
            foreach (ContentControl c in ContentControls)
                text.AppendLine($"Content control {c.Type} \"{c.Title}\" tag {c.Tag}, placeholder {c.PlaceholderText}" + (c.LockContents ? ", contents locked" : "")
                    + (c.LockContentControl ? ", undeletable" : "") + (c.XMLMapping.IsMapped ? ", mapped to " + c.XMLMapping.XPath : ""));
            foreach (FormField f in Body.OfType<FormField>())
                text.AppendLine("Check box form field " + f.Name);
            foreach (Shape s in Shapes)
                text.AppendLine($"Text box {s.Name}, {s.Width} x {s.Height} points");
            foreach (Comment c in Comments)
                text.AppendLine($"Comment on \"{c.Scope.Text}\": {c.Text}");
            foreach (DocumentProperty p in (DocumentProperties)CustomDocumentProperties)
                text.AppendLine($"Property {p.Name} ({p.Type}) = {p.Value}");
            foreach (CustomXMLPart part in CustomXMLParts)
                text.AppendLine("Custom XML part " + part.XML);
            return text.ToString();
        }
    }

    public class Document : _Document
    {
        internal Document(Application application, string fullName) : base(application, fullName) { }
    }

    /// <summary>A stretch of the body, from item Start up to item End.</summary>
    public class Range
    {
        internal readonly Document Document;

        internal Range(Document document, int start, int end) { Document = document; Start = start; End = end; }

        /// <summary>
        /// Start and End count items of Body, so a content control or field counts as one, unlike
        /// Word, where a range's positions count characters.
        /// </summary>
        public int Start { get; }
        public int End { get; }
        public string Text { get { return string.Concat(Document.Body.Skip(Start).Take(End - Start).Select(_Document.TextOf)); } }

        internal T Insert<T>(T item)
        {
            Document.Body.Insert(End, item);
            return item;
        }
    }

    /// <summary>The selection: the end of the body, or the text InsertAfter last put there.</summary>
    public class Selection
    {
        private readonly Document document;
        private Range inserted;

        internal Selection(Document document) { this.document = document; }

        public Range Range
        {
            get { return inserted != null && inserted.End == document.Body.Count ? inserted : new Range(document, document.Body.Count, document.Body.Count); }
        }

        /// <summary>Makes the selection an insertion point at its end, the one direction there is.</summary>
        public void Collapse(ref object Direction)
        {
            // Direction is ignored and the selection always collapses to its end, whereas Word
            // collapses to the start when given wdCollapseStart.
            inserted = new Range(document, Range.End, Range.End);
        }

        public void InsertAfter(string Text)
        {
            int start = Range.Start;
            Range.Insert(Text);
            inserted = new Range(document, start, document.Body.Count);
        }
    }

    public class Field
    {
        internal DocumentProperties Properties;

        public WdFieldType Type { get; internal set; }
        public string Code { get; internal set; }
        public bool ShowCodes { get; set; }

        /// <summary>The field code while codes are shown, else the document property it names.</summary>
        internal string Text
        {
            get
            {
                string name = Code.Trim().Split(' ').Last();
                return ShowCodes ? "{" + Code + "}" : Convert.ToString(Properties.Cast<DocumentProperty>().FirstOrDefault(p => p.Name == name)?.Value);
            }
        }
    }

    public class Fields : IEnumerable
    {
        private readonly Document document;

        internal Fields(Document document) { this.document = document; }

        private IEnumerable<Field> All { get { return document.Body.OfType<Field>(); } }

        public Field Add(Range Range, object Type = null, object Text = null, object PreserveFormatting = null)
        {
            // The code is always a DOCPROPERTY field naming Text, whatever Type says, and
            // PreserveFormatting is ignored, while Word builds the field of the requested type
            // with Text as its instructions.
            string code = " DOCPROPERTY " + Text + " ";
            return Range.Insert(new Field { Type = (WdFieldType)Type, Code = code, Properties = (DocumentProperties)document.CustomDocumentProperties });
        }

        public void ToggleShowCodes()
        {
            foreach (Field field in All)
                field.ShowCodes = !field.ShowCodes;
        }

        public IEnumerator GetEnumerator() { return All.ToList().GetEnumerator(); }
    }

    public class FormField
    {
        public string Name { get; set; }
        public WdFieldType Type { get; internal set; }
        internal string Text { get { return "[ ]"; } }
    }

    public class FormFields : IEnumerable
    {
        private readonly Document document;

        internal FormFields(Document document) { this.document = document; }

        public FormField Add(Range Range, WdFieldType Type)
        {
            return Range.Insert(new FormField { Type = Type });
        }

        public IEnumerator GetEnumerator() { return document.Body.OfType<FormField>().ToList().GetEnumerator(); }
    }

    public class ContentControl
    {
        internal ContentControl(Document document, WdContentControlType type)
        {
            Type = type;
            XMLMapping = new XMLMapping(document);
        }

        public WdContentControlType Type { get; }
        public string Title { get; set; }
        public string Tag { get; set; }
        public string PlaceholderText { get; private set; }
        public bool LockContents { get; set; }
        public bool LockContentControl { get; set; }
        public bool MultiLine { get; set; }
        public string DateDisplayFormat { get; set; }
        public XMLMapping XMLMapping { get; }

        /// <summary>The mapped element's text, or the placeholder while it is empty.</summary>
        internal string Text
        {
            get
            {
                string value = XMLMapping.Node?.Value;
                return "[" + (string.IsNullOrEmpty(value) ? PlaceholderText : value) + "]";
            }
        }

        public void SetPlaceholderText(object BuildingBlock = null, object Range = null, object Text = null)
        {
            PlaceholderText = Convert.ToString(Text);
        }
    }

    public class ContentControls : IEnumerable
    {
        private readonly Document document;

        internal ContentControls(Document document) { this.document = document; }

        private List<ContentControl> All { get { return document.Body.OfType<ContentControl>().ToList(); } }

        public int Count { get { return All.Count; } }

        public ContentControl this[object Index] { get { return All[Convert.ToInt32(Index) - 1]; } }

        public ContentControl Add(WdContentControlType Type, ref object Range)
        {
            return ((Range)Range ?? document.Selection.Range).Insert(new ContentControl(document, Type));
        }

        public IEnumerator GetEnumerator() { return All.GetEnumerator(); }
    }

    /// <summary>Binds a content control to an element of one of the document's custom XML parts.</summary>
    public class XMLMapping
    {
        private readonly Document document;

        internal XMLMapping(Document document) { this.document = document; }

        public string XPath { get; private set; }
        public string PrefixMappings { get; private set; }
        public CustomXMLPart CustomXMLPart { get; private set; }
        public bool IsMapped { get { return CustomXMLPart != null; } }

        /// <summary>The element the mapping names in its part, read afresh, or null.</summary>
        internal XElement Node
        {
            get { return CustomXMLPart == null ? null : Select(CustomXMLPart, XPath, PrefixMappings); }
        }

        /// <summary>Maps to the first part (or the given one) in which the XPath finds an element; false when none has it.</summary>
        public bool SetMapping(string XPath, string PrefixMapping = "", CustomXMLPart Source = null)
        {
            IEnumerable<CustomXMLPart> parts = Source != null ? new[] { Source } : document.CustomXMLParts.Cast<CustomXMLPart>();
            CustomXMLPart = parts.FirstOrDefault(p => Select(p, XPath, PrefixMapping) != null);
            this.XPath = XPath;
            PrefixMappings = PrefixMapping;
            return IsMapped;
        }

        private static XElement Select(CustomXMLPart part, string xpath, string prefixMapping)
        {
            XmlNamespaceManager namespaces = new XmlNamespaceManager(new NameTable());
            foreach (Match m in Regex.Matches(prefixMapping ?? "", @"xmlns:(\w+)\s*=\s*['""]([^'""]*)['""]"))
                namespaces.AddNamespace(m.Groups[1].Value, m.Groups[2].Value);
            return XDocument.Parse(part.XML).XPathSelectElement(xpath, namespaces);
        }
    }

    public class LineFormat { public float Weight { get; set; } }
    public class WrapFormat { public WdWrapType Type { get; set; } }
    public class TextFrame { public int AutoSize { get; set; } }

    public class Shape
    {
        public string Name { get; set; }
        public float Width { get; internal set; }
        public float Height { get; internal set; }
        public WdRelativeHorizontalPosition RelativeHorizontalPosition { get; set; }
        public WdRelativeVerticalPosition RelativeVerticalPosition { get; set; }
        public LineFormat Line { get; } = new LineFormat();
        public WrapFormat WrapFormat { get; } = new WrapFormat();
        public TextFrame TextFrame { get; } = new TextFrame();
    }

    public class Shapes : List<Shape>
    {
        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height, ref object Anchor)
        {
            // Orientation, Left, Top and Anchor are ignored and the shape gets no name, whereas
            // Word places the text box at the given position and gives each new shape a default
            // name.
            Shape shape = new Shape { Width = Width, Height = Height };
            Add(shape);
            return shape;
        }
    }

    public class Comment
    {
        public Range Scope { get; internal set; }
        public string Text { get; internal set; }
    }

    public class Comments : List<Comment>
    {
        public Comment Add(Range Range, ref object Text)
        {
            Comment comment = new Comment { Scope = Range, Text = Convert.ToString(Text) };
            Add(comment);
            return comment;
        }
    }

    /// <summary>A US Letter page with one-inch margins, in points.</summary>
    public class PageSetup
    {
        /// <summary>
        /// Every document gets these values, while Word reads them from the document's own page
        /// settings.
        /// </summary>
        public float PageWidth { get; set; } = 612;
        public float LeftMargin { get; set; } = 72;
        public float RightMargin { get; set; } = 72;
    }
}
