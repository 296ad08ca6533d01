/*
 * Wraps EventLogRepositorio behind IRepositorioEnvioDados<EventLogInfo>. Adding, listing, marking
 * an id as sent and deleting sent entries pass straight through to the one instance created in the
 * constructor.
 */
using Talsaria.Helpdesk.Dominio.Repositorio;
using Talsaria.Helpdesk.Model;
using System;

namespace Talsaria.Helpdesk.Dominio.RepositorioEnvioDados
{
    public class EventLogRepositorioEnvioDados : Talsaria.Helpdesk.Dominio.RepositorioEnvioDados.IRepositorioEnvioDados<EventLogInfo>
    {
        private EventLogRepositorio _repositorio;
        public EventLogRepositorioEnvioDados()
        {
            _repositorio = new EventLogRepositorio();
        }
        public bool Adicionar(EventLogInfo item)
        {
            return _repositorio.Adicionar(item);
        }

        public bool AtualizarEnvio(int id)
        {
            return _repositorio.AtualizarEnvio(id);
        }

        public void ExcluirEnviados()
        {
            _repositorio.ExcluirEnviados();
        }

        public System.Collections.Generic.List<EventLogInfo> Listar()
        {
            return _repositorio.Listar();
        }

        public void AtualizarUltimaVerificacaoEventos()
        {
            // Each call records the current local time as "yyyy-MM-dd HH:mm:ss" text through a new
            // ConfiguracaoRepositorio.
            new ConfiguracaoRepositorio().AdicionarOuAtualizarUltimaVerificacaoEventos(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }
    }
}
