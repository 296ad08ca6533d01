/*
 * Lists the current user's app packages that are Store-signed, are not frameworks and are
 * installed under a WindowsApps path, and writes them as a JSON array to standard output, or to
 * the file named by -f/--file. Main parses the arguments, queries the package manager, redirects
 * output if asked, then serializes a lazily projected list. Errors go to standard error and set
 * the exit code.
 */
using Fclp;
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using Windows.Management.Deployment;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.MetroAppListener.Models;
using static Talsaria.Helpdesk.Agente.Linguagem.Resources;


namespace Talsaria.Helpdesk.Agente.MetroAppListener;

public class Program
{
    /// <summary>
    /// Exit codes: a failed date read gives 2 unless a later exception overwrites it with 1.
    /// </summary>
    const int SUCCESS = 0;
    const int GENERIC_ERROR = 1;
    const int ERROR_PARSING_DATE = 2;

    public static int Main(string[] args)
    {
        StreamWriter? sw = null;
        int exitCode = SUCCESS;

        try
        {
            var p = new FluentCommandLineParser<ApplicationArguments>();

            p.Setup(arg => arg.OutputFile)
                .As('f', "file");

            p.Parse(args);

            var arg1 = p.Object;

            var packageManager = new PackageManager();

            // windowsapps check
            var packages = packageManager.FindPackagesForUser("")
                .Where(x => x.InstalledLocation.Path.Contains("WindowsApps")
                && x.SignatureKind == Windows.ApplicationModel.PackageSignatureKind.Store
                && !x.IsFramework);

            RedirectOutputToFile(arg1, ref sw);

            // Select is deferred, so this lambda runs during serialization below, after the
            // redirection, and its date errors still fall inside the try.
            var list = packages
                .Select(package => 
                {
                    // Joins the four version parts with dots, so major 10, minor 2, build 0 and
                    // revision 5 give 10.2.0.5.
                    string version = string.Format("{0}.{1}.{2}.{3}", package.Id.Version.Major, package.Id.Version.Minor, package.Id.Version.Build, package.Id.Version.Revision);
                    DateTime? instalationDate = null;
                    try
                    {
                        instalationDate = package.InstalledDate.UtcDateTime;
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine(MSG_ERROR_READ_SOFTWARE_DATE, package.DisplayName, e.GetType(), e.Message, e.StackTrace);
                        exitCode = ERROR_PARSING_DATE;
                    }

                    return new ProgramaModel(package.DisplayName, instalationDate, version, package.InstalledLocation.Path, package.PublisherDisplayName, null);
            });

            Console.WriteLine(JsonSerializer.Serialize(list));
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(MSG_GENERIC_EXCEPTION_ERROR, e.Message, e.StackTrace);
            exitCode = GENERIC_ERROR;
        }

        // Closing flushes the buffered JSON into the file; sw is only set when output was
        // redirected.
        sw?.Close();

        return exitCode;
    }

    private static void RedirectOutputToFile(ApplicationArguments args, ref StreamWriter? sw)
    {
        if (!String.IsNullOrEmpty(args.OutputFile))
        {
            // With append false, any existing file is overwritten.
            sw = new StreamWriter(args.OutputFile, append: false);
            Console.SetOut(sw);
        }
    }
}
