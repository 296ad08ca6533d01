namespace Talsaria.Helpdesk.Agente.Application.SoftwareOptions
{
    /// <summary>
    /// Exit codes of the command-line options; 0 is not among them, since it means carry on.
    /// </summary>
    public enum ExitEnum
    {
        ComErro = -1,
        ApenasAjuda = 2
    }
}
