using log4net;
using System;
using Talsaria.Helpdesk.Infraestrutura.Data;

namespace Talsaria.Helpdesk.Infraestrutura.Log
{
    /// <summary>
    /// ILoggerWrapper over a log4net logger. An error sent to the API is also queued in the
    /// log_dados table, which the log sending service delivers later.
    /// </summary>
    public class LoggerWrapper : ILoggerWrapper
    {
        private readonly ILog _log;

        public LoggerWrapper(ILog log)
        {
            _log = log ?? throw new ArgumentNullException(nameof(log));
        }

        public void Debug(object message)
        {
            _log.Debug(message);
        }

        public void DebugFormat(string format, params object[] args)
        {
            _log.DebugFormat(format, args);
        }

        public void Error(object message, bool sendToAPI = true)
        {
            _log.Error(message);
            if (sendToAPI)
                EnviarParaAPI(Convert.ToString(message));
        }

        public void Error(object message, Exception exception, bool sendToAPI = true)
        {
            _log.Error(message, exception);
            if (sendToAPI)
                EnviarParaAPI($"{message} {exception}");
        }

        public void ErrorFormat(string format, bool sendToAPI = true, params object[] args)
        {
            _log.ErrorFormat(format, args);
            if (sendToAPI)
                EnviarParaAPI(string.Format(format, args));
        }

        public void Info(object message)
        {
            _log.Info(message);
        }

        public void InfoFormat(string format, params object[] args)
        {
            _log.InfoFormat(format, args);
        }

        /// <summary>
        /// A failure to queue the message is only written to the log, never sent again, so it
        /// cannot loop.
        /// </summary>
        private void EnviarParaAPI(string mensagem)
        {
            try
            {
                using (var repositorio = new LogRepositorio())
                {
                    repositorio.Adicionar($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {mensagem}");
                }
            }
            catch (Exception ex)
            {
                _log.Error("Falha ao guardar o log para envio à API", ex);
            }
        }
    }
}
