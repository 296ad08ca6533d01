using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Service for the ParametroMonitoramento entity; its steps are read with it and stored
    /// through IPassoMonitoramentoService.
    /// </summary>
    public class ParametroMonitoramentoService : GenericAddReadRemoveService<ParametroMonitoramento>, IParametroMonitoramentoService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository">Repository.</param>
        public ParametroMonitoramentoService(IParametroMonitoramentoRepository repository) : base(repository)
        {
        }

        /// <summary>
        /// Stores the parameter without its steps, which the caller adds one by one once the
        /// parameter has its Id; the steps are given back to the entity afterwards.
        /// </summary>
        /// <inheritdoc/>
        public override async Task<int> AddAsync(ParametroMonitoramento entity)
        {
            var passos = entity.Passos;
            entity.Passos = null;
            try
            {
                return await base.AddAsync(entity);
            }
            finally
            {
                entity.Passos = passos;
            }
        }

        /// <summary>
        /// Writes the parameter's own fields only; its steps are stored through
        /// IPassoMonitoramentoService.
        /// </summary>
        /// <inheritdoc/>
        public async Task<int> UpdateAsync(ParametroMonitoramento entity)
        {
            var passos = entity.Passos;
            entity.Passos = null;
            try
            {
                Repository.Update(entity);
                return await Repository.SaveAsync();
            }
            finally
            {
                entity.Passos = passos;
            }
        }
    }
}
