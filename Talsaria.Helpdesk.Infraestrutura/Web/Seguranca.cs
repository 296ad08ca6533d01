using System.Net;

namespace Talsaria.Helpdesk.Infraestrutura.Web
{
    public static class Seguranca
    {
        /// <summary>
        /// Habilita TLS 1.1 e 1.2 nas conexões HTTPS do processo, que o .NET Framework não liga
        /// por padrão.
        /// </summary>
        public static void HabilitarCertificado()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        }
    }
}
