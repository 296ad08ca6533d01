namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// Interface language kept in configuracao.idioma; 0, the value of a row that never set it, is
    /// Portuguese.
    /// </summary>
    public enum Idioma
    {
        Portugues = 0,
        Ingles = 1,
        Espanhol = 2
    }
}
