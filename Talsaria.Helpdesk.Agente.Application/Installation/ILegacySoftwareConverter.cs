/*
 * Declares handler registration, async conversion from a database path, and a separate synchronous
 * database removal.
 */
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Installation
{
    public interface ILegacySoftwareConverter
    {
        void AddHandler(IEntityConverterHandler handler);
        Task ConvertDataFromOldApplication(string dbPath);
        void RemoveDatabase();
    }
}
