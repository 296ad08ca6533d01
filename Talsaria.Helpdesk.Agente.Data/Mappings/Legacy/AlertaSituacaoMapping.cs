/*
 * Maps the keyless AlertaSituacao entity through BaseColumnVerifierMapping. That base class is
 * built with a column checker and a database path, and each column goes through MapField instead
 * of a direct Property call.
 */
using Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Talsaria.Helpdesk.Agente.Data.Utils;

namespace Talsaria.Helpdesk.Agente.Data.Mappings.Legacy;

public class AlertaSituacaoMapping : BaseColumnVerifierMapping<AlertaSituacao>
{

    /// <summary>
    /// The constructor only forwards the checker and path to the base class, so every instance has
    /// to be created with both.
    /// </summary>
    public AlertaSituacaoMapping(
        IDatabaseColumnChecker databaseColumnChecker,
        string databasePath) : base(databaseColumnChecker, databasePath)
    {
    }


    public override void Configure(EntityTypeBuilder<AlertaSituacao> builder)
    {
        // Taking the table name from GetTableName keeps the name in one override for this class
        // and its base to share.
        builder.HasNoKey().ToTable(GetTableName());
        MapField(builder, e => e.AlertaTipoId, e => e.AlertaTipoId, "alerta_tipo_id");

        MapField(builder, e => e.Data, e => e.Data, "data");

        MapField(builder, e => e.Situacao, e => e.Situacao, "situacao");

        MapField(builder, e => e.Tag, e => e.Tag, "tag");
    }

    protected override string GetTableName() { return "alerta_situacao"; }
}
