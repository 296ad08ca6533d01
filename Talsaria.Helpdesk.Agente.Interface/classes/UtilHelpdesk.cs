/*
 * Event-argument types passed between screens: one carries a message and a title for a created
 * ticket, the other a ticket filter from the dashboard.
 */
using System;

namespace Talsaria.Helpdesk.Agente.Interface.classes
{
    #region Event Args

    #region JUNCAO TELAS

    class ChamadoCriadoEventArgs : EventArgs
    {
        internal readonly string mensagem;
        internal readonly string titulo;

        /// <summary>
        /// Stores msg in mensagem; both fields are readonly after construction.
        /// </summary>
        public ChamadoCriadoEventArgs(string msg, string titulo)
        {
            this.mensagem = msg;
            this.titulo = titulo;
        }
    }
    #endregion
    #region UTIL HELPDESK

    /// <summary>
    /// Carries the same single FiltroChamado payload as VoltaListaEventArgs, under a separate type.
    /// </summary>
    class ClickDashboardEventArgs : EventArgs
    {
        internal readonly Model.FiltroChamado tipoChamado;
        public ClickDashboardEventArgs(Model.FiltroChamado tipo)
        {
            this.tipoChamado = tipo;
        }
    }

    #endregion

    #endregion
}
