using System.Windows.Forms;

namespace TorvoNix.AuditDesktop.Tickmarks
{
    /// <summary>Asks for the text that goes with a tickmark being inserted.</summary>
    public class TickmarksAddForm : Form
    {
        public TextBox meText = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };

        public TickmarksAddForm()
        {
            Text = "Tickmark text";
            ClientSize = new System.Drawing.Size(360, 160);
            StartPosition = FormStartPosition.CenterParent;
            Button btOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button btCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { btCancel, btOk });
            btOk.TabIndex = 0;
            btCancel.TabIndex = 1;
            Controls.Add(meText);
            Controls.Add(buttons);
            AcceptButton = btOk;
            CancelButton = btCancel;
        }
    }
}
