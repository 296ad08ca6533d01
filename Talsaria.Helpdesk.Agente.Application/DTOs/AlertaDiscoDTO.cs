/*
 * Disk alert that adds a unidade name to the base alert fields.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
    [ExcludeFromCodeCoverage]
    public class AlertaDiscoDTO : AlertaDTO
    {
        public string unidade_nome { get; set; }
    }
}
