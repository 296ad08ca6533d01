/*
 * Maps the keyless AcessoRemoto entity onto the "acesso_remoto" table, binding each property to
 * its column name by hand. No dependencies are injected, so every column mapping is fixed here,
 * unlike the mappings built on the checker-based base classes.
 */
using Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Talsaria.Helpdesk.Agente.Data.Mappings.Legacy;

public class AcessoRemotoMapping : IEntityTypeConfiguration<AcessoRemoto>
{
    public void Configure(EntityTypeBuilder<AcessoRemoto> builder)
    {
        // HasNoKey makes this a keyless entity, so EF Core can query it but will not track,
        // insert, update or delete its rows through SaveChanges.
        builder.HasNoKey().ToTable("acesso_remoto");

        builder.Property(e => e.AcessaAposExpiracaoTempo).HasColumnName("acessa_apos_expiracao_tempo");

        // This column name is written in camel case, while every other column here uses snake
        // case.
        builder.Property(e => e.ClientVnc).HasColumnName("clientVnc");

        builder.Property(e => e.Data).HasColumnName("data");

        builder.Property(e => e.Empresa).HasColumnName("empresa");

        builder.Property(e => e.EnderecoRepeater).HasColumnName("endereco_repeater");

        builder.Property(e => e.Foto).HasColumnName("foto");

        // Id is mapped as a plain column, not a key, because of the HasNoKey call above.
        builder.Property(e => e.Id).HasColumnName("id");

        builder.Property(e => e.NomeComputador).HasColumnName("nome_computador");

        builder.Property(e => e.NomeUsuario).HasColumnName("nome_usuario");

        builder.Property(e => e.ParametrosInifile).HasColumnName("parametros_inifile");

        builder.Property(e => e.PortaRepeater).HasColumnName("porta_repeater");

        builder.Property(e => e.Status).HasColumnName("status");

        builder.Property(e => e.Tempo).HasColumnName("tempo");

        builder.Property(e => e.Tipo).HasColumnName("tipo");

        builder.Property(e => e.Token).HasColumnName("token");

        builder.Property(e => e.Usuario).HasColumnName("usuario");
    }
}
