/*
 * Collects video card details on Windows from WMI's Win32_VideoController and enriches them from
 * the registry. Adapters with an internal DAC keep the memory size WMI reports. For every other
 * adapter, ReadMemoryFromRegistry replaces that size with the qwMemorySize value when the driver's
 * class key has it. The manufacturer comes from the driver's ProviderName, or else from the vendor
 * ID through IVideoCardVendorRecognizer. Failures are logged and saved through LogErrorAndSaveToDB
 * instead of thrown, so callers get whatever cards were read.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Versioning;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware;

[SupportedOSPlatform("Windows"), ExcludeFromCodeCoverage]
public class WindowsVideoCardInformationCollector : IVideoCardInformationCollector
{
	#region Constants

	private const String VIDEOID_GUID_LOCATION_TEMPLATE = @"SYSTEM\CurrentControlSet\Enum\{0}\Device Parameters";

	private const String VIDEO_PROVIDERNAME_LOCATION_TEMPLATE = @"SYSTEM\ControlSet001\Control\Video\{0}\0000";

	/// <summary>
	/// Display adapter class key. A four-digit instance subkey such as "0001" is appended to reach
	/// one adapter's values.
	/// </summary>
	private const String VIDEO_MEMORY_SIZE = @"SYSTEM\ControlSet001\Control\Class\{4d36e968-e325-11ce-bfc1-08002be10318}\";

	private const String REGISTRY_MEMORY_SIZE_KEY = "HardwareInformation.qwMemorySize";

	#endregion

	#region Fields

	private readonly IWindowsRegistry _windowsRegistry;

	private readonly IWMI _wmi;

	private readonly IVideoCardVendorRecognizer _videoCardVendorRecognizer;

	private readonly ILogger<WindowsVideoCardInformationCollector> _logger;

	#endregion

	#region Constructors

	public WindowsVideoCardInformationCollector(IWindowsRegistry windowsRegistry, IWMI wmi, IVideoCardVendorRecognizer videoCardVendorRecognizer, ILogger<WindowsVideoCardInformationCollector> logger)
	{
		ArgumentNullException.ThrowIfNull(windowsRegistry, nameof(windowsRegistry));
		ArgumentNullException.ThrowIfNull(wmi, nameof(wmi));
		ArgumentNullException.ThrowIfNull(videoCardVendorRecognizer, nameof(videoCardVendorRecognizer));
		ArgumentNullException.ThrowIfNull(logger, nameof(logger));

		_windowsRegistry = windowsRegistry;
		_wmi = wmi;
		_videoCardVendorRecognizer = videoCardVendorRecognizer;
		_logger = logger;
	}

	#endregion

	#region Public Methods

	public async ValueTask<IEnumerable<VideoCardInformation>> GetVideoCardsAsync()
	{
		var result = new List<VideoCardInformation>();
		// Internal-DAC adapters skip the registry lookup and keep WMI's AdapterRAM.
		result.AddRange(await GetVideoCards("AdapterDACType='Internal'"));
		// ReadMemoryFromRegistry is lazy, so its registry reads happen while AddRange enumerates
		// it.
		result.AddRange(ReadMemoryFromRegistry(await GetVideoCards("AdapterDACType!='Internal'")));
		// Duplicates are removed using VideoCardInformation's equality.
		return result.Distinct();
	}

	#endregion

	#region Non-Public Methods

	private async ValueTask<IEnumerable<VideoCardInformation>> GetVideoCards(String condition)
	{
		// An empty condition queries every controller; otherwise it becomes the WQL where clause.
		var cmd = $"select * from Win32_VideoController {(String.IsNullOrEmpty(condition) ? "" : $"where {condition}")}";
		var videoCards = new List<VideoCardInformation>();
		try
		{
			using var searcher = _wmi.SearchItens(cmd);
			foreach (var o in searcher)
			{
				// The "as UInt32?" casts yield null when a property is missing or has another
				// type, so absent values stay null.
				var adapterRAM = o.GetPropertyValue("AdapterRAM") as UInt32?;
				var minRefreshRate = o.GetPropertyValue("MinRefreshRate") as UInt32?;
				var maxRefreshRate = o.GetPropertyValue("MaxRefreshRate") as UInt32?;
				var currentRefreshRate = o.GetPropertyValue("CurrentRefreshRate") as UInt32?;
				var currentBitsPerPixel = o.GetPropertyValue("CurrentBitsPerPixel") as UInt32?;
				var name = o.GetPropertyValue("Name")?.ToString();
				var deviceId = o.GetPropertyValue("DeviceID")?.ToString();
				var videoProcessor = o.GetPropertyValue("VideoProcessor")?.ToString();
				var videoCard = new VideoCardInformation(
					name,
					deviceId,
					videoProcessor,
					(UInt64?)adapterRAM,
					o.GetPropertyValue("AdapterDACType")?.ToString(),
					o.GetPropertyValue("InstalledDisplayDrivers")?.ToString(),
					o.GetPropertyValue("DriverVersion")?.ToString(),
					FormatDate(o.GetPropertyValue("DriverDate")?.ToString()),
					(VideoArchitecture)(UInt16)o["VideoArchitecture"],
					maxRefreshRate,
					minRefreshRate,
					currentRefreshRate,
					currentBitsPerPixel,
					o.GetPropertyValue("PnPDeviceID")?.ToString(),
					GetVideoBoardManufacturer(o.GetPropertyValue("PnPDeviceID")?.ToString()),
					FormatResolution(o.GetPropertyValue("VideoModeDescription")?.ToString()));

				videoCards.Add(videoCard);
			}

		}
		catch (Exception ex)
		{
			// Any exception stops the enumeration. Cards added before it are still returned.
			await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_GET_VIDEO_CARDS);
		}

		return videoCards;
	}

	private IEnumerable<VideoCardInformation> ReadMemoryFromRegistry(IEnumerable<VideoCardInformation> videoCards)
	{
		// Each card's registry instance is taken from its device's driver key; the position in
		// this sequence is used only when that key is not available.
		return videoCards
			.Select(async (videoCard, index) =>
			{
				try
				{
					// The Driver value ends with the instance subkey, for example "...\0002",
					// which yields "0002". When that value is absent, the position is formatted
					// instead, so index 1 gives "0001".
					var driverKey = videoCard.DeviceInstanceID == null
						? null
						: _windowsRegistry.GetValue<String>($@"SYSTEM\CurrentControlSet\Enum\{videoCard.DeviceInstanceID}", "Driver");
					var formatedIndex = String.IsNullOrEmpty(driverKey)
						? index.ToString("D4")
						: driverKey.Substring(driverKey.LastIndexOf('\\') + 1);
					var registryInstancePath = $"{VIDEO_MEMORY_SIZE}{formatedIndex}";
					// Without a qwMemorySize value, the card keeps the AdapterRAM that WMI
					// reported.
					var memorySize = _windowsRegistry.KeyExists(registryInstancePath, REGISTRY_MEMORY_SIZE_KEY)
						? GetVideoRAMFromRegistry(registryInstancePath)
						: videoCard.AdapterRAM;

					return new VideoCardInformation(
						videoCard.Name,
						videoCard.DeviceId,
						videoCard.VideoProcessor,
						memorySize,
						videoCard.DACType,
						videoCard.InstalledDisplayDrivers,
						videoCard.DriverVersion,
						videoCard.DriverDate,
						videoCard.VideoArchitecture,
						videoCard.MaxRefreshRate,
						videoCard.MinRefreshRate,
						videoCard.CurrentRefreshRate,
						videoCard.BitsPerPixel,
						videoCard.DeviceInstanceID,
						videoCard.Manufacturer,
						videoCard.Resolution);
				}
				catch (Exception ex)
				{
					// A null result marks the failed card, and the Where below drops it.
					await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_READ_VIDEO_CARD_MEMORY_FROM_REGISTRY);
					return null;
				}
			}).Select(x => x.Result).Where(x => x != null);
	}

	private UInt64 GetVideoRAMFromRegistry(String registryPath)
	{
		UInt64 memorySize;
		// A binary value is read as a UInt64 from its first eight bytes, and a shorter array
		// throws. Any other kind is read directly as UInt64.
		if (_windowsRegistry.GetValueKind(registryPath, REGISTRY_MEMORY_SIZE_KEY) == RegistryValueKind.Binary)
		{
			memorySize = BitConverter.ToUInt64(_windowsRegistry.GetValue<Byte[]>(registryPath, REGISTRY_MEMORY_SIZE_KEY), 0);
		}
		else
		{
			memorySize = _windowsRegistry.GetValue<UInt64>(registryPath, REGISTRY_MEMORY_SIZE_KEY);
		}

		return memorySize;
	}

	private String FormatDate(String dateTime)
	{
		// WMI dates start with yyyyMMddHHmmss. A missing date becomes "0000-00-00 00:00:00", and
		// any text after the seconds is dropped.
		dateTime ??= "00000000000000";

		var year = dateTime.Substring(0, 4);
		var month = dateTime.Substring(4, 2);
		var day = dateTime.Substring(6, 2);
		var hour = dateTime.Substring(8, 2);
		var mins = dateTime.Substring(10, 2);
		var sec = dateTime.Substring(12, 2);

		var date = $"{year}-{month}-{day} {hour}:{mins}:{sec}";

		return date;
	}

	private String? FormatResolution(String? resolution)
	{
		if (resolution == null)
			return null;

		// Only the first two "x"-separated parts are kept, with their spaces. For example, "1920 x
		// 1080 x 4294967296 colors" becomes "1920 x 1080 ".
		var resolutionValues = resolution.Split('x');

		var formatedResolution = $"{resolutionValues[0]}x{resolutionValues[1]}";

		return formatedResolution;
	}

	private String GetVideoBoardManufacturer(String? PNPInstanceID)
	{
		if (PNPInstanceID == null)
			return String.Empty;

		// The chain runs from PnP ID to the device's VideoID GUID, then to the ProviderName under
		// that GUID's first instance. If the GUID is missing, the path is built with an empty
		// segment.
		var videoIdKeyPath = String.Format(VIDEOID_GUID_LOCATION_TEMPLATE, PNPInstanceID);
		var videoID = _windowsRegistry.GetValue<String>(videoIdKeyPath, "VideoID");

		var providerNameKeyPath = String.Format(VIDEO_PROVIDERNAME_LOCATION_TEMPLATE, videoID ?? String.Empty);
		var providerName = _windowsRegistry.GetValue<String>(providerNameKeyPath, "ProviderName");

		if (String.IsNullOrEmpty(providerName))
		{
			// Falls back to the PCI vendor code when the registry gives no provider name.
			providerName = _videoCardVendorRecognizer.GetVideoCardVendor(PNPInstanceID);
		}

		return providerName ?? String.Empty;
	}
	#endregion
}
