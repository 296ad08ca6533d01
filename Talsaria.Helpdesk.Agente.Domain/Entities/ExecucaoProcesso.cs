/*
 * Records a process run: Nome, DataInicio and the optional Descricao, Caminho and Versao. Only
 * Nome is validated, through SetNome, which the constructor also uses. Equality and the hash cover
 * all five fields plus the base comparison.
 */
using System;
using Talsaria.Helpdesk.Agente.Domain.Validation;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Domain.Entities
{
    public class ExecucaoProcesso : BaseEntity<ExecucaoProcesso>
    {
        public string Nome { get; private set; }

        public DateTime DataInicio { get; set; }

        public string Descricao { get; set; }

        public string Caminho { get; set; }

        public string Versao { get; set; }

        /// <summary>
        /// The private parameterless constructor skips the Nome guard, so it leaves Nome null and
        /// DataInicio at default(DateTime).
        /// </summary>
        private ExecucaoProcesso() { }

        /// <summary>
        /// The three trailing parameters default to null, so new ExecucaoProcesso("x", t) stores
        /// null in Descricao, Caminho and Versao.
        /// </summary>
        public ExecucaoProcesso(string nome, DateTime dataInicio, string descricao = null, string caminho = null, string versao = null)
        {
            SetNome(nome);
            DataInicio = dataInicio;
            Descricao = descricao;
            Caminho = caminho;
            Versao = versao;
        }

        public ExecucaoProcesso SetNome(string nome)
        {
            DomainExceptionValidation.When(string.IsNullOrEmpty(nome), Resources.MSG_NAME_CANNOT_BE_NULL_OR_EMPTY);
            Nome = nome;
            return this;
        }

        public override bool Equals(ExecucaoProcesso processo)
        {
            if (!base.Equals(processo))
                return false;

            // DateTime equality compares ticks only, so two DataInicio values with equal ticks but
            // a different DateTimeKind still match.
            return Nome == processo.Nome
                && Descricao == processo.Descricao
                && Caminho == processo.Caminho
                && Versao == processo.Versao
                && DataInicio == processo.DataInicio;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(base.GetHashCode(), Nome, Descricao, Caminho, Versao, DataInicio);
        }
    }
}
