using System.IO;
using System.Linq;
using Talsaria.Helpdesk.Infraestrutura.Sistema;
using Talsaria.Helpdesk.Infraestrutura.WebSocket;
using Xunit;

namespace Talsaria.Helpdesk.Tests.Infraestrutura
{
    /// <summary>
    /// On this machine (Linux, Mono) there is no WMI, registry or hardware sensor: each call
    /// answers from what the system has or takes its fallback.
    /// </summary>
    [Collection("Banco")]
    public class SistemaTests
    {
        [Fact]
        public void UnidadesSemDiscoFisicoTomamOTipoDaUnidade()
        {
            var raiz = Dispositivo.ListarUnidadesArmazenamento().FirstOrDefault(x => x.nome == "/");

            Assert.NotNull(raiz);
            Assert.Equal(DriveType.Fixed, raiz.tipo_drive);
            Assert.Equal("Fixed hard disk media", raiz.tipo_media);
            Assert.EndsWith(" GB", raiz.Size);
            Assert.False(raiz.PossuiFalha());
        }

        [Fact]
        public void SemWmiNemSensoresAsMedidasDaoZero()
        {
            Assert.Equal(0, Dispositivo.ObterUsoMemoriaRam());
            Assert.Equal(0, Dispositivo.ObterUsoProcessador());
            Assert.Equal(0, Dispositivo.ObterTemperaturaCpuCelsius());
            Assert.Empty(Dispositivo.ListarPerifericos());
        }

        [Fact]
        public void RedeDaMaquinaDaIpEMascara()
        {
            string ip = Sistema.ObterIpInterno();

            Assert.NotEmpty(ip);
            Assert.Matches(@"^255\.\d+\.\d+\.\d+$", InterfaceRede.ObterMascara(ip));
            Assert.Null(InterfaceRede.ObterMascara("203.0.113.250"));
            Assert.Matches("^([0-9A-F]{2}:){5}[0-9A-F]{2}$", Sistema.ObterEnderecoFisico());
        }

        [Fact]
        public void ForaDoWindowsOWebSocketEDoWebsocketSharp()
        {
            Assert.False(Sistema.IsMaiorIgualWin8());
            Assert.IsType<WebSocketSharpClient>(WebSocketUtils.CriarWebSocketEspecificoSO(null));
        }
    }
}
