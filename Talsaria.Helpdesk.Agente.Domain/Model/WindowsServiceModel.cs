using System;
using Talsaria.Helpdesk.Agente.Domain.Enums;

namespace Talsaria.Helpdesk.Agente.Domain.Model;

/// <summary>
/// A system service as read from the operating system, before it becomes an entity.
/// </summary>
public class WindowsServiceModel
{
    public WindowsServiceModel(string nome, string descricao, string apelido, string caminho,
        StatusServiceWindows status, TipoInicializacao tipoInicializacao, DateTime? dataInstalacao)
    {
        Nome = nome;
        Descricao = descricao;
        Apelido = apelido;
        Caminho = caminho;
        Status = status;
        TipoInicializacao = tipoInicializacao;
        DataInstalacao = dataInstalacao;
    }

    public string Nome { get; set; }
    public string Descricao { get; set; }
    public string Apelido { get; set; }
    public string Caminho { get; set; }
    public StatusServiceWindows Status { get; set; }
    public TipoInicializacao TipoInicializacao { get; set; }
    public DateTime? DataInstalacao { get; set; }
}
