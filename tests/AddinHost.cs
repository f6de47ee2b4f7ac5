using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AddinExpress.MSO;
using OfficeStandIn;
using Xunit;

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

        protected AddinHost()
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Folder);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            AddinModule.AddinRegister(typeof(AddinModule));
        }

        public void Dispose()
        {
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

        protected string LocalFile(string suffix)
        {
            return Application.LocalUserAppDataPath + "\\" + typeof(AddinModule).Assembly.GetName().Name + suffix;
        }

        /// <summary>The ribbon control of that type and caption on the add-in's tab.</summary>
        protected T Ribbon<T>(string caption) where T : ADXRibbonControl
        {
            return Addin.RibbonTabs.SelectMany(Descendants).OfType<T>().First(c => c.Caption == caption);
        }

        private static System.Collections.Generic.IEnumerable<ADXRibbonControl> Descendants(ADXRibbonControl control)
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

        protected static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
        {
            return parent.Controls.OfType<T>().FirstOrDefault(match ?? (c => true))
                ?? parent.Controls.Cast<Control>().Select(c => Find(c, match)).FirstOrDefault(c => c != null);
        }

        protected static object Private(object o, string field)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null)
                    return f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, field);
        }
    }
}
