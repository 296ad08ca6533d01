/*
 * Single flag that says whether remote access is used.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
    [ExcludeFromCodeCoverage]
    public class ConfiguracaoAcessoRemotoDTO
    {
        public bool utiliza_acesso_remoto { get; set; }
    }
}
