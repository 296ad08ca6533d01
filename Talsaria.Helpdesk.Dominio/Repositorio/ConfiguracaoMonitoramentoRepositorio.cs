using System.Collections.Generic;
using System.Data.Common;
using Talsaria.Helpdesk.Infraestrutura.Data;
using Talsaria.Helpdesk.Model;
using Talsaria.Helpdesk.Model.Enums;

namespace Talsaria.Helpdesk.Dominio.Repositorio
{
    /// <summary>
    /// The monitoring settings kept in the configuracao_monitoramento table, one row per kind of
    /// monitoring. A column left NULL reads as null, and the monitors keep their default for it.
    /// </summary>
    public class ConfiguracaoMonitoramentoRepositorio : BaseRepositorio
    {
        public ConfiguracaoMonitoramentoRepositorio()
        {
            CriaTabelaSeNecessario();
        }

        private void CriaTabelaSeNecessario()
        {
            try
            {
                TravarMutex();
                if (ExecutarScalar("SELECT name FROM sqlite_master WHERE name='configuracao_monitoramento'") == "configuracao_monitoramento")
                    return;

                Executar("CREATE TABLE `configuracao_monitoramento` ( `tipo_monitoramento_id` INTEGER, `valor_inicial` INTEGER, `valor_pico` INTEGER, `parametro_monitoramento` INTEGER );", new List<KeyValuePair<string, object>>());
            }
            finally
            {
                DestravarMutex();
            }
        }

        public List<ConfiguracaoMonitoramento> Listar()
        {
            try
            {
                TravarMutex();
                var lista = new List<ConfiguracaoMonitoramento>();
                using (DbDataReader reader = Consulta("SELECT tipo_monitoramento_id, valor_inicial, valor_pico, parametro_monitoramento FROM configuracao_monitoramento", new List<KeyValuePair<string, object>>()))
                {
                    while (reader.Read())
                    {
                        lista.Add(new ConfiguracaoMonitoramento()
                        {
                            tipo_monitoramento_id = (TipoMonitoramento)reader.GetInt("tipo_monitoramento_id"),
                            valor_inicial = ObterValor(reader, "valor_inicial"),
                            valor_pico = ObterValor(reader, "valor_pico"),
                            parametro_monitoramento = ObterValor(reader, "parametro_monitoramento")
                        });
                    }
                }
                return lista;
            }
            finally
            {
                DestravarMutex();
            }
        }

        private static int? ObterValor(DbDataReader reader, string coluna)
        {
            return reader.IsDBNull(reader.GetOrdinal(coluna)) ? (int?)null : reader.GetInt(coluna);
        }
    }
}
