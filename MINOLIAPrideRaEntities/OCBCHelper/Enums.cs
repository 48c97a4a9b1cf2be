using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.Entities.OCBCHelper
{
    /// <summary>
    /// The kind of an OCBC request or reply. A sale request carries the terminal's sale code, and
    /// Approved carries the response code of an approved payment.
    /// </summary>
    public enum TransactionType
    {
        [StringValue("30")] Sale = 1,
        [StringValue("30")] Purchase = Sale,
        SaleResponse = 2,
        [StringValue("00")] Approved = 3
    }

    public enum MessageType
    {
        Information, Error, Response
    }

    /// <summary>
    /// The terminal's replies in the two-step exchange, as hex text.
    /// </summary>
    public enum TwoStepProtocol
    {
        None = 0, Nil = None,
        [StringValue("06")] ACK = 0x06,
        [StringValue("15")] NACK = 0x15,
        [StringValue("15")] NAK = NACK,
        [StringValue("03")] ETX = 0x03
    }

    /// <summary>
    /// Why the terminal declined a payment, by its response code.
    /// </summary>
    public enum OCBCReponseCode
    {
        [StringValue("Refer to card issuer")] RC01,
        [StringValue("Invalid merchant")] RC03,
        [StringValue("Do not honour")] RC05,
        [StringValue("Card declined")] RC07,
        [StringValue("Invalid transaction")] RC12,
        [StringValue("Invalid amount")] RC13,
        [StringValue("Invalid card number")] RC14,
        [StringValue("Insufficient funds")] RC51,
        [StringValue("Expired card")] RC54,
        [StringValue("Incorrect PIN")] RC55,
        [StringValue("Issuer not available")] RC91
    }
}
