using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.Entities.OCBCHelper
{
    /// <summary>
    /// A payment request to the OCBC card terminal.
    /// </summary>
    public class OCBCTransactionRequest
    {
        public TransactionType TransactionType { get; set; }
        public string ReceiptNumber { get; set; } = "";
        public decimal Amount { get; set; }
        public int TerminalRefNo { get; set; }
        public string Currency { get; set; } = "";

        /// <summary>
        /// The request frame as hex text: sender "P", version, type code, receipt number, amount
        /// in cents, terminal reference, currency.
        /// </summary>
        public override string ToString()
        {
            return TerminalMessage.Frame("P", "V16", StringValueAttribute.GetStringValue(TransactionType), ReceiptNumber, TerminalMessage.Cents(Amount), TerminalRefNo, Currency);
        }
    }
}
