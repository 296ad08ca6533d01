/*
 * Adds a nullable text column, usuario_email_logado, to the informacoes_dispositivo table, and
 * removes it again on rollback. Up and Down are exact inverses on that one column, and the
 * migrations runner calls one or the other depending on which way the database is moving.
 * BuildTargetModel describes every entity, column, check constraint, index and relationship as
 * they stand once the column exists, so EF Core can compare later model changes against this
 * state. The identifier in the Migration attribute sets where this step falls in the ordered list
 * of migrations bound to TalsariaDbContext.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities;

#nullable disable

namespace Talsaria.Helpdesk.Agente.Data.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TalsariaDbContext))]
    [Migration("20240925192329_UserLoggedEmail")]
    public class UserLoggedEmail : Migration
    {
        /// <summary>
        /// Applies the change. The column is nullable, so rows already in informacoes_dispositivo
        /// get NULL and no default value is needed. A non-nullable column added without a
        /// defaultValue would leave existing rows with no legal value. After this runs, EF records
        /// the migration identifier in its history table, so the step is not applied a second time.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The table name, column name, store type and nullability here must agree with the
            // UsuarioEmailLogado mapping in BuildTargetModel. If they drift apart, the schema EF
            // believes in differs from the real one, and reads or writes of that property fail at
            // run time.
            migrationBuilder.AddColumn<string>(
                    name: "usuario_email_logado",
                    table: "informacoes_dispositivo",
                    type: "TEXT",
                    nullable: true
                );
        }

        /// <summary>
        /// Runs when the database is rolled back past this migration. Dropping the column discards
        /// every stored value in it for good, because nothing copies that data elsewhere first.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Only the column added by Up is named here, so the other columns of
            // informacoes_dispositivo, and the data they hold, are left as they were.
            migrationBuilder.DropColumn(
                    name: "usuario_email_logado",
                    table: "informacoes_dispositivo"
                );
        }

        /// <summary>
        /// Builds the full model as it stands after Up has run, including the new column. Entities
        /// are named by their full type name as a string, and each property by its name with an
        /// explicit CLR type, so this description does not change when the domain classes change
        /// later. Editing anything here changes what EF assumes the schema looked like at this
        /// point; it does not touch the database.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Stores the tooling version as a model annotation. It affects no table or column and
            // is only metadata on the model.
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.2");

            // Maps to the acesso_remoto table. Usuario is its only required string; every other
            // text column accepts NULL. The int, bool and DateTime columns are non-null because
            // those CLR types have no null value.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.AcessoRemoto", b =>
                {
                    // ValueGeneratedOnAdd lets the database assign Id when the row is inserted, so
                    // new entities leave it at zero and read the real key back after saving. With
                    // no HasColumnName, the column keeps the property name Id. Every other entity
                    // in this model declares its key the same way.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // A bool is kept in an INTEGER column. Raw SQL against this table therefore
                    // sees an integer, not a boolean type. The same storage applies to every bool
                    // property below.
                    b.Property<bool>("AcessaAposExpiracaoTempo")
                        .HasColumnType("INTEGER")
                        .HasColumnName("acessa_apos_expiracao_tempo");

                    b.Property<string>("ClienteVnc")
                        .HasColumnType("TEXT")
                        .HasColumnName("cliente_vnc");

                    // A DateTime is kept in a TEXT column, so the value is written and read as a
                    // string. Filters written in raw SQL compare text, not a native date type.
                    // Every DateTime and DateTime? property below is stored the same way.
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

                    // Unlike its neighbours, this property has no HasColumnName, so its column is
                    // named UrlTelaSolicitacao exactly, in mixed case. Raw SQL has to use that
                    // spelling rather than a snake_case form.
                    b.Property<string>("UrlTelaSolicitacao")
                        .HasColumnType("TEXT");

                    // IsRequired makes the column NOT NULL. Saving an AcessoRemoto whose Usuario
                    // is null fails at the database, not when the entity is built.
                    b.Property<string>("Usuario")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("usuario");

                    b.HasKey("Id");

                    // The lambda form of ToTable is used because this table carries check
                    // constraints. Tables without constraints use the (string)null form instead.
                    b.ToTable("acesso_remoto", t =>
                        {
                            // Only status values 1 to 6 pass. Because Status is a non-nullable
                            // int, an entity saved without setting it carries 0 and the insert is
                            // rejected. Accepting any new value needs a later migration that
                            // replaces this constraint.
                            t.HasCheckConstraint("CK_acesso_remoto_status_Enum", "\"status\" IN (1, 2, 3, 4, 5, 6)");

                            // tipo accepts only 0 or 1, so here the default of 0 is legal, unlike
                            // the status column above.
                            t.HasCheckConstraint("CK_acesso_remoto_tipo_Enum", "\"tipo\" IN (0, 1)");
                        });
                });

            // Maps to alerta_situacao. Both of its integer code columns are limited by check
            // constraints, and Tag is an optional string.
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

                    b.ToTable("alerta_situacao", t =>
                        {
                            // The allowed list has gaps: 8, 9, 13, 14 and 15 are absent. A row
                            // with alerta_tipo_id 8 is refused even though 7 and 10 are accepted,
                            // and 0 is refused too.
                            t.HasCheckConstraint("CK_alerta_situacao_alerta_tipo_id_Enum", "\"alerta_tipo_id\" IN (1, 2, 3, 4, 5, 6, 7, 10, 11, 12, 16)");

                            // situacao accepts only 1 or 2. An entity saved with the int default
                            // of 0 fails this check.
                            t.HasCheckConstraint("CK_alerta_situacao_situacao_Enum", "\"situacao\" IN (1, 2)");
                        });
                });

            // The entity Armazenamento maps to the table unidade_armazenamento, not to a table
            // named after the entity. Raw SQL and any later migration must use the table name
            // given here.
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

                    // SistemaDiscoId is a plain integer column limited by the check constraint
                    // below. No relationship is declared for it in this model, so it points at no
                    // other table.
                    b.Property<int>("SistemaDiscoId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("sistema_disco_id");

                    // Status is a string on this entity, while several other entities store Status
                    // as an int. No constraint limits it, so any text, or NULL, is accepted.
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

                    // This ulong property and the three that follow share INTEGER storage with the
                    // int columns. The model keeps their ulong CLR type, and EF converts back to
                    // it on read.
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

                    b.ToTable("unidade_armazenamento", t =>
                        {
                            // sistema_disco_id accepts 1 to 5; the int default of 0 is rejected,
                            // so SistemaDiscoId must be set before saving.
                            t.HasCheckConstraint("CK_unidade_armazenamento_sistema_disco_id_Enum", "\"sistema_disco_id\" IN (1, 2, 3, 4, 5)");

                            // tipo_disco accepts 0 and 3 to 6 but not 1 or 2. A row with
                            // tipo_disco 2 is refused while 0, the int default, passes.
                            t.HasCheckConstraint("CK_unidade_armazenamento_tipo_disco_Enum", "\"tipo_disco\" IN (0, 3, 4, 5, 6)");
                        });
                });

            // Maps to conexao_rede. Nome, Sid, Status and Tipo are required strings. The table has
            // no check constraints, so Status and Tipo accept any non-null text.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.ConexaoRede", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("DHCP")
                        .HasColumnType("TEXT")
                        .HasColumnName("dhcp");

                    // DHCPHabilitado is a non-null flag, while DHCP next to it is an optional
                    // string. The model does not tie the two together.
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

                    // Velocidade is a long. It is the only 64-bit signed property in this model,
                    // and it has no range check.
                    b.Property<long>("Velocidade")
                        .HasColumnType("INTEGER")
                        .HasColumnName("velocidade");

                    b.HasKey("Id");

                    // This ToTable overload takes a table name and a schema. A null schema means
                    // the default schema and no table-level settings such as check constraints.
                    // The cast to string picks this overload, because a bare null could also match
                    // the overload that takes a configuration lambda.
                    b.ToTable("conexao_rede", (string)null);
                });

            // Maps to configuracao. It has no required string column, so every text field may be
            // NULL. Its four integer state columns are each limited to 1, 2 or 3 by check
            // constraints.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.Configuracao", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Browser")
                        .HasColumnType("TEXT")
                        .HasColumnName("browser");

                    // ClienteId and EmpresaId are nullable ints in columns whose names put id
                    // first, id_cliente and id_empresa. No relationship is declared for them, so
                    // the database does not check them against any other table.
                    b.Property<int?>("ClienteId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("id_cliente");

                    b.Property<bool>("Desinstalado")
                        .HasColumnType("INTEGER")
                        .HasColumnName("desinstalado");

                    // DispositivoId is non-nullable, so a Configuracao saved without it stores 0.
                    // With no foreign key configured, the database does not check the value
                    // against the dispositivo table.
                    b.Property<int>("DispositivoId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("id_dispositivo");

                    b.Property<string>("Email")
                        .HasColumnType("TEXT")
                        .HasColumnName("email");

                    b.Property<int?>("EmpresaId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("id_empresa");

                    // This column and the next three accept only 1, 2 or 3. A new Configuracao
                    // must set all four before saving: any one left at the int default of 0 makes
                    // the whole insert fail.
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

                    b.Property<string>("Identificador")
                        .HasColumnType("TEXT")
                        .HasColumnName("identificador");

                    // Idioma is a plain int with no check constraint, so any integer, including 0,
                    // reaches the table.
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

                    // The property name UltimaVerificaoEventos and the column name
                    // ultima_verificacao_eventos are spelled differently. LINQ queries use the
                    // property spelling, raw SQL uses the column spelling.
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

                    // Each of the four constraints below repeats the same 1-to-3 list for its own
                    // column. Widening one column's range means replacing only that constraint.
                    b.ToTable("configuracao", t =>
                        {
                            t.HasCheckConstraint("CK_configuracao_estado_bloqueio_drive_Enum", "\"estado_bloqueio_drive\" IN (1, 2, 3)");

                            t.HasCheckConstraint("CK_configuracao_estado_bloqueio_drive_antes_instalacao_Enum", "\"estado_bloqueio_drive_antes_instalacao\" IN (1, 2, 3)");

                            t.HasCheckConstraint("CK_configuracao_estado_bloqueio_usb_Enum", "\"estado_bloqueio_usb\" IN (1, 2, 3)");

                            t.HasCheckConstraint("CK_configuracao_estado_bloqueio_usb_antes_instalacao_Enum", "\"estado_bloqueio_usb_antes_instalacao\" IN (1, 2, 3)");
                        });
                });

            // Maps to configuracao_monitoramento. Of its columns, only Tipo is non-nullable, and
            // it is the only one under a check constraint.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.ConfiguracaoMonitoramento", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // ParametroMonitoramento is a nullable plain int column, not a navigation. No
                    // relationship is declared for it here, so the database does not link it to
                    // parametro_monitoramento.Id, and deleting that parameter row leaves this
                    // value as it was.
                    b.Property<int?>("ParametroMonitoramento")
                        .HasColumnType("INTEGER")
                        .HasColumnName("parametro_monitoramento");

                    // The property Tipo is stored in the column tipo_monitoramento_id. The check
                    // constraint below refers to the column name.
                    b.Property<int>("Tipo")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tipo_monitoramento_id");

                    // ValorInicial and ValorPico are both nullable ints with no range check. Any
                    // ordering between them is up to the code that fills them.
                    b.Property<int?>("ValorInicial")
                        .HasColumnType("INTEGER")
                        .HasColumnName("valor_inicial");

                    b.Property<int?>("ValorPico")
                        .HasColumnType("INTEGER")
                        .HasColumnName("valor_pico");

                    b.HasKey("Id");

                    b.ToTable("configuracao_monitoramento", t =>
                        {
                            // tipo_monitoramento_id accepts 1 to 4. A row left at 0 is rejected.
                            t.HasCheckConstraint("CK_configuracao_monitoramento_tipo_monitoramento_id_Enum", "\"tipo_monitoramento_id\" IN (1, 2, 3, 4)");
                        });
                });

            // Maps to dia_semana_tarefa_agendada. Each row links one TarefaAgendada to one
            // day-of-week number, and the relationship at the end of this method cascades deletes
            // from the task.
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

                    // The unique pair index lets each task list a given day-of-week only once. For
                    // task 5, a second row with DiaDaSemana 2 fails to insert. Because
                    // TarefaAgendadaId is the leading column, the same index also serves lookups
                    // by task, so no separate foreign-key index is declared.
                    b.HasIndex("TarefaAgendadaId", "DiaDaSemana")
                        .IsUnique();

                    b.ToTable("dia_semana_tarefa_agendada", t =>
                        {
                            // dia_da_semana accepts exactly the seven values 0 to 6. Any other
                            // number is rejected by the database.
                            t.HasCheckConstraint("CK_dia_semana_tarefa_agendada_dia_da_semana_Enum", "\"dia_da_semana\" IN (0, 1, 2, 3, 4, 5, 6)");
                        });
                });

            // Maps to dia_tarefa_agendada. It has the same shape as the weekday table above, with
            // Dia in place of DiaDaSemana.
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

                    // The unique pair stops the same Dia from appearing twice for one task. Unlike
                    // the weekday table, no check constraint limits Dia, so 0 or 40 is accepted at
                    // the database level.
                    b.HasIndex("TarefaAgendadaId", "Dia")
                        .IsUnique();

                    b.ToTable("dia_tarefa_agendada", (string)null);
                });

            // Maps to dispositivo. Only Papel is constrained. Its text columns are all optional,
            // and Tipo is a nullable int with no check.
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

                    // Papel is non-nullable, and the constraint below allows 0 or 1, so the int
                    // default of 0 is a legal value here.
                    b.Property<int>("Papel")
                        .HasColumnType("INTEGER")
                        .HasColumnName("papel");

                    b.Property<string>("PlacaMae")
                        .HasColumnType("TEXT")
                        .HasColumnName("placa_mae");

                    b.Property<string>("Processador")
                        .HasColumnType("TEXT")
                        .HasColumnName("processador");

                    // Tipo is nullable and unchecked, so NULL or any integer is stored as given.
                    b.Property<int?>("Tipo")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tipo");

                    b.HasKey("Id");

                    b.ToTable("dispositivo", t =>
                        {
                            t.HasCheckConstraint("CK_dispositivo_papel_Enum", "\"papel\" IN (0, 1)");
                        });
                });

            // Maps to dispositivo_memoria. Capacidade, TipoId and Velocidade use unsigned CLR
            // types stored in INTEGER columns.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.DispositivoMemoria", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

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

                    // TipoId is a ushort. The check constraint allows 0 to 57 except 23, so a row
                    // with tipo_id 23 or 58 is refused.
                    b.Property<ushort>("TipoId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tipo_id");

                    b.Property<uint>("Velocidade")
                        .HasColumnType("INTEGER")
                        .HasColumnName("velocidade");

                    b.HasKey("Id");

                    b.ToTable("dispositivo_memoria", t =>
                        {
                            t.HasCheckConstraint("CK_dispositivo_memoria_tipo_id_Enum", "\"tipo_id\" IN (0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46, 47, 48, 49, 50, 51, 52, 53, 54, 55, 56, 57)");
                        });
                });

            // Maps to event_log. Data here is a required string rather than a DateTime, so EF
            // applies no date conversion and the text is stored exactly as set. Source and
            // Mensagem are required too.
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

                    // IsEnviado is a non-null flag. New rows store false unless code sets it
                    // before saving.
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

            // Maps to execucao_processo. Nome is the only required text. DataInicio is a non-null
            // DateTime, so an unset value is stored as DateTime's default.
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

            // Maps to informacoes_dispositivo, the table whose new column this migration adds. It
            // has no check constraints. Several of its string columns are required, and most of
            // its measurements are nullable.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.InformacoesDispositivo", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // This is one of nine required strings on this entity. Saving a row where any
                    // of them is null fails, even when the other fields are filled.
                    b.Property<string>("ArquiteturaSistemaOperacional")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("arquitetura_sistema_operacional");

                    b.Property<string>("Dominio")
                        .HasColumnType("TEXT")
                        .HasColumnName("dominio");

                    // FirewallAtivo, SistemaOperacionalAtualizado and UpdateAtivo are nullable
                    // bools. Each can hold true, false, or NULL for a value that was never set.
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

                    // TemperaturaCpu is the only double in this model and the only column stored
                    // as REAL. It may be NULL.
                    b.Property<double?>("TemperaturaCpu")
                        .HasColumnType("REAL")
                        .HasColumnName("temperatura_cpu");

                    // TotalProcessadores is a non-null int with no range check, while UsoCpu and
                    // UsoRam below are nullable.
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

                    // This is the property that Up adds. Its column name, TEXT store type and
                    // optional nullability match the AddColumn call exactly, which the migration
                    // needs so the model and the schema agree.
                    b.Property<string>("UsuarioEmailLogado")
                        .HasColumnType("TEXT")
                        .HasColumnName("usuario_email_logado");

                    b.Property<string>("UsuarioLogado")
                        .HasColumnType("TEXT")
                        .HasColumnName("usuario_logado");

                    // VersaoClient is required, so every stored row must carry a non-null version
                    // string.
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

            // Maps to log. Besides the generated key it has a single required text column,
            // Mensagem.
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

            // Maps to parametro_monitoramento. It is the principal for PassoMonitoramento rows
            // through the Passos collection declared at the end of this method.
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

                    // ExtensaoScript is nullable yet covered by a check constraint. In SQL, an IN
                    // test on NULL gives an unknown result, and a check constraint treats unknown
                    // as passing, so NULL is accepted while 0 or 5 is refused.
                    b.Property<int?>("ExtensaoScript")
                        .HasColumnType("INTEGER")
                        .HasColumnName("extensao_script");

                    b.Property<bool>("Finalizado")
                        .HasColumnType("INTEGER")
                        .HasColumnName("finalizado");

                    // GatilhoAcaoPadraoId is non-nullable and limited to 1 to 5, so it must be set
                    // before saving.
                    b.Property<int>("GatilhoAcaoPadraoId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("gatilho_acao_padrao_id");

                    // NomeServico is the only required string on this entity. Script and
                    // EmailEnvio may be NULL.
                    b.Property<string>("NomeServico")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("nome_servico");

                    b.Property<string>("Script")
                        .HasColumnType("TEXT")
                        .HasColumnName("script");

                    // TecnicoId and the two category ids are nullable ints with no relationships
                    // declared, so the database does not check them against other tables.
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

                    b.ToTable("parametro_monitoramento", t =>
                        {
                            t.HasCheckConstraint("CK_parametro_monitoramento_extensao_script_Enum", "\"extensao_script\" IN (1, 2, 3, 4)");

                            t.HasCheckConstraint("CK_parametro_monitoramento_gatilho_acao_padrao_id_Enum", "\"gatilho_acao_padrao_id\" IN (1, 2, 3, 4, 5)");

                            t.HasCheckConstraint("CK_parametro_monitoramento_tipo_acao_id_Enum", "\"tipo_acao_id\" IN (1, 2)");

                            // tipo_condicao_id accepts the single value 1. Any other value,
                            // including the int default of 0, is rejected.
                            t.HasCheckConstraint("CK_parametro_monitoramento_tipo_condicao_id_Enum", "\"tipo_condicao_id\" IN (1)");
                        });
                });

            // Maps to passo_monitoramento. Each step belongs to one ParametroMonitoramento through
            // ParametroMonitoramentoId and repeats several of that parent's columns, with its own
            // check constraints on them.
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

                    // Unlike the parent's GatilhoAcaoPadraoId, this column is gatilho_acao_id. Its
                    // check constraint allows the same 1-to-5 range.
                    b.Property<int>("GatilhoAcaoId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("gatilho_acao_id");

                    b.Property<DateTime>("InicioVerificacao")
                        .HasColumnType("TEXT")
                        .HasColumnName("inicio_verificacao");

                    b.Property<int>("ParametroMonitoramentoId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("parametro_monitoramento_id");

                    // QuantidadeExecucao, QuantidadePeriodo and TotalVerificacao are non-null ints
                    // with no check constraints, so negative values reach the table unchanged.
                    b.Property<int>("QuantidadeExecucao")
                        .HasColumnType("INTEGER")
                        .HasColumnName("quantidade_execucao");

                    b.Property<int>("QuantidadePeriodo")
                        .HasColumnType("INTEGER")
                        .HasColumnName("quantidade_periodo");

                    // Script is required on a step but optional on the parent parameter. A step
                    // cannot be saved with a null Script even when its parameter row has none.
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

                    // This index is non-unique, so one parameter can own many steps. It supports
                    // the foreign key declared below.
                    b.HasIndex("ParametroMonitoramentoId");

                    b.ToTable("passo_monitoramento", t =>
                        {
                            t.HasCheckConstraint("CK_passo_monitoramento_extensao_script_Enum", "\"extensao_script\" IN (1, 2, 3, 4)");

                            t.HasCheckConstraint("CK_passo_monitoramento_gatilho_acao_id_Enum", "\"gatilho_acao_id\" IN (1, 2, 3, 4, 5)");

                            t.HasCheckConstraint("CK_passo_monitoramento_tipo_acao_id_Enum", "\"tipo_acao_id\" IN (1, 2)");

                            // tipo_periodo_id accepts 1 to 4. A step left at 0 is rejected.
                            t.HasCheckConstraint("CK_passo_monitoramento_tipo_periodo_id_Enum", "\"tipo_periodo_id\" IN (1, 2, 3, 4)");
                        });
                });

            // Maps to periferico_dispositivo. Nome is required and TipoId is limited by the
            // constraint below.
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

                    b.ToTable("periferico_dispositivo", t =>
                        {
                            // tipo_id accepts 1 to 7, so 0 and 8 are both refused.
                            t.HasCheckConstraint("CK_periferico_dispositivo_tipo_id_Enum", "\"tipo_id\" IN (1, 2, 3, 4, 5, 6, 7)");
                        });
                });

            // Maps to personalizacao. It has no required columns and no check constraints.
            // TempoPing is an unchecked int, so 0 or a negative number is stored as given.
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

            // Maps to placa_de_video. Nome is its only required string, and ArquiteturaVideo is
            // the only constrained column.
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

                    // IdDispositivo here is a string in a column named id_dispositivo. The
                    // configuracao table also has an id_dispositivo column, but there it is a
                    // non-null int. The same column name carries different types in the two
                    // tables.
                    b.Property<string>("IdDispositivo")
                        .HasColumnType("TEXT")
                        .HasColumnName("id_dispositivo");

                    b.Property<string>("IdInstanciaDispositivo")
                        .HasColumnType("TEXT")
                        .HasColumnName("id_instancia_dispositivo");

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

                    b.ToTable("placa_de_video", t =>
                        {
                            // arquitetura_video accepts 1 to 12 and also 160. A row with 13 is
                            // refused while 160 passes, and 0 is refused.
                            t.HasCheckConstraint("CK_placa_de_video_arquitetura_video_Enum", "\"arquitetura_video\" IN (1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 160)");
                        });
                });

            // Maps to programa. Nome is the only required column. The date and version fields are
            // all optional.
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

                    // The property Nome is stored in a column called programa, the same as the
                    // table name. Raw SQL must select programa.programa, not nome.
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

            // Maps to sistema. Nome and Versao are required, and Tipo is limited to 0 or 1 by the
            // constraint below.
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

                    b.ToTable("sistema", t =>
                        {
                            t.HasCheckConstraint("CK_sistema_tipo_Enum", "\"tipo\" IN (0, 1)");
                        });
                });

            // Maps to tarefa_agendada. It is the principal of both day tables through the two
            // collections declared at the end of this method, so removing a task cascades to its
            // day rows.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.TarefaAgendada", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Ativo")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ativo");

                    // Data and Hora are both nullable. Hora is a TimeSpan stored in a TEXT column,
                    // so it is written and read as a string, as DateTime values are.
                    b.Property<DateTime?>("Data")
                        .HasColumnType("TEXT")
                        .HasColumnName("data");

                    // Diretiva is a required string while IdDiretiva below is a non-null int. Both
                    // must be set for an insert to succeed.
                    b.Property<string>("Diretiva")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnName("diretiva");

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

                    b.ToTable("tarefa_agendada", t =>
                        {
                            // tipo accepts 1 to 5 and tipo_script 1 to 4. A task saved with either
                            // left at 0 is rejected.
                            t.HasCheckConstraint("CK_tarefa_agendada_tipo_Enum", "\"tipo\" IN (1, 2, 3, 4, 5)");

                            t.HasCheckConstraint("CK_tarefa_agendada_tipo_script_Enum", "\"tipo_script\" IN (1, 2, 3, 4)");
                        });
                });

            // Maps to windows_service. Nome is required, and the two integer columns below are
            // each limited by their own check constraint.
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

                    b.Property<int>("Status")
                        .HasColumnType("INTEGER")
                        .HasColumnName("status");

                    b.Property<int>("TipoInicializacao")
                        .HasColumnType("INTEGER")
                        .HasColumnName("tipo_inicializacao");

                    b.HasKey("Id");

                    b.ToTable("windows_service", t =>
                        {
                            // status accepts 1 to 6 and tipo_inicializacao 1 to 4. Neither allows
                            // the int default of 0.
                            t.HasCheckConstraint("CK_windows_service_status_Enum", "\"status\" IN (1, 2, 3, 4, 5, 6)");

                            t.HasCheckConstraint("CK_windows_service_tipo_inicializacao_Enum", "\"tipo_inicializacao\" IN (1, 2, 3, 4)");
                        });
                });

            // Relationships are configured in a second pass over entities already declared above,
            // so each Entity call here adds to that entity's existing configuration rather than
            // defining a new one.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.DiaSemanaTarefaAgendada", b =>
                {
                    // Each weekday row must point at an existing TarefaAgendada, because
                    // IsRequired makes the foreign key non-null. Cascade delete means removing a
                    // task also removes its weekday rows, so nothing is left pointing at a missing
                    // task.
                    b.HasOne("Talsaria.Helpdesk.Agente.Domain.Entities.TarefaAgendada", "TarefaAgendada")
                        .WithMany("DiasSemanaTarefaAgendada")
                        .HasForeignKey("TarefaAgendadaId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Registers the reference navigation from a weekday row back to its task. Its
                    // name must match the second argument of HasOne above.
                    b.Navigation("TarefaAgendada");
                });

            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.DiaTarefaAgendada", b =>
                {
                    // Same shape as the weekday relationship. Deleting a task that has rows in
                    // both day tables removes both sets in the same delete.
                    b.HasOne("Talsaria.Helpdesk.Agente.Domain.Entities.TarefaAgendada", "TarefaAgendada")
                        .WithMany("DiasTarefaAgendada")
                        .HasForeignKey("TarefaAgendadaId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("TarefaAgendada");
                });

            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.PassoMonitoramento", b =>
                {
                    // Every step needs an existing parameter. Deleting a ParametroMonitoramento
                    // cascades to all of its Passos, with no separate clean-up step.
                    b.HasOne("Talsaria.Helpdesk.Agente.Domain.Entities.ParametroMonitoramento", "ParametroMonitoramento")
                        .WithMany("Passos")
                        .HasForeignKey("ParametroMonitoramentoId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ParametroMonitoramento");
                });

            // Declares the principal-side collection Passos, which pairs with the
            // WithMany("Passos") call above. The two names must stay in step.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.ParametroMonitoramento", b =>
                {
                    b.Navigation("Passos");
                });

            // Declares both day collections on the task. Their names must match the WithMany
            // arguments in the relationships above, or the model would no longer pair the two ends
            // of each relationship.
            modelBuilder.Entity("Talsaria.Helpdesk.Agente.Domain.Entities.TarefaAgendada", b =>
                {
                    b.Navigation("DiasSemanaTarefaAgendada");

                    b.Navigation("DiasTarefaAgendada");
                });
#pragma warning restore 612, 618
        }
    }
}
