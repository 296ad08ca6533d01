using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.Extensions.Configuration;
using Talsaria.Helpdesk.Agente.Data.Utils;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Data.Mappings
{
    /// <summary>
    /// Maps the storage devices onto the unidade_armazenamento table; no column is required.
    /// </summary>
    public class ArmazenamentoMapping : BaseEntityTypeConfigurationDependency<Armazenamento>
    {
        public ArmazenamentoMapping(IMigrationStatus migrationStatus, IDatabaseColumnChecker databaseColumnChecker, IConfiguration configuration)
            : base(migrationStatus, databaseColumnChecker, configuration)
        {
        }

        public override void Configure(EntityTypeBuilder<Armazenamento> builder)
        {
            base.Configure(builder);

            MapField(builder, p => p.Sid, p => p.Sid, "sid");
            MapField(builder, p => p.TipoInterface, p => p.TipoInterface, "tipo_interface");
            MapField(builder, p => p.Fabricante, p => p.Fabricante, "fabricante");
            MapField(builder, p => p.TipoMedia, p => p.TipoMedia, "tipo_media");
            MapField(builder, p => p.Modelo, p => p.Modelo, "modelo");
            MapField(builder, p => p.Nome, p => p.Nome, "nome");
            MapField(builder, p => p.Particoes, p => p.Particoes, "particoes");
            MapField(builder, p => p.NumeroSerial, p => p.NumeroSerial, "numero_serial");
            MapField(builder, p => p.Descricao, p => p.Descricao, "descricao");
            MapField(builder, p => p.NomeExibicao, p => p.NomeExibicao, "nome_exibicao");
            MapField(builder, p => p.VersaoFirmware, p => p.VersaoFirmware, "versao_firmware");
            MapField(builder, p => p.Tamanho, p => p.Tamanho, "tamanho");
            MapField(builder, p => p.Status, p => p.Status, "status");
            MapField(builder, p => p.NomeSistema, p => p.NomeSistema, "nome_sistema");
            MapField(builder, p => p.TotalCilindros, p => p.TotalCilindros, "total_cilindros");
            MapField(builder, p => p.TotalSetores, p => p.TotalSetores, "total_setores");
            MapField(builder, p => p.TotalTrilhas, p => p.TotalTrilhas, "total_trilhas");
            MapField(builder, p => p.TrilhasPorCilindros, p => p.TrilhasPorCilindros, "trilhas_por_cilindros");
            MapField(builder, p => p.IsOk, p => p.IsOk, "is_ok");
            MapField(builder, p => p.Rotulo, p => p.Rotulo, "rotulo");
            MapField(builder, p => p.TipoDisco, p => p.TipoDisco, "tipo_disco");
            MapField(builder, p => p.SistemaDiscoId, p => p.SistemaDiscoId, "sistema_disco_id");
        }

        protected override string GetTableName()
        {
            return "unidade_armazenamento";
        }
    }
}
