namespace Talsaria.Helpdesk.Model.Enums
{
    /// <summary>
    /// Video architecture as Win32_VideoController.VideoArchitecture reports it.
    /// </summary>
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
}
