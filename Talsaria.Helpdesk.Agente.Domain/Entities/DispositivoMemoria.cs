/*
 * Holds one memory entry: TipoId, Capacidade, Velocidade, Fabricante, Numero, Local and Serial,
 * filled through a single constructor. Equality needs the base comparison to pass and then all
 * seven fields to match. The hash mixes the base hash with the same seven values.
 */
using System;
using Talsaria.Helpdesk.Agente.Domain.Enums;

namespace Talsaria.Helpdesk.Agente.Domain.Entities
{
    public class DispositivoMemoria : BaseEntity<DispositivoMemoria>
    {
        public SMBIOSMemoryType TipoId { get; set; }

        public ulong Capacidade { get; set; }

        /// <summary>
        /// Fabricante, Numero, Local and Serial have private setters, so after construction only
        /// TipoId, Capacidade and Velocidade can be changed from outside.
        /// </summary>
        public string Fabricante { get; private set; }

        public uint Velocidade { get; set; }

        public string Numero { get; private set; }

        public string Local { get; private set; }

        public string Serial { get; private set; }

        /// <summary>
        /// The private parameterless constructor leaves every property at its default: null strings
        /// and zero numbers.
        /// </summary>
        private DispositivoMemoria() { }

        public DispositivoMemoria(SMBIOSMemoryType tipoId, ulong capacidade, uint velocidade, string fabricante, string numero, string local, string serial)
        {
            TipoId = tipoId;
            Capacidade = capacidade;
            Fabricante = fabricante;
            Velocidade = velocidade;

            Fabricante = fabricante;
            Numero = numero;
            Local = local;
            Serial = serial;
        }

        public override bool Equals(DispositivoMemoria memoria)
        {
            if (!base.Equals(memoria))
                return false;

            return TipoId == memoria.TipoId
                && Capacidade == memoria.Capacidade
                && Fabricante == memoria.Fabricante
                && Numero == memoria.Numero
                && Local == memoria.Local
                && Serial == memoria.Serial
                && Velocidade == memoria.Velocidade;
        }

        public override int GetHashCode()
        {
            // Eight values is the most HashCode.Combine takes in one call, and this list reaches
            // that exactly: the base hash plus seven properties.
            return HashCode.Combine(base.GetHashCode(), TipoId, Capacidade, Fabricante, Numero, Local, Serial, Velocidade);
        }
    }
}
