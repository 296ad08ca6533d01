namespace Talsaria.Helpdesk.Model.Enums
{
    /// <summary>
    /// Role of a drive: the one holding the system, another fixed drive, or removable media.
    /// </summary>
    public enum SystemDisk
    {
        DiscoSistema = 1,
        NaoSistema = 4,
        Removivel = 5
    }
}
