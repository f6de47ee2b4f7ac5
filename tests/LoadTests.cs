using System.Collections.Generic;
using System.Linq;
using AddinExpress.MSO;
using OfficeStandIn;
using Xunit;

namespace TorvoNix.AuditDesktop.OfficeAddins.Tests
{
    /// <summary>Jobs 1 and 2: registration, and the add-in as Excel and Word load it.</summary>
    public class LoadTests : AddinHost
    {
        /// <summary>The captions of the ribbon controls the host shows, group by group.</summary>
        private List<string> Shown(ADXRibbons ribbon)
        {
            // Walk goes depth-first and visits children only from a control that is both visible
            // and flagged for this ribbon, so a hidden group drops out with everything under it.
            // For example, tab "Audit Desktop" holding group "Tickmarks" holding "Insert" gives
            // "Audit Desktop", "Audit Desktop/Tickmarks" and "Audit Desktop/Tickmarks/Insert".
            IEnumerable<string> Walk(ADXRibbonControl c, string path) =>
                c.Visible && (c.Ribbons & ribbon) != 0
                    ? new[] { path + c.Caption }.Concat(c.Controls.SelectMany(k => Walk(k, path + c.Caption + "/")))
                    : new string[0];
            // Each tab starts with an empty prefix, so every path begins with that tab's caption.
            return Addin.RibbonTabs.SelectMany(t => Walk(t, "")).ToList();
        }

        [Fact]
        public void TheHostLoadsTheAddinOnlyWhileItIsRegistered()
        {
            AddinModule addin = Start("excel", 16, "Book1.xlsx");
            // The module that Start returns must be the same object exposed as CurrentInstance.
            Assert.Same(addin, AddinModule.CurrentInstance);
            Assert.IsType<HostAppExcel>(addin.HostApp);
            // Only the file name is compared, because Start opens the workbook from the per-test
            // temporary folder.
            Assert.Equal(@"Book1.xlsx", System.IO.Path.GetFileName(addin.HostApp.FullName));

            // Once the add-in is unregistered, a fresh Office of the same kind and version loads
            // no add-ins, so registration must stay ahead of Start.
            AddinModule.AddinUnregister(typeof(AddinModule));
            Assert.Empty(new Office("excel", 16).Addins);
        }

        [Fact]
        public void ExcelShowsDataLoadingAndNoDesignMode()
        {
            Start("excel", 16, "Book1.xlsx");
            // Before any templates load, Tickmarks and Data Loading are expected on the Excel tab
            // and the Templates group is not.
            List<string> shown = Shown(ADXRibbons.msrExcelWorkbook);
            Assert.Contains("Audit Desktop/Tickmarks/Insert", shown);
            Assert.Contains("Audit Desktop/Data Loading/Enable", shown);
            Assert.Contains("Audit Desktop/Data Loading/Disable", shown);
            Assert.DoesNotContain("Audit Desktop/Templates", shown);

            // After templates load, the Templates group appears but its Design Mode control stays
            // hidden in Excel.
            Addin.LoadTemplatesXML(Example("templates.xml"));
            shown = Shown(ADXRibbons.msrExcelWorkbook);
            Assert.Contains("Audit Desktop/Templates/Organisation", shown);
            Assert.DoesNotContain("Audit Desktop/Templates/Design Mode", shown);
        }

        [Fact]
        public void WordShowsDesignModeAndNoDataLoading()
        {
            Start("word", 16, "Report.docx");
            Assert.IsType<HostAppWord>(Addin.HostApp);
            Addin.LoadTemplatesXML(Example("templates.xml"));
            List<string> shown = Shown(ADXRibbons.msrWordDocument);
            Assert.Contains("Audit Desktop/Templates/Design Mode", shown);
            Assert.Contains("Audit Desktop/Tickmarks/Edit", shown);
            // The prefix match covers the Data Loading group and every control under it.
            Assert.DoesNotContain(shown, s => s.StartsWith("Audit Desktop/Data Loading"));
        }

        [Theory]
        [InlineData(14, "Audit Desktop", "imgStringL.bmp")]
        [InlineData(15, "AUDIT DESKTOP", "imgString.png")]
        public void TheVersionDecidesTabCaptionAndImages(int version, string caption, string firstImage)
        {
            Start("excel", version, "Book1.xlsx");
            Addin.LoadTemplatesXML(Example("templates.xml"));
            // Version 14 keeps the caption's case and uses a .bmp strip, while version 15 expects
            // an upper-case caption and a .png.
            Assert.Equal(caption, Addin.RibbonTabs.Single().Caption);
            // Single requires the Organisation menu's first entry to be its only button; its image
            // index 0 must match the first key in its list.
            ADXRibbonButton name = (ADXRibbonButton)Ribbon<ADXRibbonMenu>("Organisation").Open().Single();
            Assert.Equal(firstImage, name.ImageList.Images.Keys[0]);
            Assert.Equal(0, name.Image);
        }
    }
}
