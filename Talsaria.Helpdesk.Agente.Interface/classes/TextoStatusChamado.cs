using Talsaria.Helpdesk.Linguagem;
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Agente.Interface.classes
{
    /// <summary>
    /// A ticket's status in the words of the dashboard tile that counts it.
    /// </summary>
    static class TextoStatusChamado
    {
        internal static string Obter(StatusChamado status)
        {
            switch (status)
            {
                case StatusChamado.Aberto:
                    return Resources.AG_ATENDIMENTO;
                case StatusChamado.EmAtendimento:
                    return Resources.EM_ATENDIMENTO;
                case StatusChamado.Agendado:
                    return Resources.AGENDADOS;
                case StatusChamado.Fechado:
                    return Resources.FINALIZADOS;
                default:
                    return status.ToString();
            }
        }
    }
}
