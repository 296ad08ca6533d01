namespace Talsaria.Helpdesk.Dominio.Servico.Categoria
{
    /// <summary>
    /// Ticket categories for the drop-downs of a new ticket.
    /// </summary>
    public class CategoriaApi : BaseApi
    {
        public CategoriaPrimariaResponse BuscarCategoriasPrimarias()
        {
            return Get<CategoriaPrimariaResponse>("api/categoria/primaria");
        }

        public CategoriaSecundariaResponse BuscarCategoriasSecundarias(int categoriaPrimariaId)
        {
            return Get<CategoriaSecundariaResponse>("api/categoria/secundaria", "categoria_primaria_id=" + categoriaPrimariaId);
        }
    }
}
