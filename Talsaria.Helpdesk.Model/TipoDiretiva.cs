namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// How often a directive runs.
    /// </summary>
    public enum TipoDiretiva
    {
        Continuo = 1,
        UnicaVez = 2,
        Diario = 3,
        Semanal = 4,
        Mensal = 5
    }
}
