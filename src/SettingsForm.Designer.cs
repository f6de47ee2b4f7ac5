namespace TorvoNix.AuditDesktop.OfficeAddins
{
    partial class SettingsForm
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label languageLabel;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.languageComboBox = new System.Windows.Forms.ComboBox();
            this.addinSettingsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.protectFieldsCheckBox = new System.Windows.Forms.CheckBox();
            this.languagesListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.btCheckForUpdate = new System.Windows.Forms.Button();
            languageLabel = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.addinSettingsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.languagesListBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // languageLabel
            // 
            resources.ApplyResources(languageLabel, "languageLabel");
            languageLabel.Name = "languageLabel";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btOK);
            this.panel1.Controls.Add(this.btCancel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.Name = "btOK";
            this.btOK.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // languageComboBox
            // 
            this.languageComboBox.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", this.addinSettingsBindingSource, "Language", true));
            this.languageComboBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.addinSettingsBindingSource, "Language", true));
            this.languageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.languageComboBox.FormattingEnabled = true;
            this.languageComboBox.Items.AddRange(new object[] {
            resources.GetString("languageComboBox.Items"),
            resources.GetString("languageComboBox.Items1")});
            resources.ApplyResources(this.languageComboBox, "languageComboBox");
            this.languageComboBox.Name = "languageComboBox";
            // 
            // addinSettingsBindingSource
            // 
            this.addinSettingsBindingSource.DataSource = typeof(AddinSettings);
            // 
            // protectFieldsCheckBox
            // 
            this.protectFieldsCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.addinSettingsBindingSource, "ProtectFields", true));
            resources.ApplyResources(this.protectFieldsCheckBox, "protectFieldsCheckBox");
            this.protectFieldsCheckBox.Name = "protectFieldsCheckBox";
            this.protectFieldsCheckBox.UseVisualStyleBackColor = true;
            // 
            // languagesListBindingSource
            // 
            this.languagesListBindingSource.DataSource = typeof(LanguagesList);
            // 
            // btCheckForUpdate
            // 
            resources.ApplyResources(this.btCheckForUpdate, "btCheckForUpdate");
            this.btCheckForUpdate.Name = "btCheckForUpdate";
            this.btCheckForUpdate.UseVisualStyleBackColor = true;
            this.btCheckForUpdate.Click += new System.EventHandler(this.button1_Click);
            // 
            // SettingsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btCheckForUpdate);
            this.Controls.Add(this.protectFieldsCheckBox);
            this.Controls.Add(this.languageComboBox);
            this.Controls.Add(this.panel1);
            this.Controls.Add(languageLabel);
            this.Name = "SettingsForm";
            this.Load += new System.EventHandler(this.FormSettings_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.addinSettingsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.languagesListBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.ComboBox languageComboBox;
        private System.Windows.Forms.CheckBox protectFieldsCheckBox;
        public System.Windows.Forms.BindingSource addinSettingsBindingSource;
        private System.Windows.Forms.BindingSource languagesListBindingSource;
        private System.Windows.Forms.Button btCheckForUpdate;
    }
}
