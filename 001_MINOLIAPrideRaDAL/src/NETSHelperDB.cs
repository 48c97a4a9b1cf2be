using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Utilities;
using MINOLIA.PrideRa.Entities.NETSHelper;

namespace MINOLIA.PrideRa.DAL
{
    public class NETSHelperDB
    {
        #region Methods
        /// <summary>
        /// Returns a single response; when both IDs are given the procedure receives both filters.
        /// </summary>
        public static TransactionResponse GetItem(Guid NETSTransactionResponseID, Guid ordersPaymentID, string keyword)
        {

            List<SqlParameter> myParams = new List<SqlParameter>();
            // An empty Guid is sent as NULL, which lets the procedure treat that filter as unset;
            // the same mapping is repeated in every lookup method.
            myParams.Add(new SqlParameter("@OrdersPaymentNETSID", NETSTransactionResponseID != Guid.Empty ? NETSTransactionResponseID : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@OrdersPaymentID", ordersPaymentID != Guid.Empty ? ordersPaymentID : (object)DBNull.Value));

            // keyword is accepted but not passed to the procedure.
            return SQLHelper.RetrieveObject<TransactionResponse>("spGetOrdersPaymentNETS", myParams);
        }



        /// <summary>
        /// Same procedure and parameters as GetItem, returned as a list so several responses for
        /// one payment can be read.
        /// </summary>
        public static List<TransactionResponse> GetList(Guid NETSTransactionResponseID, Guid ordersPaymentID, string keyword)
        {

            List<SqlParameter> myParams = new List<SqlParameter>();
            myParams.Add(new SqlParameter("@OrdersPaymentNETSID", NETSTransactionResponseID != Guid.Empty ? NETSTransactionResponseID : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@OrdersPaymentID", ordersPaymentID != Guid.Empty ? ordersPaymentID : (object)DBNull.Value));

            return SQLHelper.RetrieveList<TransactionResponse>("spGetOrdersPaymentNETS", myParams);
        }

        /// <summary>
        /// Same lookup as GetList, returned as an untyped table.
        /// </summary>
        public static DataTable GetDataTable(Guid NETSTransactionResponseID, Guid ordersPaymentID, string keyword)
        {
            List<SqlParameter> myParams = new List<SqlParameter>();
            myParams.Add(new SqlParameter("@OrdersPaymentNETSID", NETSTransactionResponseID != Guid.Empty ? NETSTransactionResponseID : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@OrdersPaymentID", ordersPaymentID != Guid.Empty ? ordersPaymentID : (object)DBNull.Value));
           
            return SQLHelper.ExecuteDataTable("spGetOrdersPaymentNETS", myParams);
        }

        /// <summary>
        /// Same lookup again, returned as a DataSet holding whatever result sets the procedure
        /// produces.
        /// </summary>
        public static DataSet GetDataSet(Guid NETSTransactionResponseID, Guid ordersPaymentID, string keyword)
        {
            List<SqlParameter> myParams = new List<SqlParameter>();
            myParams.Add(new SqlParameter("@OrdersPaymentNETSID", NETSTransactionResponseID != Guid.Empty ? NETSTransactionResponseID : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@OrdersPaymentID", ordersPaymentID != Guid.Empty ? ordersPaymentID : (object)DBNull.Value));
            
            return SQLHelper.ExecuteDataSet("spGetOrdersPaymentNETS", myParams);
        }

        /// <summary>
        /// Inserts when UniqueID is empty, otherwise updates; empty strings, -1 numbers and
        /// MinValue dates are all saved as NULL.
        /// </summary>
        public static void Save(TransactionResponse myTransaction)
        {
            // Mode must be decided before UniqueID is filled in below, because it reads the
            // still-empty ID; swapping these two lines would make every record look like an
            // update.
            myTransaction.Mode = myTransaction.UniqueID == Guid.Empty ? GlobalConfigurations.Mode.Add : GlobalConfigurations.Mode.Update;
            // An empty ID marks a record never saved; a fresh Guid is assigned here and written
            // back onto the object, so the caller sees the new key after Save returns and a second
            // Save becomes an update.
            myTransaction.UniqueID = myTransaction.UniqueID == Guid.Empty ? Guid.NewGuid() : myTransaction.UniqueID;

            if (myTransaction.Mode == GlobalConfigurations.Mode.Add)
            {
                // Only new records are forced active; on update IsActive is sent as the caller
                // left it, so a deactivated record stays deactivated.
                myTransaction.IsActive = true;
            }

            List<SqlParameter> myParams = new List<SqlParameter>();
            myParams.Add(new SqlParameter("@OrdersPaymentNETSID", myTransaction.UniqueID));
            // OrdersPaymentID is sent as given, with no empty-Guid check, unlike the lookup
            // methods.
            myParams.Add(new SqlParameter("@OrdersPaymentID", myTransaction.OrdersPaymentID));
            myParams.Add(new SqlParameter("@DeviceRequest", !string.IsNullOrEmpty(myTransaction.DeviceRequest) ? myTransaction.DeviceRequest : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@DeviceResponse", !string.IsNullOrEmpty(myTransaction.DeviceResponse) ? myTransaction.DeviceResponse : (object)DBNull.Value));
            // An enum's ToString never yields null or empty, so this parameter always carries the
            // enum name (or its number when undefined) and is never NULL.
            myParams.Add(new SqlParameter("@TransactionType", !string.IsNullOrEmpty(myTransaction.TransactionTypeVal.ToString()) ? myTransaction.TransactionTypeVal.ToString() : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@IsApproved", myTransaction.IsApproved));
            myParams.Add(new SqlParameter("@ResponseText", !string.IsNullOrEmpty(myTransaction.ResponseText) ? myTransaction.ResponseText : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@MerchantName", !string.IsNullOrEmpty(myTransaction.MerchantName) ? myTransaction.MerchantName : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@BatchNumber", !string.IsNullOrEmpty(myTransaction.BatchNumber) ? myTransaction.BatchNumber : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@STAN", !string.IsNullOrEmpty(myTransaction.STANval) ? myTransaction.STANval : (object)DBNull.Value));
            // -1 is the "no value" marker for numeric amounts and fees and is stored as NULL; a
            // real -1 can never be saved, while 0 is written as 0.
            myParams.Add(new SqlParameter("@TransactionAmount", myTransaction.TransactionAmount == -1 ? DBNull.Value : (object)myTransaction.TransactionAmount));
            myParams.Add(new SqlParameter("@TotalFee", myTransaction.TotalFee == -1 ? DBNull.Value : (object)myTransaction.TotalFee));
            myParams.Add(new SqlParameter("@FeeDueToMerchant", myTransaction.FeeDueToMerchant == -1 ? DBNull.Value : (object)myTransaction.FeeDueToMerchant));
            myParams.Add(new SqlParameter("@FeeDueFromMerchant", myTransaction.FeeDueFromMerchant == -1 ? DBNull.Value : (object)myTransaction.FeeDueFromMerchant));
            myParams.Add(new SqlParameter("@CardNumber", !string.IsNullOrEmpty(myTransaction.CardNumber) ? myTransaction.CardNumber : (object)DBNull.Value));
            // DateTime.MinValue is the "no date" marker and goes to the database as NULL; it is
            // also outside the range SQL Server's datetime type accepts.
            myParams.Add(new SqlParameter("@ExpiryDate", myTransaction.ExpiryDate == DateTime.MinValue ? DBNull.Value : (object)myTransaction.ExpiryDate));
            myParams.Add(new SqlParameter("@RespMessage1", !string.IsNullOrEmpty(myTransaction.RespMessage1) ? myTransaction.RespMessage1 : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@RespMessage2", !string.IsNullOrEmpty(myTransaction.RespMessage2) ? myTransaction.RespMessage2 : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@PurchaseFee", myTransaction.PurchaseFee == -1 ? DBNull.Value : (object)myTransaction.PurchaseFee));
            myParams.Add(new SqlParameter("@ApprovalCode", !string.IsNullOrEmpty(myTransaction.ApprovalCode) ? myTransaction.ApprovalCode : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@CardIssuerName", !string.IsNullOrEmpty(myTransaction.CardIssuerName) ? myTransaction.CardIssuerName : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@AdditionalTransactionInfo", !string.IsNullOrEmpty(myTransaction.AdditionalTransactionInfo) ? myTransaction.AdditionalTransactionInfo : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@RetrievalRefNumber", !string.IsNullOrEmpty(myTransaction.RetreivalReferenceNo) ? myTransaction.RetreivalReferenceNo : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@CEPASVersion", !string.IsNullOrEmpty(myTransaction.CEPASVersion) ? myTransaction.CEPASVersion : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@TDTransactionType", !string.IsNullOrEmpty(myTransaction.TDTransactionType) ? myTransaction.TDTransactionType : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@TDPostCardStatus", !string.IsNullOrEmpty(myTransaction.TDPostCardStatus) ? myTransaction.TDPostCardStatus : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@TDTransactionAmount", myTransaction.TDTransactionAmount == -1 ? DBNull.Value : (object)myTransaction.TDTransactionAmount));
            myParams.Add(new SqlParameter("@TDTransactionDateTime", myTransaction.TDTransactionDate == DateTime.MinValue ? DBNull.Value : (object)myTransaction.TDTransactionDate));
            myParams.Add(new SqlParameter("@TDPriorBalance", myTransaction.TDPriorBalance == -1 ? DBNull.Value : (object)myTransaction.TDPriorBalance));
            myParams.Add(new SqlParameter("@TDPostBalance", myTransaction.TDPostBalance == -1 ? DBNull.Value : (object)myTransaction.TDPostBalance));
            myParams.Add(new SqlParameter("@TDPostAutoLoad", myTransaction.TDPostAutoLoad == -1 ? DBNull.Value : (object)myTransaction.TDPostAutoLoad));
            myParams.Add(new SqlParameter("@CardName", !string.IsNullOrEmpty(myTransaction.CardName) ? myTransaction.CardName : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@POSMessages", !string.IsNullOrEmpty(myTransaction.POSMessages) ? myTransaction.POSMessages : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@ServiceFee", myTransaction.ServiceFee != -1 ? (object)myTransaction.ServiceFee : DBNull.Value));
            myParams.Add(new SqlParameter("@MerchantID", !string.IsNullOrEmpty(myTransaction.MerchantID) ? myTransaction.MerchantID : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@TerminalID", !string.IsNullOrEmpty(myTransaction.TerminalID) ? myTransaction.TerminalID : (object)DBNull.Value));
            // An empty admin account ID is stored as NULL rather than as an all-zero Guid.
            myParams.Add(new SqlParameter("@CreatedBy", myTransaction.AdminUserAccountID == Guid.Empty ? DBNull.Value : (object)myTransaction.AdminUserAccountID));
            myParams.Add(new SqlParameter("@IsActive", myTransaction.IsActive));


            // One procedure handles both insert and update; Mode is set on the object but not
            // passed as a parameter.
            SQLHelper.ExecuteQuery("spAddOrUpdateOrdersPaymentNETS", myParams);

        }


        #endregion Methods
    }
}
