/*
 * Stores the list of installed programs in a local programa table: it lists them, adds them,
 * deletes them by registry key and changes version or partial key by program name. The constructor
 * adds the chave_parcial column when it is missing, before any method reads it. Each method takes
 * the BaseRepositorio mutex and releases it in finally.
 */
using Talsaria.Helpdesk.Infraestrutura.Data;
using Talsaria.Helpdesk.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Talsaria.Helpdesk.Dominio.Repositorio
{
    /// <summary>
    /// Repository over the programa table. Rows are mapped to and from Programa objects, with
    /// columns renamed between the two.
    /// </summary>
    public class ProgramaRepositorio : BaseRepositorio
    {
        public ProgramaRepositorio()
        {
            // Runs the column check when the object is built, so Listar can select chave_parcial
            // from older tables too.
            AlteraTabelaSeNecessario();
        }
        private void AlteraTabelaSeNecessario()
        {
            try
            {
                TravarMutex();
                // Adds chave_parcial only when ExisteColuna reports it missing, so repeated
                // construction is harmless.
                if (!this.ExisteColuna("programa", "chave_parcial"))
                    this.Executar("ALTER TABLE programa ADD COLUMN chave_parcial TEXT", new List<KeyValuePair<string, object>>());
            }
            finally
            {
                DestravarMutex();
            }
        }

        /// <summary>
        /// Returns every row as a Programa. With no rows it returns an empty list, never null.
        /// </summary>
        public List<Programa> Listar()
        {
            try
            {
                TravarMutex();
                List<Programa> programas = new List<Programa>();
                using(var reader = Consulta(@"select
	            nome,
	            versao,
	            caminho,
	            data_instalacao,
	            empresa,
	            comando_desinstalacao,
	            chave_registro,
	            licensa,
                chave_parcial
            from programa", new List<KeyValuePair<string, object>>()))
                {
                    if (!reader.HasRows)
                        return programas;

                    while(reader.Read())
                    {
                        // Maps column names to Programa fields, for example nome to descricao and
                        // licensa to key_licenca. The same pairings are used by Adicionar.
                        var programa = new Programa
                        {
                            chaveRegistro = reader.GetString("chave_registro"),
                            dataInstalacao = reader.GetString("data_instalacao"),
                            descricao = reader.GetString("nome"),
                            empresa = reader.GetString("empresa"),
                            key_licenca = reader.GetString("licensa"),
                            localInstalacao = reader.GetString("caminho"),
                            uninstalString = reader.GetString("comando_desinstalacao"),
                            versao = reader.GetString("versao"),
                            chave_parcial = reader.GetString("chave_parcial")
                        };
                        programas.Add(programa);
                    }

                    reader.Close();
                }
                return programas;
            }
            finally
            {
                DestravarMutex();
            }
        }

        /// <summary>
        /// Inserts one program and returns true when the base Adicionar returns a positive value.
        /// This overload takes a Programa, so the call inside resolves to the base table/value-list
        /// version.
        /// </summary>
        public bool Adicionar(Programa programa)
        {
            try
            {
                TravarMutex();
                var data = new List<KeyValuePair<string, object>>();
                data.Add(new KeyValuePair<string, object>("chave_registro", programa.chaveRegistro));
                data.Add(new KeyValuePair<string, object>("data_instalacao", programa.dataInstalacao));
                data.Add(new KeyValuePair<string, object>("nome", programa.descricao));
                data.Add(new KeyValuePair<string, object>("empresa", programa.empresa));
                data.Add(new KeyValuePair<string, object>("licensa", programa.key_licenca));
                data.Add(new KeyValuePair<string, object>("caminho", programa.localInstalacao));
                data.Add(new KeyValuePair<string, object>("comando_desinstalacao", programa.uninstalString));
                // chave_parcial is not part of the insert. It is set afterwards through
                // AlterarChaveParcial.
                data.Add(new KeyValuePair<string, object>("versao", programa.versao));

                var idPrograma = Adicionar("programa", data);
                if (idPrograma > 0)
                    return true;

                return false;
            }
            finally
            {
                DestravarMutex();
            }
        }

        public bool Excluir(Programa programa)
        {
            try
            {
                TravarMutex();
                var data = new List<KeyValuePair<string, object>>();
                data.Add(new KeyValuePair<string, object>("chave_registro", programa.chaveRegistro));
                // Deletes by chave_registro through a bound @chave_registro parameter. A positive
                // return from Executar counts as success, so no matching row gives false.
                var idPrograma = Executar($"DELETE FROM programa WHERE chave_registro=@chave_registro", data);
                if (idPrograma > 0)
                    return true;

                return false;
            }
            finally
            {
                DestravarMutex();
            }
        }

        public bool AtualizarVersao(Programa programa)
        {
            try
            {
                TravarMutex();
                var data = new List<KeyValuePair<string, object>>();
                data.Add(new KeyValuePair<string, object>("versao", programa.versao));

                // Matches rows by program name. Single quotes are doubled before quoting, so a
                // descricao of Tool's Kit gives nome='Tool''s Kit', and a null descricao matches
                // nome=''. Every row with that name gets the new version.
                var idPrograma = Atualizar("programa", data, "nome=" + string.Format("'{0}'", (programa.descricao ?? string.Empty).Replace("'", "''")));
                if (idPrograma > 0)
                    return true;

                return false;
            }
            finally
            {
                DestravarMutex();
            }
        }

        /// <summary>
        /// Sets chave_parcial with the same name-based filter and quote doubling as
        /// AtualizarVersao, and returns false when no row with that name matched.
        /// </summary>
        public bool AlterarChaveParcial(Programa programa)
        {
            try
            {
                TravarMutex();
                var data = new List<KeyValuePair<string, object>>();
                data.Add(new KeyValuePair<string, object>("chave_parcial", programa.chave_parcial));

                var idPrograma = Atualizar("programa", data, "nome=" + string.Format("'{0}'", (programa.descricao ?? string.Empty).Replace("'", "''")));
                if (idPrograma > 0)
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
