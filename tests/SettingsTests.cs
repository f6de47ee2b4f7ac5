/*
 * Drives the settings dialog through its launcher and checks what OK and Cancel save, how a saved
 * language changes captions and messages, and what the Data Loading buttons write. Settings queues
 * its answer before the click, because the dialog is modal and only the timer can act on it while
 * it is open. The file at LocalFile(".config") links one Start to the next: a run writes it and a
 * later Start in the same test reads it back.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Excel;
using Xunit;

namespace TorvoNix.AuditDesktop.OfficeAddins.Tests
{
    /// <summary>Jobs 16 and 17, and the language of job 2: settings, Bulgarian, data loading.</summary>
    public class SettingsTests : AddinHost
    {
        /// <summary>
        /// Find searches direct children before nested controls, so this takes the first combo box
        /// and the first check box it meets in the dialog.
        /// </summary>
        private void Settings(string language, bool protectFields, string button)
        {
            Answer(f =>
            {
                ComboBox languages = Find<ComboBox>(f);
                languages.Focus();
                languages.SelectedItem = language;
                CheckBox protect = Find<CheckBox>(f);
                protect.Focus();
                protect.Checked = protectFields;
                Button close = Find<Button>(f, b => b.Text == button);
                close.Focus();
                close.PerformClick();
            });
            // The answer has to be queued before this click, because the click does not return
            // while the modal dialog stays open.
            Ribbon<ADXRibbonDialogBoxLauncher>("Settings").PerformClick();
        }

        [Fact]
        public void OkSavesTheSettingsThatTheNextLoadReads()
        {
            Start("word", 16, "Report.docx");
            Settings("en-US", true, "OK");
            // OK is expected to write the config file under the local user data path.
            Assert.True(File.Exists(LocalFile(".config")));

            // A second Start creates a new Office and a new module, so these values can only have
            // come from the saved file.
            AddinModule addin = Start("word", 16, "Report.docx");
            Assert.Equal("en-US", addin.Settings.Language);
            Assert.True(addin.Settings.ProtectFields);
            addin.LoadTemplatesXML(Example("templates.xml"));
            // With ProtectFields on, the Organisation field's content control is locked and the
            // Customer one is not, so locking also depends on the template element.
            Click("Organisation", "Name");
            Click("Customer", "Name");
            var controls = WordApp.ActiveDocument.ContentControls;
            Assert.True(controls[1].LockContentControl);
            Assert.False(controls[2].LockContentControl);
        }

        [Fact]
        public void CancelSavesNothing()
        {
            Start("excel", 16, "Book1.xlsx");
            Settings("bg-BG", true, "Cancel");
            // Cancel writes no file, even though the dialog's values were changed first.
            Assert.False(File.Exists(LocalFile(".config")));
        }

        [Theory]
        [InlineData("bg-BG", "Организация", "Форматиран текст (RTF)", "Полето не може да бъде добавено.")]
        [InlineData("no-such-language", "Organisation", "Rich text (RTF)", "The field could not be added.")]
        public void TheSavedLanguageGivesTheCaptionsAndMessages(string language, string organisation, string rtf, string error)
        {
            // The config is serialized directly so that the run starts with a language already
            // saved; the unknown culture name is expected to fall back to the English captions.
            using (StreamWriter writer = new StreamWriter(LocalFile(".config")))
                new XmlSerializer(typeof(AddinSettings)).Serialize(writer, new AddinSettings { Language = language });
            Start("excel", 16, "Book1.xlsx");
            Addin.LoadTemplatesXML(Example("templates.xml"));
            Assert.NotNull(Ribbon<ADXRibbonMenu>(organisation));
            // The result-type items are built after Start, so their labels follow the loaded
            // language.
            Assert.Equal(rtf, new TemplateResultTypeItems()[0].Label);

            // The first click adds the field; the message answer is queued only after it, so it
            // catches the box raised by the second click on the same cell.
            Click(organisation, "Name");
            var message = AnswerMessage();
            Click(organisation, "Name");
            Assert.Equal(error, message());
        }

        [Fact]
        public void DataLoadingWritesIntoTheLeadSchedule()
        {
            Start("excel", 16, "Book1.xlsx");
            // Lead schedule is placed on B2 first; Enable then writes true there and Disable
            // writes false.
            Addin.LoadTemplatesXML(Example("templates.xml"));
            Worksheet sheet = ExcelApp.ActiveWorkbook.ActiveSheet;
            sheet.Range["B2"].Select();
            Click("Document", "Lead schedule");
            Ribbon<ADXRibbonButton>("Enable").PerformClick();
            Assert.Equal(true, sheet.Range["B2"].Value);
            Ribbon<ADXRibbonButton>("Disable").PerformClick();
            Assert.Equal(false, sheet.Range["B2"].Value);

            // In Book2, which has no lead schedule, Enable leaves the second line of the
            // workbook's description empty and Book1's B2 still false.
            Office.Open(Path.Combine(Folder, "Book2.xlsx"));
            Ribbon<ADXRibbonButton>("Enable").PerformClick();
            Assert.Equal("", ExcelApp.ActiveWorkbook.Describe().Split('\n')[1]);
            Assert.Equal(false, sheet.Range["B2"].Value);
        }
    }
}
