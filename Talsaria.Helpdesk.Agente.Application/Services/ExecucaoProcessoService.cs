using System;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Service for the ExecucaoProcesso entity.
    /// </summary>
    public class ExecucaoProcessoService : GetAllAddOrUpdateService<ExecucaoProcesso>, IExecucaoProcessoService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository">Repository for ExecucaoProcesso.</param>
        public ExecucaoProcessoService(IExecucaoProcessoRepository repository) : base(repository)
        {

        }

        /// <inheritdoc/>
        public async Task<int> TruncateDataAsync()
        => await Repository.TruncateAsync();

        /// <inheritdoc/>
        public override async Task<int> AddOrUpdateAsync(ExecucaoProcesso entity)
        => await AddOrUpdateAsync(entity, process => process.Nome == entity.Nome && process.Caminho == entity.Caminho
            && process.Versao == entity.Versao);
    }
}
