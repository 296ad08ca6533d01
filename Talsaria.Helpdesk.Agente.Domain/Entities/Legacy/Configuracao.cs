/*
 * Agent configuration record that mixes identity, contact, proxy and install-state values. Every
 * member is a string or a nullable long except Id, which is a non-nullable long and so reads 0
 * when unset.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;


public class Configuracao
{
    public string NomeCliente { get; set; }
    public string NomeContato { get; set; }
    public string Email { get; set; }
    public string Telefone { get; set; }
    public long Id { get; set; }
    public long? IdEmpresa { get; set; }
    public long? IdCliente { get; set; }
    public string UrlLogo { get; set; }
    public string Token { get; set; }
    public long? Idioma { get; set; }
    public long? IdDispositivo { get; set; }
    public string ProxyPorta { get; set; }
    public string ProxyEndereco { get; set; }
    public string ProxyUsuario { get; set; }
    /// <summary>
    /// The proxy password is held as a plain string property, like the other proxy settings.
    /// </summary>
    public string ProxySenha { get; set; }
    public string UltimaVerificacaoEventos { get; set; }

    public string Browser { get; set; }

    public string Identificador { get; set; }

    /// <summary>
    /// These install-state members are nullable long rather than bool, so unset stays distinct from
    /// any stored value.
    /// </summary>
    public long? EstadoBloqueioUsbAntesInstalacao { get; set; }
    public long? EstadoBloqueioDriveAntesInstalacao { get; set; }
    public long? VncInstalado { get; set; }
    public long? GetscreenInstalado { get; set; }
    public long? Desinstalado { get; set; }
    public long? Atualizando { get; set; }
}
