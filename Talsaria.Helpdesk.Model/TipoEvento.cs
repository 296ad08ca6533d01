namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// Event codes exchanged with the server over the WebSocket; the numbers are sent on the wire.
    /// </summary>
    public enum TipoEvento
    {
        conexao_remota = 1,
        resposta_conexao = 2,
        cancelamento_empresa = 3,
        nova_conversa = 4,
        atualizacao_chat = 5,
        reconecta_sessao = 6,
        nova_mensagem_chat_client = 7,
        download_arquivo = 8,
        tempo = 9,
        pong_server = 10,
        reinicio_servico = 11,
        enviar_logs = 13,
        simular_teclado = 14,
        get_screen = 15,
        powershell = 16,
        scanner_rede = 17,
        acesso_remoto_aceito_vnc = 18,
        acesso_remoto_aceito_getscreen = 19,
        acesso_remoto_recusado = 20,
        dispositivo_programa_winget = 21
    }
}
