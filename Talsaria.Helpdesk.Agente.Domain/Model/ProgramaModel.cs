/*
 * Installed-program record whose identity rests only on Nome, ChaveRegistro and ChaveLicenca.
 * Version, location, date, vendor, uninstall command, partial key and winget fields are mutable
 * data that equality and hashing ignore.
 */
using System;

namespace Talsaria.Helpdesk.Agente.Domain.Model;

public class ProgramaModel : IEquatable<ProgramaModel> {
    /// <summary>
    /// Registry and license keys default to an empty string, not null. So new ProgramaModel("A",
    /// null) does not equal one built with chaveRegistro: null, because "" == null is false.
    /// </summary>
    public ProgramaModel(string nome, 
                         DateTime? dataInstalacao, 
                         string versao = null, 
                         string localInstalacao = null, 
                         string empresa = null, 
                         string comandoDesinstalacao = null, 
                         string chaveRegistro = "", 
                         string chaveLicenca = "",
                         string chaveParcial = "",
                         string idWinget = null,
                         string versaoDisponivel = null) {
        Nome = nome;
        Versao = versao;
        LocalInstalacao = localInstalacao;
        DataInstalacao = dataInstalacao;
        Empresa = empresa;
        ComandoDesinstalacao = comandoDesinstalacao;
        ChaveRegistro = chaveRegistro;
        ChaveLicenca = chaveLicenca;
        ChaveParcial = chaveParcial;
        IdWinget = idWinget;
        VersaoDisponivel = versaoDisponivel;
    }

    /// <summary>
    /// Settable only inside the class, and only the constructor sets it.
    /// </summary>
    public string Nome { get; private set; }
    public string Versao { get; set; }
    public string LocalInstalacao { get; set; }
    public DateTime? DataInstalacao { get; set; }
    public string Empresa { get; set; }
    public string ComandoDesinstalacao { get; set; }
    public string ChaveRegistro { get; set; }
    public string ChaveLicenca { get; set; }
    public string ChaveParcial { get; set; }
    public string IdWinget { get; set; }
    public string VersaoDisponivel { get; set; }

    public override bool Equals(object obj) {
        return Equals(obj as ProgramaModel);
    }

    public bool Equals(ProgramaModel programa) {
        if (programa == null) {
            return false;
        }

        // Two entries with the same name and keys but a different Versao or DataInstalacao are
        // equal.
        return Nome == programa.Nome &&
               ChaveRegistro == programa.ChaveRegistro &&
               ChaveLicenca == programa.ChaveLicenca;
    }

    /// <summary>
    /// Uses the same three values as Equals, so changing either key on a stored instance changes
    /// its hash.
    /// </summary>
    public override int GetHashCode() {
        var hc = new HashCode();
        hc.Add(Nome);
        hc.Add(ChaveRegistro);
        hc.Add(ChaveLicenca);

        return hc.ToHashCode();
    }
}
