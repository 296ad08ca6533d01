/*
 * Peripheral categories from Impressora (1) to Outros (7) for anything else.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;

public enum TipoPeriferico
{
    Impressora = 1,
    Teclado = 2,
    Monitor = 3,
    Mouse = 4,
    Camera = 5,
    Midia = 6,
    Outros = 7
}
