using Talsaria.Helpdesk.Agente.Application.Services;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Exceptions;
using Talsaria.Helpdesk.Agente.Domain.Repository;

namespace Talsaria.Helpdesk.Agente.Tests.Application;

public class GenericServiceTests
{
    private class PersonalizacaoRepository : InMemoryRepository<Personalizacao>, IPersonalizacaoRepository { }
    private class ExecucaoProcessoRepository : InMemoryRepository<ExecucaoProcesso>, IExecucaoProcessoRepository { }
    private class ProgramaRepository : InMemoryRepository<Programa>, IProgramaRepository { }

    [Fact]
    public async Task SingleRowIsAddedOnceThenUpdatedInPlace()
    {
        var repository = new PersonalizacaoRepository();
        var service = new PersonalizacaoService(repository);

        Assert.Equal(1, await service.AddOrUpdateAsync(new Personalizacao { HeaderCor = "#000" }));
        await service.AddOrUpdateAsync(new Personalizacao { HeaderCor = "#fff" });

        var row = Assert.Single(repository.Rows);
        Assert.Equal(1, row.Id);
        Assert.Equal("#fff", (await service.GetAsync()).HeaderCor);
    }

    [Fact]
    public async Task ProcessExecutionsAreMatchedByNamePathAndVersion()
    {
        var repository = new ExecucaoProcessoRepository();
        var service = new ExecucaoProcessoService(repository);
        var start = new DateTime(2024, 1, 31, 8, 0, 0);

        await service.AddOrUpdateAsync(new ExecucaoProcesso("vim", start, null, "/usr/bin/vim", "9.0"));
        await service.AddOrUpdateAsync(new ExecucaoProcesso("vim", start, null, "/usr/bin/vim", "9.1"));
        await service.AddOrUpdateAsync(new ExecucaoProcesso("vim", start.AddHours(1), null, "/usr/bin/vim", "9.0"));

        Assert.Equal(2, repository.Rows.Count);
        Assert.Equal(start.AddHours(1), repository.Rows.Single(x => x.Versao == "9.0").DataInicio);
    }

    [Fact]
    public async Task RemovingNothingWritesNothingAndUnknownProgramsAreNotAdded()
    {
        var repository = new ProgramaRepository();
        var service = new ProgramaService(repository);
        await service.AddAsync(new Programa("vim", null, "9.0"));

        Assert.Equal(0, await service.RemoveAsync(x => x.Nome == "emacs"));
        await Assert.ThrowsAsync<SoftwareNotFoundException>(() => service.UpdateVersionAsync(new Programa("emacs", null, "29")));
        Assert.Equal(1, await service.RemoveAsync(x => x.Nome == "vim"));
        Assert.Empty(repository.Rows);
    }
}
