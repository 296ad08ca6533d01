/*
 * Monitoring-parameter record without steps. Its names and types differ from the compared entity:
 * ServicoNome, a nullable long ScriptExtensao, and an added Finalizado.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

[ExcludeFromCodeCoverage]
public class ParametroMonitoramento
{
    public long? Id { get; set; }
    public long? TipoCondicaoId { get; set; }
    public string ServicoNome { get; set; }
    public long? GatilhoAcaoPadraoId { get; set; }
    public long? CategoriaPrimariaId { get; set; }
    public long? CategoriaSecundariaId { get; set; }
    public long? TecnicoId { get; set; }
    public string Script { get; set; }
    public long? ScriptExtensao { get; set; }
    public long? TipoAcaoId { get; set; }
    public long? Finalizado { get; set; }
    public string EmailEnvio { get; set; }
}
