using Talsaria.Helpdesk.Model;
using Talsaria.Helpdesk.Model.Enums;

namespace Talsaria.Helpdesk.Dominio.Servico.Monitoramento
{
    /// <summary>
    /// Sends the monitors' readings. Each method marks the reading with its kind and posts it
    /// under "logs", the shape the server takes for one or more readings.
    /// </summary>
    public class MonitoramentoApi : BaseApi
    {
        public void GravarLogProcessamento(MonitoramentoLog log)
        {
            GravarLog(TipoMonitoramento.Processamento, log);
        }

        public void GravarLogMemoria(MonitoramentoLog log)
        {
            GravarLog(TipoMonitoramento.MemoriaRAM, log);
        }

        public void GravarLogEspacoDisco(MonitoramentoLog log)
        {
            GravarLog(TipoMonitoramento.EspacoDisco, log);
        }

        public void GravarLogTemperatura(MonitoramentoLog log)
        {
            GravarLog(TipoMonitoramento.Temperatura, log);
        }

        private void GravarLog(TipoMonitoramento tipo, MonitoramentoLog log)
        {
            log.tipo_monitoramento = tipo;
            Post<BaseResponse>("api/monitoramento-dispositivo", null, new { logs = new[] { log } });
        }
    }
}
