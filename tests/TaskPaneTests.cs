/*
 * Opens the add-in's task pane with the "Task Pane" ribbon button in Excel and in Word and works
 * the TemplateElementsList inside it. Toggle clicks the button and then looks the pane up among
 * open forms, so a null result means the click closed the pane or never opened one. Select picks a
 * two-level node, and that node is what the list's Add button inserts. Both tests hook the host's
 * window-switch event to see whether the pane is visible while the switch is under way.
 */
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using AddinExpress.MSO;
using TorvoNix.AuditDesktop.TemplateElements;
using Xunit;

namespace TorvoNix.AuditDesktop.OfficeAddins.Tests
{
    /// <summary>Job 8: the task pane in Excel and Word.</summary>
    public class TaskPaneTests : AddinHost
    {
        /// <summary>
        /// SingleOrDefault throws if two panes of this type are open, so it also checks that at
        /// most one exists.
        /// </summary>
        private T Toggle<T>() where T : Form
        {
            Ribbon<ADXRibbonButton>("Task Pane").PerformClick();
            return Application.OpenForms.OfType<T>().SingleOrDefault();
        }

        private static void Select(TemplateElementsList list, string collection, string item)
        {
            TreeView tree = Find<TreeView>(list);
            // Collections are the top-level nodes and their items are the children; Single throws
            // when a caption is missing or appears twice.
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == collection).Nodes.Cast<TreeNode>().Single(n => n.Text == item);
        }

        [Fact]
        public void ExcelPaneOpensWithTemplatesAddsTheSelectedItemAndHidesWithItsWindow()
        {
            Start("excel", 16, "Book1.xlsx");
            // Without templates the button opens no pane.
            Assert.Null(Toggle<ExcelTaskPaneForm>());
            Addin.LoadTemplatesXML(Example("templates.xml"));
            ExcelTaskPaneForm pane = Toggle<ExcelTaskPaneForm>();
            Assert.True(pane.Visible);
            TemplateElementsList list = Find<TemplateElementsList>(pane);
            Assert.False(list.btnDesign.Visible);

            // Add with no item selected must not create a workbook name.
            list.btnAdd.PerformClick();
            Assert.Equal(0, ExcelApp.ActiveWorkbook.Names.Count);
            Select(list, "Organisation", "Name");
            list.btnAdd.PerformClick();
            // The Organisation/Name item becomes a workbook name joined with a dot,
            // "Organisation.Name".
            Assert.Equal("Organisation.Name", ExcelApp.ActiveWorkbook.Names.Item(1).Name);

            // The flag starts true, so the assertion fails if the event never fires or fires while
            // the pane is showing.
            bool visibleWhileSwitching = true;
            ExcelApp.WorkbookActivate += wb => visibleWhileSwitching = pane.Visible;
            Office.Open(System.IO.Path.Combine(Folder, "Book2.xlsx"));
            Assert.False(visibleWhileSwitching);
            Assert.True(pane.Visible);

            // A second toggle closes the pane and disposes its form rather than only hiding it.
            Assert.Null(Toggle<ExcelTaskPaneForm>());
            Assert.True(pane.IsDisposed);
        }

        [Fact]
        public void WordPaneAddsTogglesDesignModeAndResetsTheDataPart()
        {
            Start("word", 16, "Report.docx");
            Addin.LoadTemplatesXML(Example("templates.xml"));
            WordTaskPaneForm pane = Toggle<WordTaskPaneForm>();
            TemplateElementsList list = Find<TemplateElementsList>(pane);
            Assert.True(list.btnReset.Visible);
            Select(list, "Customer", "Name");
            list.btnAdd.PerformClick();
            var doc = WordApp.ActiveDocument;
            // In Word the item becomes a content control tagged with the same dotted name.
            Assert.Equal("Customer.Name", doc.ContentControls[1].Tag);

            list.btnDesign.PerformClick();
            Assert.True(doc.FormsDesign);

            // The data part is found by the template elements' default namespace; the index is 1
            // because these collections count from one.
            var part = doc.CustomXMLParts.SelectByNamespace(TemplateElements.TemplateElements.DefaultNS.NamespaceName)[1];
            part.LoadXML(part.XML.Replace("<Name />", "<Name>ACME</Name>"));
            Assert.Contains("ACME", part.XML);
            // After Reset the part is looked up again instead of reusing the earlier reference,
            // and every element in it is expected to be empty.
            list.btnReset.PerformClick();
            part = doc.CustomXMLParts.SelectByNamespace(TemplateElements.TemplateElements.DefaultNS.NamespaceName)[1];
            Assert.True(XElement.Parse(part.XML).Descendants().All(e => e.Value == ""));

            bool visibleWhileSwitching = true;
            WordApp.DocumentChange += () => visibleWhileSwitching = pane.Visible;
            Office.Open(System.IO.Path.Combine(Folder, "Other.docx"));
            Assert.False(visibleWhileSwitching);
            Assert.True(pane.Visible);
        }
    }
}
