/*
 * Storage contract for ObjetoEnviado items: listing, adding, marking sent by id, and deleting sent
 * ones.
 */
namespace Talsaria.Helpdesk.Dominio.RepositorioEnvioDados
{
    using Talsaria.Helpdesk.Model;

    using System.Collections.Generic;

    public interface IRepositorioEnvioDados<T> where T : ObjetoEnviado
    {
        List<T> Listar();

        bool Adicionar(T item);

        bool AtualizarEnvio(int id);

        void ExcluirEnviados();

        void AtualizarUltimaVerificacaoEventos();
    }
}
