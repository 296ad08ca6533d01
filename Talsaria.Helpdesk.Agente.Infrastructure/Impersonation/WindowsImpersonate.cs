using Talsaria.Helpdesk.Agente.Application.Interfaces.Impersonation;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.Principal;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Impersonation;

/// <summary>
/// Acts for the user at the console from a service running as SYSTEM: reads who it is and starts
/// programs in that user's session with that user's token and environment.
/// </summary>
[ExcludeFromCodeCoverage]
[SupportedOSPlatform("Windows")]
public class WindowsImpersonate : IWindowsImpersonate
{
    #region CONSTANTS

    private const uint INVALID_SESSION_ID = 0xFFFFFFFF;
    private const uint TOKEN_ALL_ACCESS = 0xF01FF;
    private const int SECURITY_IMPERSONATION = 2;
    private const int TOKEN_PRIMARY = 1;
    private const uint CREATE_UNICODE_ENVIRONMENT = 0x00000400;
    private const uint CREATE_NO_WINDOW = 0x08000000;
    private const uint CREATE_NEW_CONSOLE = 0x00000010;
    private const int STARTF_USESHOWWINDOW = 0x00000001;
    private const short SW_SHOW = 5;
    private const short SW_HIDE = 0;
    private const int WTS_USER_NAME = 5;
    private static readonly IntPtr WTS_CURRENT_SERVER_HANDLE = IntPtr.Zero;

    #endregion

    #region DLL IMPORTS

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

    [DllImport("kernel32.dll")]
    private static extern uint WTSGetActiveConsoleSessionId();

    [DllImport("wtsapi32.dll", SetLastError = true)]
    private static extern bool WTSQueryUserToken(uint sessionId, out IntPtr token);

    [DllImport("wtsapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
    private static extern bool WTSQuerySessionInformation(IntPtr server, uint sessionId, int infoClass, out IntPtr buffer, out int bytesReturned);

    [DllImport("wtsapi32.dll")]
    private static extern void WTSFreeMemory(IntPtr memory);

    [DllImport("advapi32.dll", SetLastError = true)]
    private static extern bool DuplicateTokenEx(IntPtr existingToken, uint desiredAccess, IntPtr tokenAttributes, int impersonationLevel, int tokenType, out IntPtr newToken);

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
    private static extern bool CloseHandle(IntPtr handle);

    #endregion

    /// <summary>
    /// The user name of the console session, without the domain; empty when nobody is logged on.
    /// </summary>
    public string GetUserName()
    {
        var sessionId = WTSGetActiveConsoleSessionId();
        if (sessionId == INVALID_SESSION_ID || !WTSQuerySessionInformation(WTS_CURRENT_SERVER_HANDLE, sessionId, WTS_USER_NAME, out var buffer, out _))
        {
            return string.Empty;
        }

        try
        {
            return Marshal.PtrToStringUni(buffer) ?? string.Empty;
        }
        finally
        {
            WTSFreeMemory(buffer);
        }
    }

    /// <summary>
    /// Throws IdentityNotMappedException for an account Windows does not know.
    /// </summary>
    public string GetSIDString(string user)
    {
        return new NTAccount(user).Translate(typeof(SecurityIdentifier)).Value;
    }

    /// <summary>
    /// A primary token of the console user, which the caller must close; false when nobody is
    /// logged on or the service lacks the right to ask.
    /// </summary>
    public bool GetSessionUserToken(ref IntPtr phUserToken)
    {
        var sessionId = WTSGetActiveConsoleSessionId();
        if (sessionId == INVALID_SESSION_ID || !WTSQueryUserToken(sessionId, out var userToken))
        {
            return false;
        }

        try
        {
            return DuplicateTokenEx(userToken, TOKEN_ALL_ACCESS, IntPtr.Zero, SECURITY_IMPERSONATION, TOKEN_PRIMARY, out phUserToken);
        }
        finally
        {
            CloseHandle(userToken);
        }
    }

    /// <summary>
    /// With a timeout above zero, waits that many milliseconds for the program to end. Throws
    /// Win32Exception when the program could not be started.
    /// </summary>
    public (bool Sucess, int ProcessId) StartProcessAsCurrentUser(string appPath, string cmdLine = null, string workDir = null, bool visible = true, uint timeout = 0)
    {
        IntPtr primaryToken = IntPtr.Zero, environment = IntPtr.Zero;
        var processInformation = new PROCESS_INFORMATION();

        try
        {
            if (!GetSessionUserToken(ref primaryToken))
                throw new Win32Exception(Marshal.GetLastWin32Error());

            if (!CreateEnvironmentBlock(out environment, primaryToken, false))
                throw new Win32Exception(Marshal.GetLastWin32Error());

            var startupInfo = new STARTUPINFO
            {
                cb = Marshal.SizeOf(typeof(STARTUPINFO)),
                lpDesktop = "winsta0\\default",
                dwFlags = STARTF_USESHOWWINDOW,
                wShowWindow = visible ? SW_SHOW : SW_HIDE
            };
            uint creationFlags = CREATE_UNICODE_ENVIRONMENT | (visible ? CREATE_NEW_CONSOLE : CREATE_NO_WINDOW);

            if (!CreateProcessAsUser(primaryToken, appPath, cmdLine, IntPtr.Zero, IntPtr.Zero, false, creationFlags, environment, workDir, ref startupInfo, out processInformation))
                throw new Win32Exception(Marshal.GetLastWin32Error());

            if (timeout > 0)
            {
                WaitForSingleObject(processInformation.hProcess, timeout);
            }

            return (true, processInformation.dwProcessId);
        }
        finally
        {
            if (processInformation.hThread != IntPtr.Zero) CloseHandle(processInformation.hThread);
            if (processInformation.hProcess != IntPtr.Zero) CloseHandle(processInformation.hProcess);
            if (environment != IntPtr.Zero) DestroyEnvironmentBlock(environment);
            if (primaryToken != IntPtr.Zero) CloseHandle(primaryToken);
        }
    }
}
