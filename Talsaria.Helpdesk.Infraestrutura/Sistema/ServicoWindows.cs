using System;
using System.ServiceProcess;
using Talsaria.Helpdesk.Infraestrutura.Configuracoes;

namespace Talsaria.Helpdesk.Infraestrutura.Sistema
{
    public static class ServicoWindows
    {
        /// <summary>
        /// Inicia o serviço quando ele está parado e espera até ele estar em execução. Um serviço
        /// que não existe lança a exceção do ServiceController.
        /// </summary>
        public static void IniciaSeParado(string nome)
        {
            using (var servico = new ServiceController(nome))
            {
                if (servico.Status != ServiceControllerStatus.Stopped)
                    return;

                servico.Start();
                servico.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMilliseconds(ConfiguracoesServicos.TEMPO_MAXIMO_ESPERAR_SERVICO));
            }
        }
    }
}
