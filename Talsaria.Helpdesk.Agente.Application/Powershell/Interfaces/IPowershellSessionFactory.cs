namespace Talsaria.Helpdesk.Agente.Application.Powershell.Interfaces
{
    /// <summary>
    /// Builds new PowerShell sessions, keeping their construction out of callers.
    /// </summary>
    public interface IPowershellSessionFactory
    {
        IPowershellSession CreatePowershellSession();
    }
}
