using NSubstitute;
using Talsaria.Helpdesk.Agente.Application.Interfaces.File;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Infrastructure.Winget;

namespace Talsaria.Helpdesk.Agente.Tests.OSInfo;

/// <summary>
/// The tables winget prints for "winget upgrade" and "winget search", read by WingetOperations.
/// </summary>
public class WingetOperationsTests
{
    private readonly List<string> _arguments = new();

    private WingetOperations Winget(string output, int exitCode = 0)
    {
        var helper = Substitute.For<IProcessHelper>();
        helper.LaunchProcess(default, default, default, out _, out _, out _, default, default)
            .ReturnsForAnyArgs(call =>
            {
                _arguments.Add($"{call.ArgAt<string>(0)} {call.ArgAt<string>(1)}");
                // Only line feeds become CR LF: the spinner's lone carriage returns stay as winget writes them.
                call[3] = output.Replace("\n", "\r\n");
                call[4] = string.Empty;
                call[5] = exitCode;
                return true;
            });
        return new WingetOperations(helper, Substitute.For<IFileSearcher>());
    }

    [Fact]
    public async Task TheUpgradeTableGivesOnePackagePerRowUpToTheCount()
    {
        // winget draws a spinner with carriage returns before the header.
        var winget = Winget("   - \r   \\ \r   | \r" + """
            Name                          Id                     Version  Available Source
            -------------------------------------------------------------------------------
            Mozilla Firefox (x64 pt-BR)   Mozilla.Firefox.pt-BR  120.0    121.0     winget
            7-Zip 22.01 (x64)             7zip.7zip              22.01    23.01     winget
            2 upgrades available.
            """);

        var (exitCode, packages) = await winget.ListUpgradesAsync();
        var list = packages.ToList();

        Assert.Equal(0, exitCode);
        Assert.Equal("winget upgrade --accept-source-agreements", Assert.Single(_arguments));
        Assert.Equal(2, list.Count);
        Assert.Equal(("Mozilla Firefox (x64 pt-BR)", "Mozilla.Firefox.pt-BR", "120.0", "121.0", "winget"),
                     (list[0].Name, list[0].Id, list[0].Version, list[0].Available, list[0].Source));
        Assert.Equal("7zip.7zip", list[1].Id);
    }

    [Fact]
    public async Task ASearchReadsTheMatchColumnOnlyWhenWingetPrintsIt()
    {
        var withoutMatch = Winget("""
            Name            Id                Version Source
            ------------------------------------------------
            Git             Git.Git           2.43.0  winget
            Git Extensions  GitExtensionsTe…  4.2.1   winget
            """);
        var withMatch = Winget("""
            Name                Id                          Version Match           Source
            -------------------------------------------------------------------------------
            Visual Studio Code  Microsoft.VisualStudioCode  1.85.1  Moniker: vscode winget
            """);

        var (_, plain) = await withoutMatch.PerformSearchAsync("git");
        var (_, matched) = await withMatch.PerformSearchAsync("vscode");

        Assert.Equal(new[] { ("Git.Git", "2.43.0", "winget", (string)null), ("GitExtensionsTe…", "4.2.1", "winget", null) },
                     plain.Select(x => (x.Id, x.Version, x.Source, x.Correspondence)));
        var code = Assert.Single(matched);
        Assert.Equal(("Moniker: vscode", "winget"), (code.Correspondence, code.Source));
    }

    [Fact]
    public async Task NoTableGivesNoPackagesAndWingetsExitCode()
    {
        var winget = Winget("No package found matching input criteria.", unchecked((int)0x8A150014));

        var (exitCode, packages) = await winget.PerformSearchAsync("nothing-like-this");

        Assert.Equal(unchecked((int)0x8A150014), exitCode);
        Assert.Empty(packages);
    }
}
