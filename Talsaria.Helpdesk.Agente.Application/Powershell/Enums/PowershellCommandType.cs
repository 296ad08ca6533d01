namespace Talsaria.Helpdesk.Agente.Application.Powershell.Enums
{
    /// <summary>
    /// Kind of each PowerShell message exchanged with the server; the number is sent on the wire.
    /// </summary>
    public enum PowershellCommandType
    {
        RunCommand,
        ReadLineResponse,
        CredentialResponse,
        OutputCommand,
        WriteColor,
        WriteProgress,
        Error,
        CommandError,
        CurrentDirectory,
        ReadLine,
        ReadPromptText,
        PromptForChoice,
        InvalidChoice,
        PromptForCredential,
        Timeout,
        Finished
    }
}
