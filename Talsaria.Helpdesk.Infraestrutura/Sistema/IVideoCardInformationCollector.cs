using Talsaria.Helpdesk.Model;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Infraestrutura.Sistema
{
    /// <summary>
    /// Collects every video card present on the machine.
    /// </summary>
    public interface IVideoCardInformationCollector
    {
        /// <summary>
        /// Obtém todas as placas de vídeo do computador.
        /// </summary>
        /// <returns></returns>
        IEnumerable<VideoCardInformation> GetVideoCards();
    }
}
