/*
 * Collects hardware and system details from a Windows machine through WMI queries, DriveInfo, the
 * registry, performance counters, the System event log and the OpenHardwareMonitor library, and
 * turns them into model objects or plain numbers. Every public method can be called on its own,
 * and most wrap their work in try/catch, log the exception and return whatever was gathered so
 * far, or a zero or empty default. Storage data comes from two paths: BuscarUnidades reads
 * physical disks, partitions and logical disks from WMI, and ListarUnidadesArmazenamento merges
 * that into per-volume entries built from DriveInfo. Temperature reads share a lazily opened
 * OpenHardwareMonitor Computer and an open flag, and FinalizarOpenHardwareMonitor closes it.
 * Peripheral listing tries a PNPClass query first and falls back to per-class WMI matching only
 * when that query yields nothing.
 */
using Microsoft.Win32;
using Talsaria.Helpdesk.Model;
using Talsaria.Helpdesk.Model.Enums;
using OpenHardwareMonitor.Hardware;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using Talsaria.Helpdesk.Infraestrutura.Extensions;
using Microsoft.VisualBasic.Devices;
using Talsaria.Helpdesk.Infraestrutura.Log;
using Talsaria.Helpdesk.Infraestrutura.Sistema;

namespace Talsaria.Helpdesk.Infraestrutura.Sistema
{
    /// <summary>
    /// Static holder for all device queries; its only shared mutable state is the
    /// OpenHardwareMonitor instance and its open flag, which ObterTemperaturaCpuCelsius and
    /// FinalizarOpenHardwareMonitor both change.
    /// </summary>
    public static class Dispositivo
    {
        /// <summary>
        /// Logger every catch block writes to, so failures surface in the log while callers get
        /// default values.
        /// </summary>
        private static readonly ILoggerWrapper _log = LoggerFactory.LogFunc();
        /// <summary>
        /// Only CPU sensors are enabled, so the hardware list read for temperature holds the
        /// processor entries alone.
        /// </summary>
        private static OpenHardwareMonitor.Hardware.Computer myComputer = new OpenHardwareMonitor.Hardware.Computer() { CPUEnabled = true };
        /// <summary>
        /// Tracks whether myComputer has been opened, so Open runs once until
        /// FinalizarOpenHardwareMonitor resets it to false.
        /// </summary>
        private static Boolean _isOpen = false;
        /// <summary>
        /// Evaluated once at class initialization from Sistema.RetornarMaquinaVirtual; when true,
        /// temperature reads return 0 and SMART attributes are not read.
        /// </summary>
        private static readonly bool is_vm = Sistema.RetornarMaquinaVirtual();

        #region Listagem

        /// <summary>
        /// Builds one DispositivoMemoria per Win32_PhysicalMemory row, taking most fields as
        /// strings and the memory type as an integer through ObterValorInteiro.
        /// </summary>
        public static List<Model.DispositivoMemoria> ListarMemorias()
        {
            List<Model.DispositivoMemoria> dispositivos_memoria = new List<Model.DispositivoMemoria>();

            try
            {
                using (ManagementObjectCollection managementObjects = WMI.BuscarItens("SELECT * FROM Win32_PhysicalMemory"))
                {
                    foreach (ManagementObject managementObject in managementObjects.OfType<ManagementObject>())
                    {
                        // Each property is turned into text with ToString, so a null property
                        // throws; the outer catch then logs it and the method returns only the
                        // modules added before that row.
                        DispositivoMemoria dispositivo = new DispositivoMemoria
                        {
                            capacidade = managementObject.GetPropertyValue("Capacity").ToString(),
                            numero = managementObject.GetPropertyValue("PartNumber").ToString(),
                            fabricante = managementObject.GetPropertyValue("Manufacturer").ToString(),
                            local = managementObject.GetPropertyValue("DeviceLocator").ToString(),
                            serial = managementObject.GetPropertyValue("SerialNumber").ToString(),
                            velocidade = managementObject.GetPropertyValue("Speed").ToString(),
                            tipo_id = ObterValorInteiro(managementObject, "SMBIOSMemoryType")
                        };

                        dispositivos_memoria.Add(dispositivo);
                    }
                }
            }
            catch (Exception ex)
            {
                // The list is returned even after a failure, so an empty list can mean no modules
                // or a failed query.
                _log.Error(ex);
            }

            return dispositivos_memoria;
        }

        #endregion

        /// <summary>
        /// Obtendo o valor da temperatura da CPU com o Open Hardware Monitor.
        /// </summary>
        /// <returns></returns>
        public static double ObterTemperaturaCpuCelsius()
        {
            // Starts at 0 so that a virtual machine, a failed read or a machine with no readable
            // sensor returns 0.
            double result = 0;

            if (is_vm) return result;

            try
            {
                // Open is expensive and runs only the first time, or again after
                // FinalizarOpenHardwareMonitor has reset the flag.
                if (!_isOpen)
                {
                    myComputer.Open();
                    _isOpen = true;
                }

                // Every hardware entry is refreshed with Update, but only the first one that gives
                // a nonzero average sets the result, and later entries leave it alone.
                foreach (var hardware in myComputer.Hardware)
                {
                    hardware.Update();

                    // Average throws on an empty sequence, so hardware without a temperature
                    // sensor with a value ends the loop through the catch and leaves the result at
                    // its current value; sensors reading 45, 47 and 50 give 47.333.
                    if (result == 0)
                        result = hardware.Sensors
                            .Where(x => x.SensorType == SensorType.Temperature && x.Value.HasValue)
                            .Average(x => x.Value.Value);
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }

            // Rounds to one decimal place, so 47.333 becomes 47.3.
            return Math.Round(result, 1);
        }

        /// <summary>
        /// Finaliza o Open Hardware Monitor.
        /// </summary>
        public static void FinalizarOpenHardwareMonitor()
        {
            // Closes the shared instance and clears the flag, so the next temperature read opens
            // it again.
            myComputer.Close();
            _isOpen = false;
        }

        /// <summary>
        /// Retorna a descrição do processador.
        /// </summary>
        /// <returns></returns>
        public static string ObterProcessador()
        {
            string result = string.Empty;
            try
            {
                // Returns the Name of the first Win32_Processor row and stops at once; with no
                // rows or a failed query the result is an empty string.
                using (var searcher = WMI.BuscarItens("SELECT * FROM Win32_Processor", "root\\CIMV2"))
                {
                    foreach (ManagementObject queryObj in searcher)
                    {
                        result = Convert.ToString(queryObj["Name"]);
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }

            return result;
        }

        /// <summary>
        /// Retorna o total de memória RAM.
        /// </summary>
        /// <returns></returns>
        public static double ObterMemoriaRam()
        {
            double result = 0;

            try
            {
                // Adds the Capacity in bytes of every physical memory module to get the installed
                // total.
                using (ManagementObjectCollection managementObjects = WMI.BuscarItens("SELECT * FROM Win32_PhysicalMemory", "root\\CIMV2"))
                {
                    foreach (ManagementObject managementObject in managementObjects.OfType<ManagementObject>())
                    {
                        result += Convert.ToDouble(managementObject.GetPropertyValue("Capacity").ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }
            // Divides bytes by 1024 cubed (1073741824) and truncates, so two 8589934592-byte
            // modules give 17179869184 / 1073741824 = 16 GB, and a total of 15.9 GB reports 15.
            return Math.Truncate(result / CalculateCube(1024));
        }

        /// <summary>
        /// Retorna a memória RAM disponível.
        /// </summary>
        /// <returns></returns>
        public static double ObterMemoriaRamDisponivel()
        {
            double result = 0;

            // Has no try/catch, so a failed WMI query or conversion propagates to the caller;
            // ObterUsoMemoriaRam catches it, ObterInformacoesMemoriaRam does not.
            using (ManagementObjectCollection managementObjects = WMI.BuscarItens("SELECT * FROM Win32_OperatingSystem", "root\\CIMV2"))
            {
                foreach (ManagementObject managementObject in managementObjects.OfType<ManagementObject>())
                {
                    // FreePhysicalMemory from Win32_OperatingSystem is in kilobytes; only the
                    // first row is read.
                    result = Convert.ToDouble(managementObject.GetPropertyValue("FreePhysicalMemory").ToString());
                    break;
                }
            }
            // Kilobytes divided by 1048576 give gigabytes to two decimals, so 4194304 KB becomes
            // 4.00 GB.
            return Math.Round(result / (1024 * 1024), 2);
        }

        /// <summary>
        /// Retorna o percentual de uso de memória RAM.
        /// </summary>
        /// <returns></returns>
        public static double ObterUsoMemoriaRam()
        {
            double result = 0;
            try
            {
                ComputerInfo computerInfo = new ComputerInfo();
                // Total comes truncated to whole gigabytes while free memory keeps two decimals,
                // so both sides use GB but with different rounding.
                double ramTotal = Dispositivo.ObterMemoriaRam();
                double livre = Dispositivo.ObterMemoriaRamDisponivel();
                double utilizado = ramTotal - livre;
                // With 16 GB total and 4 GB free, (16 - 4) * 100 / 16 = 75.00 percent; a total of
                // 0 gives a NaN or infinite double rather than an exception.
                result = Math.Round((utilizado * 100) / ramTotal, 2);
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }

            return result;
        }

        /// <summary>
        /// Retorna o percentual de uso do processador.
        /// </summary>
        /// <returns></returns>
        public static double ObterUsoProcessador()
        {
            double result = 0;

            try
            {
                // Reads the already formatted percentage for the aggregate _Total instance, so no
                // two-sample calculation is needed here.
                ManagementObjectCollection managementObjects = WMI.BuscarItens("SELECT PercentProcessorTime from Win32_PerfFormattedData_PerfOS_Processor where Name = '_Total'");

                foreach (var managementObject in managementObjects.OfType<ManagementObject>())
                {
                    // Only the first returned row is used, and the method returns from inside the
                    // loop; no rows leaves the result at 0.
                    var propertyValue = (managementObject)["PercentProcessorTime"];
                    result = Convert.ToDouble(propertyValue.ToString());
                    return result;
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }

            return result;
        }

        /// <summary>
        /// Retorna as informações detalhadas das unidades de armazenamento físicas.
        /// </summary>
        /// <returns></returns>
        private static List<UnidadeArmazenamento> BuscarUnidades()
        {
            List<UnidadeArmazenamento> unidades = new List<UnidadeArmazenamento>();
            // The DriveInfo snapshot is taken once and reused below to find volume sizes by
            // drive-letter name.
            DriveInfo[] drivesInfo = DriveInfo.GetDrives();

            try
            {
                // Each Win32_DiskDrive row becomes one UnidadeArmazenamento; failures on one
                // disk's partitions are logged without dropping the disk, but a failure while
                // reading its own properties ends the whole listing.
                using (ManagementObjectCollection managementObjects = WMI.BuscarItens("SELECT * FROM Win32_DiskDrive"))
                {
                    foreach (ManagementObject managementObject in managementObjects.OfType<ManagementObject>())
                    {
                        // Every property is turned into text with ToString, so a disk that reports
                        // any of them as null throws here and is handled by the outer catch,
                        // returning the disks gathered before it.
                        var driver = new UnidadeArmazenamento
                        {
                            tipo_media = managementObject["MediaType"].ToString(),
                            sid = managementObject["DeviceID"].ToString(),
                            tipo_interface = managementObject["InterfaceType"].ToString(),
                            Caption = managementObject["Caption"].ToString(),
                            Description = managementObject["Description"].ToString(),
                            FirmwareRevision = managementObject["FirmwareRevision"].ToString(),
                            fabricante = managementObject["Manufacturer"].ToString(),
                            modelo = managementObject["Model"].ToString(),
                            serial_number = managementObject["SerialNumber"].ToString(),
                            Status = managementObject["Status"].ToString(),
                            SystemName = managementObject["SystemName"].ToString(),
                            TotalCylinders = managementObject["TotalCylinders"].ToString(),
                            TotalHeads = managementObject["TotalHeads"].ToString(),
                            TotalSectors = managementObject["TotalSectors"].ToString(),
                            TotalTracks = managementObject["TotalTracks"].ToString(),
                            TracksPerCylinder = managementObject["TracksPerCylinder"].ToString(),
                            Index = Convert.ToInt32(managementObject["Index"].ToString().Trim())
                        };

                        // Looks up the media type by the disk model through the Storage namespace;
                        // an unmatched model leaves DESCONHECIDO.
                        driver.tipo_disco = ObterTipoDisco(driver.modelo);

                        try
                        {
                            // Walks disk to partitions with an ASSOCIATORS OF query on the disk
                            // DeviceID, then partition to logical disks below.
                            using (ManagementObjectCollection partitionManagementObjects = WMI.BuscarItens($"ASSOCIATORS OF {{Win32_DiskDrive.DeviceID='{managementObject.Properties["DeviceID"].Value?.ToString()}'}} WHERE AssocClass = Win32_DiskDriveToDiskPartition"))
                            {
                                // The partition count is stored before the walk, so it also counts
                                // partitions that have no drive letter.
                                driver.particoes = partitionManagementObjects.Count;
                            
                                foreach (ManagementObject partitionManagementObject in partitionManagementObjects.OfType<ManagementObject>())
                                {
                                    // Second association step: from one partition to the logical
                                    // disks, such as C:, that it holds.
                                    using (ManagementObjectCollection logicalManagementObjects = WMI.BuscarItens($"ASSOCIATORS OF {{Win32_DiskPartition.DeviceID='{partitionManagementObject["DeviceID"]?.ToString()}'}} WHERE AssocClass = Win32_LogicalDiskToPartition"))
                                    {
                                        foreach (ManagementObject logicalManagementObject in logicalManagementObjects.OfType<ManagementObject>())
                                        {
                                            string nome_disco = logicalManagementObject["Name"].ToString();
                                            // Overwritten for each logical disk found, so a disk
                                            // holding both C: and D: keeps only the name seen
                                            // last, and ListarUnidadesArmazenamento can match only
                                            // that volume.
                                            driver.nome = nome_disco;

                                            var drive = drivesInfo.FirstOrDefault(x => x.Name == $"{nome_disco}\\");

                                            // Looked up before the null check because
                                            // ObterSistemaDisco returns NaoSistema for a null
                                            // drive.
                                            driver.sistema_disco_id = ObterSistemaDisco(drive);

                                            if (drive != null)
                                            {
                                                driver.formato = drive.DriveFormat;
                                                driver.tipo_drive = drive.DriveType;


                                                // Bytes divided by 1073741824 and rounded to whole
                                                // gigabytes: 500107862016 bytes give 465.76, shown
                                                // as "466 GB".
                                                var disk_size = Math.Round(drive.TotalSize / CalculateCube(1024));
                                                driver.Size = $"{disk_size} GB";

                                                // Used space is total minus free, computed in bytes
                                                // before dividing, then rounded the same way.
                                                var disk_space = Math.Round((drive.TotalSize - drive.TotalFreeSpace) / CalculateCube(1024));
                                                driver.espaco_utilizado = $"{disk_space} GB";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            _log.Error(ex);
                        }

                        // The disk is added even when partition reading failed, keeping its WMI
                        // fields but no name or sizes.
                        unidades.Add(driver);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here stop the outer loop, so disks after the failing one are left out.
                _log.Error(ex);
            }

            return unidades;
        }

        /// <summary>
        /// Retorna a informação se a unidade é o disco de sistema.
        /// </summary>
        /// <param name="drive"></param>
        /// <returns></returns>
        private static SystemDisk ObterSistemaDisco(DriveInfo drive)
        {
            SystemDisk systemDrive = SystemDisk.NaoSistema;

            if (drive != null)
            {
                // Takes the root of the WINDIR path, e.g. "C:\" for "C:\Windows", in the same form
                // as DriveInfo.Name.
                string systemDriver = System.IO.Path.GetPathRoot(Environment.GetEnvironmentVariable("WINDIR"));

                // The volume holding the Windows directory is the system disk regardless of its
                // drive type.
                if (drive.Name == systemDriver)
                {
                    systemDrive = SystemDisk.DiscoSistema;
                }
                else
                {
                    // Other fixed volumes are NaoSistema; every other type, including removable,
                    // optical or network drives, is reported as Removivel.
                    systemDrive = drive.DriveType == System.IO.DriveType.Fixed ?
                        SystemDisk.NaoSistema : SystemDisk.Removivel;
                }
            }

            return systemDrive;
        }

        /// <summary>
        /// Agrupa as informações das unidades de armazenamento.
        /// </summary>
        /// <param name="diskModel"></param>
        /// <returns></returns>
        private static DiskType ObterTipoDisco(string diskModel)
        {
            DiskType diskType = DiskType.DESCONHECIDO;

            try
            {
                // Backslashes and double quotes are escaped so the model can sit inside the
                // double-quoted WQL string without ending it early.
                string modelo = diskModel?.Replace("\\", "\\\\").Replace("\"", "\\\"");
                // Matches on FriendlyName, so the physical disk is found only when its friendly
                // name equals the Win32_DiskDrive model text exactly.
                string query = $"SELECT MediaType FROM MSFT_PhysicalDisk WHERE FriendlyName=\"{modelo}\"";

                // MSFT_PhysicalDisk lives in the storage namespace, not in root\CIMV2, hence the
                // explicit path.
                ManagementObjectCollection managementObjects = WMI.BuscarItens(query, "\\\\.\\root\\microsoft\\windows\\storage");

                var managementObject = managementObjects.OfType<ManagementObject>().FirstOrDefault();

                // MediaType comes back as a UInt16 and is unboxed to that type before casting to
                // DiskType; with no matching disk the default stays.
                if (managementObject != null)
                    diskType = (DiskType)(UInt16)managementObject["MediaType"];
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }

            return diskType;
        }

        /// <summary>
        /// Calculando cubo de um número.
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static double CalculateCube(int number)
        {
            // Used to turn bytes into gigabytes: CalculateCube(1024) is 1073741824.
            return Math.Pow(number, 3);
        }

        /// <summary>
        /// Retorna as informações SMART de um determinado driver.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private static Dictionary<int, Smart> ObterInformacaoSMART(int index)
        {
            try
            {
                // Counts rows of the failure-prediction query so the disk is picked by position:
                // index 0 selects the first returned object, index 1 the second.
                int current_index = 0;
                Dictionary<int, Smart> attributesSmart = new Dictionary<int, Smart>();

#pragma warning disable CA1416 // Validar a compatibilidade de plataforma

                // Runs through the privileged query helper against root\wmi; any failure here
                // returns an empty dictionary from the outer catch.
                ManagementObjectCollection data = WMI.BuscarItensPrivilegio("SELECT * FROM MSStorageDriver_FailurePredictData", "\\root\\wmi");

                foreach (var query in data.OfType<ManagementObject>())
                {
                    // Rows before and after the requested position are only counted, so at most
                    // one row contributes attributes.
                    if (index == current_index)
                    {
                        // The raw VendorSpecific byte array is read as fixed-size records starting
                        // two bytes in.
                        Byte[] bytes = (byte[])query.Properties["VendorSpecific"].Value;

                        // Reads 30 records of 12 bytes each; record i starts at i * 12 + 2, so
                        // record 2 uses bytes 26, 28, 29, 30 and 31 to 34.
                        for (int i = 0; i < 30; ++i)
                        {
                            int id = 0;
                            try
                            {
                                // Each read is inside its own try, so an array shorter than a
                                // record throws, is logged, and only that record is lost.
                                id = bytes[i * 12 + 2];

                                int flags = bytes[i * 12 + 4];

                                // Bit 0 of the flags byte set means IsOK is false for this
                                // attribute.
                                bool failureImminent = ((flags & 0x1) == 0x1);

                                int value = bytes[i * 12 + 5];
                                int worst = bytes[i * 12 + 6];
                                // Four bytes starting at offset 7 of the record are read as a
                                // 32-bit integer in the machine's byte order.
                                int vendordata = BitConverter.ToInt32(bytes, i * 12 + 7);

                                // A record with id 0 is treated as empty and skipped.
                                if (id == 0)
                                    continue;

#pragma warning restore CA1416 // Validar a compatibilidade de plataforma

                                // Reuses the entry when the same id appears again, so a later
                                // record with a repeated id overwrites the earlier values.
                                var attr = attributesSmart.ContainsKey(id) ? attributesSmart[id] : attributesSmart[id] = new Smart(id.ToString());

                                attr.Current = value;
                                attr.Worst = worst;
                                attr.Data = vendordata;
                                attr.IsOK = !failureImminent;
                            }
                            catch (Exception ex)
                            {
                                _log.Error(ex);
                            }
                        }
                    }

                    current_index++;
                }

                return attributesSmart;
            }
            catch (Exception ex)
            {
                _log.Error(ex);
                // A failed query yields an empty dictionary, never null, so callers can enumerate
                // the result directly.
                return new Dictionary<int, Smart>();
            }
        }

        /// <summary>
        /// Obtêm as informações da unidade de armazenamento informada.
        /// </summary>
        /// <param name="nome">Nome da unidade C ou D por exemplo.</param>
        /// <returns></returns>
        public static DriveInfo ObterInformacoesUnidadeArmazenamento(string nome)
        {
            // Matches by substring, so "C" finds "C:\" but would also match any other drive name
            // containing that text; the first drive in GetDrives order wins, null if none, and a
            // null name throws.
            return System.IO.DriveInfo.GetDrives().FirstOrDefault(x => x.Name.Contains(nome));
        }

        public static int ObterNumeroNucleosProcessador()
        {
            int result = 0;
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_Processor");
                // Adds the cores of every processor row, so two sockets of 8 cores give 16; a
                // parse failure logs and returns the sum so far.
                foreach (ManagementObject item in searcher.Get())
                {
                    result += int.Parse(item["NumberOfCores"].ToString());
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }


            return result;
        }

        public static string ObtertIdTeamViewer()
        {
            string clientID = string.Empty;
            List<string> versions;

            try
            {
                // The version suffixes are reversed so the newest, "11", is tried first and the
                // first key found with a ClientID wins.
                versions = new string[]
                {
                    "4",      // TeamViewer v1-v4
                    "5",      // TeamViewer v5
                    "5.1",    // TeamViewer v5.1
                    "6",      // TeamViewer v6
                    "7",      // TeamViewer v7
                    "8",      // TeamViewer v8
                    "9",      // TeamViewer v9
                    "10",     // TeamViewer v10
                    "11"      // TeamViewer v11
                }.Reverse().ToList();

                // Checks the native key first, then the 32-bit registry view under Wow6432Node.
                foreach (string s in new string[] { @"SOFTWARE\TeamViewer", @"SOFTWARE\Wow6432Node\TeamViewer" })
                {
                    if(Registry.LocalMachine.OpenSubKey(s) !=null)
                    {
                        foreach (string v in versions)
                        {
                            // Builds paths such as SOFTWARE\Wow6432Node\...\Version11 under
                            // HKEY_LOCAL_MACHINE.
                            string registryPath = string.Format(@"{0}\Version{1}", s, v);

                            if (Registry.LocalMachine.OpenSubKey(registryPath) != null)
                            {
                                var clientIDRegistry = Registry.LocalMachine.OpenSubKey(registryPath)
                                    .GetValue("ClientID");

                                if(clientIDRegistry != null)
                                {
                                    // The stored value is converted to an integer and returned as
                                    // its decimal text.
                                    int TeamviewerID = Convert.ToInt32(clientIDRegistry);
                                    return TeamviewerID.ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }

            try
            {
                // clientID is not assigned earlier in this method, so this second pass runs
                // whenever the first pass found nothing or threw.
                if (clientID.Length == 0)
                {
                    // Second pass reads ClientID stored directly under the base key, without a
                    // version subkey, in the same native-then-32-bit order.
                    foreach (string s in new string[] { @"SOFTWARE\TeamViewer", @"SOFTWARE\Wow6432Node\TeamViewer" })
                    {
                        if (Registry.LocalMachine.OpenSubKey(s) != null)
                        {
                            var clientIDRegistry = Registry.LocalMachine.OpenSubKey(s)
                                .GetValue("ClientID");

                            if (clientIDRegistry != null)
                            {
                                int TeamviewerID = Convert.ToInt32(clientIDRegistry);
                                return TeamviewerID.ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }

            return clientID;
        }

        public static double ObterTotalArmazenamento()
        {
            double result = 0;

            try
            {
                double d_storage_bytes = 0;

                // Only fixed drives that are ready count, so removable, optical and network
                // volumes are left out.
                DriveInfo[] drives = DriveInfo.GetDrives();

                foreach (var drive in drives)
                {
                    if (drive.IsReady && drive.DriveType == System.IO.DriveType.Fixed)
                    {
                        d_storage_bytes += Convert.ToInt64(drive.TotalSize);
                    }
                }

                // Bytes divided by 1024 cubed and rounded: 256060514304 + 1000204886016 bytes give
                // 1170.0 GB.
                result = Math.Round(d_storage_bytes / Math.Pow(1024, 3));
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }

            return result;
        }

        public static double ObterTotalLivreArmazenamento()
        {
            double result = 0;

            try
            {
                double d_storage_bytes = 0;

                DriveInfo[] drives = DriveInfo.GetDrives();

                foreach (var drive in drives)
                {
                    if (drive.IsReady && drive.DriveType == System.IO.DriveType.Fixed)
                    {
                        // Same filter as ObterTotalArmazenamento, summing free bytes instead of
                        // size.
                        d_storage_bytes += Convert.ToInt64(drive.TotalFreeSpace);
                    }
                }

                result = Math.Round(d_storage_bytes / Math.Pow(1024, 3));
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }

            return result;
        }

        public static double ObterTotalArmazenamentoUtilizado()
        {
            // Both totals are already rounded, so the difference can differ by one from rounding
            // the exact used space: 465.6 total and 200.4 free give 466 - 200 = 266, while 265.2
            // would round to 265.
            return ObterTotalArmazenamento() - ObterTotalLivreArmazenamento();
        }

        public static string ObterNumeroSerial()
        {
            string result = string.Empty;

            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT SerialNumber FROM Win32_BIOS"))
                {
                    foreach (ManagementObject managementObject in searcher.Get().OfType<ManagementObject>())
                    {
                        var serial = managementObject.GetPropertyValue("SerialNumber");
                        // A null serial or the text "0" is skipped in favour of a later row; with
                        // none left the result is an empty string.
                        if (serial != null && serial.ToString() != "0")
                            return serial.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }


            return result;
        }

        public static Model.MemoriaRam ObterInformacoesMemoriaRam()
        {
            // Total is truncated whole gigabytes and available keeps two decimals, so usada mixes
            // both roundings.
            double total = ObterMemoriaRam();
            double disponivel = ObterMemoriaRamDisponivel();
            double usada = total - disponivel;
            return new Model.MemoriaRam(total, disponivel, usada);
        }

        #region Perifericos

        public static List<PerifericoDispositivo> ListarPerifericos()
        {
            // The PNPClass query runs first; the per-class fallback runs only when it returns
            // nothing, including when it threw and logged.
            List<PerifericoDispositivo> perifericos = BuscarPNPClass();
            if (!perifericos.Any())
                perifericos = BuscarWin32();
            return perifericos;
        }

        private static List<PerifericoDispositivo> BuscarWin32()
        {
            List<PerifericoDispositivo> perifericos = new List<PerifericoDispositivo>();

            // One Win32_PnPEntity collection is shared by the three MontarListaPerifericos calls,
            // each matching devices of its class against it, while printers come from
            // Win32_Printer with no PnP match.
            try
            {
                //Dispostivos Plug N Play
                using (ManagementObjectCollection pnpManagementCollection = WMI.BuscarItens("SELECT * FROM Win32_PnPEntity", "root\\CIMV2"))
                {
                    //monitor                        
                    perifericos.AddRange(MontarListaPerifericos(pnpManagementCollection, "Win32_DesktopMonitor", "DeviceID", "PNPDeviceID", TipoPeriferico.MONITOR));

                    //teclados
                    perifericos.AddRange(MontarListaPerifericos(pnpManagementCollection, "Win32_Keyboard", "DeviceID", "PNPDeviceID", TipoPeriferico.TECLADO));

                    //som
                    perifericos.AddRange(MontarListaPerifericos(pnpManagementCollection, "Win32_SoundDevice", "DeviceID", "PNPDeviceID", TipoPeriferico.SOM));

                    //Impressoras
                    perifericos.AddRange(BuscarImpressoras());
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }

            return perifericos;
        }

        public static List<ProgramasConsumo> ListarProgramasComUsoMemoria()
        {
            List<ProgramasConsumo> programas = new List<ProgramasConsumo>();

            var memoriaRam = ObterInformacoesMemoriaRam();

            // Bytes in one megabyte, 1024 * 1024, used to turn the counter's byte value into whole
            // megabytes.
            int bytesPerMb = 1048576;
            // Total RAM in gigabytes times 1024 gives megabytes, e.g. 16 GB becomes 16384 MB, the
            // base for the percentages below.
            double memoryTotal = Math.Round((memoriaRam.total * 1024), 1);

            try
            {
                // Each returned Process is disposed by the using block inside the loop, whether it
                // is skipped or measured.
                List<Process> processes = Processo.BuscarTodosProcessos();

                foreach (Process process in processes)
                {
                    using (process)
                    {
                        // The idle pseudo-process is left out so it never counts as a memory
                        // consumer.
                        if (process.ProcessName == "Idle")
                        {
                            continue;
                        }

                        try
                        {
                            long usage = 0;

                            // Reads the private working set from the Process counter category
                            // using the process name as the instance name.
                            using (PerformanceCounter usageProcess = new PerformanceCounter())
                            {
                                usageProcess.CategoryName = "Process";
                                usageProcess.CounterName = "Working Set - Private";
                                usageProcess.InstanceName = process.ProcessName;
                                // Integer division truncates to whole megabytes, so a process
                                // under 1 MB gives 0 and is skipped below.
                                usage = Convert.ToInt64(usageProcess.NextValue()) / bytesPerMb;
                                double consumoMemoria = Math.Round((usage * 100 / memoryTotal), 2);

                                // Skipping zero usage also avoids listing processes whose counter
                                // read as empty.
                                if (usage == 0)
                                {
                                    continue;
                                }

                                programas.Add(new Model.ProgramasConsumo()
                                {
                                    consumo_memoria_porcentagem = Math.Round((usage * 100 / memoryTotal), 2),
                                    consumo_memoria = (double)usage,
                                    nome_programa = process.ProcessName
                                });
                            }
                        }
                        catch (Exception ex)
                        {
                            _log.Error(ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }

            // Entries with the same process name are summed into one, so several instances of one
            // program show as a single line.
            var novaLista = programas.GroupBy(programa => programa.nome_programa)
                                      .Select(programaGroup => new Model.ProgramasConsumo
                                      {
                                          consumo_memoria_porcentagem = programaGroup.Sum(x => x.consumo_memoria_porcentagem),
                                          consumo_memoria = programaGroup.Sum(x => x.consumo_memoria),
                                          nome_programa = programaGroup.Key
                                      });

            // Keeps the ten largest by percentage; e.g. 512 MB of 16384 MB gives 512 * 100 / 16384
            // = 3.125, rounded to 3.12.
            var lista_programas = novaLista.OrderByDescending(x => x.consumo_memoria_porcentagem).Take(10).ToList();

            return lista_programas;
        }

        public static List<ProgramasConsumo> ListarProgramasComUsoCPU()
        {
            List<ProgramasConsumo> programas = new List<ProgramasConsumo>();

            try
            {
                List<Process> processes = Processo.BuscarTodosProcessos();

                foreach (Process process in processes)
                {
                    using (process)
                    {
                        if (process.ProcessName == "Idle")
                        {
                            continue;
                        }

                        try
                        {
                            // The value comes from Processo.ObterTotalProcessamento for the
                            // process name; zero values are left out of the list.
                            double consumoProcessamento = Processo.ObterTotalProcessamento(process.ProcessName);

                            if (consumoProcessamento == 0)
                            {
                                continue;
                            }

                            programas.Add(new Model.ProgramasConsumo()
                            {
                                consumo_processamento = Math.Round(consumoProcessamento, 1),
                                nome_programa = process.ProcessName
                            });
                        }
                        catch (Exception ex)
                        {
                            _log.Error(ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }

            // Summed per process name, so entries sharing a name are added together before
            // sorting.
            var novaLista = programas.GroupBy(programa => programa.nome_programa)
                                      .Select(programaGroup => new Model.ProgramasConsumo
                                      {
                                          consumo_processamento = programaGroup.Sum(x => x.consumo_processamento),
                                          nome_programa = programaGroup.Key
                                      });

            // Returns at most ten entries, highest processing first.
            var lista_programas = novaLista.OrderByDescending(x => x.consumo_processamento).Take(10).ToList();

            return lista_programas;
        }

        private static List<PerifericoDispositivo> BuscarPNPClass()
        {
            List<PerifericoDispositivo> perifericos = new List<PerifericoDispositivo>();

            try
            {
                //Dispostivos Plug N Play
                using (ManagementObjectCollection pnpManagementCollection = WMI.BuscarItens("SELECT * FROM win32_pnpentity WHERE PNPClass = 'Monitor' OR PNPClass = 'Printer' OR PNPClass = 'Keyboard' OR PNPClass = 'Mouse' OR PNPClass = 'Camera' OR PNPClass  = 'Media'"))
                {
                    // Each matching PnP entity becomes one peripheral; a null Manufacturer, Name
                    // or Caption throws and the catch returns only those added before it.
                    foreach (ManagementBaseObject pnpEntity in pnpManagementCollection)
                    {
                        PerifericoDispositivo perifericoDispositivo = new Model.PerifericoDispositivo()
                        {
                            fabricante = pnpEntity["Manufacturer"].ToString(),
                            nome = pnpEntity["Name"].ToString(),
                            modelo = pnpEntity["Caption"].ToString()
                        };

                        // The class is compared in upper case so the switch matches regardless of
                        // how WMI spells it.
                        switch (pnpEntity["PNPClass"].ToString().ToUpper())
                        {
                            case "MONITOR":
                                perifericoDispositivo.tipo_id = TipoPeriferico.MONITOR;
                                break;
                            case "PRINTER":
                                perifericoDispositivo.tipo_id = TipoPeriferico.IMPRESSORA;
                                break;
                            case "KEYBOARD":
                                perifericoDispositivo.tipo_id = TipoPeriferico.TECLADO;
                                break;
                            case "MOUSE":
                                perifericoDispositivo.tipo_id = TipoPeriferico.MOUSE;
                                break;
                            case "CAMERA":
                                perifericoDispositivo.tipo_id = TipoPeriferico.CAMERA;
                                break;
                            // The Media class is mapped to the sound type.
                            case "MEDIA":
                                perifericoDispositivo.tipo_id = TipoPeriferico.SOM;
                                break;
                        }

                        perifericos.Add(perifericoDispositivo);
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }

            return perifericos;
        }

        private static List<PerifericoDispositivo> MontarListaPerifericos(ManagementObjectCollection entidades, string classe, string filtro_entidade, string filtro_classe, TipoPeriferico tipo)
        {
            List<PerifericoDispositivo> perifericos = new List<PerifericoDispositivo>();

            // Queries the given WMI class and, for each row, finds the PnP entity whose
            // filtro_entidade value equals the row's filtro_classe value.
            using (ManagementObjectCollection managementObjectCollection = WMI.BuscarItens($"SELECT * FROM {classe}", "root\\CIMV2"))
            {
                foreach (var item in managementObjectCollection)
                {
                    // A linear scan of all PnP entities per row; a null value on either side
                    // throws and ends the calling method's listing through its catch.
                    var managementObject = entidades
                        .Cast<ManagementObject>()
                        .Where(x => x.Properties[filtro_entidade].Value.ToString() == item.Properties[filtro_classe].Value.ToString())
                        .AsEnumerable()
                        .FirstOrDefault();

                    // Rows with no matching PnP entity are dropped, so the list holds only devices
                    // found in both queries.
                    if (managementObject != null)
                    {
                        PerifericoDispositivo perifericoDispositivo = new PerifericoDispositivo
                        {
                            fabricante = managementObject["Manufacturer"].ToString(),
                            nome = managementObject["Name"].ToString(),
                            modelo = managementObject["Caption"].ToString(),
                            tipo_id = tipo
                        };
                        perifericos.Add(perifericoDispositivo);
                    }
                }
            }

            return perifericos;
        }

        private static List<PerifericoDispositivo> BuscarImpressoras()
        {
            List<PerifericoDispositivo> perifericos = new List<PerifericoDispositivo>();

            // Every printer row is taken without matching against PnP data, so queued and virtual
            // printers are listed too.
            using (ManagementObjectCollection managementObjectCollection = WMI.BuscarItens($"SELECT * FROM {"Win32_Printer"}", "root\\CIMV2"))
            {
                foreach (var printer in managementObjectCollection)
                {
                    // The manufacturer is the first word of the driver name, so "Alpha Series 2"
                    // gives "Alpha".
                    var impressora = new PerifericoDispositivo
                    {
                        fabricante = printer["DriverName"].ToString().Split(' ').First(),
                        nome = printer["Name"].ToString(),
                        modelo = printer["Caption"].ToString(),
                        tipo_id = TipoPeriferico.IMPRESSORA
                    };

                    perifericos.Add(impressora);
                }
            }

            return perifericos;
        }

        #endregion

        /// <summary>
        /// Obter total máximo de slots de RAM da máquina;
        /// </summary>
        /// <returns></returns>
        public static int ObterTotalMaximoSlots()
        {
            try
            {
                int slots = 0;
                using (ManagementObjectCollection managementObjects = WMI.BuscarItens("SELECT * FROM Win32_PhysicalMemoryArray"))
                {
                    // Only the first memory array is read; when none exists the null object makes
                    // ObterValorInteiro log the error and return 0.
                    var managementObject = managementObjects.OfType<ManagementObject>().FirstOrDefault();
                    slots = ObterValorInteiro(managementObject, "MemoryDevices");
                }
                return slots;
            }
            catch (Exception ex)
            {
                _log.Error(ex);
                return 0;
            }
        }

        private static int ObterValorInteiro(ManagementBaseObject obj, string propriedade)
        {
            int slots = 0;
            try
            {
                // Convert.ToInt16 turns a null value into 0; a value above 32767 throws
                // OverflowException and the method returns 0 after logging.
                slots = Convert.ToInt16(obj.GetPropertyValue(propriedade));
            }
            catch(Exception ex)
            {
                _log.Error(ex);
            }
            return slots;
        }

        /// <summary>
        /// Lista das unidades de armazenamento da máquina.
        /// </summary>
        /// <returns></returns>
        public static List<UnidadeArmazenamento> ListarUnidadesArmazenamento()
        {
            List<UnidadeArmazenamento> lista = new List<UnidadeArmazenamento>();

            // Physical disk details are gathered once up front and looked up by volume name for
            // each drive below.
            var driversWindows = BuscarUnidades();

            // Only fixed and removable volumes are listed; optical, network and RAM drives are
            // excluded here.
            foreach (var drive in DriveInfo.GetDrives().Where(x => x.DriveType == System.IO.DriveType.Fixed || x.DriveType == System.IO.DriveType.Removable))
            {
                try
                {
                    var driver = new UnidadeArmazenamento
                    {
                        nome = drive.Name,
                        tipo_drive = drive.DriveType,
                        Caption = drive.Name,
                        rotulo = drive.VolumeLabel
                    };

                    // Format and sizes need a ready volume; an empty removable drive is still
                    // listed, with only name, type, caption and label.
                    if (drive.IsReady)
                    {
                        driver.formato = drive.DriveFormat;
                        // Sizes go through the ByteToGB extension on unsigned values and are
                        // stored in its string form.
                        driver.Size = ((ulong)drive.TotalSize).ByteToGB();
                        driver.espaco_livre = ((ulong)drive.TotalFreeSpace).ByteToGB();
                        driver.espaco_utilizado = ((ulong)(drive.TotalSize - drive.TotalFreeSpace)).ByteToGB();
                    }

                    //Preenchendo informações física do disco
                    var driverWindow = driversWindows.FirstOrDefault(x => drive.Name == $"{x.nome}\\");

                    // BuscarUnidades stores names such as "C:" while DriveInfo uses "C:\", hence
                    // the appended backslash in the match just above; only a volume whose name was
                    // stored for its disk gets these physical fields.
                    if (driverWindow != null)
                    {
                        driver.tipo_media = driverWindow.tipo_media;
                        driver.sid = driverWindow.sid;
                        driver.tipo_interface = driverWindow.tipo_interface;
                        driver.Description = driverWindow.Description;
                        driver.FirmwareRevision = driverWindow.FirmwareRevision;
                        driver.fabricante = driverWindow.fabricante;
                        driver.modelo = driverWindow.modelo;
                        driver.serial_number = driverWindow.serial_number;
                        driver.Status = driverWindow.Status;
                        driver.SystemName = driverWindow.SystemName;
                        driver.TotalCylinders = driverWindow.TotalCylinders;
                        driver.TotalHeads = driverWindow.TotalHeads;
                        driver.TotalSectors = driverWindow.TotalSectors;
                        driver.TotalTracks = driverWindow.TotalTracks;
                        driver.TracksPerCylinder = driverWindow.TracksPerCylinder;
                        driver.Index = driverWindow.Index;
                        driver.particoes = driverWindow.particoes;
                        driver.tipo_disco = driverWindow.tipo_disco;
                        driver.sistema_disco_id = driverWindow.sistema_disco_id;

                        // A removable volume whose media type could not be found in the storage
                        // namespace is reported as optical or floppy.
                        if (driver.tipo_disco == DiskType.DESCONHECIDO && drive.DriveType == System.IO.DriveType.Removable)
                        {
                            driver.tipo_disco = DiskType.CD_DVD_Floppy;
                        }

                        //Se it's a VM não faz leitura dos atributos SMART.
                        if (!is_vm && drive.IsReady)
                        {
                            //Verificando informações de saúde
                            driver.Attributes = ObterInformacaoSMART(driver.Index);
                            // The health flag is computed only after SMART attributes are read,
                            // which happens only on physical machines with a ready volume.
                            driver.is_ok = !driver.PossuiFalha();
                        }
                    }
                    else
                    {
                        var tipo_media = string.Empty;
                        // Without matching physical data the media text is derived from the drive
                        // type; the Where filter above leaves only these two cases.
                        switch (drive.DriveType)
                        {
                            case System.IO.DriveType.Removable:
                                tipo_media = "Removable media";
                                break;
                            case System.IO.DriveType.Fixed:
                                tipo_media = "Fixed hard disk media";
                                break;
                        }

                        driver.tipo_media = tipo_media;
                    }

                    lista.Add(driver);
                }
                catch (Exception ex)
                {
                    _log.Error(ex);
                }
            }

            return lista;
        }

        /// <summary>
        /// Listando logs do Event Viewer (Sistema).
        /// </summary>
        /// <param name="ultima_verificacao">Parâmetro para limitar a busca a partir da última data de verificação.</param>
        /// <param name="condicao_eventos">Condição de ids para busca no Event Viewer.</param>
        /// <returns></returns>
        public static List<EventLogInfo> BuscarLogsEventViewer(DateTime ultima_verificacao, string condicao_eventos)
        {
            List<EventLogInfo> eventos = new List<EventLogInfo>();
            try
            {
                // Both bounds are converted to UTC in round-trip "o" format because the event XML
                // compares SystemTime in UTC.
                string utc_ultima_verificacao = ultima_verificacao.ToUniversalTime().ToString("o");
                string utc_agora = DateTime.Now.ToUniversalTime().ToString("o");

                string queryString = string.Empty;

                // With no id list the query returns only level 1 (critical) events between the
                // last check and now.
                if (string.IsNullOrEmpty(condicao_eventos))
                {
                    queryString = $"*[System/Level=1 and System/TimeCreated/@SystemTime >= '{utc_ultima_verificacao}' and System/TimeCreated/@SystemTime <= '{utc_agora}']";
                }
                else
                {
                    StringBuilder condicao = new StringBuilder();
                    // Splits a list like "41,6008" so each id becomes its own EventID test joined
                    // with "or".
                    string[] ids = condicao_eventos.Split(',');
                    int index = 0;
                    foreach (string id in ids)
                    {
                        index++;
                        condicao.Append($" System/EventID={id} ");
                        // The "or" is appended after every id but the last, giving "
                        // System/EventID=41  or  System/EventID=6008 ".
                        if (index < ids.Length)
                            condicao.Append(" or ");
                    }

                    // Critical events are kept in every case, independent of the id list.
                    queryString += $"*[System/Level=1 and System/TimeCreated/@SystemTime >= '{utc_ultima_verificacao}' and System/TimeCreated/@SystemTime <= '{utc_agora}']";
                    // Level 2 (error) events are added only when their EventID is in the list and
                    // they fall inside the same time window.
                    queryString += $" or *[System/Level=2 and ({condicao.ToString()}) and System/TimeCreated/@SystemTime >= '{utc_ultima_verificacao}' and System/TimeCreated/@SystemTime <= '{utc_agora}']";
                }

                _log.Info(queryString);

                // Reads from the System log, queried by log name.
                EventLogQuery query = new EventLogQuery("System", PathType.LogName, queryString);

                EventLogReader reader = new EventLogReader(query);

                // The selector pulls the record number, the creation time and the provider name,
                // in that order, which fixes the obj[0], obj[1] and obj[2] positions below.
                var eventRecordItems = new[]
                {
                    "Event/System/EventRecordID",
                    "Event/System/TimeCreated/@SystemTime",
                    "Event/System/Provider/@Name"
                };

                EventLogPropertySelector propertySelector = new EventLogPropertySelector(eventRecordItems);
                // Reads records one by one until ReadEvent returns null at the end of the results.
                for (EventRecord eventEntry = reader.ReadEvent(); eventEntry != null;
                    eventEntry = reader.ReadEvent())
                {
                    try
                    {
                        // A record that fails to convert or format is logged and skipped, and
                        // reading continues with the next one.
                        var obj = ((EventLogRecord)eventEntry).GetPropertyValues(propertySelector);

                        // Id stores the record number rather than the EventID, the date becomes
                        // yyyyMMddHHmmss text, and Enviado starts as false.
                        eventos.Add(new Model.EventLogInfo()
                        {
                            Id = Convert.ToInt32(obj[0].ToString()),
                            Data = Convert.ToDateTime(obj[1]).ToString("yyyyMMddHHmmss"),
                            Source = obj[2].ToString(),
                            Mensagem = eventEntry.FormatDescription(),
                            Enviado = false
                        });
                    }
                    catch (Exception ex1)
                    {
                        _log.Error(ex1);
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }

            return eventos;
        }
    }
}
