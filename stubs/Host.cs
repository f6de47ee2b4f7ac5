// Stand-in for Office itself, which cannot be had here: the application that loads the registered add-ins,
// opens workbooks or documents, and shows each in a window with the add-ins' ribbon tabs as menus and the
// document's state as text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;

namespace OfficeStandIn
{
    /// <summary>
    /// Closing the window closes its document without any prompt to save, whereas Office asks first
    /// when a document has unsaved changes.
    /// </summary>
    public class Office
    {
        /// <summary>Starts Excel ("excel") or Word ("word") of the given major version and loads the registered add-ins.</summary>
        public Office(string kind, int version)
        {
            HostType = kind == "excel" ? ADXOfficeHostApp.ohaExcel : kind == "word" ? ADXOfficeHostApp.ohaWord : throw new ArgumentException("Not an Office application: " + kind);
            Application = HostType == ADXOfficeHostApp.ohaExcel ? new Excel.Application() : (object)new Word.Application(version);
            foreach (Type type in ADXAddinModule.RegisteredAddins)
            {
                ADXAddinModule addin = (ADXAddinModule)Activator.CreateInstance(type);
                if ((addin.SupportedApps & HostType) == 0)
                    continue;
                addin.Connect(Application, HostType, version);
                Addins.Add(addin);
            }
        }

        public ADXOfficeHostApp HostType { get; }
        public object Application { get; }
        public List<ADXAddinModule> Addins { get; } = new List<ADXAddinModule>();
        /// <summary>Whether each workbook or document opens in a window of its own.</summary>
        public bool ShowWindows { get; set; }

        /// <summary>Opens the workbook or document at the path and returns it.</summary>
        public object Open(string path)
        {
            object document = Application is Excel.Application excel ? (object)excel.Workbooks.Open(path) : ((Word.Application)Application).Documents.Open(path);
            if (ShowWindows)
                new HostWindow(this, document).Show();
            return document;
        }
    }

    /// <summary>Office's window for one workbook or document.</summary>
    public class HostWindow : Form
    {
        private readonly Office office;
        private readonly object document;
        private readonly MenuStrip menus = new MenuStrip();
        private readonly TextBox selection = new TextBox { Dock = DockStyle.Top, Text = "A1" };
        private readonly TextBox state = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
        private readonly ToolStripTextBox openPath = new ToolStripTextBox { Width = 300 };

        public HostWindow(Office office, object document)
        {
            this.office = office;
            this.document = document;
            Text = (document as Excel.Workbook)?.FullName ?? ((Word.Document)document).FullName;
            Width = 800;
            Height = 600;
            Controls.Add(state);
            if (document is Excel.Workbook)
            {
                Controls.Add(selection);
                selection.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Act(() => ((Excel.Workbook)document).ActiveSheet.Range[selection.Text].Select()); };
            }
            Controls.Add(menus);
            MainMenuStrip = menus;
            Activated += (s, e) => Act(() => Activate(document));
            // The add-in's own windows, such as its task pane, change the document too.
            Timer timer = new Timer { Interval = 500, Enabled = true };
            timer.Tick += (s, e) => ShowState();
            FormClosed += (s, e) =>
            {
                timer.Dispose();
                // Closing the window closes its document without any prompt to save, whereas
                // Office asks first when a document has unsaved changes.
                Act(() => Close(document));
                if (!System.Windows.Forms.Application.OpenForms.OfType<HostWindow>().Any())
                    System.Windows.Forms.Application.ExitThread();
            };
            Build();
        }

        private static void Activate(object document)
        {
            if (document is Excel.Workbook wb) wb.Activate(); else ((Word.Document)document).Activate();
        }

        private static void Close(object document)
        {
            if (document is Excel.Workbook wb) wb.Close(); else ((Word.Document)document).Close();
        }

        /// <summary>Runs what the user asked for, then shows every window's new state; a failure is reported on the console.</summary>
        private void Act(Action action)
        {
            try { action(); }
            catch (Exception e) { Console.Error.WriteLine(e); }
            foreach (HostWindow window in System.Windows.Forms.Application.OpenForms.OfType<HostWindow>().ToList())
                window.Build();
        }

        private void ShowState()
        {
            string text = (Text + "\n" + ((document as Excel.Workbook)?.Describe() ?? ((Word.Document)document).Describe())).Replace("\n", Environment.NewLine);
            if (state.Text != text)
                state.Text = text;
        }

        private void Build()
        {
            ShowState();
            menus.Items.Clear();
            ToolStripMenuItem file = new ToolStripMenuItem("File");
            file.DropDownItems.Add(openPath);
            file.DropDownItems.Add("Open the path above", null, (s, e) => Act(() => office.Open(openPath.Text)));
            file.DropDownItems.Add("Close", null, (s, e) => Close());
            menus.Items.Add(file);
            foreach (ADXRibbonTab tab in office.Addins.SelectMany(a => a.RibbonTabs).Where(OnRibbon))
            {
                ToolStripMenuItem tabItem = new ToolStripMenuItem(tab.Caption);
                foreach (ADXRibbonControl group in tab.Controls.Where(OnRibbon))
                {
                    ToolStripMenuItem groupItem = new ToolStripMenuItem(group.Caption);
                    groupItem.DropDownItems.AddRange(group.Controls.Where(OnRibbon).Select(Item).ToArray());
                    tabItem.DropDownItems.Add(groupItem);
                }
                menus.Items.Add(tabItem);
            }
        }

        private bool OnRibbon(ADXRibbonControl control)
        {
            return control.Visible && (control.Ribbons & (office.HostType == ADXOfficeHostApp.ohaExcel ? ADXRibbons.msrExcelWorkbook : ADXRibbons.msrWordDocument)) != 0;
        }

        private ToolStripItem Item(ADXRibbonControl control)
        {
            if (control is ADXRibbonSeparator)
                return new ToolStripSeparator();
            ToolStripMenuItem item = new ToolStripMenuItem(control.Caption) { Enabled = control.Enabled };
            if (control is ADXRibbonButton button)
            {
                item.Click += (s, e) => Act(button.PerformClick);
                if (button.ImageList != null && button.Image >= 0)
                    item.Image = button.ImageList.Images[button.Image];
            }
            else if (control is ADXRibbonDialogBoxLauncher launcher)
                item.Click += (s, e) => Act(launcher.PerformClick);
            else if (control is ADXRibbonMenu menu)
            {
                item.DropDownItems.Add("");
                item.DropDownOpening += (s, e) =>
                {
                    item.DropDownItems.Clear();
                    List<ADXRibbonControl> controls = null;
                    // The dynamic menu's content is fetched afresh each time it opens, whereas
                    // Office keeps the content it got until the add-in invalidates the control,
                    // unless the menu asks to be refreshed on each drop.
                    try { controls = menu.Open(); }
                    catch (Exception ex) { Console.Error.WriteLine(ex); }
                    item.DropDownItems.AddRange((controls ?? new List<ADXRibbonControl>()).Where(OnRibbon).Select(Item).ToArray());
                };
            }
            return item;
        }
    }
}
