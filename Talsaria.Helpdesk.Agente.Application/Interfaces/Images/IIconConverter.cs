/*
 * Writes the given bytes to a path as an icon.
 */
namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Images
{
    public interface IIconConverter
    {
        void SaveIcon(byte[] bytes, string path);
    }
}
