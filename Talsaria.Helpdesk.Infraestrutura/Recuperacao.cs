/*
 * Pairs a TipoRecuperacao action with a TimeSpan delay; a default instance holds None and zero.
 */
using System;

namespace Talsaria.Helpdesk.Infraestrutura
{
    public struct Recuperacao
    {
        public TipoRecuperacao Type;
        public TimeSpan Delay;
    }
}
