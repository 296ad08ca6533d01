namespace Talsaria.Helpdesk.Model.Enums
{
    /// <summary>
    /// Lock state of removable media; stored as its number in the configuracao table.
    /// </summary>
    public enum TipoBloqueioMidiaRemovivel
    {
        Liberado = 1,
        BloqueioSomenteLeitura = 2,
        BloqueioTotal = 3
    }
}
