/*
 * Makes four text columns of dispositivo_memoria (serial, numero, local and fabricante) nullable,
 * and describes the full entity model as it stands once that change is in place. Up drops the NOT
 * NULL rule on those columns. Down puts it back, passing a default value for rows that hold null.
 * BuildTargetModel issues no SQL of its own; it rebuilds every entity, relationship, index and
 * check constraint by name, and it must agree with the schema that Up leaves behind. The two
 * attributes on the class tie it to one DbContext type and give it its place in the migration
 * history.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Talsaria.Helpdesk.Agente.Data.Context;

#nullable disable

namespace Talsaria.Helpdesk.Agente.Data.Persistence.Migrations
{
    /// <summary>
    /// The context attribute binds this migration to one DbContext type, so it is only discovered
    /// for that context. The identifier in the Migration attribute is the key EF Core writes to its
    /// history table and sorts migrations by. Renaming it makes a database that already ran this
    /// step treat it as pending and run Up again.
    /// </summary>
    [DbContext(typeof(TalsariaDbContext))]
    [Migration("20240308173706_AjusteDispositivoMemoria")]
    public class AjusteDispositivoMemoria : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Up changes nothing but nullability: the store type stays TEXT and the CLR type stays
            // string, so existing values are left as they are. oldClrType and oldType record the
            // column's previous shape. Because oldNullable is omitted it is taken as false, which
            // marks the step as going from required to optional. The four calls are independent,
            // so their order does not change the result.
            migrationBuilder.AlterColumn<string>(
                name: "serial",
                table: "dispositivo_memoria",
                type: "TEXT",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "TEXT");

            // Like serial, numero stays TEXT and only loses its NOT NULL rule. The model uses
            // SQLite's TEXT and INTEGER type names. If the provider is SQLite, EF Core cannot
            // alter a column in place and applies such a change by rebuilding the table and
            // copying its rows, so the cost grows with the number of stored rows.
            migrationBuilder.AlterColumn<string>(
                name: "numero",
                table: "dispositivo_memoria",
                type: "TEXT",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "TEXT");

            // local gets the same treatment. After Up, inserting a DispositivoMemoria whose Local
            // is null succeeds instead of failing the NOT NULL rule.
            migrationBuilder.AlterColumn<string>(
                name: "local",
                table: "dispositivo_memoria",
                type: "TEXT",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "TEXT");

            // fabricante is the last of the four. Every other column of dispositivo_memoria, such
            // as capacidade, tipo_id and velocidade, keeps the nullability it had before this
            // migration.
            migrationBuilder.AlterColumn<string>(
                name: "fabricante",
                table: "dispositivo_memoria",
                type: "TEXT",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "TEXT");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down reverses Up by making the four columns NOT NULL again. Rows written while the
            // columns were nullable may hold null, so each call passes a defaultValue for the
            // column to fall back on when it is tightened. Without it, the change could fail on
            // such rows. oldNullable set to true states the shape Up left behind, so each
            // operation reads as nullable to required.
            migrationBuilder.AlterColumn<string>(
                name: "serial",
                table: "dispositivo_memoria",
                type: "TEXT",
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "TEXT",
                oldNullable: true);

            // numero is restored to NOT NULL with the same default. After Down, saving a
            // DispositivoMemoria whose Numero is null fails again, so model code that still leaves
            // it null will break on save.
            migrationBuilder.AlterColumn<string>(
                name: "numero",
                table: "dispositivo_memoria",
                type: "TEXT",
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "TEXT",
                oldNullable: true);

            // local follows the same pattern. Down restores the columns in the same order Up
            // relaxed them, although none of the four calls depends on another.
            migrationBuilder.AlterColumn<string>(
                name: "local",
                table: "dispositivo_memoria",
                type: "TEXT",
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "TEXT",
                oldNullable: true);

            // fabricante is the last column restored. Apart from the nullability flags, the
            // defaultValue is the only difference from the matching call in Up.
            migrationBuilder.AlterColumn<string>(
                name: "fabricante",
                table: "dispositivo_memoria",
                type: "TEXT",
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "TEXT",
                oldNullable: true);
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder.HasAnnotation("ProductVersion", "7.0.2");

            // Entities are named by full type-name strings and configured through the untyped
            // builder. This snapshot therefore keeps compiling even if an entity class is renamed
            // or removed, and it describes the model by name alone.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.AcessoRemoto", b =>
                {
                    // Each entity's Id is an INTEGER key marked ValueGeneratedOnAdd, so the
                    // database assigns it on insert. An unsaved object's Id of 0 is treated as
                    // unset and replaced after SaveChanges. Id has no HasColumnName, so its column
                    // keeps the property name Id, unlike the snake_case names of most other
                    // columns.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // bool properties are stored in INTEGER columns holding 0 or 1. Being value
                    // types, they are required even without an IsRequired call.
                    b.Property<bool>("AcessaAposExpiracaoTempo")
                        .HasColumnType("INTEGER")
                        .HasColumnName("acessa_apos_expiracao_tempo");

                    b.Property<string>("ClienteVnc")
                        .HasColumnType("TEXT")
                        .HasColumnName("cliente_vnc");

                    // DateTime is mapped to a TEXT column here. Because it is a value type, Data
                    // is NOT NULL even though IsRequired is not called.
                    b.Property<DateTime>("Data")
                        .HasColumnType("TEXT")
                        .HasColumnName("data");

                    b.Property<string>("Empresa")
                        .HasColumnType("TEXT")
                        .HasColumnName("empresa");

                    b.Property<string>("EnderecoRepeater")
                        .HasColumnType("TEXT")
                        .HasColumnName("endereco_repeater");

                    b.Property<string>("Foto")
                        .HasColumnType("TEXT")
                        .HasColumnName("foto");

                    // IdSessao is a plain required int, not a foreign key. No HasOne in this model
                    // ties it to another table.
                    b.Property<int>("IdSessao")
                        .HasColumnType("INTEGER")
                        .HasColumnName("id_sessao");

                    b.Property<string>("NomeComputador")
                        .HasColumnType("TEXT")
                        .HasColumnName("nome_computador");

                    b.Property<string>("NomeUsuario")
                        .HasColumnType("TEXT")
                        .HasColumnName("nome_usuario");

                    b.Property<string>("ParametrosIniFile")
                        .HasColumnType("TEXT")
                        .HasColumnName("parametros_inifile");

                    b.Property<string>("PortaRepeater")
                        .HasColumnType("TEXT")
                        .HasColumnName("porta_repeater");

                    // Status and Tipo are int columns whose allowed values are fixed by the check
                    // constraints in the ToTable call below, not by this property declaration.
                    b.Property<int>("Status")
                        .HasColumnType("INTEGER")
                        .HasColumnName("status");

                    // Tempo is a string column, not a TimeSpan or a number, so the database stores
                    // whatever text it is given and cannot compare it as a duration.
                    b.Property<string>("Tempo")
                        .HasColumnType("TEXT")
                        .HasColumnName("tempo");

                    b.Property<int>("Tipo")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tipo");

                    b.Property<string>("Token")
                        .HasColumnType("TEXT")
                        .HasColumnName("token");

                    // UrlTelaSolicitacao has no HasColumnName, so, like Id, its column keeps the
                    // property name unchanged rather than a snake_case form. Hand-written SQL
                    // against acesso_remoto must use that spelling.
                    b.Property<string>("UrlTelaSolicitacao")
                        .HasColumnType("TEXT");

                    // Usuario is the only string of AcessoRemoto marked IsRequired, so its column
                    // is NOT NULL. The other string columns of this table accept null.
                    b.Property<string>("Usuario")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("usuario");

                    b.HasKey("Id");

                    // ToTable with a null schema keeps the default schema and hands a table
                    // builder to the lambda, where check constraints are declared. Each constraint
                    // named CK_<table>_<column>_Enum limits an integer column to a fixed list at
                    // the database level. Here a status of 0 or 7 is refused on insert or update,
                    // whatever the code allows.
                    b.ToTable("acesso_remoto", null, t =>
                        {
                            t.HasCheckConstraint("CK_acesso_remoto_status_Enum", "\"status\" IN (1, 2, 3, 4, 5, 6)");

                            // tipo accepts only 0 and 1, while status accepts 1 through 6, so the
                            // two columns do not share 0 as a legal value. An AcessoRemoto saved
                            // with status left at 0 fails.
                            t.HasCheckConstraint("CK_acesso_remoto_tipo_Enum", "\"tipo\" IN (0, 1)");
                        });
                });

            // AlertaSituacao keeps AlertaTipoId as a plain integer with no HasOne, so no foreign
            // key is declared for it. Only the check constraint below bounds its value, and
            // situacao is limited to 1 or 2.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.AlertaSituacao", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<int>("AlertaTipoId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("alerta_tipo_id");

                    b.Property<DateTime>("Data")
                        .HasColumnType("TEXT")
                        .HasColumnName("data");

                    b.Property<int>("Situacao")
                        .HasColumnType("INTEGER")
                        .HasColumnName("situacao");

                    b.Property<string>("Tag")
                        .HasColumnType("TEXT")
                        .HasColumnName("tag");

                    b.HasKey("Id");

                    b.ToTable("alerta_situacao", null, t =>
                        {
                            // The allowed alerta_tipo_id values have gaps. 1 to 7, 10 to 12 and 16
                            // pass, while 8, 9 or 13, for example, are rejected. A row with a
                            // value outside this list is refused until the constraint is widened.
                            t.HasCheckConstraint("CK_alerta_situacao_alerta_tipo_id_Enum", "\"alerta_tipo_id\" IN (1, 2, 3, 4, 5, 6, 7, 10, 11, 12, 16)");

                            t.HasCheckConstraint("CK_alerta_situacao_situacao_Enum", "\"situacao\" IN (1, 2)");
                        });
                });

            // The Armazenamento entity maps to a table named unidade_armazenamento, set in its
            // ToTable call below, so the table name does not follow the entity name.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.Armazenamento", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Descricao")
                        .HasColumnType("TEXT")
                        .HasColumnName("descricao");

                    b.Property<string>("Fabricante")
                        .HasColumnType("TEXT")
                        .HasColumnName("fabricante");

                    b.Property<bool>("IsOk")
                        .HasColumnType("INTEGER")
                        .HasColumnName("is_ok");

                    b.Property<string>("Modelo")
                        .HasColumnType("TEXT")
                        .HasColumnName("modelo");

                    b.Property<string>("Nome")
                        .HasColumnType("TEXT")
                        .HasColumnName("nome");

                    b.Property<string>("NomeExibicao")
                        .HasColumnType("TEXT")
                        .HasColumnName("nome_exibicao");

                    b.Property<string>("NomeSistema")
                        .HasColumnType("TEXT")
                        .HasColumnName("nome_sistema");

                    b.Property<string>("NumeroSerial")
                        .HasColumnType("TEXT")
                        .HasColumnName("numero_serial");

                    b.Property<int>("Particoes")
                        .HasColumnType("INTEGER")
                        .HasColumnName("particoes");

                    b.Property<string>("Rotulo")
                        .HasColumnType("TEXT")
                        .HasColumnName("rotulo");

                    b.Property<string>("Sid")
                        .HasColumnType("TEXT")
                        .HasColumnName("sid");

                    b.Property<int>("SistemaDiscoId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("sistema_disco_id");

                    b.Property<string>("Status")
                        .HasColumnType("TEXT")
                        .HasColumnName("status");

                    b.Property<string>("Tamanho")
                        .HasColumnType("TEXT")
                        .HasColumnName("tamanho");

                    b.Property<int>("TipoDisco")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tipo_disco");

                    b.Property<string>("TipoInterface")
                        .HasColumnType("TEXT")
                        .HasColumnName("tipo_interface");

                    b.Property<string>("TipoMedia")
                        .HasColumnType("TEXT")
                        .HasColumnName("tipo_media");

                    // The four geometry counters are ulong values stored in INTEGER columns. As
                    // value types they are required, and a new object holds 0 in each until it is
                    // set.
                    b.Property<ulong>("TotalCilindros")
                        .HasColumnType("INTEGER")
                        .HasColumnName("total_cilindros");

                    b.Property<ulong>("TotalSetores")
                        .HasColumnType("INTEGER")
                        .HasColumnName("total_setores");

                    b.Property<ulong>("TotalTrilhas")
                        .HasColumnType("INTEGER")
                        .HasColumnName("total_trilhas");

                    b.Property<ulong>("TrilhasPorCilindros")
                        .HasColumnType("INTEGER")
                        .HasColumnName("trilhas_por_cilindros");

                    b.Property<string>("VersaoFirmware")
                        .HasColumnType("TEXT")
                        .HasColumnName("versao_firmware");

                    b.HasKey("Id");

                    b.ToTable("unidade_armazenamento", null, t =>
                        {
                            t.HasCheckConstraint("CK_unidade_armazenamento_sistema_disco_id_Enum", "\"sistema_disco_id\" IN (1, 2, 3, 4, 5)");

                            // tipo_disco allows 0 and 3 through 6 but not 1 or 2, while
                            // sistema_disco_id allows 1 through 5. A new Armazenamento that leaves
                            // SistemaDiscoId at 0 is therefore refused on save.
                            t.HasCheckConstraint("CK_unidade_armazenamento_tipo_disco_Enum", "\"tipo_disco\" IN (0, 3, 4, 5, 6)");
                        });
                });

            // ConexaoRede has no check constraints. Its Status and Tipo are strings rather than
            // integer codes, so the database accepts any text in them.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.ConexaoRede", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("DHCP")
                        .HasColumnType("TEXT")
                        .HasColumnName("dhcp");

                    b.Property<bool>("DHCPHabilitado")
                        .HasColumnType("INTEGER")
                        .HasColumnName("dhcp_habilitado");

                    b.Property<string>("Descricao")
                        .HasColumnType("TEXT")
                        .HasColumnName("descricao");

                    b.Property<string>("Dns1")
                        .HasColumnType("TEXT")
                        .HasColumnName("dns1");

                    b.Property<string>("Dns2")
                        .HasColumnType("TEXT")
                        .HasColumnName("dns2");

                    b.Property<string>("EnderecoFisico")
                        .HasColumnType("TEXT")
                        .HasColumnName("endereco_fisico");

                    b.Property<string>("EnderecoIpv4")
                        .HasColumnType("TEXT")
                        .HasColumnName("endereco_ipv4");

                    b.Property<string>("EnderecoIpv6")
                        .HasColumnType("TEXT")
                        .HasColumnName("endereco_ipv6");

                    b.Property<string>("Gateway")
                        .HasColumnType("TEXT")
                        .HasColumnName("gateway");

                    b.Property<string>("GatewayPadrao")
                        .HasColumnType("TEXT")
                        .HasColumnName("gateway_padrao");

                    b.Property<string>("IpExterno")
                        .HasColumnType("TEXT")
                        .HasColumnName("ip_externo");

                    b.Property<string>("MascaraIpv4")
                        .HasColumnType("TEXT")
                        .HasColumnName("mascara_ipv4");

                    // Nome, Sid, Status and Tipo are IsRequired and therefore NOT NULL. The
                    // remaining strings of ConexaoRede, such as Dns1 or Gateway, accept null.
                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("nome");

                    b.Property<string>("Sid")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("sid");

                    b.Property<string>("Status")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("status");

                    b.Property<string>("Tipo")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("tipo");

                    // Velocidade is a long rather than an int, so values above int.MaxValue, such
                    // as 10000000000, fit in the column.
                    b.Property<long>("Velocidade")
                        .HasColumnType("INTEGER")
                        .HasColumnName("velocidade");

                    b.HasKey("Id");

                    // With no check constraints to declare, ToTable is given a null schema cast to
                    // string. The cast selects the overload without a table builder and keeps the
                    // default schema.
                    b.ToTable("conexao_rede", (string)null);
                });

            // Configuracao mixes two nullable ids, ClienteId and EmpresaId, with a required
            // DispositivoId. None of the three is configured with HasOne, so none becomes a
            // foreign key.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.Configuracao", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Browser")
                        .HasColumnType("TEXT")
                        .HasColumnName("browser");

                    // ClienteId maps to id_cliente, with the words in the opposite order to the
                    // property, and EmpresaId and DispositivoId follow the same pattern. Raw SQL
                    // must use these column names, not a snake_case form of the property.
                    b.Property<int?>("ClienteId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("id_cliente");

                    b.Property<bool>("Desinstalado")
                        .HasColumnType("INTEGER")
                        .HasColumnName("desinstalado");

                    b.Property<int>("DispositivoId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("id_dispositivo");

                    b.Property<string>("Email")
                        .HasColumnType("TEXT")
                        .HasColumnName("email");

                    b.Property<int?>("EmpresaId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("id_empresa");

                    // Both EstadoBloqueio columns are limited to 1, 2 or 3 by the constraints
                    // below. A new Configuracao that leaves either at the int default of 0 is
                    // refused on save.
                    b.Property<int>("EstadoBloqueioDriveAntesInstalacao")
                        .HasColumnType("INTEGER")
                        .HasColumnName("estado_bloqueio_drive_antes_instalacao");

                    b.Property<int>("EstadoBloqueioUsbAntesInstalacao")
                        .HasColumnType("INTEGER")
                        .HasColumnName("estado_bloqueio_usb_antes_instalacao");

                    b.Property<bool>("GetScreenInstalado")
                        .HasColumnType("INTEGER")
                        .HasColumnName("getscreen_instalado");

                    b.Property<string>("Identificador")
                        .HasColumnType("TEXT")
                        .HasColumnName("identificador");

                    b.Property<int>("Idioma")
                        .HasColumnType("INTEGER")
                        .HasColumnName("idioma");

                    b.Property<string>("NomeCliente")
                        .HasColumnType("TEXT")
                        .HasColumnName("nome_cliente");

                    b.Property<string>("NomeContato")
                        .HasColumnType("TEXT")
                        .HasColumnName("nome_contato");

                    b.Property<string>("ProxyEndereco")
                        .HasColumnType("TEXT")
                        .HasColumnName("proxy_endereco");

                    b.Property<string>("ProxyPorta")
                        .HasColumnType("TEXT")
                        .HasColumnName("proxy_porta");

                    b.Property<string>("ProxySenha")
                        .HasColumnType("TEXT")
                        .HasColumnName("proxy_senha");

                    b.Property<string>("ProxyUsuario")
                        .HasColumnType("TEXT")
                        .HasColumnName("proxy_usuario");

                    b.Property<string>("Telefone")
                        .HasColumnType("TEXT")
                        .HasColumnName("telefone");

                    b.Property<string>("Token")
                        .HasColumnType("TEXT")
                        .HasColumnName("token");

                    // The property UltimaVerificaoEventos maps to the column
                    // ultima_verificacao_eventos. LINQ queries use the property name and SQL uses
                    // the column name, so the two spellings cannot be swapped.
                    b.Property<DateTime?>("UltimaVerificaoEventos")
                        .HasColumnType("TEXT")
                        .HasColumnName("ultima_verificacao_eventos");

                    b.Property<string>("UrlLogo")
                        .HasColumnType("TEXT")
                        .HasColumnName("url_logo");

                    b.Property<bool>("VNCInstalado")
                        .HasColumnType("INTEGER")
                        .HasColumnName("vnc_instalado");

                    b.HasKey("Id");

                    b.ToTable("configuracao", null, t =>
                        {
                            t.HasCheckConstraint("CK_configuracao_estado_bloqueio_drive_antes_instalacao_Enum", "\"estado_bloqueio_drive_antes_instalacao\" IN (1, 2, 3)");

                            t.HasCheckConstraint("CK_configuracao_estado_bloqueio_usb_antes_instalacao_Enum", "\"estado_bloqueio_usb_antes_instalacao\" IN (1, 2, 3)");
                        });
                });

            // ConfiguracaoMonitoramento.ParametroMonitoramento is a nullable integer column, not a
            // navigation to the ParametroMonitoramento entity. No relationship is declared for it,
            // so the database does not check that the value names an existing row.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.ConfiguracaoMonitoramento", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<int?>("ParametroMonitoramento")
                        .HasColumnType("INTEGER")
                        .HasColumnName("parametro_monitoramento");

                    // The Tipo property is stored in tipo_monitoramento_id and limited to 1
                    // through 4 by the constraint below. ValorInicial and ValorPico are int? and
                    // may be null.
                    b.Property<int>("Tipo")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tipo_monitoramento_id");

                    b.Property<int?>("ValorInicial")
                        .HasColumnType("INTEGER")
                        .HasColumnName("valor_inicial");

                    b.Property<int?>("ValorPico")
                        .HasColumnType("INTEGER")
                        .HasColumnName("valor_pico");

                    b.HasKey("Id");

                    b.ToTable("configuracao_monitoramento", null, t =>
                        {
                            t.HasCheckConstraint("CK_configuracao_monitoramento_tipo_monitoramento_id_Enum", "\"tipo_monitoramento_id\" IN (1, 2, 3, 4)");
                        });
                });

            // DiaSemanaTarefaAgendada holds one weekday value per row for a TarefaAgendada. The
            // link goes through TarefaAgendadaId, whose relationship is declared near the end of
            // this method.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.DiaSemanaTarefaAgendada", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<int>("DiaDaSemana")
                        .HasColumnType("INTEGER")
                        .HasColumnName("dia_da_semana");

                    b.Property<int>("TarefaAgendadaId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tarefa_agendada_id");

                    b.HasKey("Id");

                    // The unique index on (TarefaAgendadaId, DiaDaSemana) stops one task from
                    // storing the same weekday twice. If task 7 already holds day 3, a second row
                    // (7, 3) fails on save, while (7, 4) or (8, 3) succeed. Because the index
                    // begins with the foreign key, EF Core adds no separate index for
                    // TarefaAgendadaId.
                    b.HasIndex("TarefaAgendadaId", "DiaDaSemana")
                        .IsUnique();

                    b.ToTable("dia_semana_tarefa_agendada", null, t =>
                        {
                            // dia_da_semana accepts the seven values 0 through 6, so 7 or -1 is
                            // rejected by the database.
                            t.HasCheckConstraint("CK_dia_semana_tarefa_agendada_dia_da_semana_Enum", "\"dia_da_semana\" IN (0, 1, 2, 3, 4, 5, 6)");
                        });
                });

            // DiaTarefaAgendada is laid out like the weekday table, but Dia has no check
            // constraint, so the database accepts any integer. Only the unique index on
            // (TarefaAgendadaId, Dia) restricts it, to one row per value per task.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.DiaTarefaAgendada", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<int>("Dia")
                        .HasColumnType("INTEGER")
                        .HasColumnName("dia");

                    b.Property<int>("TarefaAgendadaId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tarefa_agendada_id");

                    b.HasKey("Id");

                    b.HasIndex("TarefaAgendadaId", "Dia")
                        .IsUnique();

                    b.ToTable("dia_tarefa_agendada", (string)null);
                });

            // Dispositivo stores MemoriaRam, PlacaMae and Processador as nullable text. No
            // relationship is declared between Dispositivo and DispositivoMemoria, so
            // dispositivo_memoria rows carry no key that points at a device.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.Dispositivo", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("MemoriaRam")
                        .HasColumnType("TEXT")
                        .HasColumnName("memoria_ram");

                    b.Property<string>("Nome")
                        .HasColumnType("TEXT")
                        .HasColumnName("nome");

                    b.Property<string>("NumeroSerialPlacaMae")
                        .HasColumnType("TEXT")
                        .HasColumnName("numero_serial_placa_mae");

                    b.Property<int>("Papel")
                        .HasColumnType("INTEGER")
                        .HasColumnName("papel");

                    b.Property<string>("PlacaMae")
                        .HasColumnType("TEXT")
                        .HasColumnName("placa_mae");

                    b.Property<string>("Processador")
                        .HasColumnType("TEXT")
                        .HasColumnName("processador");

                    // Tipo is an int? with no constraint, so null and any integer are accepted.
                    // Papel, by contrast, is a required int restricted to 0 or 1.
                    b.Property<int?>("Tipo")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tipo");

                    b.HasKey("Id");

                    b.ToTable("dispositivo", null, t =>
                        {
                            t.HasCheckConstraint("CK_dispositivo_papel_Enum", "\"papel\" IN (0, 1)");
                        });
                });

            // This is the entity Up changes. Fabricante, Local, Numero and Serial carry no
            // IsRequired, which matches the nullable columns Up leaves behind. Adding IsRequired
            // to any of them would describe a NOT NULL column that Up does not produce.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.DispositivoMemoria", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // Capacidade is a ulong, TipoId a ushort and Velocidade a uint. All three are
                    // unsigned value types stored in INTEGER columns, and all three are required.
                    b.Property<ulong>("Capacidade")
                        .HasColumnType("INTEGER")
                        .HasColumnName("capacidade");

                    b.Property<string>("Fabricante")
                        .HasColumnType("TEXT")
                        .HasColumnName("fabricante");

                    b.Property<string>("Local")
                        .HasColumnType("TEXT")
                        .HasColumnName("local");

                    b.Property<string>("Numero")
                        .HasColumnType("TEXT")
                        .HasColumnName("numero");

                    b.Property<string>("Serial")
                        .HasColumnType("TEXT")
                        .HasColumnName("serial");

                    b.Property<ushort>("TipoId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tipo_id");

                    b.Property<uint>("Velocidade")
                        .HasColumnType("INTEGER")
                        .HasColumnName("velocidade");

                    b.HasKey("Id");

                    b.ToTable("dispositivo_memoria", null, t =>
                        {
                            // tipo_id accepts every value from 0 through 35 except 23, so a row
                            // with tipo_id 23 or 36 is refused by the database.
                            t.HasCheckConstraint("CK_dispositivo_memoria_tipo_id_Enum", "\"tipo_id\" IN (0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35)");
                        });
                });

            // EventLog stores Data as a required string, unlike the DateTime Data of other
            // entities, so the database holds and compares it as plain text.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.EventLog", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Data")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("data");

                    b.Property<int>("EventId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("event_id");

                    b.Property<bool>("IsEnviado")
                        .HasColumnType("INTEGER")
                        .HasColumnName("is_enviado");

                    b.Property<string>("Mensagem")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("mensagem");

                    b.Property<int>("RecordId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("record_id");

                    b.Property<string>("Source")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("source");

                    b.HasKey("Id");

                    b.ToTable("event_log", (string)null);
                });

            // Nome is the only required string of ExecucaoProcesso. Caminho, Descricao and Versao
            // accept null, while DataInicio is a DateTime value type and is therefore required.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.ExecucaoProcesso", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Caminho")
                        .HasColumnType("TEXT")
                        .HasColumnName("caminho");

                    b.Property<DateTime>("DataInicio")
                        .HasColumnType("TEXT")
                        .HasColumnName("data_inicio");

                    b.Property<string>("Descricao")
                        .HasColumnType("TEXT")
                        .HasColumnName("descricao");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("nome");

                    b.Property<string>("Versao")
                        .HasColumnType("TEXT")
                        .HasColumnName("versao");

                    b.HasKey("Id");

                    b.ToTable("execucao_processo", (string)null);
                });

            // InformacoesDispositivo marks nine strings as IsRequired:
            // ArquiteturaSistemaOperacional, Hostname, MacAddress, both MobileStorageInterno
            // columns, Processador, RamTotal, SistemaOperacional and VersaoClient. Saving a row
            // with any of them null fails.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.InformacoesDispositivo", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("ArquiteturaSistemaOperacional")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("arquitetura_sistema_operacional");

                    b.Property<string>("Dominio")
                        .HasColumnType("TEXT")
                        .HasColumnName("dominio");

                    // FirewallAtivo, SistemaOperacionalAtualizado and UpdateAtivo are bool?
                    // columns. Besides 0 and 1 they can hold null, which the database keeps
                    // distinct from false.
                    b.Property<bool?>("FirewallAtivo")
                        .HasColumnType("INTEGER")
                        .HasColumnName("firewall_ativo");

                    b.Property<string>("Hostname")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("hostname");

                    b.Property<string>("IpExterno")
                        .HasColumnType("TEXT")
                        .HasColumnName("ip_externo");

                    b.Property<string>("IpInterno")
                        .HasColumnType("TEXT")
                        .HasColumnName("ip_interno");

                    b.Property<string>("MacAddress")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("mac_address");

                    b.Property<string>("MobileStorageInternoDisponivel")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("mobile_storage_interno_disponivel");

                    b.Property<string>("MobileStorageInternoTotal")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("mobile_storage_interno_total");

                    b.Property<string>("ModeloNotebook")
                        .HasColumnType("TEXT")
                        .HasColumnName("modelo_notebook");

                    b.Property<string>("NumeroSerial")
                        .HasColumnType("TEXT")
                        .HasColumnName("numero_serial");

                    b.Property<string>("PlacaMae")
                        .HasColumnType("TEXT")
                        .HasColumnName("placa_mae");

                    b.Property<string>("PlacaMaeModelo")
                        .HasColumnType("TEXT")
                        .HasColumnName("placa_mae_modelo");

                    b.Property<string>("PlacaMaeProduct")
                        .HasColumnType("TEXT")
                        .HasColumnName("placa_mae_product");

                    b.Property<string>("PlacaMaeSerial")
                        .HasColumnType("TEXT")
                        .HasColumnName("placa_mae_serial");

                    b.Property<string>("Processador")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("processador");

                    b.Property<string>("RamTotal")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("ram_total");

                    b.Property<string>("SistemaOperacional")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("sistema_operacional");

                    b.Property<bool?>("SistemaOperacionalAtualizado")
                        .HasColumnType("INTEGER")
                        .HasColumnName("sistema_operacional_atualizado");

                    b.Property<string>("SistemaOperacionalDisco")
                        .HasColumnType("TEXT")
                        .HasColumnName("sistema_operacional_disco");

                    b.Property<string>("SistemaOperacionalLicenca")
                        .HasColumnType("TEXT")
                        .HasColumnName("sistema_operacional_licenca");

                    b.Property<string>("SistemaOperacionalServicePack")
                        .HasColumnType("TEXT")
                        .HasColumnName("sistema_operacional_servicepack");

                    b.Property<string>("SistemaOperacionalVersaoBuild")
                        .HasColumnType("TEXT")
                        .HasColumnName("sistema_operacional_versao_build");

                    b.Property<string>("TeamViewerId")
                        .HasColumnType("TEXT")
                        .HasColumnName("teamviewer_id");

                    // TemperaturaCpu, mapped from double?, is the only REAL column in this model.
                    // UsoCpu and UsoRam just below are int? and may be null.
                    b.Property<double?>("TemperaturaCpu")
                        .HasColumnType("REAL")
                        .HasColumnName("temperatura_cpu");

                    b.Property<int>("TotalProcessadores")
                        .HasColumnType("INTEGER")
                        .HasColumnName("total_processadores");

                    b.Property<bool?>("UpdateAtivo")
                        .HasColumnType("INTEGER")
                        .HasColumnName("update_ativo");

                    b.Property<int?>("UsoCpu")
                        .HasColumnType("INTEGER")
                        .HasColumnName("uso_cpu");

                    b.Property<int?>("UsoRam")
                        .HasColumnType("INTEGER")
                        .HasColumnName("uso_ram");

                    b.Property<string>("UsuarioLogado")
                        .HasColumnType("TEXT")
                        .HasColumnName("usuario_logado");

                    b.Property<string>("VersaoClient")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("versao_client");

                    b.Property<bool>("WingetInstalado")
                        .HasColumnType("INTEGER")
                        .HasColumnName("winget_instalado");

                    b.HasKey("Id");

                    b.ToTable("informacoes_dispositivo", (string)null);
                });

            // Besides its key, Log has a single required Mensagem column, so a log row cannot be
            // saved without a message.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.Log", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Mensagem")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("mensagem");

                    b.HasKey("Id");

                    b.ToTable("log", (string)null);
                });

            // ParametroMonitoramento is the principal of the Passos relationship declared at the
            // end. Each PassoMonitoramento row points back to one of these rows through
            // ParametroMonitoramentoId.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.ParametroMonitoramento", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<int?>("CategoriaPrimariaId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("categoria_primaria_id");

                    b.Property<int?>("CategoriaSecundariaId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("categoria_secundaria_id");

                    b.Property<string>("EmailEnvio")
                        .HasColumnType("TEXT")
                        .HasColumnName("email_envio");

                    b.Property<int?>("ExtensaoScript")
                        .HasColumnType("INTEGER")
                        .HasColumnName("extensao_script");

                    b.Property<bool>("Finalizado")
                        .HasColumnType("INTEGER")
                        .HasColumnName("finalizado");

                    b.Property<int>("GatilhoAcaoPadraoId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("gatilho_acao_padrao_id");

                    b.Property<string>("NomeServico")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("nome_servico");

                    b.Property<string>("Script")
                        .HasColumnType("TEXT")
                        .HasColumnName("script");

                    b.Property<int?>("TecnicoId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tecnico_id");

                    b.Property<int>("TipoAcaoId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tipo_acao_id");

                    b.Property<int>("TipoCondicaoId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tipo_condicao_id");

                    b.HasKey("Id");

                    b.ToTable("parametro_monitoramento", null, t =>
                        {
                            // extensao_script allows 1 to 3. Because the property is int?, null
                            // also passes, since a CHECK whose IN test yields unknown for null
                            // does not reject the row.
                            t.HasCheckConstraint("CK_parametro_monitoramento_extensao_script_Enum", "\"extensao_script\" IN (1, 2, 3)");

                            t.HasCheckConstraint("CK_parametro_monitoramento_gatilho_acao_padrao_id_Enum", "\"gatilho_acao_padrao_id\" IN (1, 2, 3, 4, 5)");

                            t.HasCheckConstraint("CK_parametro_monitoramento_tipo_acao_id_Enum", "\"tipo_acao_id\" IN (1, 2)");

                            // tipo_condicao_id allows only 1. A new row must set it explicitly,
                            // because the int default of 0 is refused.
                            t.HasCheckConstraint("CK_parametro_monitoramento_tipo_condicao_id_Enum", "\"tipo_condicao_id\" IN (1)");
                        });
                });

            // PassoMonitoramento repeats most of the ParametroMonitoramento columns. Here,
            // however, Script is IsRequired while it is nullable on the parameter, and the trigger
            // column is named gatilho_acao_id rather than gatilho_acao_padrao_id.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.PassoMonitoramento", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<int?>("CategoriaPrimariaId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("categoria_primaria_id");

                    b.Property<int?>("CategoriaSecundariaId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("categoria_secundaria_id");

                    b.Property<string>("EmailEnvio")
                        .HasColumnType("TEXT")
                        .HasColumnName("email_envio");

                    b.Property<int?>("ExtensaoScript")
                        .HasColumnType("INTEGER")
                        .HasColumnName("extensao_script");

                    b.Property<bool>("Finalizado")
                        .HasColumnType("INTEGER")
                        .HasColumnName("finalizado");

                    b.Property<int>("GatilhoAcaoId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("gatilho_acao_id");

                    b.Property<DateTime>("InicioVerificacao")
                        .HasColumnType("TEXT")
                        .HasColumnName("inicio_verificacao");

                    b.Property<int>("ParametroMonitoramentoId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("parametro_monitoramento_id");

                    b.Property<int>("QuantidadeExecucao")
                        .HasColumnType("INTEGER")
                        .HasColumnName("quantidade_execucao");

                    b.Property<int>("QuantidadePeriodo")
                        .HasColumnType("INTEGER")
                        .HasColumnName("quantidade_periodo");

                    b.Property<string>("Script")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("script");

                    b.Property<int?>("TecnicoId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tecnico_id");

                    b.Property<int>("TipoAcaoId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tipo_acao_id");

                    b.Property<int>("TipoPeriodoId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tipo_periodo_id");

                    b.Property<int>("TotalVerificacao")
                        .HasColumnType("INTEGER")
                        .HasColumnName("total_verificacao");

                    b.HasKey("Id");

                    // A plain, non-unique index on ParametroMonitoramentoId backs the foreign key,
                    // so many passo rows may share one parent.
                    b.HasIndex("ParametroMonitoramentoId");

                    b.ToTable("passo_monitoramento", null, t =>
                        {
                            t.HasCheckConstraint("CK_passo_monitoramento_extensao_script_Enum", "\"extensao_script\" IN (1, 2, 3)");

                            t.HasCheckConstraint("CK_passo_monitoramento_gatilho_acao_id_Enum", "\"gatilho_acao_id\" IN (1, 2, 3, 4, 5)");

                            t.HasCheckConstraint("CK_passo_monitoramento_tipo_acao_id_Enum", "\"tipo_acao_id\" IN (1, 2)");

                            // tipo_periodo_id accepts 1 to 4. extensao_script, gatilho_acao_id and
                            // tipo_acao_id use the same value sets as the matching columns of
                            // parametro_monitoramento.
                            t.HasCheckConstraint("CK_passo_monitoramento_tipo_periodo_id_Enum", "\"tipo_periodo_id\" IN (1, 2, 3, 4)");
                        });
                });

            // PerifericoDispositivo requires Nome and limits TipoId to 1 through 6. It has no key
            // linking it to a Dispositivo in this model.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.PerifericoDispositivo", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Fabricante")
                        .HasColumnType("TEXT")
                        .HasColumnName("fabricante");

                    b.Property<string>("Modelo")
                        .HasColumnType("TEXT")
                        .HasColumnName("modelo");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("nome");

                    b.Property<int>("TipoId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tipo_id");

                    b.HasKey("Id");

                    b.ToTable("periferico_dispositivo", null, t =>
                        {
                            t.HasCheckConstraint("CK_periferico_dispositivo_tipo_id_Enum", "\"tipo_id\" IN (1, 2, 3, 4, 5, 6)");
                        });
                });

            // Personalizacao has no required strings. TempoPing is an int, and ExecutaPing,
            // UtilizaWebSocket and VisualizaQrCode are bools, all required value types that start
            // at 0 or false in a new object.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.Personalizacao", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<bool>("ExecutaPing")
                        .HasColumnType("INTEGER")
                        .HasColumnName("executa_ping");

                    b.Property<string>("HeaderCor")
                        .HasColumnType("TEXT")
                        .HasColumnName("header_cor");

                    b.Property<string>("LinkIconeOffline")
                        .HasColumnType("TEXT")
                        .HasColumnName("link_icone_offline");

                    b.Property<string>("LinkIconeOnline")
                        .HasColumnType("TEXT")
                        .HasColumnName("link_icone_online");

                    b.Property<int>("TempoPing")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tempo_ping");

                    b.Property<string>("UrlTempoReal")
                        .HasColumnType("TEXT")
                        .HasColumnName("url_temporeal");

                    b.Property<string>("UrlWebSocket")
                        .HasColumnType("TEXT")
                        .HasColumnName("url_websocket");

                    b.Property<bool>("UtilizaWebSocket")
                        .HasColumnType("INTEGER")
                        .HasColumnName("utiliza_websocket");

                    b.Property<bool>("VisualizaQrCode")
                        .HasColumnType("INTEGER")
                        .HasColumnName("visualiza_qrcode");

                    b.HasKey("Id");

                    b.ToTable("personalizacao", (string)null);
                });

            // PlacaDeVideo stores several unsigned counters (ushort, uint and ulong) in INTEGER
            // columns. Nome is the only one of its strings that is required.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.PlacaDeVideo", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<ushort>("ArquiteturaVideo")
                        .HasColumnType("INTEGER")
                        .HasColumnName("arquitetura_video");

                    b.Property<uint>("BitsPerPixel")
                        .HasColumnType("INTEGER")
                        .HasColumnName("bits_per_pixel");

                    b.Property<string>("DataDriver")
                        .HasColumnType("TEXT")
                        .HasColumnName("data_driver");

                    b.Property<string>("DriversInstalados")
                        .HasColumnType("TEXT")
                        .HasColumnName("drivers_instalados");

                    b.Property<string>("Fabricante")
                        .HasColumnType("TEXT")
                        .HasColumnName("fabricante");

                    b.Property<string>("IdDispositivo")
                        .HasColumnType("TEXT")
                        .HasColumnName("id_dispositivo");

                    b.Property<string>("IdInstanciaDispositivo")
                        .HasColumnType("TEXT")
                        .HasColumnName("id_instancia_dispositivo");

                    // MemoriaRAM maps to memoria_ram, the same column name Dispositivo gives its
                    // MemoriaRam. The two columns live in different tables, so the names do not
                    // clash.
                    b.Property<ulong>("MemoriaRAM")
                        .HasColumnType("INTEGER")
                        .HasColumnName("memoria_ram");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("nome");

                    b.Property<string>("ProcessadorVideo")
                        .HasColumnType("TEXT")
                        .HasColumnName("processador_video");

                    b.Property<string>("Resolucao")
                        .HasColumnType("TEXT")
                        .HasColumnName("resolucao");

                    b.Property<uint>("TaxaAtualizacaoAtual")
                        .HasColumnType("INTEGER")
                        .HasColumnName("taxa_atualizacao_atual");

                    b.Property<uint>("TaxaAtualizacaoMaxima")
                        .HasColumnType("INTEGER")
                        .HasColumnName("taxa_atualizacao_maxima");

                    b.Property<uint>("TaxaAtualizacaoMinima")
                        .HasColumnType("INTEGER")
                        .HasColumnName("taxa_atualizacao_minima");

                    b.Property<string>("TipoDAC")
                        .HasColumnType("TEXT")
                        .HasColumnName("tipo_dac");

                    b.Property<string>("VersaoDriver")
                        .HasColumnType("TEXT")
                        .HasColumnName("versao_driver");

                    b.HasKey("Id");

                    b.ToTable("placa_de_video", null, t =>
                        {
                            // arquitetura_video accepts 1 through 12 and 160, so 0 or 13, for
                            // example, is refused.
                            t.HasCheckConstraint("CK_placa_de_video_arquitetura_video_Enum", "\"arquitetura_video\" IN (1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 160)");
                        });
                });

            // Programa's Nome property maps to a column named programa rather than nome, so
            // hand-written SQL must select programa.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.Programa", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("ChaveLicenca")
                        .HasColumnType("TEXT")
                        .HasColumnName("chave_licenca");

                    b.Property<string>("ChaveParcial")
                        .HasColumnType("TEXT")
                        .HasColumnName("chave_parcial");

                    b.Property<string>("ChaveRegistro")
                        .HasColumnType("TEXT")
                        .HasColumnName("chave_registro");

                    b.Property<string>("ComandoDesinstalacao")
                        .HasColumnType("TEXT")
                        .HasColumnName("comando_desinstalacao");

                    b.Property<DateTime?>("DataInstalacao")
                        .HasColumnType("TEXT")
                        .HasColumnName("data_instalacao");

                    b.Property<string>("Empresa")
                        .HasColumnType("TEXT")
                        .HasColumnName("empresa");

                    b.Property<string>("IdWinget")
                        .HasColumnType("TEXT")
                        .HasColumnName("id_winget");

                    b.Property<string>("LocalInstalacao")
                        .HasColumnType("TEXT")
                        .HasColumnName("local_instalacao");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("programa");

                    b.Property<string>("Versao")
                        .HasColumnType("TEXT")
                        .HasColumnName("versao");

                    b.Property<string>("VersaoDisponivel")
                        .HasColumnType("TEXT")
                        .HasColumnName("versao_disponivel");

                    b.HasKey("Id");

                    b.ToTable("programa", (string)null);
                });

            // Sistema requires both Nome and Versao, and the constraint below limits tipo to 0 or
            // 1.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.Sistema", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Licenca")
                        .HasColumnType("TEXT")
                        .HasColumnName("licenca");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("nome");

                    b.Property<int>("Tipo")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tipo");

                    b.Property<string>("Versao")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("versao");

                    b.HasKey("Id");

                    b.ToTable("sistema", null, t =>
                        {
                            t.HasCheckConstraint("CK_sistema_tipo_Enum", "\"tipo\" IN (0, 1)");
                        });
                });

            // TarefaAgendada is the principal of both day tables. Its Id is referenced from
            // dia_semana_tarefa_agendada and dia_tarefa_agendada, and deleting a task removes
            // their rows by cascade.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.TarefaAgendada", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Ativo")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ativo");

                    b.Property<DateTime?>("Data")
                        .HasColumnType("TEXT")
                        .HasColumnName("data");

                    b.Property<string>("Diretiva")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("diretiva");

                    // Hora is a TimeSpan? and Data a DateTime?, both stored as TEXT. Either may be
                    // null, while Nome, Diretiva and Script are required.
                    b.Property<TimeSpan?>("Hora")
                        .HasColumnType("TEXT")
                        .HasColumnName("hora");

                    b.Property<int>("IdDiretiva")
                        .HasColumnType("INTEGER")
                        .HasColumnName("id_diretiva");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("nome");

                    b.Property<string>("Script")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("script");

                    b.Property<int>("Tipo")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tipo");

                    b.Property<int>("TipoScript")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tipo_script");

                    b.Property<DateTime?>("UltimaExecucao")
                        .HasColumnType("TEXT")
                        .HasColumnName("ultima_execucao");

                    b.HasKey("Id");

                    b.ToTable("tarefa_agendada", null, t =>
                        {
                            // tipo accepts 1 through 5 and tipo_script 1 through 3. As with the
                            // other required int columns here, leaving either at 0 makes the
                            // insert fail.
                            t.HasCheckConstraint("CK_tarefa_agendada_tipo_Enum", "\"tipo\" IN (1, 2, 3, 4, 5)");

                            t.HasCheckConstraint("CK_tarefa_agendada_tipo_script_Enum", "\"tipo_script\" IN (1, 2, 3)");
                        });
                });

            // WindowsService requires Apelido, Caminho and Nome, while Descricao and
            // DataInstalacao may be null. Both of its integer columns are bounded by the
            // constraints below.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.WindowsService", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Apelido")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("apelido");

                    b.Property<string>("Caminho")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("caminho");

                    b.Property<DateTime?>("DataInstalacao")
                        .HasColumnType("TEXT")
                        .HasColumnName("data_instalacao");

                    b.Property<string>("Descricao")
                        .HasColumnType("TEXT")
                        .HasColumnName("descricao");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("nome");

                    b.Property<int>("Status")
                        .HasColumnType("INTEGER")
                        .HasColumnName("status");

                    b.Property<int>("TipoInicializacao")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tipo_inicializacao");

                    b.HasKey("Id");

                    b.ToTable("windows_service", null, t =>
                        {
                            t.HasCheckConstraint("CK_windows_service_status_Enum", "\"status\" IN (1, 2, 3, 4, 5, 6)");

                            t.HasCheckConstraint("CK_windows_service_tipo_inicializacao_Enum", "\"tipo_inicializacao\" IN (1, 2, 3, 4)");
                        });
                });

            // Relationships are configured after the property blocks of every entity. Each one
            // names its principal by full type name and its navigations by string, just as the
            // entities are named above.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.DiaSemanaTarefaAgendada", b =>
                {
                    // Each DiaSemanaTarefaAgendada belongs to exactly one TarefaAgendada through
                    // the required key TarefaAgendadaId, and the task exposes these rows as
                    // DiasSemanaTarefaAgendada. Because of the cascade rule, deleting a task
                    // deletes its weekday rows in the database as well.
                    b.HasOne("Talsaria.Helpdesk.Agente.Domain.Entities.TarefaAgendada", "TarefaAgendada")
                        .WithMany("DiasSemanaTarefaAgendada")
                        .HasForeignKey("TarefaAgendadaId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("TarefaAgendada");
                });

            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.DiaTarefaAgendada", b =>
                {
                    // DiaTarefaAgendada is tied to its task in the same way, through a collection
                    // named DiasTarefaAgendada. Deleting task 7 therefore removes its rows from
                    // both day tables.
                    b.HasOne("Talsaria.Helpdesk.Agente.Domain.Entities.TarefaAgendada", "TarefaAgendada")
                        .WithMany("DiasTarefaAgendada")
                        .HasForeignKey("TarefaAgendadaId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("TarefaAgendada");
                });

            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.PassoMonitoramento", b =>
                {
                    // Each PassoMonitoramento needs a ParametroMonitoramento, because the key is
                    // required and cannot be null. Deleting the parameter deletes its Passos by
                    // cascade, and the index on ParametroMonitoramentoId declared earlier backs
                    // this key.
                    b.HasOne("Talsaria.Helpdesk.Agente.Domain.Entities.ParametroMonitoramento", "ParametroMonitoramento")
                        .WithMany("Passos")
                        .HasForeignKey("ParametroMonitoramentoId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ParametroMonitoramento");
                });

            // The trailing blocks only register the collection navigations on the principal side.
            // They complete the two-way links that the HasOne calls above began.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.ParametroMonitoramento", b =>
                {
                    b.Navigation("Passos");
                });

            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.TarefaAgendada", b =>
                {
                    // TarefaAgendada gets both collections here, one for each day table. Reading
                    // them still needs Include or another loading step, because the model alone
                    // does not load related rows.
                    b.Navigation("DiasSemanaTarefaAgendada");

                    b.Navigation("DiasTarefaAgendada");
                });
#pragma warning restore 612, 618
        }
    }
}
