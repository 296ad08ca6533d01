using Microsoft.Win32.SafeHandles;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Impersonation;
using Talsaria.Helpdesk.Agente.Application.Processes;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Helpers;

/// <summary>
/// Lets the agent's service, running as SYSTEM, run a command line as the user at the console, in
/// that user's session and environment, and read what it writes: things such as winget or the
/// Store's package list exist only for a logged-on user.
/// </summary>
[ExcludeFromCodeCoverage]
[SupportedOSPlatform("Windows")]
public class AdminServiceProcessHelper : IAdminServiceProcessHelper
{
    #region CONSTANTS

    private const int STARTF_USESHOWWINDOW = 0x00000001;
    private const int STARTF_USESTDHANDLES = 0x00000100;
    private const uint CREATE_UNICODE_ENVIRONMENT = 0x00000400;
    private const int HANDLE_FLAG_INHERIT = 0x00000001;
    private const uint WAIT_OBJECT_0 = 0;
    private const short SW_SHOW = 5;
    private const short SW_HIDE = 0;

    #endregion

    #region DLL IMPORTS

    [StructLayout(LayoutKind.Sequential)]
    private struct SECURITY_ATTRIBUTES
    {
        public int nLength;
        public IntPtr lpSecurityDescriptor;
        public bool bInheritHandle;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct STARTUPINFO
    {
        public int cb;
        public string lpReserved;
        public string lpDesktop;
        public string lpTitle;
        public int dwX, dwY, dwXSize, dwYSize, dwXCountChars, dwYCountChars, dwFillAttribute, dwFlags;
        public short wShowWindow, cbReserved2;
        public IntPtr lpReserved2, hStdInput, hStdOutput, hStdError;
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct PROCESS_INFORMATION
    {
        public IntPtr hProcess, hThread;
        public int dwProcessId, dwThreadId;
    }

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern bool CreatePipe(out IntPtr readPipe, out IntPtr writePipe, ref SECURITY_ATTRIBUTES pipeAttributes, int size);

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern bool SetHandleInformation(IntPtr handle, int mask, int flags);

    [DllImport("userenv.dll", SetLastError = true)]
    private static extern bool CreateEnvironmentBlock(out IntPtr environment, IntPtr token, bool inherit);

    [DllImport("userenv.dll", SetLastError = true)]
    private static extern bool DestroyEnvironmentBlock(IntPtr environment);

    [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
    private static extern bool CreateProcessAsUser(IntPtr token, string applicationName, string commandLine, IntPtr processAttributes, IntPtr threadAttributes,
        bool inheritHandles, uint creationFlags, IntPtr environment, string currentDirectory, ref STARTUPINFO startupInfo, out PROCESS_INFORMATION processInformation);

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern uint WaitForSingleObject(IntPtr handle, uint milliseconds);

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern bool GetExitCodeProcess(IntPtr process, out uint exitCode);

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern bool CloseHandle(IntPtr handle);

    #endregion

    private readonly IWindowsImpersonate _windowsImpersonate;

    public AdminServiceProcessHelper(IWindowsImpersonate windowsImpersonate)
    {
        ArgumentNullException.ThrowIfNull(windowsImpersonate, nameof(windowsImpersonate));
        _windowsImpersonate = windowsImpersonate;
    }

    /// <summary>
    /// False, with empty output and exit code -1, when nobody is logged on, the command could not
    /// start or it did not end within the options' timeout; a program that times out is left
    /// running. Standard output and error are read at the same time, so neither pipe fills up and
    /// blocks the program.
    /// </summary>
    public bool LaunchProcess(ProcessOptions options, out string output, out string errors, out int exitCode)
    {
        ArgumentNullException.ThrowIfNull(options, nameof(options));

        output = string.Empty;
        errors = string.Empty;
        exitCode = -1;

        IntPtr token = IntPtr.Zero, environment = IntPtr.Zero;
        IntPtr outputRead = IntPtr.Zero, outputWrite = IntPtr.Zero, errorRead = IntPtr.Zero, errorWrite = IntPtr.Zero;
        var processInformation = new PROCESS_INFORMATION();

        try
        {
            if (!_windowsImpersonate.GetSessionUserToken(ref token))
            {
                return false;
            }

            // The write ends are inherited by the program; the read ends stay with the agent.
            var pipeAttributes = new SECURITY_ATTRIBUTES { nLength = Marshal.SizeOf<SECURITY_ATTRIBUTES>(), bInheritHandle = true };
            if (!CreatePipe(out outputRead, out outputWrite, ref pipeAttributes, (int)options.ReadBufferSize) ||
                !CreatePipe(out errorRead, out errorWrite, ref pipeAttributes, (int)options.ReadBufferSize) ||
                !SetHandleInformation(outputRead, HANDLE_FLAG_INHERIT, 0) ||
                !SetHandleInformation(errorRead, HANDLE_FLAG_INHERIT, 0) ||
                !CreateEnvironmentBlock(out environment, token, false))
            {
                return false;
            }

            var startupInfo = new STARTUPINFO
            {
                cb = Marshal.SizeOf<STARTUPINFO>(),
                lpDesktop = "winsta0\\default",
                dwFlags = STARTF_USESTDHANDLES | STARTF_USESHOWWINDOW,
                wShowWindow = options.Visible ? SW_SHOW : SW_HIDE,
                hStdOutput = outputWrite,
                hStdError = errorWrite
            };

            if (!CreateProcessAsUser(token, null, options.Command, IntPtr.Zero, IntPtr.Zero, true,
                                     (uint)options.CreationFlags | CREATE_UNICODE_ENVIRONMENT, environment, options.WorkDir,
                                     ref startupInfo, out processInformation))
            {
                return false;
            }

            // Only the program holds the write ends now, so the reads end when it does.
            CloseHandle(outputWrite);
            outputWrite = IntPtr.Zero;
            CloseHandle(errorWrite);
            errorWrite = IntPtr.Zero;

            var outputTask = ReadAllAsync(outputRead, options);
            outputRead = IntPtr.Zero;
            var errorTask = ReadAllAsync(errorRead, options);
            errorRead = IntPtr.Zero;

            if (WaitForSingleObject(processInformation.hProcess, options.Timeout) != WAIT_OBJECT_0 ||
                !GetExitCodeProcess(processInformation.hProcess, out var code))
            {
                return false;
            }

            exitCode = (int)code;
            output = outputTask.GetAwaiter().GetResult();
            errors = errorTask.GetAwaiter().GetResult();
            return true;
        }
        finally
        {
            if (processInformation.hThread != IntPtr.Zero) CloseHandle(processInformation.hThread);
            if (processInformation.hProcess != IntPtr.Zero) CloseHandle(processInformation.hProcess);
            if (outputRead != IntPtr.Zero) CloseHandle(outputRead);
            if (outputWrite != IntPtr.Zero) CloseHandle(outputWrite);
            if (errorRead != IntPtr.Zero) CloseHandle(errorRead);
            if (errorWrite != IntPtr.Zero) CloseHandle(errorWrite);
            if (environment != IntPtr.Zero) DestroyEnvironmentBlock(environment);
            if (token != IntPtr.Zero) CloseHandle(token);
        }
    }

    /// <summary>
    /// Takes over the handle and closes it once everything is read.
    /// </summary>
    private static Task<string> ReadAllAsync(IntPtr handle, ProcessOptions options)
    {
        return Task.Run(() =>
        {
            using var stream = new FileStream(new SafeFileHandle(handle, true), FileAccess.Read, (int)options.ReadBufferSize);
            using var reader = new StreamReader(stream, options.OutputEncoding);
            return reader.ReadToEnd();
        });
    }
}
