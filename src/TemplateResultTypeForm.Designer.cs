namespace TorvoNix.AuditDesktop.OfficeAddins
{
    partial class TemplateResultTypeForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btInsert;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.ComboBox cbResultType;
        private System.Windows.Forms.TextBox edReportName;
        private System.Windows.Forms.Label lResultType;
        private System.Windows.Forms.Label lReportName;
        private System.Windows.Forms.BindingSource templateResultTypeItemsBindingSource;
        public System.Windows.Forms.TextBox edParameters;
        public System.Windows.Forms.Label lParameters;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateResultTypeForm));
            this.btInsert = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.cbResultType = new System.Windows.Forms.ComboBox();
            this.edReportName = new System.Windows.Forms.TextBox();
            this.lResultType = new System.Windows.Forms.Label();
            this.lReportName = new System.Windows.Forms.Label();
            this.edParameters = new System.Windows.Forms.TextBox();
            this.lParameters = new System.Windows.Forms.Label();
            this.templateResultTypeItemsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.templateResultTypeItemsBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // btInsert
            // 
            resources.ApplyResources(this.btInsert, "btInsert");
            this.btInsert.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btInsert.Name = "btInsert";
            this.btInsert.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // cbResultType
            // 
            this.cbResultType.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.templateResultTypeItemsBindingSource, "Label", true));
            this.cbResultType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbResultType.Items.AddRange(new object[] {
            resources.GetString("cbResultType.Items"),
            resources.GetString("cbResultType.Items1"),
            resources.GetString("cbResultType.Items2")});
            resources.ApplyResources(this.cbResultType, "cbResultType");
            this.cbResultType.Name = "cbResultType";
            // 
            // edReportName
            // 
            resources.ApplyResources(this.edReportName, "edReportName");
            this.edReportName.Name = "edReportName";
            // 
            // lResultType
            // 
            resources.ApplyResources(this.lResultType, "lResultType");
            this.lResultType.Name = "lResultType";
            // 
            // lReportName
            // 
            resources.ApplyResources(this.lReportName, "lReportName");
            this.lReportName.Name = "lReportName";
            // 
            // edParameters
            // 
            resources.ApplyResources(this.edParameters, "edParameters");
            this.edParameters.Name = "edParameters";
            // 
            // lParameters
            // 
            resources.ApplyResources(this.lParameters, "lParameters");
            this.lParameters.Name = "lParameters";
            // 
            // templateResultTypeItemsBindingSource
            // 
            this.templateResultTypeItemsBindingSource.DataSource = typeof(TemplateResultTypeItems);
            // 
            // TemplateResultTypeForm
            // 
            this.AcceptButton = this.btInsert;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.Controls.Add(this.edParameters);
            this.Controls.Add(this.edReportName);
            this.Controls.Add(this.cbResultType);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btInsert);
            this.Controls.Add(this.lReportName);
            this.Controls.Add(this.lResultType);
            this.Controls.Add(this.lParameters);
            this.Name = "TemplateResultTypeForm";
            ((System.ComponentModel.ISupportInitialize)(this.templateResultTypeItemsBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
