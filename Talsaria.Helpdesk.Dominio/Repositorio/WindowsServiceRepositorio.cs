/*
 * Keeps the windows_service table. Listar reads each row into a WindowsService, Adicionar inserts
 * one and Excluir deletes by nome, each between TravarMutex and DestravarMutex with the unlock in
 * finally. Status and start type are read as integers and cast to their enums, while the install
 * date travels as text.
 */
using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Infraestrutura.Data;
using Talsaria.Helpdesk.Model;
using System.Collections.Generic;
using System.Data.Common;
using System;

namespace Talsaria.Helpdesk.Dominio.Repositorio
{
    public class WindowsServiceRepositorio : BaseRepositorio
    {
        public List<WindowsService> Listar()
        {
            try
            {
                TravarMutex();

                var lista = new List<WindowsService>();

                using (var dr = Consulta(@"select
	            nome,
	            descricao,
	            apelido,
	            caminho,
	            status,
	            tipo_inicializacao,
	            data_instalacao
            from
	            windows_service", new List<KeyValuePair<string, object>>()))
                {
                    if (!dr.HasRows)
                        return lista;

                    while (dr.Read())
                    {
                        var item = new WindowsService
                        {
                            nome = dr.GetString("nome"),
                            descricao = dr.GetString("descricao"),
                            display_name = dr.GetString("apelido"),
                            path_name = dr.GetString("caminho"),
                            StatusServiceWindows = (StatusServiceWindows)dr.GetInt("status"),
                            TipoInicializacao = (TipoInicializacao)dr.GetInt("tipo_inicializacao"),

                        };
                        // The date is assigned only when DateTime.TryParse succeeds, so a missing
                        // or unreadable value leaves the property at its default.
                        var dt = dr.GetString("data_instalacao");
                        var d = DateTime.MinValue;
                        if (DateTime.TryParse(dt, out d))
                        {
                            item.data_instalacao = d;
                        }


                        lista.Add(item);
                    }

                    dr.Close();
                }

                return lista;
            }
            finally
            {
                DestravarMutex();
            }
        }

        /// <summary>
        /// Returns true only when the base Adicionar returns an id above zero.
        /// </summary>
        public bool Adicionar(WindowsService service)
        {
            try
            {
                TravarMutex();

                var parametros = new List<KeyValuePair<string, object>>();
                parametros.Add(new KeyValuePair<string, object>("nome", service.nome));
                parametros.Add(new KeyValuePair<string, object>("descricao", service.descricao));
                parametros.Add(new KeyValuePair<string, object>("apelido", service.display_name));
                parametros.Add(new KeyValuePair<string, object>("caminho", service.path_name));
                parametros.Add(new KeyValuePair<string, object>("status", service.StatusServiceWindows));
                parametros.Add(new KeyValuePair<string, object>("tipo_inicializacao", service.TipoInicializacao));
                // The date is written with ToString under the current culture and read back with
                // DateTime.TryParse, which also depends on culture. Both ends need the same
                // culture settings for the date to round-trip.
                parametros.Add(new KeyValuePair<string, object>("data_instalacao", service.data_instalacao.ToString()));


                var id = Adicionar("windows_service", parametros, false);
                if (id > 0)
                    return true;

                return false;
            }
            finally
            {
                DestravarMutex();
            }
        }

        /// <summary>
        /// Deletes every row with the service's nome. Returns true when Executar returns more than
        /// zero, so an unknown name gives false.
        /// </summary>
        public bool Excluir(WindowsService service)
        {
            try
            {
                TravarMutex();

                var parametros = new List<KeyValuePair<string, object>>();
                parametros.Add(new KeyValuePair<string, object>("nome", service.nome));

                var id = Executar("DELETE FROM WINDOWS_SERVICE WHERE nome=@nome", parametros);
                if (id > 0)
                    return true;

                return false;
            }
            finally
            {
                DestravarMutex();
            }
        }
    }
}
