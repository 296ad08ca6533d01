using Microsoft.Win32;

namespace Talsaria.Helpdesk.Infraestrutura.Sistema
{
    public static class Registro
    {
        /// <summary>
        /// Lê um valor de HKEY_LOCAL_MACHINE; retorna o padrão do tipo quando a chave ou o valor
        /// não existe.
        /// </summary>
        public static T ObterValor<T>(string chave, string nome)
        {
            using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(chave))
            {
                object valor = registryKey?.GetValue(nome);
                return valor is T ? (T)valor : default(T);
            }
        }
    }
}
