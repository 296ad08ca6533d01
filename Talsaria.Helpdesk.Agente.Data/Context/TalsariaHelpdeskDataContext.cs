namespace Talsaria.Helpdesk.Agente.Data.Context;

using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Talsaria.Helpdesk.Agente.Data.Mappings.Legacy;
using Talsaria.Helpdesk.Agente.Data.Utils;
using Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

/// <summary>
/// The older agent's database, Talsaria.Helpdesk.Data.db, read once to carry its data over. The
/// file is the one given to SetDatabasePath (by default the one beside the program); the context
/// opens it itself, so SetDatabasePath must come before the first query.
/// </summary>
public class TalsariaHelpdeskDataContext : DbContext
{
    private const string DATABASE_NAME = "Talsaria.Helpdesk.Data.db";

    private readonly IDatabaseColumnChecker _databaseColumnChecker;
    private string _databasePath = Path.Combine(AppContext.BaseDirectory, DATABASE_NAME);

    public TalsariaHelpdeskDataContext(DbContextOptions<TalsariaHelpdeskDataContext> options,
        IDatabaseColumnChecker databaseColumnChecker) : base(options)
    {
        ArgumentNullException.ThrowIfNull(databaseColumnChecker, nameof(databaseColumnChecker));
        _databaseColumnChecker = databaseColumnChecker;
    }

    public DbSet<Configuracao> Configuracao { get; set; }
    public DbSet<ExecucaoProcesso> ExecucaoProcesso { get; set; }
    public DbSet<LogDado> LogDado { get; set; }
    public DbSet<AlertaSituacao> AlertaSituacao { get; set; }
    public DbSet<EventLog> EventLog { get; set; }

    public void SetDatabasePath(string path)
    {
        _databasePath = path;
    }

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        if (!optionsBuilder.IsConfigured)
            optionsBuilder.UseSqlite(new SqliteConnectionStringBuilder { DataSource = _databasePath }.ToString());
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.ApplyConfiguration(new AcessoRemotoMapping());
        // Older files were made without alerta_situacao.tag, so this mapping checks the file.
        modelBuilder.ApplyConfiguration(new AlertaSituacaoMapping(_databaseColumnChecker, _databasePath));
        modelBuilder.ApplyConfiguration(new InformacoesDispositivoMapping());
        modelBuilder.ApplyConfiguration(new InventarioMapping());
        modelBuilder.ApplyConfiguration(new LogDadoMapping());
        modelBuilder.ApplyConfiguration(new ParametroMonitoramentoMapping());
        modelBuilder.ApplyConfiguration(new PassoMonitoramentoMapping());

        modelBuilder.Entity<Configuracao>(entity =>
        {
            entity.ToTable("configuracao");

            entity.Property(e => e.Atualizando).HasColumnName("atualizando");
            entity.Property(e => e.Browser).HasColumnName("browser");
            entity.Property(e => e.Desinstalado).HasColumnName("desinstalado");
            entity.Property(e => e.Email).HasColumnName("email");
            entity.Property(e => e.EstadoBloqueioDriveAntesInstalacao).HasColumnName("estado_bloqueio_drive_antes_instalacao");
            entity.Property(e => e.EstadoBloqueioUsbAntesInstalacao).HasColumnName("estado_bloqueio_usb_antes_instalacao");
            entity.Property(e => e.GetscreenInstalado).HasColumnName("getscreen_instalado");
            entity.Property(e => e.Id).HasColumnName("id");
            entity.Property(e => e.IdCliente).HasColumnName("id_cliente");
            entity.Property(e => e.IdDispositivo).HasColumnName("id_dispositivo");
            entity.Property(e => e.IdEmpresa).HasColumnName("id_empresa");
            entity.Property(e => e.Identificador).HasColumnName("identificador");
            entity.Property(e => e.Idioma).HasColumnName("idioma");
            entity.Property(e => e.NomeCliente).HasColumnName("nome_cliente");
            entity.Property(e => e.NomeContato).HasColumnName("nome_contato");
            entity.Property(e => e.ProxyEndereco).HasColumnName("proxy_endereco");
            entity.Property(e => e.ProxyPorta).HasColumnName("proxy_porta");
            entity.Property(e => e.ProxySenha).HasColumnName("proxy_senha");
            entity.Property(e => e.ProxyUsuario).HasColumnName("proxy_usuario");
            entity.Property(e => e.Telefone).HasColumnName("telefone");
            entity.Property(e => e.Token).HasColumnName("token");
            entity.Property(e => e.UltimaVerificacaoEventos).HasColumnName("ultima_verificacao_eventos");
            entity.Property(e => e.UrlLogo).HasColumnName("url_logo");
            entity.Property(e => e.VncInstalado).HasColumnName("vnc_instalado");
        });

        modelBuilder.Entity<EventLog>(entity =>
        {
            entity.HasNoKey().ToTable("event_log");

            entity.Property(e => e.Data).HasColumnName("data");
            entity.Property(e => e.Id).HasColumnName("id");
            entity.Property(e => e.IsEnviado).HasColumnName("is_enviado");
            entity.Property(e => e.Mensagem).HasColumnName("mensagem");
            entity.Property(e => e.RecordId).HasColumnName("record_id");
            entity.Property(e => e.Source).HasColumnName("source");
        });

        // The older agent named these columns after the properties.
        modelBuilder.Entity<ExecucaoProcesso>(entity =>
        {
            entity.HasNoKey().ToTable("execucao_processos");
        });
    }
}
