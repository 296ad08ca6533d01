/*
 * Contract for an external remote-access tool's lifecycle: checking, installing, removing,
 * configuring, starting and stopping it.
 */
namespace Talsaria.Helpdesk.Dominio.AcessoRemoto
{
    public interface IGerenciarAcessoRemotoExterno
    {
        bool EstaInstalado();

        void Instalar();

        void Desinstalar();

        bool Configurar(string usuario, string nomeComputador);

        void Iniciar();

        void Parar();
    }
}
