/*
 * Declares a parameterless RollBack and a terminate call that takes a name and a path.
 */
namespace Talsaria.Helpdesk.Agente.Application.Installation
{
    public interface ILegacySoftwareFinalizer
    {
        void RollBack();
        void TerminateSoftware(string name, string path);
    }
}
