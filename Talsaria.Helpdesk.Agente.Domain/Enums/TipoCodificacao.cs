/*
 * Encoding kind: Nenhuma (0) or one of two DigitalProductId variants.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;

public enum TipoCodificacao
{
    Nenhuma,
    MicrosoftDigitalProductId52,
    MicrosoftDigitalProductId808
}
