/*
 * Reads the motherboard's manufacturer, model, product and serial number from WMI's
 * Win32_BaseBoard class and caches them in fields that the read-only properties return. The
 * properties stay null until ReadMotherBoardInformationAsync has run and succeeded. Read failures
 * are logged and saved through LogErrorAndSaveToDB instead of being thrown.
 */
using AutoMapper;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Management;
using System.Runtime.Versioning;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware
{
    [SupportedOSPlatform("Windows")]
    [ExcludeFromCodeCoverage]
    public class WindowsMotherBoardInfo : IMotherBoardInfo
    {
        private readonly IWMI _wmi;
        private readonly ILogger<WindowsMotherBoardInfo> _logger;

        private string _manufacturer;
        private string _model;
        private string _product;
        private string _serialNumber;

        public string Model
        {
            get
            {
                return _model;
            }
        }

        public string Manufacturer
        {
            get
            {
                return _manufacturer;
            }
        }

        public string Product
        {
            get
            {
                return _product;
            }
        }

        public string SerialNumber
        {
            get
            {
                return _serialNumber;
            }
        }

        public WindowsMotherBoardInfo(IWMI wmi, ILogger<WindowsMotherBoardInfo> logger)
        {
            ArgumentNullException.ThrowIfNull(wmi);
            ArgumentNullException.ThrowIfNull(logger);

            _wmi = wmi;
            _logger= logger; 
        }

        /// <summary>
        /// Returns one string per requested property name, in the order given, taken from the first
        /// WMI object only; if the query yields no objects the list is empty.
        /// </summary>
        private async ValueTask<IEnumerable<string>> GetWin32BaseBoardValue(params string[] propertyName)
        {            
            var result = new List<string>();
            var searchQuery = "SELECT * FROM " + "Win32_BaseBoard";
            var scope = @"root\CIMV2";
            using (var baseboardItens = _wmi.SearchItens(searchQuery, scope))
                foreach (ManagementObject queryObj in baseboardItens)
                {
                    foreach (string property in propertyName)
                    {
                        try
                        {
                            // A property that WMI reports as null is added as null rather than
                            // skipped, so the list stays aligned with the requested names.
                            string value = queryObj?[property]?.ToString();
                            result.Add(value);
                        }
                        catch (Exception ex)
                        {
                            await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_WMI_MOTHERBOARD_PROPERTY_ERROR);
                            // An empty string stands in for a failed property so that later
                            // positions keep their index, for example Model stays at index 1.
                            result.Add(string.Empty);
                        }
                    }
                    // Only the first baseboard returned is read.
                    break;
                }

            return result;
        }

        public async ValueTask ReadMotherBoardInformationAsync()
        {
            try
            {
                // Any field still null triggers a new query. A property WMI reports as null, such
                // as a missing SerialNumber, therefore causes a re-query on every call.
                if (_manufacturer == null || _model == null || _product == null || _serialNumber == null)
                {
                    var motherboardInfo = await GetWin32BaseBoardValue("Manufacturer" , "Model", "Product", "SerialNumber");
                    // With an empty result, ElementAt(0) throws; the catch below logs it and all
                    // four fields stay null.
                    _manufacturer = motherboardInfo.ElementAt(0);
                    _model = motherboardInfo.ElementAt(1);
                    _product = motherboardInfo.ElementAt(2);
                    _serialNumber = motherboardInfo.ElementAt(3);
                }
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_WMI_MOTHERBOARD_READ_ERROR);
            }
        }
    }
}
