using System.Windows.Forms;
using TorvoNix.AuditDesktop.TemplateElements;

namespace TorvoNix.AuditDesktop.OfficeAddins
{
    partial class WordTaskPaneForm
    {
        private System.ComponentModel.IContainer components = null;
        private TabControl tabControl1;
        private TabPage tabTemplates;
        private TemplateElementsList templateElementsList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            TemplateElements.TemplateElements templateElements1 = new TemplateElements.TemplateElements();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WordTaskPaneForm));
            this.tabControl1 = new TabControl();
            this.tabTemplates = new TabPage();
            this.templateElementsList = new TemplateElementsList();
            this.tabControl1.SuspendLayout();
            this.tabTemplates.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabTemplates);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(284, 524);
            this.tabControl1.TabIndex = 0;
            // 
            // tabTemplates
            // 
            this.tabTemplates.Controls.Add(this.templateElementsList);
            this.tabTemplates.Location = new System.Drawing.Point(4, 22);
            this.tabTemplates.Name = "tabTemplates";
            this.tabTemplates.Padding = new Padding(3);
            this.tabTemplates.Size = new System.Drawing.Size(276, 498);
            this.tabTemplates.TabIndex = 0;
            this.tabTemplates.Text = "Templates";
            this.tabTemplates.UseVisualStyleBackColor = true;
            // 
            // templateElementsList
            // 
            this.templateElementsList.Dock = DockStyle.Fill;
            this.templateElementsList.Location = new System.Drawing.Point(3, 3);
            this.templateElementsList.Name = "templateElementsList";
            this.templateElementsList.Size = new System.Drawing.Size(270, 492);
            this.templateElementsList.TabIndex = 1;
            this.templateElementsList.TemplateElements = templateElements1;
            // 
            // WordTaskPaneForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 524);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WordTaskPaneForm";
            this.Text = "AuditDesktop";
            this.TopMost = true;
            this.tabControl1.ResumeLayout(false);
            this.tabTemplates.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
