using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware.MAC;
using Talsaria.Helpdesk.Agente.Application.Software;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Software;

/// <summary>
/// The system comes from sw_vers, the programs from system_profiler's application list.
/// </summary>
[SupportedOSPlatform("MacOS")]
public class MACInstalledSoftware : IInstalledSoftware
{
    private const string OS_MANUFACTURER = "Apple";

    private readonly IMACApplicationDataTypeParser _macApplicationDataTypeParser;
    private readonly IMACSwVersParser _macSwVersParser;

    public MACInstalledSoftware(IMACApplicationDataTypeParser macApplicationDataTypeParser, IMACSwVersParser macSwVersParser)
    {
        ArgumentNullException.ThrowIfNull(macApplicationDataTypeParser, nameof(macApplicationDataTypeParser));
        ArgumentNullException.ThrowIfNull(macSwVersParser, nameof(macSwVersParser));

        _macApplicationDataTypeParser = macApplicationDataTypeParser;
        _macSwVersParser = macSwVersParser;
    }

    /// <summary>
    /// macOS has no licence key, so it stays empty.
    /// </summary>
    public Task<ProgramaModel> GetOperatingSystemAsync()
    {
        var macSwVers = _macSwVersParser.ParseVersion();
        return Task.FromResult(new ProgramaModel(macSwVers.ProductName, null, macSwVers.ProductVersion, empresa: OS_MANUFACTURER));
    }

    /// <summary>
    /// The application's location is its key, since two bundles may share a name; the last
    /// modification is the closest to an install date that system_profiler gives.
    /// </summary>
    public Task<IEnumerable<ProgramaModel>> GetInstalledSoftwaresAsync()
    {
        var applications = _macApplicationDataTypeParser.GetApplications()
                                                        .Select(x => new ProgramaModel(x.Name, x.LastModified, x.Version, x.Location,
                                                                                       chaveRegistro: x.Location))
                                                        .ToList();

        return Task.FromResult<IEnumerable<ProgramaModel>>(applications);
    }
}
