using System;
using System.Data;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// One payment towards an order, with the card terminal's response.
    /// </summary>
    public class OrdersPayment
    {
        public OrdersPayment()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public OrdersPayment(IDataReader reader)
        {
            EntityReader.Fill(this, reader);
        }

        public Guid UniqueID { get; set; }
        public GlobalConfigurations.Mode Mode { get; set; }
        public bool IsActive { get; set; }
        public Guid OrdersID { get; set; }
        public decimal PaidAmount { get; set; }
        public string PaymentMethod { get; set; } = "";
        public string PaymentType { get; set; } = "";
        public string PaymentStatus { get; set; } = "";
        public string TransactionReference { get; set; } = "";
        public string Comments { get; set; } = "";
        public Guid AdminUserAccountID { get; set; }
        public OCBCHelper.OCBCTransactionResponse OCBCResponse { get; set; }
        public NETSHelper.TransactionResponse NETSResponse { get; set; }
    }
}
