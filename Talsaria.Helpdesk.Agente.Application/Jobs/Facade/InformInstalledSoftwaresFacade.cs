using AutoMapper;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Application.Software;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Jobs.Facade
{
    /// <summary>
    /// Compares the installed programs with those saved in the database at the last run and sends
    /// the server the differences; programs are the same when name, registry key and licence key
    /// match (ProgramaModel's equality), so a new version of a program is an update, not a new one.
    /// With nothing saved yet, the server's list is cleared and every program is sent.
    /// </summary>
    public class InformInstalledSoftwaresFacade : IInformInstalledSoftwaresFacade
    {
        private readonly IInstalledSoftware _installedSoftware;
        private readonly IProgramaService _programaService;
        private readonly IDeviceAPI _deviceAPI;
        private readonly IMapper _mapper;
        private readonly ILogger<InformInstalledSoftwaresFacade> _logger;

        public InformInstalledSoftwaresFacade(IInstalledSoftware installedSoftware,
                                              IProgramaService programaService,
                                              IDeviceAPI deviceAPI,
                                              IMapper mapper,
                                              ILogger<InformInstalledSoftwaresFacade> logger)
        {
            ArgumentNullException.ThrowIfNull(installedSoftware);
            ArgumentNullException.ThrowIfNull(programaService);
            ArgumentNullException.ThrowIfNull(deviceAPI);
            ArgumentNullException.ThrowIfNull(mapper);
            ArgumentNullException.ThrowIfNull(logger);

            _installedSoftware = installedSoftware;
            _programaService = programaService;
            _deviceAPI = deviceAPI;
            _mapper = mapper;
            _logger = logger;
        }

        public async Task InformInstalledSoftwaresAsync()
        {
            try
            {
                var current = (await _installedSoftware.GetInstalledSoftwaresAsync()).Distinct().ToList();
                var saved = _mapper.Map<IEnumerable<ProgramaModel>>(await _programaService.GetAllAsync()).ToList();

                var added = current.Except(saved).ToList();
                var removed = saved.Except(current).ToList();

                if (!saved.Any())
                {
                    await _deviceAPI.RemoveAllSoftwaresAsync();
                }

                await RemoveSoftwares(removed);
                await AddSoftwares(added);
                await UpdateSoftwares(current.Intersect(saved), saved);

                _logger.LogInformation(Resources.MSG_INSTALLED_SOFTWARE_HISTORY_UPDATED, added.Count, removed.Count);
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_VERIFY_INSTALLED_SOFTWARES);
            }
        }

        private async Task AddSoftwares(IEnumerable<ProgramaModel> added)
        {
            foreach (var item in added)
            {
                await _deviceAPI.AddSoftwareAsync(_mapper.Map<ProgramaDTO>(item));
                await _programaService.AddAsync(_mapper.Map<Programa>(item));
            }
        }

        private async Task RemoveSoftwares(IEnumerable<ProgramaModel> removed)
        {
            foreach (var item in removed)
            {
                await _deviceAPI.RemoveSoftwareAsync(_mapper.Map<ProgramaDTO>(item));
                await _programaService.RemoveAsync(x => x.Nome == item.Nome && x.ChaveRegistro == item.ChaveRegistro && x.ChaveLicenca == item.ChaveLicenca);
            }
        }

        /// <summary>
        /// Version, partial key and available version are each sent on their own route, and only
        /// when they changed.
        /// </summary>
        private async Task UpdateSoftwares(IEnumerable<ProgramaModel> kept, List<ProgramaModel> saved)
        {
            foreach (var item in kept)
            {
                var old = saved.First(x => x.Equals(item));
                var dto = _mapper.Map<ProgramaDTO>(item);
                var programa = _mapper.Map<Programa>(item);

                if (item.Versao != old.Versao)
                {
                    await _deviceAPI.UpdateVersionAsync(dto);
                    await _programaService.UpdateVersionAsync(programa);
                }

                if (item.ChaveParcial != old.ChaveParcial)
                {
                    await _deviceAPI.UpdatePartialKeyAsync(dto);
                    await _programaService.UpdatePartialKeyAsync(programa);
                }

                if (item.IdWinget != old.IdWinget || item.VersaoDisponivel != old.VersaoDisponivel)
                {
                    await _deviceAPI.UpdateAvailableVersionAsync(dto);
                    await _programaService.UpdateAvailableVersionAsync(programa);
                }
            }
        }
    }
}
