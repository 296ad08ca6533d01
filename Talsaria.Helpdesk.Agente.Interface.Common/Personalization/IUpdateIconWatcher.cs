/*
 * Contract for watching a directory, with a filter, for an icon being changed or removed.
 */
using System;

namespace Talsaria.Helpdesk.Agente.Interface.Personalization
{
    public interface IUpdateIconWatcher
    {
        event EventHandler<System.Drawing.Icon> IconChanged;

        event EventHandler IconRemoved;

        void StartMonitor(string directory, string filter);

        void StopMonitor();
    }
}
