using System.IO.Abstractions;
using System.Text.Json.Nodes;
using AutoMapper;
using HelpdeskServer;
using Microsoft.AspNetCore.Builder;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using NSubstitute;
using Talsaria.Helpdesk.Agente.Application.HardwareMonitoring;
using Talsaria.Helpdesk.Agente.Application.HardwareMonitoring.Manager;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;
using Talsaria.Helpdesk.Agente.Application.Jobs;
using Talsaria.Helpdesk.Agente.Application.Profiles;
using Talsaria.Helpdesk.Agente.Application.Services;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Application.SoftwareInfo.UserInfo;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Data.Repositories;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Infrastructure.API;
using Talsaria.Helpdesk.Agente.Infrastructure.Hardware;
using Talsaria.Helpdesk.Agente.Infrastructure.Helpers;
using Talsaria.Helpdesk.Agente.Tests.Data;

namespace Talsaria.Helpdesk.Agente.Tests.Hardware;

/// <summary>
/// The hardware monitors with their stored settings, and the monitoring job reading this machine
/// and sending to the stand-in helpdesk server.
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

    private class TestableHardwareJob(IAsyncTimer timer, HardwareMonitorManager manager, MonitoringAPI monitoringAPI, IMapper mapper)
        : MonitoramentoHardwareJob(timer, manager, monitoringAPI, mapper, NullLogger<MonitoramentoHardwareJob>.Instance)
    {
        public Task RunAsync() => Execute(CancellationToken.None);
    }

    [Fact]
    public async Task TheMonitoringJobStoresTheServersSettingsAndSendsThisMachinesReadings()
    {
        var path = Path.Combine(Path.GetTempPath(), $"talsaria-monitoramento-{Guid.NewGuid():N}.db");
        await using var server = HelpdeskServerApp.Create(new[] { "--port", "0" });
        await server.StartAsync();
        var address = server.Urls.First().TrimEnd('/') + "/";
        using var context = MigrationTests.CreateContext(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
        context.Database.Migrate();

        try
        {
            var httpClient = new HttpClient { BaseAddress = new Uri(address) };
            httpClient.DefaultRequestHeaders.Add("Token", "dispositivo-exemplo-0100");
            var mapper = new MapperConfiguration(cfg => cfg.AddMaps(typeof(AlertaProfile).Assembly)).CreateMapper();
            var settings = new ConfiguracaoMonitoramentoService(new ConfiguracaoMonitoramentoRepository(context));
            var systemInfo = Substitute.For<ISystemInfo>();
            var deviceInfo = new LinuxDeviceInfo(new FileSystem(), systemInfo, new ProcessHelper(), Substitute.For<IPeripheralDeviceCollector>(),
                Substitute.For<IDmiDecodeMemoryParser>(), NullLogger<LinuxDeviceInfo>.Instance);
            var storageInfo = Substitute.For<IStorageInfo>();
            storageInfo.GetStorageUnitsAsync().Returns(new[] { Unit("/dev/vda", DriveType.Fixed, 1UL << 30, 1UL << 30) });

            // The manager as HardwareMonitoringExtensions builds it.
            var manager = new HardwareMonitorManager();
            manager.Add(new RAMMemoryMonitor(settings, deviceInfo));
            manager.Add(new CPUMonitor(settings, deviceInfo));
            manager.Add(new TemperatureMonitor(settings, deviceInfo));
            manager.Add(new StorageMonitor(settings, storageInfo));

            var job = new TestableHardwareJob(Substitute.For<IAsyncTimer>(), manager, new MonitoringAPI(httpClient), mapper);

            // The agent stores the server's settings at start, before the jobs run.
            await new UpdateMonitoringConfigurationInfo(new ConfigurationAPI(httpClient), settings, mapper, NullLogger<UpdateMonitoringConfigurationInfo>.Instance).UpdateConfigurationsAsync();
            await job.RunAsync();
            // Every monitor waits its interval now, so a second run sends nothing.
            await job.RunAsync();

            Assert.Equal(4, (await settings.GetAllAsync()).Count());
            using var reader = new HttpClient { BaseAddress = new Uri(address) };
            var received = JsonNode.Parse(await reader.GetStringAsync("test/received?route=api/monitoramento-dispositivo&method=POST"))!.AsArray();
            var logs = Assert.Single(received)!["body"]!["logs"]!.AsArray();
            var ram = logs.Single(x => x!["tipo_monitoramento"]!.GetValue<int>() == (int)TipoMonitoramento.Memoria)!["total_memoria_utilizado"]!.GetValue<double>();
            Assert.InRange(ram, 0.1, 100);
            Assert.Contains(logs, x => x!["tipo_monitoramento"]!.GetValue<int>() == (int)TipoMonitoramento.CPU);
            Assert.Contains(logs, x => x!["tipo_monitoramento"]!.GetValue<int>() == (int)TipoMonitoramento.EspacoDisco);
        }
        finally
        {
            await server.StopAsync();
            context.Dispose();
            SqliteConnection.ClearAllPools();
            File.Delete(path);
        }
    }
}
