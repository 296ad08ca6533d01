/*
 * Flat remote-access record with no behavior, excluded from code coverage. Identifiers and codes
 * are nullable long, while Tempo, Data, the repeater port and everything else are strings that
 * readers must parse themselves.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;


[ExcludeFromCodeCoverage]
public class AcessoRemoto
{
    public long? Id { get; set; }
    public string Tempo { get; set; }
    public string Token { get; set; }
    public string Usuario { get; set; }
    public long? Status { get; set; }
    public string ClientVnc { get; set; }
    public string Foto { get; set; }
    public string Empresa { get; set; }
    public string Data { get; set; }
    public long? Tipo { get; set; }
    public string EnderecoRepeater { get; set; }
    public string PortaRepeater { get; set; }
    /// <summary>
    /// Nullable long, like Status and Tipo, so an unset value stays distinct from zero.
    /// </summary>
    public long? AcessaAposExpiracaoTempo { get; set; }

    public string ParametrosInifile { get; set; }

    public string NomeUsuario { get; set; }

    public string NomeComputador { get; set; }

}
