/*
 * Log shapes. Log keeps display fields, including its color and both dates, as plain strings.
 * LogTabela pairs a long id with a message.
 */
namespace Talsaria.Helpdesk.Model
{
    public class Log
    {
        public string titulo { get; set; }

        public string texto { get; set; }

        public string nome { get; set; }

        public string cor { get; set; }

        /// <summary>
        /// Dates are text here, so no parsing or time-zone handling happens in this type.
        /// </summary>
        public string data { get; set; }

        public string data_ate_momento { get; set; }

        public string link { get; set; }
    }

    public class LogTabela
    {
        public long Id { get; set; }
        public string Mensagem { get; set; }
    }
}
