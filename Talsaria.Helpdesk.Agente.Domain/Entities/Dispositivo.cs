/*
 * Describes a device by Nome, MemoriaRam, Processador, Papel, Tipo, PlacaMae and
 * NumeroSerialPlacaMae. Two instances are equal only if the base comparison passes and every one
 * of these fields and Id match. The hash is built from the same fields but leaves out Id, so
 * instances that compare equal still hash equal.
 */
using System;

namespace Talsaria.Helpdesk.Agente.Domain.Entities
{
    public class Dispositivo : BaseEntity<Dispositivo>
    {
        public string Nome { get; set; }

        public string MemoriaRam { get; set; }

        public string Processador { get; set; }

        public Enums.PapelDispositivo Papel { get; set; }

        public int? Tipo { get; set; }

        public string PlacaMae { get; set; }

        public string NumeroSerialPlacaMae { get; set; }

        public override bool Equals(Dispositivo dispositivo)
        {
            if (!base.Equals(dispositivo))
                return false;

            // Id is compared explicitly here along with the descriptive fields.
            return Id == dispositivo.Id
                && Nome == dispositivo.Nome
                && MemoriaRam == dispositivo.MemoriaRam
                && Tipo == dispositivo.Tipo
                && Processador == dispositivo.Processador
                && PlacaMae == dispositivo.PlacaMae
                && NumeroSerialPlacaMae == dispositivo.NumeroSerialPlacaMae
                && Papel == dispositivo.Papel;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Nome, MemoriaRam, Tipo, Processador, PlacaMae, NumeroSerialPlacaMae, Papel);
        }
    }
}
