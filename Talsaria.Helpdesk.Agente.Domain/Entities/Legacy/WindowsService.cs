/*
 * Windows service record with a non-nullable Id, nullable long Status and TipoInicializacao codes,
 * and string descriptors.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

[ExcludeFromCodeCoverage]
public class WindowsService
{
    public string Nome { get; set; }
    public string Descricao { get; set; }
    public string Apelido { get; set; }
    public string Caminho { get; set; }
    public long? Status { get; set; }
    public long? TipoInicializacao { get; set; }
    public string DataInstalacao { get; set; }
    public long Id { get; set; }
}
