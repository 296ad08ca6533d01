/*
 * Builds the macOS peripheral list from five parsers (USB buses, audio, cameras, displays and
 * printers) and maps each item to a PerifericoDispositivoModel with a device type. Non-removable
 * USB devices from every bus are flattened into one mutable list. Cameras are matched against that
 * list by name, and matched entries are taken out of it before the remaining USB devices are added
 * as generic devices. Where a camera is unmatched or a display is internal, the manufacturer falls
 * back to Apple Inc.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware;

[SupportedOSPlatform("MacOS")]
public class MACPeripheralDeviceCollector : IPeripheralDeviceCollector
{
    /// <summary>
    /// Manufacturer given to cameras with no matching USB device and to displays whose connection
    /// is internal.
    /// </summary>
    private const string APPLE_MANUFACTURER = "Apple Inc.";

    private readonly IMACPrinterDataTypeParser _macPrinterDataTypeParser;
    private readonly IMACAudioDataTypeParser _macAudioDataTypeParser;
    private readonly IMACCameraDataTypeParser _macCameraDataTypeParser;
    private readonly IMACDisplayDataTypeParser _macDisplayDataTypeParser;
    private readonly IMACUSBDataTypeParser _macUSBDataTypeParser;


    public MACPeripheralDeviceCollector(IMACPrinterDataTypeParser macPrinterDataTypeParser,
                                        IMACAudioDataTypeParser macAudioDataTypeParser,
                                        IMACCameraDataTypeParser macCameraDataTypeParser,
                                        IMACDisplayDataTypeParser macDisplayDataTypeParser,
                                        IMACUSBDataTypeParser macUsbDataTypeParser)
    {
        ArgumentNullException.ThrowIfNull(macPrinterDataTypeParser);
        ArgumentNullException.ThrowIfNull(macAudioDataTypeParser);
        ArgumentNullException.ThrowIfNull(macCameraDataTypeParser);
        ArgumentNullException.ThrowIfNull(macDisplayDataTypeParser);
        ArgumentNullException.ThrowIfNull(macUsbDataTypeParser);

        _macPrinterDataTypeParser = macPrinterDataTypeParser;
        _macAudioDataTypeParser = macAudioDataTypeParser;
        _macCameraDataTypeParser = macCameraDataTypeParser;
        _macDisplayDataTypeParser = macDisplayDataTypeParser;
        _macUSBDataTypeParser = macUsbDataTypeParser;
    }

    public Task<IEnumerable<PerifericoDispositivoModel>> GetPeripheralsAsync()
    {
        var peripherals = new List<PerifericoDispositivoModel>();
        var busControllers = _macUSBDataTypeParser.GetUSBBuses();
        var audioDevices = _macAudioDataTypeParser.GetAudioDevices();
        var cameraDevices = _macCameraDataTypeParser.GetCameraDevices();
        var displayDevices = _macDisplayDataTypeParser.GetDisplays();
        var printerDevices = _macPrinterDataTypeParser.GetPrinters();
        // Each bus's devices are expanded with FlattenDeviceList and joined together, and
        // removable devices are dropped. ToList gives AddCameras a list it can remove entries
        // from.
        var usbDevices = busControllers.SelectMany(x => x.Devices.SelectMany(y => y.FlattenDeviceList()))
                                       .Where(x => !x.IsRemovable)
                                       .ToList();

        // AddCameras removes the USB entries it claims. If AddUSB ran before it, a matched camera
        // would be listed twice: once as Camera and once as Outros.
        AddCameras(peripherals, cameraDevices, usbDevices);
        AddAudios(peripherals, audioDevices);
        AddDisplays(peripherals, displayDevices);
        AddPrinters(peripherals, printerDevices);
        AddUSB(peripherals, usbDevices);

        // The list holds cameras, then audio, displays, printers and other USB devices; the work
        // is synchronous and is wrapped in a completed task.
        return Task.FromResult<IEnumerable<PerifericoDispositivoModel>>(peripherals);
    }

    private void AddCameras(List<PerifericoDispositivoModel> list, IEnumerable<MACCameraDataType> cameraDevices, List<MACUSBDevice> usbDevices)
    {
        foreach (var camera in cameraDevices)
        {
            // Names must match exactly, and each camera claims at most one USB entry, so two
            // cameras with the same name take two entries when both exist.
            var usbDevice = usbDevices.FirstOrDefault(x => x.DeviceName == camera.DeviceName);
            var manufacturer = APPLE_MANUFACTURER;

            if (usbDevice != null)
            {
                usbDevices.Remove(usbDevice);

                // A matched camera reports the USB vendor id as its manufacturer instead of Apple
                // Inc.
                manufacturer = usbDevice.VendorId;
            }


            // The camera name fills both the name field and the model field.
            list.Add(new PerifericoDispositivoModel(TipoPeriferico.Camera, camera.DeviceName, manufacturer, camera.DeviceName));
        }
    }

    private void AddAudios(List<PerifericoDispositivoModel> list, IEnumerable<MACAudioDataType> audioDevices)
    {
        // Audio devices are typed Midia and keep their own manufacturer, with the name repeated as
        // the model.
        list.AddRange(audioDevices.Select(x => new PerifericoDispositivoModel(TipoPeriferico.Midia, x.DeviceName, x.Manufacturer, x.DeviceName)));
    }

    private void AddDisplays(List<PerifericoDispositivoModel> list, IEnumerable<MACDisplayDataType> displayDevices)
    {
        list.AddRange(displayDevices.Select(x =>
        {
            // Only a ConnectionType of exactly 'Internal' yields Apple Inc.; any other display
            // gets an empty manufacturer.
            var manufacturer = x.ConnectionType == "Internal" ? APPLE_MANUFACTURER : string.Empty;

            return new PerifericoDispositivoModel(TipoPeriferico.Monitor, x.Name, manufacturer, x.Name);
        }));
    }

    private void AddPrinters(List<PerifericoDispositivoModel> list, IEnumerable<MACPrinterDataType> printerDevices)
    {
        // Only printers whose status is exactly 'Offline' are left out; any other status,
        // including an empty one, is kept.
        list.AddRange(printerDevices.Where(x => (x.PrinterStatus != "Offline"))
                                    .Select(x =>
                                    {
                                        // The printer name is split at spaces, so "Foo Bar Baz"
                                        // yields the maker "Foo" and the model "Bar Baz". A name
                                        // with no spaces yields an empty model.
                                        var values = x.PrinterName.Split(' ');
                                        // Split always returns at least one element, so index 0
                                        // exists even for an empty name.
                                        var manufacturer = values[0];
                                        var model = string.Join(" ", values.Skip(1));

                                        return new PerifericoDispositivoModel(TipoPeriferico.Impressora, x.PrinterName, manufacturer, model);
                                    }));
    }

    private void AddUSB(List<PerifericoDispositivoModel> list, List<MACUSBDevice> usbDevices)
    {
        // The USB devices no camera claimed are typed Outros, with the vendor id as manufacturer
        // and the name as model.
        list.AddRange(usbDevices.Select(x => new PerifericoDispositivoModel(TipoPeriferico.Outros, x.DeviceName, x.VendorId, x.DeviceName)));
    }
}
