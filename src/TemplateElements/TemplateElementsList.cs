using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace TorvoNix.AuditDesktop.TemplateElements
{
    /// <summary>
    /// The task panes' list: a tree of the template collections and their items, with buttons to add the
    /// selected item, toggle design mode and reset the document's data (hidden until a pane shows it).
    /// </summary>
    public class TemplateElementsList : UserControl
    {
        private readonly TreeView tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        private TemplateElements templateElements = new TemplateElements();

        public Button btnAdd = new Button { Text = "Add", AutoSize = true };
        public Button btnDesign = new Button { Text = "Design mode", AutoSize = true };
        public Button btnReset = new Button { Text = "Reset", AutoSize = true, Visible = false };

        public event EventHandler AddButtonClick;
        public event EventHandler DesignModeButtonClick;
        public event EventHandler ResetButtonClick;

        public TemplateElementsList()
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { btnAdd, btnDesign, btnReset });
            Controls.Add(tree);
            Controls.Add(buttons);
            btnAdd.Click += (s, e) => AddButtonClick?.Invoke(this, e);
            btnDesign.Click += (s, e) => DesignModeButtonClick?.Invoke(this, e);
            btnReset.Click += (s, e) => ResetButtonClick?.Invoke(this, e);
        }

        public TemplateElements TemplateElements
        {
            get { return templateElements; }
            set
            {
                templateElements = value;
                tree.Nodes.Clear();
                foreach (TemplateCollection collection in value.TemplateCollections.OrderBy(c => c.Label))
                {
                    TreeNode node = tree.Nodes.Add(collection.Label);
                    node.Tag = collection;
                    foreach (TemplateItem item in collection.TemplateItems.OrderBy(i => i.Label))
                        node.Nodes.Add(item.Label).Tag = item;
                }
                tree.ExpandAll();
            }
        }

        /// <summary>Loads the list from templates XML, read the way the add-in reads it.</summary>
        public void SetXML(string xml)
        {
            TemplateElements = (TemplateElements)new XmlSerializer(typeof(TemplateElements)).Deserialize(new StringReader(xml));
        }

        public TemplateCollection SelectedCollection
        {
            get { return (tree.SelectedNode?.Parent ?? tree.SelectedNode)?.Tag as TemplateCollection; }
        }

        /// <summary>Null unless an item, not a collection, is selected.</summary>
        public TemplateItem SelectedItem
        {
            get { return tree.SelectedNode?.Tag as TemplateItem; }
        }
    }
}
