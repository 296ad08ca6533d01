using Microsoft.Extensions.Logging.Abstractions;
using NSubstitute;
using Talsaria.Helpdesk.Agente.Application.Interfaces.File;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware;
using Talsaria.Helpdesk.Agente.Application.SoftwareInfo.InstalledSoftware;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.InstalledSoftware;

namespace Talsaria.Helpdesk.Agente.Tests.OSInfo;

/// <summary>
/// The Linux software inventory: the package managers on the outputs their tools print, the
/// orchestrator's rules; the whole chain on this machine runs in AgentJobsTests.
/// </summary>
public class InstalledSoftwareTests
{
    /// <summary>
    /// A process helper whose every run prints output.
    /// </summary>
    private static IProcessHelper Prints(string output)
    {
        var helper = Substitute.For<IProcessHelper>();
        helper.LaunchProcess(default, default, default, out _, out _, out _, default, default)
            .ReturnsForAnyArgs(call =>
            {
                call[3] = output.ReplaceLineEndings("\n");
                call[4] = string.Empty;
                call[5] = 0;
                return true;
            });
        return helper;
    }

    private static ISoftwarePackageManager Manager(string tool, params string[] names)
    {
        var manager = Substitute.For<ISoftwarePackageManager>();
        manager.GetToolName().Returns(tool);
        manager.GetInstalledPackages().Returns(names.Select(x => new ProgramaModel(x, null)).ToList());
        return manager;
    }

    [Fact]
    public void DpkgKeepsOnlyInstalledPackagesAndDropsTheMaintainersAddress()
    {
        var manager = new DpkgSoftwarePackageManager(Prints(
            "ii \tadduser\t3.134\tDebian Adduser Developers <adduser@packages.debian.org>\n" +
            "rc \tlibreoffice-core\t4:7.4.7-1\tDebian LibreOffice Maintainers <debian-openoffice@lists.debian.org>\n" +
            "hi \tlibc6:i386\t2.36-9+deb12u4\tGNU Libc Maintainers <debian-glibc@lists.debian.org>\n"));

        var packages = manager.GetInstalledPackages().ToList();

        Assert.Equal(new[] { "adduser", "libc6:i386" }, packages.Select(x => x.Nome));
        Assert.Equal("3.134", packages[0].Versao);
        Assert.Equal("Debian Adduser Developers", packages[0].Empresa);
    }

    [Fact]
    public void RpmGivesTheInstallTimeAndNoVendorForNone()
    {
        var manager = new RpmSoftwarePackageManager(Prints(
            "bash\t5.2.15-3.fc38\tFedora Project\t1682467200\n" +
            "gpg-pubkey\teb10b464-6202d9c6\t(none)\t1682467300\n"));

        var packages = manager.GetInstalledPackages().ToList();

        Assert.Equal("5.2.15-3.fc38", packages[0].Versao);
        Assert.Equal("Fedora Project", packages[0].Empresa);
        Assert.Equal(DateTimeOffset.FromUnixTimeSeconds(1682467200).LocalDateTime, packages[0].DataInstalacao);
        Assert.Null(packages[1].Empresa);
    }

    [Fact]
    public void SnapSkipsTheHeaderAndTheVerifiedPublisherMark()
    {
        var manager = new SnapSoftwarePackageManager(Prints("""
            Name      Version    Rev    Tracking       Publisher   Notes
            core20    20230126   1822   latest/stable  canonical✓  base
            firefox   121.0-1    3504   latest/stable  mozilla**   -
            """));

        var packages = manager.GetInstalledPackages().ToList();

        Assert.Equal(new[] { "core20", "firefox" }, packages.Select(x => x.Nome));
        Assert.Equal(new[] { "canonical", "mozilla" }, packages.Select(x => x.Empresa));
        Assert.Equal("121.0-1", packages[1].Versao);
    }

    [Fact]
    public void FlatpakKeysApplicationsByTheirIdAndKeepsNamesWithSpaces()
    {
        var manager = new FlatpakSoftwarePackageManager(Prints("GNU Image Manipulation Program\torg.gimp.GIMP\t2.10.34\nFlatseal\tcom.github.tchx84.Flatseal\t\n"));

        var packages = manager.GetInstalledPackages().ToList();

        Assert.Equal("GNU Image Manipulation Program", packages[0].Nome);
        Assert.Equal("org.gimp.GIMP", packages[0].ChaveRegistro);
        Assert.Equal(string.Empty, packages[1].Versao);
    }

    [Fact]
    public void AManagerWhoseToolIsMissingIsNotAsked()
    {
        var fileSearcher = Substitute.For<IFileSearcher>();
        fileSearcher.GetFullPath(default).ReturnsForAnyArgs(call => call.Arg<string>() == "dpkg-query" ? "/usr/bin/dpkg-query" : null);
        var dpkg = Manager("dpkg-query", "bash");
        var snap = Manager("snap", "core20");
        var orchestrator = new SoftwarePackageManagerOrchestrator(fileSearcher, NullLogger<SoftwarePackageManagerOrchestrator>.Instance);
        orchestrator.AddSoftwarePackageManager(dpkg);
        orchestrator.AddSoftwarePackageManager(snap);

        Assert.Equal(new[] { "bash" }, orchestrator.GetPackages().Select(x => x.Nome));
        snap.DidNotReceive().GetInstalledPackages();
    }

    [Fact]
    public void AFailingManagerDoesNotHideTheOthers()
    {
        var fileSearcher = Substitute.For<IFileSearcher>();
        fileSearcher.GetFullPath(default).ReturnsForAnyArgs("/usr/bin/tool");
        var rpm = Manager("rpm");
        rpm.GetInstalledPackages().Returns(_ => throw new InvalidOperationException("rpmdb open failed"));
        var orchestrator = new SoftwarePackageManagerOrchestrator(fileSearcher, NullLogger<SoftwarePackageManagerOrchestrator>.Instance);
        orchestrator.AddSoftwarePackageManager(Manager("dpkg-query", "bash", "dpkg"));
        orchestrator.AddSoftwarePackageManager(rpm);
        orchestrator.AddSoftwarePackageManager(Manager("flatpak", "org.gimp.GIMP"));

        Assert.Equal(new[] { "bash", "dpkg", "org.gimp.GIMP" }, orchestrator.GetPackages().Select(x => x.Nome));
    }

    [Fact]
    public void ThePackageManagerProgramsListingGivesOnePackagePerBlock()
    {
        var output = """
            Id: Git.Git
            Name: Git
            Version: 2.40.0
            Available: 2.43.0
            Source: winget
            ----------------
            Id: Mozilla.Firefox
            Name: Mozilla Firefox: ESR
            Version: 115.0
            Available: 
            Source: winget
            ----------------
            """.ReplaceLineEndings("\r\n");

        var packages = new PackageManagerOutputParser().Parse(output).ToList();

        Assert.Equal(2, packages.Count);
        Assert.Equal(("Git.Git", "2.40.0", "2.43.0"), (packages[0].Id, packages[0].Version, packages[0].Available));
        Assert.Equal("Mozilla Firefox: ESR", packages[1].Name);
        Assert.Equal(string.Empty, packages[1].Available);
    }
}
