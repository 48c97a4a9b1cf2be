using System;
using System.Data;
using System.Globalization;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.Entities.OCBCHelper
{
    /// <summary>
    /// The OCBC terminal's reply to a payment, as stored with the payment.
    /// </summary>
    public class OCBCTransactionResponse
    {
        public OCBCTransactionResponse()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public OCBCTransactionResponse(IDataReader reader)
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
        public string SenderIndicator { get; set; } = "";
        public TransactionType TransactionType { get; set; }
        public string MessageVersion { get; set; } = "";
        public string ECRReferenceNo { get; set; } = "";
        public decimal Amount { get; set; }
        public string ResponseCode { get; set; } = "";
        public string MerchantID { get; set; } = "";
        public string TerminalID { get; set; } = "";
        public string PrimaryAccountNumber { get; set; } = "";
        public string CardExpiryDate { get; set; } = "";
        public string ApprovalCode { get; set; } = "";
        public string CardLabel { get; set; } = "";
        public string RRN { get; set; } = "";
        public DateTime TransactionDateTime { get; set; }
        public string BatchNo { get; set; } = "";
        public string CardType { get; set; } = "";
        public string PersonsName { get; set; } = "";
        public string TerminalRefNo { get; set; } = "";
        public decimal RedemptionAmount { get; set; }
        public decimal NetAmount { get; set; }
        public string SequenceNo { get; set; } = "";
        public TransactionType ResponseType { get; set; }
        public bool IsValidLRC { get; set; }

        /// <summary>
        /// Checks the LRC at the end of DeviceResponse and keeps the result in IsValidLRC.
        /// </summary>
        public bool VerifyLRC()
        {
            IsValidLRC = TerminalMessage.HasValidLrc(DeviceResponse);
            return IsValidLRC;
        }

        /// <summary>
        /// Reads DeviceResponse, a reply frame whose fields are: sender, version, type code, ECR
        /// reference, amount in cents, response code, merchant ID, terminal ID, card number, card
        /// expiry, approval code, card label, RRN, date and time (yyyyMMddHHmmss), batch, card
        /// type, card holder, terminal reference, redemption amount, net amount, sequence number.
        /// A reply to a sale is a SaleResponse.
        /// </summary>
        public void ProcessResponseString()
        {
            string[] fields = TerminalMessage.Fields(DeviceResponse);
            DateTime transactionDateTime;
            SenderIndicator = TerminalMessage.Text(fields, 0);
            MessageVersion = TerminalMessage.Text(fields, 1);
            if (TerminalMessage.Text(fields, 2) == StringValueAttribute.GetStringValue(TransactionType.Sale))
            {
                TransactionType = TransactionType.Sale;
                ResponseType = TransactionType.SaleResponse;
            }
            ECRReferenceNo = TerminalMessage.Text(fields, 3);
            Amount = TerminalMessage.Amount(fields, 4);
            ResponseCode = TerminalMessage.Text(fields, 5);
            MerchantID = TerminalMessage.Text(fields, 6);
            TerminalID = TerminalMessage.Text(fields, 7);
            PrimaryAccountNumber = TerminalMessage.Text(fields, 8);
            CardExpiryDate = TerminalMessage.Text(fields, 9);
            ApprovalCode = TerminalMessage.Text(fields, 10);
            CardLabel = TerminalMessage.Text(fields, 11);
            RRN = TerminalMessage.Text(fields, 12);
            if (DateTime.TryParseExact(TerminalMessage.Text(fields, 13), "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out transactionDateTime))
                TransactionDateTime = transactionDateTime;
            BatchNo = TerminalMessage.Text(fields, 14);
            CardType = TerminalMessage.Text(fields, 15);
            PersonsName = TerminalMessage.Text(fields, 16);
            TerminalRefNo = TerminalMessage.Text(fields, 17);
            RedemptionAmount = TerminalMessage.Amount(fields, 18);
            NetAmount = TerminalMessage.Amount(fields, 19);
            SequenceNo = TerminalMessage.Text(fields, 20);
        }
    }
}
