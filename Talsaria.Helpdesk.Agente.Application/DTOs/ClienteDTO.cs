/*
 * Client reference made of a numeric id and a text value.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
    [ExcludeFromCodeCoverage]
    public class ClienteDTO
    {
        public int id { get; set; }
        public string text { get; set; }
    }
}
