/*
 * Two immutable event-argument types that carry a ticket filter: one also carries the clicked
 * Chamado, the other only the filter.
 */
using Talsaria.Helpdesk.Model;
using System;

namespace Talsaria.Helpdesk.Agente.Interface.classes
{
    class ClickChamadoEventArgs : EventArgs
    {
        internal readonly Chamado chamado;
        /// <summary>
        /// Set once in the constructor; being readonly and internal, it is read only within this
        /// assembly.
        /// </summary>
        internal readonly FiltroChamado statusChamado;

        public ClickChamadoEventArgs(Model.Chamado chamado, FiltroChamado status)
        {
            this.chamado = chamado;
            this.statusChamado = status;
        }
    }

    class VoltaListaEventArgs : EventArgs
    {
        internal readonly FiltroChamado tipoChamado;
        public VoltaListaEventArgs(Model.FiltroChamado tipo)
        {
            this.tipoChamado = tipo;
        }
    }
}
