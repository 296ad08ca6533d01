-- Tables of Talsaria.Helpdesk.Data.db that the repositories read and write but do not create
-- (they only add columns to them). BaseRepositorio runs this once per process when it opens the
-- file; a table already there is left as it is.

CREATE TABLE IF NOT EXISTS configuracao (
    id INTEGER PRIMARY KEY,
    nome_cliente TEXT,
    nome_contato TEXT,
    email TEXT,
    telefone TEXT,
    id_empresa INTEGER,
    id_cliente INTEGER,
    url_logo TEXT,
    token TEXT,
    idioma INTEGER,
    id_dispositivo INTEGER,
    proxy_porta TEXT,
    proxy_endereco TEXT,
    proxy_usuario TEXT,
    proxy_senha TEXT,
    ultima_verificacao_eventos TEXT,
    browser TEXT,
    identificador TEXT,
    estado_bloqueio_usb_antes_instalacao INTEGER,
    estado_bloqueio_drive_antes_instalacao INTEGER,
    vnc_instalado INTEGER,
    getscreen_instalado INTEGER,
    desinstalado INTEGER,
    atualizando INTEGER
);

CREATE TABLE IF NOT EXISTS conexao_rede (
    sid TEXT,
    nome TEXT,
    descricao TEXT,
    tipo TEXT,
    status TEXT,
    endereco_ipv6 TEXT,
    endereco_ipv4 TEXT,
    mascara_ipv4 TEXT,
    velocidade TEXT,
    dhcp TEXT,
    dhcp_habilitado TEXT,
    endereco_fisico TEXT,
    gateway_padrao TEXT,
    ip_externo TEXT,
    gateway TEXT,
    dns1 TEXT,
    dns2 TEXT
);

CREATE TABLE IF NOT EXISTS dispositivo (
    id INTEGER PRIMARY KEY,
    nome TEXT,
    memoria_ram TEXT,
    tipo INTEGER,
    processador TEXT,
    placa_mae TEXT,
    numero_serial_placa_mae TEXT,
    papel TEXT
);

CREATE TABLE IF NOT EXISTS programa (
    id INTEGER PRIMARY KEY,
    nome TEXT,
    versao TEXT,
    caminho TEXT,
    data_instalacao TEXT,
    empresa TEXT,
    comando_desinstalacao TEXT,
    chave_registro TEXT,
    licensa TEXT,
    chave_parcial TEXT
);

CREATE TABLE IF NOT EXISTS sistema (
    id INTEGER PRIMARY KEY,
    nome TEXT,
    licenca TEXT,
    versao TEXT,
    tipo INTEGER
);

CREATE TABLE IF NOT EXISTS tarefa_agendada (
    id INTEGER PRIMARY KEY,
    id_diretiva INTEGER,
    diretiva TEXT,
    nome TEXT,
    tipo INTEGER,
    data TEXT,
    hora TEXT,
    dias_semana TEXT,
    dias TEXT,
    script TEXT,
    tipo_script INTEGER,
    ativo INTEGER,
    ultima_execucao TEXT
);

CREATE TABLE IF NOT EXISTS unidade_armazenamento (
    sid TEXT,
    data_instalacao TEXT,
    tipo_interface TEXT,
    fabricante TEXT,
    tipo_media TEXT,
    modelo TEXT,
    nome TEXT,
    particoes INTEGER,
    numero_serial TEXT,
    descricao TEXT,
    nome_exibicao TEXT,
    versao_firmware TEXT,
    tamanho TEXT,
    status TEXT,
    nome_sistema TEXT,
    total_cilindros TEXT,
    total_setores TEXT,
    total_trilhas TEXT,
    trilhas_por_cilindros TEXT,
    is_ok INTEGER,
    tipo_disco INTEGER,
    rotulo TEXT,
    sistema_disco_id INTEGER
);

CREATE TABLE IF NOT EXISTS windows_service (
    id INTEGER PRIMARY KEY,
    nome TEXT,
    descricao TEXT,
    apelido TEXT,
    caminho TEXT,
    status INTEGER,
    tipo_inicializacao INTEGER,
    data_instalacao TEXT
);
