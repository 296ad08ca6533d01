/*
 * Maps the Log entity to the log table. The base class receives the injected dependencies and does
 * the shared setup, and the only column mapped here is mensagem, which is marked required.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Talsaria.Helpdesk.Agente.Data.Utils;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Linguagem;
using Microsoft.Extensions.Configuration;

namespace Talsaria.Helpdesk.Agente.Data.Mappings
{
    public class LogMapping : BaseEntityTypeConfigurationDependency<Log>
    {
        public LogMapping(IMigrationStatus migrationStatus, 
                          IDatabaseColumnChecker databaseColumnChecker, IConfiguration configuration) 
            : base(migrationStatus, databaseColumnChecker, configuration)
        {
        }

        protected override string GetTableName()
        {
            return "log";
        }

        public override void Configure(EntityTypeBuilder<Log> builder)
        {
            base.Configure(builder);
            
            // IsRequired makes the message column non-nullable in the EF Core model.
            MapField(builder, p => p.Mensagem, p => p.Mensagem, "mensagem", propBuilder => propBuilder.IsRequired());
        }
    }
}
