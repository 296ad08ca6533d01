using System;

namespace Talsaria.Helpdesk.Agente.Domain.Model.Linux;

/// <summary>
/// A kernel module as modinfo reports it: its file, the file date (null when the file is not
/// found) and its version (null when modinfo prints none).
/// </summary>
public class ModInfo
{
    public ModInfo(string filename, DateTime? date, string version)
    {
        Filename = filename;
        Date = date;
        Version = version;
    }

    public string Filename { get; }
    public DateTime? Date { get; }
    public string Version { get; }
}
