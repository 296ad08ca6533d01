using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Talsaria.Helpdesk.Infraestrutura.Sistema
{
    public static class InterfaceRede
    {
        /// <summary>
        /// Máscara IPv4 da interface que tem o IP informado, por exemplo "255.255.255.0"; null
        /// quando nenhuma interface tem esse IP.
        /// </summary>
        public static string ObterMascara(string ip)
        {
            var endereco = NetworkInterface.GetAllNetworkInterfaces()
                .SelectMany(x => x.GetIPProperties().UnicastAddresses)
                .FirstOrDefault(x => x.Address.AddressFamily == AddressFamily.InterNetwork && x.Address.ToString() == ip);

            return endereco?.IPv4Mask?.ToString();
        }
    }
}
