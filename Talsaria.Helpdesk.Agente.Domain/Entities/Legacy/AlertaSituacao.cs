/*
 * Plain alert-status record: two nullable long members and two strings.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;


public class AlertaSituacao
{
    public long? AlertaTipoId { get; set; }
    public long? Situacao { get; set; }
    public string Data { get; set; }
    public string Tag { get; set; }
}
