using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Uninstall
{
    /// <summary>
    /// Removes desktop shortcut icons.
    /// </summary>
    public interface IDesktopIconRemover
    {
        /// <summary>
        /// Remove o ícone do usuário atual
        /// </summary>
        /// <param name="iconName"></param>
        /// <returns></returns>
        bool RemoveIcon(string iconName);

        /// <summary>
        /// Remove o ícone de todos os usuários do Windows, um a um
        /// </summary>
        /// <param name="iconName"></param>
        /// <returns></returns>
        bool RemoveIconForAllUsers(string iconName);
    }
}
