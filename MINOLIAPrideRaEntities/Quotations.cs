/*
 * Holds a quotation header with its customer details, billing and shipping addresses, money totals
 * and status, and its lines in QuotationsDetailsList. The scalar properties are read from a data
 * reader row through EntityReader.Fill, and the class does nothing beyond storing values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// A quotation with its lines.
    /// </summary>
    public class Quotations
    {
        public Quotations()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public Quotations(IDataReader reader)
        {
            // The string and list initialisers run before this call, so anything that Fill does
            // not set stays empty rather than null.
            EntityReader.Fill(this, reader);
        }

        public Guid UniqueID { get; set; }
        public GlobalConfigurations.Mode Mode { get; set; }
        public bool IsActive { get; set; }
        public DateTime CreatedDate { get; set; }
        public string OrderFrom { get; set; } = "";
        public Guid UsersAccountID { get; set; }
        public string FirstName { get; set; } = "";
        public string LastName { get; set; } = "";
        public string Email { get; set; } = "";
        public string Company { get; set; } = "";
        public string BillingAddress1 { get; set; } = "";
        public string BillingAddress2 { get; set; } = "";
        public string BillingCity { get; set; } = "";
        public string BillingState { get; set; } = "";
        public string BillingCountry { get; set; } = "";
        public string BillingPostalCode { get; set; } = "";
        public string BillingMobile { get; set; } = "";
        public string BillingPhone { get; set; } = "";
        /// <summary>
        /// The shipping fields are kept apart from the billing ones, and setting
        /// IsShipToBillingAddress does not copy the billing values into them here.
        /// </summary>
        public string ShippingAddress1 { get; set; } = "";
        public string ShippingAddress2 { get; set; } = "";
        public string ShippingCity { get; set; } = "";
        public string ShippingState { get; set; } = "";
        public string ShippingCountry { get; set; } = "";
        public string ShippingPostalCode { get; set; } = "";
        public string ShippingMobile { get; set; } = "";
        public string ShippingPhone { get; set; } = "";
        public bool IsShipToBillingAddress { get; set; }
        /// <summary>
        /// SubTotal, Discount, Shipping, TotalBeforeGST, GST and Total are each stored rather than
        /// derived, so a change to one must be matched in the others by the caller.
        /// </summary>
        public decimal SubTotal { get; set; }
        public decimal Discount { get; set; }
        public decimal Shipping { get; set; }
        public decimal TotalBeforeGST { get; set; }
        public decimal GST { get; set; }
        public decimal Total { get; set; }
        public string Comments { get; set; } = "";
        public string QuotationsNumber { get; set; } = "";
        public string QuotationsStatus { get; set; } = "";
        /// <summary>
        /// An ExpiryDate that is never set stays at DateTime.MinValue, which is earlier than any
        /// real date.
        /// </summary>
        public DateTime ExpiryDate { get; set; }
        public string DesignerName { get; set; } = "";
        public string DesignerRemarks { get; set; } = "";
        public Guid AdminUserAccountID { get; set; }
        /// <summary>
        /// The list starts empty. Each QuotationsDetails names its quotation through QuotationsID,
        /// and adding a line here does not set that ID.
        /// </summary>
        public List<QuotationsDetails> QuotationsDetailsList { get; set; } = new List<QuotationsDetails>();
    }
}
