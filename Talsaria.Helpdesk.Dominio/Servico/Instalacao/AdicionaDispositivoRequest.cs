namespace Talsaria.Helpdesk.Dominio.Servico.Instalacao
{
    /// <summary>
    /// Registers the device with the user's credentials.
    /// </summary>
    public class AdicionaDispositivoRequest
    {
        public string usuario { get; set; }
        public string senha { get; set; }
        public Talsaria.Helpdesk.Model.DispositivoInstalacao dispositivo { get; set; }
    }
}
