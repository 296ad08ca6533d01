using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Threading;
using Talsaria.Helpdesk.Infraestrutura.Sistema;

namespace Talsaria.Helpdesk.Infraestrutura.Data
{
    /// <summary>
    /// Base of the repositories over the SQLite file Talsaria.Helpdesk.Data.db in the program
    /// folder, which the service and the screens share. Each instance keeps one connection, opened
    /// on first use and closed by Dispose. The named mutex serialises the repositories of every
    /// process; a thread that holds it may take it again, and DestravarMutex releases only what
    /// the thread took.
    /// </summary>
    public abstract class BaseRepositorio : IDisposable
    {
        public const string NOME_BANCO = "Talsaria.Helpdesk.Data.db";
        private const string NOME_MUTEX = "Global\\Talsaria.Helpdesk.Data";
        private const string RECURSO_ESQUEMA = "Talsaria.Helpdesk.Infraestrutura.Data.Esquema.sql";

        private static readonly Mutex _mutex = new Mutex(false, NOME_MUTEX);

        private static readonly object _travaEsquema = new object();
        private static bool _esquemaCriado;

        [ThreadStatic]
        private static int _travamentos;

        private SqliteConnection _conexao;

        static BaseRepositorio()
        {
            // Binds Microsoft.Data.Sqlite to the system's libsqlite3.
            SQLitePCL.Batteries_V2.Init();
        }

        private SqliteConnection Conexao
        {
            get
            {
                if (_conexao == null)
                {
                    _conexao = new SqliteConnection(new SqliteConnectionStringBuilder
                    {
                        DataSource = Path.Combine(Processo.DiretorioRaiz, NOME_BANCO)
                    }.ToString());
                    _conexao.Open();
                    CriarEsquemaSeNecessario(_conexao);
                }
                return _conexao;
            }
        }

        /// <summary>
        /// Cria, uma vez por processo, as tabelas que nenhum repositório cria (Esquema.sql).
        /// </summary>
        private static void CriarEsquemaSeNecessario(SqliteConnection conexao)
        {
            lock (_travaEsquema)
            {
                if (_esquemaCriado)
                    return;

                using (var leitor = new StreamReader(typeof(BaseRepositorio).Assembly.GetManifestResourceStream(RECURSO_ESQUEMA)))
                using (var comando = conexao.CreateCommand())
                {
                    comando.CommandText = leitor.ReadToEnd();
                    comando.ExecuteNonQuery();
                }
                _esquemaCriado = true;
            }
        }

        protected void TravarMutex()
        {
            try
            {
                _mutex.WaitOne();
            }
            catch (AbandonedMutexException)
            {
                // The process that held it ended without releasing it; it is now ours.
            }
            _travamentos++;
        }

        protected void DestravarMutex()
        {
            if (_travamentos == 0)
                return;

            _travamentos--;
            _mutex.ReleaseMutex();
        }

        /// <summary>
        /// Executa o comando e retorna o número de linhas afetadas.
        /// </summary>
        protected int Executar(string sql, List<KeyValuePair<string, object>> parametros)
        {
            using (var comando = CriarComando(sql, parametros))
            {
                return comando.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Retorna a primeira coluna da primeira linha como texto, ou null quando não há linha ou
        /// o valor é nulo.
        /// </summary>
        protected string ExecutarScalar(string sql, List<KeyValuePair<string, object>> parametros = null)
        {
            using (var comando = CriarComando(sql, parametros))
            {
                object valor = comando.ExecuteScalar();
                return valor == null || valor is DBNull ? null : Convert.ToString(valor);
            }
        }

        /// <summary>
        /// Retorna um leitor da consulta; quem chama deve descartá-lo.
        /// </summary>
        protected DbDataReader Consulta(string sql, List<KeyValuePair<string, object>> parametros)
        {
            return CriarComando(sql, parametros).ExecuteReader();
        }

        protected bool ExisteColuna(string tabela, string coluna)
        {
            var parametros = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("tabela", tabela),
                new KeyValuePair<string, object>("coluna", coluna)
            };
            return ExecutarScalar("SELECT COUNT(*) FROM pragma_table_info(@tabela) WHERE name = @coluna", parametros) != "0";
        }

        /// <summary>
        /// Insere uma linha com os campos informados.
        /// </summary>
        /// <returns>O rowid da linha inserida; com retornarId false, o número de linhas inseridas.</returns>
        protected int Adicionar(string tabela, List<KeyValuePair<string, object>> campos, bool retornarId = true)
        {
            string colunas = string.Join(", ", campos.Select(x => x.Key));
            string valores = string.Join(", ", campos.Select(x => NomeParametro(x.Key)));

            int linhas = Executar($"INSERT INTO {tabela} ({colunas}) VALUES ({valores})", campos);
            if (!retornarId || linhas == 0)
                return linhas;

            return Convert.ToInt32(ExecutarScalar("SELECT last_insert_rowid()"));
        }

        /// <summary>
        /// Atualiza os campos informados nas linhas da condição (todas, sem condição). A condição
        /// pode usar os campos como parâmetros, por exemplo "id=@id".
        /// </summary>
        /// <returns>O número de linhas atualizadas.</returns>
        protected int Atualizar(string tabela, List<KeyValuePair<string, object>> campos, string condicao = null)
        {
            string valores = string.Join(", ", campos.Select(x => $"{x.Key} = {NomeParametro(x.Key)}"));
            string sql = $"UPDATE {tabela} SET {valores}";
            if (!string.IsNullOrEmpty(condicao))
                sql += $" WHERE {condicao}";

            return Executar(sql, campos);
        }

        private SqliteCommand CriarComando(string sql, List<KeyValuePair<string, object>> parametros)
        {
            var comando = Conexao.CreateCommand();
            comando.CommandText = sql;
            if (parametros != null)
            {
                foreach (var parametro in parametros)
                    comando.Parameters.AddWithValue(NomeParametro(parametro.Key), parametro.Value ?? DBNull.Value);
            }
            return comando;
        }

        private static string NomeParametro(string nome)
        {
            return nome.StartsWith("@") || nome.StartsWith("$") || nome.StartsWith(":") ? nome : "@" + nome;
        }

        public void Dispose()
        {
            _conexao?.Dispose();
            _conexao = null;
        }
    }
}
