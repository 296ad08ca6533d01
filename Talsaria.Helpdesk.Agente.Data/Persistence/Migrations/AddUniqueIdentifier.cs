/*
 * Adds a nullable text column, identificador_unico, to the informacoes_dispositivo table when the
 * migration is applied, and removes it again when it is rolled back. Up and Down make exactly
 * inverse single-column changes, and Entity Framework Core's migrations runner calls one or the
 * other for the DbContext named in the attribute. BuildTargetModel changes no table. It records
 * the whole model as it stands once Up has run: every entity with its columns, check constraints,
 * indexes and cascading relationships. The tooling compares that recorded model against later
 * model changes. All column types used are the SQLite storage classes TEXT, INTEGER and REAL.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Data.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TalsariaDbContext))]
    [Migration("20241119160714_AddUniqueIdentifier")]
    public class AddUniqueIdentifier : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Declared nullable so that rows already in informacoes_dispositivo receive NULL and
            // the migration needs no default value; a NOT NULL column added to a populated table
            // would have to supply one. The name, table and TEXT type here must match the
            // IdentificadorUnico entry in BuildTargetModel below, otherwise the recorded model
            // would disagree with the schema that Up actually produces.
            migrationBuilder.AddColumn<string>(
                name: "identificador_unico",
                table: "informacoes_dispositivo",
                type: "TEXT",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverses Up by removing the same column from the same table. Any values stored in
            // identificador_unico are lost on rollback, and running Up again does not bring them
            // back, because Up only adds an empty nullable column.
            migrationBuilder.DropColumn(
                name: "identificador_unico",
                table: "informacoes_dispositivo");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.2");

            // Each entity is named by its full type name as a string rather than by a type
            // reference, which keeps this recorded model independent of the current C# classes. A
            // property without HasColumnName, such as Id below, maps to a column spelled exactly
            // like the property, while most other properties are mapped to snake_case names.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.AcessoRemoto", b =>
                {
                    // ValueGeneratedOnAdd on this INTEGER key lets the database assign the value
                    // when a row is inserted. Entity Framework treats an int key left at its
                    // default of 0 as not yet set, so new entities should leave Id untouched and
                    // read the assigned value back after saving.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // Booleans are stored as 0 or 1 in an INTEGER column. No check constraint
                    // guards this column, so the schema itself would accept any other integer
                    // written through raw SQL; only the mapping reads it back as a bool.
                    b.Property<bool>("AcessaAposExpiracaoTempo")
                        .HasColumnType("INTEGER")
                        .HasColumnName("acessa_apos_expiracao_tempo");

                    b.Property<string>("ClienteVnc")
                        .HasColumnType("TEXT")
                        .HasColumnName("cliente_vnc");

                    // DateTime values live in a TEXT column, so any ordering or comparison done in
                    // SQL works on the stored text form rather than on a native date type.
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

                    // Status is an int column whose allowed values are fixed by the check
                    // constraint declared in ToTable below, not by the column type.
                    b.Property<int>("Status")
                        .HasColumnType("INTEGER")
                        .HasColumnName("status");

                    b.Property<string>("Tempo")
                        .HasColumnType("TEXT")
                        .HasColumnName("tempo");

                    b.Property<int>("Tipo")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tipo");

                    b.Property<string>("Token")
                        .HasColumnType("TEXT")
                        .HasColumnName("token");

                    // UrlTelaSolicitacao has no HasColumnName, so its column is named
                    // UrlTelaSolicitacao exactly, unlike the snake_case columns around it. Raw SQL
                    // against acesso_remoto must use that spelling.
                    b.Property<string>("UrlTelaSolicitacao")
                        .HasColumnType("TEXT");

                    // IsRequired makes usuario NOT NULL; it is the only string property of this
                    // entity that must be present. Value-typed properties such as Status, Tipo and
                    // IdSessao are non-nullable simply because their types are.
                    b.Property<string>("Usuario")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("usuario");

                    // Id is the primary key; no other property of this entity is unique or
                    // indexed.
                    b.HasKey("Id");

                    // The null second argument leaves the schema unset, and the callback attaches
                    // table-level check constraints that the database evaluates on every insert
                    // and update.
                    b.ToTable("acesso_remoto", null, t =>
                        {
                            // status accepts only 1 through 6. An int left at its default of 0, or
                            // a value of 7, fails the check and the write is rejected. Accepting a
                            // new value needs a later migration that replaces this constraint.
                            t.HasCheckConstraint("CK_acesso_remoto_status_Enum", "\"status\" IN (1, 2, 3, 4, 5, 6)");

                            // tipo is limited to 0 and 1, so unlike status here a zero value
                            // passes.
                            t.HasCheckConstraint("CK_acesso_remoto_tipo_Enum", "\"tipo\" IN (0, 1)");
                        });
                });

            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.AlertaSituacao", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // alerta_tipo_id is a plain int column with no relationship declared; the only
                    // rule on its values is the check constraint below.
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
                            // The allowed set has gaps: 8, 9, 13, 14 and 15 are rejected even
                            // though 16 is accepted. A value must appear in the list itself;
                            // falling between 1 and 16 is not enough.
                            t.HasCheckConstraint("CK_alerta_situacao_alerta_tipo_id_Enum", "\"alerta_tipo_id\" IN (1, 2, 3, 4, 5, 6, 7, 10, 11, 12, 16)");

                            // situacao allows only 1 or 2, so 0 fails the check.
                            t.HasCheckConstraint("CK_alerta_situacao_situacao_Enum", "\"situacao\" IN (1, 2)");
                        });
                });

            // Armazenamento is stored in a table named unidade_armazenamento, which differs from
            // the entity name; raw SQL must use the table name given in ToTable below.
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

                    // IsOk is a non-nullable bool, so every row holds 0 or 1 here.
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

                    // Particoes is a non-nullable int with no constraint, so any integer is
                    // accepted.
                    b.Property<int>("Particoes")
                        .HasColumnType("INTEGER")
                        .HasColumnName("particoes");

                    b.Property<string>("Rotulo")
                        .HasColumnType("TEXT")
                        .HasColumnName("rotulo");

                    b.Property<string>("Sid")
                        .HasColumnType("TEXT")
                        .HasColumnName("sid");

                    // sistema_disco_id is limited to 1 through 5 by a check constraint below, with
                    // no foreign key behind it.
                    b.Property<int>("SistemaDiscoId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("sistema_disco_id");

                    // Status is stored as TEXT on this entity, unlike the int status columns of
                    // acesso_remoto and windows_service, so none of their constraints apply here.
                    b.Property<string>("Status")
                        .HasColumnType("TEXT")
                        .HasColumnName("status");

                    // Tamanho is kept as text, so any size arithmetic has to parse the string
                    // first.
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

                    // The four counters below are unsigned 64-bit properties stored in INTEGER
                    // columns, the same storage class used for ints and bools.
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

                    // Both constraints in the callback apply to unidade_armazenamento, the table
                    // name shown here.
                    b.ToTable("unidade_armazenamento", null, t =>
                        {
                            // sistema_disco_id accepts 1 through 5, so 0 and 6 fail the check.
                            t.HasCheckConstraint("CK_unidade_armazenamento_sistema_disco_id_Enum", "\"sistema_disco_id\" IN (1, 2, 3, 4, 5)");

                            // tipo_disco allows 0 and 3 through 6. A value of 1 or 2 fails the
                            // check, while an int left at its default of 0 passes.
                            t.HasCheckConstraint("CK_unidade_armazenamento_tipo_disco_Enum", "\"tipo_disco\" IN (0, 3, 4, 5, 6)");
                        });
                });

            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.ConexaoRede", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // DHCP is a text column and DHCPHabilitado a separate bool column; nothing in
                    // the schema ties the two values together.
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

                    // Nome, Sid, Status and Tipo are the only NOT NULL text columns of
                    // conexao_rede, and an insert missing any of them fails. Here Status and Tipo
                    // are strings, not the constrained ints used on other tables.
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

                    // Velocidade is a 64-bit long stored in an INTEGER column, with no range
                    // check.
                    b.Property<long>("Velocidade")
                        .HasColumnType("INTEGER")
                        .HasColumnName("velocidade");

                    b.HasKey("Id");

                    // Casting null to string picks the ToTable overload whose second parameter is
                    // a schema name; a bare null would be ambiguous against the overload that
                    // takes a builder callback. No check constraints are declared for
                    // conexao_rede.
                    b.ToTable("conexao_rede", (string)null);
                });

            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.Configuracao", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Browser")
                        .HasColumnType("TEXT")
                        .HasColumnName("browser");

                    // ClienteId maps to id_cliente, with the words in the opposite order to the
                    // property. No relationship is declared for it, so the database does not check
                    // that the value refers to any row; the same holds for EmpresaId and
                    // DispositivoId.
                    b.Property<int?>("ClienteId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("id_cliente");

                    b.Property<bool>("Desinstalado")
                        .HasColumnType("INTEGER")
                        .HasColumnName("desinstalado");

                    // DispositivoId is a non-nullable int, so every configuracao row carries some
                    // value here, 0 if none was set.
                    b.Property<int>("DispositivoId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("id_dispositivo");

                    b.Property<string>("Email")
                        .HasColumnType("TEXT")
                        .HasColumnName("email");

                    b.Property<int?>("EmpresaId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("id_empresa");

                    // The four estado_bloqueio columns are non-nullable ints that share the
                    // allowed set 1, 2, 3 declared below; a value left at 0 fails the check.
                    b.Property<int>("EstadoBloqueioDrive")
                        .HasColumnType("INTEGER")
                        .HasColumnName("estado_bloqueio_drive");

                    b.Property<int>("EstadoBloqueioDriveAntesInstalacao")
                        .HasColumnType("INTEGER")
                        .HasColumnName("estado_bloqueio_drive_antes_instalacao");

                    b.Property<int>("EstadoBloqueioUsb")
                        .HasColumnType("INTEGER")
                        .HasColumnName("estado_bloqueio_usb");

                    b.Property<int>("EstadoBloqueioUsbAntesInstalacao")
                        .HasColumnType("INTEGER")
                        .HasColumnName("estado_bloqueio_usb_antes_instalacao");

                    b.Property<bool>("GetScreenInstalado")
                        .HasColumnType("INTEGER")
                        .HasColumnName("getscreen_instalado");

                    // Identificador is an optional text column on configuracao, and neither it nor
                    // Token has a unique index.
                    b.Property<string>("Identificador")
                        .HasColumnType("TEXT")
                        .HasColumnName("identificador");

                    // Idioma is a non-nullable int with no check constraint, so any integer passes
                    // the schema.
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

                    // The column name ultima_verificacao_eventos is spelled differently from the
                    // property UltimaVerificaoEventos; queries written in raw SQL must use the
                    // column spelling. The value is nullable, so NULL can stand for no check
                    // recorded yet.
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

                    // Each of the four constraints below covers one estado_bloqueio column, and
                    // all four allow the same values 1, 2 and 3.
                    b.ToTable("configuracao", null, t =>
                        {
                            t.HasCheckConstraint("CK_configuracao_estado_bloqueio_drive_Enum", "\"estado_bloqueio_drive\" IN (1, 2, 3)");

                            t.HasCheckConstraint("CK_configuracao_estado_bloqueio_drive_antes_instalacao_Enum", "\"estado_bloqueio_drive_antes_instalacao\" IN (1, 2, 3)");

                            t.HasCheckConstraint("CK_configuracao_estado_bloqueio_usb_Enum", "\"estado_bloqueio_usb\" IN (1, 2, 3)");

                            t.HasCheckConstraint("CK_configuracao_estado_bloqueio_usb_antes_instalacao_Enum", "\"estado_bloqueio_usb_antes_instalacao\" IN (1, 2, 3)");
                        });
                });

            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.ConfiguracaoMonitoramento", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // ParametroMonitoramento is a nullable int column here, not a navigation; no
                    // relationship is declared, so its value is not checked against
                    // parametro_monitoramento.
                    b.Property<int?>("ParametroMonitoramento")
                        .HasColumnType("INTEGER")
                        .HasColumnName("parametro_monitoramento");

                    // Property Tipo maps to tipo_monitoramento_id, and the check below limits it
                    // to 1 through 4.
                    b.Property<int>("Tipo")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tipo_monitoramento_id");

                    // ValorInicial and ValorPico are both nullable, so either may be NULL
                    // independently of the other.
                    b.Property<int?>("ValorInicial")
                        .HasColumnType("INTEGER")
                        .HasColumnName("valor_inicial");

                    b.Property<int?>("ValorPico")
                        .HasColumnType("INTEGER")
                        .HasColumnName("valor_pico");

                    b.HasKey("Id");

                    b.ToTable("configuracao_monitoramento", null, t =>
                        {
                            // tipo_monitoramento_id accepts 1 through 4, so a row left at 0 is
                            // rejected.
                            t.HasCheckConstraint("CK_configuracao_monitoramento_tipo_monitoramento_id_Enum", "\"tipo_monitoramento_id\" IN (1, 2, 3, 4)");
                        });
                });

            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.DiaSemanaTarefaAgendada", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // DiaDaSemana is constrained to 0 through 6 below, and together with
                    // TarefaAgendadaId it forms a unique pair.
                    b.Property<int>("DiaDaSemana")
                        .HasColumnType("INTEGER")
                        .HasColumnName("dia_da_semana");

                    b.Property<int>("TarefaAgendadaId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tarefa_agendada_id");

                    b.HasKey("Id");

                    // Unique over the pair, so a task can list a given weekday at most once.
                    // Inserting task 5 with day 2 twice fails on the second insert, while task 5
                    // day 2 and task 6 day 2 can coexist. Because TarefaAgendadaId is the leading
                    // column, the index also serves lookups by task alone.
                    b.HasIndex("TarefaAgendadaId", "DiaDaSemana")
                        .IsUnique();

                    b.ToTable("dia_semana_tarefa_agendada", null, t =>
                        {
                            // dia_da_semana accepts exactly seven values, 0 through 6; 7 fails the
                            // check.
                            t.HasCheckConstraint("CK_dia_semana_tarefa_agendada_dia_da_semana_Enum", "\"dia_da_semana\" IN (0, 1, 2, 3, 4, 5, 6)");
                        });
                });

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

                    // Same rule as for weekdays: a task may hold each Dia value at most once, so
                    // duplicate pairs are rejected on insert.
                    b.HasIndex("TarefaAgendadaId", "Dia")
                        .IsUnique();

                    // Unlike dia_da_semana, dia has no check constraint, so any integer passes the
                    // schema and only the unique pair rule applies.
                    b.ToTable("dia_tarefa_agendada", (string)null);
                });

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

                    // Papel is limited to 0 or 1 by the constraint below, while the nullable Tipo
                    // further down has no constraint at all.
                    b.Property<int>("Papel")
                        .HasColumnType("INTEGER")
                        .HasColumnName("papel");

                    b.Property<string>("PlacaMae")
                        .HasColumnType("TEXT")
                        .HasColumnName("placa_mae");

                    b.Property<string>("Processador")
                        .HasColumnType("TEXT")
                        .HasColumnName("processador");

                    b.Property<int?>("Tipo")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tipo");

                    b.HasKey("Id");

                    b.ToTable("dispositivo", null, t =>
                        {
                            // papel accepts 0 and 1, so an int left at its default passes.
                            t.HasCheckConstraint("CK_dispositivo_papel_Enum", "\"papel\" IN (0, 1)");
                        });
                });

            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.DispositivoMemoria", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // Capacidade is an unsigned 64-bit value stored in an INTEGER column.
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

                    // TipoId is an unsigned 16-bit property whose values are limited by the long
                    // list in the constraint below.
                    b.Property<ushort>("TipoId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tipo_id");

                    b.Property<uint>("Velocidade")
                        .HasColumnType("INTEGER")
                        .HasColumnName("velocidade");

                    b.HasKey("Id");

                    b.ToTable("dispositivo_memoria", null, t =>
                        {
                            // The list runs from 0 to 57 but leaves out 23, so 23 is rejected just
                            // like anything above 57.
                            t.HasCheckConstraint("CK_dispositivo_memoria_tipo_id_Enum", "\"tipo_id\" IN (0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46, 47, 48, 49, 50, 51, 52, 53, 54, 55, 56, 57)");
                        });
                });

            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.EventLog", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // Data is a required string here, not a DateTime as on most other entities, so
                    // it is stored as the given text with no date conversion.
                    b.Property<string>("Data")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("data");

                    b.Property<int>("EventId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("event_id");

                    // IsEnviado is a non-nullable bool with no default declared in the model, so
                    // every row holds 0 or 1.
                    b.Property<bool>("IsEnviado")
                        .HasColumnType("INTEGER")
                        .HasColumnName("is_enviado");

                    b.Property<string>("Mensagem")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("mensagem");

                    // RecordId and EventId are plain ints with no index, so neither is guaranteed
                    // unique by the schema.
                    b.Property<int>("RecordId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("record_id");

                    b.Property<string>("Source")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("source");

                    b.HasKey("Id");

                    // event_log has no check constraints; Data, Mensagem and Source are its
                    // required text columns.
                    b.ToTable("event_log", (string)null);
                });

            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.ExecucaoProcesso", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Caminho")
                        .HasColumnType("TEXT")
                        .HasColumnName("caminho");

                    // DataInicio is a non-nullable DateTime stored as TEXT, while Nome is the only
                    // required string of this entity.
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

            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.InformacoesDispositivo", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // Nine text columns of informacoes_dispositivo are required:
                    // ArquiteturaSistemaOperacional, Hostname, MacAddress,
                    // MobileStorageInternoDisponivel, MobileStorageInternoTotal, Processador,
                    // RamTotal, SistemaOperacional and VersaoClient. An insert missing any of them
                    // fails.
                    b.Property<string>("ArquiteturaSistemaOperacional")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("arquitetura_sistema_operacional");

                    b.Property<string>("Dominio")
                        .HasColumnType("TEXT")
                        .HasColumnName("dominio");

                    // FirewallAtivo is a nullable bool, so the column holds 0, 1 or NULL; the same
                    // holds for SistemaOperacionalAtualizado and UpdateAtivo.
                    b.Property<bool?>("FirewallAtivo")
                        .HasColumnType("INTEGER")
                        .HasColumnName("firewall_ativo");

                    b.Property<string>("Hostname")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("hostname");

                    // This is the column that Up adds and Down drops. It has no IsRequired,
                    // matching nullable: true, and it sits between Hostname and IpExterno because
                    // the properties in this block are listed alphabetically.
                    b.Property<string>("IdentificadorUnico")
                        .HasColumnType("TEXT")
                        .HasColumnName("identificador_unico");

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

                    // Storage sizes here are required text values, not numbers, so comparisons in
                    // SQL are textual.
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

                    // TemperaturaCpu is the only REAL column in the model; it is nullable, so NULL
                    // stays distinct from a reading of 0.
                    b.Property<double?>("TemperaturaCpu")
                        .HasColumnType("REAL")
                        .HasColumnName("temperatura_cpu");

                    // TotalProcessadores is a non-nullable int, while UsoCpu and UsoRam below are
                    // nullable ints with no range constraint.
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

                    b.Property<string>("UsuarioEmailLogado")
                        .HasColumnType("TEXT")
                        .HasColumnName("usuario_email_logado");

                    b.Property<string>("UsuarioLogado")
                        .HasColumnType("TEXT")
                        .HasColumnName("usuario_logado");

                    b.Property<string>("VersaoClient")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("versao_client");

                    // WingetInstalado is a non-nullable bool, unlike the nullable bools above.
                    b.Property<bool>("WingetInstalado")
                        .HasColumnType("INTEGER")
                        .HasColumnName("winget_instalado");

                    b.HasKey("Id");

                    // informacoes_dispositivo has no check constraints and no indexes besides its
                    // primary key.
                    b.ToTable("informacoes_dispositivo", (string)null);
                });

            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.Log", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // Mensagem is the only property of the log table apart from its key, and it is
                    // required.
                    b.Property<string>("Mensagem")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("mensagem");

                    b.HasKey("Id");

                    b.ToTable("log", (string)null);
                });

            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.ParametroMonitoramento", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // The category and technician ids are nullable ints with no declared
                    // relationships, so the database does not check them against any table.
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

                    // NomeServico is the only required text column of parametro_monitoramento;
                    // Script here is optional, while it is required on passo_monitoramento.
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

                    // The constraints below share their value sets with the matching columns of
                    // passo_monitoramento, apart from tipo_condicao_id, which exists only here.
                    b.ToTable("parametro_monitoramento", null, t =>
                        {
                            // extensao_script is nullable, and a NULL value passes an IN check, so
                            // the column may hold NULL or a number from 1 to 4.
                            t.HasCheckConstraint("CK_parametro_monitoramento_extensao_script_Enum", "\"extensao_script\" IN (1, 2, 3, 4)");

                            t.HasCheckConstraint("CK_parametro_monitoramento_gatilho_acao_padrao_id_Enum", "\"gatilho_acao_padrao_id\" IN (1, 2, 3, 4, 5)");

                            t.HasCheckConstraint("CK_parametro_monitoramento_tipo_acao_id_Enum", "\"tipo_acao_id\" IN (1, 2)");

                            // tipo_condicao_id accepts only 1, so every row carries that one value
                            // until a later migration widens the set.
                            t.HasCheckConstraint("CK_parametro_monitoramento_tipo_condicao_id_Enum", "\"tipo_condicao_id\" IN (1)");
                        });
                });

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

                    // InicioVerificacao is a non-nullable DateTime stored as TEXT, so every step
                    // row holds some date value.
                    b.Property<DateTime>("InicioVerificacao")
                        .HasColumnType("TEXT")
                        .HasColumnName("inicio_verificacao");

                    // ParametroMonitoramentoId is the foreign key of the relationship declared
                    // further down, which links each step to one parametro_monitoramento row.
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

                    // A non-unique index on the foreign key, so one parameter can own many steps
                    // and lookups of a parameter's steps can use the index.
                    b.HasIndex("ParametroMonitoramentoId");

                    b.ToTable("passo_monitoramento", null, t =>
                        {
                            t.HasCheckConstraint("CK_passo_monitoramento_extensao_script_Enum", "\"extensao_script\" IN (1, 2, 3, 4)");

                            // gatilho_acao_id accepts 1 through 5, the same set allowed for
                            // gatilho_acao_padrao_id on the parameter table.
                            t.HasCheckConstraint("CK_passo_monitoramento_gatilho_acao_id_Enum", "\"gatilho_acao_id\" IN (1, 2, 3, 4, 5)");

                            t.HasCheckConstraint("CK_passo_monitoramento_tipo_acao_id_Enum", "\"tipo_acao_id\" IN (1, 2)");

                            // tipo_periodo_id accepts 1 through 4, so 0 fails the check.
                            t.HasCheckConstraint("CK_passo_monitoramento_tipo_periodo_id_Enum", "\"tipo_periodo_id\" IN (1, 2, 3, 4)");
                        });
                });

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
                            // tipo_id accepts 1 through 7, so an int left at 0 fails the check.
                            t.HasCheckConstraint("CK_periferico_dispositivo_tipo_id_Enum", "\"tipo_id\" IN (1, 2, 3, 4, 5, 6, 7)");
                        });
                });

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

                    // TempoPing is a non-nullable int with no range check; personalizacao declares
                    // no constraints at all.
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

            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.PlacaDeVideo", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // ArquiteturaVideo is an unsigned 16-bit property stored as INTEGER and
                    // limited by the constraint below.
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

                    // MemoriaRAM maps to memoria_ram, the same column name the dispositivo table
                    // uses, but the two columns belong to different tables.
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
                            // Allowed values are 1 through 12 plus 160, so every value from 13 to
                            // 159 fails the check even though 160 passes.
                            t.HasCheckConstraint("CK_placa_de_video_arquitetura_video_Enum", "\"arquitetura_video\" IN (1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 160)");
                        });
                });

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

                    // Property Nome maps to a column called programa, not nome, which matters for
                    // raw SQL against the programa table.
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
                            // tipo on sistema accepts 0 and 1.
                            t.HasCheckConstraint("CK_sistema_tipo_Enum", "\"tipo\" IN (0, 1)");
                        });
                });

            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.TarefaAgendada", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Ativo")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ativo");

                    // Data and Hora are nullable, stored as TEXT, and hold a date and a time of
                    // day separately.
                    b.Property<DateTime?>("Data")
                        .HasColumnType("TEXT")
                        .HasColumnName("data");

                    b.Property<string>("Diretiva")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("diretiva");

                    b.Property<TimeSpan?>("Hora")
                        .HasColumnType("TEXT")
                        .HasColumnName("hora");

                    // IdDiretiva is a plain int next to the required Diretiva text; no
                    // relationship is declared for it.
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
                            // tipo accepts 1 through 5, so a task row left at 0 is rejected.
                            t.HasCheckConstraint("CK_tarefa_agendada_tipo_Enum", "\"tipo\" IN (1, 2, 3, 4, 5)");

                            // tipo_script accepts 1 through 4, the same set used for
                            // extensao_script on the monitoring tables.
                            t.HasCheckConstraint("CK_tarefa_agendada_tipo_script_Enum", "\"tipo_script\" IN (1, 2, 3, 4)");
                        });
                });

            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.WindowsService", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Apelido")
                        .HasColumnType("TEXT")
                        .HasColumnName("apelido");

                    b.Property<string>("Caminho")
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

                    // Status and TipoInicializacao are non-nullable ints constrained below to 1
                    // through 6 and 1 through 4.
                    b.Property<int>("Status")
                        .HasColumnType("INTEGER")
                        .HasColumnName("status");

                    b.Property<int>("TipoInicializacao")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tipo_inicializacao");

                    b.HasKey("Id");

                    // Both checks reject 0, so a service row must set Status and TipoInicializacao
                    // explicitly.
                    b.ToTable("windows_service", null, t =>
                        {
                            t.HasCheckConstraint("CK_windows_service_status_Enum", "\"status\" IN (1, 2, 3, 4, 5, 6)");

                            t.HasCheckConstraint("CK_windows_service_tipo_inicializacao_Enum", "\"tipo_inicializacao\" IN (1, 2, 3, 4)");
                        });
                });

            // The blocks from here on revisit entities already described, this time only to add
            // relationships and navigations; columns and keys are not repeated.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.DiaSemanaTarefaAgendada", b =>
                {
                    // Each weekday row belongs to exactly one TarefaAgendada through
                    // TarefaAgendadaId. Cascade means deleting a task also deletes its weekday
                    // rows, and IsRequired keeps the foreign key from being null.
                    b.HasOne("Talsaria.Helpdesk.Agente.Domain.Entities.TarefaAgendada", "TarefaAgendada")
                        .WithMany("DiasSemanaTarefaAgendada")
                        .HasForeignKey("TarefaAgendadaId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Declares TarefaAgendada as the navigation property on the dependent side of
                    // the relationship above.
                    b.Navigation("TarefaAgendada");
                });

            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.DiaTarefaAgendada", b =>
                {
                    // Same shape as the weekday relationship, so deleting one task removes its
                    // rows from both dia_semana_tarefa_agendada and dia_tarefa_agendada.
                    b.HasOne("Talsaria.Helpdesk.Agente.Domain.Entities.TarefaAgendada", "TarefaAgendada")
                        .WithMany("DiasTarefaAgendada")
                        .HasForeignKey("TarefaAgendadaId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("TarefaAgendada");
                });

            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.PassoMonitoramento", b =>
                {
                    // Each step belongs to one parameter through ParametroMonitoramentoId;
                    // deleting a parameter deletes all its steps, and the key cannot be null.
                    b.HasOne("Talsaria.Helpdesk.Agente.Domain.Entities.ParametroMonitoramento", "ParametroMonitoramento")
                        .WithMany("Passos")
                        .HasForeignKey("ParametroMonitoramentoId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ParametroMonitoramento");
                });

            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.ParametroMonitoramento", b =>
                {
                    // Passos is the collection navigation on the principal side, the inverse of
                    // the ParametroMonitoramento navigation on each step.
                    b.Navigation("Passos");
                });

            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.TarefaAgendada", b =>
                {
                    // The task's two collection navigations, the inverses of the relationships
                    // declared above for weekday and day rows.
                    b.Navigation("DiasSemanaTarefaAgendada");

                    b.Navigation("DiasTarefaAgendada");
                });
#pragma warning restore 612, 618
        }
    }
}
