namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// Ticket list filter. The status filters carry the StatusChamado numbers; the others select
    /// by owner or rating.
    /// </summary>
    public enum FiltroChamado
    {
        Todos = 0,
        Aberto = 1,
        EmAtendimento = 2,
        Agendado = 3,
        Finalizado = 4,
        MeusChamados = 5,
        NaoAvaliados = 6
    }
}
