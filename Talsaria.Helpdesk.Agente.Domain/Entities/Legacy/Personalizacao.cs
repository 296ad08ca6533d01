/*
 * Agent appearance and connectivity settings. The indicator and interval members are nullable
 * long, and links and colors are strings.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

[ExcludeFromCodeCoverage]
public class Personalizacao
{
    public long? Id { get; set; }
    public string HeaderCor { get; set; }
    public string LinkIconeOnline { get; set; }
    public string LinkIconeOffline { get; set; }
    public long? VisualizaQrcode { get; set; }
    public long? ExecutaPing { get; set; }
    public string UrlTemporeal { get; set; }
    public long? UtilizaWebsocket { get; set; }
    public long? TempoPing { get; set; }
    public string UrlWebsocket { get; set; }
}
