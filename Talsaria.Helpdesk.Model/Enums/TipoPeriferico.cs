namespace Talsaria.Helpdesk.Model.Enums
{
    /// <summary>
    /// Kind of peripheral; stored as its number in periferico_dispositivo.tipo_id. Sound devices
    /// are the server's media kind (6).
    /// </summary>
    public enum TipoPeriferico
    {
        IMPRESSORA = 1,
        TECLADO = 2,
        MONITOR = 3,
        MOUSE = 4,
        CAMERA = 5,
        SOM = 6,
        OUTROS = 7
    }
}
