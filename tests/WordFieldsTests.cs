/*
 * These tests drive the Word add-in through ribbon clicks and dialog answers against example
 * documents, then inspect what was inserted: content controls, form fields, document properties,
 * shapes, field codes and custom XML parts. Each test first calls Start, which opens a document
 * and loads the template definitions from templates.xml. Answer registers a handler for a dialog
 * before the Click that opens it. The last test calls the host's custom XML part methods directly.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using TorvoNix.AuditDesktop.TemplateElements;
using Xunit;

namespace TorvoNix.AuditDesktop.OfficeAddins.Tests
{
    /// <summary>Jobs 6, 7, 9 and 10: fields in Word XML and classic documents, design mode, the data part.</summary>
    public class WordFieldsTests : AddinHost
    {
        /// <summary>
        /// Opens the named example document through the base Start, loads templates.xml into the
        /// add-in and returns Word's active document.
        /// </summary>
        private Document Start(string document)
        {
            Start("word", 16, document);
            Addin.LoadTemplatesXML(Example("templates.xml"));
            return WordApp.ActiveDocument;
        }

        [Fact]
        public void EveryItemTypeGivesItsMappedContentControl()
        {
            Document doc = Start("Report.docx");
            var expected = new Dictionary<string, WdContentControlType>
            {
                ["Organisation.Name"] = WdContentControlType.wdContentControlText,
                ["Organisation.Logo"] = WdContentControlType.wdContentControlPicture,
                ["Customer.Address"] = WdContentControlType.wdContentControlText,
                ["Audit.PeriodEnd"] = WdContentControlType.wdContentControlDate,
                ["Audit.Materiality"] = WdContentControlType.wdContentControlText,
                ["Audit.Threshold"] = WdContentControlType.wdContentControlText,
                ["Document.LeadSchedule"] = WdContentControlType.wdContentControlText,
                ["Document.Attachment"] = WdContentControlType.wdContentControlRichText,
                ["Risks.Count"] = WdContentControlType.wdContentControlText,
                ["Risks.Reviewed"] = WdContentControlType.wdContentControlDate,
            };
            // Clicks only the buttons whose Id ends with an underscore plus the key with dots
            // turned into underscores, so "Audit.PeriodEnd" matches an Id ending in
            // "_Audit_PeriodEnd"; any other buttons in these menus are not clicked.
            foreach (var menu in Ribbon<AddinExpress.MSO.ADXRibbonMenu>("Fields").Open())
                foreach (AddinExpress.MSO.ADXRibbonButton item in menu.Controls)
                    if (expected.Keys.Any(k => item.Id.EndsWith("_" + k.Replace('.', '_'))))
                        item.PerformClick();

            // The count check, together with the dictionary lookup below, which throws on an
            // unexpected tag, ties the inserted controls to the expected keys.
            Assert.Equal(expected.Count, doc.ContentControls.Count);
            foreach (ContentControl control in doc.ContentControls)
            {
                Assert.Equal(expected[control.Tag], control.Type);
                Assert.Equal(control.Tag, control.PlaceholderText);
                // Only "Organisation.Name" has locked contents; no control locks its own deletion.
                Assert.Equal(control.Tag == "Organisation.Name", control.LockContents);
                Assert.False(control.LockContentControl);
                // Every control except the rich text attachment is bound to the XML data part.
                Assert.Equal(control.Tag != "Document.Attachment", control.XMLMapping.IsMapped);
            }
            // ToDictionary throws on a repeated tag, so this also asserts that the tags are
            // unique.
            var controls = doc.ContentControls.Cast<ContentControl>().ToDictionary(c => c.Tag);
            // The title joins the group name and the item caption, which keeps its space, while
            // the tag does not.
            Assert.Equal("Audit.Period end", controls["Audit.PeriodEnd"].Title);
            Assert.True(controls["Customer.Address"].MultiLine);
            Assert.False(controls["Customer.Address"].LockContents);
            // Ten insertions still share one data part in the default namespace.
            Assert.Single(doc.CustomXMLParts.SelectByNamespace(TemplateElements.TemplateElements.DefaultNS.NamespaceName));
        }

        [Fact]
        public void BooleanGivesACheckBoxFormField()
        {
            Document doc = Start("Report.docx");
            // In a .docx a Boolean item becomes a legacy check box form field named with an
            // underscore, not a content control.
            Click("Customer", "Listed company");
            Assert.Equal("Customer_Listed", doc.FormFields.Cast<FormField>().Single().Name);
            Assert.Equal(0, doc.ContentControls.Count);
        }

        [Fact]
        public void AReportIsTaggedWithTheChosenResultAndCancelInsertsNothing()
        {
            Document doc = Start("Report.docx");
            bool parametersShown = false;
            // The handler records whether the parameters box was visible before filling the form,
            // then picks the result type, names the report and presses Insert.
            Answer(f =>
            {
                TemplateResultTypeForm form = (TemplateResultTypeForm)f;
                parametersShown = form.edParameters.Visible;
                Find<ComboBox>(form).SelectedItem = "RTFBR";
                Find<TextBox>(form, t => t.Name == "edReportName").Text = "Q1";
                form.edParameters.Text = " 2024 ";
                Find<Button>(form, b => b.Name == "btInsert").PerformClick();
            });
            Click("Reports", "Trial balance");
            Assert.True(parametersShown);
            ContentControl report = doc.ContentControls[1];
            // The tag is built from the report, the trimmed parameters in parentheses, the result
            // type and the quoted report name.
            Assert.Equal("TrialBalance(2024).RTFBR('Q1')", report.Tag);
            Assert.Equal(WdContentControlType.wdContentControlRichText, report.Type);
            Assert.Equal("Reports.Trial balance", report.Title);

            // Pressing Cancel on the second insertion leaves the count at the one control from the
            // first.
            Answer(f => Find<Button>(f, b => b.Name == "btCancel").PerformClick());
            Click("Reports", "Trial balance");
            Assert.Equal(1, doc.ContentControls.Count);
        }

        [Fact]
        public void AClassicDocumentGetsPropertiesFieldsAndTextBoxes()
        {
            // A classic .doc has no content controls, so each item is stored as a custom document
            // property in click order.
            Document doc = Start("Report.doc");
            Click("Audit", "Materiality");
            Click("Customer", "Address");
            var properties = ((DocumentProperties)doc.CustomDocumentProperties).Cast<DocumentProperty>().ToList();
            Assert.Equal(new[] { "Audit.Materiality", "Customer.Address" }, properties.Select(p => p.Name));
            // The numeric Materiality property is typed as float and is shown through a
            // DOCPROPERTY field, while Address becomes a text box shape named after the item.
            Assert.Equal(MsoDocProperties.msoPropertyTypeFloat, properties[0].Type);
            Assert.Equal(" DOCPROPERTY Audit.Materiality ", doc.Fields.Cast<Field>().Single().Code);
            Shape box = doc.Shapes.Single();
            Assert.Equal("Customer.Address", box.Name);
            Assert.Equal(468, box.Width);
            Assert.Equal(0, doc.ContentControls.Count);
        }

        [Theory]
        [InlineData("Report.docx")]
        [InlineData("Report.doc")]
        public void DesignModeTogglesFormsDesignOrFieldCodes(string document)
        {
            Document doc = Start(document);
            Click("Risks", "Number of risks");
            Ribbon<AddinExpress.MSO.ADXRibbonButton>("Design Mode").PerformClick();
            // In a .docx the toggle switches forms design mode; in a .doc it shows the field codes
            // instead.
            Assert.Equal(document.EndsWith(".docx"), doc.FormsDesign);
            Assert.Equal(document.EndsWith(".doc"), doc.Fields.Cast<Field>().Any(f => f.ShowCodes));
        }

        [Fact]
        public void TheDataPartKeepsTheValuesOfItemsStillInTheTemplates()
        {
            Document doc = Start("Report.docx");
            HostAppWord host = (HostAppWord)Addin.HostApp;
            // The same templates.xml is deserialized separately to get the element tree that the
            // host's XML part methods take.
            var elements = (TemplateElements.TemplateElements)new XmlSerializer(typeof(TemplateElements.TemplateElements)).Deserialize(new StringReader(Example("templates.xml")));
            XNamespace ns = TemplateElements.TemplateElements.DefaultNS;

            // Before any check, the data part matches the empty XML form of the templates.
            Assert.Equal(elements.ToEmptyXMLString(), host.GetCustomXMLParts(elements));
            host.CheckCustomXMLParts(elements);
            XElement data = XElement.Parse(host.GetCustomXMLParts(elements));
            data.Element(ns + "Customer").Element(ns + "Name").Value = "ACME";
            data.Element(ns + "Customer").Add(new XElement(ns + "Obsolete", "gone"));
            // Writes back data with a customer name set and an element that no template defines.
            host.SetCustomXMLParts(elements, data.ToString());

            // Rebuilding the part keeps the values of elements still in the templates, drops
            // "Obsolete" and leaves exactly one part in the namespace.
            host.CreateCustomXMLPart(elements);
            data = XElement.Parse(host.GetCustomXMLParts(elements));
            Assert.Equal("ACME", data.Element(ns + "Customer").Element(ns + "Name").Value);
            Assert.Null(data.Element(ns + "Customer").Element(ns + "Obsolete"));
            Assert.Single(doc.CustomXMLParts.SelectByNamespace(ns.NamespaceName));

            // Reset discards the stored values and returns the part to its empty form.
            host.ResetCustomXMLPart(elements);
            Assert.Equal(elements.ToEmptyXMLString(), host.GetCustomXMLParts(elements));
        }
    }
}
