namespace Talsaria.Helpdesk.Dominio.Servico
{
    /// <summary>
    /// Fields every server reply carries: status_code is 200 when the request was carried out,
    /// error_code and error_msg say why it was not.
    /// </summary>
    public class BaseResponse
    {
        public int status_code { get; set; }
        public int error_code { get; set; }
        public string error_msg { get; set; }
    }
}
