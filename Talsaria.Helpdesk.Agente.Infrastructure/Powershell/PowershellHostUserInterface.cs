using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Management.Automation;
using System.Management.Automation.Host;
using System.Net;
using System.Runtime.Versioning;
using System.Security;
using System.Text.Json;
using Talsaria.Helpdesk.Agente.Application.Powershell.Commands;
using Talsaria.Helpdesk.Agente.Application.Powershell.DTOs;
using Talsaria.Helpdesk.Agente.Application.Powershell.Enums;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Powershell;

/// <summary>
/// Sends what a console would show as commands over the session's WebSocket and takes what a
/// console would read from the answers. Outputs go under the id of the command being run; each
/// prompt gets an id of its own, which its answer carries.
/// </summary>
[SupportedOSPlatform("Windows")]
[ExcludeFromCodeCoverage]
public class PowershellHostUserInterface : PSHostUserInterface
{
    private readonly PowershellSession _session;
    private readonly PowershellHostRawUserInterface _rawUserInterface = new PowershellHostRawUserInterface();

    public PowershellHostUserInterface(PowershellSession session)
    {
        _session = session;
    }

    public override PSHostRawUserInterface RawUI => _rawUserInterface;

    public override string ReadLine()
        => _session.Request(new PowershellReadLineCommand(Guid.NewGuid()));

    public override SecureString ReadLineAsSecureString()
        => new NetworkCredential(string.Empty, _session.Request(new PowershellReadLineCommand(Guid.NewGuid()) { IsSecure = true })).SecurePassword;

    public override void Write(string value) => Send(value, PowershellOutputLevel.Output);

    public override void Write(ConsoleColor foregroundColor, ConsoleColor backgroundColor, string value)
        => _session.SendAsync(new PowershellOutputColorCommand(_session.CurrentCommandId)
        {
            Text = value,
            Level = PowershellOutputLevel.Output,
            ForegroundColor = foregroundColor,
            BackgroundColor = backgroundColor
        }).GetAwaiter().GetResult();

    public override void WriteLine(string value) => Send(value + Environment.NewLine, PowershellOutputLevel.Output);

    public override void WriteDebugLine(string message) => Send(message + Environment.NewLine, PowershellOutputLevel.Debug);

    public override void WriteVerboseLine(string message) => Send(message + Environment.NewLine, PowershellOutputLevel.Verbose);

    public override void WriteWarningLine(string message) => Send(message + Environment.NewLine, PowershellOutputLevel.Warning);

    public override void WriteInformation(InformationRecord record) => Send(record.ToString() + Environment.NewLine, PowershellOutputLevel.Information);

    public override void WriteErrorLine(string value)
        => _session.SendAsync(new PowershellErrorCommand(_session.CurrentCommandId) { Message = value }).GetAwaiter().GetResult();

    public override void WriteProgress(long sourceId, ProgressRecord record)
        => _session.SendAsync(new PowershellProgressCommand(_session.CurrentCommandId)
        {
            Activity = record.Activity,
            StatusDescription = record.StatusDescription,
            PercentComplete = record.PercentComplete,
            SecondsRemaining = record.SecondsRemaining
        }).GetAwaiter().GetResult();

    /// <summary>
    /// Each field is asked for in turn, as a console does.
    /// </summary>
    public override Dictionary<string, PSObject> Prompt(string caption, string message, Collection<FieldDescription> descriptions)
    {
        var result = new Dictionary<string, PSObject>();

        foreach (var description in descriptions)
        {
            var answer = _session.Request(new PowershellReadPromptTextCommand(Guid.NewGuid())
            {
                Caption = caption,
                Text = string.IsNullOrEmpty(description.Label) ? description.Name : description.Label
            });

            result[description.Name] = new PSObject(answer);
        }

        return result;
    }

    /// <summary>
    /// The answer is the option's label or its hot key; anything else is refused and asked again.
    /// </summary>
    public override int PromptForChoice(string caption, string message, Collection<ChoiceDescription> choices, int defaultChoice)
    {
        var options = choices.Select((choice, index) => (choice, index))
            .ToDictionary(x => x.index.ToString(), x => x.choice.Label);

        while (true)
        {
            var answer = _session.Request(new PowershellPromptForChoiceCommand(Guid.NewGuid())
            {
                Caption = caption,
                Text = message,
                Options = options,
                DefaultChoice = defaultChoice
            })?.Trim();

            if (string.IsNullOrEmpty(answer) && defaultChoice >= 0)
                return defaultChoice;

            for (int i = 0; i < choices.Count; i++)
            {
                var label = choices[i].Label;
                var hotKey = label.IndexOf('&') >= 0 && label.IndexOf('&') < label.Length - 1 ? label[label.IndexOf('&') + 1].ToString() : null;

                if (string.Equals(answer, label.Replace("&", string.Empty), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(answer, hotKey, StringComparison.OrdinalIgnoreCase)
                    || answer == i.ToString())
                {
                    return i;
                }
            }

            _session.SendAsync(new PowershellInvalidChoiceCommand(_session.CurrentCommandId)).GetAwaiter().GetResult();
        }
    }

    public override PSCredential PromptForCredential(string caption, string message, string userName, string targetName)
        => PromptForCredential(caption, message, userName, targetName, PSCredentialTypes.Default, PSCredentialUIOptions.Default);

    public override PSCredential PromptForCredential(string caption, string message, string userName, string targetName, PSCredentialTypes allowedCredentialTypes, PSCredentialUIOptions options)
    {
        var answer = _session.Request(new PowershellPromptForCredentialCommand(Guid.NewGuid())
        {
            Caption = caption,
            Message = message,
            UserName = userName,
            TargetName = targetName,
            CredentialType = (CredentialTypes)allowedCredentialTypes,
            UIOptions = (UIOptions)options
        });

        var credential = JsonSerializer.Deserialize<PowershellCredentialResponseCommandDTO>(answer);

        return new PSCredential(credential.UserName, new NetworkCredential(string.Empty, credential.Password).SecurePassword);
    }

    private void Send(string text, PowershellOutputLevel level)
        => _session.SendAsync(new PowershellOutputCommand(_session.CurrentCommandId) { Text = text, Level = level }).GetAwaiter().GetResult();
}
