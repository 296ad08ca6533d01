using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Extensions
{
    /// <summary>
    /// Logs an error through the logger and saves its text in the local database (Log table) through
    /// ILogService.
    /// </summary>
    public static class DBLoggerExtensions
    {
        /// <summary>
        /// Set once at startup. Each saved error gets its own scope, since ILogService and its
        /// repository are transient and disposable. While it is null, errors are only logged.
        /// </summary>
        public static IServiceScopeFactory ScopeFactory { get; set; }

        public static Task LogErrorAndSaveToDB<T>(this ILogger<T> logger, string message, params object[] args)
        => LogErrorAndSaveToDB(logger, (Exception)null, message, args);

        /// <summary>
        /// The saved text is the formatted message followed by the exception message, if any.
        /// </summary>
        public static async Task LogErrorAndSaveToDB<T>(this ILogger<T> logger, Exception exception, string message, params object[] args)
        {
            logger.LogError(exception, message, args);

            if (ScopeFactory == null)
                return;

            var text = FillHoles(message, args);
            if (exception != null)
                text = $"{text} {exception.Message}";

            using var scope = ScopeFactory.CreateScope();
            var logService = scope.ServiceProvider.GetRequiredService<ILogService>();
            await logService.AddAsync(new Log(text));
        }

        /// <summary>
        /// The message is a logger template, so its holes ("{0}" or "{Path}") take the arguments in
        /// order of appearance, as the logger fills them.
        /// </summary>
        private static string FillHoles(string message, object[] args)
        {
            var index = 0;
            return Regex.Replace(message, @"\{[^{}]+\}",
                hole => index < args.Length ? Convert.ToString(args[index++], CultureInfo.CurrentCulture) : hole.Value);
        }
    }
}
