/*
 * Loads template XML into the add-in from a call, from a document's custom XML part, and from
 * malformed text, then checks the menus and what a field places in Excel. TemplatesShown reads the
 * Visible flag of the "Templates" group directly, so the group can be found even while it is
 * hidden. Most tests read example/templates.xml through Example, so the captions and counts
 * asserted here follow that file. The last test shows that templates belong to a document and are
 * dropped once it closes.
 */
using System;
using System.Linq;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Excel;
using Xunit;

namespace TorvoNix.AuditDesktop.OfficeAddins.Tests
{
    /// <summary>Jobs 3, 4, 5 and 11: loading templates, their menus, fields in Excel, closing.</summary>
    public class TemplatesTests : AddinHost
    {
        private bool TemplatesShown { get { return Ribbon<ADXRibbonGroup>("Templates").Visible; } }

        [Fact]
        public void TemplatesLoadFromTheCallAndMalformedXmlHidesThem()
        {
            Start("excel", 16, "Book1.xlsx");
            Assert.False(TemplatesShown);
            // The document's full name is passed along with the XML, so the loaded templates are
            // tied to that open workbook.
            Addin.LoadDocumentTemplatesXML(Addin.HostApp.FullName, Example("templates.xml"));
            Assert.True(TemplatesShown);

            // The message answer is queued before the failing call, because the error box is modal
            // while the call is running.
            Func<string> message = AnswerMessage();
            // Truncated XML must both throw and show a message mentioning XML, and the Templates
            // group is expected to be hidden again afterwards.
            Assert.ThrowsAny<Exception>(() => Addin.LoadTemplatesXML("<TemplateElements"));
            Assert.False(TemplatesShown);
            Assert.Contains("XML", message());
        }

        [Fact]
        public void TemplatesLoadFromTheTemplateMenuPartOfADocument()
        {
            // Package writes the templates as customXml/item1.xml inside Report.docx, so the
            // add-in has to find them when the document opens, with no load call.
            Start("word", 16, Package("Report.docx", Example("templates.xml")));
            Assert.True(TemplatesShown);
            // Menu items are sorted by label, so Logo comes before Name.
            Assert.Equal(new[] { "Logo", "Name" }, Ribbon<ADXRibbonMenu>("Organisation").Open().Select(c => c.Caption));
        }

        [Fact]
        public void MenusListTheItemsTheHostOffersSortedByLabel()
        {
            Start("excel", 16, "Book1.xlsx");
            Addin.LoadTemplatesXML(Example("templates.xml"));
            // Each menu lists only the items offered in Excel, sorted by label; Reports is empty
            // here, and the counts follow the example file.
            Assert.Equal(new[] { "Lead schedule", "Prepared by" }, Ribbon<ADXRibbonMenu>("Document").Open().Select(c => c.Caption));
            Assert.Equal(new[] { "Materiality", "Period end", "Threshold" }, Ribbon<ADXRibbonMenu>("Audit").Open().Select(c => c.Caption));
            Assert.Empty(Ribbon<ADXRibbonMenu>("Reports").Open());
            Assert.Single(Ribbon<ADXRibbonMenu>("Statements").Open());
            Assert.Equal(2, Ribbon<ADXRibbonMenu>("Risks").Open().Count);
            Assert.Equal(3, Ribbon<ADXRibbonMenu>("Customer").Open().Count);
            var fields = Ribbon<ADXRibbonMenu>("Fields").Open();
            // The Fields menu lists every collection alphabetically with its items nested beneath,
            // so index 2 is Document.
            Assert.Equal(new[] { "Audit", "Customer", "Document", "Organisation", "Reports", "Risks", "Statements" }, fields.Select(c => c.Caption));
            Assert.Equal(new[] { "Lead schedule", "Prepared by" }, fields[2].Controls.Select(c => c.Caption));
        }

        [Fact]
        public void AFieldNamesTheFirstCellAndIsAFormulaElsewhere()
        {
            Start("excel", 16, "Book1.xlsx");
            Addin.LoadTemplatesXML(Example("templates.xml"));
            Worksheet sheet = ExcelApp.ActiveWorkbook.ActiveSheet;
            sheet.Range["B2"].Select();
            Click("Organisation", "Name");
            Name name = ExcelApp.ActiveWorkbook.Names.Item("Organisation.Name");
            // The first use of a field names the selected cell with an absolute address, adds a
            // "collection: item" comment and locks the cell.
            Assert.Equal("=Sheet1!$B$2", name.RefersTo);
            Assert.Equal("Organisation: Name", sheet.Range["B2"].Comment.Text());
            Assert.True(sheet.Range["B2"].Locked);

            sheet.Range["C3"].Select();
            Click("Organisation", "Name");
            // Once the name exists, another cell gets a formula pointing at the name instead of a
            // second definition.
            Assert.Equal("=Organisation.Name", sheet.Range["C3"].Formula);
            Assert.Equal("Organisation: Name", sheet.Range["C3"].Comment.Text());
            sheet.Range["D4"].Select();
            Click("Customer", "Name");
            // Customer fields leave the cell unlocked, so locking comes from the element and not
            // from the insert.
            Assert.False(sheet.Range["D4"].Locked);

            // Adding the field again on C3, which already refers to it, is expected to fail with a
            // message and leave C3 with an empty formula.
            Func<string> message = AnswerMessage();
            sheet.Range["C3"].Select();
            Click("Organisation", "Name");
            Assert.Equal("The field could not be added.", message());
            Assert.Equal("", sheet.Range["C3"].Formula);
        }

        [Fact]
        public void AnXmlElementAddsItsMapOnceAndShowsTheSourcePane()
        {
            Start("excel", 16, "Book1.xlsx");
            Addin.LoadTemplatesXML(Example("templates.xml"));
            Click("Statements", "Balance sheet");
            // Adding the same element through both menus must still leave a single map, named with
            // a "_Map" suffix.
            Click("Fields", "Statements", "Balance sheet");
            XmlMap map = ExcelApp.ActiveWorkbook.XmlMaps.Cast<XmlMap>().Single();
            Assert.Equal("Audit.Statements.BalanceSheet_Map", map.Name);
            Assert.True(ExcelApp.XMLSourcePaneVisible);
            // The XML Source pane is expected open and showing that same map object.
            Assert.Same(map, ExcelApp.XMLSourcePaneMap);
        }

        [Theory]
        [InlineData("excel", "Book1.xlsx")]
        [InlineData("word", "Report.docx")]
        public void AClosedDocumentForgetsItsTemplates(string kind, string document)
        {
            Start(kind, 16, document);
            Addin.LoadTemplatesXML(Example("templates.xml"));
            Assert.True(Addin.HostApp.HasTemplates());
            if (kind == "excel")
                ExcelApp.ActiveWorkbook.Close();
            else
                WordApp.ActiveDocument.Close();
            // Reopening the same file after closing it must not bring back the templates loaded
            // before the close.
            Office.Open(System.IO.Path.Combine(Folder, document));
            Assert.False(Addin.HostApp.HasTemplates());
        }
    }
}
