/*
 * Defines the process exit codes: zero for success and negative values for failures.
 */
namespace Talsaria.Helpdesk.Agente.PackageManager;

public static class ResultStatusCodes
{
    public const int SUCCESS = 0;
    public const int PARAM_FAILURE = -1000;
    public const int WINGET_NOT_INSTALLED = -1001;
}
