namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// Kind of device being registered.
    /// </summary>
    public enum TipoDispositivo
    {
        Desktop = 0,
        Celular = 1
    }
}
