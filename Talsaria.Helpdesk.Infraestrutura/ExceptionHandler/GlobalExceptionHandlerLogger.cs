/*
 * Logs process-wide unhandled exceptions and unobserved task exceptions through the shared logger.
 * Subscribe and Unsubscribe attach and detach the two static handlers. Both handlers pass their
 * exceptions to LogUnhandledException, which builds the message from the executing assembly's name
 * and version.
 */
using Talsaria.Helpdesk.Infraestrutura.Log;
using System;
using System.Reflection;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Infraestrutura.ExceptionHandler
{
    public static class GlobalExceptionHandlerLogger
    {
        private static readonly ILoggerWrapper _log = LoggerFactory.LogFunc();

        public static void Subscribe()
        {
            // Current Application Domain
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
        }

        public static void Unsubscribe()
        {
            AppDomain.CurrentDomain.UnhandledException -= CurrentDomain_UnhandledException;
            TaskScheduler.UnobservedTaskException -= TaskScheduler_UnobservedTaskException;
        }

        private static void TaskScheduler_UnobservedTaskException(
            object sender, UnobservedTaskExceptionEventArgs e)
        {
            // Marking the exception as observed keeps the runtime from treating it as unhandled.
            // The aggregate is then logged, followed by each inner exception; Handle returns true
            // for every inner one, so it rethrows nothing.
            e.SetObserved();
            LogUnhandledException(e.Exception, "TaskScheduler.UnobservedTaskException");
            e.Exception.Handle((inner) =>
            {
                LogUnhandledException(
                    inner,
                    "TaskScheduler.UnobservedTaskException (INNER)");
                return true;
            });
        }

        private static void CurrentDomain_UnhandledException(
            object sender, UnhandledExceptionEventArgs e)
        {
            LogUnhandledException(
                (Exception)e.ExceptionObject,
                "AppDomain.CurrentDomain.UnhandledException");
        }

        private static void LogUnhandledException(Exception exception, string source)
        {
            // This source-based text is only a fallback: when the assembly lookup succeeds, it is
            // replaced by the name-and-version text, which leaves out the source.
            string message = "Exception não tratada (" + source + ")";
            try
            {
                AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
                message = string.Format("Exception não tratada em {0} v{1}",
                    assemblyName.Name, assemblyName.Version);
            }
            catch (Exception ex)
            {
                _log.Error("Exception em LogUnhandledException", ex, true);
            }
            finally
            {
                // Because this runs in finally, the original exception is logged whether or not
                // the lookup threw.
                _log.Error(message, exception, true);
            }
        }
    }
}
