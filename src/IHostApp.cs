/*
 * Declares what an Office host must provide to the add-in: a task pane, template-field insertion,
 * design mode, named XML data, tickmarks and per-table loading switches. The Word task pane casts
 * the host to HostAppWord and drives it through these members.
 */
using System.Windows.Forms;
using TorvoNix.AuditDesktop.TemplateElements;
using TorvoNix.AuditDesktop.Tickmarks;

namespace TorvoNix.AuditDesktop.OfficeAddins
{
    public interface IHostApp
    {
        Form CreateTaskPane(AddinModule instance);
        /// <summary>
        /// The Word task pane calls this only when an item is selected, passing the list's elements
        /// and selected collection.
        /// </summary>
        void AddTemplateField(TemplateElements.TemplateElements elements, TemplateCollection collection, TemplateItem item);
        bool IsTemplateItemAvailable(TemplateItem item);
        void ToggleDesignMode();

        string FullName { get; }
        string TemplatesXML { get; }
        bool HasTemplates();

        string GetXMLData(string fileName);
        void AddXMLData(string fileName, string xmlData);
        void RemoveXMLData(string fileName);
        string GetTickmarksXMLPart();
        
        void AddTickmark(Tickmark tickmark, string text);
        void LoadTickmarksXML(string value);
        string GetTickmarksXML();

        void DisableTableLoading(string ID);
        void EnableTableLoading(string ID);
    }
}
