/*
 * Excel implementation of the add-in host, working on the active workbook through COM interop.
 * Template items become either XML maps, shown in the XML Source pane, or named ranges on the
 * current selection. Tickmarks are stored in a named four-column table on a sheet called
 * Tickmarks: GetTickmarksSheet finds or creates the sheet, GetTickmarksNamedRange finds or creates
 * the table's header row, and AddTickmark appends a row and hyperlinks the selection to it. The
 * lookups release the COM objects they touch except the one returned, which the caller releases,
 * and turn any failure into null.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using TorvoNix.AuditDesktop.TemplateElements;

namespace TorvoNix.AuditDesktop.OfficeAddins
{
    public class HostAppExcel : HostApp
    {
        #region Fields

        /// <summary>
        /// Null when the add-in's host application is not Excel; calls through it then throw, and
        /// FullName turns that into null.
        /// </summary>
        private _Application ExcelApp;
        private const string tickmarksSheetName = "Tickmarks";
        /// <summary>
        /// Matched with exact, case-sensitive comparison, unlike the sheet name.
        /// </summary>
        private const string tickmarksRangeName = "Document.Tickmarks";

        #endregion

        #region Constructor
        
        public HostAppExcel(AddinModule module)
            : base(module)
        {
            ExcelApp = module.HostApplication as _Application;
        }
        
        #endregion

        #region HostApp methods

        public override string FullName
        {
            get
            {
                try
                {
                    // Null for no open workbook, no active workbook or any COM failure; HostApp
                    // then caches and looks up template XML under the empty key.
                    if (ExcelApp.Workbooks.Count == 0)
                        return null;
                    Workbook wb = ExcelApp.ActiveWorkbook;
                    return wb?.FullName;
                }
                catch
                {
                    return null;
                }
            }
        }

        public override bool IsTemplateItemAvailable(TemplateItem item)
        {
            // Only items whose AvailableIn is 2 or 3 are offered in Excel.
            return item.AvailableIn == 3 || item.AvailableIn == 2;
        }
        
        public override void AddTemplateField(TemplateElements.TemplateElements elements, TemplateCollection collection,
            TemplateItem item)
        {
            try
            {
                if (item.ItemType == TemplateElements.ItemType.wdXMLElement)
                {
                    Range range = (Range) ExcelApp.Selection;
                    // Example: collection "Client" and item "Address" give map name
                    // "Audit.Client.Address_Map"; an existing map with that name is reused,
                    // otherwise item.Data is added as a new map and renamed.
                    String xmlmapName = "Audit." + collection.Name + "." + item.Name + "_Map";
                    XmlMap xmlmap = null;
                    if (ExcelApp.ActiveWorkbook.XmlMaps != null)
                    {
                        foreach (XmlMap xm in ExcelApp.ActiveWorkbook.XmlMaps)
                        {
                            if (xm.Name == xmlmapName)
                                xmlmap = xm;
                        }
                    }

                    if (xmlmap == null)
                    {
                        xmlmap = ExcelApp.ActiveWorkbook.XmlMaps.Add(item.Data);
                        xmlmap.Name = xmlmapName;
                    }
                    // Opens the XML Source pane on the map, whether new or reused.
                    ExcelApp.DisplayXMLSourcePane(xmlmap);
                }
                else
                {
                    Range range = (Range) ExcelApp.Selection;
                    // The same example gives "Client.Address".
                    String rangeName = collection.Name + "." + item.Name;
                    // If the workbook already has a name "Client.Address", the selection becomes a
                    // formula pointing at that range rather than a second definition of the name;
                    // any failure in the three steps shows an error and clears the formula.
                    foreach (Name name in ExcelApp.Application.Names)
                    {
                        if (name.Name == rangeName)
                        {
                            try
                            {
                                range.Formula = "=" + rangeName;
                                // Locked follows item.ReadOnly and only takes effect once the
                                // sheet is protected.
                                range.Locked = item.ReadOnly;
                                range.AddComment(collection.Label + ": " + item.Label);
                                return;
                            }
                            catch
                            {
                                MessageBox.Show(Strings.errAddingField);
                                range.Formula = "";
                                return;
                            }
                        }
                    }

                    // First use of the field: the selection itself becomes the named range and
                    // gets the same comment and lock state.
                    range.Name = rangeName;
                    range.AddComment(collection.Label + ": " + item.Label);
                    range.Locked = item.ReadOnly;
                }
            }
            catch (Exception ex)
            {
                // Errors outside the existing-name branch, such as a selection that is not a
                // Range, end here with the exception text appended.
                MessageBox.Show(Strings.errAddingField + "\n" + ex.Message);
            }
        }

        #endregion
        
        public override void ToggleDesignMode()
        {
            // Called without a map, so it only opens the XML Source pane.
            ExcelApp.DisplayXMLSourcePane();
        }

        #region tickmarks
        
        /// <summary>
        /// Finds the Tickmarks sheet in the active workbook or adds one; returns null when no
        /// workbook is open or on any error. The returned sheet is not released here, so the caller
        /// owns it.
        /// </summary>
        private Worksheet GetTickmarksSheet()
        {
            try
            {
                Workbooks wbs = null;
                Workbook wb = null;
                Sheets sheets = null;
                
                try
                {
                    wbs = ExcelApp.Workbooks;
                    if (wbs.Count==0)
                        return null;
                    
                    wb = ExcelApp.ActiveWorkbook;
                    if (wb != null)
                    {
                        sheets = wb.Worksheets;
                        
                        // Sheet names are compared ignoring case, as Excel does, so a sheet named
                        // "tickmarks" is taken and no second sheet is added.
                        foreach (Worksheet s in sheets)
                        {
                            if (string.Equals(s.Name, tickmarksSheetName, StringComparison.OrdinalIgnoreCase))
                                return s;
                            // Sheets that do not match are released at once; the match is handed
                            // back unreleased.
                            Marshal.ReleaseComObject(s);
                        }
                        // Sheets.Add with no arguments puts the new sheet before the active sheet.
                        Worksheet result = (Worksheet) sheets.Add();
                        result.Name = tickmarksSheetName;
                        
                        return result;
                    }
                    return null;
                }
                finally
                {
                    if(sheets!=null)
                        Marshal.ReleaseComObject(sheets);
                    if(wb!=null)
                        Marshal.ReleaseComObject(wb);
                    if(wbs!=null)
                        Marshal.ReleaseComObject(wbs);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the workbook name "Document.Tickmarks", creating its header row on the Tickmarks
        /// sheet when the name is missing; the caller releases the returned Name.
        /// </summary>
        private Name GetTickmarksNamedRange()
        {
            try
            {
                Workbooks wbs = null;
                Workbook wb = null;
                Worksheet ws = null;
                
                try
                {
                    wbs = ExcelApp.Workbooks;
                    if (wbs.Count==0)
                        return null;
                    
                    wb = ExcelApp.ActiveWorkbook;
                    if (wb != null)
                    {
                        foreach (Name n in wb.Names)
                        {
                            if (n.Name == tickmarksRangeName)
                                return n;
                            Marshal.ReleaseComObject(n);
                        }
                        
                        ws = GetTickmarksSheet();
                        if (ws != null)
                        {
                            Range tableRange = null, cell = null;
                            try
                            {
                                tableRange = ws.UsedRange;
                                // The header goes in columns A to D of the first row below the
                                // used range. Example: on a fresh sheet UsedRange is A1 (Row 1,
                                // one row), so the header lands in A2:D2; with data in rows 3 to 7
                                // it lands in row 8.
                                Range first = (Range) ws.Cells[tableRange.Row+tableRange.Rows.Count, 1], last = (Range) ws.Cells[tableRange.Row+tableRange.Rows.Count, 4];
                                Marshal.ReleaseComObject(tableRange);
                                tableRange = ws.Range[first, last];
                                Marshal.ReleaseComObject(first);
                                Marshal.ReleaseComObject(last);
                                
                                cell = tableRange[1, 1];
                                cell.Value = "ID";
                                Marshal.ReleaseComObject(cell);
                                cell = tableRange[1, 2];
                                cell.Value = "Code";
                                Marshal.ReleaseComObject(cell);
                                cell = tableRange[1, 3];
                                cell.Value = "Symbol";
                                Marshal.ReleaseComObject(cell);
                                cell = tableRange[1, 4];
                                cell.Value = "Text";
                                
                                // The header row is hidden, so the table the name covers starts as
                                // this single hidden row and grows downward.
                                tableRange.Rows[1, Type.Missing].Hidden=true;

                                
                                // The new name refers to the one-row header range; AddTickmark
                                // later resizes it.
                                return ExcelApp.ActiveWorkbook.Names.Add(tickmarksRangeName, tableRange);
                            }
                            finally
                            {
                                if(cell!=null)
                                    Marshal.ReleaseComObject(cell);
                                if(tableRange!=null)
                                    Marshal.ReleaseComObject(tableRange);
                            }
                        }
                    }
                    return null;
                }
                finally
                {
                    if(ws!=null)
                        Marshal.ReleaseComObject(ws);
                    if(wb!=null)
                        Marshal.ReleaseComObject(wb);
                    if(wbs!=null)
                        Marshal.ReleaseComObject(wbs);
                }
            }
            catch
            {
                return null;
            }
        }

        protected override CustomXMLPart GetCustomXMLPartByNamespace(string ns)
        {
            try
            {
                Workbooks wbs = null;
                Workbook wb = null;
                
                try
                {
                    wbs = ExcelApp.Workbooks;
                    if (wbs.Count == 0)
                        return null;
                    
                    wb = ExcelApp.ActiveWorkbook;
                    if (wb != null)
                    {
                        CustomXMLParts parts = null;
                        CustomXMLParts selectedParts = null;
                        try
                        {
                            parts = wb.CustomXMLParts;
                            // SelectByNamespace may return several parts; COM collections are
                            // 1-based, so index 1 is the first. Both parts collections are
                            // released in finally after the item is taken.
                            selectedParts = parts.SelectByNamespace(ns);
                            if (selectedParts.Count > 0)
                            {
                                return selectedParts[1];
                            }
                        }
                        finally
                        {
                            if(selectedParts!=null)
                                Marshal.ReleaseComObject(selectedParts);
                            if(parts!=null)
                                Marshal.ReleaseComObject(parts);
                        }
                    }
                    return null;
                }
                finally
                {
                    if (wb != null)
                        Marshal.ReleaseComObject(wb);
                    if (wbs != null)
                        Marshal.ReleaseComObject(wbs);
                }
            }
            catch
            {
                // Any COM failure yields null, the same as a missing part.
                return null;
            }
        }

        /// <summary>
        /// Appends a tickmark row to the Document.Tickmarks table and links the current selection
        /// to its symbol cell. Nothing happens when the named range cannot be found or created;
        /// unlike the lookups, exceptions here reach the caller.
        /// </summary>
        public override void AddTickmark(TorvoNix.AuditDesktop.Tickmarks.Tickmark tickmark, string text)
        {
            Range rng = null;
            Name n = null;
            try
            {
                rng = (Range) ExcelApp.Selection;
                n = GetTickmarksNamedRange();
                if (n != null)
                {
                    Range r = null, lr = null, c = null;
                    try
                    {
                        r = n.RefersToRange;
                        // Grows the name by one row. Example: a name on A8:D8 (header only)
                        // becomes A8:D9, and row 9 receives the new entry.
                        Range resized = r.get_Resize(r.Rows.Count + 1, r.Columns.Count);
                        n.RefersTo = resized;
                        Marshal.ReleaseComObject(resized);
                        Marshal.ReleaseComObject(r);
                        // RefersToRange is read again because the earlier Range still covers the
                        // old size.
                        r = n.RefersToRange;
                        lr = r.Rows[r.Rows.Count, Type.Missing];
                        // Column B gets Code, C gets Symbols and D the text; column A under the ID
                        // header is not written.
                        c = lr.Cells[1, 2];
                        c.Value = tickmark.Code;
                        Marshal.ReleaseComObject(c);
                        c = lr.Cells[1, 3];
                        c.Value = tickmark.Symbols;
                        // get_Address with default arguments gives an absolute A1 address such as
                        // "$C$9".
                        string tickmarkAddress =
                            $"{c.get_Address(Type.Missing, Type.Missing, XlReferenceStyle.xlA1, Type.Missing, Type.Missing)}";
                        Marshal.ReleaseComObject(c);
                        c = lr.Cells[1, 4];
                        c.Value = text;

                        if (rng != null)
                        {
                            Hyperlinks hs = null;
                            Worksheet ws = null;
                            try
                            {
                                ws = r.Worksheet;
                                hs = rng.Hyperlinks;
                                // Address is empty and the target goes in SubAddress, e.g.
                                // "#Tickmarks!$C$9"; the fourth argument is the screen tip and the
                                // fifth the text shown in the selection.
                                hs.Add(rng, "",
                                    $"#{ws.Name}!{tickmarkAddress}",
                                    $"{tickmark.Symbols} ({tickmark.Code})",
                                    $"={ws.Name}!{tickmarkAddress}");
                            }
                            finally
                            {
                                if (ws != null)
                                    Marshal.ReleaseComObject(ws);
                                if (hs != null)
                                    Marshal.ReleaseComObject(hs);
                            }
                        }
                    }
                    finally
                    {
                        if(c!=null)
                            Marshal.ReleaseComObject(c);
                        if(lr!=null)
                            Marshal.ReleaseComObject(lr);
                        if(r!=null)
                            Marshal.ReleaseComObject(r);
                    }
                }
            }
            finally
            {
                if(n!=null)
                    Marshal.ReleaseComObject(n);
                if(rng!=null)
                    Marshal.ReleaseComObject(rng);
            }
        }

        #endregion
        
        /// <summary>
        /// A new form is created on every call.
        /// </summary>
        public override Form CreateTaskPane(AddinModule instance)
        {
            return new ExcelTaskPaneForm(instance);
        }
        
        /// <summary>
        /// Writes FALSE into the top-left cell of every workbook name whose text equals ID exactly
        /// (case-sensitive); names that do not match are only released.
        /// </summary>
        public override void DisableTableLoading(string ID)
        {
            Names names = ExcelApp.Names;
            Name name;
            try
            {
                // Names is 1-based, so the loop runs from 1 to Count inclusive; each Name is
                // released before the next.
                for (int i = 1; i <= names.Count; i++)
                {
                    name = names.Item(i, Type.Missing, Type.Missing);
                    if (name.Name.Equals(ID))
                    {
                        Range range = name.RefersToRange, cell = (Range) range.Cells[1, 1];
                        cell.Value = false;
                        Marshal.ReleaseComObject(cell);
                        Marshal.ReleaseComObject(range);
                    }
                    Marshal.ReleaseComObject(name);
                }
            }
            finally
            {
                Marshal.ReleaseComObject(names);
                names = null;
                name = null;
            }
        }

        /// <summary>
        /// Mirror of DisableTableLoading that writes TRUE into the same cell.
        /// </summary>
        public override void EnableTableLoading(string ID)
        {
            Names names = ExcelApp.Names;
            Name name;
            try
            {
                for (int i = 1; i <= names.Count; i++)
                {
                    name = names.Item(i, Type.Missing, Type.Missing);
                    if (name.Name.Equals(ID))
                    {
                        Range range = name.RefersToRange, cell = (Range) range.Cells[1, 1];
                        cell.Value = true;
                        Marshal.ReleaseComObject(cell);
                        Marshal.ReleaseComObject(range);
                    }
                    Marshal.ReleaseComObject(name);
                }
            }
            finally
            {
                Marshal.ReleaseComObject(names);
                names = null;
                name = null;
            }
        }
    }
}
