/*
 * Immutable description of one storage unit, filled entirely through a long constructor whose
 * trailing parameters are optional. SMART data comes through ISmartAttributes, and a
 * SmartAttributes instance is substituted when none is given. IsOk asks it for a failure on every
 * access. Five getters look up SMART attributes by exact name and return the current value or 0.
 * Equality and hashing use only name, partitions, size, IsOk, disk type, label and system-disk ID.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System;
using System.IO;
using System.Linq;

namespace Talsaria.Helpdesk.Agente.Domain.Model {
    public class UnidadeArmazenamentoModel : IEquatable<UnidadeArmazenamentoModel> {
        public UnidadeArmazenamentoModel(string sid,
                                                string tipoInterface,
                                                string fabricante,
                                                string tipoMedia,
                                                string modelo,
                                                string nome,
                                                int particoes,
                                                string SerialNumber,
                                                string descricao,
                                                string versaoFirmware,
                                                string tamanho,
                                                string status,
                                                string nomeSistema,
                                                string totalCilindros,
                                                string totalSetores,
                                                string totalTrilhas,
                                                string trilhasPorCilindros,
                                                DiskType tipoDisco,
                                                string rotulo,
                                                SystemDisk sistemaDiscoId,
                                                DriveType tipoDrive = DriveType.Unknown,
                                                int index = 0,
                                                string formato = null,
                                                string caption = null,
                                                string totalHeads = null,
                                                ulong? espacoUtilizado = null,
                                                ulong? espacoLivre = null,
                                                ISmartAttributes smartAttributes = null) {

            Sid = sid;
            TipoInterface = tipoInterface;
            Fabricante = fabricante;
            TipoMedia = tipoMedia;
            Modelo = modelo;
            Nome = nome;
            Particoes = particoes;
            // The parameter shares the property's name, so this. is required; without it the
            // parameter would be assigned to itself and the property would stay null.
            this.SerialNumber = SerialNumber;
            Descricao = descricao;
            Caption = caption;
            VersaoFirmware = versaoFirmware;
            Tamanho = tamanho;
            Status = status;
            NomeSistema = nomeSistema;
            TotalCilindros = totalCilindros;
            TotalHeads = totalHeads;
            TotalSetores = totalSetores;
            TotalTrilhas = totalTrilhas;
            TrilhasPorCilindros = trilhasPorCilindros;
            EspacoUtilizado = espacoUtilizado;
            Formato = formato;
            TipoDrive = tipoDrive;
            Index = index;
            EspacoLivre = espacoLivre;
            TipoDisco = tipoDisco;
            Rotulo = rotulo;
            SistemaDiscoId = sistemaDiscoId;
            // Substituting a default here lets IsOk call HasFailure without a null check.
            SmartAttributes = smartAttributes ?? new SmartAttributes();
        }
        public string Sid { get; }
        public string TipoInterface { get; }
        public string Fabricante { get; }
        public string TipoMedia { get; }
        public string Modelo { get; }
        public string Nome { get; }
        public int Particoes { get; }
        public string SerialNumber { get; }
        public string Descricao { get; }
        public string Caption { get; }
        public string VersaoFirmware { get; }
        public string Tamanho { get; }
        public string Status { get; }
        public string NomeSistema { get; }
        public string TotalCilindros { get; }
        public string TotalHeads { get; }
        public string TotalSetores { get; }
        public string TotalTrilhas { get; }
        public string TrilhasPorCilindros { get; }
        public ulong? EspacoUtilizado { get; }
        public ulong? EspacoLivre { get; }
        public string Formato { get; }
        /// <summary>
        /// When the optional arguments are omitted, TipoDrive defaults to DriveType.Unknown and
        /// Index to 0; the optional strings and space values default to null.
        /// </summary>
        public DriveType TipoDrive { get; }
        public int Index { get; }
        public DiskType TipoDisco { get; }
        public string Rotulo { get; }
        public SystemDisk SistemaDiscoId { get; } = SystemDisk.None;
        public ISmartAttributes SmartAttributes { get; }
        /// <summary>
        /// Computed on every access rather than stored. Because Equals and GetHashCode read it, an
        /// instance's equality and hash follow the current SMART failure state.
        /// </summary>
        public bool IsOk => !SmartAttributes.HasFailure();

        /// <summary>
        /// Each getter passes an exact attribute name, matched with ordinal, case-sensitive ==.
        /// GetTotalBadSectors reads the reallocated-sector entry, and GetReadWriteFailures reads
        /// the offline-uncorrectable entry.
        /// </summary>
        public int GetTotalBadSectors()
            => GetValueFromSmartAttribute("Reallocated sector count");
        public int GetTotalSpinupRetryCount()
            => GetValueFromSmartAttribute("Spinup retry count");
        public int GetReallocationCountEvents()
            => GetValueFromSmartAttribute("Reallocation count");
        public int GetCurrentPendingSectorCount()
            => GetValueFromSmartAttribute("Current pending sector count");
        public int GetReadWriteFailures()
            => GetValueFromSmartAttribute("Offline scan uncorrectable count");

        /// <summary>
        /// A null Attributes short-circuits to 0. Otherwise FirstOrDefault returns the first
        /// matching pair in dictionary order, or a default pair whose null Value also yields 0. So
        /// a dictionary with no "Spinup retry count" entry and one whose entry reads 0 both give 0.
        /// </summary>
        private int GetValueFromSmartAttribute(string attributeName)
            => SmartAttributes?.Attributes?
            .FirstOrDefault(x => x.Value?.Attribute == attributeName)
            .Value?.Current ?? default;

        public override bool Equals(object obj) {
            return Equals(obj as UnidadeArmazenamentoModel);
        }

        public bool Equals(UnidadeArmazenamentoModel other) {
            // No == overload exists, so this is a reference check.
            if (this == other) {
                return true;
            }

            if (other is null) {
                return false;
            }

            // Model, serial number, manufacturer, free and used space and the individual SMART
            // values are not compared. So two readings of the same disk that differ only in free
            // space are equal.
            return other.Nome == Nome
                && other.Particoes == Particoes
                && other.Tamanho == Tamanho
                && other.IsOk == IsOk
                && other.TipoDisco == TipoDisco 
                && other.Rotulo == Rotulo
                && other.SistemaDiscoId == SistemaDiscoId;
        }

        public override int GetHashCode() {
            // Hashes the same seven values that Equals compares, so equal units hash alike.
            return HashCode.Combine(Nome, Particoes, Tamanho, TipoDisco, IsOk, Rotulo, SistemaDiscoId);
        }

        public override string ToString() {
            // With Nome "Disk0", TipoMedia "SSD" and Tamanho "512" this yields "Disk0 | SSD |
            // 512"; a null part prints as empty.
            return $"{Nome} | {TipoMedia} | {Tamanho}";
        }
    }
}
