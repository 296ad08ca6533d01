namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// Kind of agent a device registers with. The Windows assistant is the server's Windows agent
    /// (1).
    /// </summary>
    public enum TipoAgent
    {
        Assistente = 1,
        Android = 2,
        Linux = 3,
        Mac = 4
    }
}
