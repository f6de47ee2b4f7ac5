// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel), which cannot be had here: workbooks,
// worksheets, cells, names, comments, hyperlinks and XML maps held in memory, in the COM shapes the add-in
// calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlReferenceStyle { xlR1C1 = -4150, xlA1 = 1 }

    public class _Application
    {
        public Workbooks Workbooks { get; }
        public Workbook ActiveWorkbook { get; private set; }
        public object Selection { get; internal set; }
        /// <summary>The map the XML Source pane shows; the pane is shown once DisplayXMLSourcePane ran.</summary>
        public XmlMap XMLSourcePaneMap { get; private set; }
        public bool XMLSourcePaneVisible { get; private set; }

        public event Action<Workbook> NewWorkbook, WorkbookOpen, WorkbookActivate, WorkbookBeforeClose;
        public event Action<Workbook, object> WindowActivate, WindowDeactivate;

        protected _Application() { Workbooks = new Workbooks((Application)this); }

        public Application Application { get { return (Application)this; } }

        public Names Names { get { return ActiveWorkbook.Names; } }

        public void DisplayXMLSourcePane(object XmlMap = null)
        {
            XMLSourcePaneMap = XmlMap as XmlMap ?? XMLSourcePaneMap;
            XMLSourcePaneVisible = true;
        }

        internal void Opened(Workbook wb, bool existing)
        {
            (existing ? WorkbookOpen : NewWorkbook)?.Invoke(wb);
            wb.Activate();
        }

        internal void Activate(Workbook wb)
        {
            if (wb == ActiveWorkbook)
                return;
            if (ActiveWorkbook != null)
                WindowDeactivate?.Invoke(ActiveWorkbook, null);
            ActiveWorkbook = wb;
            Selection = wb?.ActiveSheet.Range["A1"];
            if (wb == null)
                return;
            WorkbookActivate?.Invoke(wb);
            WindowActivate?.Invoke(wb, null);
        }

        internal void Close(Workbook wb)
        {
            WorkbookBeforeClose?.Invoke(wb);
            Workbooks.List.Remove(wb);
            if (wb == ActiveWorkbook)
                Activate(Workbooks.List.LastOrDefault());
        }
    }

    public class Application : _Application { }

    public class Workbooks : IEnumerable
    {
        private readonly Application application;
        internal readonly List<Workbook> List = new List<Workbook>();

        internal Workbooks(Application application) { this.application = application; }

        public int Count { get { return List.Count; } }

        /// <summary>Opens the workbook at the path, or a new one of that name when no file is there.</summary>
        public Workbook Open(string Filename)
        {
            Workbook wb = new Workbook(application, System.IO.Path.GetFullPath(Filename));
            wb.CustomXMLParts.Load(Filename);
            List.Add(wb);
            application.Opened(wb, File.Exists(Filename));
            return wb;
        }

        public IEnumerator GetEnumerator() { return List.ToList().GetEnumerator(); }
    }

    public class Workbook
    {
        public Application Application { get; }
        public string FullName { get; }
        public Sheets Worksheets { get; }
        public Names Names { get; } = new Names();
        public XmlMaps XmlMaps { get; } = new XmlMaps();
        public CustomXMLParts CustomXMLParts { get; } = new CustomXMLParts();
        public Worksheet ActiveSheet { get; private set; }

        internal Workbook(Application application, string fullName)
        {
            Application = application;
            FullName = fullName;
            Worksheets = new Sheets(this);
            ActiveSheet = (Worksheet)Worksheets.Add();
        }

        public void Activate() { Application.Activate(this); }

        public void Close() { Application.Close(this); }

        /// <summary>The workbook's state as text, for the host window.</summary>
        public string Describe()
        {
            StringBuilder text = new StringBuilder();
            foreach (Worksheet ws in Worksheets)
                ws.Describe(text);
            foreach (Name n in Names)
                text.AppendLine("Name " + n.Name + " = " + n.RefersTo);
            foreach (XmlMap map in XmlMaps)
                text.AppendLine("XML map " + map.Name + (Application.XMLSourcePaneMap == map && Application.XMLSourcePaneVisible ? " (shown in the XML Source pane)" : ""));
            foreach (CustomXMLPart part in CustomXMLParts)
                text.AppendLine("Custom XML part " + part.XML);
            return text.ToString();
        }
    }

    public class Sheets : IEnumerable
    {
        private readonly Workbook workbook;
        private readonly List<Worksheet> sheets = new List<Worksheet>();

        internal Sheets(Workbook workbook) { this.workbook = workbook; }

        public object Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            Worksheet ws = new Worksheet(workbook, "Sheet" + (sheets.Count + 1));
            sheets.Add(ws);
            return ws;
        }

        public IEnumerator GetEnumerator() { return sheets.ToList().GetEnumerator(); }
    }

    internal class Cell
    {
        public object Value;
        public string Formula;
        public bool Locked = true;
        public Comment Comment;
        public Hyperlinks Hyperlinks = new Hyperlinks();
    }

    public class Worksheet
    {
        internal readonly SortedDictionary<(int Row, int Column), Cell> Data = new SortedDictionary<(int, int), Cell>();
        internal readonly HashSet<int> HiddenRows = new HashSet<int>();

        internal Worksheet(Workbook parent, string name) { Parent = parent; Name = name; }

        public Workbook Parent { get; }
        private string name;
        /// <summary>As in Excel, a name that another sheet of the workbook has, in any case, is refused.</summary>
        public string Name
        {
            get { return name; }
            set
            {
                if (Parent.Worksheets.Cast<Worksheet>().Any(s => s != this && string.Equals(s.Name, value, StringComparison.OrdinalIgnoreCase)))
                    throw new System.Runtime.InteropServices.COMException("That name is already taken.");
                name = value;
            }
        }

        /// <summary>The whole sheet: Range[cell1, cell2] spans two cells, Range["B2:C3"] takes an address.</summary>
        public Range Range { get { return new Range(this, 1, 1, 1048576, 16384); } }
        public Range Cells { get { return Range; } }

        public Range UsedRange
        {
            get
            {
                var used = Data.Where(d => d.Value.Value != null || d.Value.Formula != null).Select(d => d.Key).ToList();
                if (used.Count == 0)
                    return new Range(this, 1, 1, 1, 1);
                return new Range(this, used.Min(k => k.Row), used.Min(k => k.Column), used.Max(k => k.Row), used.Max(k => k.Column));
            }
        }

        internal Cell Cell(int row, int column)
        {
            if (!Data.TryGetValue((row, column), out Cell cell))
                Data[(row, column)] = cell = new Cell();
            return cell;
        }

        internal void Describe(StringBuilder text)
        {
            text.AppendLine("Sheet " + Name);
            foreach (var d in Data.Where(d => d.Value.Value != null || d.Value.Formula != null || d.Value.Comment != null || d.Value.Hyperlinks.Count > 0 || !d.Value.Locked))
            {
                Cell c = d.Value;
                text.Append("  " + Excel.Range.A1(d.Key.Row, d.Key.Column) + (HiddenRows.Contains(d.Key.Row) ? " (hidden row)" : "") + ": ");
                text.Append(c.Formula ?? Convert.ToString(c.Value));
                text.Append(c.Locked ? " [locked]" : " [unlocked]");
                text.Append(c.Comment == null ? "" : " [comment: " + c.Comment.Text() + "]");
                foreach (Hyperlink h in c.Hyperlinks)
                    text.Append(" [link to " + h.SubAddress + "]");
                text.AppendLine();
            }
        }
    }

    /// <summary>
    /// A block of cells. Rows and Columns give the same block indexed by row or by column; the indexer
    /// takes a row and column relative to the block, a row (or column) of Rows (or Columns), two cells to
    /// span, or an A1 address.
    /// </summary>
    public class Range : IEnumerable
    {
        private readonly int r1, c1, r2, c2;
        private readonly char by;

        internal Range(Worksheet ws, int r1, int c1, int r2, int c2, char by = 'c')
        {
            Worksheet = ws;
            this.r1 = r1; this.c1 = c1; this.r2 = r2; this.c2 = c2; this.by = by;
        }

        public Worksheet Worksheet { get; }
        public int Row { get { return r1; } }
        public Range Rows { get { return new Range(Worksheet, r1, c1, r2, c2, 'r'); } }
        public Range Columns { get { return new Range(Worksheet, r1, c1, r2, c2, 'l'); } }
        public Range Cells { get { return new Range(Worksheet, r1, c1, r2, c2); } }
        public int Count { get { return by == 'r' ? r2 - r1 + 1 : by == 'l' ? c2 - c1 + 1 : (r2 - r1 + 1) * (c2 - c1 + 1); } }

        public Range this[object RowIndex, object ColumnIndex = null]
        {
            get
            {
                if (RowIndex is Range a && ColumnIndex is Range b)
                    return new Range(Worksheet, Math.Min(a.r1, b.r1), Math.Min(a.c1, b.c1), Math.Max(a.r2, b.r2), Math.Max(a.c2, b.c2));
                if (RowIndex is string address)
                    return Parse(Worksheet, address);
                int i = Convert.ToInt32(RowIndex);
                if (by == 'r')
                    return new Range(Worksheet, r1 + i - 1, c1, r1 + i - 1, c2);
                if (by == 'l')
                    return new Range(Worksheet, r1, c1 + i - 1, r2, c1 + i - 1);
                int j = Convert.ToInt32(ColumnIndex);
                return new Range(Worksheet, r1 + i - 1, c1 + j - 1, r1 + i - 1, c1 + j - 1);
            }
        }

        private IEnumerable<Cell> AllCells()
        {
            for (int r = r1; r <= r2; r++)
                for (int c = c1; c <= c2; c++)
                    yield return Worksheet.Cell(r, c);
        }

        private Cell First { get { return Worksheet.Cell(r1, c1); } }

        public object Value
        {
            get { return First.Value; }
            set { foreach (Cell c in AllCells()) { c.Value = value; c.Formula = null; } }
        }

        public object Formula
        {
            get { return First.Formula ?? Convert.ToString(First.Value); }
            set
            {
                string formula = Convert.ToString(value);
                foreach (Cell c in AllCells())
                {
                    c.Formula = formula.StartsWith("=") ? formula : null;
                    c.Value = formula.StartsWith("=") || formula == "" ? null : formula;
                }
            }
        }

        public bool Locked
        {
            get { return First.Locked; }
            set { foreach (Cell c in AllCells()) c.Locked = value; }
        }

        public bool Hidden
        {
            get { return Worksheet.HiddenRows.Contains(r1); }
            set { for (int r = r1; r <= r2; r++) if (value) Worksheet.HiddenRows.Add(r); else Worksheet.HiddenRows.Remove(r); }
        }

        /// <summary>The workbook name that refers to exactly this range; setting it adds a name.</summary>
        public object Name
        {
            get { return Worksheet.Parent.Names.Cast<Name>().FirstOrDefault(n => n.RefersTo.Equals(RefersTo)); }
            set { Worksheet.Parent.Names.Add(value, this); }
        }

        internal string RefersTo { get { return "=" + Worksheet.Name + "!" + get_Address(); } }

        public Comment Comment { get { return First.Comment; } }

        /// <summary>As in Excel, a cell that already has a comment refuses another.</summary>
        public Comment AddComment(object Text = null)
        {
            if (First.Comment != null)
                throw new InvalidOperationException("The cell already has a comment.");
            return First.Comment = new Comment(Convert.ToString(Text));
        }

        public Hyperlinks Hyperlinks { get { return First.Hyperlinks; } }

        public void Select() { Worksheet.Parent.Application.Selection = this; }

        public Range get_Resize(object RowSize = null, object ColumnSize = null)
        {
            return new Range(Worksheet, r1, c1, r1 + Convert.ToInt32(RowSize ?? r2 - r1 + 1) - 1, c1 + Convert.ToInt32(ColumnSize ?? c2 - c1 + 1) - 1);
        }

        public string get_Address(object RowAbsolute = null, object ColumnAbsolute = null, XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1, object External = null, object RelativeTo = null)
        {
            string first = A1(r1, c1, "$");
            return r1 == r2 && c1 == c2 ? first : first + ":" + A1(r2, c2, "$");
        }

        internal static string A1(int row, int column, string absolute = "")
        {
            string letters = "";
            for (int c = column; c > 0; c = (c - 1) / 26)
                letters = (char)('A' + (c - 1) % 26) + letters;
            return absolute + letters + absolute + row;
        }

        internal static Range Parse(Worksheet ws, string address)
        {
            var cells = Regex.Matches(address.Replace("$", "").ToUpperInvariant(), "([A-Z]+)([0-9]+)").Cast<Match>()
                .Select(m => (Row: int.Parse(m.Groups[2].Value), Column: m.Groups[1].Value.Aggregate(0, (n, l) => n * 26 + l - 'A' + 1))).ToList();
            if (cells.Count == 0)
                throw new ArgumentException("Not a cell address: " + address);
            return new Range(ws, cells[0].Row, cells[0].Column, cells.Last().Row, cells.Last().Column);
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 1; i <= Count; i++)
                yield return by == 'c' ? this[(i - 1) / (c2 - c1 + 1) + 1, (i - 1) % (c2 - c1 + 1) + 1] : this[i];
        }
    }

    public class Comment
    {
        private readonly string text;

        internal Comment(string text) { this.text = text; }

        public string Text(object Text = null, object Start = null, object Overwrite = null) { return text; }
    }

    public class Hyperlink
    {
        public string SubAddress { get; set; }
    }

    public class Hyperlinks : List<Hyperlink>
    {
        /// <summary>As in Excel, the text to display becomes the anchor's content, a formula when it starts with =.</summary>
        public object Add(object Anchor, string Address, object SubAddress = null, object ScreenTip = null, object TextToDisplay = null)
        {
            Hyperlink link = new Hyperlink { SubAddress = (string)SubAddress };
            if (TextToDisplay != null)
                ((Range)Anchor).Formula = TextToDisplay;
            ((Range)Anchor).Hyperlinks.Add(link);
            return link;
        }
    }

    /// <summary>A workbook name (an interface, as in Excel, since it has a member of its own name).</summary>
    public interface Name
    {
        string Name { get; }
        Range RefersToRange { get; }
        object RefersTo { get; set; }
    }

    internal class NameClass : Name
    {
        internal NameClass(string name, Range range) { this.Name = name; RefersToRange = range; }

        public string Name { get; }
        public Range RefersToRange { get; private set; }

        public object RefersTo
        {
            get { return RefersToRange.RefersTo; }
            set { RefersToRange = value as Range ?? Range.Parse(RefersToRange.Worksheet, Convert.ToString(value).Split('!').Last()); }
        }
    }

    public class Names : IEnumerable
    {
        private readonly List<Name> names = new List<Name>();

        public int Count { get { return names.Count; } }

        public Name Item(object Index = null, object IndexLocal = null, object RefersTo = null)
        {
            return Index is string name ? names.First(n => n.Name == name) : names[Convert.ToInt32(Index) - 1];
        }

        public Name Add(object Name = null, object RefersTo = null, object Visible = null, object MacroType = null, object ShortcutKey = null, object Category = null, object NameLocal = null)
        {
            Name name = new NameClass(Convert.ToString(Name), (Range)RefersTo);
            names.RemoveAll(n => n.Name == name.Name);
            names.Add(name);
            return name;
        }

        public IEnumerator GetEnumerator() { return names.ToList().GetEnumerator(); }
    }

    public class XmlMap
    {
        public string Name { get; set; }
    }

    public class XmlMaps : IEnumerable
    {
        private readonly List<XmlMap> maps = new List<XmlMap>();

        /// <summary>Adds a map from an XML schema, named after the schema's root element, as Excel does.</summary>
        public XmlMap Add(string Schema, object RootElementName = null)
        {
            XNamespace xs = "http://www.w3.org/2001/XMLSchema";
            XElement root = XDocument.Parse(Schema).Root.Element(xs + "element");
            if (root == null)
                throw new ArgumentException("The schema declares no root element.");
            XmlMap map = new XmlMap { Name = (string)root.Attribute("name") + "_Map" };
            maps.Add(map);
            return map;
        }

        public IEnumerator GetEnumerator() { return maps.ToList().GetEnumerator(); }
    }
}
