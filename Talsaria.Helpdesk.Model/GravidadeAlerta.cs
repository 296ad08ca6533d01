namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// Alert severity as the server numbers it. Major is the error level (2), between Warning and
    /// Critical.
    /// </summary>
    public enum GravidadeAlerta
    {
        Information = 0,
        Warning = 1,
        Major = 2,
        Critical = 3,
        Success = 4
    }
}
