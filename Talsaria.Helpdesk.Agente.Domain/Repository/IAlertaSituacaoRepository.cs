/*
 * Repository for AlertaSituacao that adds a lookup of the latest record for an alert type, with an
 * optional tag defaulting to null.
 */
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Domain.Repository;
public interface IAlertaSituacaoRepository : IRepository<AlertaSituacao>
{
    Task<AlertaSituacao> GetLastAsync(TipoAlerta type, string tag = null, bool trackChanges = false);
}
