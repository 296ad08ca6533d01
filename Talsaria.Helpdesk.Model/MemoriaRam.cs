/*
 * Immutable RAM reading of total, free and used amounts, fixed at construction.
 */
using System;

namespace Talsaria.Helpdesk.Model
{
    public class MemoriaRam
    {
        public MemoriaRam(double total, double livre, double utilizada)
        {
            this.total = total;
            this.livre = livre;
            this.utilizada = utilizada;
        }

        public double total { get; }
        public double livre { get; }
        public double utilizada { get; }

        /// <summary>
        /// Returns used as a percentage of total, rounded to two places. For example, total 8 and
        /// used 2 gives 2*100/8 = 25. A total of 0 gives Infinity or NaN, not an exception.
        /// </summary>
        public double ObterPorcentagemUtilizada()
        {
            return Math.Round(utilizada * 100 / total, 2);
        }

        /// <summary>
        /// Only "GB" converts, and only the total is converted. Any other format string returns "0
        /// " followed by that string.
        /// </summary>
        public string ToFormat(string formato)
        {
            double dado = 0;

            switch (formato)
            {
                case "GB":
                    // Treats total as bytes: 8589934592 / 1024 / 1024 / 1024 = 8, which gives "8
                    // GB".
                    var gigaConvertion = total / 1024 / 1024 / 1024;
                    dado = Math.Round(gigaConvertion, 2);
                    break;
            }

            // Formats with the current culture, so the decimal separator can be a comma.
            return string.Format("{0} {1}", dado, formato);
        }
    }
}
