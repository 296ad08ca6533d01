using System.Net.NetworkInformation;

namespace Talsaria.Helpdesk.Infraestrutura
{
    public static class MetodosGlobais
    {
        /// <summary>
        /// Verdadeiro quando alguma interface de rede, fora a de loopback, está conectada.
        /// </summary>
        public static bool IsInternet()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
