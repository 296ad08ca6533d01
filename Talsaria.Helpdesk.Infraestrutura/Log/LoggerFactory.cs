using log4net;
using System;

namespace Talsaria.Helpdesk.Infraestrutura.Log
{
    /// <summary>
    /// Creates the logger that each class keeps in a static field. LogFunc may be replaced before
    /// those classes load.
    /// </summary>
    public static class LoggerFactory
    {
        public static Func<ILoggerWrapper> LogFunc { get; set; } = () => new LoggerWrapper(LogManager.GetLogger(typeof(LoggerFactory).Assembly, "Talsaria.Helpdesk"));
    }
}
