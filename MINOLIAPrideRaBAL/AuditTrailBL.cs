using System;
using MINOLIA.PrideRa.DAL;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.BAL
{
    public static class AuditTrailBL
    {
        /// <summary>
        /// Records what was done to the referenced record, by whom and from which address.
        /// </summary>
        public static void Save(Guid referenceID, string ipAddress, string remarks, Guid userAccountID, Guid adminUserAccountID)
        {
            AuditTrailDB.Save(new AuditTrail
            {
                ReferenceID = referenceID,
                IPAddress = ipAddress,
                Remarks = remarks,
                UserAccountID = userAccountID,
                AdminUserAccountID = adminUserAccountID
            });
        }
    }
}
