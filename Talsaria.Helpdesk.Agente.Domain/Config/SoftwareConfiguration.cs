/*
 * Compile-time string constants for service names and a password. Const values are inlined into
 * each caller when it is built.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Config;

public sealed class SoftwareConfiguration
{
    public const string GETSCREEN_SERVICE_NAME = "Remote connection Client";
    public const string TALSARIA_PASS = "<PASSWORD>";
    public const string VNC_SERVICE_ORIGINAL = "uvnc_service";
    public const string VNC_SERVICE_TALSARIA = "uvnc_service_talsaria";
}
