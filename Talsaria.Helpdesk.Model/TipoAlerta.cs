namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// Alert kinds sent to the server; the numbers are the server's, the same the agent sends.
    /// </summary>
    public enum TipoAlerta
    {
        EspacoEmDisco = 1,
        InstalacaoDeSoftware = 2,
        DesintalacaoDeSoftware = 3,
        UsoDeMemoriaRam = 4,
        ExecucaoDeDiretiva = 5,
        TemperaturaAlta = 6,
        InstalacaoNovoDispositivo = 7,
        UsoDeCPU = 10,
        ServicoParado = 11,
        ErroGatilhoAutomacao = 12,
        HelpdeskEventos = 16
    }
}
