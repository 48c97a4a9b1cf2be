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
        /// <summary>
        /// Filters by ID and keyword against spGetSubscription and returns a single object built
        /// from the result.
        /// </summary>
        public static Subscription GetItem(Guid SubscriptionID, string keyword)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@ContactUsID", SubscriptionID != Guid.Empty ? (object)SubscriptionID : DBNull.Value));
            parameters.Add(new SqlParameter("@Keyword", !String.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));
            return SQLHelper.RetrieveObject<Subscription>("spGetSubscription", parameters);
        }

        public static List<Subscription> GetList(Guid SubscriptionID, string keyword)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@ContactUsID", SubscriptionID != Guid.Empty ? (object)SubscriptionID : DBNull.Value));
            parameters.Add(new SqlParameter("@Keyword", !String.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));            
            return SQLHelper.RetrieveList<Subscription>("spGetSubscription", parameters);

        }

        public static DataTable GetDataTable(Guid SubscriptionID, string keyword)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@ContactUsID", SubscriptionID != Guid.Empty ? (object)SubscriptionID : DBNull.Value));
            parameters.Add(new SqlParameter("@Keyword", !String.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));      
            return SQLHelper.ExecuteDataTable("spGetSubscription", parameters);

        }

        public static DataSet GetDataSet(Guid SubscriptionID, string keyword)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@ContactUsID", SubscriptionID != Guid.Empty ? (object)SubscriptionID : DBNull.Value));
            parameters.Add(new SqlParameter("@Keyword", !String.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));      
            return SQLHelper.ExecuteDataSet("spGetSubscription", parameters);

        }

        /// <summary>
        /// Inserts or updates one subscription and changes the passed object: Mode is set from
        /// UniqueID first, then a new ID is assigned if it was empty.
        /// </summary>
        public static void Save(Subscription myNewsLetter)
        {
            myNewsLetter.Mode = myNewsLetter.UniqueID != Guid.Empty ? GlobalConfigurations.Mode.Edit : GlobalConfigurations.Mode.Add;
            myNewsLetter.UniqueID = myNewsLetter.UniqueID != Guid.Empty ? myNewsLetter.UniqueID : Guid.NewGuid();
            // Only new subscriptions are forced active; updates send the caller's IsActive.
            if (myNewsLetter.Mode == GlobalConfigurations.Mode.Add)
                myNewsLetter.IsActive = true;
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@SubscriptionID", myNewsLetter.UniqueID));
            // Empty text fields, including Email, are stored as null. The parameter name
            // @Salutaion must match the procedure's name exactly.
            parameters.Add(new SqlParameter("@Salutaion", !String.IsNullOrEmpty(myNewsLetter.Salutaion) ? (object)myNewsLetter.Salutaion : DBNull.Value));
            parameters.Add(new SqlParameter("@FullName", !String.IsNullOrEmpty(myNewsLetter.FullName) ? (object)myNewsLetter.FullName : DBNull.Value));
            parameters.Add(new SqlParameter("@Email", !String.IsNullOrEmpty(myNewsLetter.Email) ? (object)myNewsLetter.Email : DBNull.Value));
            parameters.Add(new SqlParameter("@CompanyName", !String.IsNullOrEmpty(myNewsLetter.CompanyName) ? (object)myNewsLetter.CompanyName : DBNull.Value));
            // IsSubscribed is sent separately from IsActive, so a row can stay active while
            // unsubscribed.
            parameters.Add(new SqlParameter("@IsSubscribed", myNewsLetter.IsSubscribed));
            parameters.Add(new SqlParameter("@IsActive", myNewsLetter.IsActive));
            SQLHelper.ExecuteQuery("spAddOrUpdateSubscription", parameters);
        }


    }
}
