/*
 * A tool window for Excel that lists the active workbook's templates and, when its add button is
 * clicked, inserts the selected template item through HostAppExcel.
 */
using System;
using System.Windows.Forms;
using TorvoNix.AuditDesktop.TemplateElements;

namespace TorvoNix.AuditDesktop.OfficeAddins
{
    public partial class ExcelTaskPaneForm : Form
    {
        private AddinModule currentInstance;
        private HostAppExcel excelApp;
        
        public ExcelTaskPaneForm(AddinModule instance)
        {
            currentInstance = instance;
            InitializeComponent();
            // The cast throws InvalidCastException when HostApp is an object other than a
            // HostAppExcel.
            excelApp = (HostAppExcel) currentInstance.HostApp;
            this.templateElementsList.AddButtonClick += new System.EventHandler(this.AddButtonClick);
            this.templateElementsList.btnDesign.Visible = false;
            templateElementsList.SetXML(excelApp.TemplatesXML);
        }

        public void AddButtonClick(object sender, EventArgs e)
        {
            // Clicks with no item selected do nothing; the collection and elements travel along so
            // the host can build map and range names.
            if (templateElementsList.SelectedItem != null)
            {
                excelApp.AddTemplateField(this.templateElementsList.TemplateElements,
                    this.templateElementsList.SelectedCollection, this.templateElementsList.SelectedItem);
            }
        }
    }
}
