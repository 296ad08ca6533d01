// Stand-in of the helpdesk server: the routes whose only effect is what they send, which
// RequestRecorder keeps (read back with GET /test/received). Each answers BaseResponseDTO.
using HelpdeskServer.Store;

namespace HelpdeskServer.Routes;

public static class StoredRoutes
{
    private static readonly (string Verb, string Route)[] Routes =
    {
        // AlertAPI
        ("POST", "api/alerta/windows"),
        ("POST", "api/alerta/windows/multiplos"),
        ("PUT", "api/alerta/resolver-multiplos/windows"),
        // DeviceAPI
        ("PUT", "api/Dispositivo"),
        ("PATCH", "api/Dispositivo"),
        ("POST", "api/processo/criar-lista"),
        ("POST", "api/DispositivoDevices"),
        ("POST", "api/DispositivoDevices/exclui"),
        ("DELETE", "api/DispositivoDevices/lista"),
        ("POST", "api/DispositivoProgramas/instalacao-silenciosa-resultado"),
        ("PUT", "api/DispositivoProgramas/atualizar-versao-resultado"),
        // PeripheralDeviceAPI
        ("POST", "api/dispositivo-perifericos"),
        ("PUT", "api/dispositivo-perifericos/exclui"),
        ("DELETE", "api/dispositivo-perifericos/exclui-todos"),
        // GatilhoDispositivoAPI, MonitoringAPI, SendLogAPI
        ("POST", "api/gatilho-dispositivo/executar"),
        ("POST", "api/monitoramento-dispositivo"),
        ("POST", "api/dispositivos/v2/logs"),
        // ScannerAPI
        ("POST", "api/dispositivos/escaneados"),
        ("PUT", "api/scanner/progresso"),
        // RemoteAccessAPI
        ("POST", "apivnc/sessaoremota/informar-falha-configuracao"),
        ("PUT", "apivnc/sessaoremota/finalizar-download/{id}"),
        ("POST", "apivnc/sessaoremota/enviar-email")
    };

    public static void MapStoredRoutes(this WebApplication app)
    {
        foreach (var (verb, route) in Routes)
        {
            app.MapMethods(route, new[] { verb }, (HttpContext context) => J.Result(context, J.Base()));
        }

        // Any other write is kept and answered the same way; any other read is not found.
        app.MapFallback((HttpContext context) =>
            HttpMethods.IsGet(context.Request.Method) ? Results.NotFound() : J.Result(context, J.Base()));
    }
}
