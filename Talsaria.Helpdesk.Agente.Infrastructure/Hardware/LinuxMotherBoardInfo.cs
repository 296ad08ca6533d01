/*
 * Reads the motherboard vendor, name, version and serial from the DMI files in sysfs into four
 * properties. A file that cannot be read is logged, saved, and stored as an empty string. The read
 * method must be awaited before the properties hold values.
 */
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Microsoft.Extensions.Logging;
using System.IO.Abstractions;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware;

public class LinuxMotherBoardInfo : IMotherBoardInfo
{
    private readonly IFileSystem _fileSystem;
    private readonly ILogger<LinuxMotherBoardInfo> _logger;

    /// <summary>
    /// The four properties stay null until ReadMotherBoardInformationAsync completes, and they hold
    /// the file text as read, without trimming.
    /// </summary>
    public string Manufacturer { get; private set; }
    public string Model { get; private set; }
    public string Product { get; private set; }
    public string SerialNumber { get; private set; }

    public LinuxMotherBoardInfo(IFileSystem fileSystem, ILogger<LinuxMotherBoardInfo> logger)
    {
        ArgumentNullException.ThrowIfNull(fileSystem, nameof(fileSystem));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _fileSystem = fileSystem;
        _logger = logger;
    }

    /// <summary>
    /// Returns the whole file text. On any read failure it logs the path and returns an empty
    /// string, so one unreadable file does not stop the others.
    /// </summary>
    async ValueTask<string> ReadFile(string path)
    {
        try
        {
            return _fileSystem.File.ReadAllText(path);
        }
        catch (Exception e)
        {
            await _logger.LogErrorAndSaveToDB(e, Resources.MSG_READ_FILE_FAILURE, path);
        }

        return string.Empty;
    }

    /// <summary>
    /// The four files are read one after another, and each property is set as soon as its file has
    /// been read.
    /// </summary>
    public async ValueTask ReadMotherBoardInformationAsync()
    {
        string manufacturer = await ReadFile("/sys/devices/virtual/dmi/id/board_vendor");
        Manufacturer = manufacturer;

        string model = await ReadFile("/sys/devices/virtual/dmi/id/board_name");
        Model = model;

        string product = await ReadFile("/sys/devices/virtual/dmi/id/board_version");
        Product = product;

        string serialNumber = await ReadFile("/sys/devices/virtual/dmi/id/board_serial");
        SerialNumber = serialNumber;
    }
}
