/*
 * Contract for a runner started by Iniciar and stopped by Parar, with an unsigned Intervalo, an
 * Executando flag and a TestarCondicao check.
 */
namespace Talsaria.Helpdesk.Infraestrutura.ExecucaoCondicionada
{
    public interface IExecutorComCondicao 
    {
        uint Intervalo { get; set; }

        bool Executando { get;  }

        void Iniciar();

        void Parar();
        bool TestarCondicao();
    }

  
}
