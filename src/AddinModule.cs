/*
 * Runs an add-in module for Excel and Word that builds a ribbon tab with template-field menus and
 * a tick mark group, and passes user actions to a host wrapper chosen when the add-in starts.
 * AddinInitialize picks an IHostApp for the running host. The template menus read
 * templateElements, which LoadTemplatesInUI deserializes from the host's templates XML, and each
 * generated button hands its collection and item back to the host. The tick mark list is cached in
 * tickmarks and filled lazily by getTickmarks: first from the host, then from a per-user XML file,
 * else as a new empty list. resetTickmarks drops that cache whenever the document or workbook
 * changes, so the insert menu is rebuilt the next time it opens, while settings and the local list
 * are XML files in the per-user local application data folder.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using TorvoNix.AuditDesktop.Tickmarks;
using System.Threading;  
using System.Reflection;
using TorvoNix.AuditDesktop.TemplateElements;
using System.Xml.Serialization;
using System.IO;
using System.Globalization;
using System.Resources;

namespace TorvoNix.AuditDesktop.OfficeAddins
{
    /// <summary>
    /// The ProgId and Guid give this module its COM identity, which the registration functions
    /// below record; changing either registers it as a different add-in.
    /// </summary>
    [System.Runtime.InteropServices.ProgId("TorvoNix.AuditDesktop.OfficeAddins")]
    [System.Runtime.InteropServices.Guid("65FD07EA-A360-4C1E-BCD2-A6154957B822")]
    public class AddinModule : ADXAddinModule
    {
        /// <summary>
        /// Used as the collection name the Audit menu looks up in the template elements.
        /// </summary>
        public const string AppID = "Audit";
        /// <summary>
        /// The current templates
        /// </summary>
        private TemplateElements.TemplateElements templateElements;
        /// <summary>
        /// The task pane form
        /// </summary>
        private Form taskPaneForm;
        /// <summary>
        /// <c>True</c> if the last selected tick mark list is local, 
        /// <c>False</c> otherwise
        /// 
        /// </summary>
        private bool localTickmarks = false;
        /// <summary>
        /// The tick marks
        /// </summary>
        private Tickmarks.Tickmarks tickmarks;
        /// <summary>
        /// The host application
        /// </summary>
        private IHostApp hostApp;

        /// <summary>
        /// The settings
        /// </summary>
        private AddinSettings settings = new AddinSettings();        
        /// <summary>
        /// The order of steps matters: controls must exist before anything else touches them, and
        /// the settings must be loaded before their Language value can choose the UI culture.
        /// </summary>
        public AddinModule()
        {
            // Visual styles are turned on before any form or dialog of the add-in is created, so
            // those windows use them.
            Application.EnableVisualStyles();
            // Builds every ribbon control, image list and event hookup, and applies the resources
            // of the culture current at this point.
            this.InitializeComponent();
            // May replace the default settings object with the one stored on disk; if the file is
            // missing or unreadable, the defaults stay.
            LoadSettings();           
            // An empty or missing Language keeps currentCulture, which the field initializer set
            // to the thread's UI culture before this constructor body ran.
            if (!string.IsNullOrEmpty(settings.Language))
            {
                // An unknown culture name makes the CultureInfo constructor throw; the error is
                // swallowed and both currentCulture and the thread culture stay as they were.
                try
                {
                    // Kept in a field because OnRibbonBeforeCreate applies it to the thread again
                    // before captions are localized.
                    currentCulture = new CultureInfo(settings.Language);
                    Thread.CurrentThread.CurrentUICulture = currentCulture;
                }
                catch
                {
                    //Catch errors in loading language
                }
            }
            
        }
        /// <summary>
        /// Loads the settings.
        /// </summary>
        private void LoadSettings()
        {
            // Both locals are declared outside the try block so the finally block can close the
            // stream whatever fails.
            XmlSerializer settingsSerializer = null;            
            FileStream file = null;
            try
            {
                // Any failure here, in opening the file or in deserializing it, is swallowed, and
                // settings keeps its previous value because the assignment never runs.
                settingsSerializer = new XmlSerializer(typeof(AddinSettings));
                // The file name is the executing assembly's name with ".config" added, inside the
                // per-user local application data folder; SaveSettings writes to the same path.
                FileInfo file_ = new FileInfo(Application.LocalUserAppDataPath + "\\" + Assembly.GetExecutingAssembly().GetName().Name + ".config");
                // On first use there is no file, so the default settings built by the field
                // initializer remain in force.
                if (file_.Exists)
                {
                    file = file_.OpenRead();
                    // Replaces the settings object as a whole, so any reference taken before
                    // loading still points at the old instance.
                    settings = (AddinSettings)settingsSerializer.Deserialize(file);
                }

            }
            catch
            {
                //Do nothing
            }
            finally
            {
                // The stream is null when the file is absent or opening it failed, and then there
                // is nothing to close.
                if (file != null)
                    file.Close();
            }
        }
        /// <summary>
        /// Saves the settings.
        /// </summary>
        private void SaveSettings()
        {
            
            // Declared outside the try block so the finally block can close it after a
            // serialization error.
            StreamWriter file = null;
            try
            {
                // Any error in building the serializer, opening the file or writing is swallowed,
                // so a failed save does not reach the user.
                XmlSerializer settingsSerializer = new XmlSerializer(typeof(AddinSettings));
                // This StreamWriter constructor creates the file or overwrites it, at the same
                // path LoadSettings reads from.
                file = new StreamWriter(Application.LocalUserAppDataPath + "\\" + Assembly.GetExecutingAssembly().GetName().Name + ".config");
                // Writes the whole current settings object, including any change made through the
                // settings dialog.
                settingsSerializer.Serialize(file, settings);
            }
            catch
            {
                //Do nothing
            }
            finally
            {
                // Closing flushes the buffered XML to disk, so the file is complete only after
                // this step.
                if (file != null)
                    file.Close();
            }
            
        }
        /// <summary>
        /// Gets the local tick mark list.
        /// </summary>
        /// <returns></returns>
        private string GetLocalTickmarks()
        {
            // Returns the raw XML text rather than a parsed list, so getTickmarks can treat host
            // text and local text the same way.
            try
            {
                // The local list is stored beside the settings file, named with the assembly name
                // plus ".Tickmarks.xml"; SaveLocalTickmarks writes to this same path.
                FileInfo file = new FileInfo(Application.LocalUserAppDataPath + "\\" + Assembly.GetExecutingAssembly().GetName().Name + ".Tickmarks.xml");
                // A missing file gives null, which getTickmarks treats the same as an empty
                // string.
                if (file.Exists)
                    using (StreamReader reader = new StreamReader(file.FullName))
                    {
                        // The using block closes the reader even though the method returns from
                        // inside it.
                        return reader.ReadToEnd();
                    }
                // Reached only when the file does not exist.
                return null;
            }
            catch
            {
                // Any read error is reported as null, so the caller falls back to a new empty list
                // instead of failing.
                return null;
            }
        }
        /// <summary>
        /// Saves the tickmarks to file.
        /// </summary>
        /// <param name="fileName">Name of the file to save into.</param>
        private void SaveTickmarksToFile(string fileName)
        {
            // With no list loaded, nothing is written and no file is created.
            if (tickmarks == null)
                return;
            // Declared outside the try block so the finally block can close the writer after an
            // error.
            StreamWriter writer = null;
            // Unlike the settings methods, errors here are shown to the user in a message box.
            try
            {
                // Serializes the cached list as it is, so a caller must make sure tickmarks is
                // loaded first, as the export handler does.
                XmlSerializer tickmarksSerializer = new XmlSerializer(typeof(Tickmarks.Tickmarks));
                // Passing false overwrites any existing file rather than appending to it.
                writer = new StreamWriter(fileName, false);
                // Writes the in-memory list, including edits made in the tick mark editor.
                tickmarksSerializer.Serialize(writer, tickmarks);
            }
            catch (Exception e)
            {
                // Only the exception message is shown; nothing is rethrown, so the caller carries
                // on as if the save had happened.
                MessageBox.Show(e.Message);
            }
            finally
            {
                // Closing flushes the buffered XML to disk.
                if (writer != null)
                    writer.Close();
            }
        }
        /// <summary>
        /// Loads the tickmarks from file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        private void LoadTickmarksFromFile(string fileName)
        {
            // Declared outside the try block; the stream is kept there too so the finally block
            // can close it.
            XmlSerializer tickmarksSerializer = null;         
            
            // Stays null when the file is missing, so the finally block has nothing to close.
            FileStream fileStream = null;
            try
            {
                // Any exception from here on is caught below.
                tickmarksSerializer = new XmlSerializer(typeof(Tickmarks.Tickmarks));
                // The open dialog already requires the file to exist, but the check still guards
                // other callers.
                FileInfo file = new FileInfo(fileName);
                // A missing file leaves tickmarks untouched.
                if (file.Exists)
                {
                    // Opened for reading only; the finally block releases it.
                    fileStream = file.OpenRead();
                    // A missing file leaves the current list unchanged. A read error is shown and
                    // drops the list, so nothing is saved from it.
                    tickmarks = (Tickmarks.Tickmarks)tickmarksSerializer.Deserialize(fileStream);
                }

            }
            catch (Exception e)
            {
                // Clearing the list makes SaveLocalTickmarks write nothing, so a bad import never
                // overwrites the local file.
                tickmarks = null;
                // The user sees the parser's or the file system's own message.
                MessageBox.Show(e.Message);
            }
            finally
            {
                // Closed whether the read succeeded or failed.
                if (fileStream != null)
                    fileStream.Close();
                
            }
        }
        /// <summary>
        /// Saves the local tickmarks.
        /// </summary>
        private void SaveLocalTickmarks()
        {
            // The same path that GetLocalTickmarks reads, so a saved list becomes the fallback the
            // next time the host provides none.
            SaveTickmarksToFile(Application.LocalUserAppDataPath + "\\" + Assembly.GetExecutingAssembly().GetName().Name + ".Tickmarks.xml");
            
        }
        /// <summary>
        /// Button click event handler
        /// </summary>
        /// <param name="elements">
        /// The elements.
        /// </param>
        /// <param name="collection">
        /// The collection.
        /// </param>
        /// <param name="item">
        /// The item.
        /// </param>
        private void buttonClick(TemplateElements.TemplateElements elements, TemplateCollection collection, TemplateItem item)
        {
            // The host wrapper decides how the field is inserted; elements is the set current when
            // the button was clicked.
            hostApp.AddTemplateField(elements, collection, item);
        }
        /// <summary>
        /// Loads the templates to the UI
        /// </summary>
        private void LoadTemplatesInUI()
        {
            // Without a host wrapper there is nothing to load, and the visibility of the templates
            // group is left unchanged.
            if (this.HostApp != null)
            {
                // The finally block below runs on every path out of the try, including the early
                // return.
                try
                {
                    // When the host reports no templates, templateElements keeps its previous
                    // value and the finally block sets the group's visibility from that value.
                    if (!hostApp.HasTemplates())
                        return;
                    // The host's templates XML is parsed into the object model that every template
                    // menu reads.
                    XmlSerializer templatesSerializer = new XmlSerializer(typeof(TemplateElements.TemplateElements));
                    // Read from the HostApp property, which returns the same hostApp field.
                    StringReader stringReader = new StringReader(this.HostApp.TemplatesXML);
                    // Replaces the previous set as a whole, so later menu builds and clicks use
                    // the new one.
                    templateElements = (TemplateElements.TemplateElements)templatesSerializer.Deserialize(stringReader);
                }
                catch(Exception e)
                {
                    // The error is shown first, then the set is cleared so no menu works from
                    // stale data.
                    MessageBox.Show(e.Message);
                    templateElements = null;
                    // Rethrown after the message, so callers such as the DocumentChange handler
                    // stop at this point.
                    throw;
                }
                finally
                {
                    // The templates group shows only while a parsed set exists; after an error it
                    // is hidden.
                    adxrgEckTemplates.Visible = templateElements != null;
                }
            }
        }
        /// <summary>
        /// Gets the tickmarks from either the host application or the local file. If no tickmark list is found, an empty one is created.
        /// </summary>
        /// <returns></returns>
        private Tickmarks.Tickmarks getTickmarks()
        {
            // A cached list is returned as it is; only after resetTickmarks or a failed import is
            // the list looked up again.
            if (tickmarks == null)
            {
                string tickmarksXML = null;
                // Without a host wrapper, no host lookup is made and the local file is tried
                // directly.
                if (hostApp != null)
                {
                    // The host's list wins over the local file when the host returns any non-empty
                    // text.
                    tickmarksXML = hostApp.GetTickmarksXML();
                    // A list from the host is not local, so editing and import are turned off for
                    // it.
                    localTickmarks = false;
                }
                // For example, if the host returns an empty string, the local file is read and
                // localTickmarks becomes true.
                if (string.IsNullOrEmpty(tickmarksXML))
                {
                    // May still be null if the file is missing or unreadable.
                    tickmarksXML = GetLocalTickmarks();
                    // Also stays true when no list exists at all, so the new empty list counts as
                    // local and can be edited and saved.
                    localTickmarks = true;
                }

                // With neither a host list nor a local file, an empty list is created, so callers
                // always get a list object.
                if (string.IsNullOrEmpty(tickmarksXML))
                    tickmarks = new Tickmarks.Tickmarks();
                else
                {
                    // Parse errors here are not caught in this method and go up to the ribbon
                    // handler that asked for the list.
                    XmlSerializer tickmarksSerializer = new XmlSerializer(typeof(Tickmarks.Tickmarks));
                    StringReader stringReader = new StringReader(tickmarksXML);
                    tickmarks = (Tickmarks.Tickmarks)tickmarksSerializer.Deserialize(stringReader);
                }
            }
            // Runs on every call, including when a cached list is returned, so the import button
            // keeps following the source of the last loaded list.
            adxrbTMImport.Enabled = localTickmarks ;           
            return tickmarks;
        }
        /// <summary>
        /// Resets the tickmarks.
        /// </summary>
        private void resetTickmarks()
        {
            // Tag 0 tells adxrmTMInsert_OnCreate to rebuild its buttons the next time the menu
            // opens.
            adxrmTMInsert.Tag = 0;
            // Dropping the cache makes the next getTickmarks call look the list up again, host
            // first.
            tickmarks = null;
            // Import stays available until getTickmarks finds a list from the host.
            adxrbTMImport.Enabled = true;
            // Assumed local until getTickmarks decides otherwise.
            localTickmarks = true;
        }
        /// <summary>
        /// Builds the UI for templates
        /// </summary>
        /// <param name="e">
        /// The <see cref="AddinExpress.MSO.ADXRibbonCreateMenuEventArgs"/> instance containing the event data.
        /// </param>
        /// <param name="collection">
        /// The collection.
        /// </param>
        private void addMenuItems(AddinExpress.MSO.ADXRibbonCreateMenuEventArgs e, TemplateCollection collection)
        {
            // One variable is reused for each button; each new instance is added before the next
            // one is made.
            AddinExpress.MSO.ADXRibbonButton button;
            // A null collection, for example when Find matched no collection name, or a missing
            // host leaves the menu empty because the caller has already cleared it.
            if (collection != null && hostApp != null)
            {
                // The image list is chosen once per menu build; for a host major version below 15
                // the alternative list is used.
                ImageList imageList = adxilButtons;
                if (this.HostMajorVersion < 15)
                    imageList = adxilButtonsL;
                // Sorted by label so the menu order does not depend on the order in the XML.
                foreach (TemplateItem item in collection.TemplateItems.OrderBy(a => a.Label))
                {
                    // Items the host reports as unavailable get no button at all.
                    if (hostApp.IsTemplateItemAvailable(item)) 
                    {
                        button = new AddinExpress.MSO.ADXRibbonButton();
                        button.Caption = item.Label;
                        // For example, collection "Risks" and item "R1" give
                        // "adxrmTplRisksEck_R1", which differs from the Fields menu's Id for the
                        // same item.
                        button.Id = "adxrmTpl" + collection.Name + "Eck_" + item.Name;
                        // The delegate reads the templateElements field when clicked, not when
                        // built, and captures this iteration's collection and item.
                        button.OnClick += delegate
                        {
                            buttonClick(templateElements, collection, item);
                        };
                        button.ImageList = imageList;
                        // The item type's numeric value is used as the index into the chosen image
                        // list.
                        button.Image = (int)item.ItemType;
                        e.AddControl(button);
                    }
                }
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Sources of Excel and Word application events; only the one matching the running host
        /// raises events.
        /// </summary>
        private AddinExpress.MSO.ADXExcelAppEvents adxExcelEvents;
        private AddinExpress.MSO.ADXWordAppEvents adxWordEvents;
        /// <summary>
        /// The single ribbon tab that holds all the groups below.
        /// </summary>
        private AddinExpress.MSO.ADXRibbonTab adxrtAuditDesktop;
        /// <summary>
        /// Hidden at start and shown by LoadTemplatesInUI only while templates are loaded.
        /// </summary>
        private AddinExpress.MSO.ADXRibbonGroup adxrgEckTemplates;
        private AddinExpress.MSO.ADXRibbonMenu adxrmFields;
        private AddinExpress.MSO.ADXRibbonMenu adxrmReports;
        private AddinExpress.MSO.ADXRibbonButton adxrbToggleForm;
        private AddinExpress.MSO.ADXRibbonSeparator adxsepSeparator1;
        private AddinExpress.MSO.ADXRibbonButton adxrbDesignMode;
        private AddinExpress.MSO.ADXRibbonMenu adxrmOrganisation;
        private AddinExpress.MSO.ADXRibbonMenu adxrmCustomer;
        private AddinExpress.MSO.ADXRibbonMenu adxrmAudit;
        private AddinExpress.MSO.ADXRibbonMenu adxrmDocument;
        private AddinExpress.MSO.ADXRibbonDialogBoxLauncher adxRibbonDialogBoxLauncherSettings;
        private AddinExpress.MSO.ADXRibbonMenu adxrmStatements;
        /// <summary>
        /// Used in place of adxilButtons when the host major version is below 15; both lists index
        /// images by item type.
        /// </summary>
        private System.Windows.Forms.ImageList adxilButtonsL;
        private AddinExpress.MSO.ADXRibbonMenu adxrmRisks;
        private System.Windows.Forms.ImageList adxilButtons;
        private AddinExpress.MSO.ADXRibbonGroup adxrgEckTickmarks;
        /// <summary>
        /// Its Tag works as a flag: 0 means rebuild on the next opening, 1 means already built.
        /// </summary>
        private AddinExpress.MSO.ADXRibbonMenu adxrmTMInsert;
        private AddinExpress.MSO.ADXRibbonButton adxrbTMEdit;
        /// <summary>
        /// Enabled only while the current tick mark list is local; getTickmarks and resetTickmarks
        /// set this.
        /// </summary>
        private AddinExpress.MSO.ADXRibbonButton adxrbTMImport;
        private AddinExpress.MSO.ADXRibbonButton adxrbTMExport;
        private AddinExpress.MSO.ADXRibbonGroup adxrgEckDataLoading;
        private AddinExpress.MSO.ADXRibbonButton adxrbDLLSEnable;
        private AddinExpress.MSO.ADXRibbonButton adxrbDLLSDisable;
        private AddinExpress.MSO.ADXRibbonGroup adxrgEckSampling;
        private AddinExpress.MSO.ADXRibbonButton adxrbSRandom;
        private AddinExpress.MSO.ADXRibbonButton adxrvSMonetaryUnit;
        private AddinExpress.MSO.ADXRibbonButton adxrbDLLSReload;
        private AddinExpress.MSO.ADXRibbonGroup adxrgEckDocument;
        private AddinExpress.MSO.ADXRibbonButton adxrbDInfo;
        private AddinExpress.MSO.ADXRibbonButton adxrbDMisstatements;
        private AddinExpress.MSO.ADXRibbonButton adxrbDFindingsAndReccomendations;
        private AddinExpress.MSO.ADXRibbonButton adxrbDIdentfiedRisks;
        private AddinExpress.MSO.ADXRibbonButton adxrbDFiles;
        private AddinExpress.MSO.ADXRibbonButton adxrbDControlActivities;
        private AddinExpress.MSO.ADXRibbonButton adxrbDTimesheet;
        private AddinExpress.MSO.ADXRibbonButton adxrbDComment;

        /// <summary>
        /// Gets the components container.
        /// </summary>
        /// <returns>The components container</returns>
        public override System.ComponentModel.IContainer GetContainer()
        {
            // The container is created on first request, so callers always receive one.
            if (components == null)
            {
                components = new System.ComponentModel.Container();
            }
            return components;
        }

        /// <summary>
        /// Called during COM registration of the assembly, and passes the type to the library's own
        /// registration.
        /// </summary>
        [System.Runtime.InteropServices.ComRegisterFunction()]
        public static void AddinRegister(Type t)
        {
            ADXAddinModule.ADXRegister(t);
        }

        /// <summary>
        /// The counterpart called during COM unregistration.
        /// </summary>
        [System.Runtime.InteropServices.ComUnregisterFunction()]
        public static void AddinUnregister(Type t)
        {
            ADXAddinModule.ADXUnregister(t);
        }
        /// <summary>
        /// Uninstalls the controls.
        /// </summary>
        public override void UninstallControls()
        {
            // Adds nothing to the base behaviour.
            base.UninstallControls();

        }
        /// <summary>
        /// Gets the host application.
        /// </summary>
        /// <value>
        /// The host application.
        /// </value>
        public IHostApp HostApp { get { return this.hostApp; } }
        /// <summary>
        /// Gets the current add-in module instance.
        /// </summary>
        /// <value>
        /// The current add-in module instance.
        /// </value>
        public static AddinModule CurrentInstance
        {
            // Null when the library's current module is not an AddinModule, because of the as
            // cast.
            get {
                // Lets forms and the host wrappers reach this module without keeping a reference
                // to it.
                return ADXAddinModule.CurrentInstance as AddinModule;
                
            }
        }
        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <value>
        /// The settings.
        /// </value>
        public AddinSettings Settings { get { return settings; } }
        /// <summary>
        /// Loads the templates XML.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        public void LoadTemplatesXML(string value)
        {
            // The host's document full name is the key under which the XML is stored; with no host
            // or no name nothing is loaded.
            string path = hostApp?.FullName;
            if (!String.IsNullOrEmpty(path))
                LoadDocumentTemplatesXML(path, value);
        }
        /// <summary>
        /// Loads the document templates XML.
        /// </summary>
        /// <param name="document">
        /// The document path.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        public void LoadDocumentTemplatesXML(string document, string value)
        {
            // The XML is handed to the host before the UI is rebuilt from the host's TemplatesXML.
            hostApp.AddXMLData(document, value);
            // Can rethrow a parse error after showing it, so callers see the failure.
            LoadTemplatesInUI();
        }
        /// <summary>
        /// Loads the tickmarks XML.
        /// </summary>
        /// <param name="value">The value.</param>
        public void LoadTickmarksXML(string value)
        {
            // After the host takes the new list, the cache is dropped so the next read fetches it
            // from the host.
            hostApp.LoadTickmarksXML(value);
            // Also marks the insert menu for rebuilding, so it shows the new symbols when next
            // opened.
            resetTickmarks();
        }
        /// <summary>
        /// Excels the events_ window activate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="hostObj">The host object.</param>
        /// <param name="window">The window.</param>
        private void adxExcelEvents_WindowActivate(object sender, object hostObj, object window)
        {
            // Shows the task pane again when a window of the host becomes active, undoing the hide
            // on deactivation.
            try
            {
                // The pane exists only after the toggle button created it and the user has not
                // closed it.
                if (taskPaneForm != null && !taskPaneForm.Visible)
                    taskPaneForm.Show();
            }
            catch
            {
                // Any error while showing drops the reference, so the next toggle click creates a
                // new pane.
                taskPaneForm = null;
            }

        }
        /// <summary>
        /// Excels the events_ window deactivate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="hostObj">The host object.</param>
        /// <param name="window">The window.</param>
        private void adxExcelEvents_WindowDeactivate(object sender, object hostObj, object window)
        {
            // Hides rather than closes, so the same pane returns on the next activation.
            try
            {
                // Skipped when no pane exists or it is already hidden.
                if (taskPaneForm != null && taskPaneForm.Visible)
                    taskPaneForm.Hide();
            }
            catch { taskPaneForm = null; }
        }
        /// <summary>
        /// ADs the x word events_ window activate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="hostObj">The host object.</param>
        /// <param name="window">The window.</param>
        private void adxWordEvents_WindowActivate(object sender, object hostObj, object window)
        {
            // Same behaviour as the Excel handler, for Word windows.
            try
            {
                // Shown again only if it was hidden by a deactivation.
                if (taskPaneForm != null && !taskPaneForm.Visible)
                    taskPaneForm.Show();
            }
            catch
            {
                // The next toggle click creates a new pane after this.
                taskPaneForm = null;
            }
        }
        /// <summary>
        /// ADs the x word events_ window deactivate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="hostObj">The host object.</param>
        /// <param name="window">The window.</param>
        private void adxWordEvents_WindowDeactivate(object sender, object hostObj, object window)
        {
            // Same behaviour as the Excel handler, for Word windows.
            try
            {
                // Hidden, not closed, so its state is kept.
                if (taskPaneForm != null && taskPaneForm.Visible)
                    taskPaneForm.Hide();
            }
            catch { taskPaneForm = null; }
        }
        /// <summary>
        /// Handles the OnCreate event of the adxrmFields control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AddinExpress.MSO.ADXRibbonCreateMenuEventArgs"/> instance containing the event data.</param>
        private void adxrmFields_OnCreate(object sender, AddinExpress.MSO.ADXRibbonCreateMenuEventArgs e)
        {
            // Reused for each collection's submenu.
            AddinExpress.MSO.ADXRibbonMenu menu;
            // Reused for each item's button inside the current submenu.
            AddinExpress.MSO.ADXRibbonButton button;

            // With no templates it returns before clearing, so the menu keeps whatever it held
            // from its last build.
            if (templateElements == null)
                return;
            // Removes the previous build so a new template set does not leave old entries behind.
            e.Clear();
            ImageList imageList = adxilButtons;
            // The alternative image list is used for host major versions below 15, matching
            // addMenuItems.
            if (this.HostMajorVersion < 15)
                imageList = adxilButtonsL;
            // Without a host the menu stays empty after the clear.
            if (hostApp != null)
            {
                // Each collection becomes a submenu, sorted by label; a collection with no
                // available items still gets an empty submenu.
                foreach (TemplateCollection collection in templateElements.TemplateCollections.OrderBy(a => a.Label))
                {
                    menu = new AddinExpress.MSO.ADXRibbonMenu();
                    menu.Caption = collection.Label;
                    // The "Fld" prefix keeps these Ids apart from the category menus' Ids for the
                    // same collection.
                    menu.Id = "adxrmTplFldEck_" + collection.Name;
                    // The submenu shows in the same ribbons as the tab.
                    menu.Ribbons = this.adxrtAuditDesktop.Ribbons;
                    e.AddControl(menu);
                    // Items in each submenu are also sorted by label.
                    foreach (TemplateItem item in collection.TemplateItems.OrderBy(a => a.Label))
                    {
                        // Unavailable items are left out, as in addMenuItems.
                        if (hostApp.IsTemplateItemAvailable(item))
                        {
                            button = new AddinExpress.MSO.ADXRibbonButton();
                            button.Caption = item.Label;
                            // For example, collection "Risks" and item "R1" give
                            // "adxrmTplFldEck_Risks_R1".
                            button.Id = "adxrmTplFldEck_" + collection.Name + "_" + item.Name;
                            // Captures this iteration's collection and item; templateElements is
                            // read when clicked.
                            button.OnClick += delegate
                            {
                                buttonClick(templateElements, collection, item);
                            };
                            button.ImageList = imageList;
                            // The item type's value picks the image index, as in addMenuItems.
                            button.Image = (int)item.ItemType;
                            menu.Controls.Add(button);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the OnClick event of the adxrbToggleForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="control">The <see cref="AddinExpress.MSO.IRibbonControl"/> instance containing the event data.</param>
        /// <param name="pressed">if set to <c>true</c> [pressed].</param>
        private void adxrbToggleForm_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            // A new pane is created only when none exists and the host has non-empty templates
            // XML; otherwise the click closes any existing pane.
            if (taskPaneForm == null && hostApp != null && !string.IsNullOrEmpty(this.HostApp.TemplatesXML))
            {
                if (hostApp != null)
                {
                    // The host wrapper builds the pane form and receives this module.
                    taskPaneForm = hostApp.CreateTaskPane(this);
                    taskPaneForm.Show();
                }
            }
            else
            {
                if (taskPaneForm != null)
                {
                    // Closed, not hidden, so the next click creates a new pane.
                    taskPaneForm.Close();
                    // Cleared so the window events stop trying to show or hide the closed form.
                    taskPaneForm = null;
                    
                }
            }
        }
        /// <summary>
        /// Handles the OnClick event of the adxrbDesignMode control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="control">The <see cref="AddinExpress.MSO.IRibbonControl"/> instance containing the event data.</param>
        /// <param name="pressed">if set to <c>true</c> [pressed].</param>
        private void adxrbDesignMode_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            // The host wrapper holds the design-mode state; this button is added to the Word
            // ribbon only.
            hostApp.ToggleDesignMode();
        }
        /// <summary>
        /// Handles the DocumentBeforeClose event of the adxWordEvents control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AddinExpress.MSO.ADXHostBeforeActionEventArgs"/> instance containing the event data.</param>
        private void adxWordEvents_DocumentBeforeClose(object sender, ADXHostBeforeActionEventArgs e)
        {
            // Any error in reading the document or removing its data is swallowed so closing goes
            // on.
            try
            {
                // The document's full name is the key for the host's XML data, so the data registered
                // for this document is removed.
                Microsoft.Office.Interop.Word.Document doc = (e as ADXHostBeforeActionEventArgs).HostObject as Microsoft.Office.Interop.Word.Document;
                // A host object that is not a Word document is skipped.
                if (doc != null)
                    hostApp.RemoveXMLData(doc.FullName);
            }
            catch { }
            finally
            {
                // Runs even after an error, so the list of the closed document is not reused.
                resetTickmarks();
            }
        }
        /// <summary>
        /// Handles the DocumentChange event of the adxWordEvents control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void adxWordEvents_DocumentChange(object sender, EventArgs e)
        {
            // Rebuilds the template menus for the new active document; if parsing fails, the
            // rethrow stops the reset below.
            LoadTemplatesInUI();
            // The next menu opening or edit reads the list for the new document.
            resetTickmarks();
        }

        /// <summary>
        /// Handles the OnCreate event of the adxrmOrganisation control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AddinExpress.MSO.ADXRibbonCreateMenuEventArgs"/> instance containing the event data.</param>
        private void adxrmOrganisation_OnCreate(object sender, AddinExpress.MSO.ADXRibbonCreateMenuEventArgs e)
        {
            // Cleared first so the menu is empty when no templates or no matching collection
            // exist.
            e.Clear();
            if (templateElements != null)
                addMenuItems(e, templateElements.TemplateCollections.Find(c => c.Name == "Organisation"));
        }
        /// <summary>
        /// Handles the OnCreate event of the adxrmCustomer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AddinExpress.MSO.ADXRibbonCreateMenuEventArgs"/> instance containing the event data.</param>
        private void adxrmCustomer_OnCreate(object sender, AddinExpress.MSO.ADXRibbonCreateMenuEventArgs e)
        {
            // Cleared first; an empty menu results when there is no "Customer" collection.
            e.Clear();
            if (templateElements != null)
                addMenuItems(e, templateElements.TemplateCollections.Find(c => c.Name == "Customer"));
        }
        /// <summary>
        /// Handles the OnCreate event of the adxrmAudit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AddinExpress.MSO.ADXRibbonCreateMenuEventArgs"/> instance containing the event data.</param>
        private void adxrmAudit_OnCreate(object sender, AddinExpress.MSO.ADXRibbonCreateMenuEventArgs e)
        {
            // Looks the collection up by the module's AppID constant rather than a literal.
            e.Clear();
            if (templateElements != null)
                addMenuItems(e, templateElements.TemplateCollections.Find(c => c.Name == AddinModule.AppID));
        }
        /// <summary>
        /// Handles the OnCreate event of the adxrmDocument control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AddinExpress.MSO.ADXRibbonCreateMenuEventArgs"/> instance containing the event data.</param>
        private void adxrmDocument_OnCreate(object sender, AddinExpress.MSO.ADXRibbonCreateMenuEventArgs e)
        {
            // Cleared first; an empty menu results when there is no "Document" collection.
            e.Clear();
            if (templateElements != null)
                addMenuItems(e, templateElements.TemplateCollections.Find(c => c.Name == "Document"));
        }
        /// <summary>
        /// Handles the OnAction event of the adxRibbonDialogBoxLauncherSettings control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="control">The <see cref="AddinExpress.MSO.IRibbonControl"/> instance containing the event data.</param>
        /// <param name="pressed">if set to <c>true</c> [pressed].</param>
        private void adxRibbonDialogBoxLauncherSettings_OnAction(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            // The form receives the settings object and this module; the using block disposes it
            // after the dialog closes.
            using (SettingsForm settingsFrom = new SettingsForm(settings,this))
            {
                // Settings are written to disk only when the dialog returns OK.
                if (settingsFrom.ShowDialog() == DialogResult.OK)
                    SaveSettings();
            }
        }
        /// <summary>
        /// Handles the OnRibbonBeforeCreate event of the AddinModule control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="ribbonId">The ribbon identifier.</param>
        private void AddinModule_OnRibbonBeforeCreate(object sender, string ribbonId)
        {
            // Restores the chosen culture on the thread that builds the ribbon, so the resource
            // lookups below use it.
            Thread.CurrentThread.CurrentUICulture = currentCulture;
            // Reapplies localized captions to the controls just before the ribbon is created.
            this.applyResources();
        }

        /// <summary>
        /// ApplyResources with no culture argument reads resources for the thread's current UI
        /// culture, so the culture must be set before this is called.
        /// </summary>
        void applyResources()
        {
            // Reads the module's own resource set, the same one InitializeComponent uses.
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(AddinModule));
            resources.ApplyResources(this.adxrmOrganisation, "adxrmOrganisation");
            resources.ApplyResources(this.adxrmFields, "adxrmFields");
            resources.ApplyResources(this.adxrmAudit, "adxrmAudit");
            resources.ApplyResources(this.adxrmReports, "adxrmReports");
            resources.ApplyResources(this.adxrmStatements, "adxrmStatements");
            resources.ApplyResources(this.adxrmDocument, "adxrmDocument");
            resources.ApplyResources(this.adxrmCustomer, "adxrmCustomer");
            resources.ApplyResources(this.adxrmRisks, "adxrmRisks");
            resources.ApplyResources(this.adxrmCustomer, "adxrmCustomer");
            resources.ApplyResources(this.adxrbDesignMode, "adxrbDesignMode");
            resources.ApplyResources(this.adxrbToggleForm, "adxrbToggleForm");
            // Covers the templates and document groups; other controls keep the captions applied
            // by InitializeComponent.
            resources.ApplyResources(this.adxrgEckTemplates, "adxrgEckTemplates");
            resources.ApplyResources(this.adxrgEckDocument, "adxrgEckDocument");
        }
        /// <summary>
        /// Handles the OnCreate event of the adxrmStatements control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AddinExpress.MSO.ADXRibbonCreateMenuEventArgs"/> instance containing the event data.</param>
        private void adxrmStatements_OnCreate(object sender, AddinExpress.MSO.ADXRibbonCreateMenuEventArgs e)
        {
            // Cleared first; an empty menu results when there is no "Statements" collection.
            e.Clear();
            if (templateElements != null)
                addMenuItems(e, templateElements.TemplateCollections.Find(c => c.Name == "Statements"));
        }
        /// <summary>
        /// Handles the OnCreate event of the adxrmReports control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AddinExpress.MSO.ADXRibbonCreateMenuEventArgs"/> instance containing the event data.</param>
        private void adxrmReports_OnCreate(object sender, AddinExpress.MSO.ADXRibbonCreateMenuEventArgs e)
        {
            // Cleared first; an empty menu results when there is no "Reports" collection.
            e.Clear();
            if (templateElements != null)
                addMenuItems(e, templateElements.TemplateCollections.Find(c => c.Name == "Reports"));
        }
        /// <summary>
        /// Handles the OnCreate event of the adxrmRisks control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AddinExpress.MSO.ADXRibbonCreateMenuEventArgs"/> instance containing the event data.</param>
        private void adxrmRisks_OnCreate(object sender, AddinExpress.MSO.ADXRibbonCreateMenuEventArgs e)
        {
            // Cleared first; an empty menu results when there is no "Risks" collection.
            e.Clear();
            if (templateElements != null)
                addMenuItems(e, templateElements.TemplateCollections.Find(c => c.Name == "Risks"));
        }
        /// <summary>
        /// Handles the OnClick event of the adxrbTMEdit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="control">The <see cref="AddinExpress.MSO.IRibbonControl"/> instance containing the event data.</param>
        /// <param name="pressed">if set to <c>true</c> [pressed].</param>
        private void adxrbTMEdit_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {  
            // Disposed when the block ends, after any save.
            using (TickmarksForm form = new TickmarksForm())
            {
                // Reading the list decides whether it is local, so it is read before the form is set.
                Tickmarks.Tickmarks list = getTickmarks();
                // A list from the host can be viewed but not confirmed.
                form.btOk.Enabled = localTickmarks;
                // The grid accepts edits only for a local list.
                form.tickmarksDataGridView.ReadOnly = !localTickmarks;
                // The form gets the cached list object itself, so changes confirmed with OK are
                // what SaveLocalTickmarks writes.
                form.Tickmarks = list;
                // Saved only on OK and only when the list is local.
                if (form.ShowDialog() == DialogResult.OK)
                    if (localTickmarks)
                        SaveLocalTickmarks();
            }
        }

        /// <summary>
        /// Buttons the tick mark click.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="control">The <see cref="AddinExpress.MSO.IRibbonControl"/> instance containing the event data.</param>
        /// <param name="pressed">if set to <c>true</c> [pressed].</param>
        private void buttonTMClick(Object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {   
            // Read before the dialog so a reset since the menu opened makes the list load again.
            Tickmarks.Tickmarks symbols = getTickmarks();
            // Without a host there is nothing to insert into, so no dialog is shown.
            if (hostApp != null)
            {
                using (TickmarksAddForm form = new TickmarksAddForm())
                {
                    // On OK, the button's Tag, its index from the menu build, picks the symbol,
                    // and the entered text goes with it.
                    if (form.ShowDialog() == DialogResult.OK)
                        hostApp.AddTickmark(symbols[((ADXRibbonButton)sender).Tag], form.meText.Text);
                }
            }
        }

        /// <summary>
        /// Builds the menu for the tick marks
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AddinExpress.MSO.ADXRibbonCreateMenuEventArgs"/> instance containing the event data.</param>
        private void adxrmTMInsert_OnCreate(object sender, AddinExpress.MSO.ADXRibbonCreateMenuEventArgs e)
        {
            // Builds only when flagged for rebuild; otherwise the handler does nothing.
            if (((ADXRibbonMenu)sender).Tag == 0)
            {
                // Removes buttons from an earlier build.
                e.Clear();
                // Loads the list if needed; this also updates the import button's state.
                Tickmarks.Tickmarks symbols = getTickmarks();
                // The running index becomes both the button's Tag and part of its Id.
                int i = 0;
                // getTickmarks creates a list when none is found, so this check guards against
                // nothing in the shown paths.
                if (symbols != null)
                    foreach (Tickmark symbol in symbols)
                    {
                        ADXRibbonButton button = new AddinExpress.MSO.ADXRibbonButton();
                        // Built from the symbol's Symbols, Code and Description fields.
                        button.Caption = symbol.Symbols + " - " + symbol.Code + ": " + symbol.Description;
                        // For example, the third symbol gets Tag 2 and Id "adxrmTMTickmark2";
                        // buttonTMClick uses the Tag as the list index.
                        button.Tag = i;
                        // The post-increment moves the index on only after the Id is formed.
                        button.Id = "adxrmTMTickmark" + (i++).ToString();
                        // Every symbol button shares the same click handler, which tells them
                        // apart by Tag.
                        button.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(buttonTMClick);
                        e.AddControl(button);
                    }
                ((ADXRibbonMenu)sender).Tag = 1;
            }
        }

        /// <summary>
        /// Handles the WorkbookOpen event of the adxExcelEvents control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="hostObj">The host object.</param>
        private void adxExcelEvents_WorkbookOpen(object sender, object hostObj)
        {
        }

        private void AddinModule_AddinInitialize(object sender, EventArgs e)
        {
            // Chooses the wrapper once per add-in start; the ribbon and event handlers then go
            // through hostApp.
            switch (this.HostType)
            {
                case AddinExpress.MSO.ADXOfficeHostApp.ohaExcel:
                    hostApp = new HostAppExcel(this);
                    break;
                case AddinExpress.MSO.ADXOfficeHostApp.ohaWord:
                    hostApp = new HostAppWord(this);
                    break;
                default:
                    // For any other host, hostApp stays null, and handlers that check for null do
                    // nothing.
                    hostApp = null;
                    break;
            }
        }
        /// <summary>
        /// Handles the  RibbonLoaded event of the AddinModule control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="ribbon">The <see cref="AddinExpress.MSO.IRibbonUI"/> instance containing the event data.</param>
        private void AddinModule_OnRibbonLoaded(object sender, IRibbonUI ribbon)
        {
            // Only an exact major version of 15 gets an upper-case tab caption.
            if (this.HostMajorVersion == 15) //For Office 2013 only
                adxrtAuditDesktop.Caption = adxrtAuditDesktop.Caption.ToUpper();
        }
        /// <summary>
        /// Handles the workbook before close event
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="AddinExpress.MSO.ADXHostBeforeActionEventArgs"/> instance containing the event data
        /// </param>
        private void adxExcelEvents_WorkbookBeforeClose(object sender, ADXHostBeforeActionEventArgs e)
        {
            // Errors are swallowed so closing the workbook goes on.
            try
            {
                // Same as for Word documents: the workbook's full name is the key for removing the
                // host's XML data.
                Microsoft.Office.Interop.Excel.Workbook wkb = (e as ADXHostBeforeActionEventArgs).HostObject as Microsoft.Office.Interop.Excel.Workbook;
                // A host object that is not a workbook is skipped.
                if (wkb != null)
                    hostApp.RemoveXMLData(wkb.FullName);
            }
            catch { }
            finally
            {
                // Runs even after an error, so the list of the closed workbook is not reused.
                resetTickmarks();
            }

        }
        /// <summary>
        /// Handles the On Click event of the exportTMButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="control">The <see cref="AddinExpress.MSO.IRibbonControl"/> instance containing the event data.</param>
        /// <param name="pressed">if set to <c>true</c> [pressed].</param>
        private void exportTMButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            // Disposed once the export finishes.
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                // Asks before overwriting an existing file.
                saveFileDialog.OverwritePrompt = true;
                saveFileDialog.CheckPathExists = true;
                saveFileDialog.DefaultExt = "xml";
                // Only XML files are offered; DefaultExt adds ".xml" when the user types a name
                // without it.
                saveFileDialog.Filter = "XML Files(*.xml)|*.xml";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The list is read first, as a reset may have dropped it since the menu was
                    // last opened.
                    getTickmarks();
                    // Writes whichever list getTickmarks chose, from the host, the local file or a
                    // new empty one.
                    SaveTickmarksToFile(saveFileDialog.FileName);
                }
            }
        }
        /// <summary>
        /// Handles the On Click event of the importTMButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="control">The <see cref="AddinExpress.MSO.IRibbonControl"/> instance containing the event data.</param>
        /// <param name="pressed">if set to <c>true</c> [pressed].</param>
        private void importTMButton_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            // Disposed once the import finishes.
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                // The dialog accepts only existing files.
                openFileDialog.CheckFileExists = true;
                openFileDialog.Filter = "XML Files(*.xml)|*.xml";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // If the chosen file cannot be read or parsed, its error is shown and nothing
                    // is saved below.
                    LoadTickmarksFromFile(openFileDialog.FileName);
                    // Marked local so the save below writes the imported list to the local file.
                    localTickmarks = true;
                    // Writes the imported list to the per-user file; does nothing if the import
                    // failed.
                    SaveLocalTickmarks();
                    // Drops the cache and marks the insert menu for rebuilding; the next read
                    // still tries the host first.
                    resetTickmarks();
                    
                }
            }
        }
        /// <summary>
        /// Excels the events_ new workbook.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="hostObj">The host object.</param>
        private void adxExcelEvents_NewWorkbook(object sender, object hostObj)
        {
        }
        /// <summary>
        /// Handles the WorkbookActivate event of the adxExcelEvents control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="hostObj">The host object.</param>
        private void adxExcelEvents_WorkbookActivate(object sender, object hostObj)
        {
            // Each workbook switch drops the cached list so the next read gets the list for the
            // active workbook.
            resetTickmarks();
        }
        /// <summary>
        /// Handles the OnClick event of the adxrbDLLSEnable control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="control">The <see cref="AddinExpress.MSO.IRibbonControl"/> instance containing the event data.</param>
        /// <param name="pressed">if set to <c>true</c> [pressed].</param>
        private void adxrbDLLSEnable_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            // The name "Document.LeadSchedule" is passed unchanged to the host wrapper; this
            // button is added to the Excel ribbon only.
            HostApp.EnableTableLoading("Document.LeadSchedule");
        }
        /// <summary>
        /// Handles the OnClick event of the adxrbDLLSDisable control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="control">The <see cref="AddinExpress.MSO.IRibbonControl"/> instance containing the event data.</param>
        /// <param name="pressed">if set to <c>true</c> [pressed].</param>
        private void adxrbDLLSDisable_OnClick(object sender, AddinExpress.MSO.IRibbonControl control, bool pressed)
        {
            // Passes the same name as the enable button.
            HostApp.DisableTableLoading("Document.LeadSchedule");
        }

        /// <summary>
        /// Releases the components container, which owns every control made in InitializeComponent,
        /// then the base resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(AddinModule));
            this.adxExcelEvents = new AddinExpress.MSO.ADXExcelAppEvents(this.components);
            this.adxWordEvents = new AddinExpress.MSO.ADXWordAppEvents(this.components);
            this.adxrtAuditDesktop = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxrgEckTickmarks = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxrmTMInsert = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxrbTMEdit = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxrbTMImport = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxrbTMExport = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxrgEckTemplates = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxrmOrganisation = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxrmCustomer = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxrmAudit = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxrmDocument = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxrmReports = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxrmStatements = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxrmRisks = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxrmFields = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxsepSeparator1 = new AddinExpress.MSO.ADXRibbonSeparator(this.components);
            this.adxrbDesignMode = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxrbToggleForm = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonDialogBoxLauncherSettings = new AddinExpress.MSO.ADXRibbonDialogBoxLauncher(this.components);
            this.adxrgEckDataLoading = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxrbDLLSEnable = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxrbDLLSDisable = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxrbDLLSReload = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxrgEckSampling = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxrbSRandom = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxrvSMonetaryUnit = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxrgEckDocument = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxrbDInfo = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxrbDMisstatements = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxrbDFindingsAndReccomendations = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxrbDIdentfiedRisks = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxrbDFiles = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxrbDControlActivities = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxrbDTimesheet = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxrbDComment = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxilButtons = new System.Windows.Forms.ImageList(this.components);
            this.adxilButtonsL = new System.Windows.Forms.ImageList(this.components);
            this.adxExcelEvents.NewWorkbook += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.adxExcelEvents_NewWorkbook);
            this.adxExcelEvents.WorkbookOpen += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.adxExcelEvents_WorkbookOpen);
            this.adxExcelEvents.WorkbookActivate += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.adxExcelEvents_WorkbookActivate);
            this.adxExcelEvents.WorkbookBeforeClose += new AddinExpress.MSO.ADXHostBeforeAction_EventHandler(this.adxExcelEvents_WorkbookBeforeClose);
            this.adxExcelEvents.WindowActivate += new AddinExpress.MSO.ADXHostWindow_EventHandler(this.adxExcelEvents_WindowActivate);
            this.adxExcelEvents.WindowDeactivate += new AddinExpress.MSO.ADXHostWindow_EventHandler(this.adxExcelEvents_WindowDeactivate);
            this.adxWordEvents.DocumentBeforeClose += new AddinExpress.MSO.ADXHostBeforeAction_EventHandler(this.adxWordEvents_DocumentBeforeClose);
            this.adxWordEvents.DocumentChange += new System.EventHandler(this.adxWordEvents_DocumentChange);
            this.adxWordEvents.WindowActivate += new AddinExpress.MSO.ADXHostWindow_EventHandler(this.adxWordEvents_WindowActivate);
            this.adxWordEvents.WindowDeactivate += new AddinExpress.MSO.ADXHostWindow_EventHandler(this.adxWordEvents_WindowDeactivate);
            resources.ApplyResources(this.adxrtAuditDesktop, "adxrtAuditDesktop");
            this.adxrtAuditDesktop.Controls.Add(this.adxrgEckTickmarks);
            this.adxrtAuditDesktop.Controls.Add(this.adxrgEckTemplates);
            this.adxrtAuditDesktop.Controls.Add(this.adxrgEckDataLoading);
            this.adxrtAuditDesktop.Controls.Add(this.adxrgEckSampling);
            this.adxrtAuditDesktop.Controls.Add(this.adxrgEckDocument);
            this.adxrtAuditDesktop.Id = "adxRibbonTab_fe998c3b2abb4e39bd925dcd4f090912";
            this.adxrtAuditDesktop.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            resources.ApplyResources(this.adxrgEckTickmarks, "adxrgEckTickmarks");
            this.adxrgEckTickmarks.Controls.Add(this.adxrmTMInsert);
            this.adxrgEckTickmarks.Controls.Add(this.adxrbTMEdit);
            this.adxrgEckTickmarks.Controls.Add(this.adxrbTMImport);
            this.adxrgEckTickmarks.Controls.Add(this.adxrbTMExport);
            this.adxrgEckTickmarks.Id = "adxRibbonGroup_898bb62d8f1647fcbc7142fddd390433";
            this.adxrgEckTickmarks.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrgEckTickmarks.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            resources.ApplyResources(this.adxrmTMInsert, "adxrmTMInsert");
            this.adxrmTMInsert.Dynamic = true;
            this.adxrmTMInsert.Id = "adxRibbonMenu_70a3ca9d1c4c43e6a31d683bf085a244";
            this.adxrmTMInsert.ImageMso = "SymbolInsert";
            this.adxrmTMInsert.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrmTMInsert.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            this.adxrmTMInsert.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.adxrmTMInsert.OnCreate += new AddinExpress.MSO.ADXRibbonCreateMenu_EventHandler(this.adxrmTMInsert_OnCreate);
            resources.ApplyResources(this.adxrbTMEdit, "adxrbTMEdit");
            this.adxrbTMEdit.Id = "adxRibbonButton_b6dc49f222284b6bb5d0ee13354bfa69";
            this.adxrbTMEdit.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrbTMEdit.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            this.adxrbTMEdit.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxrbTMEdit_OnClick);
            resources.ApplyResources(this.adxrbTMImport, "adxrbTMImport");
            this.adxrbTMImport.Id = "adxRibbonButton_66a96f7a75924de583704bf14d564fd4";
            this.adxrbTMImport.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrbTMImport.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            this.adxrbTMImport.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.importTMButton_OnClick);
            resources.ApplyResources(this.adxrbTMExport, "adxrbTMExport");
            this.adxrbTMExport.Id = "adxRibbonButton_337a2b8358c44c41ace9ad152d841cea";
            this.adxrbTMExport.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrbTMExport.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            this.adxrbTMExport.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.exportTMButton_OnClick);
            resources.ApplyResources(this.adxrgEckTemplates, "adxrgEckTemplates");
            this.adxrgEckTemplates.Controls.Add(this.adxrmOrganisation);
            this.adxrgEckTemplates.Controls.Add(this.adxrmCustomer);
            this.adxrgEckTemplates.Controls.Add(this.adxrmAudit);
            this.adxrgEckTemplates.Controls.Add(this.adxrmDocument);
            this.adxrgEckTemplates.Controls.Add(this.adxrmReports);
            this.adxrgEckTemplates.Controls.Add(this.adxrmStatements);
            this.adxrgEckTemplates.Controls.Add(this.adxrmRisks);
            this.adxrgEckTemplates.Controls.Add(this.adxrmFields);
            this.adxrgEckTemplates.Controls.Add(this.adxsepSeparator1);
            this.adxrgEckTemplates.Controls.Add(this.adxrbDesignMode);
            this.adxrgEckTemplates.Controls.Add(this.adxrbToggleForm);
            this.adxrgEckTemplates.Controls.Add(this.adxRibbonDialogBoxLauncherSettings);
            this.adxrgEckTemplates.Id = "adxRibbonGroup_082640efbd4a43e59a7c6bfbfafcaf7e";
            this.adxrgEckTemplates.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrgEckTemplates.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            this.adxrgEckTemplates.Visible = false;
            resources.ApplyResources(this.adxrmOrganisation, "adxrmOrganisation");
            this.adxrmOrganisation.Dynamic = true;
            this.adxrmOrganisation.Id = "adxRibbonMenu_519d44e8cbdc4d11b37cced2200afe1d";
            this.adxrmOrganisation.ImageTransparentColor = System.Drawing.Color.Empty;
            this.adxrmOrganisation.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            this.adxrmOrganisation.OnCreate += new AddinExpress.MSO.ADXRibbonCreateMenu_EventHandler(this.adxrmOrganisation_OnCreate);
            resources.ApplyResources(this.adxrmCustomer, "adxrmCustomer");
            this.adxrmCustomer.Dynamic = true;
            this.adxrmCustomer.Id = "adxRibbonMenu_78e5b647a7d5476187b570f6d360554f";
            this.adxrmCustomer.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrmCustomer.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            this.adxrmCustomer.OnCreate += new AddinExpress.MSO.ADXRibbonCreateMenu_EventHandler(this.adxrmCustomer_OnCreate);
            resources.ApplyResources(this.adxrmAudit, "adxrmAudit");
            this.adxrmAudit.Dynamic = true;
            this.adxrmAudit.Id = "adxRibbonMenu_389ed9db059a443084a792d8cc9ae40c";
            this.adxrmAudit.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrmAudit.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            this.adxrmAudit.OnCreate += new AddinExpress.MSO.ADXRibbonCreateMenu_EventHandler(this.adxrmAudit_OnCreate);
            resources.ApplyResources(this.adxrmDocument, "adxrmDocument");
            this.adxrmDocument.Dynamic = true;
            this.adxrmDocument.Id = "adxRibbonMenu_c5e90e04d15e40a0b8b278c8e25dc8c1";
            this.adxrmDocument.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrmDocument.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            this.adxrmDocument.OnCreate += new AddinExpress.MSO.ADXRibbonCreateMenu_EventHandler(this.adxrmDocument_OnCreate);
            resources.ApplyResources(this.adxrmReports, "adxrmReports");
            this.adxrmReports.Dynamic = true;
            this.adxrmReports.Id = "adxRibbonMenu_f03f6866005e40899ffb751f5388501b";
            this.adxrmReports.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrmReports.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            this.adxrmReports.OnCreate += new AddinExpress.MSO.ADXRibbonCreateMenu_EventHandler(this.adxrmReports_OnCreate);
            resources.ApplyResources(this.adxrmStatements, "adxrmStatements");
            this.adxrmStatements.Dynamic = true;
            this.adxrmStatements.Id = "adxRibbonMenu_eaf635734e5f48dfb7322d734e9398d3";
            this.adxrmStatements.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrmStatements.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            this.adxrmStatements.OnCreate += new AddinExpress.MSO.ADXRibbonCreateMenu_EventHandler(this.adxrmStatements_OnCreate);
            resources.ApplyResources(this.adxrmRisks, "adxrmRisks");
            this.adxrmRisks.Dynamic = true;
            this.adxrmRisks.Id = "adxRibbonMenu_a63c7f43bd254673a9fceefcbf6a3b72";
            this.adxrmRisks.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrmRisks.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            this.adxrmRisks.OnCreate += new AddinExpress.MSO.ADXRibbonCreateMenu_EventHandler(this.adxrmRisks_OnCreate);
            resources.ApplyResources(this.adxrmFields, "adxrmFields");
            this.adxrmFields.Dynamic = true;
            this.adxrmFields.Id = "adxRibbonMenu_ff56222cad3347749969242665511ba4";
            this.adxrmFields.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrmFields.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            this.adxrmFields.OnCreate += new AddinExpress.MSO.ADXRibbonCreateMenu_EventHandler(this.adxrmFields_OnCreate);
            this.adxsepSeparator1.Id = "adxRibbonSeparator_24b62f323cdf463d963e3ae8242b4458";
            this.adxsepSeparator1.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            resources.ApplyResources(this.adxrbDesignMode, "adxrbDesignMode");
            this.adxrbDesignMode.Id = "adxRibbonButton_49f35930953144ee8bf90aec302b9111";
            this.adxrbDesignMode.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrbDesignMode.Ribbons = AddinExpress.MSO.ADXRibbons.msrWordDocument;
            this.adxrbDesignMode.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxrbDesignMode_OnClick);
            resources.ApplyResources(this.adxrbToggleForm, "adxrbToggleForm");
            this.adxrbToggleForm.Id = "adxRibbonButton_48ac9b45c74047d59a04bc7f5286c904";
            this.adxrbToggleForm.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrbToggleForm.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            this.adxrbToggleForm.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxrbToggleForm_OnClick);
            this.adxRibbonDialogBoxLauncherSettings.Id = "adxRibbonDialogBoxLauncher_d443a3ecfa5945c4a048db7f4dfea48c";
            resources.ApplyResources(this.adxRibbonDialogBoxLauncherSettings, "adxRibbonDialogBoxLauncherSettings");
            this.adxRibbonDialogBoxLauncherSettings.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            this.adxRibbonDialogBoxLauncherSettings.OnAction += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibbonDialogBoxLauncherSettings_OnAction);
            resources.ApplyResources(this.adxrgEckDataLoading, "adxrgEckDataLoading");
            this.adxrgEckDataLoading.Controls.Add(this.adxrbDLLSEnable);
            this.adxrgEckDataLoading.Controls.Add(this.adxrbDLLSDisable);
            this.adxrgEckDataLoading.Controls.Add(this.adxrbDLLSReload);
            this.adxrgEckDataLoading.Id = "adxRibbonGroup_60ff0ba5c5784c5d9f09bcfda4fa0c71";
            this.adxrgEckDataLoading.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrgEckDataLoading.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook;
            resources.ApplyResources(this.adxrbDLLSEnable, "adxrbDLLSEnable");
            this.adxrbDLLSEnable.Id = "adxRibbonButton_2fff6fd7bcc743ef9e9d362f0ea9c1ef";
            this.adxrbDLLSEnable.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrbDLLSEnable.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook;
            this.adxrbDLLSEnable.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxrbDLLSEnable_OnClick);
            resources.ApplyResources(this.adxrbDLLSDisable, "adxrbDLLSDisable");
            this.adxrbDLLSDisable.Id = "adxRibbonButton_4a9c9e75ba5545bc8245332731042f51";
            this.adxrbDLLSDisable.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrbDLLSDisable.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook;
            this.adxrbDLLSDisable.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxrbDLLSDisable_OnClick);
            resources.ApplyResources(this.adxrbDLLSReload, "adxrbDLLSReload");
            this.adxrbDLLSReload.Id = "adxRibbonButton_48b3403a540842769751fc068b1f07b6";
            this.adxrbDLLSReload.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrbDLLSReload.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook;
            this.adxrbDLLSReload.Visible = false;
            resources.ApplyResources(this.adxrgEckSampling, "adxrgEckSampling");
            this.adxrgEckSampling.Controls.Add(this.adxrbSRandom);
            this.adxrgEckSampling.Controls.Add(this.adxrvSMonetaryUnit);
            this.adxrgEckSampling.Id = "adxRibbonGroup_179b61610c8148678e4767a1fa63a3d2";
            this.adxrgEckSampling.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrgEckSampling.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook;
            this.adxrgEckSampling.Visible = false;
            resources.ApplyResources(this.adxrbSRandom, "adxrbSRandom");
            this.adxrbSRandom.Id = "adxRibbonButton_0a5a0da0cda445de9b77827da146f398";
            this.adxrbSRandom.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrbSRandom.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook;
            resources.ApplyResources(this.adxrvSMonetaryUnit, "adxrvSMonetaryUnit");
            this.adxrvSMonetaryUnit.Id = "adxRibbonButton_5f657a6e0a614d70a3f96fdb6a0374bd";
            this.adxrvSMonetaryUnit.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrvSMonetaryUnit.Ribbons = AddinExpress.MSO.ADXRibbons.msrExcelWorkbook;
            resources.ApplyResources(this.adxrgEckDocument, "adxrgEckDocument");
            this.adxrgEckDocument.Controls.Add(this.adxrbDInfo);
            this.adxrgEckDocument.Controls.Add(this.adxrbDMisstatements);
            this.adxrgEckDocument.Controls.Add(this.adxrbDFindingsAndReccomendations);
            this.adxrgEckDocument.Controls.Add(this.adxrbDIdentfiedRisks);
            this.adxrgEckDocument.Controls.Add(this.adxrbDFiles);
            this.adxrgEckDocument.Controls.Add(this.adxrbDControlActivities);
            this.adxrgEckDocument.Controls.Add(this.adxrbDTimesheet);
            this.adxrgEckDocument.Controls.Add(this.adxrbDComment);
            this.adxrgEckDocument.Id = "adxRibbonGroup_5ac34351b08b4c3e831333992c952274";
            this.adxrgEckDocument.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrgEckDocument.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            this.adxrgEckDocument.Visible = false;
            resources.ApplyResources(this.adxrbDInfo, "adxrbDInfo");
            this.adxrbDInfo.Id = "adxRibbonButton_a643a8ec40b04958a44bc49074b729ef";
            this.adxrbDInfo.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrbDInfo.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            resources.ApplyResources(this.adxrbDMisstatements, "adxrbDMisstatements");
            this.adxrbDMisstatements.Id = "adxRibbonButton_8fd27846a9e94d6392ee1d764d0b9e33";
            this.adxrbDMisstatements.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrbDMisstatements.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            resources.ApplyResources(this.adxrbDFindingsAndReccomendations, "adxrbDFindingsAndReccomendations");
            this.adxrbDFindingsAndReccomendations.Id = "adxRibbonButton_f50cef14d9d54351a73d0c85109ce12b";
            this.adxrbDFindingsAndReccomendations.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrbDFindingsAndReccomendations.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            resources.ApplyResources(this.adxrbDIdentfiedRisks, "adxrbDIdentfiedRisks");
            this.adxrbDIdentfiedRisks.Id = "adxRibbonButton_89b3cfe4cc5a4cfbaf84bf0d0d69d7ce";
            this.adxrbDIdentfiedRisks.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrbDIdentfiedRisks.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            resources.ApplyResources(this.adxrbDFiles, "adxrbDFiles");
            this.adxrbDFiles.Id = "adxRibbonButton_d1536a694a934370900d8c9327f5a949";
            this.adxrbDFiles.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrbDFiles.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            resources.ApplyResources(this.adxrbDControlActivities, "adxrbDControlActivities");
            this.adxrbDControlActivities.Id = "adxRibbonButton_6e2909d0e3864f97b9a829703f73f725";
            this.adxrbDControlActivities.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrbDControlActivities.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            resources.ApplyResources(this.adxrbDTimesheet, "adxrbDTimesheet");
            this.adxrbDTimesheet.Id = "adxRibbonButton_730d35635cd74c4a912f980dfa425d6c";
            this.adxrbDTimesheet.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrbDTimesheet.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            resources.ApplyResources(this.adxrbDComment, "adxrbDComment");
            this.adxrbDComment.Id = "adxRibbonButton_e6b56e69be4f43d28d13cd23fac6fe43";
            this.adxrbDComment.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxrbDComment.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrExcelWorkbook | AddinExpress.MSO.ADXRibbons.msrWordDocument)));
            this.adxilButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("adxilButtons.ImageStream")));
            this.adxilButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.adxilButtons.Images.SetKeyName(0, "imgString.png");
            this.adxilButtons.Images.SetKeyName(1, "imgChar.png");
            this.adxilButtons.Images.SetKeyName(2, "imgBoolean.png");
            this.adxilButtons.Images.SetKeyName(3, "imgDate.png");
            this.adxilButtons.Images.SetKeyName(4, "imgTime.png");
            this.adxilButtons.Images.SetKeyName(5, "imgInteger.png");
            this.adxilButtons.Images.SetKeyName(6, "imgFloat.png");
            this.adxilButtons.Images.SetKeyName(7, "imgCurrency.png");
            this.adxilButtons.Images.SetKeyName(8, "imgMemo.png");
            this.adxilButtons.Images.SetKeyName(9, "imgTemplate.png");
            this.adxilButtons.Images.SetKeyName(10, "imgImage.png");
            this.adxilButtons.Images.SetKeyName(11, "imgRichText.png");
            this.adxilButtons.Images.SetKeyName(12, "imgDataGrid.bmp");
            this.adxilButtonsL.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("adxilButtonsL.ImageStream")));
            this.adxilButtonsL.TransparentColor = System.Drawing.Color.Transparent;
            this.adxilButtonsL.Images.SetKeyName(0, "imgStringL.bmp");
            this.adxilButtonsL.Images.SetKeyName(1, "imgCharL.png");
            this.adxilButtonsL.Images.SetKeyName(2, "imgBooleanL.bmp");
            this.adxilButtonsL.Images.SetKeyName(3, "imgDateL.bmp");
            this.adxilButtonsL.Images.SetKeyName(4, "imgTimeL.png");
            this.adxilButtonsL.Images.SetKeyName(5, "imgIntegerL.png");
            this.adxilButtonsL.Images.SetKeyName(6, "imgFloatL.png");
            this.adxilButtonsL.Images.SetKeyName(7, "imgCurrencyL.png");
            this.adxilButtonsL.Images.SetKeyName(8, "imgMemoL.png");
            this.adxilButtonsL.Images.SetKeyName(9, "imgTemplateL.png");
            this.adxilButtonsL.Images.SetKeyName(10, "imgImageL.png");
            this.adxilButtonsL.Images.SetKeyName(11, "imgRichTextL.bmp");
            this.adxilButtonsL.Images.SetKeyName(12, "imgDataGridL.bmp");
            resources.ApplyResources(this, "$this");
            this.SupportedApps = ((AddinExpress.MSO.ADXOfficeHostApp)((AddinExpress.MSO.ADXOfficeHostApp.ohaExcel | AddinExpress.MSO.ADXOfficeHostApp.ohaWord)));
            this.AddinInitialize += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinInitialize);
            this.OnRibbonBeforeCreate += new AddinExpress.MSO.ADXRibbonBeforeCreate_EventHandler(this.AddinModule_OnRibbonBeforeCreate);
            this.OnRibbonLoaded += new AddinExpress.MSO.ADXRibbonLoaded_EventHandler(this.AddinModule_OnRibbonLoaded);

        }

        /// <summary>
        /// Field initializers run before the constructor body, so this holds the thread's UI
        /// culture from load time until a valid stored language replaces it.
        /// </summary>
        private System.Globalization.CultureInfo currentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
        #endregion
    }
}
