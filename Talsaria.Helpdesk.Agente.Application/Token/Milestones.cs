namespace Talsaria.Helpdesk.Agente.Application.Token
{
    /// <summary>
    /// Results of installing the token from the command line. SUCCESS lets the agent run on with the
    /// new token; any other result ends it, as the process exit code.
    /// </summary>
    public enum Milestones
    {
        SUCCESS = 1,
        PREVIOUS_INSTALLATY = 2,
        INVALID_OPTION_MENU = 3,
        VALIDATION_ERROR = 4,
        ERROR = 5
    }
}
