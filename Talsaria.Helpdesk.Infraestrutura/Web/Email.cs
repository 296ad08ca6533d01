using System.Text.RegularExpressions;

namespace Talsaria.Helpdesk.Infraestrutura.Web
{
    public static class Email
    {
        private static readonly Regex FORMATO = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        /// <summary>
        /// Verdadeiro quando o texto tem a forma nome@dominio.tld, sem espaços.
        /// </summary>
        public static bool RetornarValido(string email)
        {
            return !string.IsNullOrEmpty(email) && FORMATO.IsMatch(email.Trim());
        }
    }
}
