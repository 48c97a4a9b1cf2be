/*
 * Holds one order line as plain properties with no logic of its own. The properties are set by
 * hand or read from a data reader row through EntityReader.Fill, and OrdersID ties the line to its
 * order.
 */
using System;
using System.Data;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// One line of an order.
    /// </summary>
    public class OrdersDetails
    {
        public OrdersDetails()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public OrdersDetails(IDataReader reader)
        {
            // Property initialisers run before this body, so any string property that Fill does
            // not set stays an empty string rather than null.
            EntityReader.Fill(this, reader);
        }

        public Guid UniqueID { get; set; }
        public GlobalConfigurations.Mode Mode { get; set; }
        public bool IsActive { get; set; }
        public Guid OrdersID { get; set; }
        public Guid ProductID { get; set; }
        public string ProductName { get; set; } = "";
        public decimal UnitPrice { get; set; }
        /// <summary>
        /// UnitPrice, OrderPrice and Amount are each stored and none is derived from another here,
        /// so code that changes Quantity or a price must also set Amount itself.
        /// </summary>
        public decimal OrderPrice { get; set; }
        public string DiscountType { get; set; } = "";
        public decimal DiscountValue { get; set; }
        public int Quantity { get; set; }
        public int DiscountQuantity { get; set; }
        public decimal Amount { get; set; }
        public string SpecialInstruction { get; set; } = "";
        public bool CanApplyDiscount { get; set; }
        public string Remarks { get; set; } = "";
        public string DONumber { get; set; } = "";
        public DateTime DODate { get; set; }
        public string OrderStatus { get; set; } = "";
        public bool IsMiscellaneous { get; set; }
        public int SequenceNo { get; set; }
        public Guid UserAccountID { get; set; }
        public int DisplayQuantity { get; set; }
        public string DisplayName { get; set; } = "";
        public int EarliestAvailableDays { get; set; }
    }
}
