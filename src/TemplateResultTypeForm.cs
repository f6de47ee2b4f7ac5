/*
 * A modal dialog that lets the user pick a result type and an optional report name, and returns
 * them as a single function-call string.
 */
using System.Windows.Forms;

namespace TorvoNix.AuditDesktop.OfficeAddins
{
    public partial class TemplateResultTypeForm : Form
    {
        public TemplateResultTypeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OK with type "Table" and name "Main" gives "Table('Main')", an empty name gives
        /// "Table()", and any other dialog result gives "".
        /// </summary>
        public string GetResult()
        {
            if (ShowDialog() == DialogResult.OK)
            {
                return string.Format("{0}({1})", cbResultType.Text, string.IsNullOrEmpty(edReportName.Text) ? "" : string.Format("'{0}'", edReportName.Text));
            }
            else
            {
                return "";
            }
        }
    }
    public class TemplateResultTypeItem
    {
        public string Name { get; set; }
        public string Label { get; set; }

        public TemplateResultTypeItem(string name, string label)
        {
            Name = name;
            Label = label;
        }
    }
}
