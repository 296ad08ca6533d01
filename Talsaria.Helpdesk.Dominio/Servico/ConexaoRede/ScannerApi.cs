/*
 * Network-scan client and its payloads: a scan is looked up by IP, found devices are posted in
 * bulk, progress is sent with PUT, and the scan is closed by ID. The escaneamento_id returned by
 * BuscarEscaneamento is the key that InformarProgresso and FinalizarEscaneamento send back. Every
 * call targets a relative api path with null as the second argument, and only BuscarEscaneamento
 * hands its response to the caller.
 */
using Talsaria.Helpdesk.Model;
using System;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Dominio.Servico.ConexaoRede
{
    public class ScannerApi : BaseApi
    {
        public BuscarEscaneamentoResponse BuscarEscaneamento(string ip )
        {
            var response = Post<BuscarEscaneamentoResponse>("api/scanner/buscar/escaneamento",null, new BuscarEscaneamentoRequest{
                ip = ip
            });
            return response;
        }

        public void CriarDispositivosEscaneados(IEnumerable<DispositivoEscaneado> dispositivos)
        {
             Post<BaseResponse>("api/dispositivos/escaneados",null, new DispositivoEscaneadoRequest
            {
                dispositivos = dispositivos
            });
        }
        
        /// <summary>
        /// Sends an anonymous object whose property names follow the snake_case fields of the other
        /// requests, passing tempoEstimado as a TimeSpan.
        /// </summary>
        public void InformarProgresso(int id, int progresso, TimeSpan tempoEstimado)
        {
             
            Put<BaseResponse>("api/scanner/progresso", (string )null,(object) new
            {
                escaneamento_id = id,
                percentual = progresso,
                tempo_estimado = tempoEstimado
            });
        }

        public void FinalizarEscaneamento(int id)
        {
             Post<BaseResponse>("api/scanner/finalizar", null ,new FinalizarEscaneamentoRequest
            {
                escaneamento_id = id
            });
        }
    }

    #region ConexaoRede


    public class BuscarEscaneamentoRequest
    {
        public string ip { get; set; }
    }
    public class DispositivoEscaneadoRequest
    {
        public IEnumerable<DispositivoEscaneado> dispositivos { get; set; }
    }
    public class FinalizarEscaneamentoRequest
    {
        public int escaneamento_id { get; set; }
    }

    /// <summary>
    /// Unlike the other responses it does not derive from BaseResponse; the settings are nullable
    /// ints, so callers must handle null.
    /// </summary>
    public class BuscarEscaneamentoResponse
    {
        public int escaneamento_id { get; set; }
        public int? icmp_timeout { get; set; }
        public int? progresso_notificacao { get; set; }
        public int? quantidade_dispositivos_por_requisicao { get; set; }
    }
    #endregion


}
