#region UsingDirectives
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
//MY DEPENDENCIES
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Utilities;
#endregion UsingDirectives

namespace MINOLIA.PrideRa.DAL
{
    /// <summary>
    /// Static data-access wrapper for audit-trail entries. Every read goes through spGetAuditTrail
    /// and only the result shape differs, so a change to the filter parameters must be made in all
    /// four getters.
    /// </summary>
    public class AuditTrailDB
    {
        #region Utility Methods
        /// <summary>
        /// Gets the item.
        /// </summary>
        /// <param name="auditTrailID">The audit trail ID.</param>
        public static AuditTrail GetItem(Guid auditTrailID, Guid referenceID)
        {
            //Create instance of Database helper class to extract data
            List<SqlParameter> myParamList = new List<SqlParameter>();

            // Guid.Empty is sent as DBNull rather than as a zero Guid, so an empty ID reaches the
            // procedure as an absent filter, not as a match on a real all-zero key.
            myParamList.Add(new SqlParameter("@AuditTrailID", (auditTrailID == Guid.Empty) ? (object)DBNull.Value : auditTrailID));
            myParamList.Add(new SqlParameter("@ReferenceID", (referenceID == Guid.Empty) ? (object)DBNull.Value : referenceID));

            // Returns one mapped AuditTrail from the same procedure the list getters use, so if
            // the filters match several rows, which one comes back depends on SQLHelper.
            return (SQLHelper.RetrieveObject<AuditTrail>("spGetAuditTrail", myParamList));
        }

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <param name="auditTrailID">The audit trail ID.</param>
        /// <returns></returns>
        public static List<AuditTrail> GetList(Guid auditTrailID, Guid referenceID)
        {
            //Create instance of Database helper class to extract data
            List<SqlParameter> myParamList = new List<SqlParameter>();

            myParamList.Add(new SqlParameter("@AuditTrailID", (auditTrailID == Guid.Empty) ? (object)DBNull.Value : auditTrailID));
            myParamList.Add(new SqlParameter("@ReferenceID", (referenceID == Guid.Empty) ? (object)DBNull.Value : referenceID));

            // Same filters as GetItem; passing Guid.Empty for both sends two nulls.
            return (SQLHelper.RetrieveList<AuditTrail>("spGetAuditTrail", myParamList));
        }

        /// <summary>
        /// Gets a dataset based on the parameters passed.
        /// </summary>
        /// <param name="auditTrailID">The audit trail ID.</param>
        /// <returns></returns>
        public static DataTable GetDataTable(Guid auditTrailID, Guid referenceID)
        {
            //Create instance of Database helper class to extract data
            List<SqlParameter> myParamList = new List<SqlParameter>();

            myParamList.Add(new SqlParameter("@AuditTrailID", (auditTrailID == Guid.Empty) ? (object)DBNull.Value : auditTrailID));
            myParamList.Add(new SqlParameter("@ReferenceID", (referenceID == Guid.Empty) ? (object)DBNull.Value : referenceID));

            return (SQLHelper.ExecuteDataTable("spGetAuditTrail", myParamList));
        }

        /// <summary>
        /// Gets a dataset based on the parameters passed.
        /// </summary>
        /// <returns></returns>
        public static DataSet GetDataSet(Guid auditTrailID, Guid referenceID)
        {
            //Create instance of Database helper class to extract data
            List<SqlParameter> myParamList = new List<SqlParameter>();

            myParamList.Add(new SqlParameter("@AuditTrailID", (auditTrailID == Guid.Empty) ? (object)DBNull.Value : auditTrailID));
            myParamList.Add(new SqlParameter("@ReferenceID", (referenceID == Guid.Empty) ? (object)DBNull.Value : referenceID));

            return (SQLHelper.ExecuteDataSet("spGetAuditTrail", myParamList));
        }

        /// <summary>
        /// Saves the specified my audit trail.
        /// </summary>
        /// <param name="myAuditTrail">My audit trail.</param>
        public static void Save(AuditTrail myAuditTrail)
        {
            // Mode must be decided before UniqueID is filled in below, because after that line the
            // ID is never empty and every record would look like an update.
            myAuditTrail.Mode = (myAuditTrail.UniqueID == Guid.Empty) ? GlobalConfigurations.Mode.Add : GlobalConfigurations.Mode.Update;
            myAuditTrail.UniqueID = (myAuditTrail.UniqueID == Guid.Empty) ? Guid.NewGuid() : myAuditTrail.UniqueID;

            // Only new records are forced active; on update the caller's IsActive value is saved
            // as given, including false.
            if (myAuditTrail.Mode == GlobalConfigurations.Mode.Add)
                myAuditTrail.IsActive = true;

            //Create instance of Database helper class to extract data
            List<SqlParameter> myParamList = new List<SqlParameter>();

            // The ID is never null here because a new one was just assigned, so it is sent as is
            // and the procedure receives no DBNull for it.
            myParamList.Add(new SqlParameter("@AuditTrailID", myAuditTrail.UniqueID));
            myParamList.Add(new SqlParameter("@ReferenceID", (myAuditTrail.ReferenceID == Guid.Empty) ? (object)DBNull.Value : myAuditTrail.ReferenceID));
            // Null and empty strings are both stored as DBNull, so an empty IP address or remark
            // cannot be told apart from one that was never set.
            myParamList.Add(new SqlParameter("@IPAddress", (!string.IsNullOrEmpty(myAuditTrail.IPAddress)) ? (object)myAuditTrail.IPAddress : DBNull.Value));
            myParamList.Add(new SqlParameter("@Remarks", (!string.IsNullOrEmpty(myAuditTrail.Remarks)) ? (object)myAuditTrail.Remarks : DBNull.Value));
            myParamList.Add(new SqlParameter("@UserAccountID",(myAuditTrail.UserAccountID == Guid.Empty) ? (object)DBNull.Value : myAuditTrail.UserAccountID));
            myParamList.Add(new SqlParameter("@AdminUserAccountID", (myAuditTrail.AdminUserAccountID == Guid.Empty) ? (object)DBNull.Value : myAuditTrail.AdminUserAccountID));
            myParamList.Add(new SqlParameter("@IsActive", myAuditTrail.IsActive));
            
            // The entity is changed (Mode, UniqueID, IsActive) before this call, so those changes
            // remain on the caller's object even if the query throws.
            SQLHelper.ExecuteQuery("spAddOrUpdateAuditTrail", myParamList);
        }

        #endregion Utility Methods
    }
}
