/*
 * Supplies product-key configuration entries as a sequence of ConfiguracaoChaveProduto.
 */
using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.SerialDecoder
{
    public interface ISerialConfigFile
    {
        IEnumerable<ConfiguracaoChaveProduto> GetSerialConfigurations();
    }
}
