namespace Talsaria.Helpdesk.Model
{
    public class Filtro
    {
        /// <summary>
        /// Ids are strings so they can hold either a numeric id or the "__all__" sentinel.
        /// </summary>
        public string filtro_categoria_primaria_id { get; set; }
        public string filtro_categoria_secundaria_id { get; set; }
        public FiltroChamado filtro_status { get; set; }
        public string filtro_tecnico { get; set; }
        public bool is_externo { get; set; }

        public Filtro()
        {
            this.filtro_categoria_primaria_id = "__all__";
            this.filtro_categoria_secundaria_id = "__all__";
            this.filtro_tecnico = "__all__";
            this.filtro_status = FiltroChamado.Todos;
        }
    }
}
