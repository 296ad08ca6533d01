/*
 * Holds the settings for launching a process: a required command, an optional working directory,
 * window visibility, creation flags and a timeout. It also holds the output reading settings,
 * which are checked when set. Command and directory are fixed at construction, while the other
 * settings can change afterwards.
 */
using System;
using System.Text;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Processes;

public class ProcessOptions
{
    public const uint MIN_READ_BUFFER_SIZE = 1024;

    private Encoding _outputEncoding = Encoding.UTF8;
    private uint _readBufferSize = MIN_READ_BUFFER_SIZE;

    public ProcessOptions(string command, string workDir = null)
    {
        // Blank or whitespace directories become null, so a missing directory has a single
        // representation.
        if (string.IsNullOrWhiteSpace(workDir)) workDir = null;

        // Whitespace-only commands also throw ArgumentNullException, before any property is
        // assigned.
        if (string.IsNullOrWhiteSpace(command)) throw new ArgumentNullException(nameof(command));

        WorkDir = workDir;
        Command = command;
    }

    public string Command { get; }
    public string WorkDir { get; }

    public bool Visible { get; set; }

    public int CreationFlags { get; set; } = 0x08000000 | 0x00000020; // CREATE_NO_WINDOW | NORMAL_PRIORITY_CLASS

    public uint Timeout { get; set; } = 0xFFFFFFFF; // 4,294,967,295 milliseconds or about 49 days

    public uint ReadBufferSize
    {
        get => _readBufferSize;
        set
        {
            // Values below 1024 throw, with the localized message formatted with that minimum; for
            // example, 512 is rejected.
            if (value < MIN_READ_BUFFER_SIZE) throw new ArgumentException(string.Format(Resources.MSG_BUFFER_SIZE_TOO_SMALL, MIN_READ_BUFFER_SIZE));

            _readBufferSize = value;
        }
    }

    public Encoding OutputEncoding
    {
        get => _outputEncoding;
        set
        {
            ArgumentNullException.ThrowIfNull(value);

            _outputEncoding = value;
        }
    }
}
