using System;
using System.Configuration;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Talsaria.Helpdesk.Infraestrutura.Extensions;

namespace Talsaria.Helpdesk.Infraestrutura.Sistema
{
    /// <summary>
    /// Dados do sistema operacional e da máquina. As consultas ao WMI e ao registro que falham
    /// (fora do Windows) dão o valor de reserva de cada método.
    /// </summary>
    public static class Sistema
    {
        private static readonly string[] FABRICANTES_VIRTUAIS = { "VMware", "VirtualBox", "Virtual Machine", "QEMU", "KVM", "Xen", "Parallels" };

        public static string ObterNomeComputador()
        {
            return Environment.MachineName;
        }

        /// <summary>
        /// Usuário logado na máquina (também quando chamado por um serviço); sem WMI, o usuário do
        /// processo.
        /// </summary>
        public static string ObterNomeUsuario()
        {
            string usuario = ObterPropriedadeWMI("SELECT UserName FROM Win32_ComputerSystem", "UserName");
            return string.IsNullOrEmpty(usuario) ? Environment.UserName : usuario;
        }

        public static string ObterSistemaOperacional()
        {
            string caption = ObterPropriedadeWMI("SELECT Caption FROM Win32_OperatingSystem", "Caption");
            return string.IsNullOrEmpty(caption) ? Environment.OSVersion.VersionString : caption.Trim();
        }

        public static string ObterArquitetura()
        {
            return Environment.Is64BitOperatingSystem ? "64 bits" : "32 bits";
        }

        /// <summary>
        /// Domínio da máquina; vazio quando ela não está em um domínio.
        /// </summary>
        public static string ObterDominio()
        {
            string dominio = IPGlobalProperties.GetIPGlobalProperties().DomainName;
            // Linux reports "(none)" for a machine without a domain.
            return dominio == "(none)" ? string.Empty : dominio;
        }

        /// <summary>
        /// Endereço físico (aa:bb:cc:dd:ee:ff) da primeira interface ativa que não é a de loopback.
        /// </summary>
        public static string ObterEnderecoFisico()
        {
            var interfaceRede = InterfacesAtivas().FirstOrDefault(x => x.GetPhysicalAddress().GetAddressBytes().Length > 0);
            return interfaceRede?.GetPhysicalAddress().ToMacFormat() ?? string.Empty;
        }

        /// <summary>
        /// IPv4 da primeira interface ativa que não é a de loopback.
        /// </summary>
        public static string ObterIpInterno()
        {
            var endereco = InterfacesAtivas()
                .SelectMany(x => x.GetIPProperties().UnicastAddresses)
                .FirstOrDefault(x => x.Address.AddressFamily == AddressFamily.InterNetwork);
            return endereco?.Address.ToString() ?? string.Empty;
        }

        /// <summary>
        /// IP público, lido do endereço configurado em host_ip_externo, que responde o IP de quem
        /// chama em texto. Sem o endereço, ou se a consulta falhar, retorna vazio.
        /// </summary>
        public static string ObterIpExterno()
        {
            string endereco = ConfigurationManager.AppSettings["host_ip_externo"];
            if (string.IsNullOrEmpty(endereco))
                return string.Empty;

            try
            {
                using (var client = new WebClient())
                {
                    return client.DownloadString(endereco).Trim();
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Verdadeiro quando o fabricante ou o modelo da máquina é de um hipervisor.
        /// </summary>
        public static bool RetornarMaquinaVirtual()
        {
            string fabricante = ObterPropriedadeWMI("SELECT Manufacturer FROM Win32_ComputerSystem", "Manufacturer") ?? string.Empty;
            string modelo = ObterPropriedadeWMI("SELECT Model FROM Win32_ComputerSystem", "Model") ?? string.Empty;
            return FABRICANTES_VIRTUAIS.Any(x => fabricante.IndexOf(x, StringComparison.OrdinalIgnoreCase) >= 0
                                              || modelo.IndexOf(x, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// Windows Server tem ProductType 2 (controlador de domínio) ou 3 (servidor); 1 é estação
        /// de trabalho.
        /// </summary>
        public static bool IsServidor()
        {
            string productType = ObterPropriedadeWMI("SELECT ProductType FROM Win32_OperatingSystem", "ProductType");
            return productType == "2" || productType == "3";
        }

        /// <summary>
        /// Verdadeiro quando o gabinete informado pelo SMBIOS é de um portátil.
        /// </summary>
        public static bool IsNotebook()
        {
            ChassisTypes[] portateis = { ChassisTypes.Portable, ChassisTypes.Laptop, ChassisTypes.Notebook, ChassisTypes.SubNotebook };
            try
            {
                using (ManagementObjectCollection managementObjects = WMI.BuscarItens("SELECT ChassisTypes FROM Win32_SystemEnclosure"))
                {
                    return managementObjects.OfType<ManagementObject>()
                        .SelectMany(x => (ushort[])x["ChassisTypes"] ?? new ushort[0])
                        .Any(x => portateis.Contains((ChassisTypes)x));
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Texto do tipo da máquina mostrado na tela de informações.
        /// </summary>
        public static string ObterTipoSistema()
        {
            if (IsServidor())
                return "Servidor";
            return IsNotebook() ? "Notebook" : "Desktop";
        }

        /// <summary>
        /// Chave do Windows gravada no firmware (OA3); vazio quando não há.
        /// </summary>
        public static string ObterChaveWindows()
        {
            return ObterPropriedadeWMI("SELECT OA3xOriginalProductKey FROM SoftwareLicensingService", "OA3xOriginalProductKey") ?? string.Empty;
        }

        /// <summary>
        /// Windows 8 é a versão 6.2 do NT; outros sistemas dão false.
        /// </summary>
        public static bool IsMaiorIgualWin8()
        {
            OperatingSystem os = Environment.OSVersion;
            return os.Platform == PlatformID.Win32NT && os.Version >= new Version(6, 2);
        }

        private static NetworkInterface[] InterfacesAtivas()
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(x => x.OperationalStatus == OperationalStatus.Up && x.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .ToArray();
        }

        private static string ObterPropriedadeWMI(string query, string propriedade)
        {
            try
            {
                using (ManagementObjectCollection managementObjects = WMI.BuscarItens(query))
                {
                    var managementObject = managementObjects.OfType<ManagementObject>().FirstOrDefault();
                    return Convert.ToString(managementObject?[propriedade]);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
