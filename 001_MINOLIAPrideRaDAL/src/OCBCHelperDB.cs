using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Entities.OCBCHelper;
using MINOLIA.PrideRa.Utilities;


namespace MINOLIA.PrideRa.DAL
{
    /// <summary>
    /// Data access for card-terminal transaction records, all going through the
    /// spGetOrdersPaymentOCBC and spAddOrUpdateOrdersPaymentOCBC procedures.
    /// </summary>
    public class OCBCHelperDB
    {
        /// <summary>
        /// Guid.Empty and a null or empty keyword are sent as DBNull, so an unset argument is
        /// passed to the procedure as a missing filter rather than matched literally.
        /// </summary>
        public static OCBCTransactionResponse GetItem(Guid OCBCTransactionResponseID, Guid ordersPaymentID, string keyword)
        {
            List<SqlParameter> parameters = new List<SqlParameter> 
            { 
                new SqlParameter("@OrdersPaymentOCBCID", (OCBCTransactionResponseID != Guid.Empty) ? (object)OCBCTransactionResponseID : DBNull.Value),
                new SqlParameter("@OrdersPaymentID", (ordersPaymentID != Guid.Empty) ? (object)ordersPaymentID : DBNull.Value),
                new SqlParameter("@Keyword", (!string.IsNullOrEmpty(keyword)) ? keyword : (object)DBNull.Value)
            };
            // Returns a single object even when the filters match several rows, so callers wanting
            // one record should pass an ID.
            return SQLHelper.RetrieveObject<OCBCTransactionResponse>("spGetOrdersPaymentOCBC", parameters);
        }

        /// <summary>
        /// Same filters and procedure as GetItem; with all three arguments unset every filter is
        /// DBNull.
        /// </summary>
        public static List<OCBCTransactionResponse> GetList(Guid OCBCTransactionResponseID, Guid ordersPaymentID, string keyword)
        {
            List<SqlParameter> parameters = new List<SqlParameter> 
            { 
                new SqlParameter("@OrdersPaymentOCBCID", (OCBCTransactionResponseID != Guid.Empty) ? (object)OCBCTransactionResponseID : DBNull.Value),
                new SqlParameter("@OrdersPaymentID", (ordersPaymentID != Guid.Empty) ? (object)ordersPaymentID : DBNull.Value),
                new SqlParameter("@Keyword", (!string.IsNullOrEmpty(keyword)) ? keyword : (object)DBNull.Value)
            };
            return SQLHelper.RetrieveList<OCBCTransactionResponse>("spGetOrdersPaymentOCBC", parameters);
        }

        /// <summary>
        /// Same filters as GetItem, returned as a raw DataTable.
        /// </summary>
        public static DataTable GetDataTable(Guid OCBCTransactionResponseID, Guid ordersPaymentID, string keyword)
        {
            List<SqlParameter> parameters = new List<SqlParameter> 
            { 
                new SqlParameter("@OrdersPaymentOCBCID", (OCBCTransactionResponseID != Guid.Empty) ? (object)OCBCTransactionResponseID : DBNull.Value),
                new SqlParameter("@OrdersPaymentID", (ordersPaymentID != Guid.Empty) ? (object)ordersPaymentID : DBNull.Value),
                new SqlParameter("@Keyword", (!string.IsNullOrEmpty(keyword)) ? keyword : (object)DBNull.Value)
            };
            return SQLHelper.ExecuteDataTable("spGetOrdersPaymentOCBC", parameters);
        }

        /// <summary>
        /// Same filters again, returned as a DataSet so any further result sets from the procedure
        /// come back too.
        /// </summary>
        public static DataSet GetDataSet(Guid OCBCTransactionResponseID, Guid ordersPaymentID, string keyword)
        {
            List<SqlParameter> parameters = new List<SqlParameter> 
            { 
                new SqlParameter("@OrdersPaymentOCBCID", (OCBCTransactionResponseID != Guid.Empty) ? (object)OCBCTransactionResponseID : DBNull.Value),
                new SqlParameter("@OrdersPaymentID", (ordersPaymentID != Guid.Empty) ? (object)ordersPaymentID : DBNull.Value),
                new SqlParameter("@Keyword", (!string.IsNullOrEmpty(keyword)) ? keyword : (object)DBNull.Value)
            };
            return SQLHelper.ExecuteDataSet("spGetOrdersPaymentOCBC", parameters);
        }
        /// <summary>
        /// Inserts or updates one terminal response; an empty UniqueID means a new row and the
        /// entity gets its new ID written back.
        /// </summary>
        public static void Save(OCBCTransactionResponse myTransaction)
        {
            // Mode must be read before UniqueID is filled in below, otherwise every save would
            // look like an edit.
            myTransaction.Mode = myTransaction.UniqueID != Guid.Empty ? GlobalConfigurations.Mode.Edit : GlobalConfigurations.Mode.Add;
            myTransaction.UniqueID = myTransaction.UniqueID == Guid.Empty ? Guid.NewGuid() : myTransaction.UniqueID;
            // Only new rows are forced active; an edit keeps whatever IsActive the caller set.
            if (myTransaction.Mode == GlobalConfigurations.Mode.Add)
            {
                myTransaction.IsActive = true;
            }
            // Numeric zero, DateTime.MinValue and empty strings all go to the database as NULL, so
            // a genuine amount of 0 is stored as NULL, not 0. TransactionType and ResponseType are
            // sent as their ToString text.
            List<SqlParameter> parameters = new List<SqlParameter>
            {
                new SqlParameter("@OrdersPaymentOCBCID", myTransaction.UniqueID),
                new SqlParameter("@OrdersPaymentID", myTransaction.OrdersPaymentID),
                new SqlParameter("@DeviceRequest", (!string.IsNullOrEmpty(myTransaction.DeviceRequest)) ? myTransaction.DeviceRequest : (object)DBNull.Value),
                new SqlParameter("@DeviceResponse", (!string.IsNullOrEmpty(myTransaction.DeviceResponse)) ? myTransaction.DeviceResponse : (object)DBNull.Value),
                new SqlParameter("@SenderIndicator", (!string.IsNullOrEmpty(myTransaction.SenderIndicator)) ? myTransaction.SenderIndicator : (object)DBNull.Value),
                new SqlParameter("@TransactionType", (!string.IsNullOrEmpty(myTransaction.TransactionType.ToString())) ? myTransaction.TransactionType.ToString() : (object)DBNull.Value),
                new SqlParameter("@MessageVersion", (!string.IsNullOrEmpty(myTransaction.MessageVersion)) ? myTransaction.MessageVersion : (object)DBNull.Value),
                new SqlParameter("@ECRReferenceNo", (!string.IsNullOrEmpty(myTransaction.ECRReferenceNo)) ? myTransaction.ECRReferenceNo : (object)DBNull.Value),
                new SqlParameter("@Amount", (myTransaction.Amount == 0) ? (object)DBNull.Value : myTransaction.Amount),
                new SqlParameter("@ResponseCode", (!string.IsNullOrEmpty(myTransaction.ResponseCode)) ? myTransaction.ResponseCode : (object)DBNull.Value),
                new SqlParameter("@MerchantID", (!string.IsNullOrEmpty(myTransaction.MerchantID)) ? myTransaction.MerchantID : (object)DBNull.Value),
                new SqlParameter("@TerminalID", (!string.IsNullOrEmpty(myTransaction.TerminalID)) ? myTransaction.TerminalID : (object)DBNull.Value),
                new SqlParameter("@PrimaryAccountNumber", (!string.IsNullOrEmpty(myTransaction.PrimaryAccountNumber)) ? myTransaction.PrimaryAccountNumber : (object)DBNull.Value),
                new SqlParameter("@CardExpiryDate", (!string.IsNullOrEmpty(myTransaction.CardExpiryDate)) ? myTransaction.CardExpiryDate : (object)DBNull.Value),
                new SqlParameter("@ApprovalCode", (!string.IsNullOrEmpty(myTransaction.ApprovalCode)) ? myTransaction.ApprovalCode : (object)DBNull.Value),
                new SqlParameter("@CardLabel", (!string.IsNullOrEmpty(myTransaction.CardLabel)) ? myTransaction.CardLabel : (object)DBNull.Value),
                new SqlParameter("@RRN", (!string.IsNullOrEmpty(myTransaction.RRN)) ? myTransaction.RRN : (object)DBNull.Value),
                new SqlParameter("@TransactionDateTime", (myTransaction.TransactionDateTime == DateTime.MinValue) ? (object)DBNull.Value : myTransaction.TransactionDateTime ),
                new SqlParameter("@BatchNo", (!string.IsNullOrEmpty(myTransaction.BatchNo)) ? myTransaction.BatchNo : (object)DBNull.Value),
                new SqlParameter("@CardType", (!string.IsNullOrEmpty(myTransaction.CardType)) ? myTransaction.CardType : (object)DBNull.Value),
                new SqlParameter("@PersonsName", (!string.IsNullOrEmpty(myTransaction.PersonsName)) ? myTransaction.PersonsName : (object)DBNull.Value),
                new SqlParameter("@TerminalRefNo", (!string.IsNullOrEmpty(myTransaction.TerminalRefNo)) ? myTransaction.TerminalRefNo : (object)DBNull.Value),
                new SqlParameter("@RedemptionAmount", (myTransaction.RedemptionAmount == 0) ? (object)DBNull.Value : myTransaction.RedemptionAmount ),
                new SqlParameter("@NetAmount", (myTransaction.NetAmount == 0) ? (object)DBNull.Value : myTransaction.NetAmount ),
                new SqlParameter("@SequenceNo", (!string.IsNullOrEmpty(myTransaction.SequenceNo)) ? myTransaction.SequenceNo : (object)DBNull.Value),
                new SqlParameter("@ResponseType", (!string.IsNullOrEmpty(myTransaction.ResponseType.ToString())) ? myTransaction.ResponseType.ToString() : (object)DBNull.Value),
                new SqlParameter("@IsValidLRC", myTransaction.IsValidLRC),
				new SqlParameter("@CreatedBy", (myTransaction.AdminUserAccountID != Guid.Empty) ? myTransaction.AdminUserAccountID : (object)DBNull.Value),
                new SqlParameter("@IsActive", myTransaction.IsActive)
            };
            // One procedure handles both insert and update, keyed on @OrdersPaymentOCBCID.
            SQLHelper.ExecuteQuery("spAddOrUpdateOrdersPaymentOCBC", parameters);
        }
    }
}
