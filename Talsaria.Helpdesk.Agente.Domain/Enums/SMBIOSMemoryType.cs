using Talsaria.Helpdesk.Agente.Domain.Enums.Attributes;

namespace Talsaria.Helpdesk.Agente.Domain.Enums;

/// <summary>
/// Backed by ushort and stored by number, so members can be renamed, but renumbering changes the
/// meaning of any raw value read or saved. 23 has no member, so casting 23 gives an unnamed value
/// and Enum.IsDefined returns false. Unknown is 0 and is also the default.
/// </summary>
public enum SMBIOSMemoryType : ushort
{
    //
    // Resumo:
    //     Unknown
    Unknown = 0,
    //
    // Resumo:
    //     Other
    Other = 1,
    //
    // Resumo:
    //     DRAM
    DRAM = 2,
    //
    // Resumo:
    //     Synchronous DRAM
    SynchronousDRAM = 3,
    //
    // Resumo:
    //     Cache DRAM
    CacheDRAM = 4,
    //
    // Resumo:
    //     EDO
    EDO = 5,
    //
    // Resumo:
    //     EDRAM
    EDRAM = 6,
    //
    // Resumo:
    //     VRAM
    VRAM = 7,
    //
    // Resumo:
    //     SRAM
    SRAM = 8,
    //
    // Resumo:
    //     RAM
    RAM = 9,
    //
    // Resumo:
    //     ROM
    ROM = 10,
    //
    // Resumo:
    //     Flash
    Flash = 11,
    //
    // Resumo:
    //     EEPROM
    EEPROM = 12,
    //
    // Resumo:
    //     FEPROM
    FEPROM = 13,
    //
    // Resumo:
    //     EPROM
    EPROM = 14,
    //
    // Resumo:
    //     CDRAM
    CDRAM = 15,
    //
    // Resumo:
    //     3DRAM
    [LinuxDmiMemoryName("3DRAM")]
    _3DRAM = 16,
    //
    // Resumo:
    //     SDRAM
    SDRAM = 17,
    //
    // Resumo:
    //     SGRAM
    SGRAM = 18,
    //
    // Resumo:
    //     RDRAM
    RDRAM = 19,
    //
    // Resumo:
    //     DDR
    DDR = 20,
    //
    // Resumo:
    //     DDR2
    DDR2 = 21,
    //
    // Resumo:
    //     DDR2 FB-DIMM
    [LinuxDmiMemoryName("DDR2 FB-DIMM")]
    DDR2_FBDIMM = 22,
    //
    // Resumo:
    //     DDR3
    DDR3 = 24,
    //
    // Resumo:
    //     FBD2
    FBD2 = 25,
    //
    // Resumo:
    //     DDR4
    DDR4 = 26,
    //
    // Resumo:
    //     LPDDR
    LPDDR = 27,
    //
    // Resumo:
    //     LPDDR2
    LPDDR2 = 28,
    //
    // Resumo:
    //     LPDDR3
    LPDDR3 = 29,
    //
    // Resumo:
    //     LPDDR4
    LPDDR4 = 30,
    //
    // Resumo:
    //     Logical non-volatile device
    [LinuxDmiMemoryName("Logical non-volatile device")]
    LogicalNonVolatileDevice = 31,
    //
    // Resumo:
    //     HBM
    HBM = 32,
    //
    // Resumo:
    //     HBM2
    HBM2 = 33,
    //
    // Resumo:
    //     DDR5
    DDR5 = 34,
    //
    // Resumo:
    //     LPDDR5
    LPDDR5 = 35,
    //
    // Resumo:
    //     SIP
    SIP = 36,
    //
    // Resumo:
    //     DIP
    DIP = 37,
    //
    // Resumo:
    //     ZIP
    ZIP = 38,
    //
    // Resumo:
    //     SOJ
    SOJ = 39,
    //
    // Resumo:
    //     PROPRIETARY
    PROPRIETARY = 40,
    //
    // Resumo:
    //     SIMM
    SIMM = 41,
    //
    // Resumo:
    //     DIMM
    DIMM = 42,
    //
    // Resumo:
    //     TSOP
    TSOP = 43,
    //
    // Resumo:
    //     PGA
    PGA = 44,
    //
    // Resumo:
    //     RIMM
    RIMM = 45,
    //
    // Resumo:
    //     SODIMM
    SODIMM = 46,
    //
    // Resumo:
    //     SRIMM
    SRIMM = 47,
    //
    // Resumo:
    //     SMD
    SMD = 48,
    //
    // Resumo:
    //     SSMP
    SSMP = 49,
    //
    // Resumo:
    //     QFP
    QFP = 50,
    //
    // Resumo:
    //     TQFP
    TQFP = 51,
    //
    // Resumo:
    //     SOIC
    SOIC = 52,
    //
    // Resumo:
    //     LCC
    LCC = 53,
    //
    // Resumo:
    //     PLCC
    PLCC = 54,
    //
    // Resumo:
    //     BGA
    BGA = 55,
    //
    // Resumo:
    //     FPBGA
    FPBGA = 56,
    //
    // Resumo:
    //     LGA
    LGA = 57
}
