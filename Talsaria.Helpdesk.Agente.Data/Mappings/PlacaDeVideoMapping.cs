/*
 * Maps PlacaDeVideo to its table. The constructor hands its dependencies to the base class, and
 * Configure runs the base setup, then maps sixteen properties to snake_case columns through
 * MapField. GetTableName returns the table name. Seven properties get an IsRequired callback:
 * Nome, MemoriaRAM, ArquiteturaVideo, the three TaxaAtualizacao values and BitsPerPixel. The rest
 * keep the nullability that MapField and EF Core infer.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Talsaria.Helpdesk.Agente.Data.Utils;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Microsoft.Extensions.Configuration;
using Talsaria.Helpdesk.Agente.Domain.Enums;

namespace Talsaria.Helpdesk.Agente.Data.Mappings
{
    public class PlacaDeVideoMapping : BaseEntityTypeConfigurationDependency<PlacaDeVideo>
    {
        public PlacaDeVideoMapping(IMigrationStatus migrationStatus, IDatabaseColumnChecker databaseColumnChecker, IConfiguration configuration) : base(
            migrationStatus, databaseColumnChecker, configuration)
        {
        }

        public override void Configure(EntityTypeBuilder<PlacaDeVideo> builder)
        {
            // Base setup runs first, so the field mappings below are layered on top of it.
            base.Configure(builder);

            MapField(builder, x => x.Nome, x => x.Nome, "nome", propBuilder => { propBuilder.IsRequired(); });

            // Mapped as an ordinary column with no required flag, and no relationship to another
            // table is configured for it here.
            MapField(builder, x => x.IdDispositivo, x => x.IdDispositivo, "id_dispositivo");

            MapField(builder, x => x.ProcessadorVideo, x => x.ProcessadorVideo, "processador_video");

            // MemoriaRAM becomes memoria_ram with the acronym lowered and split off, while
            // BitsPerPixel below becomes bits_per_pixel; each column name is written out by hand
            // rather than derived.
            MapField(builder, x => x.MemoriaRAM, x => x.MemoriaRAM, "memoria_ram", propBuilder => { propBuilder.IsRequired(); });

            MapField(builder, x => x.TipoDAC, x => x.TipoDAC, "tipo_dac");

            MapField(builder, x => x.DriversInstalados, x => x.DriversInstalados, "drivers_instalados");

            MapField(builder, x => x.VersaoDriver, x => x.VersaoDriver, "versao_driver");
            
            MapField(builder, x => x.DataDriver, x => x.DataDriver, "data_driver");
            
            MapField(builder, x => x.ArquiteturaVideo, x => x.ArquiteturaVideo, "arquitetura_video", propBuilder => { propBuilder.IsRequired(); });

            // All three TaxaAtualizacao properties, Maxima, Minima and Atual, are marked required
            // together, so none of them can be left out of the model on its own.
            MapField(builder, x => x.TaxaAtualizacaoMaxima, x => x.TaxaAtualizacaoMaxima, "taxa_atualizacao_maxima", propBuilder => { propBuilder.IsRequired(); });

            MapField(builder, x => x.TaxaAtualizacaoMinima, x => x.TaxaAtualizacaoMinima, "taxa_atualizacao_minima", propBuilder => { propBuilder.IsRequired(); });

            MapField(builder, x => x.TaxaAtualizacaoAtual, x => x.TaxaAtualizacaoAtual, "taxa_atualizacao_atual", propBuilder => { propBuilder.IsRequired(); });

            MapField(builder, x => x.BitsPerPixel, x => x.BitsPerPixel, "bits_per_pixel", propBuilder => { propBuilder.IsRequired(); });

            MapField(builder, x => x.IdInstanciaDispositivo, x => x.IdInstanciaDispositivo, "id_instancia_dispositivo");

            MapField(builder, x => x.Fabricante, x => x.Fabricante, "fabricante");

            MapField(builder, x => x.Resolucao, x => x.Resolucao, "resolucao");
        }

        /// <summary>
        /// Returns the fixed table name through the base class's overridable hook; note the de
        /// between placa and video.
        /// </summary>
        protected override string GetTableName()
        {
            return "placa_de_video";
        }
    }
}
