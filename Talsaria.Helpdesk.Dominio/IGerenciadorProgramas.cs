/*
 * Declares one parameterless operation with no return value for implementers to supply.
 */
namespace Talsaria.Helpdesk.Dominio
{
    public interface IGerenciadorProgramas
    {
        void VerificarProgramasInstalados();
    }
}
