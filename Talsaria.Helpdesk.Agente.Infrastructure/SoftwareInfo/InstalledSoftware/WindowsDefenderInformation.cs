using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.InstalledSoftware;

/// <summary>
/// Windows Defender is part of Windows and has no uninstall entry, so it is read from its own WMI
/// status class.
/// </summary>
[SupportedOSPlatform("Windows")]
public class WindowsDefenderInformation : IWindowsDefenderInformation
{
    private const string NAME = "Windows Defender";
    private const string MANUFACTURER = "Microsoft Corporation";
    private const string SCOPE = @"root\Microsoft\Windows\Defender";
    private const string QUERY = "SELECT AMProductVersion FROM MSFT_MpComputerStatus";

    private readonly IWMI _wmi;
    private readonly ILogger<WindowsDefenderInformation> _logger;

    public WindowsDefenderInformation(IWMI wmi, ILogger<WindowsDefenderInformation> logger)
    {
        ArgumentNullException.ThrowIfNull(wmi, nameof(wmi));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _wmi = wmi;
        _logger = logger;
    }

    /// <summary>
    /// Null where Defender is missing, such as on older servers, or its status cannot be read.
    /// </summary>
    public ValueTask<ProgramaModel> GetWindowsDefenderInformationAsync()
    {
        try
        {
            var version = _wmi.SearchItens<string>(QUERY, SCOPE, "AMProductVersion");

            return ValueTask.FromResult(version is null ? null : new ProgramaModel(NAME, null, version, empresa: MANUFACTURER));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, Resources.MSG_ERROR_OCURRED, NAME);
            return ValueTask.FromResult<ProgramaModel>(null);
        }
    }
}
