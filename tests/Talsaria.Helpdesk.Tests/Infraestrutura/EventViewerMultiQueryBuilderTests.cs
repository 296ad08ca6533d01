using System;
using System.Diagnostics.Tracing;
using Talsaria.Helpdesk.Infraestrutura.EventViewer;
using Xunit;

namespace Talsaria.Helpdesk.Tests.Infraestrutura
{
    public class EventViewerMultiQueryBuilderTests
    {
        [Fact]
        public void ConsultaPadraoBuscaSoEventosCriticos()
        {
            var builder = new EventViewerMultiQueryBuilder();
            builder[EventLevel.Error].And(new ParentesesQuery("System/EventID=41"));

            Assert.Equal("*[System/Level=1]", builder.CreateDefaultQuery().BuildQuery(true));
            Assert.Equal(EventLevel.Critical, Assert.Single(builder.GetLevels()));
        }

        [Fact]
        public void NiveisSeJuntamComOrECadaUmLevaSuasCondicoes()
        {
            var builder = new EventViewerMultiQueryBuilder().CreateDefaultQuery();
            builder[EventLevel.Error].And(new ParentesesQuery(new Query("System/EventID=41").Or("System/EventID=6008")));
            builder[EventLevel.Warning].And(new ParentesesQuery(string.Empty));

            const string esperado = "*[System/Level=1] or *[System/Level=2 and (System/EventID=41 or System/EventID=6008)] or *[System/Level=3]";
            Assert.Equal(esperado, builder.BuildQuery(true));
            Assert.Equal(esperado, builder.BuildQuery(true));
        }

        [Fact]
        public void IntervaloDeTempoVaiEmUtcDentroDoNo()
        {
            var consulta = new EventQuery("System/Level=2").And("System/EventID=7034");
            var inicio = new DateTime(2024, 3, 1, 10, 0, 0, DateTimeKind.Utc);

            Assert.Equal("*[System/Level=2 and System/EventID=7034 and System/TimeCreated/@SystemTime >= '2024-03-01T10:00:00.0000000Z'"
                         + " and System/TimeCreated/@SystemTime <= '2024-03-01T11:00:00.0000000Z']",
                consulta.BuildQueryWithTimestamp(inicio, inicio.AddHours(1)));
        }
    }
}
