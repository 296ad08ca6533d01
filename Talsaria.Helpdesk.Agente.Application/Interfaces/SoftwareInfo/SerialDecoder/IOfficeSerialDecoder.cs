using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.SerialDecoder
{
    /// <summary>
    /// Reads Office product keys.
    /// </summary>
    public interface IOfficeSerialDecoder
    {
        /// <summary>
        /// Retorna uma chave incompleta para softwares que não seja a versão completa
        /// </summary>
        /// <param name="softwareName"></param>
        /// <returns>Uma chave Office parcial</returns>
        ValueTask<string> GetPartialKeyAsync(string softwareName);
    }
}
