using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AddinExpress.MSO;
using OfficeStandIn;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TorvoNix.AuditDesktop.OfficeAddins.Tests
{
    /// <summary>
    /// Registers the add-in and starts it in the stand-in Excel or Word, as Office loads it, with the
    /// per-user files in a folder of the test's own and the interface in English.
    /// </summary>
    public abstract class AddinHost : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "addin-tests-" + Guid.NewGuid().ToString("N"));
        private readonly CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
        protected Office Office;
        private static readonly List<System.Windows.Forms.Timer> answers = new List<System.Windows.Forms.Timer>();

        protected AddinHost()
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Folder);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            AddinModule.AddinRegister(typeof(AddinModule));
        }

        public void Dispose()
        {
            answers.ForEach(timer => timer.Dispose());
            answers.Clear();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            Thread.CurrentThread.CurrentUICulture = culture;
            Directory.Delete(Folder, true);
        }

        /// <summary>Starts Office with the add-in loaded and opens the documents, named in the test's folder.</summary>
        protected AddinModule Start(string kind, int version, params string[] documents)
        {
            Office = new Office(kind, version);
            foreach (string document in documents)
                Office.Open(Path.Combine(Folder, document));
            return (AddinModule)Office.Addins.Single();
        }

        protected AddinModule Addin { get { return (AddinModule)Office.Addins.Single(); } }
        protected Excel.Application ExcelApp { get { return (Excel.Application)Office.Application; } }
        protected Word.Application WordApp { get { return (Word.Application)Office.Application; } }

        /// <summary>The text of a file of the example start, such as templates.xml.</summary>
        protected static string Example(string file)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(folder, "example", file)))
                folder = Path.GetDirectoryName(folder);
            return File.ReadAllText(Path.Combine(folder, "example", file));
        }

        /// <summary>Writes an Office Open XML package in the test's folder holding the custom XML parts.</summary>
        protected string Package(string name, params string[] parts)
        {
            string path = Path.Combine(Folder, name);
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
                for (int i = 0; i < parts.Length; i++)
                    using (StreamWriter writer = new StreamWriter(zip.CreateEntry("customXml/item" + (i + 1) + ".xml").Open()))
                        writer.Write(parts[i]);
            return name;
        }

        protected string LocalFile(string suffix)
        {
            return Application.LocalUserAppDataPath + "\\" + typeof(AddinModule).Assembly.GetName().Name + suffix;
        }

        /// <summary>The ribbon control of that type and caption on the add-in's tab.</summary>
        protected T Ribbon<T>(string caption) where T : ADXRibbonControl
        {
            return Addin.RibbonTabs.SelectMany(Descendants).OfType<T>().First(c => c.Caption == caption);
        }

        private static IEnumerable<ADXRibbonControl> Descendants(ADXRibbonControl control)
        {
            return new[] { control }.Concat(control.Controls.SelectMany(Descendants));
        }

        /// <summary>Opens the menu as the user does and clicks the item with that caption.</summary>
        protected void Click(string menu, params string[] path)
        {
            ADXRibbonControl control = Ribbon<ADXRibbonMenu>(menu);
            foreach (string caption in path)
                control = (control is ADXRibbonMenu m ? m.Open() : control.Controls).First(c => c.Caption == caption);
            ((ADXRibbonButton)control).PerformClick();
        }

        /// <summary>Answers the next modal dialog the way a user would, with the given action.</summary>
        protected static void Answer(Action<Form> answer)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            answers.Add(timer);
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (form == null)
                    return;
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        /// <summary>Answers the next message box with OK and gives its message.</summary>
        protected static Func<string> AnswerMessage()
        {
            string message = null;
            Answer(f => { message = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f); f.Close(); });
            return () => message;
        }

        /// <summary>Answers the next Open or Save dialog by typing the path and clicking its button.</summary>
        protected static void AnswerFile(string path)
        {
            Answer(f =>
            {
                Label label = Find<Label>(f, l => l.Text == "File name:");
                Find<ComboBox>(f, c => c.Top == label.Top).Text = path;
                Find<Button>(f, b => b.Text == "Open" || b.Text == "Save").PerformClick();
            });
        }

        protected static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
        {
            return parent.Controls.OfType<T>().FirstOrDefault(match ?? (c => true))
                ?? parent.Controls.Cast<Control>().Select(c => Find(c, match)).FirstOrDefault(c => c != null);
        }
    }
}
