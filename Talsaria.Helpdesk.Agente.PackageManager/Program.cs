/*
 * Console entry point that parses command-line options into ApplicationArguments, builds the
 * winget service from a dependency injection container, and runs the chosen operation. A parse
 * failure prints one message per faulty option and returns the parameter failure code without
 * configuring services. Install and upgrade echo the service's process output lines while the call
 * runs. Search and list-upgrades print each returned package as labelled lines. When an output
 * file is given, install, upgrade and list-upgrades point console output at that file, and the
 * writer is closed before the operation's status is returned as the exit code.
 */
using Fclp;
using Microsoft.Extensions.DependencyInjection;
using Talsaria.Helpdesk.Agente.Application.Interfaces.File;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Winget;
using Talsaria.Helpdesk.Agente.Domain.Model.Winget;
using Talsaria.Helpdesk.Agente.Infrastructure.Files;
using Talsaria.Helpdesk.Agente.Infrastructure.Helpers;
using Talsaria.Helpdesk.Agente.Infrastructure.Winget;
using Talsaria.Helpdesk.Agente.Linguagem;
using Talsaria.Helpdesk.Agente.PackageManager.Models;
using System.IO.Abstractions;

namespace Talsaria.Helpdesk.Agente.PackageManager;

public class Program
{
    /// <summary>
    /// Assigned by ConfigureServices, which Main calls before Run, so Run can rely on it being set.
    /// </summary>
    private static IWingetOperations _wingetOperations;

    private static async Task<int> Main(string[] args)
    {
        var p = new FluentCommandLineParser<ApplicationArguments>();

        // Marking the option as required turns a missing -o/--option into a parse error; -a and -f
        // are optional.
        p.Setup(arg => arg.Option)
         .As('o', "option")
         .Required();

        p.Setup(arg => arg.Arguments)
         .As('a', "arguments");

        p.Setup(arg => arg.OutputFile)
         .As('f', "file");

        var result = p.Parse(args);

        // Services are built only after a clean parse, so bad input exits without creating the
        // container.
        if (!result.HasErrors)
        {
            ConfigureServices();

            return await Run(p.Object);
        }

        // Each error's long and short option names are formatted into the resource message.
        foreach (var option in result.Errors.ToList())
            await Console.Error.WriteLineAsync(string.Format(Resources.MSG_SOFTWARE_INVALID_OPTION,
                                                              option.Option.LongName,
                                                              option.Option.ShortName));

        return ResultStatusCodes.PARAM_FAILURE;
    }
    
    private static void ConfigureServices()
    {
        var services = new ServiceCollection();

        services.AddSingleton<IProcessHelper, ProcessHelper>();
        services.AddSingleton<IFileSystem, FileSystem>();
        services.AddSingleton<IWingetOperations, WingetOperations>();
        services.AddSingleton<IFileSearcher, PathFileSearcher>();

        // Only the resolved winget operations instance is kept; the provider itself is neither
        // stored nor disposed.
        _wingetOperations = services.BuildServiceProvider().GetRequiredService<IWingetOperations>();
    }

    private static async Task<int> Run(ApplicationArguments args)
    {
        // Stays null unless an output file redirects the console; it is then closed after the
        // switch.
        StreamWriter sw = null;
        var result = 0;
        IEnumerable<PackageDetails> packageDetails;
        
        switch (args.Option)
        {
            case ApplicationOptions.Install:
                // A missing package id returns before any redirect, so the error always reaches
                // the real standard error stream.
                if (string.IsNullOrEmpty(args.Arguments))
                {
                    await Console.Error.WriteLineAsync(Resources.MSG_ARGUMENT_NOT_SPECIFIED);
                    return ResultStatusCodes.PARAM_FAILURE;
                }

                RedirectOutputToFile(args, ref sw);

                // The handler is attached only around the call so process lines are echoed while
                // it runs; Item1 of the returned tuple is the status code.
                _wingetOperations.ProcessOutput += OnProcessOutput;
                result = (await _wingetOperations.InstallSoftwareByIdAsync(args.Arguments)).Item1;
                _wingetOperations.ProcessOutput -= OnProcessOutput;

                break;

            case ApplicationOptions.Upgrade:
                if (string.IsNullOrEmpty(args.Arguments))
                {
                    await Console.Error.WriteLineAsync(Resources.MSG_ARGUMENT_NOT_SPECIFIED);
                    return ResultStatusCodes.PARAM_FAILURE;
                }

                RedirectOutputToFile(args, ref sw);

                _wingetOperations.ProcessOutput += OnProcessOutput;
                result = (await _wingetOperations.UpgradeSoftwareByIdAsync(args.Arguments)).Item1;
                _wingetOperations.ProcessOutput -= OnProcessOutput;

                break;

            // Search ignores -f and always writes its results to standard output.
            case ApplicationOptions.Search:
                if (string.IsNullOrEmpty(args.Arguments))
                {
                    await Console.Error.WriteLineAsync(Resources.MSG_ARGUMENT_NOT_SPECIFIED);

                    return ResultStatusCodes.PARAM_FAILURE;
                }

                var (resultStatusCode, searchResults) = await _wingetOperations.PerformSearchAsync(args.Arguments);
                result = resultStatusCode;

                foreach (var item in searchResults)
                {
                    await Console.Out.WriteLineAsync("Id: " + item.Id);
                    await Console.Out.WriteLineAsync("Name: " + item.Name);
                    await Console.Out.WriteLineAsync("Correspondence: " + item.Correspondence);
                    await Console.Out.WriteLineAsync("Source: " + item.Source);
                    await Console.Out.WriteLineAsync("Version: " + item.Version);
                    await Console.Out.WriteLineAsync("----------------");
                }

                break;

            case ApplicationOptions.ListUpgrades:
                // Results are fetched first and the redirect happens afterwards, so only the
                // printed package lines go to the file.
                var (code, packageDetailsAsync) = await _wingetOperations.ListUpgradesAsync();
                result = code;
                packageDetails = packageDetailsAsync;

                RedirectOutputToFile(args, ref sw);
                
                // An empty list prints nothing, and the call's status code is still returned.
                if (packageDetails.Count() > 0)
                {
                    foreach (var item in packageDetails)
                    {
                        await Console.Out.WriteLineAsync("Id: " + item.Id);
                        await Console.Out.WriteLineAsync("Name: " + item.Name);
                        await Console.Out.WriteLineAsync("Version: " + item.Version);
                        await Console.Out.WriteLineAsync("Available: " + item.Available);
                        await Console.Out.WriteLineAsync("Source: " + item.Source);
                        await Console.Out.WriteLineAsync("----------------");
                    }
                }

                break;
            
            case ApplicationOptions.CheckWinget:
                // Returns directly with no output: SUCCESS when winget is found, otherwise
                // WINGET_NOT_INSTALLED.
                return _wingetOperations.IsInstalled()
                           ? ResultStatusCodes.SUCCESS
                           : ResultStatusCodes.WINGET_NOT_INSTALLED;
        }

        // Closing flushes buffered text into the file; when no redirect happened, sw is null and
        // nothing is done.
        sw?.Close();

        return result;
    }

    private static void OnProcessOutput(object sender,
                                        string e)
    {
        // Console.WriteLine goes through the current Console.Out, so after a redirect these lines
        // land in the file.
        Console.WriteLine(e);
    }

    private static void RedirectOutputToFile(ApplicationArguments args,
                                             ref StreamWriter sw)
    {
        // Without an output file, the console is left untouched and sw stays null.
        if (string.IsNullOrEmpty(args.OutputFile)) return;

        // Passing false overwrites any existing file; the writer is returned through ref so Run
        // can close it.
        sw = new StreamWriter(args.OutputFile, false);
        Console.SetOut(sw);
    }
}
