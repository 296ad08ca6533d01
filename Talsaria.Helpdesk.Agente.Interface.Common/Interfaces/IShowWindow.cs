/*
 * Contract for a window that can be shown, hidden and told how navigation ended.
 */
using System;
using Talsaria.Helpdesk.Agente.Interface.Model;

namespace Talsaria.Helpdesk.Agente.Interface.Interfaces
{
    public interface IShowWindow
    {
        Action Show { get; set; }

        bool CanClose { get; set; }

        void Hide();

        void ConfigureNavigationFinished();

        void SetNavigationError(BrowserErrorCodes error);
    }
}
