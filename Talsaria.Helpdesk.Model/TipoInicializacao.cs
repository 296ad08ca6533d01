namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// Start type of a Windows service.
    /// </summary>
    public enum TipoInicializacao
    {
        Automatico = 1,
        Manual = 2,
        Desativado = 3,
        AutomaticoComAtraso = 4
    }
}
