/*
 * Declares an async fetch that returns GatilhoDispositivoDTO and an async execution that takes a
 * domain GatilhoMonitoramento.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.API
{
    public interface IDeviceTriggerAPI
    {
        Task<GatilhoDispositivoDTO> GetTriggersAsync();
        Task ExecuteTriggerAsync(GatilhoMonitoramento trigger);
    }
}
