/*
 * Describes a kernel module by running modinfo on its name with LANG=C, so that the "filename:"
 * and "version:" labels appear as matched. Only the first row with each label is used. When a
 * filename is found and the file exists, its date is the earlier of its creation time and its last
 * write time. A missing filename gives an empty string and a null date, and a missing version
 * gives null.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO.Abstractions;
using System.Linq;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.Linux
{
    public class ModInfoParser : IModInfoParser
    {
        private readonly IProcessHelper _processHelper;
        private readonly IFileSystem _fileSystem;

        public ModInfoParser(IProcessHelper processHelper, IFileSystem fileSystem)
        {
            ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
            ArgumentNullException.ThrowIfNull(fileSystem, nameof(fileSystem));

            _processHelper = processHelper;
            _fileSystem = fileSystem;
        }

        public ModInfo GetModInfo(string moduleName)
        {
            string filename = string.Empty;
            DateTime? fileDate = null;
            var env = new Dictionary<string, string>
            {
               { "LANG", "C" }
            };
            _processHelper.LaunchProcess("modinfo", moduleName, -1, out string result, out _, out _, env);
            var output = result.Split('\n', StringSplitOptions.RemoveEmptyEntries);
            // FirstOrDefault returns null when there is no row. The null check below then keeps
            // filename empty and fileDate null.
            var filenameRow = output.FirstOrDefault(x => x.StartsWith("filename:"));
            // The null-conditional operators make version null, rather than throwing, when modinfo
            // prints no version row.
            string version = output.FirstOrDefault(x => x.StartsWith("version:"))?.Replace("version:", "")?.Trim();
            if (filenameRow != null)
            {
                filename = filenameRow.Replace("filename:", string.Empty).Trim();
                fileDate = GetModuleDate(filename);
            }

            return new(filename, fileDate, version);
        }

        /// <summary>
        /// Returns null when the path does not exist on the injected file system. The timestamps
        /// are then never read.
        /// </summary>
        private DateTime? GetModuleDate(string filename)
        {
            DateTime? result = null;
            var fileInfo = _fileSystem.FileInfo.New(filename);
            if (fileInfo.Exists)
            {
                // The creation time is the starting candidate, and VerifyLastWriteTime replaces it
                // with the last write time when that is earlier.
                result = VerifyLastWriteTime(fileInfo.CreationTime, fileInfo);
            }
            return result;
        }

        /// <summary>
        /// OS bug: https://stackoverflow.com/questions/3231701/how-can-i-get-the-date-on-which-a-linux-kernel-module-was-built
        /// The HW driver was not updated because the data comes from freedesktop and no longer has an update
        /// </summary>
        [ExcludeFromCodeCoverage]
        private DateTime? VerifyLastWriteTime(DateTime? result, IFileInfo fileInfo)
        {
            var lastAccessDate = fileInfo.LastWriteTime;
            // This is a lifted comparison: if result were null, the test would be false and null
            // would be returned.
            if (lastAccessDate < result)
            {
                result = fileInfo.LastWriteTime;
            }

            return result;
        }
    }
}
