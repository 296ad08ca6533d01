/*
 * Members carry the implicit values 0 and 1 in declaration order, so reordering them changes their
 * values.
 */
namespace Talsaria.Helpdesk.Agente.Application.Enums
{
    public enum CodificationType
    {
        MicrosoftDigitalProductId52,
        MicrosoftDigitalProductId808,
    }
}
