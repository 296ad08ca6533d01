using System;
using System.Threading;
using Talsaria.Helpdesk.Infraestrutura.Log;

namespace Talsaria.Helpdesk.Dominio.Servico.EnvioLog
{
    /// <summary>
    /// Base of the services that send stored logs to the server.
    /// </summary>
    public abstract class BaseLogService : IDisposable
    {
        protected static readonly ILoggerWrapper _log = LoggerFactory.LogFunc();

        /// <summary>
        /// Optional; when set, each run holds it so runs of other services or processes sharing it
        /// do not overlap. The service owns it from then on and closes it in Dispose.
        /// </summary>
        public Mutex Mutex { get; set; }

        public void Dispose()
        {
            Mutex?.Dispose();
            Mutex = null;
        }
    }
}
