/*
 * Response carrying the primary category list in dropDown, plus the inherited base response
 * fields.
 */
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Dominio.Servico.Categoria
{
    public class CategoriaPrimariaResponse : BaseResponse
    {
        public List<Talsaria.Helpdesk.Model.CategoriaPrimaria> dropDown { get; set; }
    }
}
