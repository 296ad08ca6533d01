using System.Diagnostics;
using Talsaria.Helpdesk.Agente.PackageManager;

namespace Talsaria.Helpdesk.Agente.Tests.PackageManager;

/// <summary>
/// Runs the PackageManager program as the agent does, with the winget stand-in (stubs/winget) on
/// PATH and a fresh catalogue state for each test. Exit codes reach the caller as their low byte.
/// </summary>
public class ProgramTests : IDisposable
{
    private readonly string _state = Directory.CreateTempSubdirectory().FullName;

    public void Dispose() => Directory.Delete(_state, true);

    private (int ExitCode, string Output, string Errors) Run(bool withWinget, params string[] args)
    {
        var root = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(root, "stubs", "winget")))
            root = Path.GetDirectoryName(root);

        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Talsaria.Helpdesk.Agente.PackageManager.dll"));
        foreach (var arg in args)
            start.ArgumentList.Add(arg);
        start.Environment["WINGET_STUB_STATE"] = _state;
        start.Environment["PATH"] = (withWinget ? Path.Combine(root, "stubs", "winget") + ":" : "") + "/usr/local/bin:/usr/bin:/bin";

        using var process = Process.Start(start);
        var output = process.StandardOutput.ReadToEndAsync();
        var errors = process.StandardError.ReadToEndAsync();
        process.WaitForExit();
        return (process.ExitCode, output.Result, errors.Result);
    }

    private static int Code(int status) => status & 0xFF;

    [Fact]
    public void CheckWinget_TellsWhetherWingetIsOnThePath()
    {
        Assert.Equal(Code(ResultStatusCodes.SUCCESS), Run(true, "-o", "CheckWinget").ExitCode);
        Assert.Equal(Code(ResultStatusCodes.WINGET_NOT_INSTALLED), Run(false, "-o", "CheckWinget").ExitCode);
    }

    [Fact]
    public void Search_PrintsEachPackageFound()
    {
        var (exitCode, output, _) = Run(true, "-o", "Search", "-a", "vscode");

        Assert.Equal(0, exitCode);
        Assert.Contains("Id: Microsoft.VisualStudioCode", output);
        Assert.Contains("Correspondence: Moniker: vscode", output);
    }

    [Fact]
    public void Install_WritesWingetsOutputToTheFile()
    {
        var file = Path.Combine(_state, "out.txt");

        var (exitCode, _, _) = Run(true, "-o", "Install", "-a", "VideoLAN.VLC", "-f", file);

        Assert.Equal(0, exitCode);
        Assert.Contains("Successfully installed", File.ReadAllText(file));
        Assert.NotEqual(0, Run(true, "-o", "Install", "-a", "Unknown.Package").ExitCode);
    }

    [Fact]
    public void ListUpgradesAndUpgrade_FollowWhatWasUpgraded()
    {
        var (exitCode, output, _) = Run(true, "-o", "ListUpgrades");
        Assert.Equal(0, exitCode);
        Assert.Contains("Id: Git.Git" + Environment.NewLine + "Name: Git" + Environment.NewLine + "Version: 2.43.0" + Environment.NewLine + "Available: 2.44.0", output);

        Assert.Equal(0, Run(true, "-o", "Upgrade", "-a", "Git.Git").ExitCode);

        Assert.DoesNotContain("Id: Git.Git", Run(true, "-o", "ListUpgrades").Output);
    }

    [Fact]
    public void MissingArgumentOrOption_IsAParameterFailure()
    {
        var (exitCode, _, errors) = Run(true, "-o", "Install");
        Assert.Equal(Code(ResultStatusCodes.PARAM_FAILURE), exitCode);
        Assert.Contains(Talsaria.Helpdesk.Agente.Linguagem.Resources.MSG_ARGUMENT_NOT_SPECIFIED, errors);

        (exitCode, _, errors) = Run(true, "-a", "Git.Git");
        Assert.Equal(Code(ResultStatusCodes.PARAM_FAILURE), exitCode);
        Assert.Contains("option", errors);
    }
}
