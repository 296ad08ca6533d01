using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Talsaria.Helpdesk.Model.Enums;

namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// A storage volume with the data of its physical disk. Sizes are text with the unit, such as
    /// "238 GB"; the lower-case names are the fields sent to the server.
    /// </summary>
    public class UnidadeArmazenamento
    {
        // SMART attribute ids read by the disk monitoring.
        private const int SMART_SETORES_REALOCADOS = 5;
        private const int SMART_TENTATIVAS_SPIN_UP = 10;
        private const int SMART_EVENTOS_REALOCACAO = 196;
        private const int SMART_SETORES_PENDENTES = 197;
        private const int SMART_SETORES_INCORRIGIVEIS = 198;

        public string nome { get; set; }
        public string rotulo { get; set; }
        public string formato { get; set; }
        public DriveType tipo_drive { get; set; }
        public string Size { get; set; }
        public string espaco_livre { get; set; }
        public string espaco_utilizado { get; set; }
        public string sid { get; set; }
        public string tipo_media { get; set; }
        public string tipo_interface { get; set; }
        public string fabricante { get; set; }
        public string modelo { get; set; }
        public string serial_number { get; set; }
        public int particoes { get; set; }
        public DiskType tipo_disco { get; set; }
        public SystemDisk sistema_disco_id { get; set; }
        public bool is_ok { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public string FirmwareRevision { get; set; }
        public string Status { get; set; }
        public string SystemName { get; set; }
        public string TotalCylinders { get; set; }
        public string TotalHeads { get; set; }
        public string TotalSectors { get; set; }
        public string TotalTracks { get; set; }
        public string TracksPerCylinder { get; set; }
        /// <summary>
        /// Position of the disk in Win32_DiskDrive, which also locates its SMART data.
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// SMART attributes by id; null when they were not read.
        /// </summary>
        public Dictionary<int, Smart> Attributes { get; set; }

        /// <summary>
        /// True when any SMART attribute is flagged as failing; a disk without SMART data has no
        /// failure.
        /// </summary>
        public bool PossuiFalha()
        {
            return Attributes != null && Attributes.Values.Any(x => !x.IsOK);
        }

        /// <summary>
        /// Used space in GB, read from espaco_utilizado ("1,50 GB" is 1.5 under a comma culture);
        /// 0 when it is empty or not a number.
        /// </summary>
        public double ObterEspacoUtilizado()
        {
            double valor;
            string numero = (espaco_utilizado ?? string.Empty).Replace("GB", string.Empty).Trim();
            return double.TryParse(numero, NumberStyles.Number, CultureInfo.CurrentCulture, out valor) ? valor : 0;
        }

        public int ObterTotalSetoresDefeituosos()
        {
            return ObterDadoSmart(SMART_SETORES_REALOCADOS);
        }

        public int ObterTotalTentativasSpinUp()
        {
            return ObterDadoSmart(SMART_TENTATIVAS_SPIN_UP);
        }

        public int ObterTotalEventosRealocacao()
        {
            return ObterDadoSmart(SMART_EVENTOS_REALOCACAO);
        }

        public int ObterTotalCorrecoesPendentes()
        {
            return ObterDadoSmart(SMART_SETORES_PENDENTES);
        }

        public int ObterTotalFalhasEscritaLeitura()
        {
            return ObterDadoSmart(SMART_SETORES_INCORRIGIVEIS);
        }

        /// <summary>
        /// Raw data of a SMART attribute; 0 when the disk does not report it.
        /// </summary>
        private int ObterDadoSmart(int id)
        {
            Smart smart;
            return Attributes != null && Attributes.TryGetValue(id, out smart) ? smart.Data : 0;
        }
    }
}
