/*
 * Storage device inventory record holding descriptive strings, a partition count, geometry
 * counters, a health flag, a disk kind and a system-disk value. Equality goes through BaseEntity
 * first (null, reference, type, Id) and then compares all twenty-two of the class's own properties
 * exactly. GetHashCode mixes the base hash with the same twenty-two values, so equal records land
 * in the same hash bucket.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System;

namespace Talsaria.Helpdesk.Agente.Domain.Entities
{
    public class Armazenamento : BaseEntity<Armazenamento>
    {
        public string Sid { get; set; }
        public string TipoInterface { get; set; } //interface
        public string Fabricante { get; set; }
        public string TipoMedia { get; set; } // tipo de disco
        public string Modelo { get; set; }
        public string Nome { get; set; }
        public int Particoes { get; set; }
        public string NumeroSerial { get; set; }
        public string Descricao { get; set; }
        public string NomeExibicao { get; set; }
        public string VersaoFirmware { get; set; }
        /// <summary>
        /// Size is kept as text, so equality is string equality: "500" and "500.0" count as
        /// different values.
        /// </summary>
        public string Tamanho { get; set; }
        public string Status { get; set; }

        public string NomeSistema { get; set; }

        /// <summary>
        /// The geometry counters are unsigned 64-bit, so they cannot go negative and can hold
        /// values beyond the range of long.
        /// </summary>
        public ulong TotalCilindros { get; set; }
        public ulong TotalSetores { get; set; }
        public ulong TotalTrilhas { get; set; }
        public ulong TrilhasPorCilindros { get; set; }
        public bool IsOk { get; set; }
        public string Rotulo  { get; set; }
        /// <summary>
        /// New instances start as HDD unless a caller sets another DiskType.
        /// </summary>
        public DiskType TipoDisco { get; set; } = DiskType.HDD;
        /// <summary>
        /// Without an initializer this starts at the enum's zero value.
        /// </summary>
        public SystemDisk SistemaDiscoId { get; set; }

        public override bool Equals(Armazenamento armazenamento)
        {
            // Returns false early for null, another type or a different Id, so the field-by-field
            // comparison only runs when the Ids match.
            if (!base.Equals(armazenamento)) return false;

            return Id == armazenamento.Id
                && Sid == armazenamento.Sid
                && TipoInterface == armazenamento.TipoInterface
                && Fabricante == armazenamento.Fabricante
                && TipoMedia == armazenamento.TipoMedia
                && Modelo == armazenamento.Modelo
                && Nome == armazenamento.Nome
                && Particoes == armazenamento.Particoes
                && NumeroSerial == armazenamento.NumeroSerial
                && Descricao == armazenamento.Descricao
                && NomeExibicao == armazenamento.NomeExibicao
                && VersaoFirmware == armazenamento.VersaoFirmware
                && Tamanho == armazenamento.Tamanho
                && Status == armazenamento.Status
                && NomeSistema == armazenamento.NomeSistema
                && TotalCilindros == armazenamento.TotalCilindros
                && TotalSetores == armazenamento.TotalSetores
                && TotalTrilhas == armazenamento.TotalTrilhas
                && TrilhasPorCilindros == armazenamento.TrilhasPorCilindros
                && IsOk == armazenamento.IsOk
                && TipoDisco == armazenamento.TipoDisco
                && Rotulo == armazenamento.Rotulo
                && SistemaDiscoId == armazenamento.SistemaDiscoId;
        }

        public override int GetHashCode()
        {
            HashCode hash = new HashCode();
            // System.HashCode is seeded per process, so the result changes between runs and must
            // not be persisted.
            hash.Add(base.GetHashCode());
            hash.Add(Sid);
            hash.Add(TipoInterface);
            hash.Add(Fabricante);
            hash.Add(TipoMedia);
            hash.Add(Modelo);
            hash.Add(Nome);
            hash.Add(Particoes);
            hash.Add(NumeroSerial);
            hash.Add(Descricao);
            hash.Add(NomeExibicao);
            hash.Add(VersaoFirmware);
            hash.Add(Tamanho);
            hash.Add(Status);
            hash.Add(NomeSistema);
            hash.Add(TotalCilindros);
            hash.Add(TotalSetores);
            hash.Add(TotalTrilhas);
            hash.Add(TrilhasPorCilindros);
            hash.Add(IsOk);
            hash.Add(TipoDisco);
            hash.Add(Rotulo);
            hash.Add(SistemaDiscoId);
            return hash.ToHashCode();
        }
    }
}
