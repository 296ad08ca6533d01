namespace Talsaria.Helpdesk.Dominio.Servico.EnvioApi
{
    /// <summary>
    /// Contract that collects events of type T, saves them, and sends alerts.
    /// </summary>
    public interface IControleEnvioAPI<T>
    {
        void AdicionarEvento(T eventLogInfo);

        void SalvarInformacoes();

        void EnviarAlertas(int quantidade);
    }
}
