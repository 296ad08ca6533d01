using System.Collections.Generic;
using Talsaria.Helpdesk.Infraestrutura.Data;

namespace Talsaria.Helpdesk.Tests.Dominio
{
    /// <summary>
    /// Plain SQL on the program's database, to lay out tables as an older version left them.
    /// </summary>
    internal class BancoTeste : BaseRepositorio
    {
        public void Executar(string sql)
        {
            Executar(sql, new List<KeyValuePair<string, object>>());
        }

        public string Valor(string sql)
        {
            return ExecutarScalar(sql);
        }
    }
}
