// Stand-in of the helpdesk server: the device's Windows services of WindowsServiceAPI. What they
// send is kept by RequestRecorder (read back with GET /test/received); each answers BaseResponseDTO.
using HelpdeskServer.Store;

namespace HelpdeskServer.Routes;

public static class WindowsServiceRoutes
{
    private static readonly (string Verb, string Route)[] Routes =
    {
        ("POST", "api/dispositivo-servicos"),
        ("PUT", "api/dispositivo-servicos/exclui"),
        ("DELETE", "api/dispositivo-servicos/exclui-todos")
    };

    public static void MapWindowsServiceRoutes(this WebApplication app)
    {
        foreach (var (verb, route) in Routes)
        {
            app.MapMethods(route, new[] { verb }, (HttpContext context) => J.Result(context, J.Base()));
        }
    }
}
