/*
 * Abstraction for showing a modal message with buttons and icon.
 */
using System.Windows;

namespace Talsaria.Helpdesk.Agente.Interface.Dialogs
{
    public interface IMessageDialog
    {
        void Show(string caption, string message, MessageBoxButton buttons, MessageBoxImage icon);
    }
}
