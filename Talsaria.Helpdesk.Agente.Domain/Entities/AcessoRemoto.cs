/*
 * Holds one remote access session: a required user, a session id, a date, a token, client and
 * repeater details, several optional text fields, and a status that starts at AgAceitacao. The
 * public constructor checks the user first and then assigns the rest without checks. Equals runs
 * the BaseEntity test (null, reference, type, Id) before comparing the session fields. GetHashCode
 * mixes the base hash with the same fields, so equal objects hash alike.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Validation;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;

namespace Talsaria.Helpdesk.Agente.Domain.Entities
{
    public class AcessoRemoto : BaseEntity<AcessoRemoto>
    {
        /// <summary>
        /// Set only by the public constructor; no method changes it afterwards.
        /// </summary>
        public int IdSessao { get; private set; }
        public string Usuario { get; private set; }
        public DateTime Data { get; set; }
        public bool AcessaAposExpiracaoTempo { get; set; }
        public string Tempo { get; set; }
        public string Token { get; set; }
        public string ClienteVnc { get; set; }
        public string Foto { get; set; }
        public string Empresa { get; set; }
        public TipoSessaoRemota Tipo { get; set; }
        public string EnderecoRepeater { get; set; }
        public string PortaRepeater { get; set; }
        public string ParametrosIniFile { get; set; }
        /// <summary>
        /// The initializer only matters on the private constructor path, because the public
        /// constructor overwrites it with its status argument, whose default is the same value.
        /// </summary>
        public StatusSessaoRemota Status { get; set; } = StatusSessaoRemota.AgAceitacao;
        public string NomeUsuario { get; set; }
        public string NomeComputador { get; set; }
        public string UrlTelaSolicitacao { get; set; }

        /// <summary>
        /// Private, so outside code can only build an instance through the validating constructor
        /// below, reflection aside.
        /// </summary>
        private AcessoRemoto() { }

        public AcessoRemoto(int idSessao, string usuario, DateTime data, bool acessaAposExpiracaoTempo, string tempo = null, string token = null,
            StatusSessaoRemota status = StatusSessaoRemota.AgAceitacao, string clienteVnc = null, string foto = null, string empresa = null, TipoSessaoRemota tipo = TipoSessaoRemota.VNC,
            string enderecoRepeater = null, string portaRepeater = null, string parametrosIniFile = null, string nomeUsuario = null, string nomeComputador = null, string urlTelaSolicitacao = null)
        {
            // Runs before any other assignment, so the user is checked for null or empty before
            // the object gets any other state.
            SetUsuario(usuario);
            IdSessao = idSessao;
            Data = data;
            AcessaAposExpiracaoTempo = acessaAposExpiracaoTempo;
            Tempo = tempo;
            Token = token;
            Status = status;
            ClienteVnc = clienteVnc;
            Foto = foto;
            Empresa = empresa;
            Tipo = tipo;
            EnderecoRepeater = enderecoRepeater;
            PortaRepeater = portaRepeater;
            // A null argument is stored as the text "[]", so after this constructor the property
            // is not null, while an empty string passes through unchanged.
            ParametrosIniFile = parametrosIniFile ?? "[]";
            NomeUsuario = nomeUsuario;
            NomeComputador = nomeComputador;
            UrlTelaSolicitacao = urlTelaSolicitacao;
        }

        /// <summary>
        /// Checks the value through DomainExceptionValidation.When with the resource message before
        /// assigning, then returns the same instance so calls can be chained.
        /// </summary>
        public AcessoRemoto SetUsuario(string usuario)
        {
            DomainExceptionValidation.When(string.IsNullOrEmpty(usuario), Resources.MSG_USER_CANNOT_BE_NULL_OR_EMPTY);
            Usuario = usuario;
            return this;
        }

        public override bool Equals(AcessoRemoto remoto)
        {
            if (!base.Equals(remoto)) return false;

            // Strings compare by value with ==, and Data compares exactly by DateTime ticks, so a
            // one-tick difference makes two records unequal.
            return this.Id == remoto.Id
                && this.Tempo == remoto.Tempo
                && this.Token == remoto.Token
                && this.Usuario == remoto.Usuario
                && this.Status == remoto.Status
                && this.ClienteVnc == remoto.ClienteVnc
                && this.Foto == remoto.Foto
                && this.Empresa == remoto.Empresa
                && this.Data == remoto.Data
                && this.Tipo == remoto.Tipo
                && this.EnderecoRepeater == remoto.EnderecoRepeater
                && this.PortaRepeater == remoto.PortaRepeater
                && this.AcessaAposExpiracaoTempo == remoto.AcessaAposExpiracaoTempo
                && this.ParametrosIniFile == remoto.ParametrosIniFile
                && this.NomeUsuario == remoto.NomeUsuario
                && this.NomeComputador == remoto.NomeComputador;
        }

        public override int GetHashCode()
        {
            // System.HashCode is seeded randomly per process, so these values must not be stored
            // or compared across runs.
            var hash = new HashCode();
            hash.Add(base.GetHashCode());
            hash.Add(Tempo);
            hash.Add(Token);
            hash.Add(Usuario);
            hash.Add(Status);
            hash.Add(ClienteVnc);
            hash.Add(Foto);
            hash.Add(Empresa);
            hash.Add(Data);
            hash.Add(Tipo);
            hash.Add(EnderecoRepeater);
            hash.Add(PortaRepeater);
            hash.Add(AcessaAposExpiracaoTempo);
            hash.Add(ParametrosIniFile);
            hash.Add(NomeUsuario);
            hash.Add(NomeComputador);
            return hash.ToHashCode();
        }
    }
}
