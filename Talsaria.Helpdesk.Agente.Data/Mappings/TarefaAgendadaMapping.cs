/*
 * Configures the TarefaAgendada entity on "tarefa_agendada": its scalar columns and two
 * one-to-many child collections. The base Configure runs first, then the MapField calls, then the
 * relationships. Both child types point back through a TarefaAgendada navigation and a
 * TarefaAgendadaId foreign key. Both relationships cascade on delete, so the rows in each
 * collection are deleted along with their parent task.
 */
using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.Extensions.Configuration;
using Talsaria.Helpdesk.Agente.Data.Utils;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Data.Mappings
{
    public class TarefaAgendadaMapping(
        IMigrationStatus migrationStatus,
        IDatabaseColumnChecker databaseColumnChecker,
        IConfiguration configuration
    ) : BaseEntityTypeConfigurationDependency<TarefaAgendada>(migrationStatus, databaseColumnChecker, configuration)
    {
        public override void Configure(EntityTypeBuilder<TarefaAgendada> builder)
        {
            base.Configure(builder);
            // The IdDiretiva and Diretiva properties are both required, as are Nome, Tipo, Script,
            // TipoScript and Ativo below.
            MapField(builder, p => p.IdDiretiva, p => p.IdDiretiva, "id_diretiva", propBuilder => propBuilder.IsRequired(true));
            MapField(builder, p => p.Diretiva, p => p.Diretiva, "diretiva", propBuilder => propBuilder.IsRequired(true));
            MapField(builder, p => p.Nome, p => p.Nome, "nome", propBuilder => propBuilder.IsRequired(true));
            MapField(builder, p => p.Tipo, p => p.Tipo, "tipo", propBuilder => propBuilder.IsRequired(true));
            // Data and Hora get no IsRequired(true) callback here.
            MapField(builder, p => p.Data, p => p.Data, "data");
            MapField(builder, p => p.Hora, p => p.Hora, "hora");
            MapField(builder, p => p.Script, p => p.Script, "script", propBuilder => propBuilder.IsRequired(true));
            MapField(builder, p => p.TipoScript, p => p.TipoScript, "tipo_script", propBuilder => propBuilder.IsRequired(true));
            // UltimaExecucao gets no IsRequired(true) callback here, unlike Ativo below.
            MapField(builder, p => p.UltimaExecucao, p => p.UltimaExecucao, "ultima_execucao");
            MapField(builder, p => p.Ativo, p => p.Ativo, "ativo", propBuilder => propBuilder.IsRequired(true));            
            // With DeleteBehavior.Cascade, deleting a task also deletes its
            // DiasSemanaTarefaAgendada rows, so they cannot outlive their parent.
            builder
                .HasMany(f => f.DiasSemanaTarefaAgendada)
                .WithOne(f => f.TarefaAgendada)
                .HasForeignKey(f => f.TarefaAgendadaId)
                .OnDelete(DeleteBehavior.Cascade);

            // This relationship has the same foreign key name and cascade rule as the one above,
            // but on the DiasTarefaAgendada collection.
            builder
                .HasMany(f => f.DiasTarefaAgendada)
                .WithOne(f => f.TarefaAgendada)
                .HasForeignKey(f => f.TarefaAgendadaId)
                .OnDelete(DeleteBehavior.Cascade);            
        }

        protected override string GetTableName()
        {
            return "tarefa_agendada";
        }
    }
}
