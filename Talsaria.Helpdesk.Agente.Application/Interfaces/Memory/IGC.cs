/*
 * Abstraction that triggers a garbage collection through Collect.
 */
using System;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Memory
{
    public interface IGC
    {
        void Collect();
    }
}
