namespace MINOLIA.PrideRa.Entities.NETSHelper
{
    /// <summary>
    /// A payment request to the NETS terminal.
    /// </summary>
    public class TransactionRequest
    {
        public TransactionType TransactionType { get; set; }
        public string ReceiptNumber { get; set; } = "";
        public decimal Amount { get; set; }
        public string Currency { get; set; } = "";

        /// <summary>
        /// The request frame as hex text: type, receipt number, amount in cents, currency.
        /// </summary>
        public override string ToString()
        {
            return TerminalMessage.Frame(((int)TransactionType).ToString("00"), ReceiptNumber, TerminalMessage.Cents(Amount), Currency);
        }
    }
}
