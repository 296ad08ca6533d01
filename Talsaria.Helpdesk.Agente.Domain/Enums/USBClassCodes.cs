/*
 * Base class codes from USB descriptors, with hex values taken from the published USB class code
 * list; codes such as 0x04 and 0x0C have no member, so casting such a byte yields an unnamed
 * value.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;

public enum USBClassCodes
{
    Unknown = 0x00,
    Audio = 0x01,
    CommunicationsAndCDCControl = 0x02,
    HID = 0x03,
    Phyisical = 0x05,
    Image = 0x06,
    Printer = 0x07,
    MassStorage = 0x08,
    Hub = 0x09,
    CDCData = 0x0A,
    SmartCard = 0x0B,
    ContentSecurity = 0x0D,
    Video = 0x0E,
    PersonalHealthcare = 0x0F,
    AudioVideoDevices = 0x10,
    BillboardDeviceClass = 0x11,
    USBTypeCBridgeClass = 0x12,
    USBBulkDisplayProtocolDeviceClass = 0x13,
    MTCPOverUSBProtocolEndpointDeviceClass = 0x14,
    I3CDeviceClass = 0x3C,
    DiagnosticDevice = 0xDC,
    WirelessController = 0xE0,
    Miscellaneous = 0xEF,
    ApplicationSpecific = 0xFE,
    VendorSpecific = 0xFF
}
