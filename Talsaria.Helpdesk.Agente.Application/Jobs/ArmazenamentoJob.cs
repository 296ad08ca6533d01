using AutoMapper;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;
using Talsaria.Helpdesk.Agente.Application.Jobs;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Linguagem;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Extensions;

namespace Talsaria.Helpdesk.Agente.Application.Jobs;

/// <summary>
/// Job que faz a atualização de armazenamento da máquina na API do sistema, de tempo em tempo.
/// </summary>
public class ArmazenamentoJob : Job
{
    private readonly ILogger<ArmazenamentoJob> _logger;
    private readonly IStorageInfo _storageInfo;
    private readonly IArmazenamentoService _armazenamentoService;
    private readonly IDeviceAPI _deviceAPI;
    private readonly IMapper _mapper;

    /// <summary>
    /// Construtor padrão
    /// A Classe usa no construtor IAsyncTimer para gerenciar a execução assincroma e de 
    /// forma agendada desta task
    /// </summary>
    /// <param name="timer"> Objeto que gerencia de forma asyncrona a execução agendada da task</param>
    /// <param name="storageInfo"> Interface para retorno das informações de armazenamento</param>
    /// <param name="armazenamentoService"> Interface para lidar com os dados de armazenamento que estão no banco de dados</param>
    /// <param name="mapper"> Interface para fazer conversões de objetos</param>
    /// <param name="deviceAPI"> Interface para lidar com as requisições de medição de dados</param>
    public ArmazenamentoJob(IAsyncTimer timer,
                            IStorageInfo storageInfo,
                            IArmazenamentoService armazenamentoService,
                            IMapper mapper,
                            IDeviceAPI deviceAPI,
                            ILogger<ArmazenamentoJob> logger) : base(timer, false)
    {
        ArgumentNullException.ThrowIfNull(storageInfo, nameof(storageInfo));
        ArgumentNullException.ThrowIfNull(armazenamentoService, nameof(armazenamentoService));
        ArgumentNullException.ThrowIfNull(mapper, nameof(mapper));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _storageInfo = storageInfo;
        _armazenamentoService = armazenamentoService;
        _mapper = mapper;
        _deviceAPI = deviceAPI;
        _logger = logger;
    }

    /// <summary>
    /// Syncs the storage units reported by the machine with the copies kept in the local database
    /// and on the API. Errors are logged and saved but not rethrown, so the finished message is
    /// logged on every run.
    /// </summary>
    protected override async Task Execute(CancellationToken cancellatonToken)
    {
        _logger.LogInformation(Resources.MSG_STORAGE_VERIFICATION_TASK_STARTED);
        try
        {
            IEnumerable<UnidadeArmazenamentoModel> current = await _storageInfo.GetStorageUnitsAsync()!;
            var saved = _mapper.Map<IEnumerable<UnidadeArmazenamentoModel>>(await _armazenamentoService.GetAllAsync())!;
            // With nothing saved locally, the API side is cleared first and every current unit is
            // sent again. This way the API list starts from the same state as the local database.
            if (!saved.Any())
            {
                await RemoveAllStorageUnits();
                await AddStorageUnits(current);
            }
            else
            {
                // Except uses the model's default equality and returns distinct items. A unit
                // equal in both lists is neither sent nor removed, and a duplicated unit is
                // handled once.
                IEnumerable<UnidadeArmazenamentoModel> added = current.Except(saved)!;
                IEnumerable<UnidadeArmazenamentoModel> removed = saved.Except(current)!;
                await RemoveStorageUnits(removed);
                await AddStorageUnits(added);
            }
        }
        catch (Exception error)
        {
            await _logger.LogErrorAndSaveToDB(error, Resources.MSG_STORAGE_VERIFICATION_TASK_FAILURE);
        }
        _logger.LogInformation(Resources.MSG_STORAGE_VERIFICATION_TASK_FINISHED);
    }

    /// <summary>
    /// The API call comes before the local delete. If it throws, the loop stops and the unit stays
    /// saved, so the next run sees it as removed again.
    /// </summary>
    private async Task RemoveStorageUnits(IEnumerable<UnidadeArmazenamentoModel> removed)
    {
        foreach (var item in removed)
        {
            var disk = _mapper.Map<UnidadeArmazenamentoDTO>(item)!;
            await _deviceAPI.RemoveStorageUnitAsync(disk);
            await _armazenamentoService.RemoveAsync(x => x.Sid == item.Sid);
        }
    }

    private async Task RemoveAllStorageUnits()
    {
        await _deviceAPI.RemoveAllStorageUnitsAsync();
    }
    /// <summary>
    /// The API call comes before the local insert. If it throws, the unit is not saved, so the next
    /// run treats it as added again.
    /// </summary>
    private async Task AddStorageUnits(IEnumerable<UnidadeArmazenamentoModel> current)
    {
        foreach (var item in current)
        {
            var disk = _mapper.Map<UnidadeArmazenamentoDTO>(item)!;
            await _deviceAPI.AddStorageUnitAsync(disk);
            var armazenamento = _mapper.Map<Armazenamento>(item)!;
            await _armazenamentoService.AddAsync(armazenamento);
        }
    }
}
