/*
 * Device role: Servidor (0) or Workstation (1), numbered implicitly.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;
public enum PapelDispositivo
{
    Servidor,
    Workstation
}
