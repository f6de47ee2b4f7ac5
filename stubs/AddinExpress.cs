// Stand-in for Add-in Express (AddinExpress.MSO), the commercial framework that loads an add-in into Office
// and draws its ribbon, which cannot be had here: the module, ribbon controls and application event
// components the add-in uses, with what a host needs to register, connect and drive them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;

namespace AddinExpress.MSO
{
    [Flags]
    public enum ADXOfficeHostApp { ohaExcel = 1, ohaWord = 2 }

    [Flags]
    public enum ADXRibbons { msrExcelWorkbook = 1, msrWordDocument = 2 }

    public enum ADXRibbonXControlSize { Regular, Large }

    public interface IRibbonControl
    {
        string Id { get; }
    }

    public interface IRibbonUI { }

    public delegate void ADXEvents_EventHandler(object sender, EventArgs e);
    public delegate void ADXRibbonBeforeCreate_EventHandler(object sender, string ribbonId);
    public delegate void ADXRibbonLoaded_EventHandler(object sender, IRibbonUI ribbon);
    public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);
    public delegate void ADXRibbonCreateMenu_EventHandler(object sender, ADXRibbonCreateMenuEventArgs e);
    public delegate void ADXHostActiveObject_EventHandler(object sender, object hostObj);
    public delegate void ADXHostBeforeAction_EventHandler(object sender, ADXHostBeforeActionEventArgs e);
    public delegate void ADXHostWindow_EventHandler(object sender, object hostObj, object window);

    public class ADXHostBeforeActionEventArgs : EventArgs
    {
        public ADXHostBeforeActionEventArgs(object hostObject) { HostObject = hostObject; }

        public object HostObject { get; }
    }

    public class ADXRibbonCreateMenuEventArgs : EventArgs
    {
        private readonly ADXRibbonMenu menu;

        internal ADXRibbonCreateMenuEventArgs(ADXRibbonMenu menu) { this.menu = menu; }

        public void Clear() { menu.Controls.Clear(); }

        public void AddControl(ADXRibbonControl control) { menu.Controls.Add(control); }
    }

    /// <summary>What every ribbon control has; Controls holds a tab's groups, a group's or a menu's controls.</summary>
    public class ADXRibbonControl : Component, IRibbonControl
    {
        public ADXRibbonControl() { }

        public ADXRibbonControl(IContainer container) { container.Add(this); }

        public string Id { get; set; }
        public string Caption { get; set; }
        public ADXRibbons Ribbons { get; set; } = ADXRibbons.msrExcelWorkbook | ADXRibbons.msrWordDocument;
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public int Tag { get; set; }
        public Color ImageTransparentColor { get; set; }
        public List<ADXRibbonControl> Controls { get; } = new List<ADXRibbonControl>();
    }

    public class ADXRibbonTab : ADXRibbonControl
    {
        public ADXRibbonTab(IContainer container) : base(container) { }
    }

    public class ADXRibbonGroup : ADXRibbonControl
    {
        public ADXRibbonGroup(IContainer container) : base(container) { }
    }

    public class ADXRibbonSeparator : ADXRibbonControl
    {
        public ADXRibbonSeparator(IContainer container) : base(container) { }
    }

    public class ADXRibbonButton : ADXRibbonControl
    {
        public ADXRibbonButton() { }

        public ADXRibbonButton(IContainer container) : base(container) { }

        public ImageList ImageList { get; set; }
        public int Image { get; set; } = -1;

        public event ADXRibbonOnAction_EventHandler OnClick;

        /// <summary>What Office does when the user clicks the button.</summary>
        public void PerformClick() { OnClick?.Invoke(this, this, false); }
    }

    public class ADXRibbonDialogBoxLauncher : ADXRibbonControl
    {
        public ADXRibbonDialogBoxLauncher(IContainer container) : base(container) { }

        public event ADXRibbonOnAction_EventHandler OnAction;

        /// <summary>What Office does when the user clicks the group's dialog launcher.</summary>
        public void PerformClick() { OnAction?.Invoke(this, this, false); }
    }

    public class ADXRibbonMenu : ADXRibbonControl
    {
        public ADXRibbonMenu() { }

        public ADXRibbonMenu(IContainer container) : base(container) { }

        public bool Dynamic { get; set; }
        public string ImageMso { get; set; }
        public ADXRibbonXControlSize Size { get; set; }

        public event ADXRibbonCreateMenu_EventHandler OnCreate;

        /// <summary>What Office does when the user opens the menu: a dynamic menu is asked for its controls each time.</summary>
        public List<ADXRibbonControl> Open()
        {
            if (Dynamic)
                OnCreate?.Invoke(this, new ADXRibbonCreateMenuEventArgs(this));
            return Controls;
        }
    }

    /// <summary>Relays the events of the Excel application the module is connected to.</summary>
    public class ADXExcelAppEvents : Component
    {
        public ADXExcelAppEvents(IContainer container) { container.Add(this); }

        public event ADXHostActiveObject_EventHandler NewWorkbook, WorkbookOpen, WorkbookActivate;
        public event ADXHostBeforeAction_EventHandler WorkbookBeforeClose;
        public event ADXHostWindow_EventHandler WindowActivate, WindowDeactivate;

        internal void Connect(Excel.Application app)
        {
            app.NewWorkbook += wb => NewWorkbook?.Invoke(this, wb);
            app.WorkbookOpen += wb => WorkbookOpen?.Invoke(this, wb);
            app.WorkbookActivate += wb => WorkbookActivate?.Invoke(this, wb);
            app.WorkbookBeforeClose += wb => WorkbookBeforeClose?.Invoke(this, new ADXHostBeforeActionEventArgs(wb));
            app.WindowActivate += (wb, window) => WindowActivate?.Invoke(this, wb, window);
            app.WindowDeactivate += (wb, window) => WindowDeactivate?.Invoke(this, wb, window);
        }
    }

    /// <summary>Relays the events of the Word application the module is connected to.</summary>
    public class ADXWordAppEvents : Component
    {
        public ADXWordAppEvents(IContainer container) { container.Add(this); }

        public event EventHandler DocumentChange;
        public event ADXHostBeforeAction_EventHandler DocumentBeforeClose;
        public event ADXHostWindow_EventHandler WindowActivate, WindowDeactivate;

        internal void Connect(Word.Application app)
        {
            app.DocumentChange += () => DocumentChange?.Invoke(this, EventArgs.Empty);
            app.DocumentBeforeClose += doc => DocumentBeforeClose?.Invoke(this, new ADXHostBeforeActionEventArgs(doc));
            app.WindowActivate += (doc, window) => WindowActivate?.Invoke(this, doc, window);
            app.WindowDeactivate += (doc, window) => WindowDeactivate?.Invoke(this, doc, window);
        }
    }

    public class ADXAddinModule : Component
    {
        private class RibbonUI : IRibbonUI { }

        private static readonly List<Type> registeredAddins = new List<Type>();

        /// <summary>The add-ins that registration put on the host's list; the host loads these.</summary>
        public static IReadOnlyList<Type> RegisteredAddins { get { return registeredAddins; } }

        public static ADXAddinModule CurrentInstance { get; private set; }

        public static void ADXRegister(Type t)
        {
            if (!registeredAddins.Contains(t))
                registeredAddins.Add(t);
        }

        public static void ADXUnregister(Type t) { registeredAddins.Remove(t); }

        public object HostApplication { get; private set; }
        public ADXOfficeHostApp HostType { get; private set; }
        public int HostMajorVersion { get; private set; }
        public ADXOfficeHostApp SupportedApps { get; set; }

        public event ADXEvents_EventHandler AddinInitialize;
        public event ADXRibbonBeforeCreate_EventHandler OnRibbonBeforeCreate;
        public event ADXRibbonLoaded_EventHandler OnRibbonLoaded;

        public virtual IContainer GetContainer() { return null; }

        public virtual void UninstallControls() { }

        /// <summary>Nothing is deployed over a network here.</summary>
        public bool IsNetworkDeployed() { return false; }

        /// <summary>Only a network-deployed add-in has updates to check for.</summary>
        public void CheckForUpdates() { }

        public IEnumerable<ADXRibbonTab> RibbonTabs { get { return GetContainer().Components.OfType<ADXRibbonTab>(); } }

        /// <summary>What Office does when it loads the add-in: hands it the application, then builds its ribbon.</summary>
        public void Connect(object hostApplication, ADXOfficeHostApp hostType, int hostMajorVersion)
        {
            HostApplication = hostApplication;
            HostType = hostType;
            HostMajorVersion = hostMajorVersion;
            CurrentInstance = this;
            AddinInitialize?.Invoke(this, EventArgs.Empty);
            foreach (ADXExcelAppEvents events in GetContainer().Components.OfType<ADXExcelAppEvents>())
                if (hostApplication is Excel.Application excel)
                    events.Connect(excel);
            foreach (ADXWordAppEvents events in GetContainer().Components.OfType<ADXWordAppEvents>())
                if (hostApplication is Word.Application word)
                    events.Connect(word);
            OnRibbonBeforeCreate?.Invoke(this, hostType == ADXOfficeHostApp.ohaExcel ? "Microsoft.Excel.Workbook" : "Microsoft.Word.Document");
            OnRibbonLoaded?.Invoke(this, new RibbonUI());
        }
    }
}
