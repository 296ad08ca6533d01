/*
 * Declares one async read that returns VideoCardInformation entries through a ValueTask.
 */
using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware
{
    public interface IVideoCardInformationCollector
    {
        ValueTask<IEnumerable<VideoCardInformation>> GetVideoCardsAsync();
    }
}
