/*
 * Puts template fields, tickmarks and template XML into the active Word document through COM
 * interop. When Word is version 12 or later and the document is saved in one of the Open XML
 * formats, AddTemplateField inserts content controls mapped into a custom XML part. Otherwise it
 * inserts DOCPROPERTY fields backed by custom document properties, or text boxes. The custom XML
 * part is found by the template's default namespace and a root Template element.
 * CheckCustomXMLParts creates it before any control is mapped, and the Create, Reset and Set
 * methods rewrite it. The Word version check is computed once and cached.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Word = Microsoft.Office.Interop.Word;
using Office = Microsoft.Office.Core;

using TorvoNix.AuditDesktop.TemplateElements;
using TorvoNix.AuditDesktop.Tickmarks;

namespace TorvoNix.AuditDesktop.OfficeAddins
{
    using TemplateElements = TorvoNix.AuditDesktop.TemplateElements.TemplateElements;

    public class HostAppWord : HostApp
    {
        /// <summary>
        /// Cast from module.HostApplication with "as", so it is null when the host is not Word;
        /// every member below dereferences it without a check.
        /// </summary>
        private Word._Application WordApp;
        /// <summary>
        /// Cache for Word2007Up: null until the property is first read, then fixed for the life of
        /// this object.
        /// </summary>
        private bool? word2007Up;

        public HostAppWord(AddinModule module)
            : base(module)
        {
            WordApp = module.HostApplication as Word._Application;
        }

        public bool Word2007Up
        {
            get
            {
                // The version is parsed only on first access; any failure while parsing is treated
                // as a modern Word, so the content-control path stays the default.
                if (!word2007Up.HasValue)
                {
                    try
                    {
                        word2007Up = IsWord2007Up();
                    }
                    catch
                    {
                        word2007Up = true;
                    }
                }
                return word2007Up ?? true;
            }
        }

        /// <summary>
        /// Gives the path of the active document, or null when no document is open or any COM call
        /// fails, so callers never see an exception from here.
        /// </summary>
        public override string FullName
        {
            get
            {
                try
                {
                    if (WordApp.Documents.Count > 0)
                        return ((Word._Document)WordApp.ActiveDocument).FullName;
                    else
                        return null;
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Takes the major version before the first dot: "16.0" gives 16, so true; "11.0" gives 11,
        /// so false. A version string with no dot makes IndexOf return -1 and Substring throw,
        /// which Word2007Up catches.
        /// </summary>
        private bool IsWord2007Up()
        {
            return
                int.Parse(WordApp.Version.Substring(0, WordApp.Version.IndexOf('.'))) >= 12;
        }

        /// <summary>
        /// SaveFormat must fall between wdFormatXMLDocument (12) and
        /// wdFormatXMLTemplateMacroEnabled (15), the four Open XML formats (.docx, .docm, .dotx,
        /// .dotm); a document saved as legacy .doc (format 0) fails the test and gets classic
        /// fields.
        /// </summary>
        public bool IsWord2007UpDocument()
        {
            return
                Word2007Up &&
                WordApp.ActiveDocument != null &&
                ((Word._Document)WordApp.ActiveDocument).SaveFormat >= (int)Word.WdSaveFormat.wdFormatXMLDocument &&
                ((Word._Document)WordApp.ActiveDocument).SaveFormat <= (int)Word.WdSaveFormat.wdFormatXMLTemplateMacroEnabled;
        }

        /// <summary>
        /// Same test as the parameterless overload, but on the given document rather than
        /// WordApp.ActiveDocument; the ref parameter is only read.
        /// </summary>
        public bool IsWord2007UpDocument(ref Word.Document document)
        {
            return
                Word2007Up &&
                document != null &&
                ((Word._Document)document).SaveFormat >= (int)Word.WdSaveFormat.wdFormatXMLDocument &&
                ((Word._Document)document).SaveFormat <= (int)Word.WdSaveFormat.wdFormatXMLTemplateMacroEnabled;
        }

        /// <summary>
        /// Convierte un tipo de elemento en un tipo de propiedad
        /// </summary>
        public Office.MsoDocProperties ElementTypeToPropType(TorvoNix.AuditDesktop.TemplateElements.ItemType itemType)
        {
            // Time shares the Date property type, Percent and Currency are both stored as floats,
            // and every other item type, including Message, File and Report, becomes a string
            // property.
            switch (itemType)
            {
                case TorvoNix.AuditDesktop.TemplateElements.ItemType.Boolean: return Office.MsoDocProperties.msoPropertyTypeBoolean;
                case TorvoNix.AuditDesktop.TemplateElements.ItemType.Date: return Office.MsoDocProperties.msoPropertyTypeDate;
                case TorvoNix.AuditDesktop.TemplateElements.ItemType.Time: return Office.MsoDocProperties.msoPropertyTypeDate;
                case TorvoNix.AuditDesktop.TemplateElements.ItemType.Numeric: return Office.MsoDocProperties.msoPropertyTypeNumber;
                case TorvoNix.AuditDesktop.TemplateElements.ItemType.Percent: return Office.MsoDocProperties.msoPropertyTypeFloat;
                case TorvoNix.AuditDesktop.TemplateElements.ItemType.Currency: return Office.MsoDocProperties.msoPropertyTypeFloat;
                default: return Office.MsoDocProperties.msoPropertyTypeString;
            }
        }

        /// <summary>
        /// Convierte un tipo de elemento en un valor inicial
        /// </summary>
        public object DefaultValueForType(TorvoNix.AuditDesktop.TemplateElements.ItemType itemType)
        {
            // Date and Time start at the current moment, the numeric kinds at a boxed int 0, and
            // any other type at a single space rather than an empty string.
            switch (itemType)
            {
                case TorvoNix.AuditDesktop.TemplateElements.ItemType.Boolean: return false;
                case TorvoNix.AuditDesktop.TemplateElements.ItemType.Date: return DateTime.Now;
                case TorvoNix.AuditDesktop.TemplateElements.ItemType.Time: return DateTime.Now;
                case TorvoNix.AuditDesktop.TemplateElements.ItemType.Numeric: return 0;
                case TorvoNix.AuditDesktop.TemplateElements.ItemType.Percent: return 0;
                case TorvoNix.AuditDesktop.TemplateElements.ItemType.Currency: return 0;
                default: return " ";
            }
        }

        /// <summary>
        /// Obtiene o crea un campo personalizado de un tipo determinado
        /// </summary>
        /// <param name="propertyName">Nombre de la propiedad</param>
        public Office.DocumentProperty GetOrAddCustomProperty(string propertyName, AuditDesktop.TemplateElements.ItemType itemType)
        {
            // Works on the active document's custom properties, so the result depends on which
            // document has focus when this is called.
            Office.DocumentProperties properties = (Office.DocumentProperties)WordApp.ActiveDocument.CustomDocumentProperties;

            // Linear search with an exact, case-sensitive name match; an existing property is
            // returned as it is, even if its type differs from itemType.
            foreach (Office.DocumentProperty property in properties)
                if (property.Name == propertyName)
                    return property;
            // Not found: adds an unlinked property (LinkToContent false) whose type and starting
            // value come from the two mapping methods above.
            return properties.Add(propertyName, false, ElementTypeToPropType(itemType), DefaultValueForType(itemType), Type.Missing);
        }

        /// <summary>
        /// Chooses between the two insertion paths. Any exception from either path is swallowed
        /// after a generic message box, so the caller cannot tell whether a field was added.
        /// </summary>
        public override void AddTemplateField(TemplateElements elements, TemplateCollection collection, TemplateItem item)
        {
            try
            {
                if (IsWord2007UpDocument())
                    AddWordContentControl(elements, collection, item);
                else
                    AddWordClassicField(elements, collection, item);
            }
            catch
            {
                MessageBox.Show(Strings.errAddingField);
            }
        }

        public override bool IsTemplateItemAvailable(TemplateItem item)
        {
            // Only items whose AvailableIn is 1 or 3 may be offered in Word; every other value is
            // rejected.
            return ((item.AvailableIn == 3) || (item.AvailableIn == 1));
        }

        public override Form CreateTaskPane(AddinModule instance)
        {
            return new WordTaskPaneForm(instance);
        }

        /// <summary>
        /// The custom property named "collection.item" is ensured first, so the DOCPROPERTY field
        /// inserted below has a value to show. Message and File items still get the property, but
        /// they are inserted as a text box instead of a field.
        /// </summary>
        public void AddWordClassicField(TemplateElements elements, TemplateCollection collection, TemplateItem item)
        {
            string name = collection.Name + "." + item.Name;
            Word.Document document = WordApp.ActiveDocument;
            GetOrAddCustomProperty(name, item.ItemType);
            switch (item.ItemType)
            {
                case ItemType.Message: AddWordWriteableField(collection, item); break;
                case ItemType.File: AddWordWriteableField(collection, item); break;
                // Inserts a DOCPROPERTY field at the selection whose field text is the property
                // name, for example "Client.Name".
                default: document.Fields.Add(WordApp.Selection.Range, Word.WdFieldType.wdFieldDocProperty, name, Type.Missing); break;
            }
        }

        /// <summary>
        /// Adds a text box anchored at the selection and named "collection.item", so it can be
        /// found by the same alias that classic fields use.
        /// </summary>
        public void AddWordWriteableField(TemplateCollection collection, TemplateItem item)
        {
            Word.Document doc = WordApp.ActiveDocument;
            Word.Shapes shapes = doc.Shapes;

            Office.MsoTextOrientation Orientation = Office.MsoTextOrientation.msoTextOrientationHorizontal;
            float Left = 0;
            float Top = 0;
            // Spans the printable width: for example a 612 pt page with 72 pt left and right
            // margins gives 468 pt.
            float Width = doc.PageSetup.PageWidth - doc.PageSetup.LeftMargin - doc.PageSetup.RightMargin;
            // Starting height only; AutoSize is switched on below, so Word resizes the box to its
            // text.
            float Height = 70;
            object Anchor = doc.Application.Selection.Range;

            Word.Shape shape = shapes.AddTextbox(Orientation, Left, Top, Width, Height, ref Anchor);
            shape.Name = collection.Name + "." + item.Name;

            // Positioning relative to character and line makes the box move with the text at its
            // anchor instead of staying at a fixed place on the page.
            shape.RelativeHorizontalPosition = Word.WdRelativeHorizontalPosition.wdRelativeHorizontalPositionCharacter;
            shape.RelativeVerticalPosition = Word.WdRelativeVerticalPosition.wdRelativeVerticalPositionLine;
            shape.Line.Weight = 0.25F;
            shape.WrapFormat.Type = Word.WdWrapType.wdWrapTight;
            shape.TextFrame.AutoSize = 1;


        }

        /// <summary>
        /// Builds a content control at the selection for each item type. The alias
        /// "collection.item" becomes both the tag and the placeholder text, and the label becomes
        /// the title. LockContents follows item.ReadOnly. LockContentControl also requires the
        /// ProtectFields setting, so a read-only item with the setting off cannot be edited but can
        /// still be deleted. Types mapped to XML call CheckCustomXMLParts first, because SetMapping
        /// needs the template part to exist already. The XPath comes from the collection and the
        /// prefix mapping from the template elements.
        /// </summary>
        public void AddWordContentControl(TemplateElements elements, TemplateCollection collection, TemplateItem item)
        {
            Word._Application application = WordApp;
            Word.Document doc = application.ActiveDocument;
            string alias = collection.Name + "." + item.Name;
            string label = collection.Label + "." + item.Label;
            bool protectFields = Module.Settings.ProtectFields;
            object range = application.Selection.Range;
            Word.ContentControl contentControl;
            switch (item.ItemType)
            {
                // Boolean uses a legacy check box form field, not a content control; its name
                // joins the parts with an underscore instead of a dot, and it has no XML mapping.
                case ItemType.Boolean: doc.FormFields.Add((Word.Range)range, Word.WdFieldType.wdFieldFormCheckBox).Name = collection.Name + "_" + item.Name; break;
                case ItemType.Currency:
                    CheckCustomXMLParts(elements);
                    contentControl = doc.ContentControls.Add(Word.WdContentControlType.wdContentControlText, ref range);
                    contentControl.Title = label;
                    contentControl.Tag = alias;
                    contentControl.SetPlaceholderText(null, null, contentControl.Tag);
                    contentControl.LockContents = item.ReadOnly;
                    contentControl.LockContentControl = item.ReadOnly && protectFields;
                    contentControl.MultiLine = false;
                    contentControl.DateDisplayFormat = System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.ShortDatePattern;
                    contentControl.XMLMapping.SetMapping(collection.ItemXMLMappingString(item), elements.PreffixedDefaultNS);
                    break;
                // A date picker control with Word's default display format.
                case ItemType.Date:
                    CheckCustomXMLParts(elements);
                    contentControl = doc.ContentControls.Add(Word.WdContentControlType.wdContentControlDate, ref range);
                    contentControl.Title = label;
                    contentControl.Tag = alias;
                    contentControl.SetPlaceholderText(null, null, contentControl.Tag);
                    contentControl.LockContents = item.ReadOnly;
                    contentControl.LockContentControl = item.ReadOnly && protectFields;
                    contentControl.MultiLine = false;
                    contentControl.XMLMapping.SetMapping(collection.ItemXMLMappingString(item), elements.PreffixedDefaultNS);
                    break;
                // Also a date picker, but shown with the current UI culture's short time pattern,
                // so only the time part is displayed.
                case ItemType.Time:
                    CheckCustomXMLParts(elements);
                    contentControl = doc.ContentControls.Add(Word.WdContentControlType.wdContentControlDate, ref range);
                    contentControl.Title = label;
                    contentControl.Tag = alias;
                    contentControl.SetPlaceholderText(null, null, contentControl.Tag);
                    contentControl.LockContents = item.ReadOnly;
                    contentControl.LockContentControl = item.ReadOnly && protectFields;
                    contentControl.MultiLine = false;
                    contentControl.DateDisplayFormat = System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.ShortTimePattern;
                    contentControl.XMLMapping.SetMapping(collection.ItemXMLMappingString(item), elements.PreffixedDefaultNS);
                    break;
                // A rich text control with no XML mapping, so its content lives only in the
                // document body and not in the custom XML part.
                case ItemType.File:
                    CheckCustomXMLParts(elements);
                    contentControl = doc.ContentControls.Add(Word.WdContentControlType.wdContentControlRichText, ref range);
                    contentControl.Title = label;
                    contentControl.Tag = alias;
                    contentControl.SetPlaceholderText(null, null, contentControl.Tag);
                    contentControl.LockContents = item.ReadOnly;
                    contentControl.LockContentControl = item.ReadOnly && protectFields;
                    break;
                // The only mapped text control set to MultiLine, so line breaks are allowed.
                case ItemType.Message:
                    CheckCustomXMLParts(elements);
                    contentControl = doc.ContentControls.Add(Word.WdContentControlType.wdContentControlText, ref range);
                    contentControl.Title = label;
                    contentControl.Tag = alias;
                    contentControl.SetPlaceholderText(null, null, contentControl.Tag);
                    contentControl.LockContents = item.ReadOnly;
                    contentControl.LockContentControl = item.ReadOnly && protectFields;
                    contentControl.MultiLine = true;
                    contentControl.XMLMapping.SetMapping(collection.ItemXMLMappingString(item), elements.PreffixedDefaultNS);
                    break;
                case ItemType.Picture:
                    CheckCustomXMLParts(elements);
                    contentControl = doc.ContentControls.Add(Word.WdContentControlType.wdContentControlPicture, ref range);
                    contentControl.Title = label;
                    contentControl.Tag = alias;
                    contentControl.SetPlaceholderText(null, null, contentControl.Tag);
                    contentControl.LockContents = item.ReadOnly;
                    contentControl.LockContentControl = item.ReadOnly && protectFields;
                    contentControl.XMLMapping.SetMapping(collection.ItemXMLMappingString(item), elements.PreffixedDefaultNS);
                    break;
                case ItemType.None:
                    CheckCustomXMLParts(elements);
                    contentControl = doc.ContentControls.Add(Word.WdContentControlType.wdContentControlText, ref range);
                    contentControl.Title = label;
                    contentControl.Tag = alias;
                    contentControl.SetPlaceholderText(null, null, contentControl.Tag);
                    contentControl.LockContents = item.ReadOnly;
                    contentControl.LockContentControl = item.ReadOnly && protectFields;
                    contentControl.MultiLine = false;
                    contentControl.XMLMapping.SetMapping(collection.ItemXMLMappingString(item), elements.PreffixedDefaultNS);
                    break;
                // Asks the user for a result function; cancelling returns an empty string and
                // nothing is inserted. The control gets no placeholder and no XML mapping, and its
                // tag encodes the call: item "Sales", parameters "Q1" and result "Table('Main')"
                // give "Sales(Q1).Table('Main')", or "Sales.Table('Main')" when the item accepts
                // no parameters.
                case ItemType.Report:
                    string resultFunction = null;
                    string resultParams = "";
                    using (TemplateResultTypeForm dlgResultType = new TemplateResultTypeForm())
                    {
                        // The parameter box is shown only for items that accept parameters; when
                        // it is hidden, its text is not used in the tag.
                        dlgResultType.lParameters.Visible = item.AcceptParams;
                        dlgResultType.edParameters.Visible = item.AcceptParams;
                        resultFunction = dlgResultType.GetResult();
                        resultParams = dlgResultType.edParameters.Text.Trim();
                        if (!String.IsNullOrEmpty(resultFunction))
                        { 
                            contentControl = doc.ContentControls.Add(Word.WdContentControlType.wdContentControlRichText, ref range);
                            contentControl.Title = label;
                            if (item.AcceptParams)
                                contentControl.Tag = String.Format("{0}({1}).{2}", item.Name, resultParams, resultFunction);
                            else
                                contentControl.Tag = String.Format("{0}.{1}", item.Name, resultFunction);
                            contentControl.LockContentControl = item.ReadOnly && protectFields;
                            break;
                        }
                        break;
                    }
                // Boolean3 is stored as a single-line text control mapped to XML, not as a check
                // box.
                case ItemType.Boolean3:
                    CheckCustomXMLParts(elements);
                    contentControl = doc.ContentControls.Add(Word.WdContentControlType.wdContentControlText, ref range);
                    contentControl.Title = label;
                    contentControl.Tag = alias;
                    contentControl.SetPlaceholderText(null, null, contentControl.Tag);
                    contentControl.LockContents = item.ReadOnly;
                    contentControl.LockContentControl = item.ReadOnly && protectFields;
                    contentControl.MultiLine = false;
                    contentControl.XMLMapping.SetMapping(collection.ItemXMLMappingString(item), elements.PreffixedDefaultNS);
                    break;
                // Percent and Numeric share one single-line text control mapped to XML; no number
                // format is applied here.
                case ItemType.Percent:
                case ItemType.Numeric:
                    CheckCustomXMLParts(elements);
                    contentControl = doc.ContentControls.Add(Word.WdContentControlType.wdContentControlText, ref range);
                    contentControl.Title = label;
                    contentControl.Tag = alias;
                    contentControl.SetPlaceholderText(null, null, contentControl.Tag);
                    contentControl.LockContents = item.ReadOnly;
                    contentControl.LockContentControl = item.ReadOnly && protectFields;
                    contentControl.MultiLine = false;
                    contentControl.XMLMapping.SetMapping(collection.ItemXMLMappingString(item), elements.PreffixedDefaultNS);
                    break;
            }

        }

        /// <summary>
        /// In content-control documents this toggles forms design mode; in other documents it shows
        /// or hides the field codes of the DOCPROPERTY fields instead.
        /// </summary>
        public override void ToggleDesignMode()
        {
            if (IsWord2007UpDocument())
                WordApp.ActiveDocument.ToggleFormsDesign();
            else
                WordApp.ActiveDocument.Fields.ToggleShowCodes();
        }

        /// <summary>
        /// Keeps existing values: the current part's XML is merged with the template definition,
        /// then the old part is deleted before the merged one is added. Deleting first keeps only
        /// one matching part, which is the one GetXMLPart returns. Without an existing part, an
        /// empty template is written.
        /// </summary>
        public void CreateCustomXMLPart(TemplateElements elements)
        {
            Office.CustomXMLPart customXMLPart = GetXMLPart(elements);

            string newXML = "";
            if (customXMLPart != null)
            {
                newXML = elements.MergeXMLPartString(customXMLPart.XML);
                customXMLPart.Delete();
            }
            else
            {
                newXML = elements.ToEmptyXMLString();
            }

            // The part is added with a newly created, empty schema collection.
            Office.CustomXMLSchemaCollection schemas = new Office.CustomXMLSchemaCollectionClass();
            WordApp.ActiveDocument.CustomXMLParts.Add(newXML, schemas);

        }

        /// <summary>
        /// Unlike CreateCustomXMLPart, this discards all stored values and writes an empty template
        /// part.
        /// </summary>
        public void ResetCustomXMLPart(TemplateElements elements)
        {
            Office.CustomXMLPart customXMLPart = GetXMLPart(elements);
            
            if (customXMLPart != null)
                customXMLPart.Delete();

            string newXML = elements.ToEmptyXMLString();
            
            Office.CustomXMLSchemaCollection schemas = new Office.CustomXMLSchemaCollectionClass();
            WordApp.ActiveDocument.CustomXMLParts.Add(newXML, schemas);
        }

        /// <summary>
        /// Parses each part in the template's default namespace and returns the first one whose
        /// root element is Template in that namespace. A part containing a DTD makes Load throw out
        /// of this method, and external resources are not resolved.
        /// </summary>
        public Office.CustomXMLPart GetXMLPart(TemplateElements elements)
        {
            foreach (Office.CustomXMLPart xmlPart in WordApp.ActiveDocument.CustomXMLParts.SelectByNamespace(TemplateElements.DefaultNS.NamespaceName))
            {
                TextReader tr = new StringReader(xmlPart.XML);
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                XDocument document = XDocument.Load(XmlReader.Create(tr, settings));
                if (document.Element(TemplateElements.DefaultNS + "Template") != null)
                    return xmlPart;
                tr.Close();
                tr = null;
            }
            return null;
        }

        /// <summary>
        /// When no template part exists, this returns the empty template XML without adding a part
        /// to the document.
        /// </summary>
        public string GetCustomXMLParts(TemplateElements elements)
        {
            Office.CustomXMLPart customXMLPart = GetXMLPart(elements);
            if (customXMLPart == null)
                return elements.ToEmptyXMLString();
            return customXMLPart.XML;
        }

        /// <summary>
        /// Replaces the content of the existing part in place with LoadXML; only when no part is
        /// found is a new one added.
        /// </summary>
        public void SetCustomXMLParts(TemplateElements elements, string value)
        {
            Office.CustomXMLPart customXMLPart = GetXMLPart(elements);
            if (customXMLPart != null)
                customXMLPart.LoadXML(value);
            else
            {
                Office.CustomXMLSchemaCollection schemas = new Office.CustomXMLSchemaCollectionClass();
                customXMLPart = WordApp.ActiveDocument.CustomXMLParts.Add(value, schemas);
            }
        }

        /// <summary>
        /// Puts the tickmark's symbols after the selection, which then holds them alone.
        /// </summary>
        public void AddWordTickmark(Tickmark tickmark)
        {
            // Collapsing to the end first means the inserted symbols never overwrite text the user
            // had selected.
            object direction = Word.WdCollapseDirection.wdCollapseEnd;
            WordApp.Selection.Collapse(ref direction);
            WordApp.Selection.InsertAfter(tickmark.Symbols);
        }

        /// <summary>
        /// Creates the empty template part only when none exists; an existing part is left
        /// unchanged, with no merge.
        /// </summary>
        public void CheckCustomXMLParts(TemplateElements elements)
        {
            if (GetXMLPart(elements) == null)
            {
                string newXML = elements.ToEmptyXMLString();

                Office.CustomXMLSchemaCollection schemas = new Office.CustomXMLSchemaCollectionClass();
                WordApp.ActiveDocument.CustomXMLParts.Add(newXML, schemas);
            }
        }

        /// <summary>
        /// Returns the first part in the given namespace, or null when no document is open, when
        /// the document is not an Open XML document in Word 12 or later, or when any COM call
        /// fails. The document and the intermediate collections are released in finally blocks; the
        /// returned part is left for the caller to release.
        /// </summary>
        protected override Office.CustomXMLPart GetCustomXMLPartByNamespace(string ns)
        {
            try
            {
                Word.Documents documents = null;
                Word.Document document = null;
                try
                {
                    // Checked before ActiveDocument is read, because that property raises a COM
                    // error when no document is open.
                    if (WordApp.Documents.Count == 0)
                        return null;
                    document = WordApp.ActiveDocument;
                    if ((document != null) && IsWord2007UpDocument(ref document))
                    {
                        Office.CustomXMLParts customXMLParts = null;
                        Office.CustomXMLParts selectedParts = null;
                        try
                        {
                            customXMLParts = document.CustomXMLParts;
                            selectedParts = customXMLParts.SelectByNamespace(ns);
                            // Office collections are 1-based, so index 1 is the first match.
                            if (selectedParts.Count > 0)
                                return selectedParts[1];
                        }
                        finally
                        {
                            if (selectedParts != null)
                                Marshal.ReleaseComObject(selectedParts);
                            if (customXMLParts != null)
                                Marshal.ReleaseComObject(customXMLParts);
                        }

                    }
                    return null;
                }
                finally
                {
                    if (document != null)
                        Marshal.ReleaseComObject(document);
                    if (documents != null)
                        Marshal.ReleaseComObject(documents);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The Word counterpart of the Excel tickmark table: the text becomes a comment on the symbols.
        /// </summary>
        public override void AddTickmark(Tickmark tickmark, string text)
        {
            // The symbols go in first; the selection then covers exactly them, so the comment
            // added next is anchored to the tickmark and not to the surrounding text.
            AddWordTickmark(tickmark);
            object comment = text;
            WordApp.ActiveDocument.Comments.Add(WordApp.Selection.Range, ref comment);
        }

        /// <summary>
        /// Table loading has nothing to do in Word, so this override and EnableTableLoading do
        /// nothing.
        /// </summary>
        public override void DisableTableLoading(string ID)
        {
        }

        public override void EnableTableLoading(string ID)
        {
        }
    }
}
