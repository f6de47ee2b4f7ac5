/*
 * Shared host-side logic for the Office add-in: it caches template XML per document path and reads
 * template and tickmark XML from custom XML parts that each subclass looks up in its own document.
 * Subclasses supply the document path, the part lookup and the host-specific editing actions, and
 * every part returned to this class is released here once its XML has been read. Tickmark XML
 * falls back to an application-wide copy set through LoadTickmarksXML.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using TorvoNix.AuditDesktop.TemplateElements;

namespace TorvoNix.AuditDesktop.OfficeAddins
{
    public abstract class HostApp : IHostApp
    {
        #region Fields

        protected AddinModule Module;
        private string applicationTickmarksXML;
        
        /// <summary>
        /// Keys are upper-cased file names, so lookups ignore case; a null name is stored under the
        /// empty key.
        /// </summary>
        private Dictionary<string, string> templateXMLData = new Dictionary<string, string>();

        #endregion

        #region Constructor

        public HostApp(AddinModule module)
        {
            Module = module;
        }

        #endregion

        #region Methods

        #region template XML

        public String GetXMLData(String fileName)
        {
            // Upper-casing makes "c:\a\book.xlsx" and "C:\A\Book.xlsx" one key. On a cache miss
            // the XML comes from the menu-namespace part of the document the subclass picks, and
            // that lookup does not use fileName; the finally runs after XML has been read.
            fileName = fileName?.ToUpper() ?? "";
            if (templateXMLData.ContainsKey(fileName))
                return templateXMLData[fileName];
            CustomXMLPart part = getTemplateMenuXMLPart();
            try
            {
                return part?.XML;
            }
            finally
            {
                if (part != null)
                    Marshal.ReleaseComObject(part);
            }
        }
        
        public void AddXMLData(String fileName, String xmlData)
        {
            fileName = fileName?.ToUpper() ?? "";
            // Null or empty xmlData deletes an existing entry and never adds one, so the cache
            // holds only non-empty strings.
            if (templateXMLData.ContainsKey(fileName))
            {
                if (String.IsNullOrEmpty(xmlData))
                    templateXMLData.Remove(fileName);
                else
                    templateXMLData[fileName] = xmlData;
            }
            else
            {
                if (!String.IsNullOrEmpty(xmlData))
                    templateXMLData.Add(fileName, xmlData);
            }
        }
        
        public void RemoveXMLData(String fileName)
        {
            fileName = fileName?.ToUpper() ?? "";
            if (templateXMLData.ContainsKey(fileName))
                templateXMLData.Remove(fileName);
        }

        public Boolean HasTemplates()
        {
            // Keyed by FullName, which is null when no document is open and then maps to the empty
            // key.
            return GetXMLData(FullName) != null;
        }

        public String TemplatesXML { get { return GetXMLData(FullName); } }
        
        protected CustomXMLPart getTemplateMenuXMLPart()
        {
            return GetCustomXMLPartByNamespace(TemplateElements.TemplateElements.MenuDefaultNS.NamespaceName);
        }

        #endregion

        #region tickmarks xml

        public String GetTickmarksXML()
        {
            String result = null;
            result = GetTickmarksXMLPart();
            // The document part wins; GetTickmarksXMLPart returns an empty string when no part
            // exists, so both a missing and an empty part fall back to the application-wide XML.
            if (String.IsNullOrEmpty(result))
                result = applicationTickmarksXML;
            return result;
        }

        public void LoadTickmarksXML(String value)
        {
            applicationTickmarksXML = value;
        }

        public String GetTickmarksXMLPart()
        {
            CustomXMLPart part = null;
            try
            {
                part = GetCustomXMLPartByNamespace(TorvoNix.AuditDesktop.Tickmarks.Tickmarks.DefaultNS.NamespaceName);
                if(part!=null)
                    return (part as _CustomXMLPart)?.XML;
                return String.Empty;
            }
            finally
            {
                if(part != null)
                    Marshal.ReleaseComObject(part);
            }
        }

        #endregion

        #region abstract methods

        public abstract String FullName { get; }

        public abstract void AddTemplateField(TemplateElements.TemplateElements elements, TemplateCollection collection,
            TemplateItem item);

        public abstract void AddTickmark(TorvoNix.AuditDesktop.Tickmarks.Tickmark tickmark, string text);

        /// <summary>
        /// Implementations return the first part with the namespace or null; the caller owns the
        /// returned COM object and must release it, as both callers here do.
        /// </summary>
        protected abstract CustomXMLPart GetCustomXMLPartByNamespace(String ns);

        public abstract bool IsTemplateItemAvailable(TemplateItem item);

        public abstract Form CreateTaskPane(AddinModule instance);

        public abstract void ToggleDesignMode();
        
        public abstract void DisableTableLoading(String ID);

        public abstract void EnableTableLoading(String ID);
        
        #endregion

        #endregion
    }
}
