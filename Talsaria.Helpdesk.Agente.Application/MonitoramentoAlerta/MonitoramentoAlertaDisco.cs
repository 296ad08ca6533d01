using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.MonitoramentoAlerta.Interfaces;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Linq;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.MonitoramentoAlerta
{
    /// <summary>
    /// Alert on the space of each drive the server names: the percentage in use above percentual,
    /// or the free GB below quantidade. Each drive's state is kept in AlertaSituacao under the
    /// drive name as tag, so drives are raised and resolved independently.
    /// </summary>
    public class MonitoramentoAlertaDisco : IMonitoramentoAlertaDisco
    {
        private readonly IFileSystem _fileSystem;
        private readonly IAlertaSituacaoService _alertaSituacaoService;
        private readonly ILogger<MonitoramentoAlertaDisco> _logger;

        public MonitoramentoAlertaDisco(IFileSystem fileSystem, IAlertaSituacaoService alertaSituacaoService, ILogger<MonitoramentoAlertaDisco> logger)
        {
            ArgumentNullException.ThrowIfNull(fileSystem);
            ArgumentNullException.ThrowIfNull(alertaSituacaoService);
            ArgumentNullException.ThrowIfNull(logger);

            _fileSystem = fileSystem;
            _alertaSituacaoService = alertaSituacaoService;
            _logger = logger;
        }

        public async Task<IEnumerable<Alerta>> VerifyAsync(ConfiguracaoAlertaDiscoDTO configuracao)
        {
            var alertas = new List<Alerta>();

            // Drives switched off in the setting are not checked, so their open alerts stay open.
            foreach (var informacao in configuracao?.informacoes_disco?.Where(x => x != null && x.status_id) ?? Enumerable.Empty<InformacaoDiscoDTO>())
            {
                try
                {
                    var alerta = await VerifyDriveAsync(informacao);

                    if (alerta != null)
                        alertas.Add(alerta);
                }
                catch (Exception ex)
                {
                    // One failing drive does not stop the others.
                    await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_VERIFY_SPACE_IN_DISK, informacao.unidade);
                }
            }

            return alertas;
        }

        private async Task<Alerta> VerifyDriveAsync(InformacaoDiscoDTO informacao)
        {
            if (!informacao.percentual.HasValue && !informacao.quantidade.HasValue)
            {
                _logger.LogWarning(Resources.MSG_NO_AMOUNT_SPECIFIED_DISK_MONITORING, informacao.unidade);
                return null;
            }

            // "C:", "C:\" and "c:" name the same drive; on Linux the mount point, such as "/".
            var drive = _fileSystem.DriveInfo.GetDrives()
                .FirstOrDefault(x => x.IsReady && string.Equals(Normalize(x.Name), Normalize(informacao.unidade), StringComparison.OrdinalIgnoreCase));

            if (drive is null || drive.TotalSize == 0)
            {
                _logger.LogWarning(Resources.MSG_DISK_NOT_FOUND, informacao.unidade);
                return null;
            }

            var usedPercent = (drive.TotalSize - drive.AvailableFreeSpace) * 100d / drive.TotalSize;
            var freeGB = ((ulong)drive.AvailableFreeSpace).ByteToGB();

            // Either limit is enough; both are strict, so a reading equal to a limit is within it.
            var crossed = (informacao.percentual.HasValue && usedPercent > informacao.percentual.Value)
                       || (informacao.quantidade.HasValue && freeGB < informacao.quantidade.Value);

            var lastState = await _alertaSituacaoService.GetLastAsync(TipoAlerta.EspacoEmDisco, informacao.unidade);
            var open = lastState?.Situacao == EstadoAlerta.Erro;

            if (crossed == open)
                return null;

            var alerta = new AlertaDisco
            {
                alerta_tipo_id = TipoAlerta.EspacoEmDisco,
                unidade_nome = informacao.unidade,
                gravidade_id = crossed ? GravidadeAlerta.Critical : GravidadeAlerta.Success,
                titulo = crossed ? $"Pouco espaço livre na unidade {informacao.unidade}" : $"Espaço livre normalizado na unidade {informacao.unidade}",
                descricao = $"Unidade {informacao.unidade}: {usedPercent.ToFormatedFloat()}% utilizado, {freeGB.ToFormatedFloat()} GB livres."
            };

            await _alertaSituacaoService.AddAsync(new AlertaSituacao
            {
                AlertaTipoId = TipoAlerta.EspacoEmDisco,
                Situacao = crossed ? EstadoAlerta.Erro : EstadoAlerta.Sucesso,
                Data = DateTime.Now,
                Tag = informacao.unidade
            });

            _logger.LogInformation(crossed ? Resources.MSG_ALERT_CREATED : Resources.MSG_RESOLVED_ALERT_CREATED, alerta.titulo);

            return alerta;
        }

        private static string Normalize(string drive)
            => (drive ?? string.Empty).Trim().TrimEnd('\\', '/');
    }
}
