using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.HardwareMonitoring
{
    /// <summary>
    /// Space in use and free, in GB, and the SMART health counters of each fixed storage unit.
    /// Disks have no limit, so the standard interval always applies.
    /// </summary>
    public class StorageMonitor : MonitorBase
    {
        private readonly IStorageInfo _storageInfo;

        public StorageMonitor(IConfiguracaoMonitoramentoService configuracaoMonitoramentoService, IStorageInfo storageInfo)
            : base(configuracaoMonitoramentoService)
        {
            ArgumentNullException.ThrowIfNull(storageInfo);

            _storageInfo = storageInfo;
        }

        protected override TipoMonitoramento MonitoringType => TipoMonitoramento.EspacoDisco;

        protected override int DefaultParameter => 0;

        protected override int DefaultInterval => 1800;

        protected override int PeakInterval => 1800;

        protected override async Task<IEnumerable<MonitoramentoLog>> VerifyAsync(int parameter)
        {
            UpdateInterval(false);

            var units = await _storageInfo.GetStorageUnitsAsync();

            // CD-ROM and removable drives are skipped; every other unit gives one entry per run.
            return units
                .Where(x => x.TipoDrive != DriveType.CDRom && x.TipoDrive != DriveType.Removable)
                .Select(x => new MonitoramentoLog
                {
                    TipoMonitoramento = TipoMonitoramento.EspacoDisco,
                    DiscoNome = x.Nome,
                    TotalEspacoUtilizado = Math.Round((x.EspacoUtilizado ?? 0).ByteToGB(), 2),
                    TotalEspacoLivre = Math.Round((x.EspacoLivre ?? 0).ByteToGB(), 2),
                    TotalSetoresDefeituosos = x.GetTotalBadSectors(),
                    TotalTentativasSpinUp = x.GetTotalSpinupRetryCount(),
                    TotalEventosRealocacao = x.GetReallocationCountEvents(),
                    TotalCorrecoesPendentes = x.GetCurrentPendingSectorCount(),
                    TotalFalhasEscritaLeitura = x.GetReadWriteFailures()
                })
                .ToList();
        }
    }
}
