/*
 * Lists X display numbers by scanning the file names in the X11 socket directory through the
 * injected file system. Each name that starts with X and is longer than one character gives its
 * suffix, so a socket named X0 yields "0"; other names are ignored.
 */
using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Linq;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.Linux;

public abstract class BaseDisplaysDirectoryInfo
{
	private const string DISPLAYS_DIRECTORY = "/tmp/.X11-unix";

	private readonly IFileSystem _fileSystem;

	protected BaseDisplaysDirectoryInfo(IFileSystem fileSystem)
	{
		ArgumentNullException.ThrowIfNull(fileSystem, "fileSystem");
		_fileSystem = fileSystem;
	}

	protected IEnumerable<string> GetDisplays()
	{
		List<string> ret = new List<string>();
		foreach (string file in from x in _fileSystem.Directory.GetFiles(DISPLAYS_DIRECTORY)
			select _fileSystem.Path.GetFileName(x))
		{
			if (file.StartsWith("X") && file.Length > 1)
			{
				ret.Add(file.Substring(1));
			}
		}
		return ret;
	}
}
