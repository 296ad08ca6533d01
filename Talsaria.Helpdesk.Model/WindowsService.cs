using System;

namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// A Windows service of the device.
    /// </summary>
    public class WindowsService
    {
        public string nome { get; set; }
        public string descricao { get; set; }
        public string display_name { get; set; }
        public string path_name { get; set; }
        public StatusServiceWindows StatusServiceWindows { get; set; }
        public TipoInicializacao TipoInicializacao { get; set; }
        public DateTime data_instalacao { get; set; }
    }
}
