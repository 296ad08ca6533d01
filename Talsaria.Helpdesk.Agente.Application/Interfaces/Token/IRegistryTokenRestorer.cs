using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Token
{
    /// <summary>
    /// Responsável por restaurar o Token do registro, caso esteja faltando por algum motivo. Em vez
    /// de baixar da core ou fazer autenticação, copiar o
    /// </summary>
    public interface IRegistryTokenRestorer
    {
        /// <summary>
        /// Copies a missing token back from an existing registry value.
        /// </summary>
        Task RestoreToken();
    }
}
