using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.Getscreen
{
    /// <summary>
    /// Adds an update check and a copy step into the usr folder to IGetscreenOperations.
    /// </summary>
    public interface ILinuxGetscreenOperations : IGetscreenOperations
    {
        Task<bool> HasUpdateAsync();
        void CopyGetscreenTalsariaToUsrFolder();
    }
}
