namespace TorvoNix.AuditDesktop.OfficeAddins
{
    public class AddinSettings
    {
        public string Language { get; set; }
        public bool ProtectFields { get; set; }
    }
}
