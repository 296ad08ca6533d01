/*
 * Script outcome: error text, output text, a nullable status code, and HasError.
 */
namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Scripts
{
    public interface IScriptResult
    {
        string Error { get; }
        string Output { get; }
        int? StatusCode { get; }

        bool HasError();
    }
}
