using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.SerialDecoder;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using Talsaria.Helpdesk.Agente.Application.Software;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Software;

/// <summary>
/// The programs are the uninstall entries of the registry, both views and both hives, plus the
/// user's Store applications, Windows Defender and the .NET Framework, which have no entry there;
/// each gets the licence and partial keys its configuration leads to.
/// </summary>
[SupportedOSPlatform("Windows")]
public class WindowsInstalledSoftware : IInstalledSoftware
{
    private const string UNINSTALL_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
    private const string WINDOWS_KEY = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";
    private const string DIGITAL_PRODUCT_ID = "DigitalProductId";
    private const string OPERATING_SYSTEM_QUERY = "SELECT Caption, Version, InstallDate, Manufacturer, WindowsDirectory FROM Win32_OperatingSystem";
    private const string DISPLAY_NAME = "DisplayName";
    private const string DISPLAY_VERSION = "DisplayVersion";
    private const string INSTALL_LOCATION = "InstallLocation";
    private const string INSTALL_DATE = "InstallDate";
    private const string PUBLISHER = "Publisher";
    private const string UNINSTALL_STRING = "UninstallString";
    // Added by IWindowsRegistry to each key it reports.
    private const string REGISTRY_KEY = "RegistryKey";

    private readonly IWindowsRegistry _windowsRegistry;
    private readonly IWMI _wmi;
    private readonly IWindowsMetroApplicationListener _windowsMetroApplicationListener;
    private readonly IWindowsDefenderInformation _windowsDefenderInformation;
    private readonly IDotnetFrameworkVersion _dotnetFrameworkVersion;
    private readonly IWindowsSerialDecoder _windowsSerialDecoder;
    private readonly IOfficeSerialDecoder _officeSerialDecoder;
    private readonly IMicrosoftDigitalProductIdDecoder _microsoftDigitalProductIdDecoder;

    public WindowsInstalledSoftware(IWindowsRegistry windowsRegistry,
                                    IWMI wmi,
                                    IWindowsMetroApplicationListener windowsMetroApplicationListener,
                                    IWindowsDefenderInformation windowsDefenderInformation,
                                    IDotnetFrameworkVersion dotnetFrameworkVersion,
                                    IWindowsSerialDecoder windowsSerialDecoder,
                                    IOfficeSerialDecoder officeSerialDecoder,
                                    IMicrosoftDigitalProductIdDecoder microsoftDigitalProductIdDecoder)
    {
        ArgumentNullException.ThrowIfNull(windowsRegistry);
        ArgumentNullException.ThrowIfNull(wmi);
        ArgumentNullException.ThrowIfNull(windowsMetroApplicationListener);
        ArgumentNullException.ThrowIfNull(windowsDefenderInformation);
        ArgumentNullException.ThrowIfNull(dotnetFrameworkVersion);
        ArgumentNullException.ThrowIfNull(windowsSerialDecoder);
        ArgumentNullException.ThrowIfNull(officeSerialDecoder);
        ArgumentNullException.ThrowIfNull(microsoftDigitalProductIdDecoder);

        _windowsRegistry = windowsRegistry;
        _wmi = wmi;
        _windowsMetroApplicationListener = windowsMetroApplicationListener;
        _windowsDefenderInformation = windowsDefenderInformation;
        _dotnetFrameworkVersion = dotnetFrameworkVersion;
        _windowsSerialDecoder = windowsSerialDecoder;
        _officeSerialDecoder = officeSerialDecoder;
        _microsoftDigitalProductIdDecoder = microsoftDigitalProductIdDecoder;
    }

    /// <summary>
    /// Name, version, install date and folder come from WMI; the key is decoded from the 64-bit
    /// view's DigitalProductId, and stays empty where there is none.
    /// </summary>
    public Task<ProgramaModel> GetOperatingSystemAsync()
    {
        using var operatingSystems = _wmi.SearchItens(OPERATING_SYSTEM_QUERY);
        var operatingSystem = operatingSystems.OfType<ManagementObject>().First();

        var installDate = operatingSystem["InstallDate"] is string date ? ManagementDateTimeConverter.ToDateTime(date) : (DateTime?)null;
        var digitalProductId = _windowsRegistry.GetValue<byte[]>(WINDOWS_KEY, DIGITAL_PRODUCT_ID, RegistryView.Registry64);
        var key = digitalProductId is null
            ? string.Empty
            : _microsoftDigitalProductIdDecoder.Decode(TipoCodificacao.MicrosoftDigitalProductId52, digitalProductId);

        return Task.FromResult(new ProgramaModel(operatingSystem["Caption"]?.ToString()?.Trim(),
                                                 installDate,
                                                 operatingSystem["Version"]?.ToString(),
                                                 operatingSystem["WindowsDirectory"]?.ToString(),
                                                 operatingSystem["Manufacturer"]?.ToString(),
                                                 chaveLicenca: key));
    }

    /// <summary>
    /// Entries without a display name (updates and components Windows hides) are left out. The
    /// install date is written yyyyMMdd; another form leaves it empty.
    /// </summary>
    public async Task<IEnumerable<ProgramaModel>> GetInstalledSoftwaresAsync()
    {
        var keys = await _windowsRegistry.GetAllKeysByNameAndValueAsync(UNINSTALL_KEY, DISPLAY_NAME, DISPLAY_VERSION, INSTALL_LOCATION,
                                                                        INSTALL_DATE, PUBLISHER, UNINSTALL_STRING);
        var programs = keys.Where(x => x.ContainsKey(DISPLAY_NAME))
                           .Select(x => new ProgramaModel(GetString(x, DISPLAY_NAME),
                                                          DateTime.TryParseExact(GetString(x, INSTALL_DATE), "yyyyMMdd", CultureInfo.InvariantCulture,
                                                                                 DateTimeStyles.None, out var installDate) ? installDate : null,
                                                          GetString(x, DISPLAY_VERSION),
                                                          GetString(x, INSTALL_LOCATION),
                                                          GetString(x, PUBLISHER),
                                                          GetString(x, UNINSTALL_STRING),
                                                          GetString(x, REGISTRY_KEY)))
                           .ToList();

        programs.AddRange(await _windowsMetroApplicationListener.GetApplicationsAsync());

        var windowsDefender = await _windowsDefenderInformation.GetWindowsDefenderInformationAsync();
        if (windowsDefender is not null)
        {
            programs.Add(windowsDefender);
        }

        var dotnetFramework = _dotnetFrameworkVersion.GetFullInformation();
        if (dotnetFramework is not null)
        {
            programs.Add(dotnetFramework);
        }

        foreach (var program in programs)
        {
            program.ChaveLicenca = await _windowsSerialDecoder.GetProductKeyAsync(program.Nome) ?? string.Empty;
            program.ChaveParcial = await _officeSerialDecoder.GetPartialKeyAsync(program.Nome) ?? string.Empty;
        }

        return programs;
    }

    private static string GetString(Dictionary<string, object> values, string name)
    {
        return values.TryGetValue(name, out var value) ? value?.ToString() : null;
    }
}
