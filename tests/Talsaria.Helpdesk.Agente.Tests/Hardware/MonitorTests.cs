using NSubstitute;
using Talsaria.Helpdesk.Agente.Application.HardwareMonitoring;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;

namespace Talsaria.Helpdesk.Agente.Tests.Hardware;

/// <summary>
/// The hardware monitors with their stored settings; the monitoring job itself runs in
/// AgentJobsTests.
/// </summary>
public class MonitorTests
{
    private readonly IDeviceInfo _deviceInfo = Substitute.For<IDeviceInfo>();

    private static IConfiguracaoMonitoramentoService Settings(params ConfiguracaoMonitoramento[] configuracoes)
    {
        var service = Substitute.For<IConfiguracaoMonitoramentoService>();
        service.GetAllAsync(Arg.Any<bool>()).Returns(configuracoes);
        return service;
    }

    [Fact]
    public async Task AboveTheParameterTheRamMonitorListsTheProgramsAndReadsAgainAfterThePeakInterval()
    {
        var monitor = new RAMMemoryMonitor(Settings(new ConfiguracaoMonitoramento(TipoMonitoramento.Memoria, valorInicial: 3600, valorPico: 1, parametroMonitoramento: 50)), _deviceInfo);
        _deviceInfo.GetSoftwaresHighMemoryAsync(Arg.Any<int>()).Returns(new[] { new ProgramaConsumo { NomePrograma = "dotnet" } });

        _deviceInfo.GetRAMUsagePercentAsync().Returns(80.04);
        var log = Assert.Single(await monitor.ExecuteAsync());
        Assert.Equal((TipoMonitoramento.Memoria, 80.0, "dotnet"), (log.TipoMonitoramento, log.TotalMemoriaUtilizado, log.TopConsumoProgramas.Single().NomePrograma));
        Assert.Empty(await monitor.ExecuteAsync());

        await Task.Delay(1100);
        _deviceInfo.GetRAMUsagePercentAsync().Returns(30);
        Assert.Null(Assert.Single(await monitor.ExecuteAsync()).TopConsumoProgramas);

        // Back under the parameter, the standard interval (an hour here) applies.
        await Task.Delay(1100);
        Assert.Empty(await monitor.ExecuteAsync());
    }

    [Fact]
    public async Task TheCpuMonitorScalesTheUsageByTheDivisionFactorAndAReadingEqualToTheParameterIsNoPeak()
    {
        var monitor = new CPUMonitor(Settings(new ConfiguracaoMonitoramento(TipoMonitoramento.CPU, parametroMonitoramento: 50)), _deviceInfo);
        _deviceInfo.GetCpuUsageDivisionFactorAsync().Returns(4u);
        _deviceInfo.GetCpuUsagePercentAsync().Returns(200);

        var log = Assert.Single(await monitor.ExecuteAsync());

        Assert.Equal((TipoMonitoramento.CPU, 50.0), (log.TipoMonitoramento, log.TotalPorcentagemUtilizado));
        Assert.Null(log.TopConsumoProgramas);
        await _deviceInfo.DidNotReceive().GetSoftwaresHighCPUAsync(Arg.Any<int>());
    }

    [Fact]
    public async Task TheTemperatureMonitorLogsNothingWithoutASensor()
    {
        _deviceInfo.GetCelsiusTemperatureAsync().Returns(0, 71.5);

        Assert.Empty(await new TemperatureMonitor(Settings(), _deviceInfo).ExecuteAsync());
        Assert.Equal(71.5, Assert.Single(await new TemperatureMonitor(Settings(), _deviceInfo).ExecuteAsync()).TotalTemperatura);
    }

    private static UnidadeArmazenamentoModel Unit(string name, DriveType type, ulong used, ulong free)
        => new(name, "SATA", null, null, null, name, 1, null, null, null, null, "OK", null, null, null, null, null,
            DiskType.SSD, null, SystemDisk.None, type, espacoUtilizado: used, espacoLivre: free);

    [Fact]
    public async Task TheStorageMonitorLogsTheFixedUnitsInGigabytesAndSkipsRemovableAndOpticalOnes()
    {
        var storageInfo = Substitute.For<IStorageInfo>();
        storageInfo.GetStorageUnitsAsync().Returns(new[]
        {
            Unit("/dev/sda1", DriveType.Fixed, 3UL << 29, 6UL << 30),
            Unit("/dev/sdb1", DriveType.Removable, 1UL << 30, 1UL << 30),
            Unit("/dev/sr0", DriveType.CDRom, 1UL << 30, 0)
        });

        var log = Assert.Single(await new StorageMonitor(Settings(), storageInfo).ExecuteAsync());

        Assert.Equal((TipoMonitoramento.EspacoDisco, "/dev/sda1", 1.5, 6.0), (log.TipoMonitoramento, log.DiscoNome, log.TotalEspacoUtilizado, log.TotalEspacoLivre));
    }
}
