/*
 * Monitoring step record with nullable long codes and counts, plus a string Script and a string
 * InicioVerificacao.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

[ExcludeFromCodeCoverage]
public class PassoMonitoramento
{
    public long? Id { get; set; }
    /// <summary>
    /// ParametroId holds the owning parameter's Id as a nullable long.
    /// </summary>
    public long? ParametroId { get; set; }
    public long? QuantidadeExecucao { get; set; }
    public long? TipoPeriodoId { get; set; }
    public long? QuantidadePeriodo { get; set; }
    public long? TipoAcaoId { get; set; }
    /// <summary>
    /// Ordem is nullable, so steps without it have no defined position.
    /// </summary>
    public long? Ordem { get; set; }
    public long? GatilhoAcaoId { get; set; }
    public string Script { get; set; }
    public long? ScriptExtensao { get; set; }
    public string InicioVerificacao { get; set; }
    public long? TotalVerificacao { get; set; }
    public long? CategoriaPrimariaId { get; set; }
    public long? CategoriaSecundariaId { get; set; }
    public long? TecnicoId { get; set; }
    public long? Finalizado { get; set; }
    public string EmailEnvio { get; set; }
}
