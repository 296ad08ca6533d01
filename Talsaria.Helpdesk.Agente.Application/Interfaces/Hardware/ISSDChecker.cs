/*
 * Declares two bool checks on a drive string, each testing one disk property.
 */
namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware
{
    public interface ISSDChecker
    {
        bool HasNominalMediaRotationRate(string sDrive);
        bool HasNoSeekPenalty(string sDrive);
    }
}
