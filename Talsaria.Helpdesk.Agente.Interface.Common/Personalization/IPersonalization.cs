/*
 * Contract for a monitor that reports a new icon to use.
 */
using System;
using System.Drawing;

namespace Talsaria.Helpdesk.Agente.Interface.Personalization
{
    public interface IPersonalization
    {
        event Action<Icon> UpdateIcon;

        void StartMonitor();
        
        void StopMonitor();
    }
}
