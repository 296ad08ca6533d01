/*
 * Response carrying the secondary category list in dropDown, plus the inherited base response
 * fields.
 */
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Dominio.Servico.Categoria
{
    public class CategoriaSecundariaResponse : BaseResponse
    {
        public List<Talsaria.Helpdesk.Model.CategoriaSecundaria> dropDown { get; set; }
    }
}
