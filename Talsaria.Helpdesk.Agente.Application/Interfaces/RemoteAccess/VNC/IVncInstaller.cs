/*
 * VNC service lifecycle: asynchronous install, synchronous uninstall, a file check, and an
 * installed query that returns a bool.
 */
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.VNC
{
    public interface IVncInstaller
    {
        ValueTask InstalarServicoAsync();
        void DesinstalarServico();
        void VerificaArquivoVNC();
        bool EstaInstalado();
    }
}
