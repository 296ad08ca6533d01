namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// Ticket status as the server numbers it.
    /// </summary>
    public enum StatusChamado
    {
        Aberto = 1,
        EmAtendimento = 2,
        Agendado = 3,
        Fechado = 4
    }
}
