/*
 * Task that starts a Windows service when it is found stopped, logging failures instead of
 * rethrowing them.
 */
using System;
using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Infraestrutura.Sistema;

namespace Talsaria.Helpdesk.Agente.TempoReal.Tarefas
{
    public class GestorService : ITarefa
    {
        private const String SERVICE = "Talsaria.Helpdesk.Agente.Service";

        public void Executar()
        {
            try
            {
                ServicoWindows.IniciaSeParado(SERVICE);
            }
            catch (Exception e)
            {
                // Errors from the start attempt are logged and swallowed, so they don't reach the
                // task's caller.
                Logger.Corrente.Erro(e);
            }
        }

        /// <summary>
        /// Has nothing to stop, since each Executar call finishes its work before returning.
        /// </summary>
        public void Parar()
        {
        }
    }
}
