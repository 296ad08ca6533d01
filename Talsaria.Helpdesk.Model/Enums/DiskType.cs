namespace Talsaria.Helpdesk.Model.Enums
{
    /// <summary>
    /// Physical disk kind. 0, 3, 4 and 5 are the MediaType numbers of MSFT_PhysicalDisk; removable
    /// optical or floppy media is 6.
    /// </summary>
    public enum DiskType
    {
        DESCONHECIDO = 0,
        HDD = 3,
        SSD = 4,
        SCM = 5,
        CD_DVD_Floppy = 6
    }
}
