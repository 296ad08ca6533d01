/*
 * Exposes the process's command-line arguments through an interface; the first element is the
 * program's name, followed by the arguments.
 */
using Talsaria.Helpdesk.Agente.Application.CommandLine;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Infrastructure.CommandLine
{
    [ExcludeFromCodeCoverage]
    public class CommandLineInterface : ICommandLineInterface
    {
        public string[] GetCommandLineArgs()
        {
            return Environment.GetCommandLineArgs();
        }
    }
}
