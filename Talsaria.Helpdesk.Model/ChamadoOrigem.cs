namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// Where a ticket was opened from.
    /// </summary>
    public enum ChamadoOrigem
    {
        Interface = 1
    }
}
