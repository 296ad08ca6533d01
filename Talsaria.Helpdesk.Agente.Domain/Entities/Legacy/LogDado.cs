/*
 * Log-line record holding a single message string.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

[ExcludeFromCodeCoverage]
public class LogDado
{
    public string Mensagem { get; set; }
}
