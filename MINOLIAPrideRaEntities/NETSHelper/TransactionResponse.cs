using System;
using System.Data;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.Entities.NETSHelper
{
    /// <summary>
    /// The NETS terminal's reply to a payment, as stored with the payment.
    /// </summary>
    public class TransactionResponse
    {
        public TransactionResponse()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public TransactionResponse(IDataReader reader)
        {
            EntityReader.Fill(this, reader);
        }

        public Guid UniqueID { get; set; }
        public GlobalConfigurations.Mode Mode { get; set; }
        public bool IsActive { get; set; }
        public Guid OrdersPaymentID { get; set; }
        public Guid AdminUserAccountID { get; set; }
        public string DeviceRequest { get; set; } = "";
        public string DeviceResponse { get; set; } = "";
        public TransactionType TransactionTypeVal { get; set; }
        /// <summary>
        /// The same value as TransactionTypeVal, under the name the tills set and read.
        /// </summary>
        public TransactionType ResponseType
        {
            get { return TransactionTypeVal; }
            set { TransactionTypeVal = value; }
        }
        public bool IsApproved { get; set; }
        public string ResponseText { get; set; } = "";
        public string MerchantName { get; set; } = "";
        public string BatchNumber { get; set; } = "";
        public string STANval { get; set; } = "";
        public decimal TransactionAmount { get; set; }
        public decimal TotalFee { get; set; }
        public decimal FeeDueToMerchant { get; set; }
        public decimal FeeDueFromMerchant { get; set; }
        public string CardNumber { get; set; } = "";
        public DateTime ExpiryDate { get; set; }
        public string RespMessage1 { get; set; } = "";
        public string RespMessage2 { get; set; } = "";
        public decimal PurchaseFee { get; set; }
        public string ApprovalCode { get; set; } = "";
        public string CardIssuerName { get; set; } = "";
        public string AdditionalTransactionInfo { get; set; } = "";
        public string RetreivalReferenceNo { get; set; } = "";
        public string CEPASVersion { get; set; } = "";
        public string TDTransactionType { get; set; } = "";
        public string TDPostCardStatus { get; set; } = "";
        public decimal TDTransactionAmount { get; set; }
        public DateTime TDTransactionDate { get; set; }
        public decimal TDPriorBalance { get; set; }
        public decimal TDPostBalance { get; set; }
        public decimal TDPostAutoLoad { get; set; }
        public string CardName { get; set; } = "";
        public string POSMessages { get; set; } = "";
        public decimal ServiceFee { get; set; }
        public string MerchantID { get; set; } = "";
        public string TerminalID { get; set; } = "";

        /// <summary>
        /// Reads DeviceResponse, a reply frame whose fields are: response code ("00" approves),
        /// response text, type, amount in cents, batch number, STAN, approval code, retrieval
        /// reference, card number, card name, merchant ID, terminal ID, merchant name, then for a
        /// TD reply the TD amount, prior balance and post balance in cents.
        /// </summary>
        public void ProcessResponseString()
        {
            string[] fields = TerminalMessage.Fields(DeviceResponse);
            int type;
            IsApproved = TerminalMessage.Text(fields, 0) == "00";
            ResponseText = TerminalMessage.Text(fields, 1);
            if (int.TryParse(TerminalMessage.Text(fields, 2), out type))
                TransactionTypeVal = (TransactionType)type;
            TransactionAmount = TerminalMessage.Amount(fields, 3);
            BatchNumber = TerminalMessage.Text(fields, 4);
            STANval = TerminalMessage.Text(fields, 5);
            ApprovalCode = TerminalMessage.Text(fields, 6);
            RetreivalReferenceNo = TerminalMessage.Text(fields, 7);
            CardNumber = TerminalMessage.Text(fields, 8);
            CardName = TerminalMessage.Text(fields, 9);
            MerchantID = TerminalMessage.Text(fields, 10);
            TerminalID = TerminalMessage.Text(fields, 11);
            MerchantName = TerminalMessage.Text(fields, 12);
            TDTransactionAmount = TerminalMessage.Amount(fields, 13);
            TDPriorBalance = TerminalMessage.Amount(fields, 14);
            TDPostBalance = TerminalMessage.Amount(fields, 15);
        }

        /// <summary>
        /// The XOR of the bytes in the hex text, as two upper-case hex digits.
        /// </summary>
        public static string CalculateLongitudinalRedundancyCheck(string hexText)
        {
            return TerminalMessage.Lrc(TerminalMessage.ToBytes(hexText)).ToString("X2");
        }
    }
}
