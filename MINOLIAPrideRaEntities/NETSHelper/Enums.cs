using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.Entities.NETSHelper
{
    /// <summary>
    /// The kind of a NETS request or reply. The food and beverage till and the retail till name
    /// contactless and normal sales differently.
    /// </summary>
    public enum TransactionType
    {
        Normal = 1, Regular = Normal,
        Manual = 2, Initialise = Manual,
        TDResponse = 3
    }

    public enum MessageType
    {
        Incoming, PortStatus, Error
    }

    /// <summary>
    /// The terminal's one-byte replies, as hex text.
    /// </summary>
    public enum ControlCharacter
    {
        [StringValue("06")] Acknowledgment = 0x06,
        [StringValue("06")] ACK = Acknowledgment,
        [StringValue("15")] NegativeAcknowledgment = 0x15,
        [StringValue("15")] NAK = NegativeAcknowledgment
    }
}
