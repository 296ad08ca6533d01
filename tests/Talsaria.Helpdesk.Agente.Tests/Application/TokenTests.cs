using Fclp;
using Microsoft.Extensions.Logging.Abstractions;
using NSubstitute;
using Talsaria.Helpdesk.Agente.Application.CommandLine;
using Talsaria.Helpdesk.Agente.Application.Console;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Token;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Application.Token;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Tests.Application;

public class TokenTests
{
    private readonly IConfiguracaoService _configuracao = Substitute.For<IConfiguracaoService>();
    private readonly ITokenValidator _validator = Substitute.For<ITokenValidator>();
    private readonly IHttpTokenRequest _httpTokenRequest = Substitute.For<IHttpTokenRequest>();

    private InstallTokenCommandLineArgs Installer(string storedToken, params string[] args)
    {
        _configuracao.GetAsync().Returns(new Configuracao { Token = storedToken });
        var commandLine = Substitute.For<ICommandLineInterface>();
        commandLine.GetCommandLineArgs().Returns(args);
        return new InstallTokenCommandLineArgs(Substitute.For<IConsole>(), _configuracao, _validator, _httpTokenRequest,
            new FluentCommandLineParser(), commandLine, NullLogger<InstallTokenCommandLine>.Instance);
    }

    [Fact]
    public async Task AnInvalidOrAlreadyStoredTokenStoresNothing()
    {
        _validator.ValidateTokenAsync("bad").Returns(false);

        Assert.Equal((int)Milestones.INVALID_OPTION_MENU, await Installer("", "-t", "bad").InstallTokenAsync());
        Assert.Equal((int)Milestones.PREVIOUS_INSTALLATY, await Installer("device-9", "-t", "client-1").InstallTokenAsync());
        await _configuracao.DidNotReceiveWithAnyArgs().UpdateTokenAsync(default);
        await _httpTokenRequest.DidNotReceiveWithAnyArgs().RequestHttpTokenAsync(default);
    }
}
