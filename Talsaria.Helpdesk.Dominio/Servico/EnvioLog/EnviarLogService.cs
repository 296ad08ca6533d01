/*
 * Moves stored log messages to the API in batches. Under an optional mutex, it reads up to
 * quantidade logs from LogRepositorio and sends their messages. It deletes those logs by Id only
 * when the send reports success. DadosEnviados is raised after every send attempt, whatever its
 * outcome.
 */
using log4net.Core;
using Talsaria.Helpdesk.Infraestrutura.Data;
using Talsaria.Helpdesk.Infraestrutura.Log;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Talsaria.Helpdesk.Dominio.Servico.EnvioLog
{
    public class EnviarLogService : BaseLogService, IEnviarLogService
    {
        public EnviarLogService()
        {
        }

        public event EventHandler DadosEnviados;

        public void EnviarLogs(int quantidade)
        {
            try
            {
                // Mutex comes from BaseLogService; when it is null, no synchronization takes
                // place, and the finally block releases it on every exit path.
                Mutex?.WaitOne();

                _log.Info("Verificando logs...");

                using (var logService = new LogRepositorio())
                {
                    var lst = logService.Listar(quantidade);
                    _log.InfoFormat("Quantidade de logs... {0}", lst.Count());
                    // lst may be enumerated several times here and below, so its counts, messages
                    // and Ids all come from the same returned sequence.
                    if (lst.Count() > 0)
                    {
                        var mensagens = lst.Select(x => x.Mensagem);

                        _log.InfoFormat("Enviando para API...");
                        var enviado = EnviarParaAPI(mensagens);
                        if (enviado)
                        {
                            var ids = lst.Select(x => x.Id).ToArray();
                            _log.InfoFormat("Excluindo logs...");
                            // Only the Ids that were sent are deleted, so logs added after Listar
                            // stay in place for the next call.
                            logService.Excluir(ids);
                        }
                    }
                }
            }
            finally
            {
                Mutex?.ReleaseMutex();
            }
        }

        /// <summary>
        /// This method is virtual, so a derived class can replace the API call and event raising,
        /// for example in tests.
        /// </summary>
        protected virtual bool EnviarParaAPI(IEnumerable<string> mensagens)
        {
            var enviado = new EnviarLogApi().EnviarLog(mensagens);

            // The event fires even when enviado is false.
            LancarEventoDadosEnviados();

            return enviado;
        }

        protected virtual void LancarEventoDadosEnviados()
        {
            DadosEnviados?.Invoke(this, EventArgs.Empty);
        }
    }
}
