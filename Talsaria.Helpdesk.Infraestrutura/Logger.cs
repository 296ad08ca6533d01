using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using System;
using System.IO;

namespace Talsaria.Helpdesk.Infraestrutura
{
    /// <summary>
    /// Log of the programs: a text file that rolls over at a maximum size and, on Windows, the
    /// event log. Inicializar sets it up once at program start; before that Corrente still
    /// accepts calls, which log4net drops while nothing is configured.
    /// </summary>
    public class Logger
    {
        private const string LAYOUT = "%date [%thread] %-5level %logger - %message%newline%exception";

        private static Logger corrente;

        private readonly ILog _log;

        private Logger(ILog log)
        {
            _log = log;
        }

        public static Logger Corrente
        {
            get
            {
                if (corrente == null)
                    corrente = new Logger(LogManager.GetLogger(typeof(Logger)));
                return corrente;
            }
        }

        /// <summary>
        /// Configura o log do programa.
        /// </summary>
        /// <param name="origem">Nome do programa, usado como origem dos eventos.</param>
        /// <param name="nomeLog">Log de eventos do Windows onde os eventos são gravados.</param>
        /// <param name="diretorio">Diretório do arquivo de log.</param>
        /// <param name="arquivo">Nome do arquivo de log.</param>
        /// <param name="tamanhoMaximoKB">Tamanho do arquivo, em KB, a partir do qual ele é renovado.</param>
        public static void Inicializar(string origem, string nomeLog, string diretorio, string arquivo, int tamanhoMaximoKB)
        {
            var hierarchy = (Hierarchy)LogManager.GetRepository(typeof(Logger).Assembly);

            var layout = new PatternLayout(LAYOUT);
            layout.ActivateOptions();

            // One backup is kept: at the maximum size the file becomes "arquivo.1" and a new one
            // starts.
            var arquivoLog = new RollingFileAppender
            {
                File = Path.Combine(diretorio, arquivo),
                AppendToFile = true,
                RollingStyle = RollingFileAppender.RollingMode.Size,
                MaximumFileSize = tamanhoMaximoKB + "KB",
                MaxSizeRollBackups = 1,
                StaticLogFileName = true,
                LockingModel = new FileAppender.MinimalLock(),
                Layout = layout
            };
            arquivoLog.ActivateOptions();
            hierarchy.Root.AddAppender(arquivoLog);

            // The Windows event log exists only on Windows.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                var eventos = new EventLogAppender
                {
                    ApplicationName = origem,
                    LogName = nomeLog,
                    Layout = layout
                };
                eventos.ActivateOptions();
                hierarchy.Root.AddAppender(eventos);
            }

            hierarchy.Root.Level = log4net.Core.Level.All;
            hierarchy.Configured = true;

            corrente = new Logger(LogManager.GetLogger(typeof(Logger).Assembly, origem));
        }

        public void Erro(Exception ex)
        {
            _log.Error(ex.Message, ex);
        }

        public void Info(string mensagem)
        {
            _log.Info(mensagem);
        }
    }
}
