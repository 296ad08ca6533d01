using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Talsaria.Helpdesk.Agente.Data.Persistence.Migrations
{
    public partial class Initial : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "acesso_remoto",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    acessa_apos_expiracao_tempo = table.Column<bool>(type: "INTEGER", nullable: false),
                    cliente_vnc = table.Column<string>(type: "TEXT", nullable: true),
                    data = table.Column<DateTime>(type: "TEXT", nullable: false),
                    empresa = table.Column<string>(type: "TEXT", nullable: true),
                    endereco_repeater = table.Column<string>(type: "TEXT", nullable: true),
                    foto = table.Column<string>(type: "TEXT", nullable: true),
                    id_sessao = table.Column<int>(type: "INTEGER", nullable: false),
                    nome_computador = table.Column<string>(type: "TEXT", nullable: true),
                    nome_usuario = table.Column<string>(type: "TEXT", nullable: true),
                    parametros_inifile = table.Column<string>(type: "TEXT", nullable: true),
                    porta_repeater = table.Column<string>(type: "TEXT", nullable: true),
                    status = table.Column<int>(type: "INTEGER", nullable: false),
                    tempo = table.Column<string>(type: "TEXT", nullable: true),
                    tipo = table.Column<int>(type: "INTEGER", nullable: false),
                    token = table.Column<string>(type: "TEXT", nullable: true),
                    UrlTelaSolicitacao = table.Column<string>(type: "TEXT", nullable: true),
                    usuario = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_acesso_remoto", x => x.Id);
                    table.CheckConstraint("CK_acesso_remoto_status_Enum", "\"status\" IN (1, 2, 3, 4, 5, 6)");
                    table.CheckConstraint("CK_acesso_remoto_tipo_Enum", "\"tipo\" IN (0, 1)");
                });

            migrationBuilder.CreateTable(
                name: "alerta_situacao",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    alerta_tipo_id = table.Column<int>(type: "INTEGER", nullable: false),
                    data = table.Column<DateTime>(type: "TEXT", nullable: false),
                    situacao = table.Column<int>(type: "INTEGER", nullable: false),
                    tag = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_alerta_situacao", x => x.Id);
                    table.CheckConstraint("CK_alerta_situacao_alerta_tipo_id_Enum", "\"alerta_tipo_id\" IN (1, 2, 3, 4, 5, 6, 7, 10, 11, 12, 16)");
                    table.CheckConstraint("CK_alerta_situacao_situacao_Enum", "\"situacao\" IN (1, 2)");
                });

            migrationBuilder.CreateTable(
                name: "conexao_rede",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    dhcp = table.Column<string>(type: "TEXT", nullable: true),
                    dhcp_habilitado = table.Column<bool>(type: "INTEGER", nullable: false),
                    descricao = table.Column<string>(type: "TEXT", nullable: true),
                    dns1 = table.Column<string>(type: "TEXT", nullable: true),
                    dns2 = table.Column<string>(type: "TEXT", nullable: true),
                    endereco_fisico = table.Column<string>(type: "TEXT", nullable: true),
                    endereco_ipv4 = table.Column<string>(type: "TEXT", nullable: true),
                    endereco_ipv6 = table.Column<string>(type: "TEXT", nullable: true),
                    gateway = table.Column<string>(type: "TEXT", nullable: true),
                    gateway_padrao = table.Column<string>(type: "TEXT", nullable: true),
                    ip_externo = table.Column<string>(type: "TEXT", nullable: true),
                    mascara_ipv4 = table.Column<string>(type: "TEXT", nullable: true),
                    nome = table.Column<string>(type: "TEXT", nullable: false),
                    sid = table.Column<string>(type: "TEXT", nullable: false),
                    status = table.Column<string>(type: "TEXT", nullable: false),
                    tipo = table.Column<string>(type: "TEXT", nullable: false),
                    velocidade = table.Column<long>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_conexao_rede", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "configuracao",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    browser = table.Column<string>(type: "TEXT", nullable: true),
                    id_cliente = table.Column<int>(type: "INTEGER", nullable: true),
                    desinstalado = table.Column<bool>(type: "INTEGER", nullable: false),
                    id_dispositivo = table.Column<int>(type: "INTEGER", nullable: false),
                    email = table.Column<string>(type: "TEXT", nullable: true),
                    id_empresa = table.Column<int>(type: "INTEGER", nullable: true),
                    estado_bloqueio_drive_antes_instalacao = table.Column<int>(type: "INTEGER", nullable: false),
                    estado_bloqueio_usb_antes_instalacao = table.Column<int>(type: "INTEGER", nullable: false),
                    getscreen_instalado = table.Column<bool>(type: "INTEGER", nullable: false),
                    identificador = table.Column<string>(type: "TEXT", nullable: true),
                    idioma = table.Column<int>(type: "INTEGER", nullable: false),
                    nome_cliente = table.Column<string>(type: "TEXT", nullable: true),
                    nome_contato = table.Column<string>(type: "TEXT", nullable: true),
                    proxy_endereco = table.Column<string>(type: "TEXT", nullable: true),
                    proxy_porta = table.Column<string>(type: "TEXT", nullable: true),
                    proxy_senha = table.Column<string>(type: "TEXT", nullable: true),
                    proxy_usuario = table.Column<string>(type: "TEXT", nullable: true),
                    telefone = table.Column<string>(type: "TEXT", nullable: true),
                    token = table.Column<string>(type: "TEXT", nullable: true),
                    ultima_verificacao_eventos = table.Column<DateTime>(type: "TEXT", nullable: true),
                    url_logo = table.Column<string>(type: "TEXT", nullable: true),
                    vnc_instalado = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_configuracao", x => x.Id);
                    table.CheckConstraint("CK_configuracao_estado_bloqueio_drive_antes_instalacao_Enum", "\"estado_bloqueio_drive_antes_instalacao\" IN (1, 2, 3)");
                    table.CheckConstraint("CK_configuracao_estado_bloqueio_usb_antes_instalacao_Enum", "\"estado_bloqueio_usb_antes_instalacao\" IN (1, 2, 3)");
                });

            migrationBuilder.CreateTable(
                name: "configuracao_monitoramento",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    parametro_monitoramento = table.Column<int>(type: "INTEGER", nullable: true),
                    tipo_monitoramento_id = table.Column<int>(type: "INTEGER", nullable: false),
                    valor_inicial = table.Column<int>(type: "INTEGER", nullable: true),
                    valor_pico = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_configuracao_monitoramento", x => x.Id);
                    table.CheckConstraint("CK_configuracao_monitoramento_tipo_monitoramento_id_Enum", "\"tipo_monitoramento_id\" IN (1, 2, 3, 4)");
                });

            migrationBuilder.CreateTable(
                name: "dispositivo",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    memoria_ram = table.Column<string>(type: "TEXT", nullable: true),
                    nome = table.Column<string>(type: "TEXT", nullable: true),
                    numero_serial_placa_mae = table.Column<string>(type: "TEXT", nullable: true),
                    papel = table.Column<int>(type: "INTEGER", nullable: false),
                    placa_mae = table.Column<string>(type: "TEXT", nullable: true),
                    processador = table.Column<string>(type: "TEXT", nullable: true),
                    tipo = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_dispositivo", x => x.Id);
                    table.CheckConstraint("CK_dispositivo_papel_Enum", "\"papel\" IN (0, 1)");
                });

            migrationBuilder.CreateTable(
                name: "dispositivo_memoria",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    capacidade = table.Column<ulong>(type: "INTEGER", nullable: false),
                    fabricante = table.Column<string>(type: "TEXT", nullable: false),
                    local = table.Column<string>(type: "TEXT", nullable: false),
                    numero = table.Column<string>(type: "TEXT", nullable: false),
                    serial = table.Column<string>(type: "TEXT", nullable: false),
                    tipo_id = table.Column<ushort>(type: "INTEGER", nullable: false),
                    velocidade = table.Column<uint>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_dispositivo_memoria", x => x.Id);
                    table.CheckConstraint("CK_dispositivo_memoria_tipo_id_Enum", "\"tipo_id\" IN (0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35)");
                });

            migrationBuilder.CreateTable(
                name: "event_log",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    data = table.Column<string>(type: "TEXT", nullable: false),
                    event_id = table.Column<int>(type: "INTEGER", nullable: false),
                    is_enviado = table.Column<bool>(type: "INTEGER", nullable: false),
                    mensagem = table.Column<string>(type: "TEXT", nullable: false),
                    record_id = table.Column<int>(type: "INTEGER", nullable: false),
                    source = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_event_log", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "execucao_processo",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    caminho = table.Column<string>(type: "TEXT", nullable: true),
                    data_inicio = table.Column<DateTime>(type: "TEXT", nullable: false),
                    descricao = table.Column<string>(type: "TEXT", nullable: true),
                    nome = table.Column<string>(type: "TEXT", nullable: false),
                    versao = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_execucao_processo", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "informacoes_dispositivo",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    arquitetura_sistema_operacional = table.Column<string>(type: "TEXT", nullable: false),
                    dominio = table.Column<string>(type: "TEXT", nullable: true),
                    firewall_ativo = table.Column<bool>(type: "INTEGER", nullable: true),
                    hostname = table.Column<string>(type: "TEXT", nullable: false),
                    ip_externo = table.Column<string>(type: "TEXT", nullable: true),
                    ip_interno = table.Column<string>(type: "TEXT", nullable: true),
                    mac_address = table.Column<string>(type: "TEXT", nullable: false),
                    mobile_storage_interno_disponivel = table.Column<string>(type: "TEXT", nullable: false),
                    mobile_storage_interno_total = table.Column<string>(type: "TEXT", nullable: false),
                    modelo_notebook = table.Column<string>(type: "TEXT", nullable: true),
                    numero_serial = table.Column<string>(type: "TEXT", nullable: true),
                    placa_mae = table.Column<string>(type: "TEXT", nullable: true),
                    placa_mae_modelo = table.Column<string>(type: "TEXT", nullable: true),
                    placa_mae_product = table.Column<string>(type: "TEXT", nullable: true),
                    placa_mae_serial = table.Column<string>(type: "TEXT", nullable: true),
                    processador = table.Column<string>(type: "TEXT", nullable: false),
                    ram_total = table.Column<string>(type: "TEXT", nullable: false),
                    sistema_operacional = table.Column<string>(type: "TEXT", nullable: false),
                    sistema_operacional_atualizado = table.Column<bool>(type: "INTEGER", nullable: true),
                    sistema_operacional_disco = table.Column<string>(type: "TEXT", nullable: true),
                    sistema_operacional_licenca = table.Column<string>(type: "TEXT", nullable: true),
                    sistema_operacional_servicepack = table.Column<string>(type: "TEXT", nullable: true),
                    sistema_operacional_versao_build = table.Column<string>(type: "TEXT", nullable: true),
                    teamviewer_id = table.Column<string>(type: "TEXT", nullable: true),
                    temperatura_cpu = table.Column<double>(type: "REAL", nullable: true),
                    total_processadores = table.Column<int>(type: "INTEGER", nullable: false),
                    update_ativo = table.Column<bool>(type: "INTEGER", nullable: true),
                    uso_cpu = table.Column<int>(type: "INTEGER", nullable: true),
                    uso_ram = table.Column<int>(type: "INTEGER", nullable: true),
                    usuario_logado = table.Column<string>(type: "TEXT", nullable: true),
                    versao_client = table.Column<string>(type: "TEXT", nullable: false),
                    winget_instalado = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_informacoes_dispositivo", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "log",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    mensagem = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_log", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "parametro_monitoramento",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    categoria_primaria_id = table.Column<int>(type: "INTEGER", nullable: true),
                    categoria_secundaria_id = table.Column<int>(type: "INTEGER", nullable: true),
                    email_envio = table.Column<string>(type: "TEXT", nullable: true),
                    extensao_script = table.Column<int>(type: "INTEGER", nullable: true),
                    finalizado = table.Column<bool>(type: "INTEGER", nullable: false),
                    gatilho_acao_padrao_id = table.Column<int>(type: "INTEGER", nullable: false),
                    nome_servico = table.Column<string>(type: "TEXT", nullable: false),
                    script = table.Column<string>(type: "TEXT", nullable: true),
                    tecnico_id = table.Column<int>(type: "INTEGER", nullable: true),
                    tipo_acao_id = table.Column<int>(type: "INTEGER", nullable: false),
                    tipo_condicao_id = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_parametro_monitoramento", x => x.Id);
                    table.CheckConstraint("CK_parametro_monitoramento_extensao_script_Enum", "\"extensao_script\" IN (1, 2, 3)");
                    table.CheckConstraint("CK_parametro_monitoramento_gatilho_acao_padrao_id_Enum", "\"gatilho_acao_padrao_id\" IN (1, 2, 3, 4, 5)");
                    table.CheckConstraint("CK_parametro_monitoramento_tipo_acao_id_Enum", "\"tipo_acao_id\" IN (1, 2)");
                    table.CheckConstraint("CK_parametro_monitoramento_tipo_condicao_id_Enum", "\"tipo_condicao_id\" IN (1)");
                });

            migrationBuilder.CreateTable(
                name: "periferico_dispositivo",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    fabricante = table.Column<string>(type: "TEXT", nullable: true),
                    modelo = table.Column<string>(type: "TEXT", nullable: true),
                    nome = table.Column<string>(type: "TEXT", nullable: false),
                    tipo_id = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_periferico_dispositivo", x => x.Id);
                    table.CheckConstraint("CK_periferico_dispositivo_tipo_id_Enum", "\"tipo_id\" IN (1, 2, 3, 4, 5, 6)");
                });

            migrationBuilder.CreateTable(
                name: "personalizacao",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    executa_ping = table.Column<bool>(type: "INTEGER", nullable: false),
                    header_cor = table.Column<string>(type: "TEXT", nullable: true),
                    link_icone_offline = table.Column<string>(type: "TEXT", nullable: true),
                    link_icone_online = table.Column<string>(type: "TEXT", nullable: true),
                    tempo_ping = table.Column<int>(type: "INTEGER", nullable: false),
                    url_temporeal = table.Column<string>(type: "TEXT", nullable: true),
                    url_websocket = table.Column<string>(type: "TEXT", nullable: true),
                    utiliza_websocket = table.Column<bool>(type: "INTEGER", nullable: false),
                    visualiza_qrcode = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_personalizacao", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "placa_de_video",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    arquitetura_video = table.Column<ushort>(type: "INTEGER", nullable: false),
                    bits_per_pixel = table.Column<uint>(type: "INTEGER", nullable: false),
                    data_driver = table.Column<string>(type: "TEXT", nullable: true),
                    drivers_instalados = table.Column<string>(type: "TEXT", nullable: true),
                    fabricante = table.Column<string>(type: "TEXT", nullable: true),
                    id_dispositivo = table.Column<string>(type: "TEXT", nullable: true),
                    id_instancia_dispositivo = table.Column<string>(type: "TEXT", nullable: true),
                    memoria_ram = table.Column<ulong>(type: "INTEGER", nullable: false),
                    nome = table.Column<string>(type: "TEXT", nullable: false),
                    processador_video = table.Column<string>(type: "TEXT", nullable: true),
                    resolucao = table.Column<string>(type: "TEXT", nullable: true),
                    taxa_atualizacao_atual = table.Column<uint>(type: "INTEGER", nullable: false),
                    taxa_atualizacao_maxima = table.Column<uint>(type: "INTEGER", nullable: false),
                    taxa_atualizacao_minima = table.Column<uint>(type: "INTEGER", nullable: false),
                    tipo_dac = table.Column<string>(type: "TEXT", nullable: true),
                    versao_driver = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_placa_de_video", x => x.Id);
                    table.CheckConstraint("CK_placa_de_video_arquitetura_video_Enum", "\"arquitetura_video\" IN (1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 160)");
                });

            migrationBuilder.CreateTable(
                name: "programa",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    chave_licenca = table.Column<string>(type: "TEXT", nullable: true),
                    chave_parcial = table.Column<string>(type: "TEXT", nullable: true),
                    chave_registro = table.Column<string>(type: "TEXT", nullable: true),
                    comando_desinstalacao = table.Column<string>(type: "TEXT", nullable: true),
                    data_instalacao = table.Column<DateTime>(type: "TEXT", nullable: true),
                    empresa = table.Column<string>(type: "TEXT", nullable: true),
                    id_winget = table.Column<string>(type: "TEXT", nullable: true),
                    local_instalacao = table.Column<string>(type: "TEXT", nullable: true),
                    programa = table.Column<string>(type: "TEXT", nullable: false),
                    versao = table.Column<string>(type: "TEXT", nullable: true),
                    versao_disponivel = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_programa", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "sistema",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    licenca = table.Column<string>(type: "TEXT", nullable: true),
                    nome = table.Column<string>(type: "TEXT", nullable: false),
                    tipo = table.Column<int>(type: "INTEGER", nullable: false),
                    versao = table.Column<string>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_sistema", x => x.Id);
                    table.CheckConstraint("CK_sistema_tipo_Enum", "\"tipo\" IN (0, 1)");
                });

            migrationBuilder.CreateTable(
                name: "tarefa_agendada",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ativo = table.Column<bool>(type: "INTEGER", nullable: false),
                    data = table.Column<DateTime>(type: "TEXT", nullable: true),
                    diretiva = table.Column<string>(type: "TEXT", nullable: false),
                    hora = table.Column<TimeSpan>(type: "TEXT", nullable: true),
                    id_diretiva = table.Column<int>(type: "INTEGER", nullable: false),
                    nome = table.Column<string>(type: "TEXT", nullable: false),
                    script = table.Column<string>(type: "TEXT", nullable: false),
                    tipo = table.Column<int>(type: "INTEGER", nullable: false),
                    tipo_script = table.Column<int>(type: "INTEGER", nullable: false),
                    ultima_execucao = table.Column<DateTime>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_tarefa_agendada", x => x.Id);
                    table.CheckConstraint("CK_tarefa_agendada_tipo_Enum", "\"tipo\" IN (1, 2, 3, 4, 5)");
                    table.CheckConstraint("CK_tarefa_agendada_tipo_script_Enum", "\"tipo_script\" IN (1, 2, 3)");
                });

            migrationBuilder.CreateTable(
                name: "unidade_armazenamento",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    descricao = table.Column<string>(type: "TEXT", nullable: true),
                    fabricante = table.Column<string>(type: "TEXT", nullable: true),
                    is_ok = table.Column<bool>(type: "INTEGER", nullable: false),
                    modelo = table.Column<string>(type: "TEXT", nullable: true),
                    nome = table.Column<string>(type: "TEXT", nullable: true),
                    nome_exibicao = table.Column<string>(type: "TEXT", nullable: true),
                    nome_sistema = table.Column<string>(type: "TEXT", nullable: true),
                    numero_serial = table.Column<string>(type: "TEXT", nullable: true),
                    particoes = table.Column<int>(type: "INTEGER", nullable: false),
                    rotulo = table.Column<string>(type: "TEXT", nullable: true),
                    sid = table.Column<string>(type: "TEXT", nullable: true),
                    sistema_disco_id = table.Column<int>(type: "INTEGER", nullable: false),
                    status = table.Column<string>(type: "TEXT", nullable: true),
                    tamanho = table.Column<string>(type: "TEXT", nullable: true),
                    tipo_disco = table.Column<int>(type: "INTEGER", nullable: false),
                    tipo_interface = table.Column<string>(type: "TEXT", nullable: true),
                    tipo_media = table.Column<string>(type: "TEXT", nullable: true),
                    total_cilindros = table.Column<ulong>(type: "INTEGER", nullable: false),
                    total_setores = table.Column<ulong>(type: "INTEGER", nullable: false),
                    total_trilhas = table.Column<ulong>(type: "INTEGER", nullable: false),
                    trilhas_por_cilindros = table.Column<ulong>(type: "INTEGER", nullable: false),
                    versao_firmware = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_unidade_armazenamento", x => x.Id);
                    table.CheckConstraint("CK_unidade_armazenamento_sistema_disco_id_Enum", "\"sistema_disco_id\" IN (1, 2, 3, 4, 5)");
                    table.CheckConstraint("CK_unidade_armazenamento_tipo_disco_Enum", "\"tipo_disco\" IN (0, 3, 4, 5, 6)");
                });

            migrationBuilder.CreateTable(
                name: "windows_service",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    apelido = table.Column<string>(type: "TEXT", nullable: false),
                    caminho = table.Column<string>(type: "TEXT", nullable: false),
                    data_instalacao = table.Column<DateTime>(type: "TEXT", nullable: true),
                    descricao = table.Column<string>(type: "TEXT", nullable: true),
                    nome = table.Column<string>(type: "TEXT", nullable: false),
                    status = table.Column<int>(type: "INTEGER", nullable: false),
                    tipo_inicializacao = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_windows_service", x => x.Id);
                    table.CheckConstraint("CK_windows_service_status_Enum", "\"status\" IN (1, 2, 3, 4, 5, 6)");
                    table.CheckConstraint("CK_windows_service_tipo_inicializacao_Enum", "\"tipo_inicializacao\" IN (1, 2, 3, 4)");
                });

            migrationBuilder.CreateTable(
                name: "passo_monitoramento",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    parametro_monitoramento_id = table.Column<int>(type: "INTEGER", nullable: false),
                    categoria_primaria_id = table.Column<int>(type: "INTEGER", nullable: true),
                    categoria_secundaria_id = table.Column<int>(type: "INTEGER", nullable: true),
                    email_envio = table.Column<string>(type: "TEXT", nullable: true),
                    extensao_script = table.Column<int>(type: "INTEGER", nullable: true),
                    finalizado = table.Column<bool>(type: "INTEGER", nullable: false),
                    gatilho_acao_id = table.Column<int>(type: "INTEGER", nullable: false),
                    inicio_verificacao = table.Column<DateTime>(type: "TEXT", nullable: false),
                    quantidade_execucao = table.Column<int>(type: "INTEGER", nullable: false),
                    quantidade_periodo = table.Column<int>(type: "INTEGER", nullable: false),
                    script = table.Column<string>(type: "TEXT", nullable: false),
                    tecnico_id = table.Column<int>(type: "INTEGER", nullable: true),
                    tipo_acao_id = table.Column<int>(type: "INTEGER", nullable: false),
                    tipo_periodo_id = table.Column<int>(type: "INTEGER", nullable: false),
                    total_verificacao = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_passo_monitoramento", x => x.Id);
                    table.CheckConstraint("CK_passo_monitoramento_extensao_script_Enum", "\"extensao_script\" IN (1, 2, 3)");
                    table.CheckConstraint("CK_passo_monitoramento_gatilho_acao_id_Enum", "\"gatilho_acao_id\" IN (1, 2, 3, 4, 5)");
                    table.CheckConstraint("CK_passo_monitoramento_tipo_acao_id_Enum", "\"tipo_acao_id\" IN (1, 2)");
                    table.CheckConstraint("CK_passo_monitoramento_tipo_periodo_id_Enum", "\"tipo_periodo_id\" IN (1, 2, 3, 4)");
                    table.ForeignKey(
                        name: "FK_passo_monitoramento_parametro_monitoramento_parametro_monitoramento_id",
                        column: x => x.parametro_monitoramento_id,
                        principalTable: "parametro_monitoramento",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "dia_semana_tarefa_agendada",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    tarefa_agendada_id = table.Column<int>(type: "INTEGER", nullable: false),
                    dia_da_semana = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_dia_semana_tarefa_agendada", x => x.Id);
                    table.CheckConstraint("CK_dia_semana_tarefa_agendada_dia_da_semana_Enum", "\"dia_da_semana\" IN (0, 1, 2, 3, 4, 5, 6)");
                    table.ForeignKey(
                        name: "FK_dia_semana_tarefa_agendada_tarefa_agendada_tarefa_agendada_id",
                        column: x => x.tarefa_agendada_id,
                        principalTable: "tarefa_agendada",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "dia_tarefa_agendada",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    tarefa_agendada_id = table.Column<int>(type: "INTEGER", nullable: false),
                    dia = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_dia_tarefa_agendada", x => x.Id);
                    table.ForeignKey(
                        name: "FK_dia_tarefa_agendada_tarefa_agendada_tarefa_agendada_id",
                        column: x => x.tarefa_agendada_id,
                        principalTable: "tarefa_agendada",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateIndex(
                name: "IX_dia_semana_tarefa_agendada_tarefa_agendada_id_dia_da_semana",
                table: "dia_semana_tarefa_agendada",
                columns: new[] { "tarefa_agendada_id", "dia_da_semana" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_dia_tarefa_agendada_tarefa_agendada_id_dia",
                table: "dia_tarefa_agendada",
                columns: new[] { "tarefa_agendada_id", "dia" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_passo_monitoramento_parametro_monitoramento_id",
                table: "passo_monitoramento",
                column: "parametro_monitoramento_id");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "acesso_remoto");

            migrationBuilder.DropTable(
                name: "alerta_situacao");

            migrationBuilder.DropTable(
                name: "conexao_rede");

            migrationBuilder.DropTable(
                name: "configuracao");

            migrationBuilder.DropTable(
                name: "configuracao_monitoramento");

            migrationBuilder.DropTable(
                name: "dia_semana_tarefa_agendada");

            migrationBuilder.DropTable(
                name: "dia_tarefa_agendada");

            migrationBuilder.DropTable(
                name: "dispositivo");

            migrationBuilder.DropTable(
                name: "dispositivo_memoria");

            migrationBuilder.DropTable(
                name: "event_log");

            migrationBuilder.DropTable(
                name: "execucao_processo");

            migrationBuilder.DropTable(
                name: "informacoes_dispositivo");

            migrationBuilder.DropTable(
                name: "log");

            migrationBuilder.DropTable(
                name: "passo_monitoramento");

            migrationBuilder.DropTable(
                name: "periferico_dispositivo");

            migrationBuilder.DropTable(
                name: "personalizacao");

            migrationBuilder.DropTable(
                name: "placa_de_video");

            migrationBuilder.DropTable(
                name: "programa");

            migrationBuilder.DropTable(
                name: "sistema");

            migrationBuilder.DropTable(
                name: "unidade_armazenamento");

            migrationBuilder.DropTable(
                name: "windows_service");

            migrationBuilder.DropTable(
                name: "tarefa_agendada");

            migrationBuilder.DropTable(
                name: "parametro_monitoramento");
        }
    }
}
