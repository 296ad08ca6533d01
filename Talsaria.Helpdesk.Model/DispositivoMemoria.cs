namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// One memory module (Win32_PhysicalMemory); tipo_id is its SMBIOS memory type.
    /// </summary>
    public class DispositivoMemoria
    {
        public string capacidade { get; set; }
        public string numero { get; set; }
        public string fabricante { get; set; }
        public string local { get; set; }
        public string serial { get; set; }
        public string velocidade { get; set; }
        public int tipo_id { get; set; }
    }
}
