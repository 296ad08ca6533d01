namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers
{
    /// <summary>
    /// The platforms the agent runs on, by the names SupportedOSPlatform takes.
    /// </summary>
    public enum Platform
    {
        Windows,
        Linux,
        MacOS
    }
}
