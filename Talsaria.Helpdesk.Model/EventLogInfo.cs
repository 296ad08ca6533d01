namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// One event read from the Windows event log; Id and Enviado come from ObjetoEnviado. Data is
    /// the creation time as yyyyMMddHHmmss.
    /// </summary>
    public class EventLogInfo : ObjetoEnviado
    {
        public int RecordId { get; set; }
        public string Data { get; set; }
        public string Source { get; set; }
        public string Mensagem { get; set; }
    }
}
