using System;
using System.Threading;
using Talsaria.Helpdesk.Agente.TempoReal.Tarefas;
using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Infraestrutura.Sistema;

namespace Talsaria.Helpdesk.Agente.TempoReal
{
    static class Program
    {
        /// <summary>
        /// Pause between two checks of the partner service.
        /// </summary>
        private const int INTERVALO_TAREFAS = 1000;

        /// <summary>
        /// Runs GestorService until Ctrl+C (SIGINT), then stops it.
        /// </summary>
        static void Main()
        {
            Logger.Inicializar("Talsaria.Helpdesk.Agente.TempoReal", "Application", Processo.DiretorioRaiz, "temporeal.log", 5120);

            ITarefa tarefa = new GestorService();

            var parar = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                parar.Set();
            };

            Logger.Corrente.Info("Serviço iniciado.");
            do
            {
                tarefa.Executar();
            }
            while (!parar.WaitOne(INTERVALO_TAREFAS));

            tarefa.Parar();
            Logger.Corrente.Info("Serviço parado.");
        }
    }
}
