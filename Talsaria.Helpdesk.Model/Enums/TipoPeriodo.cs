namespace Talsaria.Helpdesk.Model.Enums
{
    /// <summary>
    /// Unit of a trigger's period.
    /// </summary>
    public enum TipoPeriodo
    {
        dias = 1,
        semanas = 2,
        meses = 3,
        anos = 4
    }
}
