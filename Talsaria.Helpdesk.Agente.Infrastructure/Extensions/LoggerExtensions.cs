/*
 * Forwards debug and error logging to ILogger only when the given condition is true. The message
 * is passed on as a template with its arguments unchanged. The caller still evaluates the
 * arguments even when nothing is logged.
 */
using Microsoft.Extensions.Logging;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Extensions
{
    public static class LoggerExtensions
    {
        public static void LogDebugInCondition<T>(this ILogger<T> logger, bool condition, string message, params object[] args)
        {
            if(condition)
            {
                logger.LogDebug(message, args);
            }
        }

        public static void LogErrorInCondition<T>(this ILogger<T> logger, bool condition, Exception exception, string message, params object[] args)
        {
            if (condition)
            {
                logger.LogError(exception, message, args);
            }
        }
    }
}
