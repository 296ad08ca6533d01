/*
 * Builds one video card record per card reported by the video display parser. Driver location,
 * version and date come from the extensions parser, looked up by card name. The minimum and
 * maximum refresh rates are computed once from the display-placer resolutions and given to every
 * card. The work is synchronous and returns a completed ValueTask.
 */
using System.Runtime.Versioning;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware
{
    [SupportedOSPlatform("MacOS")]
    public class MACVideoCardInformationCollector : IVideoCardInformationCollector
    {
        private readonly IMACVideoDisplayDataTypeParser _macVideoDisplayDataTypeParser;
        private readonly IMACExtensionsDataTypeParser _macExtensionsDataTypeParser;
        private readonly IMACDisplayPlacerResolutionParser _macDisplayPlacerResolutionParser;

        public MACVideoCardInformationCollector(IMACVideoDisplayDataTypeParser macVideoDisplayDataTypeParser, IMACExtensionsDataTypeParser macExtensionsDataTypeParser, IMACDisplayPlacerResolutionParser macDisplayPlacerResolutionParser)
        {
            ArgumentNullException.ThrowIfNull(macVideoDisplayDataTypeParser);
            ArgumentNullException.ThrowIfNull(macExtensionsDataTypeParser);
            ArgumentNullException.ThrowIfNull(macDisplayPlacerResolutionParser);

            _macVideoDisplayDataTypeParser = macVideoDisplayDataTypeParser;
            _macExtensionsDataTypeParser = macExtensionsDataTypeParser;
            _macDisplayPlacerResolutionParser = macDisplayPlacerResolutionParser;
        }

        public ValueTask<IEnumerable<VideoCardInformation>> GetVideoCardsAsync()
        {
            var result = new List<VideoCardInformation>();
            var cards = _macVideoDisplayDataTypeParser.GetVideoCards();
            // Computed once outside the loop, so every card reports the same refresh-rate range
            // whatever display it drives.
            var parsedRefreshRate = GetRefreshRate();
            foreach (var card in cards)
            {
                // Null when the lookup finds nothing; then location and version pass as null and
                // the date becomes the zero placeholder.
                MACDriverVersion? driverVersion = _macExtensionsDataTypeParser.GetDriverVersion(card.Name);

                // Architecture is always Other, and two slots are always null. The tuple's max is
                // passed before its min, matching the constructor's argument order.
                var cardModel = new VideoCardInformation(
                    card.Name,
                    card.DeviceId,
                    card.VideoProcessor,
                    card.VRAM,
                    null,
                    driverVersion?.Location,
                    driverVersion?.DriverVersion,
                    FormatDate(driverVersion?.DriverDate),
                    Domain.Enums.VideoArchitecture.Other,
                    parsedRefreshRate.maxRefreshRate,
                    parsedRefreshRate.minRefreshRate,
                    card.CurrentRefreshRate,
                    card.CurrentBitsPerPixel,
                    null,
                    card.Vendor,
                    card.Resolution
                );

                result.Add(cardModel);
            }

            return ValueTask.FromResult<IEnumerable<VideoCardInformation>>(result);
        }

        private (uint? minRefreshRate, uint? maxRefreshRate) GetRefreshRate()
        {
            uint? minRefreshRate = null;
            uint? maxRefreshRate = null;
            var diplayPlacerResolutions = _macDisplayPlacerResolutionParser.GetResolutions();
            // With no resolutions both rates stay null. Otherwise the rates 30, 60 and 120 give a
            // minimum of 30 and a maximum of 120.
            if (diplayPlacerResolutions.Any())
            {
                maxRefreshRate = diplayPlacerResolutions.MaxBy(x => x.RefreshRate)!.RefreshRate;
                minRefreshRate = diplayPlacerResolutions.MinBy(x => x.RefreshRate)!.RefreshRate;
            }
            return (minRefreshRate, maxRefreshRate);
        }

        private string FormatDate(DateTime? date)
        {
            // A missing date becomes an all-zero string in the same layout as a formatted date.
            return date.HasValue ? date.Value.ToString("yyyy-MM-dd HH:mm:ss") : "0000-00-00 00:00:00";
        }
    }
}
