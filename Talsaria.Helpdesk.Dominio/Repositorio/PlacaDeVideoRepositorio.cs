/*
 * Stores the video cards found on the machine as rows of the SQLite table 'placa_de_video',
 * mapping each row to and from a VideoCardInformation. The constructor creates the table when
 * sqlite_master does not list it. After that, Listar reads every row, Adicionar inserts one card,
 * and Excluir removes rows matched by name, device id and device instance id. Each method takes
 * the repository lock before touching the database and releases it in a finally block, and that
 * includes the early returns.
 */
using System.Collections.Generic;
using System.Data.Common;
using Talsaria.Helpdesk.Infraestrutura.Data;
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Dominio.Repositorio
{
    public class PlacaDeVideoRepositorio: BaseRepositorio
    {
        /// <summary>
        /// The table is created, if needed, every time an instance is constructed, so any method
        /// called later can assume it exists.
        /// </summary>
        public PlacaDeVideoRepositorio() : base() { CriaTabelaSeNecessario(); }

        private void CriaTabelaSeNecessario()
        {
            try
            {
                TravarMutex();
                // The check returns the name only when the table is already present; otherwise the
                // CREATE TABLE below runs.
                string tabela = ExecutarScalar("SELECT name FROM sqlite_master WHERE name='placa_de_video'");
                if (tabela != null && tabela == "placa_de_video") return;

                // There is no primary key or unique constraint, so adding the same card twice
                // stores two identical rows.
                Executar(@"CREATE TABLE `placa_de_video` ( `Nome` TEXT, 
                                                        `IdDispositivo` TEXT, 
                                                        `ProcessadorVideo` TEXT, 
                                                        `MemoriaRAM` INTEGER, 
                                                        `TipoDAC` TEXT,
                                                        `DriversInstalados` TEXT,
                                                        `VersaoDriver` TEXT,
                                                        `DataDriver` TEXT,
                                                        `ArquiteturaVideo` INTEGER,
                                                        `TaxaAtualizacaoMaxima` INTEGER,
                                                        `TaxaAtualizacaoMinima` INTEGER,
                                                        `TaxaAtualizacaoAtual` INTEGER,
                                                        `BitsPorPixel` INTEGER,
                                                        `IdInstanciaDispositivo` TEXT,
                                                        `Fabricante` TEXT,
                                                        `Resolucao` TEXT);", new List<KeyValuePair<string, object>>());
            }
            finally { DestravarMutex(); }
        }

        /// <summary>
        /// Returns an empty list, never null, when the table has no rows, so callers can iterate
        /// over the result directly.
        /// </summary>
        public List<VideoCardInformation> Listar()
        {
            try
            {
                TravarMutex();
                List<VideoCardInformation> lPlacaDeVideo = new List<VideoCardInformation>();
                using (DbDataReader dr = Consulta(@"select
	                                Nome,
                                    IdDispositivo,
	                                ProcessadorVideo,
	                                MemoriaRAM,
	                                TipoDAC,
	                                DriversInstalados,
	                                VersaoDriver,
	                                DataDriver,
	                                ArquiteturaVideo,
                                    TaxaAtualizacaoMaxima,
                                    TaxaAtualizacaoMinima,
                                    TaxaAtualizacaoAtual,
                                    BitsPorPixel,
                                    IdInstanciaDispositivo,
                                    Fabricante,
                                    Resolucao
                                    from placa_de_video", new List<KeyValuePair<string, object>>()))
                {
                    if (!dr.HasRows) return lPlacaDeVideo;
                    while (dr.Read())
                    {
                        // Constructor arguments follow the column order of the query. MemoriaRAM
                        // is read as a 64-bit value and cast to ulong, and ArquiteturaVideo is
                        // read as an integer and cast to the VideoArchitecture enum. The refresh
                        // rates and BitsPorPixel are read as int and cast to uint, so a stored 60
                        // becomes 60u. In the default unchecked context, a negative stored value
                        // would wrap to a large unsigned number.
                        VideoCardInformation pvd = new VideoCardInformation(dr.GetString("Nome"),
            dr.GetString("IdDispositivo"),
            dr.GetString("ProcessadorVideo"),
            (ulong)dr.GetInt64("MemoriaRAM"),
            dr.GetString("TipoDAC"),
            dr.GetString("DriversInstalados"),
            dr.GetString("VersaoDriver"),
            dr.GetString("DataDriver"),
            (Talsaria.Helpdesk.Model.Enums.VideoArchitecture)dr.GetInt("ArquiteturaVideo"),
						(uint)dr.GetInt("TaxaAtualizacaoMaxima"),
						(uint)dr.GetInt("TaxaAtualizacaoMinima"),
						(uint)dr.GetInt("TaxaAtualizacaoAtual"),
						(uint)dr.GetInt("BitsPorPixel"),
            dr.GetString("IdInstanciaDispositivo"),
            dr.GetString("Fabricante"),
           dr.GetString("Resolucao"));

                        lPlacaDeVideo.Add(pvd);
                    }
                    dr.Close();
                }
                return lPlacaDeVideo;
            }
            finally { DestravarMutex(); }
        }

        /// <summary>
        /// Inserts one row built from the card's properties. Each parameter name is the column it
        /// fills, and no check is made for an existing identical row. The method returns true only
        /// when the insert reports at least one affected row.
        /// </summary>
        public bool Adicionar(VideoCardInformation placaDeVideo)
        {
            try
            {
                TravarMutex();

                List<KeyValuePair<string, object>> lParametros = new List<KeyValuePair<string, object>>();
                lParametros.Add(new KeyValuePair<string, object>("nome", placaDeVideo.Name));
                lParametros.Add(new KeyValuePair<string, object>("IdDispositivo", placaDeVideo.DeviceId));
                lParametros.Add(new KeyValuePair<string, object>("ProcessadorVideo", placaDeVideo.VideoProcessor));
                // AdapterRAM is written to an INTEGER column and read back in Listar through
                // GetInt64 and a ulong cast.
                lParametros.Add(new KeyValuePair<string, object>("MemoriaRAM", placaDeVideo.AdapterRAM));
                lParametros.Add(new KeyValuePair<string, object>("TipoDAC", placaDeVideo.DACType));
                lParametros.Add(new KeyValuePair<string, object>("DriversInstalados", placaDeVideo.InstalledDisplayDrivers));
                lParametros.Add(new KeyValuePair<string, object>("VersaoDriver", placaDeVideo.DriverVersion));
                lParametros.Add(new KeyValuePair<string, object>("DataDriver", placaDeVideo.DriverDate));
                lParametros.Add(new KeyValuePair<string, object>("ArquiteturaVideo", placaDeVideo.VideoArchitecture));
                lParametros.Add(new KeyValuePair<string, object>("TaxaAtualizacaoMaxima", placaDeVideo.MaxRefreshRate));
                lParametros.Add(new KeyValuePair<string, object>("TaxaAtualizacaoMinima", placaDeVideo.MinRefreshRate));
                lParametros.Add(new KeyValuePair<string, object>("TaxaAtualizacaoAtual", placaDeVideo.CurrentRefreshRate));
                lParametros.Add(new KeyValuePair<string, object>("BitsPorPixel", placaDeVideo.BitsPerPixel));
                lParametros.Add(new KeyValuePair<string, object>("IdInstanciaDispositivo", placaDeVideo.DeviceInstanceID));
                lParametros.Add(new KeyValuePair<string, object>("Fabricante", placaDeVideo.Manufacturer));
                lParametros.Add(new KeyValuePair<string, object>("Resolucao", placaDeVideo.Resolution));
                int linhasAfetadas = Adicionar("placa_de_video", lParametros, false);

                if (linhasAfetadas > 0) return true;
                return false;
            }
            finally { DestravarMutex(); }

        }

        /// <summary>
        /// Only the name, device id and device instance id are compared, and the other fields are
        /// ignored. Every row that matches is removed; for example, a card added twice loses both
        /// rows in one call, which returns true. The method returns false when no row matched.
        /// </summary>
        public bool Excluir(VideoCardInformation placaDeVideo)
        {
            try
            {
                TravarMutex();
                List<KeyValuePair<string, object>> lParametros = new List<KeyValuePair<string, object>>();
                lParametros.Add(new KeyValuePair<string, object>("Nome", placaDeVideo.Name));
                lParametros.Add(new KeyValuePair<string, object>("IdDispositivo", placaDeVideo.DeviceId));
                lParametros.Add(new KeyValuePair<string, object>("IdInstanciaDispositivo", placaDeVideo.DeviceInstanceID));

                // The parameter names must match the @ placeholders in the statement, which is why
                // they are Nome, IdDispositivo and IdInstanciaDispositivo.
                int linhasAfetadas = Executar("DELETE FROM placa_de_video WHERE Nome=@Nome AND IdDispositivo=@IdDispositivo AND IdInstanciaDispositivo=@IdInstanciaDispositivo", lParametros);

                if (linhasAfetadas > 0) return true;
                return false;
            }
            finally { DestravarMutex(); }

        }
    }

}
