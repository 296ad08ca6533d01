using Fclp;
using Microsoft.Extensions.Logging.Abstractions;
using NSubstitute;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.CommandLine;
using Talsaria.Helpdesk.Agente.Application.Console;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Install;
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
    public async Task AValidClientTokenIsExchangedForTheDeviceToken()
    {
        _validator.ValidateTokenAsync("client-1").Returns(true);
        _httpTokenRequest.RequestHttpTokenAsync("client-1").Returns("device-9");

        Assert.Equal((int)Milestones.SUCCESS, await Installer(null, "--token", "client-1").InstallTokenAsync());
        await _configuracao.Received(1).UpdateTokenAsync("device-9");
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

    [Fact]
    public async Task WithoutAnyDeviceTheServerIsAskedForANewInstallation()
    {
        var systemInfo = Substitute.For<ISystemInfo>();
        systemInfo.GetAllPhysicalAddress(false).Returns(new[] { "00:11:22:33:44:55" });
        var installAPI = Substitute.For<IInstallAPI>();
        installAPI.RequestTokenAsync(Arg.Any<TokenRequestDTO>()).Returns(new InstalacaoResponseDTO { Dispositivos = new(), cliente_id = 4, empresa_id = 2 });
        var creator = Substitute.For<IDeviceInstallationCreator>();
        var installation = new DispositivoInstalacaoDTO();
        creator.CreateDeviceInstallation(4, 2).Returns(installation);
        installAPI.RequestTokenAsync(installation).Returns(new InstalacaoResponseDTO { token = "device-new" });

        var request = new FirstMACHttpTokenRequest(systemInfo, Substitute.For<IDeviceInfo>(), installAPI, creator);

        Assert.Equal("device-new", await request.RequestHttpTokenAsync("client-1"));
    }
}
