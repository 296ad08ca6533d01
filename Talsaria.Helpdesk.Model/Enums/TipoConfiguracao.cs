namespace Talsaria.Helpdesk.Model.Enums
{
    /// <summary>
    /// What a block directive locks; its value is a TipoBloqueioMidiaRemovivel number.
    /// </summary>
    public enum TipoConfiguracao
    {
        BloqueioUSB = 1,
        BloqueioDrive = 2
    }
}
