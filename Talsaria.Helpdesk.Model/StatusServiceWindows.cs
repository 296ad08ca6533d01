namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// State of a Windows service; stored as its number in windows_service.status.
    /// </summary>
    public enum StatusServiceWindows
    {
        Iniciado = 1,
        Parado = 2,
        Pausado = 3,
        Executavel = 4,
        Dormente = 5,
        Zumbi = 6
    }
}
