namespace Talsaria.Helpdesk.Dominio.Servico.Instalacao
{
    /// <summary>
    /// Registers the device without credentials; the token travels inside the device.
    /// </summary>
    public class AdicionaDispositivoTokenRequest
    {
        public Talsaria.Helpdesk.Model.DispositivoInstalacao dispositivo { get; set; }
    }
}
