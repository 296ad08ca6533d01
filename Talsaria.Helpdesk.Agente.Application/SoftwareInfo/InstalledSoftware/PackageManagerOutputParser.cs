using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware;
using Talsaria.Helpdesk.Agente.Domain.Model.Winget;
using System;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Application.SoftwareInfo.InstalledSoftware
{
    /// <summary>
    /// Reads the "Label: value" lines the PackageManager program prints for each package, e.g.
    /// "Id: Git.Git", "Name: Git", "Version: 2.40.0", "Available: 2.41.0", "Source: winget",
    /// each package closed by a line of dashes.
    /// </summary>
    public class PackageManagerOutputParser : IPackageManagerOutputParser
    {
        private const string SEPARATOR = "----------------";

        public IEnumerable<PackageDetails> Parse(string output)
        {
            var packages = new List<PackageDetails>();
            var current = new PackageDetails();

            foreach (var rawLine in (output ?? string.Empty).Split('\n'))
            {
                var line = rawLine.TrimEnd('\r');

                if (line.Trim() == SEPARATOR)
                {
                    packages.Add(current);
                    current = new PackageDetails();
                    continue;
                }

                var index = line.IndexOf(": ", StringComparison.Ordinal);
                if (index < 0)
                {
                    continue;
                }

                // Only the first ": " splits, so a value that holds one stays whole.
                var value = line.Substring(index + 2).Trim();
                switch (line.Substring(0, index).Trim())
                {
                    case "Id":
                        current.Id = value;
                        break;
                    case "Name":
                        current.Name = value;
                        break;
                    case "Version":
                        current.Version = value;
                        break;
                    case "Available":
                        current.Available = value;
                        break;
                    case "Correspondence":
                        current.Correspondence = value;
                        break;
                    case "Source":
                        current.Source = value;
                        break;
                }
            }

            return packages;
        }
    }
}
