using System.Windows.Forms;

namespace TorvoNix.AuditDesktop.Tickmarks
{
    /// <summary>Edits a tickmark list in place: one grid row a tickmark, rows can be added and removed.</summary>
    public class TickmarksForm : Form
    {
        private readonly BindingSource tickmarksBindingSource = new BindingSource();

        public DataGridView tickmarksDataGridView = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false };
        public Button btOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
        public Button btCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public TickmarksForm()
        {
            Text = "Tickmarks";
            ClientSize = new System.Drawing.Size(520, 320);
            StartPosition = FormStartPosition.CenterParent;
            tickmarksDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Code", HeaderText = "Code" });
            tickmarksDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Symbols", HeaderText = "Symbols" });
            tickmarksDataGridView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Description", HeaderText = "Description", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { btCancel, btOk });
            btOk.TabIndex = 0;
            btCancel.TabIndex = 1;
            Controls.Add(tickmarksDataGridView);
            Controls.Add(buttons);
            AcceptButton = btOk;
            CancelButton = btCancel;
        }

        public Tickmarks Tickmarks
        {
            get { return (Tickmarks)tickmarksBindingSource.DataSource; }
            set
            {
                tickmarksBindingSource.DataSource = value;
                tickmarksDataGridView.DataSource = tickmarksBindingSource;
            }
        }
    }
}
