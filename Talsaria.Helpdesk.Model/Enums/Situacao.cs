namespace Talsaria.Helpdesk.Model.Enums
{
    /// <summary>
    /// Last state recorded for an alert type; the numbers start at 1, so 0 is no state.
    /// </summary>
    public enum Situacao
    {
        Erro = 1,
        Sucesso = 2
    }
}
