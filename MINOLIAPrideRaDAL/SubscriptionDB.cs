/*
 * Reads and writes subscription records through stored procedures, filtering on a subscription key
 * and a keyword where Guid.Empty and a null or empty keyword become database NULL. GetItem and
 * GetList map rows to Subscription objects, while GetDataTable and GetDataSet return the same
 * query's rows untyped. Save assigns a new key and Add mode when the object has no key, then sends
 * every field to one add-or-update procedure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.DAL
{
    public class SubscriptionDB
    {
        public static Subscription GetItem(Guid SubscriptionID, string keyword)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@SubscriptionID", SubscriptionID != Guid.Empty ? (object)SubscriptionID : DBNull.Value));
            parameters.Add(new SqlParameter("@Keyword", !String.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));
            // With both filters empty the procedure receives two NULLs, and which row comes back
            // then depends on the procedure and on SQLHelper.RetrieveObject.
            return SQLHelper.RetrieveObject<Subscription>("spGetSubscription", parameters);
        }

        public static List<Subscription> GetList(Guid SubscriptionID, string keyword)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@SubscriptionID", SubscriptionID != Guid.Empty ? (object)SubscriptionID : DBNull.Value));
            parameters.Add(new SqlParameter("@Keyword", !String.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));            
            return SQLHelper.RetrieveList<Subscription>("spGetSubscription", parameters);

        }

        public static DataTable GetDataTable(Guid SubscriptionID, string keyword)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@SubscriptionID", SubscriptionID != Guid.Empty ? (object)SubscriptionID : DBNull.Value));
            parameters.Add(new SqlParameter("@Keyword", !String.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));      
            return SQLHelper.ExecuteDataTable("spGetSubscription", parameters);

        }

        public static DataSet GetDataSet(Guid SubscriptionID, string keyword)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@SubscriptionID", SubscriptionID != Guid.Empty ? (object)SubscriptionID : DBNull.Value));
            parameters.Add(new SqlParameter("@Keyword", !String.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));      
            return SQLHelper.ExecuteDataSet("spGetSubscription", parameters);

        }

        public static void Save(Subscription mySubscription)
        {
            // Mode is derived from the key before a key is generated; reversing these two lines
            // would make every save an Edit.
            mySubscription.Mode = mySubscription.UniqueID != Guid.Empty ? GlobalConfigurations.Mode.Edit : GlobalConfigurations.Mode.Add;
            mySubscription.UniqueID = mySubscription.UniqueID != Guid.Empty ? mySubscription.UniqueID : Guid.NewGuid();
            // Only new subscriptions are forced active; an edit sends whatever IsActive the caller
            // set.
            if (mySubscription.Mode == GlobalConfigurations.Mode.Add)
                mySubscription.IsActive = true;
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@SubscriptionID", mySubscription.UniqueID));
            // The parameter name is sent to the procedure exactly as written, so @Salutaion must
            // match the procedure's own parameter name character for character.
            parameters.Add(new SqlParameter("@Salutaion", !String.IsNullOrEmpty(mySubscription.Salutaion) ? (object)mySubscription.Salutaion : DBNull.Value));
            parameters.Add(new SqlParameter("@FullName", !String.IsNullOrEmpty(mySubscription.FullName) ? (object)mySubscription.FullName : DBNull.Value));
            parameters.Add(new SqlParameter("@Email", !String.IsNullOrEmpty(mySubscription.Email) ? (object)mySubscription.Email : DBNull.Value));
            parameters.Add(new SqlParameter("@CompanyName", !String.IsNullOrEmpty(mySubscription.CompanyName) ? (object)mySubscription.CompanyName : DBNull.Value));
            // IsSubscribed is a boolean and is always sent as a value, unlike the strings, which
            // become NULL when null or empty.
            parameters.Add(new SqlParameter("@IsSubscribed", mySubscription.IsSubscribed));
            parameters.Add(new SqlParameter("@IsActive", mySubscription.IsActive));
            SQLHelper.ExecuteQuery("spAddOrUpdateSubscription", parameters);
        }


    }
}
