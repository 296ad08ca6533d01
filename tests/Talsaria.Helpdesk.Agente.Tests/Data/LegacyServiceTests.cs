using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Talsaria.Helpdesk.Agente.Application.Services.Legacy;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Data.Repositories.Legacy;
using Talsaria.Helpdesk.Agente.Data.Utils;

namespace Talsaria.Helpdesk.Agente.Tests.Data;

public class LegacyServiceTests
{
    /// <summary>
    /// The older agent's tables, as its file had them before alerta_situacao.tag was added.
    /// </summary>
    private const string OLDER_SCHEMA = """
        CREATE TABLE configuracao (id INTEGER PRIMARY KEY, nome_cliente TEXT, nome_contato TEXT, email TEXT, telefone TEXT,
            id_empresa INTEGER, id_cliente INTEGER, url_logo TEXT, token TEXT, idioma INTEGER, id_dispositivo INTEGER,
            proxy_porta TEXT, proxy_endereco TEXT, proxy_usuario TEXT, proxy_senha TEXT, ultima_verificacao_eventos TEXT,
            browser TEXT, identificador TEXT, estado_bloqueio_usb_antes_instalacao INTEGER,
            estado_bloqueio_drive_antes_instalacao INTEGER, vnc_instalado INTEGER, getscreen_instalado INTEGER,
            desinstalado INTEGER, atualizando INTEGER);
        CREATE TABLE execucao_processos (NomeProcesso TEXT, Descricao TEXT, Caminho TEXT, Versao TEXT, DataInicio TEXT);
        CREATE TABLE log_dados (id INTEGER PRIMARY KEY, mensagem TEXT);
        CREATE TABLE alerta_situacao (id INTEGER PRIMARY KEY, alerta_tipo_id INTEGER, situacao INTEGER, data TEXT);
        CREATE TABLE event_log (id INTEGER PRIMARY KEY, record_id INTEGER, data TEXT, source TEXT, mensagem TEXT, is_enviado INTEGER);
        INSERT INTO configuracao (id, token, identificador, idioma, estado_bloqueio_usb_antes_instalacao, getscreen_instalado)
            VALUES (1, 'token-antigo', 'id-antigo', 2, 3, 1);
        INSERT INTO execucao_processos VALUES ('vim', 'Vi IMproved', '/usr/bin/vim', '9.0', '2024-01-31 08:00:00');
        INSERT INTO log_dados (mensagem) VALUES ('primeiro'), ('segundo');
        INSERT INTO alerta_situacao (alerta_tipo_id, situacao, data) VALUES (4, 1, '2024-01-31 08:00:00');
        INSERT INTO event_log (record_id, data, source, mensagem, is_enviado) VALUES (77, '2024-01-31', 'Security', 'logon', 0);
        """;

    [Fact]
    public async Task TheOlderDatabaseIsReadAndThenRemoved()
    {
        var path = Path.Combine(Path.GetTempPath(), $"talsaria-legado-{Guid.NewGuid():N}.db");
        using (var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString()))
        {
            connection.Open();
            using var command = connection.CreateCommand();
            command.CommandText = OLDER_SCHEMA;
            command.ExecuteNonQuery();
        }

        try
        {
            var context = new TalsariaHelpdeskDataContext(new DbContextOptions<TalsariaHelpdeskDataContext>(), new SqliteDatabaseColumnChecker());
            var service = new TalsariaLegacyService(new TalsariaLegacyRepository(context));
            service.SetDatabasePath(path);

            var configuracao = await service.GetConfiguracaoAsync();
            Assert.Equal(("token-antigo", "id-antigo", 3L, 1L), (configuracao.Token, configuracao.Identificador, configuracao.EstadoBloqueioUsbAntesInstalacao, configuracao.GetscreenInstalado));
            Assert.Equal("/usr/bin/vim", Assert.Single(await service.GetLastProcessesExecutionAsync()).Caminho);
            Assert.Equal(["primeiro", "segundo"], (await service.GetLastLogsAsync()).Select(x => x.Mensagem));
            var alerta = Assert.Single(await service.GetAlertsAsync());
            Assert.Equal((4L, 1L, null), (alerta.AlertaTipoId, alerta.Situacao, alerta.Tag));
            var evento = Assert.Single(await service.GetEventLogsAsync());
            Assert.Equal((77L, "logon", 0L), (evento.RecordId, evento.Mensagem, evento.IsEnviado));

            service.RemoveDatabase();

            Assert.False(File.Exists(path));
        }
        finally
        {
            SqliteConnection.ClearAllPools();
            File.Delete(path);
        }
    }
}
