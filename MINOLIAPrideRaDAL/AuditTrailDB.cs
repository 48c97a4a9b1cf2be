/*
 * Reads and writes audit trail records through two stored procedures, using SQLHelper for every
 * database call. The four getters build the same pair of parameters for spGetAuditTrail. They
 * differ only in how the result comes back: one entity, a list of entities, a DataTable or a
 * DataSet. Save works out from the record's UniqueID whether it is new, assigns an identifier if
 * needed, and sends every column to spAddOrUpdateAuditTrail in one call. Any filter or column
 * holding an empty Guid or an empty string is sent as DBNull rather than as that value.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace MINOLIA.PrideRa.DAL
{
    /// <summary>
    /// Holds only static methods and no fields, so calls need no instance, share no state and need
    /// no set-up order.
    /// </summary>
    public class AuditTrailDB
    {

        public static Entities.AuditTrail GetItem
            (Guid auditTrailID
            , Guid referenceID
            )
        {
            List<System.Data.SqlClient.SqlParameter> myParameters = new List<System.Data.SqlClient.SqlParameter>();

            // An empty Guid means the caller gave no ID, so the parameter goes as DBNull. For
            // example, GetItem(Guid.Empty, someReferenceID) sends NULL for @AuditTrailID and the
            // reference ID as given.
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@AuditTrailID", auditTrailID != System.Guid.Empty ? (object)auditTrailID : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@ReferenceID", referenceID != System.Guid.Empty ? (object)referenceID : System.DBNull.Value));

            return SQLHelper.RetrieveObject<Entities.AuditTrail>("spGetAuditTrail", myParameters);
        }

        public static List<Entities.AuditTrail> GetList
            (Guid auditTrailID
            , Guid referenceID
            )
        {
            List<System.Data.SqlClient.SqlParameter> myParameters = new List<System.Data.SqlClient.SqlParameter>();

            myParameters.Add(new System.Data.SqlClient.SqlParameter("@AuditTrailID", auditTrailID != System.Guid.Empty ? (object)auditTrailID : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@ReferenceID", referenceID != System.Guid.Empty ? (object)referenceID : System.DBNull.Value));

            return SQLHelper.RetrieveList<Entities.AuditTrail>("spGetAuditTrail", myParameters);
        }

        public static DataTable GetDataTable
            (Guid auditTrailID
            , Guid referenceID
            )
        {
            List<System.Data.SqlClient.SqlParameter> myParameters = new List<System.Data.SqlClient.SqlParameter>();

            myParameters.Add(new System.Data.SqlClient.SqlParameter("@AuditTrailID", auditTrailID != System.Guid.Empty ? (object)auditTrailID : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@ReferenceID", referenceID != System.Guid.Empty ? (object)referenceID : System.DBNull.Value));

            return SQLHelper.ExecuteDataTable("spGetAuditTrail", myParameters);
        }

        public static DataSet GetDataSet
            (Guid auditTrailID
            , Guid referenceID
            )
        {
            List<System.Data.SqlClient.SqlParameter> myParameters = new List<System.Data.SqlClient.SqlParameter>();

            myParameters.Add(new System.Data.SqlClient.SqlParameter("@AuditTrailID", auditTrailID != System.Guid.Empty ? (object)auditTrailID : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@ReferenceID", referenceID != System.Guid.Empty ? (object)referenceID : System.DBNull.Value));

            return SQLHelper.ExecuteDataSet("spGetAuditTrail", myParameters);
        }

        public static void Save
            (Entities.AuditTrail myAuditTrail
            )
        {
            // Mode must be worked out before UniqueID is replaced on the next line, because once a
            // new Guid is assigned the record would always look like an Edit. A record arriving
            // with an empty UniqueID becomes Add with a fresh Guid, while one with an existing ID
            // becomes Edit and keeps it.
            myAuditTrail.Mode = myAuditTrail.UniqueID == Guid.Empty ? Utilities.GlobalConfigurations.Mode.Add : Utilities.GlobalConfigurations.Mode.Edit;
            myAuditTrail.UniqueID = myAuditTrail.UniqueID == Guid.Empty ? Guid.NewGuid() : myAuditTrail.UniqueID;

            if (myAuditTrail.Mode == Utilities.GlobalConfigurations.Mode.Add)
            {
                // Only new records are forced active. On Edit the caller's IsActive is sent
                // unchanged, so false can reach the procedure only through an edit.
                myAuditTrail.IsActive = true;
            }

            List<System.Data.SqlClient.SqlParameter> myParameters = new List<System.Data.SqlClient.SqlParameter>();
            // No Guid.Empty check is needed here because the lines above guarantee UniqueID is set
            // by this point.
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@AuditTrailID", myAuditTrail.UniqueID));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@ReferenceID", myAuditTrail.ReferenceID != Guid.Empty ? (object)myAuditTrail.ReferenceID : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@IPAddress", !string.IsNullOrEmpty(myAuditTrail.IPAddress) ? (object)myAuditTrail.IPAddress : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@Remarks", !string.IsNullOrEmpty(myAuditTrail.Remarks) ? (object)myAuditTrail.Remarks : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@UserAccountID", myAuditTrail.UserAccountID != Guid.Empty ? (object)myAuditTrail.UserAccountID : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@AdminUserAccountID", myAuditTrail.AdminUserAccountID != Guid.Empty ? (object)myAuditTrail.AdminUserAccountID : System.DBNull.Value));
            myParameters.Add(new System.Data.SqlClient.SqlParameter("@IsActive", myAuditTrail.IsActive));

            // Add and Edit both go through this one procedure, and Mode itself is not among the
            // parameters sent.
            SQLHelper.ExecuteQuery("spAddOrUpdateAuditTrail", myParameters);
        }
    }
}
