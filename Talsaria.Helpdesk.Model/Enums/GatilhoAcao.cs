namespace Talsaria.Helpdesk.Model.Enums
{
    /// <summary>
    /// Action a monitoring trigger takes.
    /// </summary>
    public enum GatilhoAcao
    {
        Reiniciar = 1,
        EnviarEmail = 2,
        EnviarAlerta = 3,
        CriarChamado = 4,
        UtilizarScript = 5
    }
}
