/*
 * Reads, saves and removes layout table rows through stored procedures, handing each parameter
 * list built here to SQLHelper. Lookups and deletes filter on one TableID, where Guid.Empty is
 * sent as database NULL. Save writes a generated key into the passed object before sending it, so
 * the caller can read the new TableID afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.DAL
{
    public class LayoutsDB
    {
        public static Layouts GetItem(Guid TableID)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            // The cast to object lets the conditional mix a Guid with DBNull.Value; without it the
            // two branches have no common type and the line does not compile.
            parameters.Add(new SqlParameter("@TableID", TableID != Guid.Empty ? (object)TableID : DBNull.Value));
            return SQLHelper.RetrieveObject<Layouts>("spGetLayouts", parameters);
        }

        public static List<Layouts> GetList(Guid TableID)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@TableID", TableID != Guid.Empty ? (object)TableID : DBNull.Value));
            return SQLHelper.RetrieveList<Layouts>("spGetLayouts", parameters);

        }

        public static void Save(Layouts NewTable)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            // A missing key marks a new row: it gets a fresh Guid and starts active, while an
            // existing row keeps whatever IsActive the caller set.
            if (NewTable.TableID == Guid.Empty)
            {
                NewTable.TableID = Guid.NewGuid();
                NewTable.IsActive = true;
            }
            parameters.Add(new SqlParameter("@TableID", NewTable.TableID != Guid.Empty ? (object)NewTable.TableID : DBNull.Value));
            parameters.Add(new SqlParameter("@TableName", !String.IsNullOrEmpty(NewTable.TableName) ? (object)NewTable.TableName : DBNull.Value));
            // TableCapacity is sent as it is, so zero reaches the procedure as 0 rather than NULL.
            parameters.Add(new SqlParameter("@TableCapacity", NewTable.TableCapacity));
            parameters.Add(new SqlParameter("@CreatedBy", NewTable.CreatedBy != Guid.Empty ? (object)NewTable.CreatedBy : DBNull.Value));
            parameters.Add(new SqlParameter("@IsActive", NewTable.IsActive));
            parameters.Add(new SqlParameter("@TableType", !String.IsNullOrEmpty(NewTable.TableType) ? (object)NewTable.TableType: DBNull.Value));
            parameters.Add(new SqlParameter("@TablePosition", !String.IsNullOrEmpty(NewTable.TablePosition) ? (object)NewTable.TablePosition : DBNull.Value));
            SQLHelper.ExecuteQuery("spAddOrUpdateLayout", parameters);
        }

        public static void Delete(Guid TableID)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@TableID", TableID != Guid.Empty ? (object)TableID : DBNull.Value));
            SQLHelper.ExecuteQuery("spRemoveLayout", parameters);
        }


    }
}
