namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// Whether a key event presses or releases the key.
    /// </summary>
    public enum TipoEventoTecla
    {
        Pressionar,
        Soltar
    }
}
