/*
 * Configures the handling of a named service. It holds TipoCondicaoId, NomeServico,
 * GatilhoAcaoPadraoId, TipoAcaoId, an optional Script with its ExtensaoScript, category and
 * TecnicoId ids, EmailEnvio, Finalizado and a sequence of Passos. Only NomeServico is validated;
 * everything else is stored as given. Equality matches every field including Id and compares
 * Passos element by element in order. The hash folds each step, in order, into the same running
 * hash.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Validation;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Domain.Entities
{
    public class ParametroMonitoramento : BaseEntity<ParametroMonitoramento>
    {
        /// <summary>
        /// The initial values ServicoParado and Reiniciar only last on the private constructor
        /// path, because the public constructor overwrites both with its arguments.
        /// </summary>
        public TipoCondicao TipoCondicaoId { get; private set; } = TipoCondicao.ServicoParado;

        public string NomeServico { get; private set; }

        public GatilhoAcao GatilhoAcaoPadraoId { get; private set; } = GatilhoAcao.Reiniciar;

        public int? CategoriaPrimariaId { get; set; }

        public int? CategoriaSecundariaId { get; set; }

        public int? TecnicoId { get; set; }

        /// <summary>
        /// Script has a private setter and no guard, so it may hold null or empty text.
        /// </summary>
        public string Script { get; private set; }

        public TipoExtensaoScript? ExtensaoScript { get; set; }

        public TipoAcao TipoAcaoId { get; private set; }

        public bool Finalizado { get; set; }

        public string EmailEnvio { get; set; }

        /// <summary>
        /// Passos accepts any IEnumerable. Equals and GetHashCode enumerate it, so a lazily
        /// evaluated sequence is re-run on each of those calls.
        /// </summary>
        public IEnumerable<PassoMonitoramento> Passos { get; set; }

        private ParametroMonitoramento() { }

        public ParametroMonitoramento(TipoCondicao tipoCondicaoId, string nomeServico, GatilhoAcao gatilhoAcaoPadraoId, TipoAcao tipoAcaoId, string script, bool finalizado, int? categoriaPrimariaId = null, int? categoriaSecundariaId = null, int? tecnicoId = null,TipoExtensaoScript? extensaoScript = null, string emailEnvio = null)
        {
            SetNomeServico(nomeServico);
            Script = script;
            TipoCondicaoId = tipoCondicaoId;
            GatilhoAcaoPadraoId = gatilhoAcaoPadraoId;
            CategoriaPrimariaId = categoriaPrimariaId;
            CategoriaSecundariaId = categoriaSecundariaId;
            TecnicoId = tecnicoId;
            ExtensaoScript = extensaoScript;
            TipoAcaoId = tipoAcaoId;
            Finalizado = finalizado;
            EmailEnvio = emailEnvio;
        }

        public ParametroMonitoramento SetNomeServico(string nomeServico)
        {
            DomainExceptionValidation.When(string.IsNullOrEmpty(nomeServico), Resources.MSG_SERVICENAME_CANNOT_BE_NULL_OR_EMPTY);
            NomeServico = nomeServico;
            return this;
        }

        /// <summary>
        /// Passos match when both refer to the same sequence, including both being null, or when
        /// both are non-null and SequenceEqual finds the same elements in the same order. For
        /// example, [a, b] and [b, a] differ, and null differs from an empty list.
        /// </summary>
        public override bool Equals(ParametroMonitoramento other)
        {
            if (!base.Equals(other))
                return false;

            // Id is compared here explicitly, in addition to whatever the base comparison checks.
            return Id == other.Id
                && TipoCondicaoId == other.TipoCondicaoId
                && NomeServico == other.NomeServico
                && GatilhoAcaoPadraoId == other.GatilhoAcaoPadraoId
                && CategoriaPrimariaId == other.CategoriaPrimariaId
                && CategoriaSecundariaId == other.CategoriaSecundariaId
                && TecnicoId == other.TecnicoId
                && Script == other.Script
                && ExtensaoScript == other.ExtensaoScript
                && TipoAcaoId == other.TipoAcaoId
                && Finalizado == other.Finalizado
                && EmailEnvio == other.EmailEnvio
                && (Passos == other.Passos || (Passos != null && other.Passos != null && Passos.SequenceEqual(other.Passos)))
            ;
        }

        public override int GetHashCode()
        {
            var hash = new HashCode();
            hash.Add(base.GetHashCode());
            hash.Add(TipoCondicaoId);
            hash.Add(NomeServico);
            hash.Add(GatilhoAcaoPadraoId);
            hash.Add(CategoriaPrimariaId);
            hash.Add(CategoriaSecundariaId);
            hash.Add(TecnicoId);
            hash.Add(Script);
            hash.Add(ExtensaoScript);
            hash.Add(TipoAcaoId);
            hash.Add(Finalizado);
            hash.Add(EmailEnvio);
            // A null Passos and an empty one add nothing, so they give the same hash while
            // comparing unequal. That is allowed, because unequal objects may share a hash.
            if (Passos != null)
            {
                // Steps are added in enumeration order, matching the order-sensitive SequenceEqual
                // in Equals, so [a, b] and [b, a] generally hash differently.
                foreach (var passo in Passos)
                    hash.Add(passo);
            }
            return hash.ToHashCode();
        }
    }
}
