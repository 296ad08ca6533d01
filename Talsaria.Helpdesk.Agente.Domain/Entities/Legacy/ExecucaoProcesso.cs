/*
 * Running-process record with name, description, path, version and start as strings.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

[ExcludeFromCodeCoverage]
public class ExecucaoProcesso
{
    public string NomeProcesso { get; set; }
    public string Descricao { get; set; }
    public string Caminho { get; set; }
    public string Versao { get; set; }
    public string DataInicio { get; set; }
}
