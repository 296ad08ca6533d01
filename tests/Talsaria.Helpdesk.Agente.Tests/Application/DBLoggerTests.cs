using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NSubstitute;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Tests.Application;

[Collection(AgentEnvironment.Collection)]
public class DBLoggerTests
{
    [Fact]
    public async Task TheErrorIsLoggedAndItsTextSaved()
    {
        var logService = Substitute.For<ILogService>();
        var scope = Substitute.For<IServiceScope>();
        scope.ServiceProvider.GetService(typeof(ILogService)).Returns(logService);
        var scopeFactory = Substitute.For<IServiceScopeFactory>();
        scopeFactory.CreateScope().Returns(scope);
        var logger = Substitute.For<ILogger<DBLoggerTests>>();

        DBLoggerExtensions.ScopeFactory = scopeFactory;
        try
        {
            await logger.LogErrorAndSaveToDB(new IOException("disk full"), "Falha ao gravar {Path}", "/tmp/a");
        }
        finally
        {
            DBLoggerExtensions.ScopeFactory = null;
        }

        logger.ReceivedWithAnyArgs(1).Log(LogLevel.Error, default, default(object), default, default);
        await logService.Received(1).AddAsync(Arg.Is<Log>(x => x.Mensagem == "Falha ao gravar /tmp/a disk full"));
        scope.Received(1).Dispose();
    }
}
