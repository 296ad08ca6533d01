namespace Talsaria.Helpdesk.Dominio.Servico.EnvioApi
{
    using System.Collections.Generic;

    using Talsaria.Helpdesk.Model;

    /// <summary>
    /// Converts a sequence of T events into AlertaMultiplo alerts.
    /// </summary>
    public interface IConversorAlerta<T>
    {
        IEnumerable<AlertaMultiplo> ObterAlertas(IEnumerable<T> eventos);
    }
}
