namespace Talsaria.Helpdesk.Model.Enums
{
    /// <summary>
    /// Remote access tool a session uses; stored as its number in acesso_remoto.tipo.
    /// </summary>
    public enum TipoSessaoRemota
    {
        VNC,
        GetScreen
    }
}
