namespace Talsaria.Helpdesk.Dominio.Servico.EnvioLog
{
    using System;

    /// <summary>
    /// Disposable log sender that raises DadosEnviados; EnviarLogs takes a quantity.
    /// </summary>
    public interface IEnviarLogService : IDisposable
    {
        event EventHandler DadosEnviados;

        void EnviarLogs(int quantidade);
    }
}
