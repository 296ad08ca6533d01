using System;
using System.Collections.Generic;
using System.Threading;
using Talsaria.Helpdesk.Agente.Service.Tarefas;
using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Infraestrutura.Sistema;
using Talsaria.Helpdesk.Infraestrutura.Web;

namespace Talsaria.Helpdesk.Agente.Service
{
    static class Program
    {
        /// <summary>
        /// Pause between two passes over the tasks. Each task keeps its own interval and returns
        /// at once while it is not due, so the pause only bounds how late a task may run.
        /// </summary>
        private const int INTERVALO_TAREFAS = 1000;

        /// <summary>
        /// Runs the service's tasks until Ctrl+C (SIGINT), then stops each of them.
        /// </summary>
        static void Main()
        {
            Logger.Inicializar("Talsaria.Helpdesk.Agente.Service", "Application", Processo.DiretorioRaiz, "service.log", 5120);

            Seguranca.HabilitarCertificado();

            var tarefas = new List<ITarefa>
            {
                new GestorTempoReal(),
                new MonitorProcessamento(),
                new MonitorMemoriaRAM(),
                new MonitorEspacoDisco(),
                new MonitorTemperatura()
            };

            var parar = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                parar.Set();
            };

            Logger.Corrente.Info("Serviço iniciado.");
            do
            {
                foreach (var tarefa in tarefas)
                    tarefa.Executar();
            }
            while (!parar.WaitOne(INTERVALO_TAREFAS));

            foreach (var tarefa in tarefas)
                tarefa.Parar();
            Logger.Corrente.Info("Serviço parado.");
        }
    }
}
