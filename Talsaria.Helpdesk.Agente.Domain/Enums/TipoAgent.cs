/*
 * Agent platform: Windows, Android, Linux or Mac, numbered 1 to 4.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;

public enum TipoAgent
{
    Windows = 1,
    Android = 2,
    Linux = 3,
    Mac = 4
}
