/*
 * Buffers incoming items in memory, moves them into a repository in arrival order, and later turns
 * the repository's unsent records into alerts that go out in one batch. AdicionarEvento appends to
 * the buffer under _eventosLock. SalvarInformacoes drains that buffer into the repository and then
 * updates the last-check marker. EnviarAlertas reads the unsent records and converts them, can
 * keep only the oldest alerts, sends them, marks each occurrence as sent and deletes the sent
 * records.
 */
using Talsaria.Helpdesk.Dominio.RepositorioEnvioDados;
using Talsaria.Helpdesk.Dominio.Servico.Alerta;
using Talsaria.Helpdesk.Infraestrutura.Log;
using Talsaria.Helpdesk.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Talsaria.Helpdesk.Dominio.Servico.EnvioApi
{
    public class ControleEnvioAPI<T> : IControleEnvioAPI<T> where T : ObjetoEnviado
    {
        private static readonly ILoggerWrapper _log = LoggerFactory.LogFunc();
        private object _eventosLock;
        /// <summary>
        /// Serializes repository calls made from SalvarInformacoes and EnviarAlertas, so saving and
        /// sending can run on different threads.
        /// </summary>
        private object _repositorioLock;

        private List<T> _listaEventos;
        private IConversorAlerta<T> _conversorAlerta;
        private IRepositorioEnvioDados<T> _repositorio;
        private IEnvioAlerta _envioAlerta;

        public ControleEnvioAPI(IRepositorioEnvioDados<T> repositorio, IEnvioAlerta envioAlerta,
            IConversorAlerta<T> conversorAlerta)
        {
            _conversorAlerta = conversorAlerta ?? throw new ArgumentNullException(nameof(conversorAlerta));
            _repositorio = repositorio ?? throw new ArgumentNullException(nameof(repositorio));
            _envioAlerta = envioAlerta ?? throw new ArgumentNullException(nameof(_envioAlerta));

            _eventosLock = new object();
            _repositorioLock = new object();
            _listaEventos = new List<T>();
        }

        public void AdicionarEvento(T eventLogInfo)
        {
            lock (_eventosLock)
            {
                _listaEventos.Add(eventLogInfo);
            }
        }

        public void SalvarInformacoes()
        {
            lock (_eventosLock)
            {
                // Each item is removed only after Adicionar returns, so if Adicionar throws, the
                // item stays at the head of the buffer and the next call tries it again.
                while (_listaEventos.Count > 0)
                {
                    lock (_repositorioLock)
                    {
                        _repositorio.Adicionar(_listaEventos[0]);
                    }
                    _listaEventos.RemoveAt(0);
                }
                _repositorio.AtualizarUltimaVerificacaoEventos();
            }
        }

        public void EnviarAlertas(int quantidade)
        {
            IEnumerable<T> lstLogs;
            lock (_repositorioLock)
            {
                // ToList materializes the records while the lock is held, so later enumeration
                // does not touch the repository outside the lock.
                lstLogs = _repositorio.Listar().Where(x => !x.Enviado).ToList();
            }
            
            // The result may be a deferred query, so the Count calls, EnviarLista and the foreach
            // below can each re-run the conversion and ordering.
            var alertas = _conversorAlerta.ObterAlertas(lstLogs);

            // A quantidade of zero or less means no limit; otherwise alerts are ordered by their
            // earliest occurrence and the first quantidade are kept.
            if (quantidade > 0)
            {
                // Each data must match yyyyMMddHHmmss exactly, or ParseExact throws
                // FormatException; an alert with no ocorrencias makes Min throw
                // InvalidOperationException.
                alertas = alertas.OrderBy(alerta => alerta.ocorrencias.Select(x =>
                                DateTime.ParseExact(x.data, "yyyyMMddHHmmss", CultureInfo.InvariantCulture))
                                .Min()).Take(quantidade);
            }
            
            _log.DebugFormat("Quantidade de logs: {0}. Quantidade de alertas: {1}", lstLogs.Count(), alertas.Count());

            if (alertas.Count() > 0)
            {
                try
                {
                    _log.DebugFormat("Enviando alertas: {0}", alertas.Count());
                    // Occurrences are marked as sent only after EnviarLista returns, so a failed
                    // send leaves them unsent for a later call, and the error is only logged.
                    _envioAlerta.EnviarLista(alertas);
                    foreach (var alerta in alertas)
                    {
                        foreach (var ocorrencia in alerta.ocorrencias)
                        {
                            lock (_repositorioLock)
                            {
                                _repositorio.AtualizarEnvio(ocorrencia.Id);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _log.Error("Erro ao enviar dados para API", ex, true);
                }

                lock (_repositorioLock)
                {
                    // Runs whether or not sending failed, and deletes only the records that
                    // AtualizarEnvio has marked as sent.
                    _repositorio.ExcluirEnviados();
                }
            }
        }
    }
}
