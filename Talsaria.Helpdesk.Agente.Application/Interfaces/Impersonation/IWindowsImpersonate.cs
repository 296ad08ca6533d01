/*
 * Contract for the interactive Windows user: user name and SID lookup, a session token returned
 * through a ref IntPtr, and starting a process as that user.
 */
using System;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Impersonation
{
    public interface IWindowsImpersonate
    {
        string GetUserName();
        string GetSIDString(string user);
        bool GetSessionUserToken(ref IntPtr phUserToken);
        (bool Sucess, int ProcessId) StartProcessAsCurrentUser(string appPath, string cmdLine = null, string workDir = null, bool visible = true, uint timeout = 0);
    }
}
