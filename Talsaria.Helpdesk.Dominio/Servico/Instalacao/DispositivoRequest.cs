namespace Talsaria.Helpdesk.Dominio.Servico.Instalacao
{
    /// <summary>
    /// Property names are kept lowercase because they are the serialized field names.
    /// </summary>
    public class DispositivoRequest
    {
        public string cliente_id { get; set; }
        public string macaddress { get; set; }
    }
}
