namespace Talsaria.Helpdesk.Dominio.Servico.Alerta
{
    using Talsaria.Helpdesk.Model;
    using System.Collections.Generic;

    /// <summary>
    /// Contract for sending one alert or a list, and for resolving an alert.
    /// </summary>
    public interface IEnvioAlerta
    {
        void Enviar(Model.Alerta alerta);

        void EnviarLista(IEnumerable<Model.Alerta> alertas);

        void Resolver(Model.Alerta alerta);
    }
}
