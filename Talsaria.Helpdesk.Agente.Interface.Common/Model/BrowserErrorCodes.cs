/*
 * Named failure causes that a browser navigation can report, e.g. through
 * IShowWindow.SetNavigationError.
 */
namespace Talsaria.Helpdesk.Agente.Interface.Model
{
    public enum BrowserErrorCodes
    {
        /// <summary>
        /// As the first member, Unknown has value zero, so it is also the enum's default value.
        /// </summary>
        Unknown,
        CertificateCommonNameIsIncorrect,
        CertificateExpired,
        ClientCertificateContainsErrors,
        ServerUnreachable,
        Timeout,
        ErrorHttpInvalidServerResponse,
        ConnectionAborted,
        ConnectionReset,
        Disconnected,
        CannotConnect,
        HostNameNotResolved,
        OperationCanceled,
        RedirectFailed,
        UnexpectedError,
        ValidAuthenticationCredentialsRequired,
        ValidProxyAuthenticationRequired
    }
}
