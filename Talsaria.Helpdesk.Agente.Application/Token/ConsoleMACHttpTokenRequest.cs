/*
 * Lets the user pick which existing device's token to reuse when the install API response lists
 * devices. GetTokenFromResponse prints a numbered table of the devices. It keeps prompting until
 * the entered number lies within the list, then returns the token of that device. The injected
 * console is owned by this class and is disposed with it.
 */
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Console;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Install;
using Talsaria.Helpdesk.Agente.Linguagem;


namespace Talsaria.Helpdesk.Agente.Application.Token
{
    public class ConsoleMACHttpTokenRequest : BaseHttpTokenRequest, IDisposable
    {
        private readonly IConsole _console;
        public ConsoleMACHttpTokenRequest(IConsole console, IInstallAPI installAPI, ISystemInfo systemInfo, IDeviceInfo deviceInfo, IDeviceInstallationCreator deviceInstallationCreator) : base(systemInfo, deviceInfo, installAPI, deviceInstallationCreator)
        {
           ArgumentNullException.ThrowIfNull(console, nameof(console));
            _console = console;
        }

        public void Dispose()
        {
            _console.Dispose();
        }

        protected override async Task<string> GetTokenFromResponse(InstalacaoResponseDTO response)
        {
            var tokenResult = "";
            // Listar os dispositivos disponíveis
            _console.WriteLine(Resources.MSG_EXISTING_DEVICE_INSTALLATION + Environment.NewLine);
            var totalOptions = response.Dispositivos.Count();
            var indexOption = 1;


            // Column widths match the rows below: each row right-aligns its option number in 5
            // characters and adds a space, filling the same 6 characters as the header's first
            // column.
            var headerOption = string.Format("{0,-6}|{1,-20}|{2,-20}|{3,-15}|{4,-18}|{5,-20}", Resources.MSG_OPTION, Resources.MSG_NICKNAME, Resources.MSG_DEVICE_NAME, Resources.MSG_IP, Resources.MSG_MAC_ADDRESS, Resources.MSG_NOTES);
         
            _console.WriteLine(headerOption);

            foreach (var device in response.Dispositivos)
            {
                _console.WriteLine($"{indexOption,5} |{device.apelido,-20}|{device.hostname,-20}|{device.ip_interno,-15}|{device.macaddres,-18}|{device.observacao}");
                indexOption++;
            }

            int deviceSelected;

            while (true)
            {
                _console.Write(Environment.NewLine + Resources.MSG_SELECT_DEVICE);

                // A non-numeric entry leaves deviceSelected at 0, which fails the range check and
                // re-prompts. For example, with 3 devices, "4" or "abc" prints the message naming
                // 3, while "2" selects index 1.
                _ = int.TryParse(await _console.CancelableReadLine(), out deviceSelected);

                if (deviceSelected < 1 || deviceSelected > totalOptions)
                {
                    // With a single device, the generic invalid-option message is used instead of
                    // the one naming the range.
                    string invalidMessage = totalOptions > 1
                        ? string.Format(Resources.MSG_INVALID_OPTION_CHOOSE_NUMBER, totalOptions)
                        : Resources.MSG_INVALID_OPTION;

                    _console.WriteLine(invalidMessage);
                }
                else
                {
                    break;
                }
            }

            tokenResult = response.Dispositivos[deviceSelected - 1].token;

            return tokenResult;
        }
    }
}
