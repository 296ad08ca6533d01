using System;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.Enums
{
    /// <summary>
    /// Same values as System.Management.Automation.PSCredentialTypes, so they pass through untouched.
    /// </summary>
    [Flags]
    public enum CredentialTypes
    {
        Generic = 1,
        Domain = 2,
        Default = Generic | Domain
    }
}
