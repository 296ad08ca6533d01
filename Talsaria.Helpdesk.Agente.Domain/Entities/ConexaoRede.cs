/*
 * Network connection record whose Sid, Nome, Tipo and Status must be non-empty. The constructor
 * sends each of these through its setter in that order, and those setters are the only way outside
 * code can change them. The addressing, DHCP, gateway and DNS fields are plain optional values.
 * Equals runs the BaseEntity check on null, reference, type and Id and then compares all seventeen
 * properties, and GetHashCode covers the same seventeen, so equal objects hash alike.
 */
using Talsaria.Helpdesk.Agente.Domain.Validation;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;

namespace Talsaria.Helpdesk.Agente.Domain.Entities
{
    public class ConexaoRede : BaseEntity<ConexaoRede>
    {
        /// <summary>
        /// The four private-set properties from here on are written only through their Set methods,
        /// each of which checks for null or empty first.
        /// </summary>
        public string Sid { get; private set; }
        public string Nome { get; private set; }
        public string Tipo { get; private set; }
        public string Status { get; private set; }
        public string Descricao { get; set; }
        public string EnderecoIpv6 { get; set; }
        public string EnderecoIpv4 { get; set; }
        public string MascaraIpv4 { get; set; }
        /// <summary>
        /// Defaults to 0 when not given, and no range check is applied, so a negative value is
        /// stored as passed.
        /// </summary>
        public long Velocidade { get; set; }
        public string DHCP { get; set; }
        public bool DHCPHabilitado { get; set; }
        public string EnderecoFisico { get; set; }
        public string Gateway { get; set; }
        public string GatewayPadrao { get; set; }
        public string IpExterno { get; set; }
        public string Dns1 { get; set; }
        public string Dns2 { get; set; } 

        /// <summary>
        /// Private, so callers outside the class cannot skip the four required-field checks,
        /// reflection aside.
        /// </summary>
        private ConexaoRede() { }

        public ConexaoRede(string sid, string nome, string tipo, string status, string descricao = null, string enderecoIpv6 = null, string enderecoIpv4 = null, string mascaraIpv4 = null,
            long velocidade = 0, string dHCP = null, bool dHCPHabilitado = false, string enderecoFisico = null, string gateway = null, string gatewayPadrao = null, string ipExterno = null, string dns1 = null, string dns2 = null)
        {
            // The setters run before any optional field is assigned, so the required checks come
            // first.
            SetSid(sid);
            SetNome(nome);
            SetTipo(tipo);
            SetStatus(status);
            Descricao = descricao;
            EnderecoIpv6 = enderecoIpv6;
            EnderecoIpv4 = enderecoIpv4;
            MascaraIpv4 = mascaraIpv4;
            Velocidade = velocidade;
            DHCP = dHCP;
            DHCPHabilitado = dHCPHabilitado;
            EnderecoFisico = enderecoFisico;
            Gateway = gateway;
            GatewayPadrao = gatewayPadrao;
            IpExterno = ipExterno;
            Dns1 = dns1;
            Dns2 = dns2;
        }

        /// <summary>
        /// Each Set method validates through DomainExceptionValidation.When with its resource
        /// message, assigns the value and returns this, so calls can chain, for example
        /// rede.SetNome(n).SetStatus(s).
        /// </summary>
        public ConexaoRede SetSid(string sid)
        {
            DomainExceptionValidation.When(string.IsNullOrEmpty(sid), Resources.MSG_SID_CANNOT_BE_NULL_OR_EMPTY);
            Sid = sid;
            return this;
        }

        public ConexaoRede SetNome(string nome)
        {
            DomainExceptionValidation.When(string.IsNullOrEmpty(nome), Resources.MSG_NAME_CANNOT_BE_NULL_OR_EMPTY);
            Nome = nome;
            return this;
        }

        public ConexaoRede SetTipo(string tipo)
        {
            DomainExceptionValidation.When(string.IsNullOrEmpty(tipo), Resources.MSG_TYPE_CANNOT_BE_NULL_OR_EMPTY);
            Tipo = tipo;
            return this;
        }

        public ConexaoRede SetStatus(string status)
        {
            DomainExceptionValidation.When(string.IsNullOrEmpty(status), Resources.MSG_STATUS_CANNOT_BE_NULL_OR_EMPTY);
            Status = status;
            return this;
        }

        public override bool Equals(ConexaoRede rede)
        {
            if (!base.Equals(rede)) return false;

            // Strings compare with ==, which is ordinal and case-sensitive, so "DHCP" and "dhcp"
            // differ; Velocidade compares numerically.
            return Id == rede.Id
                && Sid == rede.Sid
                && Nome == rede.Nome
                && Descricao == rede.Descricao
                && Tipo == rede.Tipo
                && Status == rede.Status
                && EnderecoIpv6 == rede.EnderecoIpv6
                && EnderecoIpv4 == rede.EnderecoIpv4
                && MascaraIpv4 == rede.MascaraIpv4
                && Velocidade == rede.Velocidade
                && DHCP == rede.DHCP
                && DHCPHabilitado == rede.DHCPHabilitado
                && EnderecoFisico == rede.EnderecoFisico
                && Gateway == rede.Gateway
                && GatewayPadrao == rede.GatewayPadrao
                && IpExterno == rede.IpExterno
                && Dns1 == rede.Dns1
                && Dns2 == rede.Dns2;
        }


        public override int GetHashCode()
        {
            // System.HashCode is randomized per process, so hash values only mean something within
            // a single run.
            var hash = new HashCode();
            hash.Add(base.GetHashCode());
            hash.Add(Sid);
            hash.Add(Nome);
            hash.Add(Descricao);
            hash.Add(Tipo);
            hash.Add(Status);
            hash.Add(EnderecoIpv6);
            hash.Add(EnderecoIpv4);
            hash.Add(MascaraIpv4);
            hash.Add(Velocidade);
            hash.Add(DHCP);
            hash.Add(DHCPHabilitado);
            hash.Add(EnderecoFisico);
            hash.Add(Gateway);
            hash.Add(GatewayPadrao);
            hash.Add(IpExterno);
            hash.Add(Dns1);
            hash.Add(Dns2);
            return hash.ToHashCode();
        }
    }
}
