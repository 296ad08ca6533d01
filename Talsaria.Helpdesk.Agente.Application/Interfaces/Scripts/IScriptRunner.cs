/*
 * Asynchronously runs the script of a TarefaAgendada and returns an IScriptResult; timeout
 * defaults to 60000.
 */
using Talsaria.Helpdesk.Agente.Domain.Entities;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Scripts
{
    public interface IScriptRunner
    {
        ValueTask<IScriptResult> RunAsync(TarefaAgendada tarefa, int timeout = 60000);
    }
}
