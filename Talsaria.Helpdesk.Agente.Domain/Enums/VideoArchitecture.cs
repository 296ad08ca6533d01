/*
 * Video architecture codes: Other = 1, then +1 each up to LinearFrameBuffer = 12; PC_98 = 160.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;

public enum VideoArchitecture : ushort
{
    Other = 1,
    Unknown,
    CGA,
    EGA,
    VGA,
    SVGA,
    MDA,
    HGC,
    MCGA,
    _8514A,
    XGA,
    LinearFrameBuffer,
    PC_98 = 160
}
