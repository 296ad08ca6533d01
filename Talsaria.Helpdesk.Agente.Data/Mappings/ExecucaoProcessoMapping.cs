/*
 * Maps the ExecucaoProcesso entity onto the execucao_processo table with Entity Framework Core.
 * After the base configuration, five properties are bound through MapField. Only Nome and
 * DataInicio are marked required.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Talsaria.Helpdesk.Agente.Data.Utils;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Microsoft.Extensions.Configuration;

namespace Talsaria.Helpdesk.Agente.Data.Mappings
{
    public class ExecucaoProcessoMapping : BaseEntityTypeConfigurationDependency<ExecucaoProcesso>
    {
        /// <summary>
        /// Dependencies are handed to the base class unchanged.
        /// </summary>
        public ExecucaoProcessoMapping(IMigrationStatus migrationStatus, IDatabaseColumnChecker databaseColumnChecker, IConfiguration configuration)
            : base(migrationStatus, databaseColumnChecker, configuration)
        {
        }

        public override void Configure(EntityTypeBuilder<ExecucaoProcesso> builder)
        {
            // The base setup is applied first, and the field mappings follow it.
            base.Configure(builder);

            MapField(builder, p => p.Nome, p => p.Nome, "nome", propBuilder => { propBuilder.IsRequired(true); });
            MapField(builder, p => p.DataInicio, p => p.DataInicio, "data_inicio", propBuilder => { propBuilder.IsRequired(true); });
            // Descricao, Caminho and Versao pass no callback, so they are not marked required
            // here.
            MapField(builder, p => p.Descricao, p => p.Descricao, "descricao");
            MapField(builder, p => p.Caminho, p => p.Caminho, "caminho");
            MapField(builder, p => p.Versao, p => p.Versao, "versao");
        }

        /// <summary>
        /// Returns the table name through the base class override.
        /// </summary>
        protected override string GetTableName()
        {
            return "execucao_processo";
        }
    }
}
