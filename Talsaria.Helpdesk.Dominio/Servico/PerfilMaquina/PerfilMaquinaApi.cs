using System.Collections.Generic;
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Dominio.Servico.PerfilMaquina
{
    /// <summary>
    /// The machine profile this device is given on the server and its checks.
    /// </summary>
    public class PerfilMaquinaApi : BaseApi
    {
        /// <summary>
        /// The profile's name; null or empty when the device has none.
        /// </summary>
        public string ObterPerfil()
        {
            return Get<string>("api/perfil-maquina");
        }

        /// <summary>
        /// Each check of the profile with the value found on this device and whether it passes.
        /// </summary>
        public List<AtributoPerfilMaquina> BuscarValidacoes()
        {
            return Get<List<AtributoPerfilMaquina>>("api/perfil-maquina/validacoes");
        }
    }
}
