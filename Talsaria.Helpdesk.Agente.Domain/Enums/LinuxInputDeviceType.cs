/*
 * Linux input device kind: Mouse (0) or Keyboard (1).
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;
public enum LinuxInputDeviceType
{
    Mouse,
    Keyboard
}
