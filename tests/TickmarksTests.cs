/*
 * Works the tickmark list: where the Insert menu's entries come from, what an insert writes in
 * Excel and Word, and the Edit, Import and Export buttons. Three sources compete for the list: one
 * passed to LoadTickmarksXML, one in a document's custom XML part, and the local file at
 * LocalFile(".Tickmarks.xml"). The tests show which source wins in each host and when the menu is
 * read again. Xml builds lists from codes and Codes reads the codes back out, so the assertions
 * compare code arrays rather than XML text.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Excel;
using TorvoNix.AuditDesktop.Tickmarks;
using Xunit;

namespace TorvoNix.AuditDesktop.OfficeAddins.Tests
{
    /// <summary>Jobs 12 to 15: the tickmark list, inserting, editing, import and export.</summary>
    public class TickmarksTests : AddinHost
    {
        /// <summary>
        /// Xml and Codes share one serializer, so the lists they write and read have the same
        /// shape.
        /// </summary>
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(Tickmarks.Tickmarks));

        /// <summary>A tickmark list whose codes are given; each has the symbols code + "!".</summary>
        private static string Xml(params string[] codes)
        {
            Tickmarks.Tickmarks list = new Tickmarks.Tickmarks();
            // For example, Xml("TB") holds one tickmark with code "TB", symbols "TB!" and
            // description "About TB".
            list.AddRange(codes.Select(c => new Tickmark { Code = c, Symbols = c + "!", Description = "About " + c }));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, list);
            return writer.ToString();
        }

        private static string[] Codes(string xml)
        {
            return ((Tickmarks.Tickmarks)serializer.Deserialize(new StringReader(xml))).Select(t => t.Code).ToArray();
        }

        private string[] InsertMenu()
        {
            // Open builds the menu's entries at that moment, so each call shows the list the
            // add-in currently holds.
            return Ribbon<ADXRibbonMenu>("Insert").Open().Select(c => c.Caption).ToArray();
        }

        private bool ImportEnabled { get { return Ribbon<ADXRibbonButton>("Import").Enabled; } }

        private void Insert(string code, string text)
        {
            // The answer fills the add form's text box and presses OK; it is queued first because
            // the form is modal.
            Answer(f => { ((TickmarksAddForm)f).meText.Text = text; Find<Button>(f, b => b.Text == "OK").PerformClick(); });
            // The menu caption is built as symbols, code and description, for example "TB! - TB:
            // About TB".
            Click("Insert", code + "! - " + code + ": About " + code);
        }

        [Fact]
        public void ExcelTakesTheLoadedListElseTheLocalFileAndRereadsOnActivation()
        {
            Start("excel", 16, "Book1.xlsx");
            // With no list at all the menu is empty and Import stays enabled.
            Assert.Empty(InsertMenu());
            Assert.True(ImportEnabled);

            // Writing the local file changes nothing until another workbook activates; then the
            // menu shows the local list.
            File.WriteAllText(LocalFile(".Tickmarks.xml"), Xml("L"));
            Assert.Empty(InsertMenu());
            Office.Open(Path.Combine(Folder, "Book2.xlsx"));
            Assert.Equal(new[] { "L! - L: About L" }, InsertMenu());
            Assert.True(ImportEnabled);

            // A loaded list replaces the local one in the menu, and Import is expected to be
            // disabled while it is in use.
            Addin.LoadTickmarksXML(Xml("A", "B"));
            Assert.Equal(new[] { "A! - A: About A", "B! - B: About B" }, InsertMenu());
            Assert.False(ImportEnabled);
        }

        [Fact]
        public void WordTakesTheDocumentsPartFirstAndRereadsOnDocumentChange()
        {
            // In Word the document's own part beats a loaded list; Other.doc has no part, so the
            // menu falls back to the loaded list.
            Start("word", 16, Package("Report.docx", Xml("D")));
            Addin.LoadTickmarksXML(Xml("A"));
            Assert.Equal(new[] { "D! - D: About D" }, InsertMenu());
            Office.Open(Path.Combine(Folder, "Other.doc"));
            Assert.Equal(new[] { "A! - A: About A" }, InsertMenu());
        }

        [Fact]
        public void ExcelAddsARowToTheTickmarkTableAndLinksTheCell()
        {
            Start("excel", 16, "Book1.xlsx");
            Addin.LoadTickmarksXML(Xml("TB", "PY"));
            Worksheet sheet = ExcelApp.ActiveWorkbook.ActiveSheet;
            sheet.Range["B2"].Select();
            Insert("TB", "Checked");
            sheet.Range["C5"].Select();
            Insert("PY", "Footed");

            Worksheet tickmarks = ExcelApp.ActiveWorkbook.Worksheets.Cast<Worksheet>().Single(s => s.Name == "Tickmarks");
            // After two inserts the named range covers A2:D4, which is the header row plus one row
            // per tickmark.
            Assert.Equal("=Tickmarks!$A$2:$D$4", ExcelApp.ActiveWorkbook.Names.Item("Document.Tickmarks").RefersTo);
            // A2 is expected hidden, and B2 holds the "Code" header.
            Assert.True(tickmarks.Range["A2"].Hidden);
            Assert.Equal("Code", tickmarks.Range["B2"].Value);
            // Each row holds the code, the symbols and the typed text in columns B to D, in insert
            // order.
            Assert.Equal(new object[] { "TB", "TB!", "Checked" }, tickmarks.Range["B3:D3"].Cast<Range>().Select(c => c.Value));
            Assert.Equal(new object[] { "PY", "PY!", "Footed" }, tickmarks.Range["B4:D4"].Cast<Range>().Select(c => c.Value));
            // The selected cell gets a formula pointing at the symbols cell in column C, plus a
            // hyperlink to that same cell.
            Assert.Equal("=Tickmarks!$C$3", sheet.Range["B2"].Formula);
            Assert.Equal("#Tickmarks!$C$3", sheet.Range["B2"].Hyperlinks.Single().SubAddress);
            Assert.Equal("#Tickmarks!$C$4", sheet.Range["C5"].Hyperlinks.Single().SubAddress);
        }

        [Fact]
        public void ExcelTakesATickmarksSheetWhateverItsCase()
        {
            Start("excel", 16, "Book1.xlsx");
            Addin.LoadTickmarksXML(Xml("TB"));
            ((Worksheet)ExcelApp.ActiveWorkbook.Worksheets.Add()).Name = "tickmarks";
            Worksheet sheet = ExcelApp.ActiveWorkbook.ActiveSheet;
            sheet.Range["B2"].Select();
            Insert("TB", "Checked");
            // A count of two sheets shows that the existing lower-case "tickmarks" sheet was
            // reused instead of a new one being added.
            Assert.Equal(2, ExcelApp.ActiveWorkbook.Worksheets.Cast<Worksheet>().Count());
            Assert.Equal("=tickmarks!$C$3", sheet.Range["B2"].Formula);
        }

        [Fact]
        public void WordPutsTheSymbolsAtTheSelectionWithTheTextAsAComment()
        {
            Start("word", 16, "Report.docx");
            Addin.LoadTickmarksXML(Xml("TB", "PY"));
            Insert("TB", "Agreed");
            Insert("PY", "Footed");
            // Word puts the symbols at the selection, and each comment's scope text is the symbols
            // while its text is what was typed.
            Assert.Equal(new[] { "TB!: Agreed", "PY!: Footed" }, WordApp.ActiveDocument.Comments.Select(c => c.Scope.Text + ": " + c.Text));
        }

        [Fact]
        public void ALocalListIsEditedAndSavedOnOk()
        {
            File.WriteAllText(LocalFile(".Tickmarks.xml"), Xml("L"));
            Start("excel", 16, "Book1.xlsx");
            Answer(f =>
            {
                DataGridView grid = ((TickmarksForm)f).tickmarksDataGridView;
                // The cell is edited through BeginEdit and the editing control, and EndEdit
                // commits the change before OK is pressed.
                grid.CurrentCell = grid.Rows[0].Cells[0];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "E";
                grid.EndEdit();
                ((TickmarksForm)f).btOk.PerformClick();
            });
            Ribbon<ADXRibbonButton>("Edit").PerformClick();
            // OK writes the edited list back to the local file, replacing code L with E.
            Assert.Equal(new[] { "E" }, Codes(File.ReadAllText(LocalFile(".Tickmarks.xml"))));
        }

        [Fact]
        public void ADocumentsListOpensReadOnly()
        {
            Start("excel", 16, "Book1.xlsx");
            Addin.LoadTickmarksXML(Xml("A"));
            bool okEnabled = true, readOnly = false;
            // A loaded list opens with OK disabled and a read-only grid, so the answer closes the
            // form itself.
            Answer(f =>
            {
                okEnabled = ((TickmarksForm)f).btOk.Enabled;
                readOnly = ((TickmarksForm)f).tickmarksDataGridView.ReadOnly;
                f.Close();
            });
            Ribbon<ADXRibbonButton>("Edit").PerformClick();
            Assert.False(okEnabled);
            Assert.True(readOnly);
            // Closing the form without saving must not create a local file.
            Assert.False(File.Exists(LocalFile(".Tickmarks.xml")));
        }

        [Fact]
        public void ImportMakesTheFileTheLocalListAndExportWritesTheList()
        {
            Start("excel", 16, "Book1.xlsx");
            string imported = Path.Combine(Folder, "imported.xml");
            File.WriteAllText(imported, Example("tickmarks.xml"));
            AnswerFile(imported);
            Ribbon<ADXRibbonButton>("Import").PerformClick();
            // Import copies the chosen file into the local list; the example file holds the codes
            // TB, PY and F, which gives three menu entries.
            Assert.Equal(new[] { "TB", "PY", "F" }, Codes(File.ReadAllText(LocalFile(".Tickmarks.xml"))));
            Assert.Equal(3, InsertMenu().Length);

            // Export writes the list currently in use, which is the loaded A and B and not the
            // imported local list.
            Addin.LoadTickmarksXML(Xml("A", "B"));
            string exported = Path.Combine(Folder, "exported.xml");
            AnswerFile(exported);
            Ribbon<ADXRibbonButton>("Export").PerformClick();
            Assert.Equal(new[] { "A", "B" }, Codes(File.ReadAllText(exported)));
        }
    }
}
