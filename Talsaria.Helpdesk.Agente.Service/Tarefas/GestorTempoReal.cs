/*
 * Each Executar call passes the fixed real-time agent service name to
 * ServicoWindows.IniciaSeParado, and Parar does nothing.
 */
using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Infraestrutura.Sistema;
using System;

namespace Talsaria.Helpdesk.Agente.Service.Tarefas
{
    public class GestorTempoReal : ITarefa
    {
        private const string SERVICE_TEMPOREAL = @"Talsaria.Helpdesk.Agente.TempoReal";

        public void Executar()
        {
            try
            {                
                ServicoWindows.IniciaSeParado(SERVICE_TEMPOREAL);
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so a failure never reaches the caller of
                // Executar.
                Logger.Corrente.Erro(ex);
            }
        }

        public void Parar()
        {
        }
    }
}
