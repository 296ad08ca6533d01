/*
 * Shows the message through the WPF MessageBox for the IMessageDialog contract.
 */
using System.Windows;

namespace Talsaria.Helpdesk.Agente.Interface.Dialogs
{
    public class MessageBoxDialog : IMessageDialog
    {
        public void Show(string caption, string message, MessageBoxButton buttons, MessageBoxImage icon)
        {
            // MessageBox.Show takes the message first and then the caption, the reverse of this
            // method's order.
            MessageBox.Show(message, caption, buttons, icon);
        }
    }
}
