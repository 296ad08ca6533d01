using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Service for the PassoMonitoramento entity.
    /// </summary>
    public class PassoMonitoramentoService : GenericAddService<PassoMonitoramento>, IPassoMonitoramentoService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository">Repository.</param>
        public PassoMonitoramentoService(IPassoMonitoramentoRepository repository) : base(repository)
        {
        }

        /// <summary>
        /// The step is joined to its parameter by the parameter's Id, as the parameter is already
        /// stored; the parameter itself is not written again.
        /// </summary>
        /// <inheritdoc/>
        public override async Task<int> AddAsync(PassoMonitoramento entity)
        {
            var parametro = entity.ParametroMonitoramento;
            if (parametro != null)
                entity.ParametroMonitoramentoId = parametro.Id;

            entity.ParametroMonitoramento = null;
            try
            {
                return await base.AddAsync(entity);
            }
            finally
            {
                entity.ParametroMonitoramento = parametro;
            }
        }

        /// <summary>
        /// Writes the step's own fields only; its parameter is left as it is stored.
        /// </summary>
        /// <inheritdoc/>
        public async Task<int> UpdateAsync(PassoMonitoramento entity)
        {
            var parametro = entity.ParametroMonitoramento;
            entity.ParametroMonitoramento = null;
            try
            {
                Repository.Update(entity);
                return await Repository.SaveAsync();
            }
            finally
            {
                entity.ParametroMonitoramento = parametro;
            }
        }

        /// <inheritdoc/>
        public async Task<int> RemoveAllAsync(int parametroMonitoramentoId)
        {
            Repository.RemoveRange(x => x.ParametroMonitoramentoId == parametroMonitoramentoId);
            return await Repository.SaveAsync();
        }
    }
}
