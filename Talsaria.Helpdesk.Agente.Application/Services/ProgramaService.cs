/*
 * Updates selected fields of a stored Programa found by name. Each public update method loads the
 * stored row through GetDatabaseEntity, copies only its own fields from the incoming object onto
 * it, and then passes it to UpdateAndSave, which marks it updated and commits. A name with no
 * stored row raises SoftwareNotFoundException before anything changes.
 */
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Exceptions;
using Talsaria.Helpdesk.Agente.Domain.Repository;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Service for the Programa entity.
    /// </summary>
    public class ProgramaService : GenericAddReadRemoveService<Programa>, IProgramaService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository">Repository for Programa.</param>
        public ProgramaService(IProgramaRepository repository) : base(repository)
        {
        }

        /// <inheritdoc/>
        public async Task<int> UpdateAvailableVersionAsync(Programa program)
        {
            var databaseProgram = await GetDatabaseEntity(program);
            // Only IdWinget and VersaoDisponivel are copied; every other field keeps its stored
            // value.
            databaseProgram.IdWinget = program.IdWinget;
            databaseProgram.VersaoDisponivel = program.VersaoDisponivel;
            return await UpdateAndSave(databaseProgram);
        }

        /// <inheritdoc/>
        public async Task<int> UpdatePartialKeyAsync(Programa program)
        {
            var databaseEntity = await GetDatabaseEntity(program);
            databaseEntity.ChaveParcial = program.ChaveParcial;
            return await UpdateAndSave(databaseEntity);
        }

        /// <inheritdoc/>
        public async Task<int> UpdateVersionAsync(Programa program)
        {
            var databaseApp = await GetDatabaseEntity(program);
            databaseApp.Versao = program.Versao;
            return await UpdateAndSave(databaseApp);
        }

        private async Task<Programa> GetDatabaseEntity(Programa program)
        {
            // The row is read without tracking, so the explicit Update call is what queues it for
            // saving; only Nome is compared, so the incoming Versao plays no part in the match.
            var databaseApp = await Repository.GetFirstAsync(x => x.Nome == program.Nome, trackChanges: false);
            if (databaseApp == null)
            {
                throw new SoftwareNotFoundException(program.Nome);
            }
            return databaseApp;
        }

        private async Task<int> UpdateAndSave(Programa program)
        {
            Repository.Update(program);
            // The count from SaveAsync becomes the result of each update method.
            return await Repository.SaveAsync();
        }
    }
}
