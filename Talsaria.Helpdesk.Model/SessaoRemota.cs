/*
 * Describes one remote session: identity, status, timing, repeater endpoint, session type and the
 * UltraVNC ini parameters to apply.
 */
using Talsaria.Helpdesk.Model.Enums;
using System;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Model
{
    public class SessaoRemota
    {
        public int Id { get; set; }
        public string Tempo { get; set; }
        public string Token { get; set; }
        public string Usuario { get; set; }
        /// <summary>
        /// Status is a raw int, unlike Tipo, which uses an enum.
        /// </summary>
        public int Status { get; set; }
        public string ClientVnc { get; set; }
        public string Foto { get; set; }
        public string Empresa { get; set; }
        /// <summary>
        /// Not nullable, so an unset Data reads as DateTime.MinValue.
        /// </summary>
        public DateTime Data { get; set; }
        public string EnderecoRepeater { get; set; }
        public string PortaRepeater { get; set; }
        public bool AcessaAposExpiracaoTempo { get; set; }
        public TipoSessaoRemota Tipo { get; set; }
        public string NomeUsuario { get; set; }
        public string NomeComputador { get; set; }
        /// <summary>
        /// Starts as an empty list, so a new instance can take entries without a null check unless
        /// null is assigned.
        /// </summary>
        public IList<VncIniFile> ParametrosUltraVncIniFile { get; set; } = new List<VncIniFile>();
    }
}
