using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Talsaria.Helpdesk.Infraestrutura.Data;
using Talsaria.Helpdesk.Model.Enums;
using Xunit;

namespace Talsaria.Helpdesk.Tests.Infraestrutura
{
    /// <summary>
    /// The repositories share the SQLite file in the program folder (here the test folder), so
    /// these tests run one at a time.
    /// </summary>
    [Collection("Banco")]
    public class BaseRepositorioTests
    {
        /// <summary>
        /// A repository in the form of the 014 ones: create the table, add a missing column,
        /// write and read with parameters.
        /// </summary>
        private class PerifericoRepositorio : BaseRepositorio
        {
            public readonly string Tabela = "teste_" + Guid.NewGuid().ToString("N");

            public PerifericoRepositorio()
            {
                try
                {
                    TravarMutex();
                    if (ExecutarScalar($"SELECT name FROM sqlite_master WHERE name='{Tabela}'") != Tabela)
                        Executar($"CREATE TABLE {Tabela} (nome TEXT, tipo_id INTEGER)", new List<KeyValuePair<string, object>>());
                }
                finally
                {
                    DestravarMutex();
                }
            }

            public bool AdicionarColunaSeNecessario(string coluna)
            {
                if (ExisteColuna(Tabela, coluna))
                    return false;
                Executar($"ALTER TABLE {Tabela} ADD COLUMN {coluna} TEXT", new List<KeyValuePair<string, object>>());
                return true;
            }

            public int Inserir(string nome, TipoPeriferico tipo, string modelo)
            {
                return Adicionar(Tabela, Campos(nome, tipo, modelo));
            }

            public int AtualizarModelo(string nome, string modelo)
            {
                return Atualizar(Tabela, Campos(nome, null, modelo), "nome=@nome");
            }

            public List<Tuple<string, TipoPeriferico, string>> ListarPorTipo(TipoPeriferico tipo)
            {
                var lista = new List<Tuple<string, TipoPeriferico, string>>();
                using (var reader = Consulta($"SELECT nome, tipo_id, modelo FROM {Tabela} WHERE tipo_id = @tipo_id ORDER BY rowid",
                    new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>("tipo_id", tipo) }))
                {
                    while (reader.Read())
                        lista.Add(Tuple.Create(reader.GetString("nome"), (TipoPeriferico)reader.GetInt("tipo_id"), reader.GetString("modelo")));
                }
                return lista;
            }

            public void Travar() => TravarMutex();
            public void Destravar() => DestravarMutex();

            private static List<KeyValuePair<string, object>> Campos(string nome, TipoPeriferico? tipo, string modelo)
            {
                var campos = new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>("nome", nome) };
                if (tipo.HasValue)
                    campos.Add(new KeyValuePair<string, object>("tipo_id", tipo.Value));
                campos.Add(new KeyValuePair<string, object>("modelo", modelo));
                return campos;
            }
        }

        [Fact]
        public void CriaAlteraEConsultaComParametros()
        {
            using (var repositorio = new PerifericoRepositorio())
            {
                Assert.True(repositorio.AdicionarColunaSeNecessario("modelo"));
                Assert.False(repositorio.AdicionarColunaSeNecessario("modelo"));

                long primeiro = repositorio.Inserir("Teclado O'Brien", TipoPeriferico.TECLADO, "K1");
                long segundo = repositorio.Inserir("Mouse", TipoPeriferico.MOUSE, null);
                Assert.True(segundo > primeiro);

                Assert.Equal(1, repositorio.AtualizarModelo("Teclado O'Brien", "K2"));
                Assert.Equal(0, repositorio.AtualizarModelo("Monitor", "M1"));

                var teclados = repositorio.ListarPorTipo(TipoPeriferico.TECLADO);
                Assert.Equal(Tuple.Create("Teclado O'Brien", TipoPeriferico.TECLADO, "K2"), Assert.Single(teclados));
                Assert.Null(Assert.Single(repositorio.ListarPorTipo(TipoPeriferico.MOUSE)).Item3);
            }
        }

        [Fact]
        public void LogRepositorioGuardaListaEExcluiMensagens()
        {
            string marca = Guid.NewGuid().ToString("N");
            using (var repositorio = new LogRepositorio())
            {
                Assert.True(repositorio.Adicionar(marca + " 1"));
                Assert.True(repositorio.Adicionar(marca + " 2"));

                var meus = repositorio.Listar(-1).Where(x => x.Mensagem.StartsWith(marca)).ToList();
                Assert.Equal(new[] { marca + " 1", marca + " 2" }, meus.Select(x => x.Mensagem));

                Assert.True(repositorio.Excluir(meus[0].Id));
                Assert.Equal(new[] { marca + " 2" }, repositorio.Listar(-1).Where(x => x.Mensagem.StartsWith(marca)).Select(x => x.Mensagem));
                Assert.False(repositorio.Excluir(meus[0].Id));
            }
        }

        [Fact]
        public void MutexAceitaReentradaELiberarSemTerTravado()
        {
            using (var repositorio = new PerifericoRepositorio())
            using (var outraThreadTravou = new ManualResetEventSlim())
            {
                // Released in a finally even when taking it failed: nothing is held, nothing throws.
                repositorio.Destravar();

                repositorio.Travar();
                repositorio.Travar();
                repositorio.Destravar();

                var outraThread = new Thread(() => { repositorio.Travar(); outraThreadTravou.Set(); repositorio.Destravar(); });
                outraThread.Start();
                Assert.False(outraThreadTravou.Wait(300));

                repositorio.Destravar();
                Assert.True(outraThreadTravou.Wait(5000));
                outraThread.Join();
            }
        }
    }
}
