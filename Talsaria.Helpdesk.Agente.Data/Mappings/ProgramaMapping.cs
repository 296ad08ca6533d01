/*
 * Configures the Programa entity on the "programa" table. The dependencies from the primary
 * constructor go straight to BaseEntityTypeConfigurationDependency. The base Configure runs first,
 * and then each property goes through MapField with its column name. Only the Nome mapping is
 * given the optional builder callback, so it is the one column marked required here.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using System.Data.Common;
using Talsaria.Helpdesk.Agente.Data.Utils;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Data.Mappings
{
    public class ProgramaMapping(
        IMigrationStatus migrationStatus,
        IDatabaseColumnChecker databaseColumnChecker,
        IConfiguration configuration
    ) : BaseEntityTypeConfigurationDependency<Programa>(migrationStatus, databaseColumnChecker, configuration)
    {
        public override void Configure(EntityTypeBuilder<Programa> builder)
        {
            // Calling the base Configure first lets the field mappings below build on whatever it
            // sets up.
            base.Configure(builder);

            // The Nome property is stored in a column named "programa", not "nome", and the
            // callback marks it required.
            MapField(builder, x => x.Nome, x => x.Nome, "programa", propBuilder => propBuilder.IsRequired(true));
            MapField(builder, x => x.Versao, x => x.Versao, "versao");
            MapField(builder, x => x.LocalInstalacao, x => x.LocalInstalacao, "local_instalacao");
            MapField(builder, x => x.DataInstalacao, x => x.DataInstalacao, "data_instalacao");
            MapField(builder, x => x.Empresa, x => x.Empresa, "empresa");
            MapField(builder, x => x.ComandoDesinstalacao, x => x.ComandoDesinstalacao, "comando_desinstalacao");
            MapField(builder, x => x.ChaveRegistro, x => x.ChaveRegistro, "chave_registro");
            MapField(builder, x => x.ChaveLicenca, x => x.ChaveLicenca, "chave_licenca");
            MapField(builder, x => x.ChaveParcial, x => x.ChaveParcial, "chave_parcial");
            MapField(builder, x => x.IdWinget, x => x.IdWinget, "id_winget");
            // VersaoDisponivel and the other fields from the Versao mapping onward pass no
            // callback, so they get no IsRequired(true) setting here.
            MapField(builder, x => x.VersaoDisponivel, x => x.VersaoDisponivel, "versao_disponivel");
        }

        /// <summary>
        /// The returned name is the one passed to the table mapping by the shared base.
        /// </summary>
        protected override string GetTableName()
        {
            return "programa";
        }
    }
}
