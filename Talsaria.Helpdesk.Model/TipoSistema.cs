namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// Whether the operating system is a server or a desktop edition.
    /// </summary>
    public enum TipoSistema
    {
        Servidor,
        Desktop
    }
}
