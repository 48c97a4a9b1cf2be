using System;
using System.Data;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// One audited action: who did what to which record, from which address.
    /// </summary>
    public class AuditTrail
    {
        public AuditTrail()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public AuditTrail(IDataReader reader)
        {
            EntityReader.Fill(this, reader);
        }

        public Guid UniqueID { get; set; }
        public GlobalConfigurations.Mode Mode { get; set; }
        public bool IsActive { get; set; }
        public Guid ReferenceID { get; set; }
        public string IPAddress { get; set; } = "";
        public string Remarks { get; set; } = "";
        public Guid UserAccountID { get; set; }
        public Guid AdminUserAccountID { get; set; }
    }
}
