/*
 * A settings dialog that binds the caller's AddinSettings to the language combo box and the
 * protect-fields check box, plus a button that checks for updates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace TorvoNix.AuditDesktop.OfficeAddins
{
    public partial class SettingsForm : Form
    {
        private AddinSettings settings;
        private AddinModule addin;
        private LanguagesList languages = new LanguagesList();

        public SettingsForm(AddinSettings aSettings, AddinModule aAddin)
        {
            settings = aSettings;
            addin = aAddin;
            InitializeComponent();
        }

        private void FormSettings_Load(object sender, EventArgs e)
        {
            // Bindings are attached on Load, after InitializeComponent, so edits are written into
            // the same AddinSettings object the caller passed.
            addinSettingsBindingSource.DataSource = settings;
            languagesListBindingSource.DataSource = languages;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Update checks run only when the add-in is network deployed; otherwise the click does
            // nothing.
            if (addin.IsNetworkDeployed())
            {
                addin.CheckForUpdates();
            }
        }
    }

    public class TLanguageItem
    {
        public String Culture { get; set; }
        public String Name { get; set; }
    }

    /// <summary>
    /// A fixed list of two cultures; ClassInterfaceType.None exposes no class interface to COM.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class LanguagesList : List<TLanguageItem>
    {
        public LanguagesList()
        {
            this.Add(new TLanguageItem { Culture = "en-US", Name = "English" });
            this.Add(new TLanguageItem { Culture = "bg-BG", Name = "Bulgarian" });
        }
    }
}
