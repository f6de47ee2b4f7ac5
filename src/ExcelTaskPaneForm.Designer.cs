namespace TorvoNix.AuditDesktop.OfficeAddins
{
    partial class ExcelTaskPaneForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            TorvoNix.AuditDesktop.TemplateElements.TemplateElements templateElements1 = new TorvoNix.AuditDesktop.TemplateElements.TemplateElements();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExcelTaskPaneForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabTemplates = new System.Windows.Forms.TabPage();
            this.templateElementsList = new TorvoNix.AuditDesktop.TemplateElements.TemplateElementsList();
            this.tabControl1.SuspendLayout();
            this.tabTemplates.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabTemplates);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(284, 536);
            this.tabControl1.TabIndex = 1;
            // 
            // tabTemplates
            // 
            this.tabTemplates.Controls.Add(this.templateElementsList);
            this.tabTemplates.Location = new System.Drawing.Point(4, 22);
            this.tabTemplates.Name = "tabTemplates";
            this.tabTemplates.Padding = new System.Windows.Forms.Padding(3);
            this.tabTemplates.Size = new System.Drawing.Size(276, 510);
            this.tabTemplates.TabIndex = 0;
            this.tabTemplates.Text = "Templates";
            this.tabTemplates.UseVisualStyleBackColor = true;
            // 
            // templateElementsList
            // 
            this.templateElementsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.templateElementsList.Location = new System.Drawing.Point(3, 3);
            this.templateElementsList.Name = "templateElementsList";
            this.templateElementsList.Size = new System.Drawing.Size(270, 504);
            this.templateElementsList.TabIndex = 1;
            this.templateElementsList.TemplateElements = templateElements1;
            // 
            // ExcelTaskPaneForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 536);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ExcelTaskPaneForm";
            this.Text = "Excel ";
            this.TopMost = true;
            this.tabControl1.ResumeLayout(false);
            this.tabTemplates.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabTemplates;
        private TorvoNix.AuditDesktop.TemplateElements.TemplateElementsList templateElementsList;
    }
}
