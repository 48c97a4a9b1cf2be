/*
 * Loads and stores order payment records through spGetOrdersPayment and
 * spAddOrUpdateOrdersPayment, filtering by payment ID, order ID or both. The two entity readers
 * add a step: after mapping each payment, they attach its OCBC response by calling
 * OCBCHelperDB.GetItem with the payment's UniqueID. GetDataTable and GetDataSet instead return the
 * raw procedure result with no OCBC data. Save assigns Mode and, when needed, a new UniqueID on
 * the entity before sending it, so afterwards the caller holds the stored key.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace MINOLIA.PrideRa.DAL
{
    public partial class OrdersPaymentDB
    {
        #region Public Methods
        /// <summary>
        /// Either ID may be Guid.Empty to leave that filter off. For example, Guid.Empty together
        /// with an order ID looks up a payment by its order.
        /// </summary>
        public static MINOLIA.PrideRa.Entities.OrdersPayment GetItem(System.Guid ordersPaymentID, System.Guid ordersID)
        {
            MINOLIA.PrideRa.Entities.OrdersPayment o_OrdersPayment = null;

            List<SqlParameter> cmdParms = new List<SqlParameter>();
            cmdParms.Add(new SqlParameter("@OrdersPaymentID", ordersPaymentID != System.Guid.Empty ? (object)ordersPaymentID : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@OrdersID", ordersID != System.Guid.Empty ? (object)ordersID : System.DBNull.Value));

            o_OrdersPayment = SQLHelper.RetrieveObject<MINOLIA.PrideRa.Entities.OrdersPayment>("spGetOrdersPayment", cmdParms);
            // Returns before the OCBC lookup, which needs the payment's UniqueID, so a missing
            // payment yields null.
            if (o_OrdersPayment == null) return null;
            // Only the second OCBCHelperDB.GetItem argument is filled in, with the payment's key.
            // The first and third arguments are passed empty.
            o_OrdersPayment.OCBCResponse = MINOLIA.PrideRa.DAL.OCBCHelperDB.GetItem(System.Guid.Empty, o_OrdersPayment.UniqueID, string.Empty);

            return o_OrdersPayment;
        }

        /// <summary>
        /// Uses the same filters as GetItem, but every mapped payment gets its OCBC response
        /// attached.
        /// </summary>
        public static List<MINOLIA.PrideRa.Entities.OrdersPayment> GetList(System.Guid ordersPaymentID, System.Guid ordersID)
        {
            List<MINOLIA.PrideRa.Entities.OrdersPayment> l_OrdersPayment = null;

            List<SqlParameter> cmdParms = new List<SqlParameter>();
            cmdParms.Add(new SqlParameter("@OrdersPaymentID", ordersPaymentID != System.Guid.Empty ? (object)ordersPaymentID : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@OrdersID", ordersID != System.Guid.Empty ? (object)ordersID : System.DBNull.Value));

            l_OrdersPayment = SQLHelper.RetrieveList<MINOLIA.PrideRa.Entities.OrdersPayment>("spGetOrdersPayment", cmdParms);
            // Makes one OCBCHelperDB.GetItem call per payment after the list query. For 20
            // payments that means one list retrieval plus 20 lookups, so broad filters multiply
            // the work.
            foreach (MINOLIA.PrideRa.Entities.OrdersPayment o_OrdersPayment in l_OrdersPayment) 
            {
                o_OrdersPayment.OCBCResponse = MINOLIA.PrideRa.DAL.OCBCHelperDB.GetItem(System.Guid.Empty, o_OrdersPayment.UniqueID, string.Empty);
            }

            return l_OrdersPayment;
        }

        /// <summary>
        /// Returns only the procedure's columns. OCBCResponse is not attached here or in
        /// GetDataSet.
        /// </summary>
        public static DataTable GetDataTable(System.Guid ordersPaymentID, System.Guid ordersID)
        {
            List<SqlParameter> cmdParms = new List<SqlParameter>();
            cmdParms.Add(new SqlParameter("@OrdersPaymentID", ordersPaymentID != System.Guid.Empty ? (object)ordersPaymentID : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@OrdersID", ordersID != System.Guid.Empty ? (object)ordersID : System.DBNull.Value));

            return SQLHelper.ExecuteDataTable("spGetOrdersPayment", cmdParms);
        }

        public static DataSet GetDataSet(System.Guid ordersPaymentID, System.Guid ordersID)
        {
            List<SqlParameter> cmdParms = new List<SqlParameter>();
            cmdParms.Add(new SqlParameter("@OrdersPaymentID", ordersPaymentID != System.Guid.Empty ? (object)ordersPaymentID : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@OrdersID", ordersID != System.Guid.Empty ? (object)ordersID : System.DBNull.Value));

            return SQLHelper.ExecuteDataSet("spGetOrdersPayment", cmdParms);
        }

        /// <summary>
        /// Mutates the given payment, setting its Mode and UniqueID before building parameters from
        /// it.
        /// </summary>
        public static void Save(MINOLIA.PrideRa.Entities.OrdersPayment myOrdersPayment)
        {
            // Mode is worked out before UniqueID is replaced, since the empty ID is the only sign
            // of a new payment.
            myOrdersPayment.Mode = myOrdersPayment.UniqueID == System.Guid.Empty ? MINOLIA.PrideRa.Utilities.GlobalConfigurations.Mode.Add : MINOLIA.PrideRa.Utilities.GlobalConfigurations.Mode.Edit;
            myOrdersPayment.UniqueID = myOrdersPayment.UniqueID == System.Guid.Empty ? System.Guid.NewGuid() : myOrdersPayment.UniqueID;

            if (myOrdersPayment.Mode == MINOLIA.PrideRa.Utilities.GlobalConfigurations.Mode.Add)
            {
                // New payments are made active, while edits send whatever IsActive the caller set.
                myOrdersPayment.IsActive = true;
            }

            List<SqlParameter> cmdParms = new List<SqlParameter>();
            cmdParms.Add(new SqlParameter("@OrdersPaymentID", myOrdersPayment.UniqueID));
            cmdParms.Add(new SqlParameter("@OrdersID", myOrdersPayment.OrdersID != System.Guid.Empty ? (object)myOrdersPayment.OrdersID : System.DBNull.Value));
            // A PaidAmount of exactly 0 is sent as NULL, so 0.00 and no amount reach the procedure
            // the same way. An amount of 12.50 goes through as 12.50.
            cmdParms.Add(new SqlParameter("@PaidAmount", myOrdersPayment.PaidAmount == 0.0m ? System.DBNull.Value : (object)myOrdersPayment.PaidAmount));
            // Empty strings and nulls for these text fields are both sent as NULL.
            cmdParms.Add(new SqlParameter("@PaymentMethod", !string.IsNullOrEmpty(myOrdersPayment.PaymentMethod) ? (object)myOrdersPayment.PaymentMethod : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@PaymentType", !string.IsNullOrEmpty(myOrdersPayment.PaymentType) ? (object)myOrdersPayment.PaymentType : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@PaymentStatus", !string.IsNullOrEmpty(myOrdersPayment.PaymentStatus) ? (object)myOrdersPayment.PaymentStatus : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@TransactionReference", !string.IsNullOrEmpty(myOrdersPayment.TransactionReference) ? (object)myOrdersPayment.TransactionReference : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@Comments", !string.IsNullOrEmpty(myOrdersPayment.Comments) ? (object)myOrdersPayment.Comments : System.DBNull.Value));
            // Here @CreatedBy comes from AdminUserAccountID, not from UserAccountID as in the
            // other saves.
            cmdParms.Add(new SqlParameter("@CreatedBy", myOrdersPayment.AdminUserAccountID != System.Guid.Empty ? (object)myOrdersPayment.AdminUserAccountID : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@IsActive", myOrdersPayment.IsActive));

            SQLHelper.ExecuteQuery("spAddOrUpdateOrdersPayment", cmdParms);
        }
        #endregion Public Methods
    }
}
