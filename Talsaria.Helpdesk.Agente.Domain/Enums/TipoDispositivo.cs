/*
 * Device form: Desktop (0) or Celular (1).
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;

public enum TipoDispositivo
{
    Desktop = 0,
    Celular = 1
}
