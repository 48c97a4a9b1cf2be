/*
 * Holds one account row, staff or customer alike. The reader constructor copies the current row of
 * an IDataReader through EntityReader.Fill, and the parameterless one gives a blank account for
 * the caller to fill in and save. UserRoleType tells customers from staff: the till's customer
 * search keeps only rows whose trimmed, lower-cased role is "user". Every string property starts
 * as "", so code such as that search can call Trim or ToLower on a column that was NULL.
 */
using System;
using System.Data;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// A staff member or customer.
    /// </summary>
    public class UserAccount
    {
        /// <summary>
        /// Used when the till adds a customer: an object initializer sets the typed fields, and the
        /// rest keep their defaults, such as Guid.Empty for UniqueID.
        /// </summary>
        public UserAccount()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public UserAccount(IDataReader reader)
        {
            EntityReader.Fill(this, reader);
        }

        public Guid UniqueID { get; set; }
        /// <summary>
        /// The same key as UniqueID, under the name the staff lists bind to.
        /// </summary>
        public Guid UserAccountID
        {
            get { return UniqueID; }
        }
        public GlobalConfigurations.Mode Mode { get; set; }
        public bool IsActive { get; set; }
        public DateTime CreatedDate { get; set; }
        public string UserName { get; set; } = "";
        public string UPassword { get; set; } = "";
        public string Email { get; set; } = "";
        public string Salutation { get; set; } = "";
        public string FirstName { get; set; } = "";
        public string LastName { get; set; } = "";
        public string Gender { get; set; } = "";
        public string MobileNo { get; set; } = "";
        public string PhoneNo { get; set; } = "";
        public DateTime DOB { get; set; }
        public string Occupation { get; set; } = "";
        public string Address1 { get; set; } = "";
        public string Address2 { get; set; } = "";
        public string City { get; set; } = "";
        public string StateProvince { get; set; } = "";
        public string Country { get; set; } = "";
        public string PostalCode { get; set; } = "";
        public string CustomerType { get; set; } = "";
        public string DiscountType { get; set; } = "";
        public decimal DiscountValue { get; set; }
        public string UserRoleType { get; set; } = "";
        public bool IsApproved { get; set; }
        public Guid AdminUserAccountID { get; set; }
        public bool IsSubscribed { get; set; }
    }
}
