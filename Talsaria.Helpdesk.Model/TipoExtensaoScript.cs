namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// Script language of a directive, told by its file extension.
    /// </summary>
    public enum TipoExtensaoScript
    {
        bat = 1,
        vbs = 2,
        sh = 3,
        powershell = 4
    }
}
