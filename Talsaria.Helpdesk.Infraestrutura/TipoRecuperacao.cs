/*
 * Recovery action kinds, where None is 0 and is therefore the default of Recuperacao.Type.
 */
namespace Talsaria.Helpdesk.Infraestrutura
{
    public enum TipoRecuperacao
    {
        None = 0,
        RestartService = 1,
        RebootComputer = 2,
        RunCommand = 3
    }
}
