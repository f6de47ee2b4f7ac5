using System;
using System.Windows.Forms;
using TorvoNix.AuditDesktop.TemplateElements;

namespace TorvoNix.AuditDesktop.OfficeAddins
{
    public partial class WordTaskPaneForm : Form
    {
        AddinModule currentInstance;
        HostAppWord wordApp;

        public WordTaskPaneForm(AddinModule instance)
        {
            InitializeComponent();
            currentInstance = instance;
            // The cast throws if the host is not HostAppWord, so this pane can only be created for
            // a Word host.
            wordApp = (HostAppWord)currentInstance.HostApp;
            templateElementsList.AddButtonClick += new System.EventHandler(AddButtonClick);
            templateElementsList.DesignModeButtonClick += new System.EventHandler(DesignModeButtonClick);
            templateElementsList.ResetButtonClick += new System.EventHandler(ResetButtonClick);

            // The reset button starts out visible; ResetButtonVisible can hide it afterwards.
            templateElementsList.btnReset.Visible = true;
            
            templateElementsList.SetXML(wordApp.TemplatesXML);
        }

        /// <summary>
        /// Handles the click event of the button that adds the selected template field
        /// to the document.
        /// </summary>
        public void AddButtonClick(object sender, EventArgs e)
        {
            // With no item selected, the click does nothing.
            if (templateElementsList.SelectedItem != null)
            {
                this.wordApp.AddTemplateField(templateElementsList.TemplateElements, templateElementsList.SelectedCollection, templateElementsList.SelectedItem);
            }
        }

        /// <summary>
        /// Handles the click event of the button that resets the custom XML part 
        /// to the set of available template datafields
        /// </summary>
        public void ResetButtonClick(object sender, EventArgs e)
        {
            // The reset runs only when IsWord2007UpDocument returns true. For any other document
            // the click is silently ignored.
            if (wordApp.IsWord2007UpDocument())
                wordApp.ResetCustomXMLPart(templateElementsList.TemplateElements);
        }

        /// <summary>
        /// Handles the click event of the button that toggles Design Mode in the document
        /// </summary>
        public void DesignModeButtonClick(object sender, EventArgs e)
        {
           this.wordApp.ToggleDesignMode();
        }

        /// <summary>
        /// Reads and writes the visibility of the list's reset button directly.
        /// </summary>
        public bool ResetButtonVisible
        {
            get
            {
                return templateElementsList.btnReset.Visible;
            }
            set
            {
                templateElementsList.btnReset.Visible = value;
            }
        }
    }
}
