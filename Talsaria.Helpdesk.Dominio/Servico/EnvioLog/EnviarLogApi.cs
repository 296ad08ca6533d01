/*
 * Posts a batch of log message strings to the device-logs endpoint and reports whether the call
 * succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Talsaria.Helpdesk.Infraestrutura;

namespace Talsaria.Helpdesk.Dominio.Servico.EnvioLog
{
    public class EnviarLogApi : BaseApi
    {
        public bool EnviarLog(IEnumerable<string> mensagens)
        {
            try
            {
                BaseResponse response = Post<BaseResponse>("api/dispositivos/logs", null, mensagens);
                // Success means exactly status_code 200.
                return response.status_code == 200;
            }
            catch (Exception)
            {
                // Any failure, including network or deserialization errors, becomes false, so the
                // caller keeps its logs.
                return false;
            }
        }
    }
}
