/*
 * Alert categories such as disk space, software changes, RAM, CPU and stopped services; the
 * numbers skip 8, 9 and 13 to 15.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;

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
    EventViewer = 16
}
