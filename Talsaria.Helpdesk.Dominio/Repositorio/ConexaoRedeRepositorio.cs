/*
 * Keeps the conexao_rede table of network connections. The constructor adds the gateway, dns1 and
 * dns2 columns when they are missing, Listar maps every row to a ConexaoRede, Adicionar inserts
 * one and Excluir deletes by name. Every column is read and written as a string. Every method
 * works between TravarMutex and DestravarMutex, with the unlock in finally so it runs even when a
 * query throws.
 */
using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Infraestrutura.Data;
using Talsaria.Helpdesk.Model;
using System.Collections.Generic;
using System.Data.Common;

namespace Talsaria.Helpdesk.Dominio.Repositorio
{
    public class ConexaoRedeRepositorio : BaseRepositorio
    {
        /// <summary>
        /// Each instance brings the table up to date before use, because Listar selects gateway,
        /// dns1 and dns2.
        /// </summary>
        public ConexaoRedeRepositorio()
        {
            AlteraTabelaSeNecessario();
        }

        /// <summary>
        /// Each ALTER is guarded by ExisteColuna, so running it again on an updated table changes
        /// nothing.
        /// </summary>
        void AlteraTabelaSeNecessario()
        {
            try
            {
                TravarMutex();

                if (!ExisteColuna("conexao_rede", "gateway"))
                    Executar("ALTER TABLE conexao_rede ADD COLUMN gateway TEXT", new List<KeyValuePair<string, object>>());

                if (!ExisteColuna("conexao_rede", "dns1"))
                    Executar("ALTER TABLE conexao_rede ADD COLUMN dns1 TEXT", new List<KeyValuePair<string, object>>());

                if (!ExisteColuna("conexao_rede", "dns2"))
                    Executar("ALTER TABLE conexao_rede ADD COLUMN dns2 TEXT", new List<KeyValuePair<string, object>>());
            }
            finally
            {
                DestravarMutex();
            }
        }

        public List<ConexaoRede> Listar()
        {
            try
            {
                TravarMutex();

                var lista = new List<ConexaoRede>();

                using (var dr = Consulta(@"select
                sid,
                nome,
                descricao,
                tipo,
                status,
                endereco_ipv6,
                endereco_ipv4,
                mascara_ipv4,
                velocidade,
                dhcp,
                dhcp_habilitado,
                endereco_fisico,
                gateway_padrao,
                gateway,
                dns1,
                dns2
            from
	            conexao_rede", new List<KeyValuePair<string, object>>()))
                {
                    // With no rows it returns the empty list; the using block and finally still
                    // dispose the reader and unlock.
                    if (!dr.HasRows)
                        return lista;

                    while (dr.Read())
                    {
                        // Several column names differ from the property names: endereco_ipv4 maps
                        // to ipv4, dhcp to servidorDHCP, endereco_fisico to mac and gateway_padrao
                        // to gateway_default. The gateway column is a separate value.
                        var item = new ConexaoRede
                        {
                            sid = dr.GetString("sid"),

                            nome = dr.GetString("nome"),
                            descricao = dr.GetString("descricao"),
                            tipo = dr.GetString("tipo"),
                            status = dr.GetString("status"),

                            ipv6 = dr.GetString("endereco_ipv6"),
                            ipv4 = dr.GetString("endereco_ipv4"),
                            mascaraIpv4 = dr.GetString("mascara_ipv4"),

                            velocidade = dr.GetString("velocidade"),
                            servidorDHCP = dr.GetString("dhcp"),
                            dhcpHabilitado = dr.GetString("dhcp_habilitado"),
                            mac = dr.GetString("endereco_fisico"),
                            gateway_default = dr.GetString("gateway_padrao"),
                            gateway = dr.GetString("gateway"),

                            dns1 = dr.GetString("dns1"),
                            dns2 = dr.GetString("dns2")

                        };

                        lista.Add(item);
                    }

                    dr.Close();
                }

                return lista;
            }
            finally
            {
                DestravarMutex();
            }
        }

        /// <summary>
        /// Builds one pair per column, using the same names Listar selects, and inserts them
        /// through the base Adicionar. Returns true only when the returned id is above zero.
        /// </summary>
        public bool Adicionar(ConexaoRede rede)
        {
            try
            {
                TravarMutex();

                var parametros = new List<KeyValuePair<string, object>>();
                parametros.Add(new KeyValuePair<string, object>("sid", rede.sid));
                parametros.Add(new KeyValuePair<string, object>("nome", rede.nome));
                parametros.Add(new KeyValuePair<string, object>("descricao", rede.descricao));
                parametros.Add(new KeyValuePair<string, object>("tipo", rede.tipo));
                parametros.Add(new KeyValuePair<string, object>("status", rede.status));

                parametros.Add(new KeyValuePair<string, object>("endereco_ipv6", rede.ipv6));
                parametros.Add(new KeyValuePair<string, object>("endereco_ipv4", rede.ipv4));
                parametros.Add(new KeyValuePair<string, object>("mascara_ipv4", rede.mascaraIpv4));

                parametros.Add(new KeyValuePair<string, object>("velocidade", rede.velocidade));
                parametros.Add(new KeyValuePair<string, object>("dhcp", rede.servidorDHCP));
                parametros.Add(new KeyValuePair<string, object>("dhcp_habilitado", rede.dhcpHabilitado));
                parametros.Add(new KeyValuePair<string, object>("endereco_fisico", rede.mac));
                parametros.Add(new KeyValuePair<string, object>("gateway_padrao", rede.gateway_default));
                parametros.Add(new KeyValuePair<string, object>("gateway", rede.gateway));

                parametros.Add(new KeyValuePair<string, object>("dns1", rede.dns1));
                parametros.Add(new KeyValuePair<string, object>("dns2", rede.dns2));


                var id = Adicionar("conexao_rede", parametros, false);
                return id > 0;
            }
            finally
            {
                DestravarMutex();
            }
        }

        /// <summary>
        /// Matches on nome, not sid, so every row with that connection name is deleted whatever its
        /// sid. Returns true when Executar returns more than zero.
        /// </summary>
        public bool Excluir(ConexaoRede rede)
        {
            try
            {
                TravarMutex();

                var parametros = new List<KeyValuePair<string, object>>();
                parametros.Add(new KeyValuePair<string, object>("nome", rede.nome));

                var id = Executar("DELETE FROM conexao_rede WHERE nome=@nome", parametros);
                return id > 0;
            }
            finally
            {
                DestravarMutex();
            }
        }
    }
}
