using System;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.Enums
{
    /// <summary>
    /// Same values as System.Management.Automation.PSCredentialUIOptions, so they pass through untouched.
    /// </summary>
    [Flags]
    public enum UIOptions
    {
        None = 0,
        ValidateUserNameSyntax = 1,
        Default = ValidateUserNameSyntax,
        AlwaysPrompt = 2,
        ReadOnlyUserName = 3
    }
}
