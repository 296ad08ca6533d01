/*
 * Compile-time constants for two service names, a restart time, a maximum wait, and the keyboard
 * pipe's name and host.
 */
using Talsaria.Helpdesk.Infraestrutura.Powershell.Session;

namespace Talsaria.Helpdesk.Infraestrutura.Configuracoes
{
    public static class ConfiguracoesServicos
    {
        public const int TEMPO_REINICIAR_SERVICO = 3;
        public const int TEMPO_MAXIMO_ESPERAR_SERVICO = 300000;
        public const string NOME_SERVICO_TALSARIA = "Talsaria.Helpdesk.Agente.Service";
        public const string NOME_SERVICO_TEMPO_REAL = "Talsaria.Helpdesk.Agente.TempoReal";

        /// <summary>
        /// These are const, so their values are copied into referencing assemblies at build time,
        /// and changing one means rebuilding those callers.
        /// </summary>
        public const string NOME_PIPE_TECLADO = "TALSARIA_KEYBOARD_PIPE";
        public const string HOST_PIPE_TECLADO = "localhost";
    }
}
