/*
 * Configures the WindowsService entity on the "windows_service" table through the shared
 * dependency-based base class. It runs the base Configure first, then maps seven properties. Only
 * the Nome, Status and TipoInicializacao mappings pass the IsRequired(true) callback.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using System.Data.Common;
using Talsaria.Helpdesk.Agente.Data.Utils;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Data.Mappings
{
    public class WindowsServiceMapping(
        IMigrationStatus migrationStatus,
        IDatabaseColumnChecker databaseColumnChecker,
        IConfiguration configuration
    ) : BaseEntityTypeConfigurationDependency<WindowsService>(migrationStatus, databaseColumnChecker, configuration)
    {
        public override void Configure(EntityTypeBuilder<WindowsService> builder)
        {
            base.Configure(builder);
            // The callback parameter is named i here, but it plays the same role as propBuilder in
            // the other mappings and marks Nome required.
            MapField(builder, p => p.Nome, p => p.Nome, "nome", i => i.IsRequired(true));
            MapField(builder, p => p.Descricao, p => p.Descricao, "descricao");
            MapField(builder, p => p.Apelido, p => p.Apelido, "apelido");
            MapField(builder, p => p.Caminho, p => p.Caminho, "caminho");
            MapField(builder, p => p.Status, p => p.Status, "status", i => i.IsRequired(true));
            MapField(builder, p => p.TipoInicializacao, p => p.TipoInicializacao, "tipo_inicializacao", i => i.IsRequired(true));
            // DataInstalacao gets no IsRequired(true) callback, as with Descricao, Apelido and
            // Caminho.
            MapField(builder, p => p.DataInstalacao, p => p.DataInstalacao, "data_instalacao");
        }

        /// <summary>
        /// The returned name sets the table used for this entity.
        /// </summary>
        protected override string GetTableName()
        {
            return "windows_service";
        }
    }
}
