/*
 * Alert configuration extended with one integer condition, condicao_alerta.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
    [ExcludeFromCodeCoverage]
    public class ConfiguracaoAlertaCondicaoUnicaDTO : ConfiguracaoAlertaDTO
    {
        public int condicao_alerta { get; set; }
    }
}
