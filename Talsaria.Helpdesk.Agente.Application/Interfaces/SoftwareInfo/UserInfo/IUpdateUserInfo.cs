using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.UserInfo
{
    /// <summary>
    /// Refreshes all user registration data in one call.
    /// </summary>
    public interface IUpdateUserInfo
    {
        /// <summary>
        /// Atualiza o registro do .NET, Chrome, Office, nome e a imagem de personalziação no registro (Windows)
        /// </summary>
        /// <returns></returns>
        Task UpdateRegistrationAsync();
    }
}
