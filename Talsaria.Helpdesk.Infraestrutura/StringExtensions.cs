using System;

namespace Talsaria.Helpdesk.Infraestrutura
{
    public static class StringExtensions
    {
        /// <summary>
        /// Separa uma lista gravada com vírgulas, como "Monday,Friday,", ignorando as entradas
        /// vazias; null ou texto vazio dão null.
        /// </summary>
        public static string[] SplitCheck(this string valor)
        {
            if (string.IsNullOrEmpty(valor))
                return null;

            return valor.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
