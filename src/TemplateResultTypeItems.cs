/*
 * A fixed list of three template result types, RTF, RTFBR and DOCX, each paired with a localized
 * label from Strings, in that order; it exposes no class interface to COM.
 */
using System.Windows.Forms;

namespace TorvoNix.AuditDesktop.OfficeAddins
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class TemplateResultTypeItems : System.Collections.Generic.List<TemplateResultTypeItem>
    {
        public TemplateResultTypeItems()
        {
            Add(new TemplateResultTypeItem("RTF", Strings.resultTypeRTF));
            Add(new TemplateResultTypeItem("RTFBR", Strings.resultTypeRTFBR));
            Add(new TemplateResultTypeItem("DOCX", Strings.resultTypeDocX));
        }
    }
}
