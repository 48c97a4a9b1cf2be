/*
 * Stores and reads OCBC card-terminal transaction records tied to an order payment, by calling
 * stored procedures through SQLHelper. The four reads send the same three filters to one read
 * procedure and differ only in the shape of the result: one mapped OCBCTransactionResponse, a
 * list, a DataTable or a DataSet. Save decides between add and edit from whether the record
 * already has an ID. It then fills in the ID and the active flag and sends every field to one
 * add-or-update procedure. Empty IDs and null or empty strings become SQL NULL throughout.
 */
using System;
using System.Collections.Generic;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Utilities;
using System.Data.SqlClient;
using MINOLIA.PrideRa.Entities.OCBCHelper;
using System.Data;

namespace MINOLIA.PrideRa.DAL
{
    public class OCBCHelperDB
    {
        #region "Methods"

        public static OCBCTransactionResponse GetItem(Guid OCBCTransactionResponseID, Guid ordersPaymentID, string keyword)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@OrdersPaymentOCBCID", OCBCTransactionResponseID != Guid.Empty ? OCBCTransactionResponseID : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@OrdersPaymentID", ordersPaymentID != Guid.Empty ? ordersPaymentID : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? keyword : (object)DBNull.Value));

            return SQLHelper.RetrieveObject<OCBCTransactionResponse>("spGetOrdersPaymentOCBC", parameters);
        }

        public static List<OCBCTransactionResponse> GetList(Guid OCBCTransactionResponseID, Guid ordersPaymentID, string keyword)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@OrdersPaymentOCBCID", OCBCTransactionResponseID != Guid.Empty ? OCBCTransactionResponseID : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@OrdersPaymentID", ordersPaymentID != Guid.Empty ? ordersPaymentID : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? keyword : (object)DBNull.Value));

            return SQLHelper.RetrieveList<OCBCTransactionResponse>("spGetOrdersPaymentOCBC", parameters);
        }

        /// <summary>
        /// Uses the same parameters and procedure as GetItem, but the rows come back as an untyped
        /// DataTable instead of mapped objects.
        /// </summary>
        public static DataTable GetDataTable(Guid OCBCTransactionResponseID, Guid ordersPaymentID, string keyword)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@OrdersPaymentOCBCID", OCBCTransactionResponseID != Guid.Empty ? OCBCTransactionResponseID : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@OrdersPaymentID", ordersPaymentID != Guid.Empty ? ordersPaymentID : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? keyword : (object)DBNull.Value));

            return SQLHelper.ExecuteDataTable("spGetOrdersPaymentOCBC", parameters);
        }

        /// <summary>
        /// Makes the same call again and returns a DataSet, which can hold every result set the
        /// procedure returns rather than a single table.
        /// </summary>
        public static DataSet GetDataSet(Guid OCBCTransactionResponseID, Guid ordersPaymentID, string keyword)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@OrdersPaymentOCBCID", OCBCTransactionResponseID != Guid.Empty ? OCBCTransactionResponseID : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@OrdersPaymentID", ordersPaymentID != Guid.Empty ? ordersPaymentID : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? keyword : (object)DBNull.Value));

            return SQLHelper.ExecuteDataSet("spGetOrdersPaymentOCBC", parameters);
        }

        public static void Save(OCBCTransactionResponse myTransaction)
        {
            // Mode must be decided before the next step assigns an ID. If the ID were generated
            // first, every record would be seen as an edit and a new one would never have IsActive
            // set.
            if (myTransaction.UniqueID == Guid.Empty) myTransaction.Mode = GlobalConfigurations.Mode.Add;
            else myTransaction.Mode = GlobalConfigurations.Mode.Edit;

            // Keeps an existing ID and otherwise creates one, so the caller's object carries the
            // new ID after Save returns.
            myTransaction.UniqueID = myTransaction.UniqueID == Guid.Empty ? Guid.NewGuid() : myTransaction.UniqueID;

            if (myTransaction.Mode == GlobalConfigurations.Mode.Add)
            {
                // Only new records are forced to active; on edit, the caller's IsActive value is
                // sent unchanged.
                myTransaction.IsActive = true;
            }

            List<SqlParameter> parameters = new List<SqlParameter>();
            // By this point UniqueID is never empty, so it is sent without a NULL check.
            // OrdersPaymentID has no such check either, so a Guid.Empty here is sent as a zero
            // Guid rather than as NULL.
            parameters.Add(new SqlParameter("@OrdersPaymentOCBCID", myTransaction.UniqueID));
            parameters.Add(new SqlParameter("@OrdersPaymentID", myTransaction.OrdersPaymentID));
            parameters.Add(new SqlParameter("@DeviceRequest", !string.IsNullOrEmpty(myTransaction.DeviceRequest) ? myTransaction.DeviceRequest : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@DeviceResponse", !string.IsNullOrEmpty(myTransaction.DeviceResponse) ? myTransaction.DeviceResponse : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@SenderIndicator", !string.IsNullOrEmpty(myTransaction.SenderIndicator) ? myTransaction.SenderIndicator : (object)DBNull.Value));
            // TransactionType is sent as the text returned by its ToString, and ResponseType below
            // is sent the same way.
            parameters.Add(new SqlParameter("@TransactionType", !string.IsNullOrEmpty(myTransaction.TransactionType.ToString()) ? myTransaction.TransactionType.ToString() : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@MessageVersion", !string.IsNullOrEmpty(myTransaction.MessageVersion) ? myTransaction.MessageVersion : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@ECRReferenceNo", !string.IsNullOrEmpty(myTransaction.ECRReferenceNo) ? myTransaction.ECRReferenceNo : (object)DBNull.Value));
            // A zero amount is treated as unset and sent as NULL, unlike DailySalesReportDB, which
            // uses decimal.MinValue as its marker. So an Amount of 0 reaches the database as NULL,
            // while 12.50 arrives as 12.50. RedemptionAmount and NetAmount follow the same rule.
            parameters.Add(new SqlParameter("@Amount", myTransaction.Amount == 0 ? DBNull.Value : (object)myTransaction.Amount));
            parameters.Add(new SqlParameter("@ResponseCode", !string.IsNullOrEmpty(myTransaction.ResponseCode) ? myTransaction.ResponseCode : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@MerchantID", !string.IsNullOrEmpty(myTransaction.MerchantID) ? myTransaction.MerchantID : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@TerminalID", !string.IsNullOrEmpty(myTransaction.TerminalID) ? myTransaction.TerminalID : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@PrimaryAccountNumber", !string.IsNullOrEmpty(myTransaction.PrimaryAccountNumber) ? myTransaction.PrimaryAccountNumber : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@CardExpiryDate", !string.IsNullOrEmpty(myTransaction.CardExpiryDate) ? myTransaction.CardExpiryDate : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@ApprovalCode", !string.IsNullOrEmpty(myTransaction.ApprovalCode) ? myTransaction.ApprovalCode : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@CardLabel", !string.IsNullOrEmpty(myTransaction.CardLabel) ? myTransaction.CardLabel : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@RRN", !string.IsNullOrEmpty(myTransaction.RRN) ? myTransaction.RRN : (object)DBNull.Value));
            // DateTime.MinValue marks an unset transaction time and is sent as NULL.
            parameters.Add(new SqlParameter("@TransactionDateTime", myTransaction.TransactionDateTime == DateTime.MinValue ? DBNull.Value : (object)myTransaction.TransactionDateTime));
            parameters.Add(new SqlParameter("@BatchNo", !string.IsNullOrEmpty(myTransaction.BatchNo) ? myTransaction.BatchNo : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@CardType", !string.IsNullOrEmpty(myTransaction.CardType) ? myTransaction.CardType : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@PersonsName", !string.IsNullOrEmpty(myTransaction.PersonsName) ? myTransaction.PersonsName : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@TerminalRefNo", !string.IsNullOrEmpty(myTransaction.TerminalRefNo) ? myTransaction.TerminalRefNo : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@RedemptionAmount", myTransaction.RedemptionAmount == 0 ? DBNull.Value : (object)myTransaction.RedemptionAmount));
            parameters.Add(new SqlParameter("@NetAmount", myTransaction.NetAmount == 0 ? DBNull.Value : (object)myTransaction.NetAmount));
            parameters.Add(new SqlParameter("@SequenceNo", !string.IsNullOrEmpty(myTransaction.SequenceNo) ? myTransaction.SequenceNo : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@ResponseType", !string.IsNullOrEmpty(myTransaction.ResponseType.ToString()) ? myTransaction.ResponseType.ToString() : (object)DBNull.Value));
            // IsValidLRC is sent as it is, with no NULL conversion, so false is written as false.
            parameters.Add(new SqlParameter("@IsValidLRC", myTransaction.IsValidLRC));
            // The creator column is filled from AdminUserAccountID, and an empty one is sent as
            // NULL.
            parameters.Add(new SqlParameter("@CreatedBy", myTransaction.AdminUserAccountID != Guid.Empty ? (object)myTransaction.AdminUserAccountID : DBNull.Value));
            parameters.Add(new SqlParameter("@IsActive", myTransaction.IsActive));

            SQLHelper.ExecuteQuery("spAddOrUpdateOrdersPaymentOCBC", parameters);
        }

        #endregion
    }
}
