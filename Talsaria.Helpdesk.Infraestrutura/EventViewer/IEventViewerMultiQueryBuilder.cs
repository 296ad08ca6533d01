using System.Collections.Generic;
using System.Diagnostics.Tracing;

namespace Talsaria.Helpdesk.Infraestrutura.EventViewer
{
    /// <summary>
    /// Classe que cria um filtro de WMI para buscar eventos de mais de um nivel.
    /// Caso o EventID não seja informado, será retornado eventos de todas as categrias, exceto as mensagens informativas.
    /// </summary>
    public interface IEventViewerMultiQueryBuilder
    {
        /// <summary>
        /// Cria uma query com os niveis de erros somente.
        /// Erro crítico, Erro e Aviso.
        /// </summary>
        /// <returns></returns>
        IEventViewerMultiQueryBuilder CreateDefaultQuery();

        /// <summary>
        /// Obtém a query de acordo com o nivel informado.
        /// </summary>
        /// <param name="level">Nivel da Query</param>
        /// <returns></returns>
        EventQuery this[EventLevel level] { get; }

        ///Limpar os filtros passados para o método BuildQuery
        void ClearQuery();

        /// <summary>
        /// Constroi novo filtro de Query para busca de eventos.
        /// Caso o EventID não seja informado, será retornado eventos de todas as categrias, exceto as mensagens informativas.
        /// </summary>
        /// <param name="clearJoin">Se True, a query será limpa de logs e niveis adicionados ao Builder.</param>
        /// <returns></returns>
        string BuildQuery(bool clearJoin);

        /// <summary>
        /// Returns the levels currently added to the builder.
        /// </summary>
        IEnumerable<EventLevel> GetLevels();
    }
}
