/*
 * Two installation modes, Login (0) and Token (1), with fixed numeric values.
 */
namespace Talsaria.Helpdesk.Agente.Assistente
{
    internal enum TipoInstalacao
    {
        Login = 0,
        Token = 1
    }
}
