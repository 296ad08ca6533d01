/*
 * Logging facade with Debug, Info and Error levels, each in plain and format form, where Error can
 * also take an exception and a sendToAPI flag.
 */
using System;

namespace Talsaria.Helpdesk.Infraestrutura.Log
{
    public interface ILoggerWrapper
    {
        void Debug(object message);
        void DebugFormat(string format, params object[] args);
        void Error(object message, bool sendToAPI = true);
        void Error(object message, Exception exception, bool sendToAPI = true);
        /// <summary>
        /// The optional bool comes before params args, so format arguments need an explicit bool
        /// before them or named arguments, and a lone bool binds to sendToAPI.
        /// </summary>
        void ErrorFormat(string format, bool sendToAPI = true, params object[] args);
        void Info(object message);
        void InfoFormat(string format, params object[] args);
    }
}
