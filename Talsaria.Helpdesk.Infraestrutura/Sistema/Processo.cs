using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Talsaria.Helpdesk.Infraestrutura.Sistema
{
    public static class Processo
    {
        /// <summary>
        /// Pasta do programa em execução, onde ficam o banco de dados e os logs.
        /// </summary>
        public static string DiretorioRaiz
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        public static List<Process> BuscarTodosProcessos()
        {
            return Process.GetProcesses().ToList();
        }

        /// <summary>
        /// Versão do programa em execução.
        /// </summary>
        public static string ObterVersao()
        {
            Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            return assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// Percentual de processador usado pelo processo de nome informado, medido em um intervalo
        /// de um segundo e dividido pelo número de núcleos.
        /// </summary>
        public static double ObterTotalProcessamento(string nomeProcesso)
        {
            using (var contador = new PerformanceCounter("Process", "% Processor Time", nomeProcesso, true))
            {
                // The first reading of a counter is always 0; the second covers the interval.
                contador.NextValue();
                Thread.Sleep(1000);
                return contador.NextValue() / Environment.ProcessorCount;
            }
        }

        /// <summary>
        /// Executa o programa e espera o fim, devolvendo as saídas e o código de retorno.
        /// </summary>
        public static void ExecutarPrograma(string caminho, string parametros, out string saida, out string erros, out int codigoRetorno)
        {
            var info = new ProcessStartInfo(caminho, parametros)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };

            using (var processo = Process.Start(info))
            {
                // Standard error is read on its own task so neither pipe can fill up and block
                // the program.
                var leituraErros = processo.StandardError.ReadToEndAsync();
                saida = processo.StandardOutput.ReadToEnd();
                processo.WaitForExit();
                erros = leituraErros.Result;
                codigoRetorno = processo.ExitCode;
            }
        }
    }
}
