/*
 * Reads `systemctl list-units --type=service --all` and cuts each row into fields at the positions
 * where the LOAD, ACTIVE, SUB and DESCRIPTION headings start in the header. The state words are
 * mapped to enums, and anything unrecognized becomes Unknown. For each unit, it also runs
 * `systemctl show -P FragmentPath`, so one extra process is launched per listed service. The table
 * ends at the first empty line, so the summary text systemctl prints after it is never parsed.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Services;

public class SystemctlParser : ISystemctlParser 
{
    /// <summary>
    /// Every row, header included, has two leading characters before the UNIT column. The unit name
    /// is read from offset 2.
    /// </summary>
    private const int START_UNIT_INDEX = 2;

    private readonly IProcessHelper _processHelper;

    public SystemctlParser(IProcessHelper processHelper)
    {
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));

        _processHelper = processHelper;
    }

    public IEnumerable<SystemctlInfo> ListServices()
    {
        var services = new List<SystemctlInfo>();

        // LANG=C keeps the headings and state words untranslated, so the IndexOf lookups and the
        // switches below can match.
        var parameters = new Dictionary<string, string>
        {
            {"LANG", "C"}
        };

        var cmd = "list-units --type=service --all";
        _processHelper.LaunchProcess("systemctl", cmd, -1, out var output, out _, out _, parameters);
        
        // If the output is empty or starts with an empty line, the array is empty and reading
        // lines[0] throws.
        var lines = output
            .Split('\n', StringSplitOptions.None)
            .TakeWhile(x => !string.IsNullOrEmpty(x))
            .ToArray();
        
        var header = lines[0];

        // Column starts come from the header, not fixed widths. Example: with LOAD at index 11,
        // the unit is Substring(2, 9), trimmed.
        var loadIndex = header.IndexOf("LOAD");
        var activeIndex = header.IndexOf("ACTIVE");
        var subIndex = header.IndexOf("SUB");
        var descriptionIndex = header.IndexOf("DESCRIPTION");

        // A row shorter than the DESCRIPTION position makes Substring throw
        // ArgumentOutOfRangeException.
        foreach (var line in lines.Skip(1))
        {
            var unit = line.Substring(START_UNIT_INDEX, loadIndex - START_UNIT_INDEX).Trim();

            var load = ConvertLoadedState(line.Substring(loadIndex, activeIndex - loadIndex).Trim());
            var active = ConvertActiveState(line.Substring(activeIndex, subIndex - activeIndex).Trim());
            var sub = ConvertSubState(line.Substring(subIndex, descriptionIndex - subIndex).Trim());
            // The description runs to the end of the row and is not trimmed.
            var description = line.Substring(descriptionIndex);

            // The trailing newline of `show` is trimmed. The path is empty when the unit has no
            // fragment file.
            var path = GetPath(unit).Trim();
            
            services.Add(new SystemctlInfo(unit, load, active, sub, description, path));
        }

        return services;
    }

    private string GetPath(string serviceName)
    {
        var cmd = $"show -P FragmentPath {serviceName}";
        _processHelper.LaunchProcess("systemctl", cmd, -1, out var output, out _, out _);

        return output;
    }

    /// <summary>
    /// Maps the LOAD cell. Any unlisted word, or an empty cell, becomes Unknown.
    /// </summary>
    [ExcludeFromCodeCoverage]
    private SystemctlLoadedState ConvertLoadedState(string state)
    {
        return state switch
        {
            "stub" => SystemctlLoadedState.Stub,
            "loaded" => SystemctlLoadedState.Loaded,
            "not-found" => SystemctlLoadedState.NotFound,
            "bad-setting" => SystemctlLoadedState.BadSetting,
            "error" => SystemctlLoadedState.Error,
            "merged" => SystemctlLoadedState.Merged,
            "masked" => SystemctlLoadedState.Masked,
            _ => SystemctlLoadedState.Unknown,
        };
    }
    
    /// <summary>
    /// Maps the ACTIVE cell. Any unlisted word becomes Unknown.
    /// </summary>
    [ExcludeFromCodeCoverage]
    private SystemctlActiveState ConvertActiveState(string state)
    {
        return state switch
        {
            "active" => SystemctlActiveState.Active,
            "reloading" => SystemctlActiveState.Reloading,
            "inactive" => SystemctlActiveState.Inactive,
            "failed" => SystemctlActiveState.Failed,
            "activating" => SystemctlActiveState.Activating,
            "deactivating" => SystemctlActiveState.Deactivating,
            "maintenance" => SystemctlActiveState.Maintenance,
            _ => SystemctlActiveState.Unknown,
        };
    }
    
    /// <summary>
    /// Maps the SUB cell. Any unlisted word becomes Unknown.
    /// </summary>
    [ExcludeFromCodeCoverage]
    private SystemctlSubState ConvertSubState(string state)
    {
        return state switch
        {
            "dead" => SystemctlSubState.Dead,
            "condition" => SystemctlSubState.Condition,
            "start-pre" => SystemctlSubState.StartPre,
            "start" => SystemctlSubState.Start,
            "start-post" => SystemctlSubState.StartPost,
            "running" => SystemctlSubState.Running,
            "exited" => SystemctlSubState.Exited,
            "reload" => SystemctlSubState.Reload,
            "reload-signal" => SystemctlSubState.ReloadSignal,
            "reload-notify" => SystemctlSubState.ReloadNotify,
            "stop" => SystemctlSubState.Stop,
            "stop-watchdog" => SystemctlSubState.StopWatchdog,
            "stop-sigterm" => SystemctlSubState.StopSigterm,
            "stop-sigkill" => SystemctlSubState.StopSigkill,
            "stop-post" => SystemctlSubState.StopPost,
            "final-watchdog" => SystemctlSubState.FinalWatchdog,
            "final-sigterm" => SystemctlSubState.FinalSigterm,
            "final-sigkill" => SystemctlSubState.FinalSigkill,
            "failed" => SystemctlSubState.Failed,
            "dead-before-auto-restart" => SystemctlSubState.DeadBeforeAutoRestart,
            "failed-before-auto-restart" => SystemctlSubState.FailedBeforeAutoRestart,
            "dead-resources-pinned" => SystemctlSubState.DeadResourcesPinned,
            "auto-restart" => SystemctlSubState.AutoRestart,
            "auto-restart-queued" => SystemctlSubState.AutoRestartQueued,
            "cleaning" => SystemctlSubState.Cleaning,
            _ => SystemctlSubState.Unknown,
        };
    }

}
