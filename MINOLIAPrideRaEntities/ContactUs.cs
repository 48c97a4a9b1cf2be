using System;
using System.Data;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// A message left through the contact form.
    /// </summary>
    public class ContactUs
    {
        public ContactUs()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public ContactUs(IDataReader reader)
        {
            EntityReader.Fill(this, reader);
        }

        public Guid UniqueID { get; set; }
        public GlobalConfigurations.Mode Mode { get; set; }
        public bool IsActive { get; set; }
        public string Name { get; set; } = "";
        public string CAddress { get; set; } = "";
        public string CompanyName { get; set; } = "";
        public string City { get; set; } = "";
        public string PhoneNo { get; set; } = "";
        public string Country { get; set; } = "";
        public string Email { get; set; } = "";
        public string CSubject { get; set; } = "";
        public string CMessage { get; set; } = "";
    }
}
