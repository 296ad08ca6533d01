using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.UserInfo
{
    /// <summary>
    /// Writes the personalization name and image into the registry.
    /// </summary>
    public interface IUpdatePersonalizationInfo
    {
        /// <summary>
        /// Atualiza o nome e a imagem de personalziação no registro
        /// </summary>
        /// <returns></returns>
        Task UpdatePersonalizationAsync();
    }
}
