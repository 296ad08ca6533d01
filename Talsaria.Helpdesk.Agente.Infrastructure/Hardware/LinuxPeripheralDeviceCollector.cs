/*
 * Collects Linux peripherals from four parser sources and converts each entry into a
 * PerifericoDispositivoModel tagged with its peripheral kind. The USB list is fetched once and
 * filtered twice, once by printer interface class and once by video interface class. The
 * input-device parser is queried separately for keyboards and for mice, monitors come from the one
 * awaited call, and sound devices come from lspci. Every model gets the device name as both its
 * first and last string argument. The output order is fixed: printers, cameras, keyboards, mice,
 * monitors, then sound devices.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware;

/// <summary>
/// The attribute makes the platform analyzer flag callers that do not guard for Linux.
/// </summary>
[SupportedOSPlatform("Linux")]
public class LinuxPeripheralDeviceCollector : IPeripheralDeviceCollector
{
    private readonly ILsusbParser _lsusbParser;
    private readonly IInputDeviceParser _inputDeviceParser;
    private readonly ILspciSoundParser _lspciSoundParser;
    private readonly IXdpyinfoParser _xdpyinfoParser;

    /// <summary>
    /// All four parsers are required, and a null argument throws ArgumentNullException before any
    /// field is assigned.
    /// </summary>
    public LinuxPeripheralDeviceCollector(ILsusbParser lsusbParser, IInputDeviceParser inputDeviceParser, ILspciSoundParser lspciSoundParser, IXdpyinfoParser xdpyinfoParser)
    {
        ArgumentNullException.ThrowIfNull(lsusbParser);
        ArgumentNullException.ThrowIfNull(inputDeviceParser);
        ArgumentNullException.ThrowIfNull(lspciSoundParser);
        ArgumentNullException.ThrowIfNull(xdpyinfoParser);

        _lsusbParser = lsusbParser;
        _inputDeviceParser = inputDeviceParser;
        _lspciSoundParser = lspciSoundParser;
        _xdpyinfoParser = xdpyinfoParser;
    }

    /// <summary>
    /// The Where/Select queries below are lazy, so their projections only run when AddRange
    /// enumerates them at the end.
    /// </summary>
    public async Task<IEnumerable<PerifericoDispositivoModel>> GetPeripheralsAsync()
    {
        List<PerifericoDispositivoModel> result = new List<PerifericoDispositivoModel>();

        var usbDevices = _lsusbParser.ListUSBDevices();

        // A device is counted as a printer if any of its interfaces has the printer class, so a
        // composite device with both printer and video interfaces also appears among the cameras.
        IEnumerable<PerifericoDispositivoModel> printers = usbDevices
            .Where(x => x.InterfaceTypes.Any(y => y == USBClassCodes.Printer))
            .Select(x => new PerifericoDispositivoModel(TipoPeriferico.Impressora,
                x.Name,
                x.Vendor,
                x.Name));

        IEnumerable<PerifericoDispositivoModel> cameras = usbDevices
            .Where(x => x.InterfaceTypes.Any(y => y == USBClassCodes.Video))
            .Select(x => new PerifericoDispositivoModel(TipoPeriferico.Camera,
                x.Name,
                x.Vendor,
                x.Name));

        // The same parser is called once per LinuxInputDeviceType, and a device reported under
        // both types yields two models.
        IEnumerable<PerifericoDispositivoModel> keyboards = _inputDeviceParser
            .ListInputDevices(LinuxInputDeviceType.Keyboard)
            .Select(x => new PerifericoDispositivoModel(TipoPeriferico.Teclado,
                x.Name,
                x.Vendor,
                x.Name));

        IEnumerable<PerifericoDispositivoModel> mouses = _inputDeviceParser
            .ListInputDevices(LinuxInputDeviceType.Mouse)
            .Select(x => new PerifericoDispositivoModel(TipoPeriferico.Mouse,
                x.Name,
                x.Vendor,
                x.Name));

        // This is the only awaited call, and it runs before any of the deferred projections above
        // are enumerated.
        var monitors = await _xdpyinfoParser.ListMonitorsAsync();

        IEnumerable<PerifericoDispositivoModel> screens = monitors
            .Select(x => new PerifericoDispositivoModel(TipoPeriferico.Monitor,
                x.Name,
                x.Vendor,
                x.Name));

        var soundDevices = _lspciSoundParser.ListSoundDevices();
        IEnumerable<PerifericoDispositivoModel> soundCards = soundDevices
            .Select(x => new PerifericoDispositivoModel(TipoPeriferico.Midia,
                x.Name,
                x.Vendor,
                x.Name));

        // The order of the AddRange calls fixes the order of the returned list.
        result.AddRange(printers);
        result.AddRange(cameras);
        result.AddRange(keyboards);
        result.AddRange(mouses);
        result.AddRange(screens);
        result.AddRange(soundCards);

        return result;
    }
}
