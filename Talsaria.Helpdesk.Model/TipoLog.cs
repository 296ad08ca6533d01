namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// Kind of entry in a ticket's history.
    /// </summary>
    public enum TipoLog
    {
        Acompanhamento = 1
    }
}
