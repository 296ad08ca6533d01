/*
 * Converts a scan lookup response into scan parameters. Each call builds a new AutoMapper
 * configuration that maps the two types in both directions, creates a mapper from it and maps the
 * given object.
 */
using AutoMapper;
using Talsaria.Helpdesk.Dominio.Servico.ConexaoRede;
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Dominio.Rede.Extensions
{
    public static class NetworkScannerAutoMapperExtensions
    {
        public static NetworkScanParameters ConvertEscaneamentoResponseToEscaneamentoParametros(BuscarEscaneamentoResponse scan)
        {
            var mapper = new MapperConfiguration(cfg => {
                cfg.CreateMap<BuscarEscaneamentoResponse,NetworkScanParameters>().ReverseMap();
            }).CreateMapper();

            return mapper.Map<NetworkScanParameters>(scan);
        }
    }
}
