/*
 * Monitored resources: CPU, memory, disk space and temperature, numbered 1 to 4.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;

public enum TipoMonitoramento
{
    CPU = 1,
    Memoria = 2,
    EspacoDisco = 3,
    Temperatura = 4
}
